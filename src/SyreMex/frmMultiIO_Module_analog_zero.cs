using System;
using System.Windows.Forms;
using System.Globalization;

namespace SyreMex
{
    // The Multi-IO module's analog sensor zero: the zero offset of an analog input is set to the reading entered,
    // shown or reset; the module's parser fills in the offset it reports ("ZERO: <ch> OFFS=<offset>")
    public partial class frmMultiIO_Module_analog_zero : Form
    {
        private frmMultiIO_Module theParent;

        public frmMultiIO_Module_analog_zero(frmMultiIO_Module parent)
        {
            InitializeComponent();
            theParent = parent;
            channel.SelectedIndex = 0;
        }

        private void zeroCommand(frmMultiIO_Module.MIOMCommand cmd, string args, string what)
        {
            if (!theParent.serialPort.IsOpen)
                return;
            status.Text = what + "...";
            if (theParent.mbcommand(cmd, "scale zero " + channel.SelectedIndex + args, 5))
            {
                status.Text = "Success";
            }
            else
            {
                theParent.curCommand = frmMultiIO_Module.MIOMCommand.NONE;
                status.Text = "Failed " + what.ToLower();
            }
        }

        private void zeroButton_Click(object sender, EventArgs e)
        {
            decimal value;
            if (!decimal.TryParse(zeroval.Text, out value))
            {
                status.Text = "Invalid zero value";
                return;
            }
            zeroCommand(frmMultiIO_Module.MIOMCommand.SENSOR_ZERO, " " + value.ToString(CultureInfo.InvariantCulture), "Zeroing input " + (channel.SelectedIndex + 1));
        }

        private void showButton_Click(object sender, EventArgs e)
        {
            zeroCommand(frmMultiIO_Module.MIOMCommand.SENSOR_ZERO_SHOW, "", "Reading zero offset");
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            zeroCommand(frmMultiIO_Module.MIOMCommand.SENSOR_ZERO_RESET, " reset", "Resetting zero offset");
        }

        // closing the window only hides it; the module form disposes it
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
