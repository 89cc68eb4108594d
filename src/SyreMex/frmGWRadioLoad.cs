using System.IO.Ports;

namespace SyreMex
{
    // Loads the gateway's radio firmware over its serial port: frmRadioLoad ("radio bootload", then frmNodeLoad's frames)
    public class frmGWRadioLoad : frmRadioLoad
    {
        public frmGWRadioLoad(SerialPort port, string fwName, string firmwareDir)
            : base(port, fwName, firmwareDir, "")
        {
            Text = "Upgrade Gateway Radio Firmware";
        }
    }
}
