using System;
using System.IO;
using System.Windows.Forms;

namespace SyreMex
{
    // The analog/relay output module on the gateway: 20 outputs (OUT0-OUT9 analog 4-20 mA, OUT10-OUT19 relays),
    // each following a register of a Modbus device: the register's Low..High span drives 4..20 mA, a relay is
    // energized above High and released below Low; Fail is the output's value when the device times out.
    // Console (chosen; the replies are the ones frmGW's parser reads): "output show" -> one line an output,
    // "OUT<n> <modbus id> <register> <low> <high> <fail>" (to OUT19); "output set <n> <the five fields>" -> "OUT<n> set!";
    // "output save" -> "Output save OK"; "output override <n> <value>" -> "Analog|Relay Output <n> set to <value>";
    // "output release" -> "Releasing all overridden outputs". The settings file holds the "output show" lines.
    public partial class frmGW_output : Form
    {
        private const int NumOutputs = 20;
        private const int NumAnalogOutputs = 10;

        private frmGW parent;
        private frmGW.GW_HW_TYPE gwHwType = frmGW.GW_HW_TYPE.HW_VERSION_UNKNOWN;

        public frmGW_output(frmGW parent)
        {
            InitializeComponent();
            this.parent = parent;
        }

        public void set_gateway_hw_type(frmGW.GW_HW_TYPE type)
        {
            gwHwType = type;
            lblHwType.Text = "Gateway hardware: " + gwHwType.ToString();
        }

        // "OUT<n> <modbus id> <register> <low> <high> <fail>"
        public void add_output_setting(string line)
        {
            string[] tokens = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int n;
            if (tokens.Length != 6 || !tokens[0].StartsWith("OUT") || !int.TryParse(tokens[0].Substring(3).TrimEnd(':'), out n) || n < 0 || n >= NumOutputs)
                return;

            while (outputGrid.Rows.Count <= n)
            {
                int i = outputGrid.Rows.Count;
                outputGrid.Rows.Add(i.ToString(), (i < NumAnalogOutputs) ? "Analog" : "Relay", "0", "0", "0", "0", "0");
            }
            for (int i = 1; i < 6; i++)
            {
                outputGrid.Rows[n].Cells[i + 1].Value = tokens[i];
            }
        }

        private string outputLine(DataGridViewRow row)
        {
            string line = "OUT" + row.Index.ToString();
            for (int i = 2; i < 7; i++)
            {
                line += " " + Convert.ToString(row.Cells[i].Value).Trim();
            }
            return line;
        }

        public void ReadOutputSettings_BusyWait()
        {
            if (parent.curCommand == frmGW.GWCommand.NONE && (parent.serialPort.IsOpen || parent.tcpSocketOpened))
            {
                parent.busyWait = new frmBusyWait(this, this.ReadOutputSettings);
                parent.busyWait.ShowDialog();
                lblStatus.Text = parent.busyWait.WasSuccessful ? "Settings read" : "Reading the settings failed";
            }
        }

        public bool ReadOutputSettings()
        {
            outputGrid.Rows.Clear();
            return parent.mbcommand(frmGW.GWCommand.OUTPUT_SHOW, "output show", 5);
        }

        public bool WriteOutputSettings()
        {
            foreach (DataGridViewRow row in outputGrid.Rows)
            {
                if (!parent.mbcommand(frmGW.GWCommand.OUTPUT_SET, "output set " + outputLine(row).Substring(3), 5))
                    return false;
            }
            return parent.mbcommand(frmGW.GWCommand.OUTPUT_SAVE, "output save", 5);
        }

        public bool readOutputsFile(StreamReader streamReader)
        {
            bool found = false;
            string line;

            outputGrid.Rows.Clear();
            while ((line = streamReader.ReadLine()) != null)
            {
                if (line.StartsWith("OUT"))
                {
                    add_output_setting(line);
                    found = true;
                }
            }
            return found;
        }

        public bool writeOutputsFile(StreamWriter streamWriter)
        {
            foreach (DataGridViewRow row in outputGrid.Rows)
            {
                streamWriter.WriteLine(outputLine(row));
            }
            return true;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            ReadOutputSettings_BusyWait();
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (parent.curCommand == frmGW.GWCommand.NONE && (parent.serialPort.IsOpen || parent.tcpSocketOpened))
            {
                parent.busyWait = new frmBusyWait(this, this.WriteOutputSettings);
                parent.busyWait.ShowDialog();
                lblStatus.Text = parent.busyWait.WasSuccessful ? "Settings written" : "Writing the settings failed";
            }
        }

        private void btnOverride_Click(object sender, EventArgs e)
        {
            bool ok = parent.mbcommand(frmGW.GWCommand.OUTPUT_OVERRIDE, "output override " + numOverrideOutput.Value.ToString() + " " + tbOverrideValue.Text.Trim(), 5);
            lblStatus.Text = ok ? "Output " + numOverrideOutput.Value.ToString() + " overridden" : "Override failed";
        }

        private void btnRelease_Click(object sender, EventArgs e)
        {
            bool ok = parent.mbcommand(frmGW.GWCommand.OUTPUT_OVERRIDE, "output release", 5);
            lblStatus.Text = ok ? "Overridden outputs released" : "Release failed";
        }

        // frmGW keeps this window and shows it again
        private void frmGW_output_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
