/*
 * Sends one NWK_PROVISION over-the-air request with the typed network, group and hex corporate ID
 * through the configuration window's parent. On success it copies the new values into that
 * window's list and change log.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // Moves the node to another radio network: the NWK_PROVISION command with network, group and corporate ID (hex)
    public partial class frmNodeChecker_nwk_provisioning : Form
    {
        private frmNodeChecker_config config;

        public frmNodeChecker_nwk_provisioning(frmNodeChecker_config owner)
        {
            InitializeComponent();
            config = owner;
        }

        private void provision_Click(object sender, EventArgs e)
        {
            byte network, group;
            ushort corpid;
            if (!byte.TryParse(radionetwork.Text, out network) || !byte.TryParse(radionetworkgroup.Text, out group) ||
                !ushort.TryParse(radiocorpid.Text, System.Globalization.NumberStyles.HexNumber, null, out corpid))
            {
                status.Text = "Invalid network settings";
                return;
            }
            status.Text = "Provisioning...";
            // The shared sequence number is advanced before the frame is built, and curCommand is
            // recorded before sendreceive, so both are set when the request goes out.
            config.seqnum++;
            ota_frame message = new ota_frame(config.seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.NWK_PROVISION, new byte[] { network, group, (byte)(corpid >> 8), (byte)corpid });
            config.curCommand = sfConfig.NCConfigCommand.NWK_PROVISION;
            if (config.theParent.sendreceive(frmNodeChecker.NCCommand.OTA_REQUEST, "o" + message.ToString(), 5000))
            {
                // Rows 3, 4 and 5 receive the corporate ID, network and group. The corporate ID is
                // shown as typed, in hex.
                config.ncconfiglist.Items[3].SubItems[1].Text = radiocorpid.Text;
                config.ncconfiglist.Items[4].SubItems[1].Text = radionetwork.Text;
                config.ncconfiglist.Items[5].SubItems[1].Text = radionetworkgroup.Text;
                config.changeLog.Add("Provisioned to network " + network + ", group " + group + ", corporate ID " + radiocorpid.Text);
                status.Text = "Success";
            }
            else
                status.Text = "Failed to provision the node";
        }
    }
}
