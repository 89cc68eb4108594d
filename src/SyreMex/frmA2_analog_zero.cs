using System;
using System.Windows.Forms;

namespace SyreMex
{
    // Zeroing of an A2 analog channel: the node takes its present reading as zero and reports the offset.
    //   sensor zero <ch> | sensor zero show <ch> | sensor zero reset <ch>     ZERO: <ch> OFFS=<offset>
    public partial class frmA2_analog_zero : Form
    {
        private frmA2 theParent;

        public frmA2_analog_zero(frmA2 parent)
        {
            InitializeComponent();
            theParent = parent;
            channel.SelectedIndex = 0;
        }

        // filled by the A2's parser
        public void updateZeroDisplay(decimal offset)
        {
            lbloffset.Text = "Offset: " + offset.ToString();
        }

        private void zeroCommand(SerialCommand cmd, string command)
        {
            status.Text = "Sending " + command + "...";
            if (theParent.SendCommand(cmd, command + channel.Text, 5))
            {
                status.Text = "Success";
            }
            else
            {
                status.Text = (theParent.curCommand == SerialCommand.ABORT ? "Failed: " : "Timed out: ") + command;
                theParent.curCommand = SerialCommand.NONE;
            }
        }

        private void zero_Click(object sender, EventArgs e)
        {
            zeroCommand(SerialCommand.SENSOR_ZERO, "sensor zero ");
        }

        private void show_Click(object sender, EventArgs e)
        {
            zeroCommand(SerialCommand.SENSOR_ZERO_SHOW, "sensor zero show ");
        }

        private void reset_Click(object sender, EventArgs e)
        {
            zeroCommand(SerialCommand.SENSOR_ZERO_RESET, "sensor zero reset ");
        }

        // closing the window only hides it; the A2 form disposes it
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
