using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmA2Tests
    {
        /// <summary>
        /// Row numbers are fixed by the list's layout; the asserts below show row 1 holding the
        /// Modbus ID, row 2 the node name and row 14 the sensor on time.
        /// </summary>
        static string config(frmA2 f, int row)
        {
            return Reflect.Get<ListView>(f, "a2configlist").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// The list name picks between the plain report list and the cathodic one, which keep their
        /// values in the same column.
        /// </summary>
        static string reported(frmA2 f, string list, int row)
        {
            return Reflect.Get<ListView>(f, list).Items[row].SubItems[2].Text;
        }

        static string status(frmA2 f)
        {
            return Reflect.Get<ToolStripStatusLabel>(f, "a2statuslabel").Text;
        }

        // opens the form from the main window and waits for the read of all settings that its Shown event starts
        static frmA2 open(string product = "A2 Analog")
        {
            // The read counts as finished once row 5 no longer shows "Unknown" and the connect
            // button is enabled again; WaitFor pumps messages for up to 20 seconds and fails the
            // fact if that never happens.
            return StandIn.OpenFromMain<frmA2>(product, f => config(f, 5) != "Unknown" && Reflect.Get<Button>(f, "a2connect").Enabled);
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            using (new StandIn("a2"))
            {
                frmA2 f = open();
                Assert.Equal("A2 Analog", f.Text);
                // The port name is StandIn.Port, which main selected in its port list before
                // opening the form.
                Assert.Equal("COM9 Open", Reflect.Get<TextBox>(f, "a2comStatus").Text);
                Assert.Equal("A2 ANLG", config(f, 0));
                Assert.Equal("1", config(f, 1));
                Assert.Equal("not set", config(f, 2));
                Assert.Equal("Connected -62dBm", config(f, 3));
                Assert.Equal("0.90", config(f, 4));
                Assert.Equal("2.60", config(f, 5));
                Assert.Equal("0", config(f, 7));
                Assert.Equal("0", config(f, 8));
                Assert.Equal("Long Range", config(f, 11));
                Assert.Equal("1 minute", config(f, 12));
                Assert.Equal("Off", config(f, 13));
                Assert.Equal("2", config(f, 14));
                Assert.Equal("None", config(f, 15));
                Assert.Equal("Disabled", config(f, 21));
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void PotentiometerAndCathodicVariantsOpenTheirOwnBoxes()
        {
            using (new StandIn("a2pot"))
            {
                frmA2 f = open("A2 - Potentiometer");
                Assert.Equal("A2 POT", config(f, 0));
                Assert.Equal("Pot. Reading (0-10000)", Reflect.Get<ListView>(f, "reportlist").Items[8].SubItems[1].Text);
            }
            using (new StandIn("a2cathodic"))
            {
                frmA2 f = open("A2 Cathodic");
                Assert.Equal("CATHODIC", config(f, 0));
                Assert.True(Reflect.Get<GroupBox>(f, "a2settingsbox_cathodic").Visible);
                Assert.Equal("0.001", Reflect.Get<TextBox>(f, "shuntbox").Text);
                // The cathodic panel has its own Modbus ID box (modbusidbox2); after a report, a
                // fresh read must return both the new shunt value 0.002 and the new ID 9.
                SetText(f, "shuntbox", "0.002");
                Click(f, "setshunt_Click");
                SetText(f, "modbusidbox2", "9");
                Click(f, "setmodbusid_Click");
                Click(f, "a2forcecheckin_Click");
                Assert.Equal("12.5", reported(f, "cathodicreportlist", 7));
                Assert.Equal("12.5", reported(f, "cathodicreportlist", 9));
                Click(f, "a2connect_Click");
                Assert.Equal("0.002", Reflect.Get<TextBox>(f, "shuntbox").Text);
                Assert.Equal("9", config(f, 1));
            }
        }

        [Fact]
        public void ReportShowsTheSensorValuesAndZeroingClearsTheCounter()
        {
            using (new StandIn("a2"))
            {
                frmA2 f = open();
                Click(f, "a2forcecheckin_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("12000", reported(f, "reportlist", 5));
                Assert.Equal("2000", reported(f, "reportlist", 8));
                Assert.Equal("3650", reported(f, "reportlist", 18));
                // Row 3 is checked only against a lower bound, then must read exactly 0 once the
                // zero-counter menu item has run.
                Assert.True(int.Parse(reported(f, "reportlist", 3)) >= 500);
                Click(f, "zeroCounterToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, "reportlist", 3));

                // a second click while a report runs cancels it
                f.curCommand = SerialCommand.CHECKIN;
                Click(f, "a2forcecheckin_Click");
                Assert.Equal(SerialCommand.ABORT, f.curCommand);
                Assert.Equal("Cancelled running report", status(f));
            }
        }

        [Fact]
        public void WritesEachSettingAndReadsItBack()
        {
            using (new StandIn("a2"))
            {
                frmA2 f = open();
                // Scale type index 1 reads back as "4-20mA" in row 15, and index 2 as "1-5V" in
                // row 18; each scale's low and high follow in the next rows.
                f.scaletypeboxA.SelectedIndex = 1;
                f.scalelowboxA.Text = "0";
                f.scalehighboxA.Text = "100";
                Click(f, "setscalevaluesA_Click");
                f.scaletypeboxB.SelectedIndex = 2;
                f.scalelowboxB.Text = "-5";
                f.scalehighboxB.Text = "5";
                Click(f, "setscalevaluesB_Click");
                SetText(f, "statechangebox", "On");
                Click(f, "setstatechange_Click");
                SetText(f, "modbusidbox", "7");
                Click(f, "setmodbusid_Click");
                // The name goes in with a space and comes back as "tank_4", with an underscore in
                // its place.
                SetText(f, "nodenamebox", "tank 4");
                Click(f, "setnodename_Click");
                SetText(f, "sensoronbox", "5");
                Click(f, "setsensorontime_Click");
                SetText(f, "checkinbox", "10 minutes");
                Click(f, "setcheckininterval_Click");
                SetText(f, "radionetworkbox", "3");
                SetText(f, "radiogroupbox", "12");
                Click(f, "setradio_Click");
                SetText(f, "radiorangebox", "Short Range");
                Click(f, "setradiorange_Click");
                Reflect.Get<CheckBox>(f, "chkbxAlarmAHi").Checked = true;
                SetText(f, "alarmAHiVal", "80");
                Click(f, "btnSetAlarmSettings_Click");
                Assert.Equal("Success", status(f));

                Click(f, "a2connect_Click");
                Assert.Equal("7", config(f, 1));
                // Every setting written above must survive a full reread, so each one is checked
                // against the list row it lands in.
                Assert.Equal("tank_4", config(f, 2));
                Assert.Equal("3", config(f, 8));
                Assert.Equal("12", config(f, 9));
                Assert.Equal("Short Range", config(f, 11));
                Assert.Equal("10 minutes", config(f, 12));
                Assert.Equal("On", config(f, 13));
                Assert.Equal("5", config(f, 14));
                Assert.Equal("4-20mA", config(f, 15));
                Assert.Equal("100", config(f, 17));
                Assert.Equal("1-5V", config(f, 18));
                Assert.Equal("-5", config(f, 19));
                Assert.Equal("80", config(f, 21));
                Assert.Equal("Disabled", config(f, 22));

                // always on: the wait time 65535 reads back as always on
                Reflect.Get<CheckBox>(f, "alwaysonsensor").Checked = true;
                Click(f, "setsensorontime_Click");
                Assert.Equal("Always On", config(f, 14));

                // the report scales the 12 mA loop A over 0..100
                Click(f, "a2forcecheckin_Click");
                Assert.Equal("50", reported(f, "reportlist", 11));
            }
        }

        /// <summary>
        /// Each invalid value is stopped with a status message before anything is sent: ID 241 is
        /// over 240, the name has eleven characters, the on time 121 is too long, and a scale low
        /// of 40000 is refused.
        /// </summary>
        [Fact]
        public void InvalidValuesAreNotSent()
        {
            using (new StandIn("a2"))
            {
                frmA2 f = open();
                SetText(f, "modbusidbox", "241");
                Click(f, "setmodbusid_Click");
                Assert.Equal("Invalid Modbus ID: Valid IDs are 1 to 240", status(f));
                SetText(f, "nodenamebox", "elevenchars");
                Click(f, "setnodename_Click");
                Assert.StartsWith("Invalid Node Name", status(f));
                SetText(f, "sensoronbox", "121");
                Click(f, "setsensorontime_Click");
                Assert.StartsWith("Invalid sensor on time", status(f));
                f.scaletypeboxA.SelectedIndex = 1;
                f.scalelowboxA.Text = "40000";
                Click(f, "setscalevaluesA_Click");
                Assert.StartsWith("Invalid scale values", status(f));
                // The reread still shows the defaults (ID 1, on time 2), which proves that none of
                // the invalid values reached the device.
                Click(f, "a2connect_Click");
                Assert.Equal("1", config(f, 1));
                Assert.Equal("2", config(f, 14));
            }
        }

        [Fact]
        public void SetsTheCorporateIdOrTheEncryptionKey()
        {
            using (new StandIn("a2"))
            {
                frmA2 f = open();
                // Row 7 must show the corporate ID 321 after it is set, and "<Encrypted>" once a
                // key is set with encryption turned on.
                StandIn.CorporateIdOrKey(f, "a2connect_Click", () => config(f, 7), "321");
            }
        }

        [Fact]
        public void CalibrationZeroLatchDebounceAndSensorPowerDialogsWriteTheDevice()
        {
            using (new StandIn("a2"))
            {
                frmA2 f = open();
                // Window opens each dialog from the form's menu and expects exactly one window of
                // that type, so each dialog stays open while the next one opens.
                frmA2_analog_cal cal = StandIn.Window<frmA2_analog_cal>(f, "analogSensorCalibrationToolStripMenuItem_Click");
                Click(cal, "sensorpower_Click");
                Assert.Equal("Turn OFF", cal.sensorpower.Text);
                SetText(cal, "lowvalue", "4");
                Click(cal, "calLow_Click");
                Assert.Equal("Uncalibrated Low Reading: 4.02 mA", cal.lbluncallowval.Text);
                SetText(cal, "highvalue", "20");
                Click(cal, "calHigh_Click");
                Assert.Equal("Gain Factor: 1.02041", cal.lblgainfactor.Text);
                Click(cal, "calReset_Click");
                Assert.Equal("Gain Factor: 1", cal.lblgainfactor.Text);
                Click(cal, "sensorpower_Click");
                Assert.Equal("Turn ON", cal.sensorpower.Text);

                frmA2_analog_zero zero = StandIn.Window<frmA2_analog_zero>(f, "analogSensorZeroToolStripMenuItem_Click");
                Click(zero, "zero_Click");
                Assert.Equal("Offset: 12", Reflect.Get<Label>(zero, "lbloffset").Text);
                Click(zero, "reset_Click");
                Assert.Equal("Offset: 0", Reflect.Get<Label>(zero, "lbloffset").Text);

                frmA2_statelatch latch = StandIn.Window<frmA2_statelatch>(f, "stateChangeLatchSettingsToolStripMenuItem_Click");
                Reflect.Get<CheckBox>(latch, "latch1").Checked = true;
                SetText(latch, "time1", "30");
                SetText(latch, "delay1", "2");
                Click(latch, "setLatch_Click");
                Assert.Equal("Success", Reflect.Get<Label>(latch, "status").Text);

                frmA2_debounce debounce = StandIn.Window<frmA2_debounce>(f, "digitalInputDebounceToolStripMenuItem_Click");
                debounce.debounce_Values[0].Text = "25";
                Click(debounce, "setDebounce_Click");
                Assert.Equal("Success", Reflect.Get<Label>(debounce, "status").Text);

                // With the latch and debounce windows still open, their boxes are cleared first;
                // the reread must then fill them again from the device with latch on, 30 and 25.
                Reflect.Get<CheckBox>(latch, "latch1").Checked = false;
                debounce.debounce_Values[0].Text = "";
                Click(f, "a2connect_Click");
                Assert.True(Reflect.Get<CheckBox>(latch, "latch1").Checked);
                Assert.Equal("30", Reflect.Get<TextBox>(latch, "time1").Text);
                Assert.Equal("25", debounce.debounce_Values[0].Text);

                // manual sensor power on the form's own port, its reader stopped meanwhile
                StandIn.WhenShown<frmSensorPower>(power =>
                {
                    Click(power, "sensorpower_Click");
                    Assert.Equal("Sensor power is ON", Reflect.Get<Label>(power, "lblState").Text);
                    Click(power, "sensorpower_Click");
                    power.Close();
                });
                // The power dialog is modal and blocks inside this click, so WhenShown arms a
                // timer beforehand; the timer fires in the dialog's message loop, toggles the
                // power on and off, and closes the dialog.
                Click(f, "manualSensorPowerControlToolStripMenuItem_Click");
                Click(f, "a2connect_Click");
                // A successful reread after the dialog closes shows that the form's own reader on
                // the port works again.
                Assert.Equal("Success", status(f));
            }
        }

        /// <summary>
        /// The boxes follow the order of the alarm checkboxes in checkAlarms and of config rows 21
        /// to 24.
        /// </summary>
        static readonly string[] alarmValues = { "alarmAHiVal", "alarmALoVal", "alarmBHiVal", "alarmBLoVal" };

        static void checkAlarms(frmA2 f, bool on)
        {
            foreach (string box in new[] { "chkbxAlarmAHi", "chkbxAlarmALo", "chkbxAlarmBHi", "chkbxAlarmBLo" })
                Reflect.Get<CheckBox>(f, box).Checked = on;
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXml()
        {
            // A single temporary file is saved, loaded, edited offline, loaded by another variant,
            // and finally deleted.
            string file = Path.GetTempFileName();
            string[] alarms = { "80", "10", "40", "-40" };
            using (new StandIn("a2"))
            {
                frmA2 f = open();
                SetText(f, "modbusidbox", "12");
                Click(f, "setmodbusid_Click");
                checkAlarms(f, true);
                for (int i = 0; i < 4; i++)
                    SetText(f, alarmValues[i], alarms[i]);
                Click(f, "btnSetAlarmSettings_Click");
                StandIn.SettingsDialog(f, "saveSettingsToFileToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));

                // The device and the form are changed after the save (ID 30, alarms off) so that
                // the load has something to undo.
                SetText(f, "modbusidbox", "30");
                Click(f, "setmodbusid_Click");
                checkAlarms(f, false);
                Click(f, "btnSetAlarmSettings_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                // The load sets the alarm checkboxes again, which must enable their value boxes
                // again before the reread.
                Assert.All(alarmValues, box => Assert.True(Reflect.Get<TextBox>(f, box).Enabled));
                Click(f, "a2connect_Click");
                Assert.Equal("12", config(f, 1));
                // Rows 21 to 24 must come back as the four saved alarm values, in the same order
                // as alarmValues.
                Assert.Equal(alarms, Enumerable.Range(21, 4).Select(row => config(f, row)));
            }

            // offline: no device, the boxes are edited, saved and loaded
            frmA2 offline = new frmA2(null, 0, frmA2.A2Type.ANALOG);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Reflect.Get<TextBox>(offline, "a2comStatus").Text);
            Assert.True(Reflect.Get<TextBox>(offline, "modbusidbox").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("12", Reflect.Get<TextBox>(offline, "modbusidbox").Text);
            Assert.Equal("80", Reflect.Get<TextBox>(offline, "alarmAHiVal").Text);
            Assert.All(alarmValues, box => Assert.True(Reflect.Get<TextBox>(offline, box).Enabled));
            SetText(offline, "modbusidbox", "44");
            StandIn.SettingsDialog(offline, "saveSettingsToFileToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            offline.Close();

            // a file of another A2 variant is refused
            frmA2 cathodic = new frmA2(null, 0, frmA2.A2Type.CATHODIC);
            // The file was saved by the analog variant, so the cathodic form's import must return
            // false.
            Assert.False(cathodic.importSettings(file, 100, new ProgressBar(), true));
            cathodic.Dispose();
            File.Delete(file);
        }

        [Fact]
        public void DebugTerminalShowsTheTraffic()
        {
            using (new StandIn("a2"))
            {
                // The terminal shows the traffic of the opening read, which already contains the
                // device's name line.
                StandIn.DebugTerminal<frmDebug>(open(), "Device Name: SENSOR2");
            }
        }

        [Fact]
        public void MainboardRadioAndBootloaderFirmwareUpdate()
        {
            // images whose banner names their version, as the loaded firmware prints it
            string main = StandIn.FirmwareImage("sensor2_r0.95.fwi", "Fenletec A2 module r0.95");
            string radio = StandIn.FirmwareImage("spiNode_sleep_300mw_r2.70.fwi", "Fenletec Radio module r2.70");
            string boot = StandIn.FirmwareImage("node_bootloader_r3.0.fwi", "Fenletec Bootloader module r3.0");
            try
            {
                using (new StandIn("a2"))
                {
                    frmA2 f = open();
                    Assert.True(Reflect.Get<ToolStripItem>(f, "updateAvailable").Visible);
                    Assert.True(Reflect.Get<ToolStripItem>(f, "radioupdateAvailable").Visible);
                    // After the mainboard load, row 4 must show the banner's version and the offer
                    // must disappear.
                    StandIn.NodeLoad<frmNodeLoad>(f, "updateAvailable_Click");
                    Assert.Equal("0.95", config(f, 4));
                    Assert.False(Reflect.Get<ToolStripItem>(f, "updateAvailable").Visible);

                    StandIn.WhenShown<frmRadioLoad>(load =>
                    {
                        Click(load, "btnstartNodeLoad_Click");
                        load.Close();
                    });
                    Click(f, "radioupdateAvailable_Click");
                    Assert.Equal("2.70", config(f, 5));

                    // the bootloader goes through the node's flash file system
                    StandIn.WhenShown<frmNodeFileManager>(nfm =>
                    {
                        Click(nfm, "btnUpload_Click");
                        Assert.Equal("Bootloader upgraded", Reflect.Get<Label>(nfm, "statuslabel").Text);
                        nfm.Hide();
                    });
                    // The bootloader update opens the node file manager rather than the serial
                    // loader, and the version afterwards must be 3.
                    Click(f, "bootloaderUpdateAvailable_Click");
                    Assert.Equal(3, f.bootloader_version);
                }
            }
            finally
            {
                // The images are deleted in finally, even when an assert fails, so later facts
                // don't find them in the Firmware folder.
                File.Delete(main);
                File.Delete(radio);
                File.Delete(boot);
            }
        }
    }
}
