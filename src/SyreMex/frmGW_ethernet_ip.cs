using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The IP address of a gateway's Ethernet module, read over the gateway's serial port: frmGW's parser keeps
    // the "IP Address:" and "Default Gateway:" lines of "status" (ip_addr, def_gateway) and the module's error
    // message ("ETH_Error_Msg:"). Console (chosen; the replies are the ones frmGW's parser reads):
    // "ethgw get" -> "Getting ethernet settings..." (the gateway reads them from the module for "status");
    // "ethgw set <ip address> <default gateway>" -> "Setting ethernet settings..." then "Saved ethernet settings",
    // or "Invalid IP address".
    public partial class frmGW_ethernet_ip : Form
    {
        private frmGW parent;

        public frmGW_ethernet_ip(frmGW parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        // reading and writing go over the serial port only
        public void updateForm()
        {
            bool serial = parent.serialPort.IsOpen;
            btnRead.Enabled = serial;
            btnWrite.Enabled = serial;
        }

        public void fillSettings()
        {
            tbIPAddress.Text = parent.ip_addr;
            tbDefaultGateway.Text = parent.def_gateway;
            lblError.Text = parent.lantronixErrorMsg;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            if (parent.mbcommand(frmGW.GWCommand.ETHGW, "ethgw get", 5) && parent.mbcommand(frmGW.GWCommand.STATUS, "status", 5))
                fillSettings();
            else
                lblError.Text = "Reading the Ethernet settings failed";
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (parent.mbcommand(frmGW.GWCommand.ETHGW, "ethgw set " + tbIPAddress.Text.Trim() + " " + tbDefaultGateway.Text.Trim(), 5))
                btnRead_Click(sender, e);
            else
                lblError.Text = "Writing the Ethernet settings failed";
        }
    }
}
