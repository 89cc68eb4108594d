using System;
using System.Windows.Forms;

namespace SyreMex
{
    // Reads and writes one holding register of the Modbus device behind a remote node, through the gateway:
    // "radio ota pdu <hex>" with [id, 03, address, 0001] (read) or [id, 06, address, value] (write), all big-endian;
    // the reply "OTA RSP PDU <hex>" is [id, 03, 02, value] or the echo of the write. Layout chosen.
    public partial class frmGW_mbedit : Form
    {
        private frmGW theParent;
        private byte modbusId;
        private int devType;
        public string responseStr = "";

        public frmGW_mbedit(frmGW parent, byte modbusId, int devType)
        {
            InitializeComponent();
            theParent = parent;
            this.modbusId = modbusId;
            this.devType = devType;
        }

        private bool request(byte fc, ushort address, ushort value)
        {
            responseStr = "";
            string pdu = modbusId.ToString("X2") + fc.ToString("X2") + address.ToString("X4") + value.ToString("X4");
            return theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pdu " + pdu, 5) && responseStr.StartsWith(modbusId.ToString("X2") + fc.ToString("X2"));
        }

        private void readreg_Click(object sender, EventArgs e)
        {
            ushort address;
            if (!ushort.TryParse(regaddr.Text, out address))
            {
                status.Text = "Invalid register";
                return;
            }
            if (request(0x03, address, 1) && responseStr.Length >= 10)
            {
                regvalue.Text = Convert.ToUInt16(responseStr.Substring(6, 4), 16).ToString();
                status.Text = "Success";
            }
            else
                status.Text = "Reading register " + address + " failed " + responseStr;
        }

        private void writereg_Click(object sender, EventArgs e)
        {
            ushort address, value;
            if (!ushort.TryParse(regaddr.Text, out address) || !ushort.TryParse(regvalue.Text, out value))
            {
                status.Text = "Invalid register or value";
                return;
            }
            status.Text = request(0x06, address, value) ? "Success" : "Writing register " + address + " failed " + responseStr;
        }

        // closing the window only hides it; the configuration window disposes it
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
