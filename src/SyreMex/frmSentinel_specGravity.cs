/*
 * Checks a specific gravity typed by the user against the 0.100 to 2.000 range and sends it to the
 * parent Sentinel form as a program command. Status text shows each stage, and the window only
 * hides when closed so it can be shown again.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace SyreMex
{
    // The Sentinel Analog's specific gravity of the measured liquid (0.100 - 2.000)
    public partial class frmSentinel_specGravity : Form
    {
        private frmSentinel theParent;

        public frmSentinel_specGravity(frmSentinel parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        // "program specgrav <value>"
        public bool setSpecificGravity()
        {
            float gravity;
            // TryParse uses the current culture, and both ends of the range are accepted, so 0.100
            // and 2.000 pass.
            if (!float.TryParse(specGravbox.Text, out gravity) || gravity < 0.100f || gravity > 2.000f)
            {
                status.Text = "Invalid specific gravity: 0.100 to 2.000";
                return false;
            }
            status.Text = "Setting specific gravity...";
            // The value always goes out with a dot and exactly three decimals, e.g. 0.85 becomes
            // "program specgrav 0.850".
            if (!theParent.SendCommand(SerialCommand.PROGRAM_SPECGRAV, "program specgrav " + gravity.ToString("0.000", CultureInfo.InvariantCulture), 5))
            {
                // On a timeout the parent's pending command is cleared so the next command isn't
                // treated as still waiting on this one.
                theParent.curCommand = SerialCommand.NONE;
                status.Text = "Timed out setting specific gravity";
                return false;
            }
            status.Text = "Success";
            return true;
        }

        private void setSpecGrav_Click(object sender, EventArgs e)
        {
            setSpecificGravity();
        }

        // closing the window only hides it; the Sentinel form disposes it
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
