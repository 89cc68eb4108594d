using System;
using System.IO;
using System.Windows.Forms;

namespace SyreMex
{
    // Remote shutdown (ESD, the menu's "Digital Link Settings"): the gateway's rules that de-energize a relay of one
    // Modbus device when a register of another crosses a value, with the latch and failsafe options.
    // Console (chosen; the replies are the ones frmGW's parser reads): "esd show" -> one line a rule,
    // "ESD<n> <source id> <register> <GT|LT> <value> <relay device id> <relay>" (up to ESD31, or ESD63 with 64 rules);
    // "esd set <n> <the six fields>" -> "ESD<n> set!"; "esd latch [on|off]" -> "ESD Latch ON|OFF";
    // "esd failsafe [on|off]" -> "ESD Failsafe ON|OFF"; "esd shutdown" -> "ESD Shutdown ON|OFF"; "esd save" -> "ESD save OK".
    // The settings file holds the rule lines, the latch line and the failsafe line as the gateway shows them.
    public partial class frmGW_RSD : Form
    {
        private frmGW parent;
        private frmGW.GW_HW_TYPE gwHwType = frmGW.GW_HW_TYPE.HW_VERSION_UNKNOWN;

        public frmGW_RSD(frmGW parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        public void set_gateway_hw_type(frmGW.GW_HW_TYPE type)
        {
            gwHwType = type;
            lblHwType.Text = "Gateway hardware: " + gwHwType.ToString();
        }

        // "ESD<n> <source id> <register> <GT|LT> <value> <relay device id> <relay>"
        public void add_link_setting(string line)
        {
            string[] tokens = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int n;
            if (tokens.Length != 7 || !tokens[0].StartsWith("ESD") || !int.TryParse(tokens[0].Substring(3).TrimEnd(':'), out n) || n < 0)
                return;

            while (rsdGrid.Rows.Count <= n)
            {
                rsdGrid.Rows.Add(rsdGrid.Rows.Count.ToString(), "0", "0", "GT", "0", "0", "0");
            }
            for (int i = 1; i < 7; i++)
            {
                rsdGrid.Rows[n].Cells[i].Value = tokens[i];
            }
        }

        // "ESD Latch ON|OFF"
        public void set_link_latch(string line)
        {
            chkLatch.Checked = line.Trim().EndsWith("ON");
        }

        // "ESD Failsafe ON|OFF"
        public void set_link_failsafe(string line)
        {
            chkFailsafe.Checked = line.Trim().EndsWith("ON");
        }

        private string ruleLine(DataGridViewRow row)
        {
            string line = "ESD" + row.Index.ToString();
            for (int i = 1; i < 7; i++)
            {
                line += " " + Convert.ToString(row.Cells[i].Value).Trim();
            }
            return line;
        }

        public void ReadRSDSettings_BusyWait()
        {
            if (parent.curCommand == frmGW.GWCommand.NONE && (parent.serialPort.IsOpen || parent.tcpSocketOpened))
            {
                parent.busyWait = new frmBusyWait(this, this.ReadRSDSettings);
                parent.busyWait.ShowDialog();
                lblStatus.Text = parent.busyWait.WasSuccessful ? "Settings read" : "Reading the settings failed";
            }
        }

        public bool ReadRSDSettings()
        {
            rsdGrid.Rows.Clear();
            return parent.mbcommand(frmGW.GWCommand.ESD_SHOW, "esd show", 5) &&
                parent.mbcommand(frmGW.GWCommand.ESD_LATCH, "esd latch", 5) &&
                parent.mbcommand(frmGW.GWCommand.ESD_FAILSAFE, "esd failsafe", 5) &&
                parent.mbcommand(frmGW.GWCommand.ESD_SHUTDOWN, "esd shutdown", 5);
        }

        public bool WriteRSDSettings()
        {
            foreach (DataGridViewRow row in rsdGrid.Rows)
            {
                if (!parent.mbcommand(frmGW.GWCommand.ESD_SET, "esd set " + ruleLine(row).Substring(3), 5))
                    return false;
            }
            return parent.mbcommand(frmGW.GWCommand.ESD_LATCH, "esd latch " + (chkLatch.Checked ? "on" : "off"), 5) &&
                parent.mbcommand(frmGW.GWCommand.ESD_FAILSAFE, "esd failsafe " + (chkFailsafe.Checked ? "on" : "off"), 5) &&
                parent.mbcommand(frmGW.GWCommand.ESD_SAVE, "esd save", 5);
        }

        public bool readRSDFile(StreamReader streamReader)
        {
            bool found = false;
            string line;

            rsdGrid.Rows.Clear();
            while ((line = streamReader.ReadLine()) != null)
            {
                if (line.Contains("ESD Latch"))
                    set_link_latch(line);
                else if (line.Contains("ESD Failsafe"))
                    set_link_failsafe(line);
                else if (line.StartsWith("ESD"))
                {
                    add_link_setting(line);
                    found = true;
                }
            }
            return found;
        }

        public bool writeRSDFile(StreamWriter streamWriter)
        {
            foreach (DataGridViewRow row in rsdGrid.Rows)
            {
                streamWriter.WriteLine(ruleLine(row));
            }
            streamWriter.WriteLine("ESD Latch " + (chkLatch.Checked ? "ON" : "OFF"));
            streamWriter.WriteLine("ESD Failsafe " + (chkFailsafe.Checked ? "ON" : "OFF"));
            return true;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            ReadRSDSettings_BusyWait();
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (parent.curCommand == frmGW.GWCommand.NONE && (parent.serialPort.IsOpen || parent.tcpSocketOpened))
            {
                parent.busyWait = new frmBusyWait(this, this.WriteRSDSettings);
                parent.busyWait.ShowDialog();
                lblStatus.Text = parent.busyWait.WasSuccessful ? "Settings written" : "Writing the settings failed";
            }
        }

        // frmGW keeps this window and shows it again
        private void frmGW_RSD_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
