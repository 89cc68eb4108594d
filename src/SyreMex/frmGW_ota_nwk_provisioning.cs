/*
 * Reads a radio network number (0-255) and group (0-65535) and sends them as three bytes with the
 * NWK_PROVISION request through the configuration window's OTA_Request. On success it logs the
 * change and sets DialogResult to OK.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // Moves a remote node to another radio network and group: NWK_PROVISION [network, group UInt16 LE] (layout chosen)
    public partial class frmGW_ota_nwk_provisioning : Form
    {
        private frmGW_ota_config config;

        public frmGW_ota_nwk_provisioning(frmGW_ota_config config)
        {
            InitializeComponent();
            this.config = config;
        }

        private void provision_Click(object sender, EventArgs e)
        {
            byte network;
            UInt16 group;
            if (!byte.TryParse(radionetwork.Text, out network) || !UInt16.TryParse(radionetworkgroup.Text, out group))
            {
                status.Text = "Invalid network or group";
                return;
            }
            // BitConverter splits the group in the machine's byte order, which puts the low byte
            // first on x86, so group 258 is sent as 02 01.
            byte[] g = BitConverter.GetBytes(group);
            if (config.OTA_Request(sfConfig.NCConfigCommand.NWK_PROVISION, new byte[] { network, g[0], g[1] }, "Provisioning network", 5))
            {
                config.changeLog.Add("Set Radio Network " + network + " Group " + group);
                DialogResult = DialogResult.OK;
            }
            else
                status.Text = "Network provisioning failed";
        }
    }
}
