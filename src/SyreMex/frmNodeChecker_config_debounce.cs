/*
 * Sends the two digital input debounce times to the node as one tag-value payload through the
 * owning configuration window's setParameters, and shows the outcome in the status label. When the
 * user closes the form it is only hidden, so the same instance can be shown again.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The node's digital input debounce per input, in ms (tags DEBOUNCE1, DEBOUNCE2)
    public partial class frmNodeChecker_config_debounce : Form
    {
        private frmNodeChecker theParent;
        private frmNodeChecker_config config;
        public TextBox[] debounce_Values;

        public frmNodeChecker_config_debounce(frmNodeChecker parent, frmNodeChecker_config owner)
        {
            InitializeComponent();
            theParent = parent;
            config = owner;
            // Gives outside code indexed access to the two boxes: index 0 is input 1 and index 1
            // is input 2.
            debounce_Values = new TextBox[] { debounce1, debounce2 };
        }

        private void setDebounce_Click(object sender, EventArgs e)
        {
            ushort d1, d2;
            // ushort parsing rejects empty text, negatives and values over 65535. Each value then
            // goes low byte first after its tag, so 300 ms becomes 0x2C, 0x01.
            if (!ushort.TryParse(debounce1.Text, out d1) || !ushort.TryParse(debounce2.Text, out d2))
            {
                status.Text = "Invalid debounce time";
                return;
            }
            status.Text = "Setting debounce...";
            byte[] payload = { (byte)sfConfig.NCConfigTag.DEBOUNCE1, (byte)d1, (byte)(d1 >> 8), (byte)sfConfig.NCConfigTag.DEBOUNCE2, (byte)d2, (byte)(d2 >> 8) };
            if (config.setParameters(payload, "Set Debounce to " + d1 + " ms, " + d2 + " ms"))
                status.Text = "Success";
            else
                status.Text = "Failed to set the debounce";
        }

        // closing the window only hides it; the configuration window keeps it
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
