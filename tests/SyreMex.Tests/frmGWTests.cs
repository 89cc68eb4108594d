/*
 * Exercises the gateway form over serial and TCP, mostly opened through the shared open helper in
 * frmGW_dialogsTests, and reads its info list and device grid. It covers the auto-refresh timer
 * and the register view opened by a double-click, whose rows follow the form's regDataList. It
 * also covers applying settings with invalid input left out, the superuser channel survey, XML
 * settings online and offline, and the debug and RS485 windows. Closing is checked for port
 * release, and older firmware or a missing radio for the features they hide.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmGWTests
    {
        /// <summary>
        /// Column 1 of the gateway info list; rows include 0 type, 3 firmware, 5 radio firmware and
        /// 8 the device count.
        /// </summary>
        static string info(frmGW f, int row)
        {
            return Reflect.Get<ListView>(f, "gwconfiglist").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Device grid; column 0 holds the node number, 1 the address, 3 the name and 10 the radio
        /// version.
        /// </summary>
        static DataGridView devices(frmGW f)
        {
            return Get<DataGridView>(f, "deviceList");
        }

        [Fact]
        public void ConnectsOverSerialAndReadsEverything()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = frmGW_dialogsTests.open();
                Assert.Equal("COM9 Open", Get<TextBox>(f, "gwcomStatus").Text);
                Assert.Equal("GATEWAY(STICK)", info(f, 0));
                Assert.Equal("12.05", info(f, 1));
                Assert.Equal("2.10", info(f, 2));
                Assert.Equal("8.31", info(f, 3));
                Assert.Equal("2.60", info(f, 5));
                Assert.Equal("1000", info(f, 6));
                Assert.Equal("11 of 2000", info(f, 7));
                Assert.Equal("3 of 240", info(f, 8));
                Assert.Equal("0", Get<ComboBox>(f, "radionetworkbox").Text);
                Assert.Equal("0", Get<ComboBox>(f, "radiogroupbox").Text);
                Assert.False(Get<CheckBox>(f, "cryptoOn").Checked);
                Assert.Equal("0", Get<TextBox>(f, "cryptoKey").Text);
                Assert.Equal("247", Get<ComboBox>(f, "gwmodbus").Text);
                Assert.Equal("9600", Get<ComboBox>(f, "baudbox").Text);
                Assert.Equal("8N1", Get<ComboBox>(f, "uartbox").Text);
                Assert.Equal("0", Get<TextBox>(f, "rspdelaybox").Text);
                DataGridView list = devices(f);
                // Three rows, matching the "3 of 240" in info row 8 and the three route strings.
                Assert.Equal(3, list.Rows.Count);
                Assert.Equal("Mirador_1", list[3, 0].Value);
                Assert.Equal("2.60 (sleeping)", list[10, 1].Value);
                Assert.Equal("20003", list[1, 2].Value);
                Assert.Equal(3, Get<List<string>>(f, "routeStrings").Count);
                Assert.True(Get<Button>(f, "btnApplyAllSettings").Enabled);
            }
        }

        [Fact]
        public void ConnectsOverTcpToTheAddressTypedAndKeepsIt()
        {
            // The second argument gives the TCP port that the address typed below connects to.
            using (new StandIn("gateway", 10102))
            {
                frmGW f = StandIn.OpenFromMain<frmGW>("Gateway");
                CheckBox tcp = Get<CheckBox>(f, "TCPbox");
                ComboBox address = Get<ComboBox>(f, "gwcomList");
                // the user's click on the box (under Mono setting Checked raises no CheckStateChanged)
                Action tick = () => Reflect.Call(tcp, "OnClick", EventArgs.Empty);
                // The first tick switches the form to TCP, with no connection open yet.
                tick();
                Assert.Equal("No TCP Connection Open", Get<TextBox>(f, "gwcomStatus").Text);
                address.Text = "127.0.0.1:10102";
                Click(f, "gwopenButton_Click");
                // Once connected, the same reads as over serial fill the info list and the grid.
                Assert.Equal("Connected to 127.0.0.1:10102", Get<TextBox>(f, "gwcomStatus").Text);
                Assert.Equal("8.31", info(f, 3));
                Assert.Equal("3 of 240", info(f, 8));
                Assert.Equal(3, devices(f).Rows.Count);

                Click(f, "gwcloseButton_Click");
                Assert.Equal("Connection Closed", Get<TextBox>(f, "gwcomStatus").Text);
                // Two ticks after closing, off and on again, leave the typed address kept in the
                // address list.
                tick();
                tick();
                Assert.Contains("127.0.0.1:10102", address.Items.Cast<string>());
                Click(f, "cleariplist_Click");
                Assert.Empty(address.Items);
                // The fourth tick leaves the box unticked, as it was at the start.
                tick();
            }
        }

        [Fact]
        public void DeviceListRefreshesItselfWhileAutoRefreshIsTicked()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = frmGW_dialogsTests.open();
                // Rows are cleared so only the timer's refresh can bring them back.
                devices(f).Rows.Clear();
                Get<CheckBox>(f, "autoRefresh").Checked = true;
                StandIn.WaitFor(() => devices(f).Rows.Count == 3);
                Assert.Equal("Sentinel_3", devices(f)[3, 2].Value);
                System.Timers.Timer timer = Get<System.Timers.Timer>(f, "autoRefreshTimer");
                // Waits for the timer to run, so unticking is checked against a running timer.
                StandIn.WaitFor(() => timer.Enabled);
                Get<CheckBox>(f, "autoRefresh").Checked = false;
                Assert.False(timer.Enabled);
            }
        }

        // double-clicks the device list's row as the user does
        static frmGW_mbshow doubleClick(frmGW f, int row)
        {
            // Aims 5 pixels inside the name cell of the row so the hit test lands on it.
            System.Drawing.Rectangle cell = devices(f).GetCellDisplayRectangle(3, row, false);
            f.deviceList_MouseDoubleClick(devices(f), new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + 5, 0));
            // The view is found by the node number in column 0 minus one, e.g. node "3" gives
            // index 2.
            return f.RegisterViewList[int.Parse((string)devices(f)[0, row].Value) - 1];
        }

        [Fact]
        public void DoubleClickShowsTheRegisterViewWhichRefreshesItself()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = frmGW_dialogsTests.open();
                frmGW_mbshow view = doubleClick(f, 2);
                Assert.Equal("Sentinel_3", view.tbNodeName.Text);
                Assert.Equal("20003", view.tbNodeAddr.Text);
                // The route lists each hop with its signal, from the node to the gateway.
                Assert.Equal("3 -- ( -71 dBm ) -- > 2 -- ( -80 dBm ) -- > GW ", view.noderoute.Text);
                Assert.Equal(6, view.registerTable.Rows.Count);

                view = doubleClick(f, 0);
                Assert.Equal("Mirador_1", view.tbNodeName.Text);
                // Column 3 of the first register changes while auto refresh runs, which the wait
                // below detects.
                Func<string> counter = () => view.registerTable[3, 0].Value.ToString();
                Assert.Equal("1000", view.registerTable[0, 0].Value.ToString());
                string first = counter();
                view.chkbxAutoRefresh.Checked = true;
                StandIn.WaitFor(() => counter() != first);
                Assert.Equal(9, view.registerTable.Rows.Count);
                view.chkbxAutoRefresh.Checked = false;
                // Waits until no command is running, so no read is in flight while regDataList is
                // replaced.
                StandIn.WaitFor(() => f.curCommand == frmGW.GWCommand.NONE);

                // registers the gateway no longer lists leave the view
                f.regDataList.Clear();
                f.regDataList.AddRange(new[] { new RegData("1000", "7"), new RegData("1100", "2"), new RegData("65531", "-70") });
                // The view is matched to the list: registers the list no longer holds are dropped
                // and the values come from the list.
                f.updateAutoRefreshRegisterView();
                Assert.Equal(new[] { "1000", "1100", "65531" }, view.registerTable.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));
                Assert.Equal("2", view.registerTable[3, 1].Value.ToString());
                Assert.Equal("-70", view.registerTable[3, 2].Value.ToString());

                // a view left with no register takes the gateway's again
                Reflect.Get<System.ComponentModel.BindingList<frmGW_mbshow.mbreg>>(view, "registers").Clear();
                // With its registers emptied, the view takes the gateway's list again, starting
                // with 1000.
                f.updateAutoRefreshRegisterView();
                Assert.Equal("1000", view.registerTable[0, 0].Value.ToString());
            }
        }

        [Fact]
        public void AppliesAllSettingsAndReadsThemBack()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = frmGW_dialogsTests.open();
                // Index 3 reads back as "3", baud index 4 as "19200" and UART index 9 as "7N2".
                Get<ComboBox>(f, "radionetworkbox").SelectedIndex = 3;
                Get<ComboBox>(f, "radiogroupbox").Text = "2";
                Get<TextBox>(f, "cryptoKey").Text = "123";
                Get<ComboBox>(f, "gwmodbus").Text = "200";
                Get<ComboBox>(f, "baudbox").SelectedIndex = 4;
                Get<ComboBox>(f, "uartbox").SelectedIndex = 9;
                Get<TextBox>(f, "rspdelaybox").Text = "5";
                Click(f, "btnApplyAllSettings_Click");
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("3", Get<ComboBox>(f, "radionetworkbox").Text);
                Assert.Equal("2", Get<ComboBox>(f, "radiogroupbox").Text);
                Assert.Equal("123", Get<TextBox>(f, "cryptoKey").Text);
                Assert.Equal("200", Get<ComboBox>(f, "gwmodbus").Text);
                Assert.Equal("19200", Get<ComboBox>(f, "baudbox").Text);
                Assert.Equal("7N2", Get<ComboBox>(f, "uartbox").Text);
                Assert.Equal("5", Get<TextBox>(f, "rspdelaybox").Text);

                // an encryption key in place of the corporate ID; the Modbus ID box takes only its list's choices
                Get<CheckBox>(f, "cryptoOn").Checked = true;
                Get<ComboBox>(f, "gwmodbus").Text = "abc";
                Get<TextBox>(f, "cryptoKey").Text = "secret12";
                Click(f, "btnApplyAllSettings_Click");
                Get<TextBox>(f, "cryptoKey").Text = "";
                Click(f, "btnRefreshInfo_Click");
                Assert.True(Get<CheckBox>(f, "cryptoOn").Checked);
                Assert.Equal("secret12", Get<TextBox>(f, "cryptoKey").Text);
                // "abc" is refused and the 200 applied earlier stays.
                Assert.Equal("200", Get<ComboBox>(f, "gwmodbus").Text);

                // a group that is no number is left out, and so is the network, which is built from it; the rest is applied
                Get<ComboBox>(f, "radiogroupbox").Text = "abc";
                Get<ComboBox>(f, "radionetworkbox").SelectedIndex = 5;
                Get<TextBox>(f, "rspdelaybox").Text = "6";
                Click(f, "btnApplyAllSettings_Click");
                Click(f, "btnRefreshInfo_Click");
                // The network stays 3, not the index 5 chosen with the invalid group, while the
                // delay of 6 is applied.
                Assert.Equal("3", Get<ComboBox>(f, "radionetworkbox").Text);
                Assert.Equal("6", Get<TextBox>(f, "rspdelaybox").Text);
            }
        }

        [Fact]
        public void PacketPerMinuteCalculatorOpensFromTheToolsMenu()
        {
            using (new StandIn("gateway"))
            {
                frmPktPerMinCalc calc = StandIn.Window<frmPktPerMinCalc>(frmGW_dialogsTests.open(), "packetMinuteCalculatorToolStripMenuItem_Click");
                // The calculator shows 2 packets per minute for this gateway.
                Assert.Equal("2", Reflect.Text(calc, "lblGatewayPPM"));
            }
        }

        [Fact]
        public void RadioChannelSurveyBehindTheSuperuserUnlockListsEachChannel()
        {
            // Set before opening so the survey item is available; the finally block unsets and
            // saves it so later tests start locked.
            StandIn.Settings["unlockedSuperuser"] = true;
            try
            {
                using (new StandIn("gateway"))
                {
                    frmGW f = frmGW_dialogsTests.open();
                    Assert.True(Get<ToolStripMenuItem>(f, "radioChannelSurveyToolStripMenuItem").Available);
                    ListBox results = Get<ListBox>(StandIn.Window<frmGW_channel_scan>(f, "radioChannelSurveyToolStripMenuItem_Click"), "resultList");
                    // One line per channel, 16 in all, each as channel number and signal.
                    Assert.Equal(16, results.Items.Count);
                    Assert.Equal("0 -62 dBm", results.Items[0]);
                    Assert.Equal("1 -100 dBm", results.Items[1]);
                }
            }
            finally
            {
                StandIn.Settings["unlockedSuperuser"] = false;
                StandIn.Settings.Save();
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            string file = Path.GetTempFileName();
            using (new StandIn("gateway"))
            {
                frmGW f = frmGW_dialogsTests.open();
                Get<ComboBox>(f, "gwmodbus").Text = "12";
                Click(f, "btnApplyAllSettings_Click");
                // only limits the dialog to the "Primary Settings" part.
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file, only: "Primary Settings");
                Assert.Contains("<gwmodbusid>12</gwmodbusid>", File.ReadAllText(file));

                Get<ComboBox>(f, "gwmodbus").Text = "30";
                Click(f, "btnApplyAllSettings_Click");
                StandIn.SettingsDialog(f, "loadSettingsToolStripMenuItem_Click", file, only: "Primary Settings");
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("12", Get<ComboBox>(f, "gwmodbus").Text);
            }

            // offline: no gateway, the boxes are edited, saved and loaded
            frmGW offline = new frmGW("", false);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Get<TextBox>(offline, "gwcomStatus").Text);
            Assert.True(Get<ComboBox>(offline, "gwmodbus").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsToolStripMenuItem_Click", file, only: "Primary Settings");
            Assert.Equal("12", Get<ComboBox>(offline, "gwmodbus").Text);
            Get<ComboBox>(offline, "gwmodbus").Text = "44";
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file, only: "Primary Settings");
            Assert.Contains("<gwmodbusid>44</gwmodbusid>", File.ReadAllText(file));
            // A second Offline click locks the boxes again.
            Click(offline, "offlineButton_Click");
            Assert.False(Get<ComboBox>(offline, "gwmodbus").Enabled);
            offline.Close();
            File.Delete(file);
        }

        [Fact]
        public void DebugTerminalShowsTheTrafficAndSendsTypedCommands()
        {
            using (new StandIn("gateway"))
            {
                // The command typed and the reply expected in the terminal.
                StandIn.Type(StandIn.DebugTerminal<frmDebug_GW>(frmGW_dialogsTests.open(), "MODBUS GATEWAY"), "radio set group 9", "-Radio netgroup set to 9.");
            }
        }

        [Fact]
        public void Rs485DetailsDecodeTheModbusTrafficUntilClosed()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = frmGW_dialogsTests.open();
                frmGW485 details = StandIn.Window<frmGW485>(f, "btnRS485Details_Click");
                // Waits for a completed exchange before checking the decoded request and response
                // lines.
                StandIn.WaitFor(() => details.rs485detail.Text.Contains("SUCCEEDED"));
                Assert.Contains("Read Request from RTU: ModbusID=247 Opcode=0x03 Addr=65530 Count=2", details.rs485detail.Text);
                Assert.Contains("Response Sent to RTU:  ModbusID=247 Opcode=0x03", details.rs485detail.Text);
                details.Close();
                // Closing the details window unticks the menu item and turns debug output off, as
                // the terminal shows.
                Assert.False(Get<ToolStripMenuItem>(f, "rS485DebugToolStripMenuItem").Checked);
                StandIn.WaitFor(() => f.debug.debugterminal.Text.Contains("Debug Output Off"));
            }
        }

        [Fact]
        public void CloseReleasesThePortAndClosingTheWindowItsWindows()
        {
            using (new StandIn("gateway"))
            {
                frmGW f = frmGW_dialogsTests.open();
                System.IO.Ports.SerialPort port = Get<System.IO.Ports.SerialPort>(f, "serialPort");
                Click(f, "gwcloseButton_Click");
                Assert.False(port.IsOpen);
                // After closing, the status names the closed port and Apply is disabled; reopening
                // reads the firmware again.
                Assert.Equal("COM9 Closed", Get<TextBox>(f, "gwcomStatus").Text);
                Assert.False(Get<Button>(f, "btnApplyAllSettings").Enabled);
                Click(f, "gwopenButton_Click");
                Assert.Equal("8.31", info(f, 3));
                // The debug terminal is opened so closing the form can be checked to dispose it.
                Click(f, "debugTerminalToolStripMenuItem_Click");
                f.Close();
                Assert.False(port.IsOpen);
                Assert.True(f.debug.IsDisposed);
            }
        }

        [Fact]
        public void OlderFirmwareAndAMissingRadioGateTheFeatures()
        {
            // The arguments select older mainboard and radio firmware.
            using (new StandIn("gateway --ap 7.60 --radio 2.00"))
            {
                bool asked = false;
                // Registered before open because the dialog appears while the form connects; it
                // records whether the title was the missing radio warning.
                StandIn.WhenShown<frmDialog>(d => { asked = d.Text == "Radio Not Detected"; d.Close(); });
                frmGW f = frmGW_dialogsTests.open("7.60");
                Assert.True(asked);
                Assert.Equal("7.60", info(f, 3));
                // With no radio, its firmware reads "n/a"; encryption and response delay are
                // disabled, UART stays enabled, and the grid hides the type column but shows ttl.
                Assert.Equal("n/a", info(f, 5));
                Assert.False(Get<CheckBox>(f, "cryptoOn").Enabled);
                Assert.False(Get<TextBox>(f, "rspdelaybox").Enabled);
                Assert.True(Get<ComboBox>(f, "uartbox").Enabled);
                Assert.False(devices(f).Columns["type"].Visible);
                Assert.True(devices(f).Columns["ttl"].Visible);
                Assert.Equal(3, devices(f).Rows.Count);
            }
        }
    }
}
