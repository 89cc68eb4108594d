using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SyreMex
{
    // The radio network as a tree: the gateway at the root, each node under the node it routes through.
    // init_map takes the route strings of "route show" ("<node>(<rssi>):<parent>(<rssi>):...", from the node
    // towards the gateway).
    public partial class frmGW_network_map : Form
    {
        private frmGW parent;

        public frmGW_network_map(frmGW parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        public void init_map(List<string> routes)
        {
            networkTree.BeginUpdate();
            networkTree.Nodes.Clear();
            TreeNode gateway = networkTree.Nodes.Add("GW", "Gateway");

            foreach (string route in routes)
            {
                string[] hops = route.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
                TreeNode node = gateway;
                for (int i = hops.Length - 1; i >= 0; i--)
                {
                    string[] addrRSSI = hops[i].Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                    if (addrRSSI.Length < 2)
                        break;
                    TreeNode next = node.Nodes[addrRSSI[0]];
                    if (next == null)
                        next = node.Nodes.Add(addrRSSI[0], "Node " + addrRSSI[0]);
                    if (i == 0)
                        next.Text = "Node " + addrRSSI[0] + " (" + addrRSSI[1] + " dBm)";
                    node = next;
                }
            }
            networkTree.ExpandAll();
            networkTree.EndUpdate();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            parent.refreshNetworkMap_BusyWait();
        }

        // frmGW keeps this window and shows it again
        private void frmGW_network_map_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
