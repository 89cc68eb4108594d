using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace SyreMex
{
    // Finds the Ethernet gateways on the local network: the discovery query of their Ethernet module (4 bytes
    // 00 00 00 F6 to UDP port 30718 at the setting ethernetDiscoveryAddress, by default this machine)
    // is answered by each module (reply starting 00 00 00 F7) from its IP address. Connect opens the chosen one
    // in the gateway window on TCP port 10002.
    public partial class frmGW_ethernet : Form
    {
        private const int DiscoveryPort = 30718;
        private const int GatewayPort = 10002;

        private frmGW parent;

        public frmGW_ethernet(frmGW parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        private void btnDetect_Click(object sender, EventArgs e)
        {
            gatewayList.Items.Clear();
            lblStatus.Text = "Searching...";
            using (UdpClient udp = new UdpClient())
            {
                udp.EnableBroadcast = true;
                udp.Send(new byte[] { 0x00, 0x00, 0x00, 0xF6 }, 4, new IPEndPoint(IPAddress.Parse(Properties.Settings.Default.ethernetDiscoveryAddress), DiscoveryPort));
                DateTime end = DateTime.Now.AddSeconds(2);
                while (DateTime.Now < end)
                {
                    if (udp.Available > 0)
                    {
                        IPEndPoint from = null;
                        byte[] reply = udp.Receive(ref from);
                        if (reply.Length >= 4 && reply[3] == 0xF7 && !gatewayList.Items.Contains(from.Address.ToString()))
                            gatewayList.Items.Add(from.Address.ToString());
                    }
                    else
                    {
                        Application.DoEvents();
                        Thread.Sleep(50);
                    }
                }
            }
            lblStatus.Text = gatewayList.Items.Count.ToString() + " Ethernet gateway(s) found";
            if (gatewayList.Items.Count > 0)
                gatewayList.SelectedIndex = 0;
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (gatewayList.SelectedItem == null)
                return;
            parent.launchEthernetGateway(gatewayList.SelectedItem.ToString() + ":" + GatewayPort.ToString());
            Close();
        }
    }
}
