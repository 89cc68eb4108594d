using System;
using System.IO;
using System.Windows.Forms;

namespace SyreMex
{
    // Upgrades a node through its flash file system (SFFS), on the parent's console while the parent's reader runs:
    // the parent's parser turns "OK" into NONE and "FAILED" into ABORT, and sets fwUpPrompt to the new version.
    //   sffs erase                                  empties the file system               OK
    //   sffs create <file> <size>                   a new file of <size> bytes            OK | FAILED
    //   sffs write <file> <offset> <count>          then <count> raw bytes (WRITE_DATA)  OK, and OK after the bytes | FAILED
    //   sffs checkfile <file> <sum>                 <sum>: 16-bit sum of the bytes, hex    OK | FAILED
    //   sffs appupgrade <file>                      OK, then the restart banner "Fenletec ... module r<ver>" | FAILED
    //   sffs radioupgrade <file>                    Version=<ver>, then OK | FAILED
    //   sffs bootupgrade <file>                     OK | FAILED
    //   sffs blinfo                                 BLVER=<n>
    public partial class frmNodeFileManager : Form
    {
        public const int TYPE_MAINBOARD = 1;
        public const int TYPE_RADIO = 2;

        private const int CHUNK = 128;              // bytes a "sffs write" carries

        // set by the parent's parser: the version the device reports after the upgrade
        public string fwUpPrompt = "";

        private IHaveSerialPort parent;
        private string uploadFile = "";
        private int uploadType;

        public frmNodeFileManager(IHaveSerialPort parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        // picks the newest file for fwName in the firmware folder; type: TYPE_MAINBOARD, TYPE_RADIO or 3 (bootloader)
        // the bool is true exactly for the bootloader images, which type 3 already says
        public void SetUploadFile(string fwName, int type, bool bootloader)
        {
            decimal version;
            uploadType = type;
            uploadFile = Directory.Exists(frmMain.FirmwareDir) ? frmMain.findNewestFirmware(frmMain.FirmwareDir, fwName, out version) : "";
            filebox.Text = uploadFile;
            progress.Value = 0;
            statuslabel.Text = uploadFile == "" ? "No " + fwName + " firmware file in " + frmMain.FirmwareDir : "Idle";
            btnUpload.Enabled = uploadFile != "";
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            btnUpload.Enabled = btnClose.Enabled = false;
            fwUpPrompt = "";
            statuslabel.Text = Upload();
            btnUpload.Enabled = btnClose.Enabled = true;
        }

        private string Upload()
        {
            byte[] image = File.ReadAllBytes(uploadFile);
            string name = Path.GetFileName(uploadFile);

            statuslabel.Text = "Erasing the file system...";
            if (!parent.SendCommand(SerialCommand.SFFS_ERASE, "sffs erase", 10))
                return "Failed to erase the file system";
            if (!parent.SendCommand(SerialCommand.SFFS_CREATE, "sffs create " + name + " " + image.Length, 5))
                return "Failed to create " + name;

            statuslabel.Text = "Uploading " + name + "...";
            int sum = 0;
            for (int offset = 0; offset < image.Length; offset += CHUNK)
            {
                int count = Math.Min(CHUNK, image.Length - offset);
                byte[] chunk = new byte[count];
                Array.Copy(image, offset, chunk, 0, count);
                foreach (byte b in chunk)
                    sum += b;

                if (!parent.SendCommand(SerialCommand.SFFS_WRITE, "sffs write " + name + " " + offset + " " + count, 5) || !SendChunk(chunk))
                    return "Failed to write " + name + " at " + offset;
                progress.Value = (offset + count) * 100 / image.Length;
            }

            if (!parent.SendCommand(SerialCommand.SFFS_CHECKFILE, "sffs checkfile " + name + " " + (sum & 0xFFFF).ToString("X4"), 5))
                return "The uploaded file is not intact";

            statuslabel.Text = "Upgrading...";
            switch (uploadType)
            {
                case TYPE_MAINBOARD:
                    if (!parent.SendCommand(SerialCommand.SFFS_APPUPGRADE, "sffs appupgrade " + name, 30))
                        return "Mainboard upgrade failed";
                    return "Mainboard upgraded to version " + fwUpPrompt;
                case TYPE_RADIO:
                    if (!parent.SendCommand(SerialCommand.SFFS_RADIOUPGRADE, "sffs radioupgrade " + name, 30))
                        return "Radio upgrade failed";
                    return "Radio upgraded to version " + fwUpPrompt;
                default:
                    if (!parent.SendCommand(SerialCommand.SFFS_BOOTUPGRADE, "sffs bootupgrade " + name, 30))
                        return "Bootloader upgrade failed";
                    parent.SendCommand(SerialCommand.SFFS_BLINFO, "sffs blinfo", 5);
                    return "Bootloader upgraded";
            }
        }

        // the raw bytes after "sffs write"; the device answers OK once it has them all
        private bool SendChunk(byte[] chunk)
        {
            parent.SetCurrentSerialCommand(SerialCommand.SFFS_WRITE_DATA);
            parent.SendData(chunk);
            DateTime exit = DateTime.Now.AddSeconds(5);
            while (parent.GetCurrentSerialCommand() != SerialCommand.NONE && parent.GetCurrentSerialCommand() != SerialCommand.ABORT)
            {
                Application.DoEvents();
                if (DateTime.Now >= exit)
                    return false;
            }
            return parent.GetCurrentSerialCommand() == SerialCommand.NONE;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
