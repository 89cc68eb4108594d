using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyreMex.Tests
{
    // the gateway's sub-dialogs, each opened from the gateway window's menu as the user opens it
    public class frmGW_dialogsTests
    {
        internal static void click(object form, string handler)
        {
            Reflect.Call(form, handler, form, EventArgs.Empty);
        }

        static string status(Form f)
        {
            return Reflect.Get<Label>(f, "lblStatus").Text;
        }

        // opens the gateway from the main window, connects and waits for its first refresh
        internal static frmGW open()
        {
            frmGW gw = StandIn.OpenFromMain<frmGW>("Gateway");
            click(gw, "gwopenButton_Click");
            StandIn.WaitFor(() => gw.curCommand == frmGW.GWCommand.NONE && Reflect.Get<ListView>(gw, "gwconfiglist").Items[3].SubItems[1].Text.Contains("8.31"));
            return gw;
        }

        [Fact]
        public void RemoteShutdownRulesAreReadWrittenAndSaved()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                click(gw, "digitalLinkSettingsToolStripMenuItem_Click");
                frmGW_RSD rsd = Application.OpenForms.OfType<frmGW_RSD>().Single();
                DataGridView grid = Reflect.Get<DataGridView>(rsd, "rsdGrid");
                Assert.Equal("Settings read", status(rsd));
                Assert.Equal(64, grid.Rows.Count);
                grid[1, 5].Value = "3";
                grid[2, 5].Value = "1";
                grid[3, 5].Value = "LT";
                grid[4, 5].Value = "500";
                grid[5, 5].Value = "1";
                grid[6, 5].Value = "2";
                Reflect.Get<CheckBox>(rsd, "chkLatch").Checked = true;
                click(rsd, "btnWrite_Click");
                Assert.Equal("Settings written", status(rsd));
                grid.Rows.Clear();
                Reflect.Get<CheckBox>(rsd, "chkLatch").Checked = false;
                click(rsd, "btnRead_Click");
                Assert.Equal("LT", grid[3, 5].Value);
                Assert.Equal("500", grid[4, 5].Value);
                Assert.True(Reflect.Get<CheckBox>(rsd, "chkLatch").Checked);

                string file = Path.GetTempFileName();
                StandIn.SettingsDialog(gw, "saveSettingsToolStripMenuItem_Click", file);
                string esd = Path.ChangeExtension(file, null) + "_RemoteShutdownSettings.tmp";
                Assert.Contains("ESD5 3 1 LT 500 1 2", File.ReadAllText(esd));
                File.WriteAllText(esd, File.ReadAllText(esd).Replace("ESD5 3 1 LT 500", "ESD5 3 1 GT 700"));
                StandIn.SettingsDialog(gw, "loadSettingsToolStripMenuItem_Click", file);
                click(rsd, "btnRead_Click");
                Assert.Equal("GT", grid[3, 5].Value);
                Assert.Equal("700", grid[4, 5].Value);
                foreach (string f in Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "*"))
                    File.Delete(f);
            }
        }

        [Fact]
        public void OutputModuleIsReadWrittenOverriddenAndSaved()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                click(gw, "analogRelayOutputModuleToolStripMenuItem_Click");
                frmGW_output output = Application.OpenForms.OfType<frmGW_output>().Single();
                DataGridView grid = Reflect.Get<DataGridView>(output, "outputGrid");
                Assert.Equal(20, grid.Rows.Count);
                Assert.Equal("Relay", grid[1, 12].Value);
                grid[2, 12].Value = "3";
                grid[3, 12].Value = "1";
                grid[4, 12].Value = "100";
                grid[5, 12].Value = "900";
                click(output, "btnWrite_Click");
                Assert.Equal("Settings written", status(output));
                Reflect.Get<NumericUpDown>(output, "numOverrideOutput").Value = 12;
                Reflect.Get<TextBox>(output, "tbOverrideValue").Text = "1";
                click(output, "btnOverride_Click");
                Assert.Equal("Output 12 overridden", status(output));
                click(output, "btnRelease_Click");
                Assert.Equal("Overridden outputs released", status(output));

                string file = Path.GetTempFileName();
                Assert.True(gw.exportOutputSettings(file, false));
                Assert.Contains("OUT12 3 1 100 900 0", File.ReadAllText(file));
                File.WriteAllText(file, File.ReadAllText(file).Replace("OUT12 3 1 100 900", "OUT12 3 1 200 800"));
                Assert.True(gw.importOutputSettings(file, false));
                File.Delete(file);
                click(output, "btnRead_Click");
                Assert.Equal("200", grid[4, 12].Value);
                Assert.Equal("800", grid[5, 12].Value);
            }
        }

        [Fact]
        public void DigitalOutputsAreSetOverriddenAndReleased()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                click(gw, "digitalOutputModuleToolStripMenuItem_Click");
                frmGW_output_digital dout = Application.OpenForms.OfType<frmGW_output_digital>().Single();
                CheckBox[] outputs = Reflect.Get<CheckBox[]>(dout, "outputs");
                Assert.Equal("Outputs read", status(dout));
                outputs[1].Checked = true;
                outputs[17].Checked = true;
                click(dout, "btnSet_Click");
                Assert.Equal("Outputs written", status(dout));
                outputs[1].Checked = false;
                outputs[17].Checked = false;
                outputs[9].Checked = true;
                click(dout, "btnOverride_Click");
                click(dout, "btnGet_Click");
                Assert.False(outputs[1].Checked);
                Assert.True(outputs[9].Checked);
                click(dout, "btnRelease_Click");
                Assert.True(outputs[1].Checked);
                Assert.True(outputs[17].Checked);
                Assert.False(outputs[9].Checked);
            }
        }

        [Fact]
        public void RegisterRemappingFailModeAndFloatsAreReadWrittenAndSaved()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                click(gw, "registerRemappingToolStripMenuItem_Click");
                frmGW_remap remap = Application.OpenForms.OfType<frmGW_remap>().Single();
                DataGridView grid = Reflect.Get<DataGridView>(remap, "remapGrid");
                Assert.Equal("Settings read", status(remap));
                grid.Rows.Add("40001", "1", "1103");
                grid.Rows.Add("40002", "3", "1");
                Reflect.Get<ComboBox>(remap, "cbFailMode").SelectedIndex = 1;
                Reflect.Get<CheckBox>(remap, "chkUseFloats").Checked = true;
                remap.ExtModbusID.Checked = true;
                remap.ExtModbusIDBox.Text = "1000";
                click(remap, "btnWrite_Click");
                Assert.Equal("Settings written", status(remap));
                click(remap, "btnRead_Click");
                Assert.Equal(new[] { "40001", "40002" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
                Assert.Equal(1, Reflect.Get<ComboBox>(remap, "cbFailMode").SelectedIndex);
                Assert.True(Reflect.Get<CheckBox>(remap, "chkUseFloats").Checked);
                Assert.Equal("1000", remap.ExtModbusIDBox.Text);

                string file = Path.GetTempFileName();
                Assert.True(gw.exportRemapSettings(file, false));
                Assert.Contains("MAP1 40002 3 1", File.ReadAllText(file));
                File.WriteAllText(file, "MAP0 40010 2 1\r\nFail Mode: Zero\r\nUse Floats: 0\r\n");
                Assert.True(gw.importRemapSettings(file, false));
                File.Delete(file);
                click(remap, "btnRead_Click");
                Assert.Equal("40010", grid[0, 0].Value);
                Assert.Equal(0, Reflect.Get<ComboBox>(remap, "cbFailMode").SelectedIndex);
                Assert.False(Reflect.Get<CheckBox>(remap, "chkUseFloats").Checked);
            }
        }

        [Fact]
        public void EventLogNodeStatisticsAndNetworkMapAreShown()
        {
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                click(gw, "btnViewLog_Click");
                frmGW_log log = Application.OpenForms.OfType<frmGW_log>().Single();
                Assert.Contains(log.logGridView.Rows.Cast<DataGridViewRow>(), r => "POWERON".Equals(r.Cells[2].Value));
                Assert.Equal(3, log.logGridView.Rows.Cast<DataGridViewRow>().Count(r => Convert.ToString(r.Cells[3].Value).Contains("Added")));
                Assert.Equal(3, log.dgvNodeStatsDetail.Rows.Count);
                Assert.StartsWith("Gateway Uptime: 0 days", log.gwuptime.Text);

                click(gw, "networkMapToolStripMenuItem_Click");
                TreeView tree = Reflect.Get<TreeView>(Application.OpenForms.OfType<frmGW_network_map>().Single(), "networkTree");
                TreeNode a2 = tree.Nodes[0].Nodes["20002"];
                Assert.Equal(2, tree.Nodes[0].Nodes.Count);
                Assert.Equal("Node 20003 (-71 dBm)", a2.Nodes["20003"].Text);
            }
        }

        [Fact]
        public void EthernetGatewayIsDetectedOnThisMachineAndItsAddressRead()
        {
            // the discovery query goes to this machine only
            System.Configuration.ApplicationSettingsBase settings = (System.Configuration.ApplicationSettingsBase)typeof(frmGW).Assembly
                .GetType("SyreMex.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["ethernetDiscoveryAddress"] = "127.0.0.1";
            using (new StandIn("gateway"))
            {
                frmGW gw = open();
                click(gw, "detectEthernetGatewaysToolStripMenuItem_Click");
                frmGW_ethernet eth = Application.OpenForms.OfType<frmGW_ethernet>().Single();
                click(eth, "btnDetect_Click");
                Assert.Equal("1 Ethernet gateway(s) found", status(eth));
                Assert.Equal("127.0.0.1", Reflect.Get<ListBox>(eth, "gatewayList").SelectedItem);

                click(gw, "readEthernetGatewayIPAddressToolStripMenuItem_Click");
                frmGW_ethernet_ip ip = Application.OpenForms.OfType<frmGW_ethernet_ip>().Single();
                Assert.Equal("192.168.1.50", Reflect.Get<TextBox>(ip, "tbIPAddress").Text);
                Reflect.Get<TextBox>(ip, "tbIPAddress").Text = "10.0.0.7";
                Reflect.Get<TextBox>(ip, "tbDefaultGateway").Text = "10.0.0.1";
                click(ip, "btnWrite_Click");
                click(gw, "readEthernetGatewayIPAddressToolStripMenuItem_Click");
                ip = Application.OpenForms.OfType<frmGW_ethernet_ip>().Last();
                click(ip, "btnRead_Click");
                Assert.Equal("10.0.0.7", Reflect.Get<TextBox>(ip, "tbIPAddress").Text);
                Assert.Equal("10.0.0.1", Reflect.Get<TextBox>(ip, "tbDefaultGateway").Text);
            }
        }
    }
}
