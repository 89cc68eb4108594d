using System.IO.Ports;

namespace SyreMex
{
    // Loads the gateway's application over its serial port: frmNodeLoad's bootloader and frames
    // ("bootload", then the firmware image), for gateways without the flash file system
    public class frmGWLoad : frmNodeLoad
    {
        // frmGW passes false for the last value, whose meaning its code does not show; it is not used
        public frmGWLoad(SerialPort port, string fwName, string firmwareDir, bool unused)
            : base(port, fwName, firmwareDir)
        {
            Text = "Upgrade Gateway Firmware";
            lblloadfile.Text = "Gateway Firmware File";
        }
    }
}
