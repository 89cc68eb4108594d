using System.IO.Ports;

namespace SyreMex
{
    // Manual sensor power control of a HART sensor: the HART loop is powered like any sensor ("sensor on|off")
    public class frmSensorPowerHART : frmSensorPower
    {
        // the last two arguments: every caller passes false, and the repo does not say what they mean
        public frmSensorPowerHART(SerialPort port, frmDebug debug, Logger log, bool alwaysOn, bool unused1, bool unused2)
            : base(port, debug, log, alwaysOn, unused1)
        {
            Text = "Manual HART Sensor Power Control";
        }
    }
}
