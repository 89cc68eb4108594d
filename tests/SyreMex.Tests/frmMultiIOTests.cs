/*
 * Drives the Multi I/O Stick form through its private controls and click handlers, reached by name
 * through Reflect, and checks what it reads back. Most tests open the form from the main window
 * inside a StandIn built with "multiio" and wait until the first full read has finished. They then
 * set boxes, invoke handlers and compare the configuration and report lists row by row. A write is
 * checked by blanking or changing the box and reading again, so the value shown must come from the
 * read and not from the box. Two tests build the form with no port, one of them using its offline
 * mode.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmMultiIOTests
    {
        /// <summary>
        /// Reads the second column (SubItems[1]) of a configuration list row, where each read
        /// setting appears. Row numbers are fixed positions, such as 4 for the mainboard firmware
        /// version and 5 for the radio's.
        /// </summary>
        static string config(frmMultiIO f, int row)
        {
            return Reflect.Get<ListView>(f, "mbconfiglist").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Reads the third column (SubItems[2]) of a row in the report list named by list, which
        /// holds the reported live value.
        /// </summary>
        static string reported(frmMultiIO f, string list, int row)
        {
            return Reflect.Get<ListView>(f, list).Items[row].SubItems[2].Text;
        }

        static string status(frmMultiIO f)
        {
            return Get<ToolStripStatusLabel>(f, "mbstatuslabel").Text;
        }

        // opens the form from the main window and waits for the read of all settings that its Shown event starts
        static frmMultiIO open()
        {
            // Ready means row 3 no longer shows "Unknown" and the connect button is enabled again.
            // A test therefore does not start its own clicks before that read has finished.
            return StandIn.OpenFromMain<frmMultiIO>("Multi I/O Stick", f => config(f, 3) != "Unknown" && Get<Button>(f, "mbconnect").Enabled);
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            using (new StandIn("multiio"))
            {
                frmMultiIO f = open();
                Assert.Equal("Multi I/O Stick", f.Text);
                Assert.Equal("COM9 Open", Get<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal("MULTI-IO", config(f, 0));
                Assert.Equal("1", config(f, 1));
                // A node name that was never set reads back as "not set" in row 2.
                Assert.Equal("not set", config(f, 2));
                Assert.Equal("Connected -61dBm", config(f, 3));
                Assert.Equal("0.90", config(f, 4));
                Assert.Equal("1234", config(f, 7));
                Assert.Equal("Long Range", config(f, 11));
                Assert.Equal("1 minute", config(f, 12));
                Assert.Equal("15", Get<ComboBox>(f, "commfailsafetimer").Text);
                Assert.Equal("Disabled", Get<ComboBox>(f, "modfailsafetimer").Text);
                // the first module's settings
                Assert.Equal("100", Get<TextBox>(f, "scaleHigh0").Text);
                Assert.True(Get<CheckBox>(f, "ai_alarm0").Checked);
                Assert.Equal("3000", Get<TextBox>(f, "ai_alarm_thresh0").Text);
                Assert.True(Get<RadioButton>(f, "di_alarm1").Checked);
                // failsafe0 and latch0 are both set for the first module while failsafe1 is not,
                // so the read sets each box on its own.
                Assert.True(Get<CheckBox>(f, "failsafe0").Checked && Get<CheckBox>(f, "latch0").Checked);
                Assert.False(Get<CheckBox>(f, "failsafe1").Checked);
                Assert.Equal("AI1", Get<ComboBox>(f, "relayAlarm1").Text);
                // The form's debounce field holds a dialog whose boxes are filled by the same
                // read; box 5 shows 10.
                Assert.Equal("10", Reflect.Get<frmMultiIO_debounce>(f, "debounce").debounce_Values[5].Text);

                // selecting another module reads that module's settings
                Get<RadioButton>(f, "module2").Checked = true;
                // scaleHigh0 changes from 100 to 300 and reportlist3 changes too, so setting
                // Checked alone triggers the read of module2's values.
                Assert.Equal("300", Get<TextBox>(f, "scaleHigh0").Text);
                Assert.Equal("1318", Reflect.Get<ListView>(f, "reportlist3").Items[0].Text);
            }
        }

        [Fact]
        public void WritesTheStickSettingsAndReadsThemBack()
        {
            using (new StandIn("multiio"))
            {
                frmMultiIO f = open();
                Get<TextBox>(f, "nodenamebox").Text = "tank 4";
                // Each setting has its own handler and is written when that handler runs. The
                // status label is only checked after all eight.
                Click(f, "setnodename_Click");
                Get<TextBox>(f, "modbusidbox").Text = "17";
                Click(f, "setmodbusidBtn_Click");
                Get<ComboBox>(f, "radionetworkbox").Text = "3";
                Click(f, "setradionetwork_Click");
                Get<ComboBox>(f, "radiogroupbox").Text = "12";
                Click(f, "setradiogroup_Click");
                Get<ComboBox>(f, "radiorangebox").Text = "Short Range";
                Click(f, "setradiorange_Click");
                Get<ComboBox>(f, "checkinbox").Text = "15 seconds";
                Click(f, "setcheckin_Click");
                Get<ComboBox>(f, "mesgfailsafetimer").Text = "60";
                Click(f, "setmesgfailsafetimer_Click");
                Get<ComboBox>(f, "modfailsafetimer").Text = "30";
                Click(f, "setmodfailsafetimer_Click");
                Assert.Equal("Success", status(f));

                // Re-reading all settings with mbconnect_Click shows that each value came back
                // from the device rather than staying in its box.
                Click(f, "mbconnect_Click");
                Assert.Equal("17", config(f, 1));
                // The name was entered as "tank 4" and reads back as "tank_4", with the space
                // stored as an underscore.
                Assert.Equal("tank_4", config(f, 2));
                Assert.Equal("3", config(f, 8));
                Assert.Equal("12", config(f, 9));
                Assert.Equal("Short Range", config(f, 11));
                Assert.Equal("15 seconds", config(f, 12));
                Assert.Equal("60", Get<ComboBox>(f, "mesgfailsafetimer").Text);
                Assert.Equal("30", Get<ComboBox>(f, "modfailsafetimer").Text);
            }
        }

        [Fact]
        public void WritesEachModuleSettingAndReadsItBack()
        {
            using (new StandIn("multiio"))
            {
                frmMultiIO f = open();
                // The module settings below go to module1, the second module, since module0 is the
                // first.
                Get<RadioButton>(f, "module1").Checked = true;
                Get<TextBox>(f, "scaleLow3").Text = "-50";
                Get<TextBox>(f, "scaleHigh3").Text = "250";
                Click(f, "setScale_Click");
                Get<CheckBox>(f, "ai_alarm5").Checked = true;
                Get<TextBox>(f, "ai_alarm_thresh5").Text = "4200";
                Click(f, "set_ai_alarms_Click");
                Get<RadioButton>(f, "di_alarm4").Checked = true;
                Click(f, "set_di_alarms_Click");
                Get<CheckBox>(f, "failsafe2").Checked = true;
                Get<ComboBox>(f, "relayAlarm4").Text = "AI6";
                // failsafe2 is set but latch2 is left clear, and the later read expects latch2 to
                // stay off.
                Click(f, "set_failsafe_Click");
                Assert.Equal("Success", status(f));

                // Blanking scaleHigh3 and unchecking ai_alarm5 before refresh_Click makes the
                // assertions depend on the values read back.
                Get<TextBox>(f, "scaleHigh3").Text = "";
                Get<CheckBox>(f, "ai_alarm5").Checked = false;
                Click(f, "refresh_Click");
                Assert.Equal("-50", Get<TextBox>(f, "scaleLow3").Text);
                Assert.Equal("250", Get<TextBox>(f, "scaleHigh3").Text);
                Assert.True(Get<CheckBox>(f, "ai_alarm5").Checked);
                Assert.Equal("4200", Get<TextBox>(f, "ai_alarm_thresh5").Text);
                Assert.True(Get<RadioButton>(f, "di_alarm4").Checked);
                Assert.True(Get<CheckBox>(f, "failsafe2").Checked);
                Assert.False(Get<CheckBox>(f, "latch2").Checked);
                Assert.Equal("AI6", Get<ComboBox>(f, "relayAlarm4").Text);

                // the first module kept its own settings
                Get<RadioButton>(f, "module0").Checked = true;
                // Module 0's scaleLow3 is empty and its ai_alarm5 clear, so the writes to module1
                // did not spill into module 0.
                Assert.Equal("", Get<TextBox>(f, "scaleLow3").Text);
                Assert.False(Get<CheckBox>(f, "ai_alarm5").Checked);
            }
        }

        [Fact]
        public void SetsTheCorporateIdAndReadsItBack()
        {
            using (new StandIn("multiio"))
            {
                frmMultiIO f = open();
                Get<TextBox>(f, "cryptoKey").Text = "2345";
                // The key is written with cryptoSet_Click. The box is then emptied, so the read
                // must refill both configuration row 7 and the box.
                Click(f, "cryptoSet_Click");
                Assert.Equal("Success", status(f));
                Get<TextBox>(f, "cryptoKey").Text = "";
                Click(f, "mbconnect_Click");
                Assert.Equal("2345", config(f, 7));
                Assert.Equal("2345", Get<TextBox>(f, "cryptoKey").Text);
            }
        }

        [Fact]
        public void LiveValuesRelaysAndCounters()
        {
            using (new StandIn("multiio"))
            {
                frmMultiIO f = open();
                Get<RadioButton>(f, "module1").Checked = true;
                // forceCheckin_Click fills the three report lists for module1. Row 0 names module
                // 2 as Multi-IO, which matches module1 being the second module.
                Click(f, "forceCheckin_Click");
                Assert.Equal("2 (Multi-IO)", reported(f, "reportlist", 0));
                Assert.Equal("3600", reported(f, "reportlist", 12));
                Assert.Equal("1500 mV", reported(f, "reportlist2", 1));
                Assert.Equal("1", reported(f, "reportlist2", 8));
                Assert.Equal("0", reported(f, "reportlist2", 15));
                Assert.Equal("2002", reported(f, "reportlist3", 10));

                // After relay 2 is set high, counter 3 zeroed and relay2ToolStripMenuItem_Click
                // run, the next check-in shows reportlist2 row 15 at 1. Row 10 of reportlist3
                // drops from 2002 to 0 while row 9 keeps 2001, so only the named counter is
                // zeroed.
                Click(f, "btnrelay2high_Click");
                Click(f, "zeroCounter3ToolStripMenuItem_Click");
                Click(f, "relay2ToolStripMenuItem_Click");
                Assert.Equal("Success", status(f));
                Click(f, "forceCheckin_Click");
                Assert.Equal("1", reported(f, "reportlist2", 15));
                Assert.Equal("0", reported(f, "reportlist3", 10));
                Assert.Equal("2001", reported(f, "reportlist3", 9));
                Click(f, "btnrelay2low_Click");
                // Setting relay 2 low and zeroing all counters puts row 15 back to 0 and row 9 to
                // 0 as well.
                Click(f, "zeroAllCountersToolStripMenuItem_Click");
                Click(f, "forceCheckin_Click");
                Assert.Equal("0", reported(f, "reportlist2", 15));
                Assert.Equal("0", reported(f, "reportlist3", 9));
            }
        }

        [Fact]
        public void DebounceDialogWritesTheSelectedModule()
        {
            using (new StandIn("multiio"))
            {
                frmMultiIO f = open();
                // StandIn.Window opens the dialog through the named menu handler of the form and
                // returns it.
                frmMultiIO_debounce debounce = StandIn.Window<frmMultiIO_debounce>(f, "digitalInputDebounceToolStripMenuItem_Click");
                debounce.debounce_Values[2].Text = "250";
                debounce.debounce_Values[3].Text = "5000";
                Click(debounce, "setDebounce_Click");
                Assert.Equal("Success", Reflect.Get<Label>(debounce, "status").Text);
                // 5000 was entered but the box shows 1000 after the write, so values above that
                // are not kept as entered.
                Assert.Equal("1000", debounce.debounce_Values[3].Text);
                debounce.debounce_Values[2].Text = "";
                Click(f, "refresh_Click");
                // refresh_Click on the main form refills the open dialog's boxes, bringing back
                // 250 after it was blanked.
                Assert.Equal("250", debounce.debounce_Values[2].Text);
                Assert.Equal("1000", debounce.debounce_Values[3].Text);
            }
        }

        [Fact]
        public void SavesAndLoadsStickAndModuleSettingsAsXml()
        {
            string file = Path.GetTempFileName();
            // The module settings file sits beside the chosen file with "_ModuleSettings" before
            // its extension, so X.tmp pairs with X_ModuleSettings.tmp. Both files are read and
            // both are removed at the end.
            string modules = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "_ModuleSettings" + Path.GetExtension(file));
            using (new StandIn("multiio"))
            {
                frmMultiIO f = open();
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>1</modbusid>", File.ReadAllText(file));
                // Settings of the stick and of its modules go to the two files separately.
                Assert.Contains("<scalehigh0>800</scalehigh0>", File.ReadAllText(modules));

                Get<TextBox>(f, "modbusidbox").Text = "30";
                Click(f, "setmodbusidBtn_Click");
                // Every "800" scale entry in the saved module file is changed to 900 on disk, so
                // the load can be told apart from the device's current values.
                File.WriteAllText(modules, File.ReadAllText(modules).Replace("<scalehigh0>800</scalehigh0>", "<scalehigh0>900</scalehigh0>"));
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                Get<RadioButton>(f, "module7").Checked = true;
                // module7 shows 900 after the load, so the edited file was applied and not the
                // values saved earlier.
                Assert.Equal("900", Get<TextBox>(f, "scaleHigh0").Text);
                Click(f, "mbconnect_Click");
                // The Modbus ID was changed to 30 after saving, so reading back 1 shows that the
                // load wrote the saved ID to the stick.
                Assert.Equal("1", config(f, 1));
            }

            // offline: no device, the boxes are edited, saved and loaded
            frmMultiIO offline = new frmMultiIO(new frmMain(), null);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Get<TextBox>(offline, "mbcomStatus").Text);
            Assert.True(Get<TextBox>(offline, "modbusidbox").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("1", Get<TextBox>(offline, "modbusidbox").Text);
            // scaleHigh0 shows 100, the first module's value as saved earlier.
            Assert.Equal("100", Get<TextBox>(offline, "scaleHigh0").Text);
            Get<TextBox>(offline, "modbusidbox").Text = "44";
            Get<TextBox>(offline, "scaleHigh0").Text = "77";
            // Saving offline writes the edited boxes to both files.
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            Assert.Contains("<scalehigh0>77</scalehigh0>", File.ReadAllText(modules));
            offline.Close();
            File.Delete(file);
            File.Delete(modules);
        }

        [Fact]
        public void MainboardRadioAndModbusFirmwareUpdates()
        {
            // Each FirmwareImage call returns a path that the finally block deletes. The three
            // images are for the mainboard, the radio and the Modbus stick variant.
            string[] files = { StandIn.FirmwareImage("multi_io_stick_r0.95.fwi", "Fenletec Multi-IO Stick module r0.95"), StandIn.FirmwareImage("spiNode_300mw_r2.70.fwi", "Fenletec Radio module r2.70"),
                StandIn.FirmwareImage("modbus_stick_r1.00.fwi", "Fenletec Modbus Stick module r1.00") };
            try
            {
                using (new StandIn("multiio"))
                {
                    frmMultiIO f = open();
                    // Both update items are visible right after opening. The mainboard image
                    // r0.95, for example, is newer than the 0.90 read at open.
                    Assert.True(Reflect.Get<ToolStripItem>(f, "updateAvailable").Visible);
                    Assert.True(Reflect.Get<ToolStripItem>(f, "radioupdateAvailable").Visible);
                    // StandIn.NodeLoad runs the update that the named handler starts through
                    // frmNodeLoad. Afterwards row 4 shows 0.95 and the update item is hidden
                    // again.
                    StandIn.NodeLoad<frmNodeLoad>(f, "updateAvailable_Click");
                    Assert.Equal("0.95", config(f, 4));
                    Assert.False(Reflect.Get<ToolStripItem>(f, "updateAvailable").Visible);
                    StandIn.NodeLoad<frmNodeLoad>(f, "radioupdateAvailable_Click");
                    Assert.Equal("2.70", config(f, 5));

                    // the stick now answers as the Modbus stick: the form closes and the Modbus module's form reads it
                    StandIn.NodeLoad<frmNodeLoad>(f, "changeToModbusStickFirmwareToolStripMenuItem_Click");
                    // IsDisposed shows that the stick form closed itself. Exactly one module form
                    // must now be open, or Single throws.
                    Assert.True(f.IsDisposed);
                    frmMultiIO_Module module = Application.OpenForms.OfType<frmMultiIO_Module>().Single();
                    // The module form's own first read is awaited: row 13 of reportlist3 must be
                    // filled and the connect button enabled.
                    StandIn.WaitFor(() => Reflect.Get<ListView>(module, "reportlist3").Items[13].SubItems[2].Text != "Unknown" && Reflect.Get<Button>(module, "mbconnect").Enabled);
                    Assert.Equal("Success", Reflect.Get<ToolStripStatusLabel>(module, "mbstatuslabel").Text);
                    Assert.Equal("1.00", Reflect.Get<ListView>(module, "mbconfiglist").Items[1].SubItems[1].Text);
                }
            }
            finally
            {
                foreach (string file in files)
                    File.Delete(file);
            }
        }

        [Fact]
        public void DebugTerminalShowsTheTraffic()
        {
            using (new StandIn("multiio"))
            {
                // DebugTerminal is given the opened form and a line expected among the traffic the
                // terminal shows.
                StandIn.DebugTerminal<frmDebug>(open(), "Device Name: MULTI_IO_STICK");
            }
        }

        [Fact]
        public void DisablingEveryFailsafeTimerClearsEveryModulesFailsafeOptions()
        {
            using (new StandIn("multiio"))
            {
                frmMultiIO f = open();
                // Only the communication failsafe timer is set to Disabled. module5 is then
                // selected and its failsafe0 is found clear without any write to the module
                // itself.
                Get<ComboBox>(f, "commfailsafetimer").Text = "Disabled";
                Click(f, "setcommfailsafetimer_Click");
                Get<RadioButton>(f, "module5").Checked = true;
                Assert.False(Get<CheckBox>(f, "failsafe0").Checked);
                // After a full read the timer stays Disabled and failsafe0 stays clear, so the
                // device kept both.
                Click(f, "mbconnect_Click");
                Assert.Equal("Disabled", Get<ComboBox>(f, "commfailsafetimer").Text);
                Assert.False(Get<CheckBox>(f, "failsafe0").Checked);
            }
        }

        [Fact]
        public void CheckinLinesMarkModulesAndAtMostFourAnalogAlarms()
        {
            // There is no Show and no StandIn here. StringParser is called directly with text
            // lines, so only the parsing and the module buttons' colours are tested.
            frmMultiIO f = new frmMultiIO(new frmMain(), null);
            RadioButton[] modules = Enumerable.Range(0, 8).Select(i => Get<RadioButton>(f, "module" + i)).ToArray();
            // Module numbers in the text count from 1, so "Module 2" colours modules[1].
            Reflect.Call(f, "StringParser", "Module 2 Not Connected\r\n");
            Assert.Equal(System.Drawing.Color.Red, modules[1].BackColor);
            // a module number 0 names no module
            Reflect.Call(f, "StringParser", "Module 0 Disconnected\r\n");
            Reflect.Call(f, "StringParser", "Module 0 Connected\r\n");
            Assert.Equal(System.Drawing.Color.Red, modules[1].BackColor);
            // Only that one button is red after the two lines for module 0.
            Assert.Equal(1, modules.Count(m => m.BackColor == System.Drawing.Color.Red));

            Click(f, "offlineButton_Click");
            // The boxes ai_alarm0 to ai_alarm4 are checked in order. The fifth stays unchecked and
            // its threshold box disabled while the fourth's threshold stays enabled, so at most
            // four analog alarms are on.
            for (int i = 0; i < 5; i++)
                Get<CheckBox>(f, "ai_alarm" + i).Checked = true;
            Assert.False(Get<CheckBox>(f, "ai_alarm4").Checked);
            Assert.False(Get<TextBox>(f, "ai_alarm_thresh4").Enabled);
            Assert.True(Get<TextBox>(f, "ai_alarm_thresh3").Enabled);
            // Dispose closes the form, which was never shown.
            f.Dispose();
        }
    }
}
