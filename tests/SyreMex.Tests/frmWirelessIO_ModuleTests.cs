/*
 * Tests drive frmWirelessIO_Module against a StandIn created with an argument string and disposed
 * at the end of each using block. Private controls are reached through Reflect.Get, and handlers
 * are invoked by name through Click. Most tests follow one pattern: open the form with open(),
 * fill a box, call a set handler, then call mbconnect_Click so every setting is read again. The
 * assertions then check the config list, the report lists, the controls and the status label.
 * Because of that reread, the asserted values come from the StandIn and not from text the test
 * left in a box.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmWirelessIO_ModuleTests
    {
        /// <summary>
        /// Returns column 1 of a row in mbconfiglist. The row index is fixed by the form's layout;
        /// the tests use row 1 for the Modbus ID and row 13 for the checkin interval.
        /// </summary>
        static string config(frmWirelessIO_Module f, int row)
        {
            return Reflect.Get<ListView>(f, "mbconfiglist").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Returns column 2 of a row in the named report ListView, either reportlist_16bit or
        /// reportlist_32bit, indexed the same way as config.
        /// </summary>
        static string reported(frmWirelessIO_Module f, string list, int row)
        {
            return Reflect.Get<ListView>(f, list).Items[row].SubItems[2].Text;
        }

        /// <summary>
        /// Handlers put their outcome in this label, so after each click the tests compare it with
        /// "Success" or with an error message.
        /// </summary>
        static string status(frmWirelessIO_Module f)
        {
            return Reflect.Get<ToolStripStatusLabel>(f, "mbstatuslabel").Text;
        }

        // opens the form from the main window and waits for the read of all settings that its Shown event starts
        static frmWirelessIO_Module open()
        {
            // Until the Shown read finishes, row 3 still shows "Unknown" and mbconnect may be
            // disabled. Asserting before both change would read placeholders, so open() waits for
            // both.
            return StandIn.OpenFromMain<frmWirelessIO_Module>("Wireless I/O Module", f => config(f, 3) != "Unknown" && Get<Button>(f, "mbconnect").Enabled);
        }

        [Fact]
        public void OpensFromMainWindowAndReadsTheConfiguration()
        {
            using (new StandIn("wiom"))
            {
                frmWirelessIO_Module f = open();
                Assert.Equal("Wireless I/O Module", f.Text);
                Assert.Equal("COM9 Open", Get<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal("WIRELESS-IO", config(f, 0));
                Assert.Equal("1", config(f, 1));
                Assert.Equal("Connected -58dBm", config(f, 3));
                Assert.Equal("0.75", config(f, 4));
                Assert.Equal("2.60", config(f, 5));
                Assert.Equal("0x00C4D5E6", config(f, 6));
                Assert.Equal("Node", config(f, 8));
                Assert.Equal("1 minute", config(f, 13));
                Assert.Equal("Off", config(f, 14));
                // With the timer "Disabled", no fail output is selected, yet its set button stays
                // enabled.
                Assert.Equal("Disabled", Get<ComboBox>(f, "commfailsafetimer").Text);
                Assert.False(Get<CheckBox>(f, "failSel0").Checked);
                Assert.True(Get<Button>(f, "setcommfailsafetimer").Enabled);
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void WritesEachSettingAndReadsItBack()
        {
            using (new StandIn("wiom"))
            {
                frmWirelessIO_Module f = open();
                // Every setter runs before a single reread at mbconnect_Click, so each assertion
                // below shows that the device kept its own write.
                Get<TextBox>(f, "modbusidbox").Text = "7";
                Click(f, "setmodbusidBtn_Click");
                Get<TextBox>(f, "nodenamebox").Text = "tank3";
                Click(f, "setnodename_Click");
                // Index 3 is read back as "3" in row 9, while the radio group at 70 is typed text
                // and is read back unchanged in row 10.
                Get<ComboBox>(f, "radionetworkbox").SelectedIndex = 3;
                Click(f, "setradionetwork_Click");
                Get<ComboBox>(f, "radiogroupbox").Text = "1200";
                Click(f, "setradiogroup_Click");
                Get<ComboBox>(f, "radiorangebox").SelectedIndex = 1;
                Click(f, "setradiorange_Click");
                // Index 7 is read back as "5 seconds" in row 13, and statechange index 1 is read
                // back as "On" in row 14.
                Get<ComboBox>(f, "checkinbox").SelectedIndex = 7;
                Click(f, "setcheckininterval_Click");
                Get<ComboBox>(f, "statechangebox").SelectedIndex = 1;
                Click(f, "setstatechange_Click");

                Click(f, "mbconnect_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("7", config(f, 1));
                Assert.Equal("tank3", config(f, 2));
                Assert.Equal("3", config(f, 9));
                Assert.Equal("1200", config(f, 10));
                Assert.Equal("Short Range", config(f, 12));
                Assert.Equal("5 seconds", config(f, 13));
                Assert.Equal("On", config(f, 14));

                // a typed checkin in seconds (typing leaves no item selected), and the limits the form checks before it sends
                Get<ComboBox>(f, "checkinbox").SelectedIndex = -1;
                // The typed "450" is read back with its unit, as "450 seconds".
                Get<ComboBox>(f, "checkinbox").Text = "450";
                Click(f, "setcheckininterval_Click");
                Click(f, "mbconnect_Click");
                Assert.Equal("450 seconds", config(f, 13));
                // 241 is one above the highest valid ID. The check fails and only the status label
                // changes.
                Get<TextBox>(f, "modbusidbox").Text = "241";
                Click(f, "setmodbusidBtn_Click");
                Assert.Equal("Invalid Modbus ID: Valid IDs are 1 to 240", status(f));
                Get<TextBox>(f, "nodenamebox").Text = "two words";
                Click(f, "setnodename_Click");
                Assert.StartsWith("Invalid Node Name", status(f));
                // 8190 is one past the last group, 8189, so the limit is inclusive.
                Get<ComboBox>(f, "radiogroupbox").Text = "8190";
                Click(f, "setradiogroup_Click");
                Assert.Equal("Invalid radio group: Groups are numbered 0 to 8189", status(f));
            }
        }

        [Fact]
        public void SetsTheCorporateIdOrTheEncryptionKey()
        {
            using (new StandIn("wiom"))
            {
                frmWirelessIO_Module f = open();
                // The shared routine gets the name of the reread handler and a getter for config
                // row 7, where the corporate ID or key is shown.
                StandIn.CorporateIdOrKey(f, "mbconnect_Click", () => config(f, 7));
            }
        }

        [Fact]
        public void AnalogScalingOutputsAndFailValuesAreWrittenAndReported()
        {
            using (new StandIn("wiom"))
            {
                frmWirelessIO_Module f = open();
                // These boxes set the scaling for input 1, which shows at row 1 of the report
                // lists.
                Get<TextBox>(f, "scaleLow1").Text = "0";
                Get<TextBox>(f, "scaleHigh1").Text = "100";
                Get<TextBox>(f, "scaleAdj1").Text = "0.5";
                Click(f, "setScale_Click");
                Get<TextBox>(f, "ao2").Text = "8000";
                Click(f, "setao2_Click");
                // The analog output value shows at row 10 at once, before any reread.
                Assert.Equal("8000", reported(f, "reportlist_16bit", 10));
                Get<CheckBox>(f, "failSel3").Checked = true;
                Get<TextBox>(f, "failVal3").Text = "12000";
                Click(f, "set_fail_output_Click");

                Click(f, "mbconnect_Click");
                Assert.Equal("100", Get<TextBox>(f, "scaleHigh1").Text);
                Assert.Equal("0.5", Get<TextBox>(f, "scaleAdj1").Text);
                // Only channel 1 was scaled, so after the reread channel 0's box is still empty,
                // and fail output 2 is still unselected.
                Assert.Equal("", Get<TextBox>(f, "scaleHigh0").Text);
                Assert.True(Get<CheckBox>(f, "failSel3").Checked);
                Assert.Equal("12000", Get<TextBox>(f, "failVal3").Text);
                Assert.False(Get<CheckBox>(f, "failSel2").Checked);

                // live values: input 2 reads 8 mA, a quarter of its 0-100 scale, plus the adjustment
                Click(f, "updateButton_Click");
                Assert.Equal("8000", reported(f, "reportlist_16bit", 1));
                // The 0-100 scale gives 25 at that reading, and the 0.5 from scaleAdj1 raises it
                // to 25.5. The 16-bit row keeps the raw 8000.
                Assert.Equal("25.5", reported(f, "reportlist_32bit", 1));
                Assert.Equal("8000", reported(f, "reportlist_16bit", 10));
                Assert.Equal("24000", reported(f, "reportlist_16bit", 22));
            }
        }

        [Fact]
        public void FailsafeTimersRelayFailsafesAndRelays()
        {
            using (new StandIn("wiom"))
            {
                frmWirelessIO_Module f = open();
                Get<ComboBox>(f, "commfailsafetimer").Text = "30";
                Click(f, "setcommfailsafetimer_Click");
                Get<ComboBox>(f, "mesgfailsafetimer").Text = "60";
                Click(f, "setmesgfailsafetimer_Click");
                Get<CheckBox>(f, "failsafe1").Checked = true;
                Click(f, "set_failsafe_Click");
                Click(f, "btnrelay2high_Click");
                // Relay 2 set high is reported as "1" at row 15 of the 16-bit list, and driving it
                // low at 171 gives "0".
                Assert.Equal("1", reported(f, "reportlist_16bit", 15));

                Click(f, "mbconnect_Click");
                // After the reread, the typed timer values come back as plain numbers and only
                // failsafe1 stays checked.
                Assert.Equal("30", Get<ComboBox>(f, "commfailsafetimer").Text);
                Assert.Equal("60", Get<ComboBox>(f, "mesgfailsafetimer").Text);
                Assert.True(Get<CheckBox>(f, "failsafe1").Checked);
                Assert.False(Get<CheckBox>(f, "failsafe0").Checked);
                Click(f, "btnrelay2low_Click");
                Assert.Equal("0", reported(f, "reportlist_16bit", 15));

                // both timers off: the relay failsafes are cleared on the device too
                Get<ComboBox>(f, "commfailsafetimer").Text = "Disabled";
                Click(f, "setcommfailsafetimer_Click");
                Get<ComboBox>(f, "mesgfailsafetimer").Text = "Disabled";
                Click(f, "setmesgfailsafetimer_Click");
                Click(f, "mbconnect_Click");
                Assert.False(Get<CheckBox>(f, "failsafe1").Checked);
                // With both timers disabled, the reread clears the failsafe check and disables the
                // whole relay group.
                Assert.False(Get<GroupBox>(f, "relayBox").Enabled);
            }
        }

        [Fact]
        public void CountersAreReportedAndCleared()
        {
            using (new StandIn("wiom"))
            {
                frmWirelessIO_Module f = open();
                Click(f, "updateButton_Click");
                // A lower bound is asserted rather than an exact count for counter 1 at row 4. Row
                // 16 of the 16-bit list reads "40".
                Assert.True(uint.Parse(reported(f, "reportlist_32bit", 4)) >= 500);
                Assert.Equal("40", reported(f, "reportlist_16bit", 16));
                Click(f, "clearCounter1ToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, "reportlist_32bit", 4));
                // Clearing counter 1 must leave counter 2 at row 5 untouched; only
                // clearAllCounters zeroes it.
                Assert.NotEqual("0", reported(f, "reportlist_32bit", 5));
                Click(f, "clearAllCountersToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, "reportlist_32bit", 5));
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void DebounceStateLatchAndZeroDialogsWriteTheDevice()
        {
            using (new StandIn("wiom"))
            {
                frmWirelessIO_Module f = open();
                // StandIn.Window opens the child dialog through the main form's menu handler and
                // returns it. The dialog then already holds the device's debounce value of 10 for
                // input 1.
                frmWirelessIO_Module_debounce debounce = StandIn.Window<frmWirelessIO_Module_debounce>(f, "digitalInputDebounceToolStripMenuItem_Click");
                Assert.Equal("10", debounce.debounce_Values[1].Text);
                debounce.debounce_Values[1].Text = "250";
                Click(debounce, "setDebounce_Click");
                Assert.Equal("Success", Reflect.Get<Label>(debounce, "status").Text);

                frmWirelessIO_Module_statelatch latch = StandIn.Window<frmWirelessIO_Module_statelatch>(f, "stateChangeLatchSettingsToolStripMenuItem_Click");
                latch.latch2.Text = "High";
                latch.duration2.Text = "40";
                Click(latch, "setLatch_Click");
                Assert.Equal("Success", Reflect.Get<Label>(latch, "status").Text);

                frmWirelessIO_Module_analog_zero zero = StandIn.Window<frmWirelessIO_Module_analog_zero>(f, "analogSensorZeroToolStripMenuItem_Click");
                // Channel index 2 is zeroed with 2 units. The label confirms it, and afterwards
                // row 2 of the 32-bit list reads "10". resetButton then returns the offset to 0.
                Reflect.Get<ComboBox>(zero, "channel").SelectedIndex = 2;
                zero.zeroval.Text = "2";
                Click(zero, "zeroButton_Click");
                Assert.Equal("Zero Offset: 2 units", zero.lbloffset.Text);
                Click(f, "updateButton_Click");
                Assert.Equal("10", reported(f, "reportlist_32bit", 2));
                Click(zero, "resetButton_Click");
                Assert.Equal("Zero Offset: 0 units", zero.lbloffset.Text);

                // The dialog fields are blanked before the reread, so the values asserted next can
                // only come from the reconnect refilling the open child dialogs from the device.
                debounce.debounce_Values[1].Text = latch.latch2.Text = latch.duration2.Text = "";
                Click(f, "mbconnect_Click");
                Assert.Equal("250", debounce.debounce_Values[1].Text);
                Assert.Equal("High", latch.latch2.Text);
                Assert.Equal("40", latch.duration2.Text);
                Assert.Equal("Off", latch.latch1.Text);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlOnlineAndOffline()
        {
            string file = Path.GetTempFileName();
            // Saving writes a second file named after the first. For example, tmp5.tmp gets
            // tmp5_ModuleSettings.tmp in the same folder, and the scaling goes there while the
            // Modbus ID stays in the main file.
            string module = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "_ModuleSettings" + Path.GetExtension(file));
            using (new StandIn("wiom"))
            {
                frmWirelessIO_Module f = open();
                Get<TextBox>(f, "modbusidbox").Text = "12";
                Click(f, "setmodbusidBtn_Click");
                Get<TextBox>(f, "scaleHigh0").Text = "50";
                Get<TextBox>(f, "scaleLow0").Text = "10";
                Click(f, "setScale_Click");
                StandIn.SettingsDialog(f, "saveSettingsToFileToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                Assert.Contains("<scalehigh0>50</scalehigh0>", File.ReadAllText(module));

                // The device is changed after the save, so only loading the file can bring back 12
                // and 50. scaleHigh0 is blanked so the final reread must supply that value.
                Get<TextBox>(f, "modbusidbox").Text = "30";
                Click(f, "setmodbusidBtn_Click");
                Get<TextBox>(f, "scaleHigh0").Text = "90";
                Click(f, "setScale_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                Get<TextBox>(f, "scaleHigh0").Text = "";
                Click(f, "mbconnect_Click");
                Assert.Equal("12", config(f, 1));
                Assert.Equal("50", Get<TextBox>(f, "scaleHigh0").Text);
            }

            // offline: no device, the boxes are edited, saved and loaded
            frmWirelessIO_Module offline = new frmWirelessIO_Module(null);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Get<TextBox>(offline, "mbcomStatus").Text);
            Assert.True(Get<TextBox>(offline, "modbusidbox").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("12", Get<TextBox>(offline, "modbusidbox").Text);
            // "Long Range" was never set by this test. It was read from the StandIn and saved with
            // the other settings at 253.
            Assert.Equal("Long Range", Get<ComboBox>(offline, "radiorangebox").Text);
            Assert.Equal("50", Get<TextBox>(offline, "scaleHigh0").Text);
            Get<TextBox>(offline, "modbusidbox").Text = "44";
            StandIn.SettingsDialog(offline, "saveSettingsToFileToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            offline.Close();
            // Both files are removed, the module file included.
            File.Delete(file);
            File.Delete(module);
        }

        [Fact]
        public void DebugTerminalShowsTheTraffic()
        {
            using (new StandIn("wiom"))
            {
                // The routine is given the opened form and a line it expects in the terminal
                // traffic.
                StandIn.DebugTerminal<frmDebug>(open(), "Device Name: WIRELESS-IO CONTROL MODULE");
            }
        }

        /// <summary>
        /// Builds a firmware image file from a name and a banner, opens the form, and runs the node
        /// load through the given menu handler. The check then runs on the form after the load. The
        /// finally block deletes the image even when an assertion throws.
        /// </summary>
        static void firmware(string name, string banner, Action<frmWirelessIO_Module> check, string menuHandler, string standIn = "wiom")
        {
            string fwi = StandIn.FirmwareImage(name, banner);
            try
            {
                using (new StandIn(standIn))
                {
                    frmWirelessIO_Module f = open();
                    StandIn.NodeLoad<frmNodeLoad>(f, menuHandler);
                    check(f);
                }
            }
            finally
            {
                File.Delete(fwi);
            }
        }

        [Fact]
        public void MainboardAndRadioFirmwareUpdate()
        {
            firmware("Wireless_IO_Control_Module_r0.80.fwi", "Fenletec Wireless IO module r0.80", f =>
            {
                // After the mainboard load, row 4 shows the version from the image's name and
                // banner, and the update notice is hidden.
                Assert.Equal("0.80", config(f, 4));
                Assert.False(Reflect.Get<ToolStripItem>(f, "updateAvailable").Visible);
            }, "upgradeMainboardFirmwareToolStripMenuItem_Click");
            firmware("spiNode_300mw_r2.70.fwi", "Fenletec Radio module r2.70", f =>
            {
                // A radio load changes row 5 instead of row 4.
                Assert.Equal("2.70", config(f, 5));
            }, "upgradeRadioFirmwareToolStripMenuItem_Click");
        }

        [Fact]
        public void OlderMainboardFirmwareGatesItsFeatures()
        {
            // With this argument the analog output group stays enabled. However, the scale
            // adjustment box is disabled and the radio group can only be picked from the list, not
            // typed.
            using (new StandIn("wiom --ap 0.05"))
            {
                frmWirelessIO_Module f = open();
                Assert.True(Get<GroupBox>(f, "analogoutBox").Enabled);
                Assert.False(Get<TextBox>(f, "scaleAdj0").Enabled);
                Assert.Equal(ComboBoxStyle.DropDownList, Get<ComboBox>(f, "radiogroupbox").DropDownStyle);
                // no float scaling before 0.06: whole numbers only
                Get<TextBox>(f, "scaleLow0").Text = "1.5";
                Get<TextBox>(f, "scaleHigh0").Text = "20";
                Click(f, "setScale_Click");
                // "1.5" is rejected as not a whole number and the scaling boxes are cleared rather
                // than written.
                Assert.Equal("", Get<TextBox>(f, "scaleHigh0").Text);
            }
            using (new StandIn("wiom --ap 0.02"))
            {
                frmWirelessIO_Module f = open();
                // With this lower argument the analog output group is disabled too, and so are the
                // debounce and state latch menu items.
                Assert.False(Get<GroupBox>(f, "analogoutBox").Enabled);
                Assert.False(Reflect.Get<ToolStripMenuItem>(f, "digitalInputDebounceToolStripMenuItem").Enabled);
                Assert.False(Reflect.Get<ToolStripMenuItem>(f, "stateChangeLatchSettingsToolStripMenuItem").Enabled);
            }
        }
    }
}
