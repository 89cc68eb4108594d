/*
 * Tests the Pressure Scout window. Most tests open a StandIn scope named "pressurescout", open the
 * window from the main window, click private handlers through Click, and read controls through
 * Text and Reflect.Get. open returns only once the read started by the Shown event has finished.
 * The settings tests then follow a fixed order: edit the boxes, apply, clear some of them,
 * refresh, and compare, so a matching value must have come back from the device. Other tests build
 * the form with a null string and no port, either switching it to offline mode or feeding single
 * lines to its private StringParser after setting curCommand to the command the line answers.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmPressureScoutTests
    {
        static string config(frmPressureScout f, int row)
        {
            // Column 1 of a2configlist holds the value, at a row fixed by the window; rows 0 to 3
            // are checked together in the first test.
            return Reflect.Get<ListView>(f, "a2configlist").Items[row].SubItems[1].Text;
        }

        static string reported(frmPressureScout f, int row)
        {
            // Column 2 of a2registerlist holds the reported value of each register row.
            return Reflect.Get<ListView>(f, "a2registerlist").Items[row].SubItems[2].Text;
        }

        static string status(object form)
        {
            // Reads the status strip label named "statuslabel" from any form passed in.
            return Reflect.Get<ToolStripStatusLabel>(form, "statuslabel").Text;
        }

        // opens the form from the main window and waits for the read of all settings that its Shown event starts
        static frmPressureScout open()
        {
            // All three conditions must hold: row 3 no longer "Unknown", alarmLoVal showing
            // "Disabled", and curCommand back at NONE. A read that is only partly done is
            // therefore not taken as finished.
            return StandIn.OpenFromMain<frmPressureScout>("Pressure Scout", f => config(f, 3) != "Unknown" && Text(f, "alarmLoVal") == "Disabled" && f.curCommand == SerialCommand.NONE);
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                Assert.Equal("Pressure Scout", f.Text);
                Assert.Equal("COM9 Open", Text(f, "a2comStatus"));
                // The first four config rows are compared as one sequence, so a wrong value or a
                // wrong order fails the test.
                Assert.Equal(new[] { "Pressure Scout", "0.90", "2.60", "0x00A1B2C4" }, Enumerable.Range(0, 4).Select(i => config(f, i)));
                Assert.Equal("1", Text(f, "modbusidbox"));
                Assert.Equal("1 minute", Text(f, "checkinbox"));
                Assert.Equal("0", Text(f, "cbRadioNetwork"));
                Assert.Equal("PSI", Text(f, "scalingType"));
                Assert.Equal("Disabled", Text(f, "txtScaleLow"));
                Assert.Equal("Connected -62dBm", Reflect.Get<ToolStripMenuItem>(f, "radioStateMenuItem").Text);
            }
        }

        [Fact]
        public void RadioStateIsPolledAgainAfterACheckin()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                Click(f, "btnUpdateRegisters_Click");
                ToolStripMenuItem radio = Reflect.Get<ToolStripMenuItem>(f, "radioStateMenuItem");
                // The text is reset to "Unknown" by hand, so the wait can only pass if a new radio
                // poll after the check-in writes the state again.
                radio.Text = "Unknown";
                StandIn.WaitFor(() => radio.Text == "Connected -62dBm");
            }
        }

        [Fact]
        public void AppliesChangedSettingsAndReadsThemBack()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                SetText(f, "modbusidbox", "7");
                SetText(f, "nodenamebox", "well3");
                SetText(f, "checkinbox", "5 minutes");
                SetText(f, "cbRadioNetwork", "3");
                SetText(f, "cbRadioGroup", "5");
                SetText(f, "cryptoKey", "123");
                SetText(f, "scalingType", "Custom");
                SetText(f, "txtScaleLow", "0");
                SetText(f, "txtScaleHigh", "200");
                SetText(f, "txtScaleOffset", "1");
                Reflect.Get<CheckBox>(f, "chkbxAlarmHi").Checked = true;
                SetText(f, "alarmHiVal", "80");
                SetText(f, "samplebox", "15 seconds");
                // A single apply sends every box edited above.
                Click(f, "btnApplyAllSettings_Click");

                // Two boxes are cleared before the refresh, so the matching values on the
                // following lines can only come from the device.
                SetText(f, "modbusidbox", "");
                SetText(f, "txtScaleHigh", "");
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("7", Text(f, "modbusidbox"));
                Assert.Equal("well3", Text(f, "nodenamebox"));
                Assert.Equal("5 minutes", Text(f, "checkinbox"));
                Assert.Equal("3", Text(f, "cbRadioNetwork"));
                Assert.Equal("5", Text(f, "cbRadioGroup"));
                Assert.Equal("123", Text(f, "cryptoKey"));
                Assert.Equal("Custom", Text(f, "scalingType"));
                Assert.Equal("200", Text(f, "txtScaleHigh"));
                Assert.Equal("1", Text(f, "txtScaleOffset"));
                Assert.Equal("80", Text(f, "alarmHiVal"));
                Assert.Equal("15 seconds", Text(f, "samplebox"));
                // The low alarm was never enabled, so it still reads "Disabled" after the apply.
                Assert.Equal("Disabled", Text(f, "alarmLoVal"));
            }
        }

        [Fact]
        public void ReportShowsTheSensorValues()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                Click(f, "btnUpdateRegisters_Click");
                Assert.Equal("100", reported(f, 6));
                Assert.Equal("3600", reported(f, 13));
                // Row 8 must parse as a float between 0 and 100, and row 9 must show the same
                // text.
                Assert.InRange(float.Parse(reported(f, 8)), 0, 100);
                Assert.Equal(reported(f, 8), reported(f, 9));
                // After the report the button shows its normal caption again.
                Assert.Equal("Update Reported Sensor Values", Text(f, "btnUpdateRegisters"));
            }
        }

        [Fact]
        public void ZeroCalibrationAndSpecificGravityDialogsWriteTheDevice()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                frmPressureScout_zero zero = StandIn.Window<frmPressureScout_zero>(f, "analogSensorZeroToolStripMenuItem_Click");
                Assert.Equal("0", Text(zero, "zeroValue"));
                Click(zero, "zeroSensor_Click");
                Assert.Equal("Success", Text(zero, "status"));
                SetText(zero, "deadband", "4");
                Click(zero, "setDeadband_Click");
                // The deadband box is cleared and updateForm reads the device again, so "4" can
                // only come from the earlier setDeadband.
                SetText(zero, "deadband", "");
                zero.updateForm();
                // Zeroing moved the stored zero away from "0", and the reset at the end brings it
                // back.
                Assert.NotEqual("0", Text(zero, "zeroValue"));
                Assert.Equal("4", Text(zero, "deadband"));
                Click(zero, "zeroReset_Click");
                Assert.Equal("0", Text(zero, "zeroValue"));

                frmPressureScout_cal cal = StandIn.Window<frmPressureScout_cal>(f, "sensorCalibrationToolStripMenuItem_Click");
                Click(cal, "sensorpower_Click");
                Assert.Equal("Turn OFF", cal.sensorpower.Text);
                Click(cal, "calLow_Click");
                System.Threading.Thread.Sleep(1000);
                Click(cal, "calHigh_Click");
                Assert.Equal("Success", Text(cal, "status"));
                Assert.NotEqual("", Text(cal, "calLowValue"));
                Assert.Contains(" / ", Text(cal, "calScaleOffset"));
                Click(cal, "sensorpower_Click");
                Assert.Equal("Turn ON", cal.sensorpower.Text);
                // TrimEnd removes trailing line breaks, so the last message in the debug terminal
                // can be matched with EndsWith.
                Assert.EndsWith("CHECKINS HAVE BEEN ENABLED", Reflect.Get<frmDebug>(f, "debug").debugterminal.Text.TrimEnd());

                frmPressureScout_specGravity gravity = StandIn.Window<frmPressureScout_specGravity>(f, "specificGravityToolStripMenuItem_Click");
                Assert.Equal("1.000", gravity.specGravbox.Text);
                gravity.specGravbox.Text = "0.85";
                Click(gravity, "setSpecGrav_Click");
                // "3" is refused: setSpecificGravity returns false. Reopening from the menu shows
                // "0.850", the last accepted value written with three decimals.
                gravity.specGravbox.Text = "3";
                Assert.False(gravity.setSpecificGravity());
                Click(f, "specificGravityToolStripMenuItem_Click");
                Assert.Equal("0.850", gravity.specGravbox.Text);
            }
        }

        [Fact]
        public void RadioStatsWindowOpensAgainAfterApplyAndCancel()
        {
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                frmRadioStatsConfig stats = StandIn.Window<frmRadioStatsConfig>(f, "radioStatsToolStripMenuItem_Click");
                // The window fills its values from the device after it opens, so the test waits
                // for the interval to read "6".
                StandIn.WaitFor(() => stats.tbRadioStatsInterval.Text == "6");
                stats.chkRadioStatsEnable.Checked = true;
                stats.tbRadioStatsInterval.Text = "12";
                Click(stats, "btnApply_Click");
                // Apply hides the window rather than closing it, so the same instance comes back
                // from the menu later.
                Assert.False(stats.Visible);

                // The box is unchecked by hand before the window is reopened, so the wait only
                // passes if the window rereads the enable flag from the device.
                stats.chkRadioStatsEnable.Checked = false;
                Click(f, "radioStatsToolStripMenuItem_Click");
                StandIn.WaitFor(() => stats.chkRadioStatsEnable.Checked);
                Assert.Equal("12", stats.tbRadioStatsInterval.Text);
                Reflect.Get<Button>(stats, "btnCancel").PerformClick();
                Assert.False(stats.Visible);
                Click(f, "radioStatsToolStripMenuItem_Click");
                stats.Close();
                // After Close the window is neither disposed nor visible, so the menu can show the
                // same instance again.
                Assert.False(stats.IsDisposed || stats.Visible);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            // GetTempFileName creates the empty file that the save dialog then writes over.
            string file = Path.GetTempFileName();
            using (new StandIn("pressurescout"))
            {
                frmPressureScout f = open();
                SetText(f, "modbusidbox", "12");
                Click(f, "btnApplyAllSettings_Click");
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                // The saved XML marks its device type with a type attribute.
                Assert.Contains("type=\"PRESSURE_SCOUT\"", File.ReadAllText(file));

                SetText(f, "modbusidbox", "30");
                // The device gets 30 before the load, so reading "12" back proves the file's value
                // was written to the device.
                Click(f, "btnApplyAllSettings_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                SetText(f, "modbusidbox", "");
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("12", Text(f, "modbusidbox"));
            }

            // offline: no device, the boxes are edited, saved and loaded
            frmPressureScout offline = new frmPressureScout((string)null);
            offline.Show();
            // The offline button toggles the mode: the first click enables gbSettingsDevice
            // without a port, and the second click below returns to "No COM Port Open" with the
            // group disabled.
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Text(offline, "a2comStatus"));
            Assert.True(Reflect.Get<GroupBox>(offline, "gbSettingsDevice").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("12", Text(offline, "modbusidbox"));
            SetText(offline, "modbusidbox", "44");
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            Click(offline, "offlineButton_Click");
            Assert.Equal("No COM Port Open", Text(offline, "a2comStatus"));
            Assert.False(Reflect.Get<GroupBox>(offline, "gbSettingsDevice").Enabled);
            offline.Close();
            File.Delete(file);
        }

        [Fact]
        public void DebugTerminalShowsTheTraffic()
        {
            using (new StandIn("pressurescout"))
            {
                // Passes the opened form and the text the debug terminal is expected to show from
                // the traffic.
                StandIn.DebugTerminal<frmDebug>(open(), "Device Name: SENTINEL MINI");
            }
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            // The firmware image name and banner are passed in, and the last delegate checks that
            // config row 1 reads the new version "0.95" afterwards.
            StandIn.UpdatesThroughNodeLoad("pressurescout", open, "PressureScout_r0.95.fwi", "Fenletec Pressure Scout module r0.95", f => Assert.Equal("0.95", config(f, 1)));
        }

        [Fact]
        public void ParserReadsRadioStatsAfterSettingsAndTakesANetworkBelow16AsUnknown()
        {
            // Built with no port and never shown, so StringParser runs only on the lines the test
            // passes to it.
            frmPressureScout f = new frmPressureScout((string)null);
            frmRadioStatsConfig stats = Reflect.Get<frmRadioStatsConfig>(f, "radioStatsConfig");
            f.curCommand = SerialCommand.RADIO_STATS;
            // With curCommand set to RADIO_STATS, the line fills both the enable box and the
            // interval of the radio stats window held by this form.
            Reflect.Call(f, "StringParser", "STATS: Radio Stats Settings: 1 12\r\n");
            Assert.True(stats.chkRadioStatsEnable.Checked);
            Assert.Equal("12", stats.tbRadioStatsInterval.Text);

            f.curCommand = SerialCommand.RADIO_SHOW;
            Reflect.Call(f, "StringParser", "network = 3\r\n");
            // Network 3 is below 16, so the index is set to 0xFFFF.
            Assert.Equal(0xFFFFu, Reflect.Get<uint>(f, "currentNetworkIndex"));
            Reflect.Call(f, "StringParser", "network = 19\r\n");
            // Network 19 gives index 3, that is 19 − 16.
            Assert.Equal(3u, Reflect.Get<uint>(f, "currentNetworkIndex"));
            // The form was never shown or closed, so it is disposed by hand.
            f.Dispose();
        }
    }
}
