/*
 * Runs xUnit facts against the flow totalizer V2 form. Each fact opens the form from the main
 * window inside a StandIn scope, clicks its handlers by name, and checks what the form then shows
 * in its configuration list, report list, status label and setting controls. The three helpers
 * read a list cell by row position, so every assertion depends on the row order of those lists.
 * Write tests set a control, click its handler, and check the value the form shows after reading
 * it back. Some facts clear or overwrite a control before a re-read, so the check proves the value
 * came back from the device and did not just stay in the box.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmTotalizerV2Tests
    {
        /// <summary>
        /// Returns the second column of a configuration list row, which holds the value next to the
        /// setting's name; rows are picked by index, so a reordered list points every assertion at
        /// a different setting.
        /// </summary>
        static string config(frmTotalizerV2 f, int row)
        {
            return Reflect.Get<ListView>(f, "configlist").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Returns the third column of a report list row, the column the report fills after a
        /// check-in or a forced report.
        /// </summary>
        static string reported(frmTotalizerV2 f, int row)
        {
            return Reflect.Get<ListView>(f, "reportlist").Items[row].SubItems[2].Text;
        }

        /// <summary>
        /// Reads the Text of the ToolStripStatusLabel named "statuslabel", where each command
        /// reports "Success" or its message.
        /// </summary>
        static string status(frmTotalizerV2 f)
        {
            return Reflect.Get<ToolStripStatusLabel>(f, "statuslabel").Text;
        }

        // opens the form from the main window and waits for the read of all settings that its Shown event starts
        static frmTotalizerV2 open()
        {
            // Row 12 is the check-in interval, which later shows "1 minute". The form counts as
            // ready only when that row has left "Unknown" and the connect/update button is enabled
            // again.
            return StandIn.OpenFromMain<frmTotalizerV2>("Flow Totalizer V2", f => config(f, 12) != "Unknown" && Reflect.Get<Button>(f, "btnConnectUpdate").Enabled);
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            // Disposing the StandIn scope with using ends it even when an assertion throws, so one
            // failing fact does not leave its scope open for the next.
            using (new StandIn("totalizer"))
            {
                frmTotalizerV2 f = open();
                Assert.Equal("Flow Totalizer V2", f.Text);
                Assert.Equal("TOTALIZERV2", config(f, 0));
                Assert.Equal("1", config(f, 1));
                Assert.Equal("1.14.05", config(f, 4));
                Assert.Equal("1 minute", config(f, 12));
                Assert.Equal("No", config(f, 13));
                Assert.Equal("1.000", Reflect.Get<TextBox>(f, "kfactor").Text);
                Assert.Equal("0.5000", Reflect.Get<TextBox>(f, "tbLowFlowCutoff").Text);
                Assert.Equal("gallons (gal)", Reflect.Get<ComboBox>(f, "cbVolumeUnits").Text);
                Assert.Equal("gallons (gal) per day", Reflect.Get<Label>(f, "lblLowFlowCutoffUnits").Text);
                // Assert.Equal compares the whole DateTime, so the picker must hold that exact
                // date part as well as the 8:00 time.
                Assert.Equal(new DateTime(2014, 1, 1, 8, 0, 0), Reflect.Get<DateTimePicker>(f, "contractHour").Value);
                // This estimate depends on the display setting: after LCD always-on is turned on
                // in the write test, the same label reads "0.8 years".
                Assert.Equal("4.1 years", Reflect.Get<Label>(f, "lblbattlife").Text);
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void ReportShowsTheTotalsAndASecondClickCancelsIt()
        {
            using (new StandIn("totalizer"))
            {
                frmTotalizerV2 f = open();
                // Runs a report. Row 3 holds the total, which is at least 5000 here; the zeroing
                // test later drops it below 1000.
                Click(f, "forcecheckin_Click");
                Assert.Equal("Success", status(f));
                Assert.True(float.Parse(reported(f, 3)) >= 5000);
                Assert.Equal("3650", reported(f, 12));
                // Row 8 uses the same three-decimal format as the k-factor box, "1.000".
                Assert.Equal("1.000", reported(f, 8));
                Assert.NotEqual("Unknown", reported(f, 10));

                // Setting curCommand to CHECKIN makes the next click find a report still running.
                // The handler then cancels it: curCommand becomes ABORT and the status reads
                // "Cancelled running report".
                f.curCommand = SerialCommand.CHECKIN;
                Click(f, "forcecheckin_Click");
                Assert.Equal(SerialCommand.ABORT, f.curCommand);
                Assert.Equal("Cancelled running report", status(f));
            }
        }

        [Fact]
        public void ClockIsSetReadBackAndSyncedWithThePC()
        {
            using (new StandIn("totalizer"))
            {
                StandIn.Clock(open(), 5);
            }
        }

        [Fact]
        public void WritesEachSettingAndReadsItBack()
        {
            using (new StandIn("totalizer"))
            {
                // Each setting has its own set button and is written with its own click, unlike
                // the Mini-A form, which applies everything at once.
                frmTotalizerV2 f = open();
                Reflect.Get<TextBox>(f, "modbusidbox").Text = "7";
                Click(f, "setmodbusidBtn_Click");
                Reflect.Get<TextBox>(f, "nodenamebox").Text = "tank1";
                Click(f, "setnodename_Click");
                Reflect.Get<ComboBox>(f, "radionetworkbox").SelectedIndex = 3;
                Reflect.Get<ComboBox>(f, "radiogroupbox").Text = "5";
                Click(f, "setradio_Click");
                Reflect.Get<ComboBox>(f, "checkinbox").SelectedIndex = 6;
                Click(f, "setcheckin_Click");
                Reflect.Get<ComboBox>(f, "cbKfactorUnits").SelectedIndex = 5;
                Click(f, "setKfactorUnits_Click");
                Reflect.Get<TextBox>(f, "kfactor").Text = "2.5";
                Click(f, "btnSetKfactor_Click");
                Reflect.Get<DateTimePicker>(f, "contractHour").Value = new DateTime(2014, 1, 1, 6, 30, 0);
                Click(f, "setContrHr_Click");
                Reflect.Get<DateTimePicker>(f, "contractDayofMonth").Value = new DateTime(2014, 1, 15);
                Click(f, "btnSetDayofMonth_Click");
                Click(f, "LCDAlwaysOnToolStripMenuItem_Click");
                // Turning the LCD always on is checked at once through the battery estimate, which
                // falls from 4.1 years to 0.8 years.
                Assert.Equal("0.8 years", Reflect.Get<Label>(f, "lblbattlife").Text);
                Click(f, "LogViaModbusToolStripMenuItem_Click");
                // With cryptoOn unchecked, the first cryptoSet sends "123" as the corporate ID.
                // The second cryptoSet, with the box checked, sends "secret1" as the key.
                Reflect.Get<TextBox>(f, "cryptoKey").Text = "123";
                Click(f, "cryptoSet_Click");
                Reflect.Get<CheckBox>(f, "cryptoOn").Checked = true;
                Reflect.Get<TextBox>(f, "cryptoKey").Text = "secret1";
                Click(f, "cryptoSet_Click");
                Reflect.Get<ComboBox>(f, "cbTimebaseUnits").SelectedIndex = 1;
                Click(f, "setTimebaseUnits_Click");
                Reflect.Get<ComboBox>(f, "cbVolumeUnits").SelectedIndex = 2;
                Click(f, "setVolumeUnits_Click");
                Reflect.Get<TextBox>(f, "tbLowFlowCutoff").Text = "0.75";
                Click(f, "btnSetLowFlowCutoff_Click");
                Assert.Equal("Success", status(f));

                Assert.Equal("7", config(f, 1));
                Assert.Equal("tank1", config(f, 2));
                // Network index 3 reads back as "3" in row 9, and the group text "5" reads back in
                // row 10.
                Assert.Equal("3", config(f, 9));
                Assert.Equal("5", config(f, 10));
                // Check-in index 6 reads back as "5 seconds". On the older firmware in the last
                // fact, index 2 reads back as "5 minutes".
                Assert.Equal("5 seconds", config(f, 12));
                Assert.Equal("Yes", config(f, 13));
                // Row 7 hides an active key as "<Encrypted>", while the key box still holds the
                // text that was typed.
                Assert.Equal("<Encrypted>", config(f, 7));
                Assert.Equal("secret1", Reflect.Get<TextBox>(f, "cryptoKey").Text);
                Assert.Equal(5, Reflect.Get<ComboBox>(f, "cbKfactorUnits").SelectedIndex);
                // "2.5" comes back formatted to three decimals. The low-flow cutoff "0.75" comes
                // back with four decimals, "0.7500".
                Assert.Equal("2.500", Reflect.Get<TextBox>(f, "kfactor").Text);
                Assert.Equal(new DateTime(2014, 1, 1, 6, 30, 0), Reflect.Get<DateTimePicker>(f, "contractHour").Value);
                Assert.Equal(15, Reflect.Get<DateTimePicker>(f, "contractDayofMonth").Value.Day);
                Assert.True(Reflect.Get<ToolStripMenuItem>(f, "LogViaModbusToolStripMenuItem").Checked);
                Assert.Equal("0.7500", Reflect.Get<TextBox>(f, "tbLowFlowCutoff").Text);
                // The label joins the volume unit and the timebase: volume index 2 gives "cubic
                // meters (m³)", timebase index 1 gives "per minute". At start they gave "gallons
                // (gal) per day".
                Assert.Equal("cubic meters (m³) per minute", Reflect.Get<Label>(f, "lblLowFlowCutoffUnits").Text);

                // setting the corporate ID erases the key, and the corporate ID shows again
                Reflect.Get<CheckBox>(f, "cryptoOn").Checked = false;
                Reflect.Get<TextBox>(f, "cryptoKey").Text = "123";
                Click(f, "cryptoSet_Click");
                // The connect/update click reads every setting again, so row 7 shows the corporate
                // ID the device now holds.
                Click(f, "btnConnectUpdate_Click");
                Assert.Equal("123", config(f, 7));
            }
        }

        [Fact]
        public void ZeroingClearsOnlyTheChosenTotals()
        {
            using (new StandIn("totalizer"))
            {
                frmTotalizerV2 f = open();
                Click(f, "forcecheckin_Click");
                // The answer for the confirmation box is queued before each click. With No,
                // zeroing all totals must leave row 3 as it was.
                StandIn.Answer(null, DialogResult.No);
                Click(f, "zeroAllFlowTotalsToolStripMenuItem_Click");
                Assert.NotEqual("0", reported(f, 3));
                StandIn.Answer(null, DialogResult.Yes);
                Click(f, "zeroTodaysFlowTotalToolStripMenuItem_Click");
                // Zeroing today's total sets row 5 and leaves yesterday's total in row 4
                // untouched; each later menu item is checked the same way against its own row.
                Assert.Equal("0", reported(f, 5));
                Assert.NotEqual("0", reported(f, 4));
                StandIn.Answer(null, DialogResult.Yes);
                Click(f, "zeroYesterdaysFlowTotalToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, 4));
                StandIn.Answer(null, DialogResult.Yes);
                Click(f, "zeroCurrentMonthsFlowTotalToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, 10));
                StandIn.Answer(null, DialogResult.Yes);
                Click(f, "zeroResettableFlowTotalToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, 9));
                // Zeroing the resettable total in row 9 leaves the grand total in row 3 untouched.
                Assert.NotEqual("0", reported(f, 3));
                StandIn.Answer(null, DialogResult.Yes);
                Click(f, "zeroAllFlowTotalsToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, 3));
                Click(f, "forcecheckin_Click");
                // A fresh report after zeroing all totals shows the total starting again from
                // zero, well under the 5000 or more it held before.
                Assert.True(float.Parse(reported(f, 3)) < 1000);
            }
        }

        [Fact]
        public void DailyLogZeroButtonDisplayAndRadioStatsDialogsReadAndWriteTheDevice()
        {
            using (new StandIn("totalizer"))
            {
                frmTotalizerV2 f = open();
                frmTotalizerV2_daily daily = StandIn.Window<frmTotalizerV2_daily>(f, "dailyLogToolStripMenuItem_Click");
                // The daily log window lists 3 entries, with the volume unit in the third column.
                Assert.Equal(3, daily.volumeLog.Items.Count);
                Assert.Equal("gallons", daily.volumeLog.Items[0].SubItems[2].Text);
                Assert.Equal("Previous Month Flow Total: 900", daily.lbPreviousMonthFlowTotal.Text);

                frmTotalizerV2_displayConfig display = Reflect.Get<frmTotalizerV2_displayConfig>(f, "displayConfig");
                // Keeps the display configuration as first read, so the batch-mode change below
                // can be shown to leave it unchanged.
                ushort reported = display.fetchDisplayConfig();
                frmTotalizerV2_zeroBtnOptions options = Reflect.Get<frmTotalizerV2_zeroBtnOptions>(f, "zeroBtnOptions");
                Reflect.Get<RadioButton>(options, "rbBatch").Checked = true;
                options.cbZeroTotal.Checked = true;
                options.resettableMode.SelectedIndex = 1;
                // Resettable mode 1 with period "4" is written together with batch mode and
                // zero-total by one set click.
                options.resettablePeriod.Text = "4";
                Click(options, "setButton_Click");
                Assert.Equal("Success", Reflect.Get<Label>(options, "status").Text);
                // batch mode renames two screens and keeps their ticks
                Assert.Equal(reported, display.fetchDisplayConfig());
                // Clearing these controls before the re-read means the checks below can only pass
                // if the values come back from the device.
                options.cbZeroTotal.Checked = false;
                options.resettablePeriod.Text = "";

                // The display configuration is written as 0x0009 and the controls are then
                // refilled with 0, so the 0x0009 seen after re-reading must be the device's value.
                display.fillDisplayConfig(0x0009);
                Click(display, "setButton_Click");
                display.fillDisplayConfig(0);

                Click(f, "btnConnectUpdate_Click");
                Assert.False(options.rbDaily.Checked);
                Assert.True(options.cbZeroTotal.Checked);
                Assert.False(options.cbZeroBatch.Checked);
                Assert.Equal(1, options.resettableMode.SelectedIndex);
                Assert.Equal("4", options.resettablePeriod.Text);
                // Once batch mode is read back, the daily window shows its current-batch label and
                // the this-month zeroing item is disabled.
                Assert.True(daily.lblCurrentBatch.Visible);
                Assert.False(Reflect.Get<ToolStripMenuItem>(f, "zeroThisMonthFlowTotalToolStripMenuItem").Enabled);
                Assert.Equal(0x0009, display.fetchDisplayConfig());

                // The handler is registered before the click that opens the window, so it is in
                // place when the window shows.
                StandIn.WhenShown<frmRadioStatsConfig>(stats =>
                {
                    // Edits wait until the interval "12" has been read into the window, so that
                    // load cannot overwrite them.
                    StandIn.WaitFor(() => stats.tbRadioStatsInterval.Text == "12");
                    stats.chkRadioStatsEnable.Checked = true;
                    stats.tbRadioStatsInterval.Text = "6";
                    Click(stats, "btnApply_Click");
                });
                Click(f, "radioStatsToolStripMenuItem_Click");
                frmRadioStatsConfig radioStats = Reflect.Get<frmRadioStatsConfig>(f, "radioStatsConfig");
                // Apply closes the window; the test waits until it is hidden before checking the
                // main form.
                StandIn.WaitFor(() => !radioStats.Visible);
                // the window ends leaving the program usable, and opens again with the device's values
                Assert.True(f.Enabled);
                // The box is cleared before reopening, so seeing "6" proves the window reads the
                // interval again each time it opens.
                radioStats.tbRadioStatsInterval.Text = "";
                Click(f, "radioStatsToolStripMenuItem_Click");
                StandIn.WaitFor(() => radioStats.tbRadioStatsInterval.Text == "6");
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            // The same temporary path serves the online save and load and then the offline load
            // and save, and is deleted at the end.
            string file = Path.GetTempFileName();
            using (new StandIn("totalizer"))
            {
                frmTotalizerV2 f = open();
                Reflect.Get<TextBox>(f, "kfactor").Text = "3.25";
                Click(f, "btnSetKfactor_Click");
                frmTotalizerV2_zeroBtnOptions options = Reflect.Get<frmTotalizerV2_zeroBtnOptions>(f, "zeroBtnOptions");
                options.cbZeroBatch.Checked = true;
                Click(options, "setButton_Click");
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file);
                // The k-factor is saved in its three-decimal form, "3.250", although "3.25" was
                // typed.
                Assert.Contains("<kfactor>3.250</kfactor>", File.ReadAllText(file));
                Assert.Contains("<ZeroTotalEnable>False</ZeroTotalEnable>", File.ReadAllText(file));
                Assert.Contains("<ZeroBatchEnable>True</ZeroBatchEnable>", File.ReadAllText(file));

                // Writing 9 before loading means that reading "3.250" after connect/update proves
                // loading the file also wrote the device.
                Reflect.Get<TextBox>(f, "kfactor").Text = "9";
                Click(f, "btnSetKfactor_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                Click(f, "btnConnectUpdate_Click");
                Assert.Equal("3.250", Reflect.Get<TextBox>(f, "kfactor").Text);
                Assert.True(options.cbZeroBatch.Checked);
            }

            // offline: no device, the boxes are loaded, edited and saved
            frmTotalizerV2 offline = new frmTotalizerV2(null);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Reflect.Get<TextBox>(offline, "comStatus").Text);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("3.250", Reflect.Get<TextBox>(offline, "kfactor").Text);
            Assert.True(Reflect.Get<frmTotalizerV2_zeroBtnOptions>(offline, "zeroBtnOptions").cbZeroBatch.Checked);
            Assert.False(Reflect.Get<frmTotalizerV2_zeroBtnOptions>(offline, "zeroBtnOptions").cbZeroTotal.Checked);
            Reflect.Get<TextBox>(offline, "kfactor").Text = "4.5";
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file);
            // Offline, the typed text "4.5" is saved as it stands, without the three-decimal
            // formatting used online.
            Assert.Contains("<kfactor>4.5</kfactor>", File.ReadAllText(file));
            offline.Close();
            File.Delete(file);
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            // After the update, row 4 must read "1.15" in place of "1.14.05".
            StandIn.UpdatesThroughNodeLoad("totalizer", open, "FlowTotalizerV2_r1.15.fwi", "Fenletec Flow Totalizer module r1.15", f => Assert.Equal("1.15", config(f, 4)));
        }

        [Fact]
        public void DebugTerminalShowsTheTrafficAndSendsTypedCommands()
        {
            using (new StandIn("totalizer"))
            {
                StandIn.Type(StandIn.DebugTerminal<frmDebug>(open(), "Device Name: FLOW TOTALIZER V2"), "program devname typed", "DEVICE NAME set to typed");
            }
        }

        [Fact]
        public void OlderFirmwareGatesItsFeaturesAndTakesMinutes()
        {
            // The "--ap 0.03" argument gives older firmware, and the form disables the features
            // that firmware lacks.
            using (new StandIn("totalizer --ap 0.03"))
            {
                frmTotalizerV2 f = open();
                Assert.False(Reflect.Get<ToolStripMenuItem>(f, "LCDAlwaysOnToolStripMenuItem").Enabled);
                Assert.False(Reflect.Get<Button>(f, "btnSetLowFlowCutoff").Enabled);
                Assert.False(f.checkin_seconds_supported);
                // Only 2 volume units are offered, fewer than the index 2 chosen in the write
                // test.
                Assert.Equal(2, Reflect.Get<ComboBox>(f, "cbVolumeUnits").Items.Count);

                // in minutes the 5 minute check-in that setCheckin sends reads back as "5 minutes"
                Reflect.Get<ComboBox>(f, "checkinbox").SelectedIndex = 2;
                Click(f, "setcheckin_Click");
                Assert.Equal("5 minutes", config(f, 12));
                // The check-in box keeps index 2 after the read-back, so minutes map to the same
                // entry as on send.
                Assert.Equal(2, Reflect.Get<ComboBox>(f, "checkinbox").SelectedIndex);
            }
        }
    }
}
