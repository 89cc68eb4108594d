using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Sentinel Analog's two-point calibration: apply the low (4 mA) and the high (20 mA) signal in turn and
    // calibrate each; the device answers with its reading and, after the high point, the scale and offset.
    // The Pressure Scout's calibration (frmPressureScout_cal) is this window with its own texts.
    public partial class frmSentinel_analog_cal : Form
    {
        private IHaveSerialPort theParent;

        public frmSentinel_analog_cal(IHaveSerialPort parent)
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
                status.Text = (theParent.GetCurrentSerialCommand() == SerialCommand.ABORT ? "Failed " : "Timed out ") + doing.ToLower();
                theParent.SetCurrentSerialCommand(SerialCommand.NONE);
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

        // closing the window only hides it; the Sentinel (or Pressure Scout) form disposes it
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
