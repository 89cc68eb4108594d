/*
 * Every action takes one of two paths, chosen by the remote flag fixed at construction. The
 * command method sends a serial text command through the parent and reports the outcome in the
 * status label, while remoteZero asks the parent for an over-the-air zero action. updateForm and
 * the three buttons pick the path; the two update methods only set display text and send nothing.
 * The parent's curCommand is shared state that command reads on failure and then clears.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Pressure Scout's zero: take the present reading as zero, or reset it; and the deadband around zero.
    // Through a gateway (remote) the zero is an over-the-air ZERO command; the deadband is local only.
    public partial class frmPressureScout_zero : Form
    {
        private frmPressureScout theParent;
        private bool remote;

        public frmPressureScout_zero(frmPressureScout parent, bool remote)
        {
            InitializeComponent();
            theParent = parent;
            this.remote = remote;
            // Disabling both the box and its button means setDeadband_Click can only run on a
            // local connection.
            deadband.Enabled = setDeadband.Enabled = !remote;
        }

        public void updateZeroOffset(decimal offset)
        {
            zeroValue.Text = offset.ToString();
        }

        public void updateZeroDeadband(uint value)
        {
            deadband.Text = value.ToString();
        }

        /// <summary>
        /// Returns true only on success, so callers can chain steps; the abort check must read
        /// curCommand before it is reset to NONE. Example: doing "Reading zero" gives "Failed
        /// reading zero" after an abort, otherwise "Timed out reading zero".
        /// </summary>
        private bool command(SerialCommand cmd, string text, string doing)
        {
            status.Text = doing + "...";
            if (theParent.SendCommand(cmd, text, 5))
            {
                status.Text = "Success";
                return true;
            }
            status.Text = (theParent.curCommand == SerialCommand.ABORT ? "Failed " : "Timed out ") + doing.ToLower();
            theParent.curCommand = SerialCommand.NONE;
            return false;
        }

        // reads the zero offset and the deadband from the device
        public void updateForm()
        {
            // Remotely only the zero is read; the deadband read is skipped.
            if (remote)
            {
                remoteZero(sfConfig.NCZeroModeAction.GET_ACTV_ZERO_ADC, "Reading zero");
                return;
            }
            // The deadband is read only when the zero read succeeded.
            if (command(SerialCommand.SENSOR_ZERO_SHOW, "sensor zero show", "Reading zero"))
                command(SerialCommand.SENSOR_DEADBAND, "sensor deadband", "Reading deadband");
        }

        private void remoteZero(sfConfig.NCZeroModeAction action, string doing)
        {
            status.Text = doing + "...";
            // Any remote failure is reported as a timeout, and curCommand is left alone.
            status.Text = theParent.RC_sensorZero(action) ? "Success" : "Timed out " + doing.ToLower();
        }

        private void zeroSensor_Click(object sender, EventArgs e)
        {
            if (remote)
            {
                remoteZero(sfConfig.NCZeroModeAction.SET_ZERO_ACTV_ADC, "Zeroing sensor");
                return;
            }
            command(SerialCommand.SENSOR_ZERO, "sensor zero", "Zeroing sensor");
        }

        private void zeroReset_Click(object sender, EventArgs e)
        {
            if (remote)
            {
                remoteZero(sfConfig.NCZeroModeAction.CLR_ACTV_ZERO_ADC, "Resetting zero");
                return;
            }
            command(SerialCommand.SENSOR_ZERO_RESET, "sensor zero reset", "Resetting zero");
        }

        private void setDeadband_Click(object sender, EventArgs e)
        {
            ushort value;
            // Accepts 0 to 65535; empty, negative or larger text sends nothing.
            if (!ushort.TryParse(deadband.Text, out value))
            {
                status.Text = "Invalid deadband";
                return;
            }
            command(SerialCommand.SENSOR_DEADBAND, "sensor deadband " + value, "Setting deadband");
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
