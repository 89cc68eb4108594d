/*
 * tests the gateway window's sub-dialogs by opening each through the handler its menu item or
 * button uses and checking what it reads from and writes to the gateway. open reaches the gateway
 * window from the main window, connects, and waits until no command is pending and the fourth
 * configuration row shows the expected version. Most tests then edit a grid or check boxes, write,
 * wipe the local values, read again and compare, so each value asserted must have come back from
 * the gateway. status reads each dialog's lblStatus, and show picks the newest open window of the
 * type asked for. Each test runs inside a StandIn("gateway") scope.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    // the gateway's sub-dialogs, each opened from the gateway window's menu as the user opens it
    public class frmGW_dialogsTests
    {
        /// <summary>
        /// every dialog here reports its last action in a label with this name, such as "Settings
        /// read" or "Settings written".
        /// </summary>
        static string status(Form f)
        {
            return Reflect.Get<Label>(f, "lblStatus").Text;
        }

        // the window that the gateway window's menu item or button opens
        static T show<T>(frmGW gw, string handler) where T : Form
        {
            // the handler is invoked as a click would invoke it; the window it opens is then found
            // among the open forms.
            Click(gw, handler);
            // Last takes the newest instance, since an earlier window of the same type can still
            // be open when a dialog is opened a second time.
            return Application.OpenForms.OfType<T>().Last();
        }

        // opens the gateway from the main window, connects and waits for its first refresh
        internal static frmGW open(string version = "8.31")
        {
            // opened from the main window by the "Gateway" entry, as a user would open it.
            frmGW gw = StandIn.OpenFromMain<frmGW>("Gateway");
            Click(gw, "gwopenButton_Click");
            // both must hold at once: no command left pending, and the fourth row's second column
            // equal to the version, "8.31" unless the caller asks for another.
            StandIn.WaitFor(() => gw.curCommand == frmGW.GWCommand.NONE && Reflect.Get<ListView>(gw, "gwconfiglist").Items[3].SubItems[1].Text == version);
            return gw;
        }

        [Fact]
        public void RemoteShutdownRulesAreReadEditedAndWritten()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                frmGW_RSD rsd = show<frmGW_RSD>(gw, "digitalLinkSettingsToolStripMenuItem_Click");
                DataGridView grid = Reflect.Get<DataGridView>(rsd, "rsdGrid");
                Assert.Equal("Settings read", status(rsd));
                // the grid holds 64 rule rows once the read finishes.
                Assert.Equal(64, grid.Rows.Count);
                // row 5 is edited in columns 1 to 6; column 0 keeps the row's number.
                grid[1, 5].Value = "3";
                grid[2, 5].Value = "1";
                grid[3, 5].Value = "LT";
                grid[4, 5].Value = "500";
                grid[5, 5].Value = "1";
                grid[6, 5].Value = "2";
                Reflect.Get<CheckBox>(rsd, "chkLatch").Checked = true;
                Click(rsd, "btnWrite_Click");
                Assert.Equal("Settings written", status(rsd));
                // the grid and the latch are cleared so the read below can only repopulate them
                // from the gateway.
                grid.Rows.Clear();
                Reflect.Get<CheckBox>(rsd, "chkLatch").Checked = false;
                Click(rsd, "btnRead_Click");
                // the row comes back as strings with its number "5" first, followed by the six
                // values written.
                Assert.Equal(new object[] { "5", "3", "1", "LT", "500", "1", "2" }, grid.Rows[5].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Assert.True(Reflect.Get<CheckBox>(rsd, "chkLatch").Checked);

                // a gateway without the latch or failsafe option answers ERROR: read as off
                gw.curCommand = frmGW.GWCommand.ESD_LATCH;
                // the reply is parsed against the pending ESD_LATCH command set just above, which
                // must also be cleared back to NONE.
                Reflect.Call(gw, "StringParser", "ERROR: unknown command\r\n");
                Assert.Equal(frmGW.GWCommand.NONE, gw.curCommand);
                Assert.False(Reflect.Get<CheckBox>(rsd, "chkLatch").Checked);
            }
        }

        [Fact]
        public void OutputModuleIsReadWrittenOverriddenAndReleased()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                frmGW_output output = show<frmGW_output>(gw, "analogRelayOutputModuleToolStripMenuItem_Click");
                DataGridView grid = Reflect.Get<DataGridView>(output, "outputGrid");
                // 20 output rows are read, and row 12 is typed as a relay.
                Assert.Equal(20, grid.Rows.Count);
                Assert.Equal("Relay", grid[1, 12].Value);
                // only columns 2, 4 and 5 are edited; columns 3 and 6 are read back as "0" below.
                grid[2, 12].Value = "3";
                grid[4, 12].Value = "100";
                grid[5, 12].Value = "900";
                Click(output, "btnWrite_Click");
                Assert.Equal("Settings written", status(output));
                grid.Rows.Clear();
                Click(output, "btnRead_Click");
                Assert.Equal(new object[] { "12", "Relay", "3", "0", "100", "900", "0" }, grid.Rows[12].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
                Reflect.Get<NumericUpDown>(output, "numOverrideOutput").Value = 12;
                Reflect.Get<TextBox>(output, "tbOverrideValue").Text = "1";
                Click(output, "btnOverride_Click");
                // the status names the output chosen in numOverrideOutput.
                Assert.Equal("Output 12 overridden", status(output));
                Click(output, "btnRelease_Click");
                Assert.Equal("Overridden outputs released", status(output));
            }
        }

        [Fact]
        public void DigitalOutputsAreSetOverriddenAndReleased()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                frmGW_output_digital dout = show<frmGW_output_digital>(gw, "digitalOutputModuleToolStripMenuItem_Click");
                CheckBox[] outputs = Reflect.Get<CheckBox[]>(dout, "outputs");
                Assert.Equal("Outputs read", status(dout));
                outputs[1].Checked = true;
                outputs[17].Checked = true;
                // outputs 1 and 17 are written as the normal state.
                Click(dout, "btnSet_Click");
                Assert.Equal("Outputs written", status(dout));
                outputs[1].Checked = false;
                outputs[17].Checked = false;
                // locally 1 and 17 are off and 9 is on, then this is sent as an override rather
                // than written.
                outputs[9].Checked = true;
                Click(dout, "btnOverride_Click");
                Click(dout, "btnGet_Click");
                // after the get, the boxes show the overridden state, with 1 off and 9 on.
                Assert.False(outputs[1].Checked);
                Assert.True(outputs[9].Checked);
                // releasing brings back the written state: 1 and 17 on again and 9 off.
                Click(dout, "btnRelease_Click");
                Assert.True(outputs[1].Checked);
                Assert.True(outputs[17].Checked);
                Assert.False(outputs[9].Checked);
            }
        }

        [Fact]
        public void RegisterRemappingFailModeAndFloatsAreReadAndWritten()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                frmGW_remap remap = show<frmGW_remap>(gw, "registerRemappingToolStripMenuItem_Click");
                DataGridView grid = Reflect.Get<DataGridView>(remap, "remapGrid");
                Assert.Equal("Settings read", status(remap));
                // each row holds a register followed by two values; no rows are cleared before
                // these are added.
                grid.Rows.Add("40001", "1", "1103");
                grid.Rows.Add("40002", "3", "1");
                Reflect.Get<ComboBox>(remap, "cbFailMode").SelectedIndex = 1;
                Reflect.Get<CheckBox>(remap, "chkUseFloats").Checked = true;
                remap.ExtModbusID.Checked = true;
                remap.ExtModbusIDBox.Text = "1000";
                Click(remap, "btnWrite_Click");
                Assert.Equal("Settings written", status(remap));
                // the fail mode, float option and external ID box are reset so the read must
                // restore them.
                Reflect.Get<ComboBox>(remap, "cbFailMode").SelectedIndex = 0;
                Reflect.Get<CheckBox>(remap, "chkUseFloats").Checked = false;
                remap.ExtModbusIDBox.Text = "";
                Click(remap, "btnRead_Click");
                // the grid's empty new-row placeholder is skipped, so only the two added rows
                // count.
                Assert.Equal(new[] { "40001", "40002" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
                Assert.Equal(1, Reflect.Get<ComboBox>(remap, "cbFailMode").SelectedIndex);
                Assert.True(Reflect.Get<CheckBox>(remap, "chkUseFloats").Checked);
                Assert.Equal("1000", remap.ExtModbusIDBox.Text);
            }
        }

        [Fact]
        public void SettingsGroupsAreSavedAndLoadedThroughTheSettingsDialogs()
        {
            string file = Path.GetTempFileName();
            // sibling file names are built from the temp file's name without its extension: a file
            // named tmpA1.tmp gives tmpA1_RemoteShutdownSettings.tmp in the same folder.
            string group(string name) => Path.ChangeExtension(file, null) + "_" + name + ".tmp";
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                // saving writes the main file and one group file per dialog beside it, each read
                // below by the path group builds.
                StandIn.SettingsDialog(gw, "saveSettingsToolStripMenuItem_Click", file);
                Assert.Contains("<gwmodbusid>247</gwmodbusid>", File.ReadAllText(file));
                // rule row 5 and output row 12 are rewritten in the saved text, so loading them
                // changes values the gateway reported at open.
                File.WriteAllText(group("RemoteShutdownSettings"), File.ReadAllText(group("RemoteShutdownSettings")).Replace("ESD5 0 0 GT 0 0 0", "ESD5 3 1 LT 500 1 2"));
                File.WriteAllText(group("AnalogRelayOutputModuleSettings"), File.ReadAllText(group("AnalogRelayOutputModuleSettings")).Replace("OUT12 0 0 0 0 0", "OUT12 3 1 100 900 0"));
                // the remap group saved from the gateway holds no map rows, only the fail mode and
                // float lines.
                Assert.Equal(new[] { "Fail Mode: Zero", "Use Floats: 0" }, File.ReadAllLines(group("ModbusRegisterRemappingSettings")));
                // the remap file is replaced whole, with one map row and the options changed to
                // Last and 1.
                File.WriteAllText(group("ModbusRegisterRemappingSettings"), "MAP0 40001 1 1103\r\nFail Mode: Last\r\nUse Floats: 1\r\n");
                StandIn.SettingsDialog(gw, "loadSettingsToolStripMenuItem_Click", file);
                // every file with the temp file's name as prefix is deleted before the checks, so
                // a failing check below leaves none of them behind.
                foreach (string f in Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "*"))
                    File.Delete(f);

                // the dialog opened after loading shows the edited rule, with "LT" in row 5,
                // column 3.
                Assert.Equal("LT", Reflect.Get<DataGridView>(show<frmGW_RSD>(gw, "digitalLinkSettingsToolStripMenuItem_Click"), "rsdGrid")[3, 5].Value);
                Assert.Equal("900", Reflect.Get<DataGridView>(show<frmGW_output>(gw, "analogRelayOutputModuleToolStripMenuItem_Click"), "outputGrid")[5, 12].Value);
                frmGW_remap remap = show<frmGW_remap>(gw, "registerRemappingToolStripMenuItem_Click");
                // the map row loaded from the file is the grid's first row, with "1103" as its
                // third value.
                Assert.Equal("1103", Reflect.Get<DataGridView>(remap, "remapGrid")[2, 0].Value);
                Assert.Equal(1, Reflect.Get<ComboBox>(remap, "cbFailMode").SelectedIndex);
                Assert.True(Reflect.Get<CheckBox>(remap, "chkUseFloats").Checked);
            }
        }

        [Fact]
        public void EventLogNodeStatisticsAndNetworkMapAreShown()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                frmGW_log log = show<frmGW_log>(gw, "btnViewLog_Click");
                Assert.Contains(log.logGridView.Rows.Cast<DataGridViewRow>(), r => "POWERON".Equals(r.Cells[2].Value));
                // exactly three log entries mention "Added" in their fourth column.
                Assert.Equal(3, log.logGridView.Rows.Cast<DataGridViewRow>().Count(r => Convert.ToString(r.Cells[3].Value).Contains("Added")));
                Assert.Equal(3, log.dgvNodeStatsDetail.Rows.Count);
                // the uptime is checked only at its start, so the hours and minutes that follow
                // may be anything.
                Assert.StartsWith("Gateway Uptime: 0 days", log.gwuptime.Text);

                TreeView tree = Reflect.Get<TreeView>(show<frmGW_network_map>(gw, "networkMapToolStripMenuItem_Click"), "networkTree");
                // child nodes are looked up by key, so a missing "20002" yields null and the check
                // below fails.
                TreeNode a2 = tree.Nodes[0].Nodes["20002"];
                // the first root node has two direct children.
                Assert.Equal(2, tree.Nodes[0].Nodes.Count);
                // the text gives the node number and its signal strength in dBm.
                Assert.Equal("Node 20003 (-71 dBm)", a2.Nodes["20003"].Text);
            }
        }

        [Fact]
        public void EthernetGatewayIsDetectedOnThisMachineAndItsAddressRead()
        {
            // from a fresh settings file (the test host's): the gateway window saves the settings, the discovery query still goes to this machine
            foreach (string config in Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "user.config", SearchOption.AllDirectories))
                if (config.Contains(AppDomain.CurrentDomain.FriendlyName + "_"))
                    File.Delete(config);
            // reloaded after the files are deleted so the settings held in memory drop whatever
            // was saved before.
            StandIn.Settings.Reload();
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                frmGW_ethernet eth = show<frmGW_ethernet>(gw, "detectEthernetGatewaysToolStripMenuItem_Click");
                Click(eth, "btnDetect_Click");
                // discovery finds one gateway, and the list selects its address, the local
                // loopback.
                Assert.Equal("1 Ethernet gateway(s) found", status(eth));
                Assert.Equal("127.0.0.1", Reflect.Get<ListBox>(eth, "gatewayList").SelectedItem);

                frmGW_ethernet_ip ip = show<frmGW_ethernet_ip>(gw, "readEthernetGatewayIPAddressToolStripMenuItem_Click");
                Assert.Equal("192.168.1.50", Reflect.Get<TextBox>(ip, "tbIPAddress").Text);
                // both boxes are changed before the write so that each is checked on its own after
                // the reread.
                Reflect.Get<TextBox>(ip, "tbIPAddress").Text = "10.0.0.7";
                Reflect.Get<TextBox>(ip, "tbDefaultGateway").Text = "10.0.0.1";
                Click(ip, "btnWrite_Click");
                // a fresh IP window is opened and read explicitly, so the values below come from
                // the gateway rather than from the window that was edited.
                ip = show<frmGW_ethernet_ip>(gw, "readEthernetGatewayIPAddressToolStripMenuItem_Click");
                Click(ip, "btnRead_Click");
                Assert.Equal("10.0.0.7", Reflect.Get<TextBox>(ip, "tbIPAddress").Text);
                Assert.Equal("10.0.0.1", Reflect.Get<TextBox>(ip, "tbDefaultGateway").Text);
            }
        }
    }
}
