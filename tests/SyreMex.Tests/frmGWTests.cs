using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyreMex.Tests
{
    public class frmGWTests
    {
        static string info(frmGW f, int row)
        {
            return Reflect.Get<ListView>(f, "gwconfiglist").Items[row].SubItems[1].Text;
        }

        static T control<T>(object form, string name)
        {
            return Reflect.Get<T>(form, name);
        }

        static void click(object form, string handler)
        {
            Reflect.Call(form, handler, form, EventArgs.Empty);
        }

        // opens the gateway's window from the main window on the stand-in's port and presses Open, which reads everything
        static frmGW connect()
        {
            frmGW f = StandIn.OpenFromMain<frmGW>("Gateway");
            click(f, "gwopenButton_Click");
            return f;
        }

        static DataGridView devices(frmGW f)
        {
            return control<DataGridView>(f, "deviceList");
        }

        [Fact]
        public void ConnectsOverSerialAndReadsEverything()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = connect();
                Assert.Equal("COM9 Open", control<TextBox>(f, "gwcomStatus").Text);
                Assert.Equal("GATEWAY(STICK)", info(f, 0));
                Assert.Equal("12.05", info(f, 1));
                Assert.Equal("2.10", info(f, 2));
                Assert.Equal("8.31", info(f, 3));
                Assert.Equal("2.60", info(f, 5));
                Assert.Equal("1000", info(f, 6));
                Assert.Equal("11 of 2000", info(f, 7));
                Assert.Equal("3 of 240", info(f, 8));
                Assert.Equal("0", control<ComboBox>(f, "radionetworkbox").Text);
                Assert.Equal("0", control<ComboBox>(f, "radiogroupbox").Text);
                Assert.False(control<CheckBox>(f, "cryptoOn").Checked);
                Assert.Equal("0", control<TextBox>(f, "cryptoKey").Text);
                Assert.Equal("247", control<ComboBox>(f, "gwmodbus").Text);
                Assert.Equal("9600", control<ComboBox>(f, "baudbox").Text);
                Assert.Equal("8N1", control<ComboBox>(f, "uartbox").Text);
                Assert.Equal("0", control<TextBox>(f, "rspdelaybox").Text);
                DataGridView list = devices(f);
                Assert.Equal(3, list.Rows.Count);
                Assert.Equal("Mirador_1", list[3, 0].Value);
                Assert.Equal("2.60 (sleeping)", list[10, 1].Value);
                Assert.Equal("20003", list[1, 2].Value);
                Assert.Equal(3, control<List<string>>(f, "routeStrings").Count);
                Assert.True(control<Button>(f, "btnApplyAllSettings").Enabled);
            }
        }

        [Fact]
        public void ConnectsOverTcpToTheAddressTypedAndKeepsIt()
        {
            using (new StandIn("gateway", 10102))
            {
                frmGW f = StandIn.OpenFromMain<frmGW>("Gateway");
                CheckBox tcp = control<CheckBox>(f, "TCPbox");
                ComboBox address = control<ComboBox>(f, "gwcomList");
                // the user's click on the box (under Mono setting Checked raises no CheckStateChanged)
                Action tick = () => Reflect.Call(tcp, "OnClick", EventArgs.Empty);
                tick();
                Assert.Equal("No TCP Connection Open", control<TextBox>(f, "gwcomStatus").Text);
                address.Text = "127.0.0.1:10102";
                click(f, "gwopenButton_Click");
                Assert.Equal("Connected to 127.0.0.1:10102", control<TextBox>(f, "gwcomStatus").Text);
                Assert.Equal("8.31", info(f, 3));
                Assert.Equal("3 of 240", info(f, 8));
                Assert.Equal(3, devices(f).Rows.Count);

                click(f, "gwcloseButton_Click");
                Assert.Equal("Connection Closed", control<TextBox>(f, "gwcomStatus").Text);
                tick();
                tick();
                Assert.Contains("127.0.0.1:10102", address.Items.Cast<string>());
                click(f, "cleariplist_Click");
                Assert.Empty(address.Items);
                tick();
            }
        }

        [Fact]
        public void DeviceListRefreshesItselfWhileAutoRefreshIsTicked()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = connect();
                devices(f).Rows.Clear();
                control<CheckBox>(f, "autoRefresh").Checked = true;
                StandIn.WaitFor(() => devices(f).Rows.Count == 3);
                Assert.Equal("Sentinel_3", devices(f)[3, 2].Value);
                System.Timers.Timer timer = control<System.Timers.Timer>(f, "autoRefreshTimer");
                StandIn.WaitFor(() => timer.Enabled);
                control<CheckBox>(f, "autoRefresh").Checked = false;
                Assert.False(timer.Enabled);
            }
        }

        // double-clicks the device list's row as the user does
        static frmGW_mbshow doubleClick(frmGW f, int row)
        {
            System.Drawing.Rectangle cell = devices(f).GetCellDisplayRectangle(3, row, false);
            f.deviceList_MouseDoubleClick(devices(f), new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + 5, 0));
            return f.RegisterViewList[int.Parse((string)devices(f)[0, row].Value) - 1];
        }

        [Fact]
        public void DoubleClickShowsTheRegisterViewWhichRefreshesItself()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = connect();
                frmGW_mbshow view = doubleClick(f, 2);
                Assert.Equal("Sentinel_3", view.tbNodeName.Text);
                Assert.Equal("20003", view.tbNodeAddr.Text);
                Assert.Equal("3 -- ( -71 dBm ) -- > 2 -- ( -80 dBm ) -- > GW ", view.noderoute.Text);
                Assert.Equal(6, view.registerTable.Rows.Count);

                view = doubleClick(f, 0);
                Assert.Equal("Mirador_1", view.tbNodeName.Text);
                Func<string> counter = () => view.registerTable[3, 0].Value.ToString();
                Assert.Equal("1000", view.registerTable[0, 0].Value.ToString());
                string first = counter();
                view.chkbxAutoRefresh.Checked = true;
                StandIn.WaitFor(() => counter() != first);
                Assert.Equal(9, view.registerTable.Rows.Count);
                view.chkbxAutoRefresh.Checked = false;
                StandIn.WaitFor(() => f.curCommand == frmGW.GWCommand.NONE);

                // registers the gateway no longer lists leave the view
                f.regDataList.Clear();
                f.regDataList.AddRange(new[] { new RegData("1000", "7"), new RegData("1100", "2"), new RegData("65531", "-70") });
                f.updateAutoRefreshRegisterView();
                Assert.Equal(new[] { "1000", "1100", "65531" }, view.registerTable.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));
                Assert.Equal("2", view.registerTable[3, 1].Value.ToString());
                Assert.Equal("-70", view.registerTable[3, 2].Value.ToString());
            }
        }

        [Fact]
        public void AppliesAllSettingsAndReadsThemBack()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = connect();
                control<ComboBox>(f, "radionetworkbox").SelectedIndex = 3;
                control<ComboBox>(f, "radiogroupbox").Text = "2";
                control<TextBox>(f, "cryptoKey").Text = "123";
                control<ComboBox>(f, "gwmodbus").Text = "200";
                control<ComboBox>(f, "baudbox").SelectedIndex = 4;
                control<ComboBox>(f, "uartbox").SelectedIndex = 9;
                control<TextBox>(f, "rspdelaybox").Text = "5";
                click(f, "btnApplyAllSettings_Click");
                click(f, "btnRefreshInfo_Click");
                Assert.Equal("3", control<ComboBox>(f, "radionetworkbox").Text);
                Assert.Equal("2", control<ComboBox>(f, "radiogroupbox").Text);
                Assert.Equal("123", control<TextBox>(f, "cryptoKey").Text);
                Assert.Equal("200", control<ComboBox>(f, "gwmodbus").Text);
                Assert.Equal("19200", control<ComboBox>(f, "baudbox").Text);
                Assert.Equal("7N2", control<ComboBox>(f, "uartbox").Text);
                Assert.Equal("5", control<TextBox>(f, "rspdelaybox").Text);

                // an encryption key in place of the corporate ID
                control<CheckBox>(f, "cryptoOn").Checked = true;
                control<TextBox>(f, "cryptoKey").Text = "secret12";
                click(f, "btnApplyAllSettings_Click");
                control<TextBox>(f, "cryptoKey").Text = "";
                click(f, "btnRefreshInfo_Click");
                Assert.True(control<CheckBox>(f, "cryptoOn").Checked);
                Assert.Equal("secret12", control<TextBox>(f, "cryptoKey").Text);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            string file = Path.GetTempFileName();
            using (new StandIn("gateway"))
            {
                frmGW f = connect();
                control<ComboBox>(f, "gwmodbus").Text = "12";
                click(f, "btnApplyAllSettings_Click");
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file, only: "Primary Settings");
                Assert.Contains("<gwmodbusid>12</gwmodbusid>", File.ReadAllText(file));

                control<ComboBox>(f, "gwmodbus").Text = "30";
                click(f, "btnApplyAllSettings_Click");
                StandIn.SettingsDialog(f, "loadSettingsToolStripMenuItem_Click", file, only: "Primary Settings");
                click(f, "btnRefreshInfo_Click");
                Assert.Equal("12", control<ComboBox>(f, "gwmodbus").Text);
            }

            // offline: no gateway, the boxes are edited, saved and loaded
            frmGW offline = new frmGW("", false);
            offline.Show();
            click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", control<TextBox>(offline, "gwcomStatus").Text);
            Assert.True(control<ComboBox>(offline, "gwmodbus").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsToolStripMenuItem_Click", file, only: "Primary Settings");
            Assert.Equal("12", control<ComboBox>(offline, "gwmodbus").Text);
            control<ComboBox>(offline, "gwmodbus").Text = "44";
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file, only: "Primary Settings");
            Assert.Contains("<gwmodbusid>44</gwmodbusid>", File.ReadAllText(file));
            click(offline, "offlineButton_Click");
            Assert.False(control<ComboBox>(offline, "gwmodbus").Enabled);
            offline.Close();
            File.Delete(file);
        }

        [Fact]
        public void DebugTerminalShowsTheTrafficAndSendsTypedCommands()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = connect();
                click(f, "debugTerminalToolStripMenuItem_Click");
                frmDebug_GW debug = Application.OpenForms.OfType<frmDebug_GW>().Single();
                Assert.Contains("MODBUS GATEWAY", debug.debugterminal.Text);
                TextBox command = control<TextBox>(debug, "commandbox");
                command.Text = "radio set group 9";
                Reflect.Call(debug, "commandbox_KeyDown", command, new KeyEventArgs(Keys.Enter));
                StandIn.WaitFor(() => debug.debugterminal.Text.Contains("-Radio netgroup set to 9."));
            }
        }

        [Fact]
        public void Rs485DetailsDecodeTheModbusTrafficUntilClosed()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = connect();
                click(f, "btnRS485Details_Click");
                frmGW485 details = Application.OpenForms.OfType<frmGW485>().Single();
                StandIn.WaitFor(() => details.rs485detail.Text.Contains("SUCCEEDED"));
                Assert.Contains("Read Request from RTU: ModbusID=247 Opcode=0x03 Addr=65530 Count=2", details.rs485detail.Text);
                Assert.Contains("Response Sent to RTU:  ModbusID=247 Opcode=0x03", details.rs485detail.Text);
                details.Close();
                Assert.False(control<ToolStripMenuItem>(f, "rS485DebugToolStripMenuItem").Checked);
                StandIn.WaitFor(() => f.debug.debugterminal.Text.Contains("Debug Output Off"));
            }
        }

        [Fact]
        public void CloseReleasesThePortAndClosingTheWindowItsWindows()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = connect();
                System.IO.Ports.SerialPort port = control<System.IO.Ports.SerialPort>(f, "serialPort");
                click(f, "gwcloseButton_Click");
                Assert.False(port.IsOpen);
                Assert.Equal("COM9 Closed", control<TextBox>(f, "gwcomStatus").Text);
                Assert.False(control<Button>(f, "btnApplyAllSettings").Enabled);
                click(f, "gwopenButton_Click");
                Assert.Equal("8.31", info(f, 3));
                click(f, "debugTerminalToolStripMenuItem_Click");
                f.Close();
                Assert.False(port.IsOpen);
                Assert.True(f.debug.IsDisposed);
            }
        }

        [Fact]
        public void OlderFirmwareAndAMissingRadioGateTheFeatures()
        {
            using (new StandIn("gateway --ap 7.60 --radio 2.00"))
            {
                bool asked = false;
                StandIn.WhenShown<frmDialog>(d => { asked = d.Text == "Radio Not Detected"; d.Close(); });
                frmGW f = connect();
                Assert.True(asked);
                Assert.Equal("7.60", info(f, 3));
                Assert.Equal("n/a", info(f, 5));
                Assert.False(control<CheckBox>(f, "cryptoOn").Enabled);
                Assert.False(control<TextBox>(f, "rspdelaybox").Enabled);
                Assert.True(control<ComboBox>(f, "uartbox").Enabled);
                Assert.False(devices(f).Columns["type"].Visible);
                Assert.True(devices(f).Columns["ttl"].Visible);
                Assert.Equal(3, devices(f).Rows.Count);
            }
        }
    }
}
