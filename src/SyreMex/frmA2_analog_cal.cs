using System;
using System.Windows.Forms;

namespace SyreMex
{
    // Two-point calibration of an A2 analog channel: with the sensor powered, apply the low and then the high
    // reference and send each; the node reports its uncalibrated readings and the gain and offset it derives.
    //   sensor cal low|high <ch> <value>   CAL: <ch> CL=<value> UL=<reading> | CAL: <ch> CH=<value> UH=<reading>, CAL: <ch> SCALE=<g> OFFS=<o>
    //   sensor cal show|reset <ch>         CAL: <ch> SCALE=<g> OFFS=<o>
    public partial class frmA2_analog_cal : Form
    {
        private frmA2 theParent;

        public frmA2_analog_cal(frmA2 parent, bool alwaysOn)
        {
            InitializeComponent();
            theParent = parent;
            // Channel is a drop-down list, so selecting A here keeps channel.Text "A" or "B" in
            // every command.
            channel.SelectedIndex = 0;
            // sensorpower_Click checks for this label and then sends nothing.
            if (alwaysOn)
                sensorpower.Text = "Always ON";
        }

        /// <summary>
        /// A null value sends the command without a reference, as show and reset do.
        /// </summary>
        private void calCommand(SerialCommand cmd, string what, string value)
        {
            if (value != null)
            {
                decimal v;
                // Empty or unparsable text stops here with nothing sent.
                if (!decimal.TryParse(value, out v))
                {
                    status.Text = "Invalid reference value";
                    return;
                }
                // Parsed in the current culture but written invariantly, e.g. "4,5" under a comma
                // culture goes out as "sensor cal low A 4.5".
                value = " " + v.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            status.Text = "Sending " + what + "...";
            if (theParent.SendCommand(cmd, "sensor cal " + what + " " + channel.Text + value, 5))
            {
                status.Text = "Success";
            }
            else
            {
                // curCommand is read before it is cleared, so an abort is reported apart from a
                // timeout.
                status.Text = (theParent.curCommand == SerialCommand.ABORT ? "Failed: " : "Timed out: ") + what;
                theParent.curCommand = SerialCommand.NONE;
            }
        }

        private void calLow_Click(object sender, EventArgs e)
        {
            calCommand(SerialCommand.SENSOR_CAL_LOW, "low", lowvalue.Text);
        }

        private void calHigh_Click(object sender, EventArgs e)
        {
            calCommand(SerialCommand.SENSOR_CAL_HIGH, "high", highvalue.Text);
        }

        private void calShow_Click(object sender, EventArgs e)
        {
            calCommand(SerialCommand.SENSOR_CAL_SHOW, "show", null);
        }

        private void calReset_Click(object sender, EventArgs e)
        {
            calCommand(SerialCommand.SENSOR_CAL_RESET, "reset", null);
        }

        // powers the sensor for the calibration ("Turn ON"), or ends it; an always-on sensor needs neither
        private void sensorpower_Click(object sender, EventArgs e)
        {
            if (sensorpower.Text == "Always ON")
                return;
            bool on = sensorpower.Text == "Turn ON";
            if (!theParent.SendCommand(SerialCommand.SENSOR, on ? "sensor on" : "sensor off", 5))
            {
                theParent.curCommand = SerialCommand.NONE;
                status.Text = "Timed out switching the sensor power";
            }
        }

        // closing the window only hides it; the A2 form disposes it
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only user closes are cancelled; closes for other reasons proceed.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
