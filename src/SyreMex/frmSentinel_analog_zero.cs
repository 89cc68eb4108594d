/*
 * Works like the local path of frmPressureScout_zero. Each button and updateForm go through
 * command, which posts progress and the outcome to the status label, and on failure reads and then
 * clears the parent's curCommand. updateZeroDisplay and updateZeroDeadband only set display text.
 * Hiding instead of closing keeps the same instance and its control values across showings.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Sentinel Analog's zero: take the present reading as zero, or reset it; and the deadband around zero
    public partial class frmSentinel_analog_zero : Form
    {
        private frmSentinel theParent;

        public frmSentinel_analog_zero(frmSentinel parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        public void updateZeroDisplay(decimal offset)
        {
            zeroValue.Text = offset.ToString();
        }

        public void updateZeroDeadband(ushort value)
        {
            deadband.Text = value.ToString();
        }

        /// <summary>
        /// Returns true only on success, so updateForm can chain the deadband read after the zero
        /// read; an ABORT left in curCommand reports "Failed ...", anything else "Timed out ...".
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
            if (command(SerialCommand.SENSOR_ZERO_SHOW, "sensor zero show", "Reading zero"))
                command(SerialCommand.SENSOR_DEADBAND, "sensor deadband", "Reading deadband");
        }

        private void zeroSensor_Click(object sender, EventArgs e)
        {
            command(SerialCommand.SENSOR_ZERO, "sensor zero", "Zeroing sensor");
        }

        private void zeroReset_Click(object sender, EventArgs e)
        {
            command(SerialCommand.SENSOR_ZERO_RESET, "sensor zero reset", "Resetting zero");
        }

        private void setDeadband_Click(object sender, EventArgs e)
        {
            ushort value;
            // The value sent is the parsed number, so text such as "+20" goes out as 20;
            // out-of-range text such as 70000 sends nothing.
            if (!ushort.TryParse(deadband.Text, out value))
            {
                status.Text = "Invalid deadband";
                return;
            }
            command(SerialCommand.SENSOR_DEADBAND, "sensor deadband " + value, "Setting deadband");
        }

        // closing the window only hides it; the Sentinel form disposes it
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Other close reasons, such as the owner closing, pass through and really close the
            // form.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
