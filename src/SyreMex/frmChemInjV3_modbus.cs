using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The controller's Modbus TCP module (xPico): IP address, gateway, netmask and DHCP. The owner's console
    // parser fills the boxes from the replies "IP: a.b.c.d", "GW: ...", "NET: ...", "DHCP: 0|1" (or
    // "xPico: Not Detected") to "cic mb get" and "cic mb set <ip> <gw> <net> <dhcp>", and calls deviceDetected.
    // Over the air the V3 reads and writes them through its RC_GET/SET_modbusSettings (CMD_MB_TCP_SERVER).
    // The owner is reused: closing the window hides it.
    public partial class frmChemInjV3_modbus : Form
    {
        private IHaveSerialPort owner;

        public frmChemInjV3_modbus(Form owner)
        {
            InitializeComponent();
            this.owner = (IHaveSerialPort)owner;
        }

        private frmChemInjV3 remoteV3
        {
            get { frmChemInjV3 v3 = owner as frmChemInjV3; return v3 != null && v3.bRemoteConfig ? v3 : null; }
        }

        public void getModbusSettings()
        {
            lblStatus.Text = "";
            if (!(remoteV3 != null ? remoteV3.RC_GET_modbusSettings() : owner.SendCommand(SerialCommand.CIC_MB_GET, "cic mb get", 5)))
                lblStatus.Text = "Failed to read the Modbus TCP settings";
        }

        public void deviceDetected(bool detected)
        {
            gbAddresses.Enabled = useDHCP.Enabled = btnApply.Enabled = detected;
            if (!detected)
                lblStatus.Text = "Modbus TCP module not detected";
        }

        private string address(TextBox o1, TextBox o2, TextBox o3, TextBox o4)
        {
            return o1.Text.Trim() + "." + o2.Text.Trim() + "." + o3.Text.Trim() + "." + o4.Text.Trim();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            TextBox[] octets = { tbOctet1_IP, tbOctet2_IP, tbOctet3_IP, tbOctet4_IP, tbOctet1_GW, tbOctet2_GW, tbOctet3_GW, tbOctet4_GW,
                                 tbOctet1_Net, tbOctet2_Net, tbOctet3_Net, tbOctet4_Net };
            byte octet;
            foreach (TextBox tb in octets)
            {
                if (!byte.TryParse(tb.Text.Trim(), out octet))
                {
                    lblStatus.Text = "Each part of an address must be a number from 0 to 255";
                    return;
                }
            }
            string cmd = "cic mb set " + address(tbOctet1_IP, tbOctet2_IP, tbOctet3_IP, tbOctet4_IP)
                + " " + address(tbOctet1_GW, tbOctet2_GW, tbOctet3_GW, tbOctet4_GW)
                + " " + address(tbOctet1_Net, tbOctet2_Net, tbOctet3_Net, tbOctet4_Net)
                + " " + (useDHCP.Checked ? "1" : "0");
            lblStatus.Text = "Writing Modbus TCP settings...";
            bool ok = remoteV3 != null ? remoteV3.RC_SET_modbusSettings(Array.ConvertAll(octets, tb => byte.Parse(tb.Text.Trim())))
                : owner.SendCommand(SerialCommand.CIC_MB_SET, cmd, 5);
            lblStatus.Text = ok ? "Success" : "Failed to write the Modbus TCP settings";
        }

        private void frmChemInjV3_modbus_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
