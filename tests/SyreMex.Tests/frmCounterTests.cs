/*
 * Exercises the counter stick form, which also serves as the remote switch form, through its
 * private handlers, named and called via Reflect, inside StandIn scopes. Unlike the V3 form, the
 * settings are read by the form's Shown event, so open waits on a condition instead of clicking
 * Refresh. Each setting has its own set button. One d2connect click then rereads them all, and the
 * config list rows are asserted. Other tests cover counters, remote switch rules, XML files
 * (online and offline), child dialogs, the debug terminal, firmware update, port release, unasked
 * banners and features gated by older firmware.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmCounterTests
    {
        /// <summary>
        /// Column 1 of the config list; rows used below include 0 type, 1 Modbus ID, 2 name, 4
        /// firmware and 12 check-in.
        /// </summary>
        static string config(frmCounter f, int row)
        {
            return Reflect.Get<ListView>(f, "d2configlist").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Column 2 of the report list; rows 1 and 5 hold the two counters.
        /// </summary>
        static string reported(frmCounter f, int row)
        {
            return Reflect.Get<ListView>(f, "reportlist").Items[row].SubItems[2].Text;
        }

        // opens the form from the main window and waits for the read of all settings that its Shown event starts
        static frmCounter open(string product = "Counter Stick")
        {
            // Waits until row 3 has left "Unknown" and the connect button is enabled again, which
            // both must hold before the form can take clicks.
            return StandIn.OpenFromMain<frmCounter>(product, f => config(f, 3) != "Unknown" && Reflect.Get<Button>(f, "d2connect").Enabled);
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            using (new StandIn("counter"))
            {
                frmCounter f = open();
                Assert.Equal("Counter Stick", f.Text);
                Assert.Equal("COM9 Open", Reflect.Get<TextBox>(f, "d2comStatus").Text);
                Assert.Equal("COUNTER", config(f, 0));
                Assert.Equal("0.75", config(f, 4));
                Assert.Equal("2.60", config(f, 5));
                Assert.Equal("1 minute", config(f, 12));
                Assert.Equal("Output", config(f, 14));
                Assert.Equal("Disabled", config(f, 19));
            }
        }

        [Fact]
        public void ReportShowsTheCountersAndZeroingClearsThem()
        {
            using (new StandIn("counter"))
            {
                frmCounter f = open();
                Click(f, "d2forcecheckin_Click");
                // A forced check-in fills the report with both counters above zero.
                Assert.True(int.Parse(reported(f, 1)) > 0);
                Assert.True(int.Parse(reported(f, 5)) > 0);
                Click(f, "zeroCounter1ToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, 1));
                // Zeroing counter 1 clears row 1 only; row 5, the other counter, keeps its value.
                Assert.NotEqual("0", reported(f, 5));
                Click(f, "zeroBothCountersToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, 5));
                Assert.Equal("Success", Reflect.Get<ToolStripStatusLabel>(f, "d2statuslabel").Text);

                // a second click while a report runs cancels it
                f.curCommand = frmCounter.D2Command.CHECKIN;
                Click(f, "d2forcecheckin_Click");
                Assert.Equal(frmCounter.D2Command.ABORT, f.curCommand);
                Assert.Equal("Cancelled running report", Reflect.Get<ToolStripStatusLabel>(f, "d2statuslabel").Text);
            }
        }

        [Fact]
        public void WritesEachSettingAndReadsItBack()
        {
            using (new StandIn("counter"))
            {
                frmCounter f = open();
                Reflect.Get<TextBox>(f, "modbusidbox").Text = "7";
                Click(f, "setmodbusidBtn_Click");
                Reflect.Get<TextBox>(f, "nodenamebox").Text = "pump 1";
                Click(f, "setnodename_Click");
                // The check-in box is set by its text, not by an index.
                Reflect.Get<ComboBox>(f, "checkinbox").Text = "5 seconds";
                Click(f, "setcheckin_Click");
                Reflect.Get<ComboBox>(f, "radionetworkbox").Text = "3";
                Click(f, "setradionetwork_Click");
                Reflect.Get<ComboBox>(f, "radiogroupbox").Text = "5";
                Click(f, "setradiogroup_Click");
                Reflect.Get<ComboBox>(f, "radiorangebox").Text = "Short Range";
                Click(f, "setradiorange_Click");
                Reflect.Get<ComboBox>(f, "statechangebox").Text = "On";
                Click(f, "setstatechange_Click");
                Reflect.Get<ComboBox>(f, "failsafetimer").Text = "30";
                Click(f, "setfailsafetimer_Click");
                Reflect.Get<ComboBox>(f, "failsafetimer2").Text = "60";
                Click(f, "setfailsafetimer2_Click");
                Reflect.Get<ComboBox>(f, "relay1mode").Text = "Input";
                Click(f, "relay1setmode_Click");
                // Setting relay 2 high reads back as "Energized" in row 17.
                Click(f, "btnrelay2high_Click");

                // One reread after all the writes; each assert below checks the row of one
                // setting.
                Click(f, "d2connect_Click");
                Assert.Equal("7", config(f, 1));
                // The name typed with a space reads back with an underscore.
                Assert.Equal("pump_1", config(f, 2));
                Assert.Equal("3", config(f, 8));
                Assert.Equal("5", config(f, 9));
                Assert.Equal("Short Range", config(f, 11));
                Assert.Equal("5 seconds", config(f, 12));
                Assert.Equal("On", config(f, 13));
                Assert.Equal("Input", config(f, 14));
                Assert.Equal("Energized", config(f, 17));
                // Both fail-safe timers read back with " min" added.
                Assert.Equal("30 min", config(f, 18));
                Assert.Equal("60 min", config(f, 19));
            }
        }

        [Fact]
        public void SetsTheCorporateIdOrTheEncryptionKey()
        {
            using (new StandIn("counter"))
            {
                frmCounter f = open();
                // The helper receives the reread handler and a reader for row 7, where the ID or
                // key is shown.
                StandIn.CorporateIdOrKey(f, "d2connect_Click", () => config(f, 7));
            }
        }

        [Fact]
        public void RemoteSwitchRulesAreWrittenReadAndSavedAsRsw()
        {
            using (new StandIn("remoteswitch"))
            {
                frmCounter f = open("Remote Switch");
                Assert.Equal("REMOTE SW", config(f, 0));
                DataGridView rules = Reflect.Get<DataGridView>(f, "chan1rules");
                // Row 2 of the rule grid: columns 0 to 2 are set here, and column 3 is filled as
                // "BOOLEAN" by the read.
                rules[0, 2].Value = "5";
                rules[1, 2].Value = "Counter Stick";
                rules[2, 2].Value = "1006-Digital In 2";
                Click(f, "btnWriteRemoteSwitch_Click");
                // Clearing puts "None" in the device column, so the read must restore every cell.
                Click(f, "clearRSDtables_Click");
                Assert.Equal("None", rules[1, 2].Value);
                Click(f, "btnReadRemoteSwitch_Click");
                Assert.Equal("5", rules[0, 2].Value);
                Assert.Equal("Counter Stick", rules[1, 2].Value);
                Assert.Equal("1006-Digital In 2", rules[2, 2].Value);
                Assert.Equal("BOOLEAN", rules[3, 2].Value);

                string rsw = Path.GetTempFileName();
                // Export and import return true when the file was written or read.
                Assert.True(f.exportRemoteSwitchSettings(rsw, true));
                Click(f, "clearRSDtables_Click");
                Assert.True(f.importRemoteSwitchSettings(rsw, true));
                File.Delete(rsw);
                Assert.Equal("5", rules[0, 2].Value);
                Assert.Equal("1006-Digital In 2", rules[2, 2].Value);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXml()
        {
            string file = Path.GetTempFileName();
            using (new StandIn("counter"))
            {
                frmCounter f = open();
                Reflect.Get<TextBox>(f, "modbusidbox").Text = "12";
                Click(f, "setmodbusidBtn_Click");
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));

                Reflect.Get<TextBox>(f, "modbusidbox").Text = "30";
                Click(f, "setmodbusidBtn_Click");
                StandIn.SettingsDialog(f, "loadSettingsToolStripMenuItem_Click", file);
                Click(f, "d2connect_Click");
                Assert.Equal("12", config(f, 1));
            }

            // offline: no device, the boxes are edited, saved and loaded
            frmCounter offline = new frmCounter(null, frmCounter.CounterType.COUNTER, 0);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Reflect.Get<TextBox>(offline, "d2comStatus").Text);
            // Offline mode enables the edit boxes that stay locked without a device.
            Assert.True(Reflect.Get<TextBox>(offline, "modbusidbox").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsToolStripMenuItem_Click", file);
            Assert.Equal("12", Reflect.Get<TextBox>(offline, "modbusidbox").Text);
            Reflect.Get<TextBox>(offline, "modbusidbox").Text = "44";
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            offline.Close();
            File.Delete(file);
        }

        [Fact]
        public void StateLatchAndRelayToggleDialogsWriteTheDevice()
        {
            using (new StandIn("counter"))
            {
                frmCounter f = open();
                frmCounter_statelatch latch = StandIn.Window<frmCounter_statelatch>(f, "stateChangeLatchSettingsToolStripMenuItem_Click");
                Reflect.Get<CheckBox>(latch, "latch2").Checked = true;
                Reflect.Get<TextBox>(latch, "x2").Text = "3";
                Reflect.Get<TextBox>(latch, "y2").Text = "40";
                Click(latch, "setLatch_Click");
                Assert.Equal("Success", Reflect.Get<Label>(latch, "status").Text);
                // Unchecked locally; the reconnect must tick it again, so the open dialog is
                // refilled by the form's reread.
                Reflect.Get<CheckBox>(latch, "latch2").Checked = false;
                Click(f, "d2connect_Click");
                Assert.True(Reflect.Get<CheckBox>(latch, "latch2").Checked);
                Assert.Equal("40", Reflect.Get<TextBox>(latch, "y2").Text);

                frmCounter_relaytoggle toggle = StandIn.Window<frmCounter_relaytoggle>(f, "relayToggleTimeSettingToolStripMenuItem_Click");
                // The toggle dialog reads the device when it opens, so it waits for Success before
                // editing.
                StandIn.WaitFor(() => Reflect.Get<Label>(toggle, "status").Text == "Success");
                toggle.relaytogglebox.Text = "12";
                Click(toggle, "setToggle_Click");
                toggle.relaytogglebox.Text = "";
                // The reply to the direct command refills the toggle box of the open dialog with
                // 12.
                Assert.True(f.d2command(frmCounter.D2Command.RELAYTOGGLE, "program relaytoggle", 5));
                Assert.Equal("12", toggle.relaytogglebox.Text);
            }
        }

        [Fact]
        public void DebugTerminalShowsTheTrafficAndSendsTypedCommands()
        {
            using (new StandIn("counter"))
            {
                StandIn.Type(StandIn.DebugTerminal<frmDebug>(open(), "Radio Firmware: r2.60"), "program devname typed", "DEVICE NAME set to typed");
            }
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            StandIn.UpdatesThroughNodeLoad("counter", () => open(), "counter_stick_r0.80.fwi", "Fenletec Counter module r0.80", f => Assert.Equal("0.80", config(f, 4)));
        }

        [Fact]
        public void ClosingReleasesThePort()
        {
            using (new StandIn("counter"))
            {
                frmCounter f = open();
                // The port is taken before Close so it can still be checked after the form is
                // gone.
                System.IO.Ports.SerialPort port = Reflect.Get<System.IO.Ports.SerialPort>(f, "serialPort");
                f.Close();
                Assert.False(port.IsOpen);
            }
        }

        [Fact]
        public void AnUnaskedPowerUpBannerWarnsOfAReboot()
        {
            using (new StandIn("counter"))
            {
                frmCounter f = open();
                // Feeds the power-up banner to the parser as if it arrived without being asked; a
                // warning window opens.
                Reflect.Call(f, "StringParser", "Fenletec Counter module r0.75\r\n");
                Assert.Single(Application.OpenForms.OfType<frmRebootWarning>());
                // The same banner again must not open a second warning.
                Reflect.Call(f, "StringParser", "Fenletec Counter module r0.75\r\n");
                Assert.Single(Application.OpenForms.OfType<frmRebootWarning>());
            }
        }

        [Fact]
        public void StandaloneRemoteSwitchModeTurnsTheCounterIntoARemoteSwitch()
        {
            using (new StandIn("counter"))
            {
                frmCounter f = open();
                // Ticking standalone remote switch mode changes the title, the type row and the
                // menu tick.
                Click(f, "enabledToolStripMenuItem_Click");
                Assert.Equal("Remote Switch", f.Text);
                Assert.Equal("REMOTE SW", config(f, 0));
                Assert.True(Reflect.Get<ToolStripMenuItem>(f, "enabledToolStripMenuItem").Checked);
            }
        }

        [Fact]
        public void OlderMainboardFirmwareGatesItsFeatures()
        {
            // "--ap 0.13" selects an older mainboard firmware, under which rows 13, 14 and 19 read
            // "not supported", encryption is disabled and the relay mode click is refused in the
            // status strip.
            using (new StandIn("counter --ap 0.13"))
            {
                frmCounter f = open();
                Assert.Equal("not supported", config(f, 14));
                Assert.Equal("not supported", config(f, 19));
                Assert.Equal("not supported", config(f, 13));
                Assert.False(Reflect.Get<CheckBox>(f, "cryptoOn").Enabled);
                Click(f, "relay1setmode_Click");
                Assert.StartsWith("Relay Mode is not supported", Reflect.Get<ToolStripStatusLabel>(f, "d2statuslabel").Text);
            }
        }
    }
}
