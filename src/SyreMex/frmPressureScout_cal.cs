namespace SyreMex
{
    // The Pressure Scout's two-point calibration: the Sentinel Analog's (frmSentinel_analog_cal), with the low and the
    // high pressure applied in turn
    public class frmPressureScout_cal : frmSentinel_analog_cal
    {
        public frmPressureScout_cal(frmPressureScout parent) : base(parent)
        {
            calLow.Text = "Calibrate Low";
            calHigh.Text = "Calibrate High";
            Text = "Pressure Sensor Calibration";
        }
    }
}
