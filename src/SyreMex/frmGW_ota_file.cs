using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SyreMex
{
    // Wireless firmware for the nodes: the gateway keeps node firmware files (FWI) in its file system and a queue
    // of (node, file) updates it sends over the air. It talks through frmGW.mbcommand; frmGW's parser hands it
    // the replies of the OTAFW_* commands (and of SFFS_SHOW, for the firmware files) through HandleCommand, and
    // the "Slave ..." lines of mb info through PopulateModbusDeviceList.
    //   otafw add <node> <file id>     OK
    //   otafw show                     OTAFW <i>: node=<node> file=<id> ver=<ver> sts=<s> sent=<n>/<total> ... then OTAFW queue: <n> entries
    //                                  (sts: 0 queued, 1 sending, 2 done, 3 failed, 4 cancelled, 5 waiting for the node)
    //   otafw status | pause | run     OTAFW running | OTAFW paused
    //   otafw save                     OK (the queue is kept over a restart)
    //   otafw report                   one line per finished update, then OTAFW report end
    public partial class frmGW_ota_file : Form
    {
        private static readonly string[] statusText = { "Queued", "Sending", "Done", "Failed", "Cancelled", "Waiting" };

        private frmGW theParent;
        private bool populating;        // "sffs show" was sent for the firmware list

        public frmGW_ota_file(frmGW parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        // the node firmware files on the gateway, then the queue
        public void PopulateGWFW(object sender, EventArgs e)
        {
            gwFirmware.Items.Clear();
            populating = true;
            theParent.mbcommand(frmGW.GWCommand.SFFS_SHOW, "sffs show", 5);
            populating = false;
            if (gwFirmware.Items.Count > 0)
                gwFirmware.SelectedIndex = 0;
            theParent.mbcommand(frmGW.GWCommand.OTAFW_STATUS, "otafw status", 3);
            theParent.mbcommand(frmGW.GWCommand.OTAFW_SHOW, "otafw show", 6);
        }

        // a "Slave <id> node=<addr> ... Name=<name> NodeVer=r<x> RadioVer=v<y> Type=<n>" line of mb info
        public void PopulateModbusDeviceList(string line)
        {
            Dictionary<string, string> v = values(line);
            string[] tokens = line.Split(' ');
            if (tokens.Length < 2 || !v.ContainsKey("node"))
                return;
            firmwareNodes.Rows.Add(false, tokens[1], v["node"], get(v, "Name"), get(v, "NodeVer"), get(v, "RadioVer"), "");
        }

        public void HandleCommand(ref frmGW.GWCommand cmd, string line)
        {
            Match m;
            switch (cmd)
            {
                case frmGW.GWCommand.SFFS_SHOW:
                    if (populating)
                    {
                        sffs_file f = frmGW_file.parseFile(line);
                        if (f != null && f.FileID != sffs_file.FILE_NONE && f.isOTAType())
                            gwFirmware.Items.Add(new FirmwareItem(f));
                    }
                    break;
                case frmGW.GWCommand.OTAFW_SHOW:
                    if (line.StartsWith("OTAFW queue:"))
                    {
                        cmd = frmGW.GWCommand.NONE;
                    }
                    else if (line.StartsWith("OTAFW ") && line.Contains("sts="))
                    {
                        Dictionary<string, string> v = values(line);
                        int sts;
                        int.TryParse(get(v, "sts"), out sts);
                        string text = get(v, "ver") + " " + (sts >= 0 && sts < statusText.Length ? statusText[sts] : "sts=" + sts) + " " + get(v, "sent");
                        foreach (DataGridViewRow row in firmwareNodes.Rows)
                            if ((string)row.Cells["node"].Value == get(v, "node"))
                                row.Cells["fwstatus"].Value = text;
                    }
                    break;
                case frmGW.GWCommand.OTAFW_STATUS:
                case frmGW.GWCommand.OTAFW_PAUSE:
                case frmGW.GWCommand.OTAFW_RUN:
                    if ((m = Regex.Match(line, @"^OTAFW (running|paused)")).Success)
                    {
                        lblStatus.Text = "Wireless firmware updates " + m.Groups[1].Value;
                        cmd = frmGW.GWCommand.NONE;
                    }
                    break;
                case frmGW.GWCommand.OTAFW_ADD:
                case frmGW.GWCommand.OTAFW_SAVE:
                    if (line.StartsWith("OK"))
                        cmd = frmGW.GWCommand.NONE;
                    break;
                case frmGW.GWCommand.OTAFW_REPORT:
                    if (line.StartsWith("OTAFW report end"))
                        cmd = frmGW.GWCommand.NONE;
                    else if (line != "")
                        report.AppendText(line + Environment.NewLine);
                    break;
            }
        }

        private static Dictionary<string, string> values(string line)
        {
            Dictionary<string, string> v = new Dictionary<string, string>();
            foreach (string pair in line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    v[pair.Substring(0, eq)] = pair.Substring(eq + 1);
            }
            return v;
        }

        private static string get(Dictionary<string, string> v, string key)
        {
            return v.ContainsKey(key) ? v[key] : "";
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            PopulateGWFW(sender, e);
        }

        // queues the chosen firmware for every ticked node
        private void btnAdd_Click(object sender, EventArgs e)
        {
            FirmwareItem fw = gwFirmware.SelectedItem as FirmwareItem;
            if (fw == null)
            {
                lblStatus.Text = "No node firmware file on the gateway";
                return;
            }
            firmwareNodes.EndEdit();
            foreach (DataGridViewRow row in firmwareNodes.Rows)
            {
                if (true.Equals(row.Cells["select"].Value) &&
                    !theParent.mbcommand(frmGW.GWCommand.OTAFW_ADD, "otafw add " + row.Cells["node"].Value + " " + fw.File.FileID, 5))
                {
                    lblStatus.Text = "Failed to queue the firmware for node " + row.Cells["node"].Value;
                    return;
                }
            }
            theParent.mbcommand(frmGW.GWCommand.OTAFW_SHOW, "otafw show", 6);
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in firmwareNodes.Rows)
                row.Cells["fwstatus"].Value = "";
            theParent.mbcommand(frmGW.GWCommand.OTAFW_SHOW, "otafw show", 6);
        }

        private void btnStatus_Click(object sender, EventArgs e)
        {
            theParent.mbcommand(frmGW.GWCommand.OTAFW_STATUS, "otafw status", 3);
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            theParent.mbcommand(frmGW.GWCommand.OTAFW_PAUSE, "otafw pause", 3);
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            theParent.mbcommand(frmGW.GWCommand.OTAFW_RUN, "otafw run", 3);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            theParent.mbcommand(frmGW.GWCommand.OTAFW_SAVE, "otafw save", 5);
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            report.Clear();
            theParent.mbcommand(frmGW.GWCommand.OTAFW_REPORT, "otafw report", 5);
        }

        // closing the window only hides it (frmGW shows it again and disposes it when it closes)
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        // a node firmware file in the list: its name, what it is for and its version
        private class FirmwareItem
        {
            public sffs_file File;

            public FirmwareItem(sffs_file file)
            {
                File = file;
            }

            public override string ToString()
            {
                return File.Name + "  (" + File.GetOTAFirmwareType() + " " + File.GetOTAFileVersion() + ")";
            }
        }
    }
}
