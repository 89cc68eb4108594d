/*
 * Sets both debounce times with one over-the-air request. The Set button parses the two boxes,
 * packs each value behind its tag, and sends them through the owning configuration window's
 * SET_Param. A success is added to that window's changeLog.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // A remote node's digital input debounce (ms) per input, over the air: DEBOUNCE1/DEBOUNCE2 (UInt16)
    public partial class frmGW_ota_config_debounce : Form
    {
        private frmGW theParent;
        private frmGW_ota_config config;
        /// <summary>
        /// The two input boxes in order: index 0 holds DEBOUNCE1 and index 1 holds DEBOUNCE2.
        /// </summary>
        public TextBox[] debounce_Values;

        public frmGW_ota_config_debounce(frmGW parent, frmGW_ota_config config)
        {
            InitializeComponent();
            theParent = parent;
            this.config = config;
            debounce_Values = new TextBox[] { debounce0, debounce1 };
        }

        private void setDebounce_Click(object sender, EventArgs e)
        {
            UInt16 d1, d2;
            // Nothing is sent unless both values parse. Empty text, negative numbers or values
            // such as 70000 are rejected.
            if (!UInt16.TryParse(debounce0.Text, out d1) || !UInt16.TryParse(debounce1.Text, out d2))
            {
                status.Text = "Invalid debounce value (0-65535 ms)";
                return;
            }
            // BitConverter uses the machine's byte order. On a little-endian machine, 300 (0x012C)
            // gives 2C 01, so the payload reads [DEBOUNCE1, 2C, 01, DEBOUNCE2, …].
            byte[] b1 = BitConverter.GetBytes(d1), b2 = BitConverter.GetBytes(d2);
            if (config.SET_Param(new byte[] { (byte)sfConfig.NCConfigTag.DEBOUNCE1, b1[0], b1[1], (byte)sfConfig.NCConfigTag.DEBOUNCE2, b2[0], b2[1] }, "Setting debounce"))
            {
                status.Text = "Success";
                // The change is logged only after the node accepts it.
                config.changeLog.Add("Set Debounce to " + d1 + ", " + d2);
            }
            else
                status.Text = "Setting debounce failed";
        }

        // closing the window only hides it; the configuration window disposes it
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
