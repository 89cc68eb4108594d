using System;
using System.Globalization;
using System.Windows.Forms;

namespace SyreMex
{
    // The Wireless I/O module's analog sensor zero: the zero offset of an analog input is set to the reading entered,
    // shown or reset; the module's parser fills in the offset it reports ("ZERO: <ch> OFFS=<offset>")
    public partial class frmWirelessIO_Module_analog_zero : Form
    {
        private frmWirelessIO_Module theParent;

        public frmWirelessIO_Module_analog_zero(frmWirelessIO_Module parent)
        {
            InitializeComponent();
            theParent = parent;
            // Starts on the first input so the command never carries index -1.
            channel.SelectedIndex = 0;
        }

        private void zeroCommand(frmWirelessIO_Module.WIOMCommand cmd, string args, string what)
        {
            // With the port closed nothing is sent and the status line keeps its old text.
            if (!theParent.serialPort.IsOpen)
                return;
            status.Text = what + "...";
            // Zeroing input 2 to 1.5 sends "scale zero 1 1.5": the index is zero-based, the label
            // one-based.
            if (theParent.mbcommand(cmd, "scale zero " + channel.SelectedIndex + args, 5))
            {
                status.Text = "Success";
            }
            else
            {
                // Only a failed command puts curCommand back to NONE here.
                theParent.curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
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
            // Invariant culture keeps a decimal point in the command whatever locale the entry was
            // parsed in.
            zeroCommand(frmWirelessIO_Module.WIOMCommand.SENSOR_ZERO, " " + value.ToString(CultureInfo.InvariantCulture), "Zeroing input " + (channel.SelectedIndex + 1));
        }

        private void showButton_Click(object sender, EventArgs e)
        {
            zeroCommand(frmWirelessIO_Module.WIOMCommand.SENSOR_ZERO_SHOW, "", "Reading zero offset");
        }

        private void resetButton_Click(object sender, EventArgs e)
        {
            zeroCommand(frmWirelessIO_Module.WIOMCommand.SENSOR_ZERO_RESET, " reset", "Resetting zero offset");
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
