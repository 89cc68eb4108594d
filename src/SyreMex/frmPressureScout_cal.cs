using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Pressure Scout's two-point calibration: apply the low and the high pressure in turn and
    // calibrate each; the device answers with its reading and, after the high point, the scale and offset
    public partial class frmPressureScout_cal : Form
    {
        private frmPressureScout theParent;

        public frmPressureScout_cal(frmPressureScout parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        public void updateCalLowDisplay(decimal value)
        {
            calLowValue.Text = value.ToString();
        }

        public void updateCalHighDisplay(decimal value)
        {
            calHighValue.Text = value.ToString();
        }

        public void updateCalScaleOffset(decimal scale, decimal offset)
        {
            calScaleOffset.Text = scale + " / " + offset;
        }

        private void command(SerialCommand cmd, string text, string doing)
        {
            status.Text = doing + "...";
            if (theParent.SendCommand(cmd, text, 5))
            {
                status.Text = "Success";
            }
            else
            {
                status.Text = (theParent.curCommand == SerialCommand.ABORT ? "Failed " : "Timed out ") + doing.ToLower();
                theParent.curCommand = SerialCommand.NONE;
            }
        }

        // "sensor on" powers the sensor (the device stops its checkins meanwhile), "sensor off" ends it
        private void sensorpower_Click(object sender, EventArgs e)
        {
            if (sensorpower.Text == "Turn ON")
                command(SerialCommand.SENSOR, "sensor on", "Turning sensor on");
            else if (sensorpower.Text == "Turn OFF")
                command(SerialCommand.SENSOR, "sensor off", "Turning sensor off");
        }

        private void calLow_Click(object sender, EventArgs e)
        {
            command(SerialCommand.SENSOR_CAL_LOW, "sensor cal low", "Calibrating low point");
        }

        private void calHigh_Click(object sender, EventArgs e)
        {
            command(SerialCommand.SENSOR_CAL_HIGH, "sensor cal high", "Calibrating high point");
        }

        private void calReset_Click(object sender, EventArgs e)
        {
            command(SerialCommand.SENSOR_CAL_RESET, "sensor cal reset", "Resetting calibration");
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
