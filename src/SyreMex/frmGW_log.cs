using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SyreMex
{
    // The gateway's event log, its node statistics and its uptime. frmGW's parser fills it from the replies to
    // "time" (uptimes), "log show" (the event log, newest first) and "node stats" (one row a check-in attempt);
    // the status tab lists the devices of the last device list read (mbInfoNodes).
    public partial class frmGW_log : Form
    {
        // a device of the device list, as frmGW's "mb info" parser notes it
        public class Node
        {
            public string modbusID;
            public string rssi;
            public string supplyVoltage;
            public string type;
        }

        public static List<Node> mbInfoNodes = new List<Node>();

        private frmGW parent;

        public frmGW_log(frmGW parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        public void nodeStatsTab_addRow(string[] data)
        {
            dgvNodeStatsDetail.Rows.Add(data);
        }

        public bool refreshLog()
        {
            logGridView.Rows.Clear();
            dgvNodeStatsDetail.Rows.Clear();
            nodeList.Items.Clear();
            foreach (Node n in mbInfoNodes)
            {
                nodeList.Items.Add(new ListViewItem(new string[] { n.modbusID, n.type.Trim(), n.rssi, n.supplyVoltage }));
            }
            return parent.mbcommand(frmGW.GWCommand.TIME, "time", 5) &&
                (!parent.logging_supported || parent.mbcommand(frmGW.GWCommand.LOG_SHOW, "log show", 5)) &&
                (!parent.node_stats_log_supported || parent.mbcommand(frmGW.GWCommand.NODE_STATS, "node stats", 5));
        }

        public void refreshLog_BusyWait()
        {
            if (parent.curCommand == frmGW.GWCommand.NONE && (parent.serialPort.IsOpen || parent.tcpSocketOpened))
            {
                parent.busyWait = new frmBusyWait(this, this.refreshLog);
                parent.busyWait.ShowDialog();
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            refreshLog_BusyWait();
        }

        // frmGW keeps this window and shows it again
        private void frmGW_log_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
