using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace SyreMex
{
    // Modbus register remapping: gateway registers (read with the gateway's Modbus ID) that mirror registers of
    // the wireless Modbus devices; the fail mode (what a remapped register reads when its device times out),
    // the option to remap as floats, and the gateway's extended Modbus ID.
    // Console (chosen; the replies are the ones frmGW's parser reads): "remap show" -> one line an entry,
    // "MAP<n> <gateway register> <modbus id> <register>", then "Done!"; "remap erase" -> "Remap erased!";
    // "remap set <gateway register> <modbus id> <register>" -> "Remap set!"; "remap fail [zero|last]" ->
    // "Fail Mode: Zero|Last"; "remap floats [0|1]" -> "0"|"1"; "remap save" -> "Remap save OK";
    // "cell set extid <id>" (0: off), saved by "cell save". The settings file holds the lines "remap show",
    // "remap fail" and "remap floats" give ("Use Floats: 0|1").
    public partial class frmGW_remap : Form
    {
        private frmGW parent;

        public frmGW_remap(frmGW parent)
        {
            InitializeComponent();
            this.parent = parent;
            cbFailMode.SelectedIndex = 0;
        }

        // "MAP<n> <gateway register> <modbus id> <register>"
        public void add_remap_line(string line)
        {
            string[] tokens = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length != 4 || !tokens[0].StartsWith("MAP"))
                return;
            remapGrid.Rows.Add(tokens[1], tokens[2], tokens[3]);
        }

        // "Fail Mode: Zero|Last"
        public void add_remap_fail(string line)
        {
            string[] tokens = line.Split(new char[] { ':' });
            if (tokens.Length != 2)
                return;
            cbFailMode.SelectedIndex = tokens[1].Trim().StartsWith("Last") ? 1 : 0;
        }

        public void set_use_floats_checkbox(bool useFloats)
        {
            chkUseFloats.Checked = useFloats;
        }

        public void enable_use_floats_checkbox(bool enable)
        {
            chkUseFloats.Enabled = enable;
        }

        // Read and Write need the gateway; the file buttons of the settings dialogs work offline
        public void setOfflineButtons()
        {
            bool connected = parent.serialPort.IsOpen || parent.tcpSocketOpened;
            btnRead.Enabled = connected;
            btnWrite.Enabled = connected;
        }

        private string[] remapEntries()
        {
            System.Collections.Generic.List<string> entries = new System.Collections.Generic.List<string>();
            foreach (DataGridViewRow row in remapGrid.Rows)
            {
                if (!row.IsNewRow)
                    entries.Add(Convert.ToString(row.Cells[0].Value).Trim() + " " + Convert.ToString(row.Cells[1].Value).Trim() + " " + Convert.ToString(row.Cells[2].Value).Trim());
            }
            return entries.ToArray();
        }

        public void ReadRemapSettings_BusyWait()
        {
            if (parent.curCommand == frmGW.GWCommand.NONE && (parent.serialPort.IsOpen || parent.tcpSocketOpened))
            {
                parent.busyWait = new frmBusyWait(this, this.ReadRemapSettings);
                parent.busyWait.ShowDialog();
                lblStatus.Text = parent.busyWait.WasSuccessful ? "Settings read" : "Reading the settings failed";
            }
        }

        public bool ReadRemapSettings()
        {
            remapGrid.Rows.Clear();
            return parent.mbcommand(frmGW.GWCommand.REMAP_SHOW, "remap show", 5) &&
                parent.mbcommand(frmGW.GWCommand.REMAP_FAIL, "remap fail", 5) &&
                (!parent.remap_as_floats_supported || parent.mbcommand(frmGW.GWCommand.REMAP_FLOATS, "remap floats", 5)) &&
                (!parent.Extended_Modbus_ID_supported || parent.mbcommand(frmGW.GWCommand.CELL_SHOW, "cell show", 5));
        }

        public bool WriteRemapSettings()
        {
            if (!parent.mbcommand(frmGW.GWCommand.REMAP_ERASE, "remap erase", 5))
                return false;
            foreach (string entry in remapEntries())
            {
                if (!parent.mbcommand(frmGW.GWCommand.REMAP_SET, "remap set " + entry, 5))
                    return false;
            }
            if (!parent.mbcommand(frmGW.GWCommand.REMAP_FAIL, "remap fail " + ((cbFailMode.SelectedIndex == 1) ? "last" : "zero"), 5))
                return false;
            if (parent.remap_as_floats_supported && !parent.mbcommand(frmGW.GWCommand.REMAP_FLOATS, "remap floats " + (chkUseFloats.Checked ? "1" : "0"), 5))
                return false;
            if (parent.Extended_Modbus_ID_supported)
            {
                parent.SendString("cell set extid " + (ExtModbusID.Checked ? ExtModbusIDBox.Text.Trim() : "0"));
                Thread.Sleep(100);
                if (!parent.mbcommand(frmGW.GWCommand.CELL_SAVE, "cell save", 5))
                    return false;
            }
            return parent.mbcommand(frmGW.GWCommand.REMAP_SAVE, "remap save", 5);
        }

        public bool readMapFile(StreamReader streamReader)
        {
            bool found = false;
            string line;

            remapGrid.Rows.Clear();
            while ((line = streamReader.ReadLine()) != null)
            {
                if (line.StartsWith("MAP"))
                {
                    add_remap_line(line);
                    found = true;
                }
                else if (line.StartsWith("Fail Mode:"))
                {
                    add_remap_fail(line);
                    found = true;       // a map with no entries is a map too
                }
                else if (line.StartsWith("Use Floats:"))
                    set_use_floats_checkbox(line.Trim().EndsWith("1"));
            }
            return found;
        }

        public bool writeMapFile(StreamWriter streamWriter)
        {
            string[] entries = remapEntries();
            for (int i = 0; i < entries.Length; i++)
            {
                streamWriter.WriteLine("MAP" + i.ToString() + " " + entries[i]);
            }
            streamWriter.WriteLine("Fail Mode: " + ((cbFailMode.SelectedIndex == 1) ? "Last" : "Zero"));
            streamWriter.WriteLine("Use Floats: " + (chkUseFloats.Checked ? "1" : "0"));
            return true;
        }

        private void ExtModbusID_CheckedChanged(object sender, EventArgs e)
        {
            ExtModbusIDBox.Enabled = ExtModbusID.Checked;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            ReadRemapSettings_BusyWait();
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (parent.curCommand == frmGW.GWCommand.NONE && (parent.serialPort.IsOpen || parent.tcpSocketOpened))
            {
                parent.busyWait = new frmBusyWait(this, this.WriteRemapSettings);
                parent.busyWait.ShowDialog();
                lblStatus.Text = parent.busyWait.WasSuccessful ? "Settings written" : "Writing the settings failed";
            }
        }

        // frmGW keeps this window and shows it again; while it is open frmGW opens no port
        private void frmGW_remap_FormClosing(object sender, FormClosingEventArgs e)
        {
            parent.bRemapFormOpen = false;
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
