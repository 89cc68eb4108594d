/*
 * Checks the specific gravity typed into the box and sends it to the Pressure Scout, either
 * through the parent's remote call or as a serial command. The result is shown in the status label
 * and returned, whether the Set button or another caller started it.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace SyreMex
{
    // The Pressure Scout's specific gravity of the measured liquid (0.100 - 2.000); through a gateway (remote) it is set over the air
    public partial class frmPressureScout_specGravity : Form
    {
        private frmPressureScout theParent;
        private bool remote;

        public frmPressureScout_specGravity(frmPressureScout parent, bool remote)
        {
            InitializeComponent();
            theParent = parent;
            this.remote = remote;
        }

        // "program specgrav <value>"
        public bool setSpecificGravity()
        {
            float gravity;
            // Bounds are inclusive: 2.000 passes and 2.001 fails. Text that is not a number fails
            // the parse, which uses the current culture.
            if (!float.TryParse(specGravbox.Text, out gravity) || gravity < 0.100f || gravity > 2.000f)
            {
                status.Text = "Invalid specific gravity: 0.100 to 2.000";
                return false;
            }
            status.Text = "Setting specific gravity...";
            if (remote)
            {
                // The remote path passes the float as is, without the serial text formatting.
                bool ok = theParent.RC_setSpecificGravity(gravity);
                status.Text = ok ? "Success" : "Timed out setting specific gravity";
                return ok;
            }
            // The value is written with three decimals and a '.' separator in every locale, so 1.5
            // is sent as "program specgrav 1.500".
            if (!theParent.SendCommand(SerialCommand.PROGRAM_SPECGRAV, "program specgrav " + gravity.ToString("0.000", CultureInfo.InvariantCulture), 5))
            {
                // On failure the parent's pending command is cleared back to NONE.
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

        // closing the window only hides it; the Pressure Scout form disposes it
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
