/*
 * Tests frmSentinel for its analog, HART, digital and turbine types. Most tests open a StandIn
 * scope for the product, open the window from the main window by its product name, and click
 * private handlers. The type decides which config rows, groups, report lists and menu items the
 * window has. Each setting is written by its own set handler and checked by clicking a2connect,
 * which reads the node back into a2configlist at fixed rows: 1 Modbus ID, 9 and 10 radio network
 * and group, 12 check-in interval, 14 sensor on time. Parser, import and offline tests build the
 * form from a type with a null first argument and no port.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmSentinelTests
    {
        static string config(frmSentinel f, int row)
        {
            // Column 1 of a2configlist holds the value at a fixed row index.
            return Reflect.Get<ListView>(f, "a2configlist").Items[row].SubItems[1].Text;
        }

        static string reported(frmSentinel f, string list, int row)
        {
            // Takes the list name because each type reports into its own list: a2reportlist,
            // hartreportlist, d2reportlist or turbinereportlist.
            return Reflect.Get<ListView>(f, list).Items[row].SubItems[2].Text;
        }

        static string status(frmSentinel f)
        {
            return Reflect.Get<ToolStripStatusLabel>(f, "a2statuslabel").Text;
        }

        // opens the form from the main window and waits for the read of all settings that its Shown event starts
        static frmSentinel open(string product)
        {
            // Waits until row 9 is no longer "Unknown" and a2connect is enabled again, which marks
            // the end of the read started on Shown.
            return StandIn.OpenFromMain<frmSentinel>(product, f => config(f, 9) != "Unknown" && Reflect.Get<Button>(f, "a2connect").Enabled);
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            using (new StandIn("sentinel analog"))
            {
                frmSentinel f = open("Sentinel Analog");
                Assert.Equal("Sentinel Analog", f.Text);
                Assert.Equal("COM9 Open", Reflect.Get<TextBox>(f, "a2comStatus").Text);
                string[] expected = { "ANALOG(4-20mA)", "1", "not set", "Connected -62dBm", "0.75", "2.60", "0x00A1B2C3", "0", "Sleeping", "0", "0", "20",
                    "1 minute", "N/A", "2", "HIGH", "None", "N/A", "N/A", "Disabled", "Disabled", "Disabled" };
                // The first 22 config rows are compared in order against the expected values.
                Assert.Equal(expected, Enumerable.Range(0, expected.Length).Select(i => config(f, i)));
                // The row count pins the list to exactly 22, so no extra row can slip past the
                // comparison above; the HART window has 24.
                Assert.Equal(22, Reflect.Get<ListView>(f, "a2configlist").Items.Count);
                Assert.True(Reflect.Get<GroupBox>(f, "reportedvaluesbox").Visible);
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void EachTypeOpensItsOwnViewAndLogsUnderItsName()
        {
            using (new StandIn("sentinel turbine"))
            {
                frmSentinel f = open("Sentinel Turbine");
                Assert.Equal("TURBINE", config(f, 0));
                Assert.Equal("1.000", Reflect.Get<TextBox>(f, "kfactor").Text);
                Assert.True(Reflect.Get<GroupBox>(f, "kfactorbox").Visible);
                Assert.False(Reflect.Get<GroupBox>(f, "gbAlarmThresholds").Visible);
                // The log file name is read from the Logger's private path field and must start
                // with the type's prefix.
                Assert.StartsWith("SENTINEL_TURBINE_", Path.GetFileName(Reflect.Get<string>(Reflect.Get<Logger>(f, "SENTINELlog"), "path")));
            }
        }

        [Fact]
        public void ReportShowsTheSensorValuesAndASecondClickCancels()
        {
            using (new StandIn("sentinel analog"))
            {
                frmSentinel f = open("Sentinel Analog");
                Click(f, "a2forcecheckin_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("3600", reported(f, "a2reportlist", 9));
                int current = int.Parse(reported(f, "a2reportlist", 1));
                // The reported current must parse as an integer between 4000 and 20000 inclusive.
                Assert.InRange(current, 4000, 20000);
                Assert.Equal("Update Reported Sensor Values", Reflect.Get<Button>(f, "a2forcecheckin").Text);

                // curCommand is set to CHECKIN by hand, so the second click sees a report in
                // progress and cancels it, leaving ABORT as the current command.
                f.curCommand = SerialCommand.CHECKIN;
                Click(f, "a2forcecheckin_Click");
                Assert.Equal(SerialCommand.ABORT, f.curCommand);
                Assert.Equal("Cancelled running report", status(f));
            }
        }

        [Fact]
        public void WritesEachAnalogSettingAndReadsItBack()
        {
            using (new StandIn("sentinel analog"))
            {
                frmSentinel f = open("Sentinel Analog");
                SetText(f, "modbusidbox", "7");
                Click(f, "setmodbusidBtn_Click");
                SetText(f, "nodenamebox", "tank 1");
                Click(f, "setnodename_Click");
                SetText(f, "radionetworkbox", "3");
                SetText(f, "radiogroupbox", "5");
                Click(f, "setradio_Click");
                SetText(f, "radiomodebox", "Repeater");
                Click(f, "setradiomode_Click");
                SetText(f, "sensoronbox", "3.5");
                Click(f, "setsensorontime_Click");
                SetText(f, "scaletypeboxA", "4-20mA");
                SetText(f, "scalelowboxA", "0");
                SetText(f, "scalehighboxA", "100");
                Click(f, "setscalevaluesA_Click");
                SetText(f, "checkinbox", "5 seconds");
                Click(f, "setcheckin_Click");
                Reflect.Get<CheckBox>(f, "chkbxAlarmHi").Checked = true;
                SetText(f, "alarmHiVal", "18000");
                Click(f, "btnSetAlarmThresholds_Click");
                Assert.Equal("Success", status(f));

                Click(f, "a2connect_Click");
                Assert.Equal("7", config(f, 1));
                // The name was entered as "tank 1" and reads back as "tank_1", with the space
                // replaced by an underscore.
                Assert.Equal("tank_1", config(f, 2));
                Assert.Equal("Repeater", config(f, 8));
                Assert.Equal("3", config(f, 9));
                Assert.Equal("5", config(f, 10));
                Assert.Equal("5 seconds", config(f, 12));
                Assert.Equal("3.5", config(f, 14));
                Assert.Equal("4-20mA", config(f, 16));
                // The low and high scale values show with their current points, as "4mA=0" and
                // "20mA=100".
                Assert.Equal("4mA=0", config(f, 17));
                Assert.Equal("20mA=100", config(f, 18));
                Assert.Equal("18000", config(f, 19));
                // Only the high alarm was checked, so the next alarm row stays "Disabled".
                Assert.Equal("Disabled", config(f, 20));

                // the sensor always on, and an invalid value that is never sent
                Reflect.Get<CheckBox>(f, "alwaysonsensor").Checked = true;
                Click(f, "setsensorontime_Click");
                Assert.Equal("Always On", config(f, 14));
                Reflect.Get<CheckBox>(f, "alwaysonsensor").Checked = false;
                SetText(f, "sensoronbox", "-1");
                Click(f, "setsensorontime_Click");
                // -1 is outside the 0 to 120 second range, so it is refused with this status and
                // never sent.
                Assert.Equal("Invalid sensor on time: On times are 0 to 120 seconds", status(f));
                SetText(f, "modbusidbox", "241");
                Click(f, "setmodbusidBtn_Click");
                // 241 is one more than the highest valid ID of 240.
                Assert.Equal("Invalid Modbus ID: Valid IDs are 1 to 240", status(f));
            }
        }

        [Fact]
        public void PresetsFor420mAAndNamurSetSensorModeOnTimeAndAlarm()
        {
            using (new StandIn("sentinel analog"))
            {
                frmSentinel f = open("Sentinel Analog");
                // After the NAMUR preset and a reread, row 15 reads "LOW", row 14 reads "1" and
                // row 19 reads "1400", and the menu item for high sensor power becomes available.
                Click(f, "configureForNAMURToolStripMenuItem_Click");
                Click(f, "a2connect_Click");
                Assert.Equal("LOW", config(f, 15));
                Assert.Equal("1", config(f, 14));
                Assert.Equal("1400", config(f, 19));
                Assert.True(Reflect.Get<ToolStripMenuItem>(f, "setSensorPowerModeHighToolStripMenuItem").Available);

                // The 4-20mA preset sets the mode back to "HIGH" and makes the NAMUR menu item
                // available again.
                Click(f, "configureFor420MAToolStripMenuItem_Click");
                Click(f, "a2connect_Click");
                Assert.Equal("HIGH", config(f, 15));
                Assert.True(Reflect.Get<ToolStripMenuItem>(f, "configureForNAMURToolStripMenuItem").Available);
            }
        }

        [Fact]
        public void HartAlarmSettingsAreWrittenAndTheReportReadsTheHartDevice()
        {
            using (new StandIn("sentinel hart"))
            {
                frmSentinel f = open("Sentinel HART");
                Assert.Equal("HART", config(f, 0));
                // The HART window has 24 config rows, two more than the analog window's 22, and
                // rows 22 and 23 hold the alarm interval and source.
                Assert.Equal(24, Reflect.Get<ListView>(f, "a2configlist").Items.Count);
                Reflect.Get<CheckBox>(f, "chkbxAlarmHi2").Checked = true;
                SetText(f, "alarmHiVal2", "35.5");
                SetText(f, "cbHartSource", "SV");
                SetText(f, "cbAlarmInterval", "15 seconds");
                // One click writes the high alarm, the alarm source and the alarm interval
                // together.
                Click(f, "btnSetHartAlarmSettings_Click");
                Assert.Equal("Success", status(f));

                Click(f, "a2connect_Click");
                Assert.Equal("35.5", config(f, 19));
                Assert.Equal("15 seconds", config(f, 22));
                Assert.Equal("SV", config(f, 23));

                Click(f, "a2forcecheckin_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("123456", reported(f, "hartreportlist", 2));
                Assert.Equal("21.5", reported(f, "hartreportlist", 8));
                Assert.Equal("3600", reported(f, "hartreportlist", 15));
            }
        }

        [Fact]
        public void DigitalWritesStateChangeLatchAndDebounceAndZeroesItsCounters()
        {
            using (new StandIn("sentinel digital"))
            {
                frmSentinel f = open("Sentinel Digital");
                SetText(f, "statechangebox", "On");
                Click(f, "setstatechange_Click");

                frmSentinel_statelatch latch = StandIn.Window<frmSentinel_statelatch>(f, "stateChangeLatchSettingsToolStripMenuItem_Click");
                latch.latch2.Text = "High";
                latch.duration2.Text = "30";
                Click(latch, "setLatch_Click");
                Assert.Equal("Success", Reflect.Get<Label>(latch, "status").Text);

                frmSentinel_debounce debounce = StandIn.Window<frmSentinel_debounce>(f, "digitalInputDebounceToolStripMenuItem_Click");
                debounce.debounce_Values[1].Text = "250";
                Click(debounce, "setDebounce_Click");

                // Both dialogs are edited after their sets, so the values asserted after a2connect
                // can only come from rereading the node.
                latch.latch2.Text = "Off";
                debounce.debounce_Values[1].Text = "";
                Click(f, "a2connect_Click");
                Assert.Equal("On", config(f, 13));
                Assert.Equal("High", latch.latch2.Text);
                Assert.Equal("30", latch.duration2.Text);
                Assert.Equal("250", debounce.debounce_Values[1].Text);

                Click(f, "a2forcecheckin_Click");
                // Counter 1 in row 0 is positive after the report. Zeroing counter 1 clears only
                // row 0, and row 5 stays nonzero until both counters are zeroed.
                Assert.True(int.Parse(reported(f, "d2reportlist", 0)) > 0);
                Click(f, "zeroCounter1ToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, "d2reportlist", 0));
                Assert.NotEqual("0", reported(f, "d2reportlist", 5));
                Click(f, "zeroBothCountersToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, "d2reportlist", 5));
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void TurbineWritesItsKFactorAndZeroesItsVolume()
        {
            using (new StandIn("sentinel turbine"))
            {
                frmSentinel f = open("Sentinel Turbine");
                SetText(f, "kfactor", "2.5");
                Click(f, "setkfactor_Click");
                // The box is cleared before the reread, which then shows the K-factor with three
                // decimals, "2.500".
                SetText(f, "kfactor", "");
                Click(f, "a2connect_Click");
                Assert.Equal("2.500", Reflect.Get<TextBox>(f, "kfactor").Text);

                Click(f, "a2forcecheckin_Click");
                // The report shows the same K-factor without padding, "2.5".
                Assert.Equal("2.5", reported(f, "turbinereportlist", 3));
                Assert.NotEqual("0", reported(f, "turbinereportlist", 0));
                // the confirmation box is answered Yes
                StandIn.Answer(null, DialogResult.Yes);
                Click(f, "zeroVolumeToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, "turbinereportlist", 0));
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void SetsTheCorporateIdOrTheEncryptionKey()
        {
            using (new StandIn("sentinel analog"))
            {
                frmSentinel f = open("Sentinel Analog");
                // Passes the reread handler and the config row 7 reader, so the corporate ID or
                // key can be checked after it is set.
                StandIn.CorporateIdOrKey(f, "a2connect_Click", () => config(f, 7));
            }
        }

        [Fact]
        public void AnalogDialogsCalibrateZeroAndSetGravityAndAdaptiveReporting()
        {
            using (new StandIn("sentinel analog"))
            {
                frmSentinel f = open("Sentinel Analog");
                frmSentinel_analog_cal cal = StandIn.Window<frmSentinel_analog_cal>(f, "analogSensorCalibrationToolStripMenuItem_Click");
                Click(cal, "sensorpower_Click");
                Assert.Equal("Turn OFF", cal.sensorpower.Text);
                Click(cal, "calLow_Click");
                System.Threading.Thread.Sleep(50);
                Click(cal, "calHigh_Click");
                Assert.Equal("Success", Reflect.Get<Label>(cal, "status").Text);
                Assert.NotEqual("", Reflect.Get<Label>(cal, "calLowValue").Text);
                Assert.Contains(" / ", Reflect.Get<Label>(cal, "calScaleOffset").Text);

                frmSentinel_analog_zero zero = StandIn.Window<frmSentinel_analog_zero>(f, "analogSensorZeroToolStripMenuItem_Click");
                Assert.Equal("0", Reflect.Get<Label>(zero, "zeroValue").Text);
                Click(zero, "zeroSensor_Click");
                // Zeroing the sensor changes the zero from "0".
                Assert.NotEqual("0", Reflect.Get<Label>(zero, "zeroValue").Text);
                SetText(zero, "deadband", "4");
                Click(zero, "setDeadband_Click");
                // The box is cleared and updateForm rereads the device, so "4" can only come from
                // setDeadband.
                SetText(zero, "deadband", "");
                zero.updateForm();
                Assert.Equal("4", Reflect.Get<TextBox>(zero, "deadband").Text);

                frmSentinel_specGravity gravity = StandIn.Window<frmSentinel_specGravity>(f, "specificGravityToolStripMenuItem_Click");
                gravity.specGravbox.Text = "0.85";
                Click(gravity, "setSpecGrav_Click");
                gravity.specGravbox.Text = "3";
                Assert.False(gravity.setSpecificGravity());

                frmSentinel_fastpoll fastpoll = StandIn.Window<frmSentinel_fastpoll>(f, "editAdaptiveReportingSettingsToolStripMenuItem_Click");
                // The dialog is set through its own methods, and index 2 is the register used for
                // the threshold trigger.
                fastpoll.setMode("Threshold");
                fastpoll.setCheckedIndex(2);
                fastpoll.changethreshold.Text = "1.5";
                fastpoll.fpollduration.Text = "60";
                Click(fastpoll, "setTrigger_Click");

                // The mode is changed to Off locally, so reading "Threshold" after a2connect
                // proves the window reread the node; row 21 then shows "Enabled".
                fastpoll.setMode("Off");
                Click(f, "a2connect_Click");
                Assert.Equal("Enabled", config(f, 21));
                Assert.Equal("Threshold", fastpoll.getMode());
                Assert.Equal(2, fastpoll.getCheckedIndex());
                Assert.Equal("0.850", gravity.specGravbox.Text);
            }
        }

        [Fact]
        public void ManualSensorPowerTurnsTheSensorOnAndTheFormReadsOnAfterwards()
        {
            using (new StandIn("sentinel analog"))
            {
                frmSentinel f = open("Sentinel Analog");
                // The callback is registered before the menu click because the sensor power window
                // opens during that click. The callback turns power on, checks the label, and
                // closes the window so the click can return.
                StandIn.WhenShown<frmSensorPower>(power =>
                {
                    Click(power, "sensorpower_Click");
                    Assert.Equal("Sensor power is ON", Reflect.Get<Label>(power, "lblState").Text);
                    power.Close();
                });
                Click(f, "manualSensorPowerControlToolStripMenuItem_Click");
                Click(f, "a2connect_Click");
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void ParserTakesCheckinSecondsWithTheirSAndShowsPvForAnUnknownAlarmSource()
        {
            // A HART form with no port, so StringParser only sees the lines given here.
            frmSentinel f = new frmSentinel(null, frmSentinel.SentinelType.HART);
            f.curCommand = SerialCommand.CHECKIN_INTERVAL;
            // A reply with an "S" after the number, "15S seconds", is still shown as "15 seconds"
            // in row 12.
            Reflect.Call(f, "StringParser", "Checkin Interval set to 15S seconds\r\n");
            Assert.Equal("15 seconds", config(f, 12));
            f.curCommand = SerialCommand.HART_SHOW;
            // An alarm source of 7 shows as "PV", and the parser sets curCommand back to NONE
            // after this line.
            Reflect.Call(f, "StringParser", "Alarm Source = 7\r\n");
            Assert.Equal("PV", config(f, 23));
            Assert.Equal(SerialCommand.NONE, f.curCommand);
            f.Dispose();
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            string file = Path.GetTempFileName();
            using (new StandIn("sentinel analog"))
            {
                frmSentinel f = open("Sentinel Analog");
                SetText(f, "modbusidbox", "12");
                Click(f, "setmodbusidBtn_Click");
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                Assert.Contains("type=\"SENTINEL_ANALOG\"", File.ReadAllText(file));

                SetText(f, "modbusidbox", "30");
                Click(f, "setmodbusidBtn_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                // After the load the reread shows 12, the value from the file, rather than the 30
                // written just before.
                Click(f, "a2connect_Click");
                Assert.Equal("12", config(f, 1));
            }

            // offline: no device, the boxes are edited, saved and loaded; another type's file is refused
            frmSentinel offline = new frmSentinel(null, frmSentinel.SentinelType.ANALOG_4_20mA);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Reflect.Get<TextBox>(offline, "a2comStatus").Text);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("12", Reflect.Get<TextBox>(offline, "modbusidbox").Text);
            SetText(offline, "modbusidbox", "44");
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            offline.Close();

            frmSentinel digital = new frmSentinel(null, frmSentinel.SentinelType.DIGITAL);
            // The file was saved with type SENTINEL_ANALOG, so importing it into a digital form
            // returns false.
            Assert.False(digital.importSettings(file, 12, new ProgressBar(), true));
            digital.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void DebugTerminalShowsTheTraffic()
        {
            using (new StandIn("sentinel digital"))
            {
                StandIn.DebugTerminal<frmDebug>(open("Sentinel Digital"), "Device Name: SENTINEL DIGITAL");
            }
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            StandIn.UpdatesThroughNodeLoad("sentinel digital", () => open("Sentinel Digital"), "sentinel_digital_r0.80.fwi", "Fenletec Sentinel module r0.80", f => Assert.Equal("0.80", config(f, 4)));
        }

        [Fact]
        public void BootloaderUpdatesThroughTheNodeFileManager()
        {
            // The banner text ends with a NUL byte and is placed after 300 zero bytes in the
            // image.
            byte[] banner = System.Text.Encoding.ASCII.GetBytes("Fenletec Bootloader module r3.0\0");
            string image = Path.Combine(frmMain.FirmwareDir, "sentinel_bootloader_r3.0.fwi");
            // The image is written into frmMain.FirmwareDir, and the finally block deletes it even
            // when an assertion fails.
            File.WriteAllBytes(image, new byte[300].Concat(banner).ToArray());
            try
            {
                using (new StandIn("sentinel hart"))
                {
                    frmSentinel f = open("Sentinel HART");
                    // Registered before blUpdateAvailable_Click, because the file manager opens
                    // during that click; the callback uploads, checks the status, and closes the
                    // window.
                    StandIn.WhenShown<frmNodeFileManager>(nfm =>
                    {
                        Click(nfm, "btnUpload_Click");
                        Assert.Equal("Bootloader upgraded", Reflect.Get<Label>(nfm, "statuslabel").Text);
                        nfm.Close();
                    });
                    Click(f, "blUpdateAvailable_Click");
                    // After the upgrade the form holds bootloader version 3, matching the r3.0 in
                    // the image name.
                    Assert.Equal(3, Reflect.Get<int>(f, "bootloader_version"));
                    Assert.Equal("Success", status(f));
                }
            }
            finally
            {
                File.Delete(image);
            }
        }
    }
}
