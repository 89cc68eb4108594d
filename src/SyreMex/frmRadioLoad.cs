using System.IO.Ports;

namespace SyreMex
{
    // Loads the radio module's firmware: frmNodeLoad entered with "radio bootload",
    // taking the altName firmware when the folder has no file for fwName
    public class frmRadioLoad : frmNodeLoad
    {
        public frmRadioLoad(SerialPort port, string fwName, string firmwareDir, string altName)
            : base(port, fwName, firmwareDir)
        {
            bootloadCommand = "radio bootload\r";
            Text = "Upgrade Radio Firmware";
            lblloadfile.Text = "Radio Firmware File";
            if (openNodeFileRoot == "" && !string.IsNullOrEmpty(altName))
                pickFirmware(altName);
        }
    }
}
