/*
 * Drives frmChemInjV2 and its dialogs (settings, wizard, gear-meter calibration and hourly log)
 * through private controls and click handlers. Each test runs in a using block of a StandIn built
 * with "cheminjv2", sometimes with a port or extra arguments, and checks what the forms show.
 * Unlike the first-version form, this one reads nothing until mbopenButton is pressed, so open()
 * does that and requires "Success". Writes are checked by clearing or changing the local value,
 * pressing mbconnect to read again, then asserting on mbconfiglist, reportlist or the dialog
 * boxes. Values typed with one decimal, such as POT 7.5, are stored and saved as tenths (75),
 * which the asserts on cic_data and the XML rely on.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmChemInjV2Tests
    {
        /// <summary>
        /// Passed to StandIn.OpenFromMain to pick this form; it differs from the first-version
        /// product only by its suffix.
        /// </summary>
        const string Product = "Chemical Injection Controller V2";

        /// <summary>
        /// Column 1 of an mbconfiglist row, looked up by the private field name at run time.
        /// </summary>
        static string config(frmChemInjV2 f, int row)
        {
            return Reflect.Get<ListView>(f, "mbconfiglist").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Column 2 of a reportlist row. How many rows the list has depends on the firmware, as the
        /// test before the XML test shows.
        /// </summary>
        static string reported(frmChemInjV2 f, int row)
        {
            return Reflect.Get<ListView>(f, "reportlist").Items[row].SubItems[2].Text;
        }

        static string status(frmChemInjV2 f)
        {
            return Get<ToolStripStatusLabel>(f, "mbstatuslabel").Text;
        }

        // opens the form from the main window and presses Open, which reads all settings
        static frmChemInjV2 open()
        {
            // OpenFromMain is called without a wait condition, because this form starts no read
            // when it is shown.
            frmChemInjV2 f = StandIn.OpenFromMain<frmChemInjV2>(Product);
            Click(f, "mbopenButton_Click");
            // Every test that uses open() therefore starts from a complete and successful read of
            // all settings.
            Assert.Equal("Success", status(f));
            return f;
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            using (new StandIn("cheminjv2"))
            {
                frmChemInjV2 f = open();
                Assert.Equal("COM9 Open", Get<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal("CIC/Stand Pipe", config(f, 0));
                Assert.Equal("1", config(f, 1));
                // A node that has no name shows "not set" in row 2.
                Assert.Equal("not set", config(f, 2));
                Assert.Equal("Connected -62dBm", config(f, 3));
                Assert.Equal("1.27", config(f, 4));
                Assert.Equal("2.60", config(f, 5));
                Assert.Equal("5", config(f, 10));
                Assert.Equal("Long Range", config(f, 11));
                Assert.Equal("1 minute", config(f, 12));
                Assert.Equal("Timed", Get<ComboBox>(f, "mode_o").Text);
                Assert.Equal("5", Get<TextBox>(f, "POT_o").Text);
                Assert.Equal("TIMED", reported(f, 0));
                Assert.Equal("12.5", reported(f, 17));
                Assert.Equal("9600", Get<ComboBox>(f, "baudbox").Text);
                // Hourly log window state is created with the main form and read from its field,
                // so its default radio button can be checked without opening it.
                Assert.True(Get<RadioButton>(Get<frmChemInjV2_hourly>(f, "hourlyVolume"), "volPumped").Checked);
                // The settings dialog also exists before it is shown, and the first read has
                // already filled it.
                frmChemInjV2Settings settings = Get<frmChemInjV2Settings>(f, "settings");
                Assert.Equal("30.000", settings.SCALE_high.Text);
                Assert.Equal("Stand Pipe", settings.typeSelect.Text);
            }
        }

        [Fact]
        public void ConnectsOverTcpAndReadsAllSettings()
        {
            // Port 0 makes the OS choose a free loopback port; the listener is stopped again so
            // that the port is free when the StandIn is built with it.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (new StandIn("cheminjv2", port))
            {
                frmChemInjV2 f = StandIn.OpenFromMain<frmChemInjV2>(Product);
                // Raises the check box's click as a user would, which toggles TCP mode and
                // relabels the address prompt.
                Reflect.Call(Get<CheckBox>(f, "TCPbox"), "OnClick", EventArgs.Empty);
                Assert.Equal("IP Addr:Port", Get<Label>(f, "mbcomSelect").Text);
                Get<ComboBox>(f, "mbcomList").Text = "127.0.0.1:" + port;
                Click(f, "mbopenButton_Click");
                Assert.Equal("Connected to 127.0.0.1:" + port, Get<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal("Success", status(f));
                Assert.Equal("CIC/Stand Pipe", config(f, 0));
                Assert.Equal("1 minute", config(f, 12));
                // A successful connect adds the address to the combo's list.
                Assert.Contains("127.0.0.1:" + port, Get<ComboBox>(f, "mbcomList").Items.Cast<string>());
                Click(f, "mbcloseButton_Click");
                Assert.Equal("Connection Closed", Get<TextBox>(f, "mbcomStatus").Text);
                // Clicking the box again turns TCP mode off, and the prompt goes back to COM
                // ports.
                Reflect.Call(Get<CheckBox>(f, "TCPbox"), "OnClick", EventArgs.Empty);
                Assert.Equal("COM Port:", Get<Label>(f, "mbcomSelect").Text);
            }
        }

        [Fact]
        public void WritesEachSettingAndReadsItBack()
        {
            using (new StandIn("cheminjv2"))
            {
                frmChemInjV2 f = open();
                // This form's combos are set by their text, not by index as in the first-version
                // tests.
                Get<TextBox>(f, "nodenamebox").Text = "pump_1";
                Click(f, "setnodename_Click");
                Get<TextBox>(f, "modbusidbox").Text = "7";
                Click(f, "setmodbusid_Click");
                Get<ComboBox>(f, "radionetworkbox").Text = "3";
                Click(f, "setradionetwork_Click");
                Get<ComboBox>(f, "radiogroupbox").Text = "5";
                Click(f, "setradiogroup_Click");
                Get<ComboBox>(f, "radiorangebox").Text = "Short Range";
                Click(f, "setradiorange_Click");
                Get<ComboBox>(f, "checkinbox").Text = "5 seconds";
                Click(f, "setcheckin_Click");
                Get<ComboBox>(f, "baudbox").Text = "19200";
                Click(f, "setbaud_Click");
                Get<ComboBox>(f, "uartbox").Text = "C8";
                Click(f, "setuart_Click");
                Get<TextBox>(f, "cryptoKey").Text = "123";
                Click(f, "cryptoSet_Click");
                Assert.Equal("Success", status(f));

                // Only the baud combo is reset before the read, because the uart combo is checked
                // by text and is rewritten by the read anyway.
                Get<ComboBox>(f, "baudbox").SelectedIndex = 0;
                Click(f, "mbconnect_Click");
                Assert.Equal("pump_1", config(f, 2));
                Assert.Equal("7", config(f, 1));
                Assert.Equal("3", config(f, 8));
                Assert.Equal("5", config(f, 9));
                Assert.Equal("-20", config(f, 10));
                Assert.Equal("Short Range", config(f, 11));
                Assert.Equal("5 seconds", config(f, 12));
                // Without encryption turned on, row 7 shows the key as plain text.
                Assert.Equal("123", config(f, 7));
                Assert.Equal("19200", Get<ComboBox>(f, "baudbox").Text);
                Assert.Equal("C8", Get<ComboBox>(f, "uartbox").Text);

                // With cryptoOn checked, row 7 hides the key after the read, while the text box
                // keeps what was typed.
                Get<CheckBox>(f, "cryptoOn").Checked = true;
                Get<TextBox>(f, "cryptoKey").Text = "secret12";
                Click(f, "cryptoSet_Click");
                Click(f, "mbconnect_Click");
                Assert.Equal("<Encrypted>", config(f, 7));
                Assert.Equal("secret12", Get<TextBox>(f, "cryptoKey").Text);
            }
        }

        [Fact]
        public void AnIntervalOutsideTheListIsShownInSecondsAndCanBeWrittenAgain()
        {
            using (new StandIn("cheminjv2"))
            {
                frmChemInjV2 f = open();
                // SelectedIndex -1 clears the selection, so "20" is a free value that is not in
                // the list.
                Get<ComboBox>(f, "checkinbox").SelectedIndex = -1;
                Get<ComboBox>(f, "checkinbox").Text = "20";
                Click(f, "setcheckin_Click");
                // A free number is taken as seconds and shown with its unit.
                Assert.Equal("20 seconds", config(f, 12));
                // Writing again sends the text now shown ("20 seconds"), which must still parse,
                // and the status and row 12 confirm it.
                Click(f, "setcheckin_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("20 seconds", config(f, 12));
            }
        }

        [Fact]
        public void SetsTheModesAndTheirParameters()
        {
            using (new StandIn("cheminjv2"))
            {
                frmChemInjV2 f = open();
                Get<TextBox>(f, "POT_o").Text = "7.5";
                Get<TextBox>(f, "POI_o").Text = "90";
                Click(f, "setTimed_Click");
                // 7.5 is stored as 75 and POI 90 is reported as 900, so both timed values are kept
                // in tenths.
                Assert.Equal(75, f.cic_data[0].POT);
                Assert.Equal("75", reported(f, 1));
                Assert.Equal("900", reported(f, 2));

                Get<TextBox>(f, "PR_o").Text = "200";
                Get<TextBox>(f, "DR_o").Text = "75";
                Get<CheckBox>(f, "cbUseMmcf").Checked = true;
                Click(f, "setAuto_Click");
                Assert.Equal("200", reported(f, 3));
                // Checking cbUseMmcf changes the label of report row 3 as well as its units.
                Assert.Equal("Production Rate (mscfd)", Reflect.Get<ListView>(f, "reportlist").Items[3].SubItems[1].Text);
                Assert.Equal("1.500", Get<Label>(f, "autotrackestimate").Text);

                Get<TextBox>(f, "AUTOVOL").Text = "1.25";
                Click(f, "setAutoVol_Click");
                Assert.Equal("30.0", Get<Label>(f, "autovolestimate").Text);

                // Casting the enum to an index relies on the items of mode_o being in the order of
                // CIC_OP_MODE; the read-back expects "Auto Volume".
                Get<ComboBox>(f, "mode_o").SelectedIndex = (int)Chem_Inj_Data_V2.CIC_OP_MODE.AUTO_VOL;
                Click(f, "setMode_Click");
                Get<DateTimePicker>(f, "contractHour_o").Value = new DateTime(2014, 1, 1, 6, 45, 0);
                Click(f, "setContrHr_Click");

                // Mode is put back to index 0 locally, so the read must restore Auto Volume from
                // the device.
                Get<ComboBox>(f, "mode_o").SelectedIndex = 0;
                Click(f, "mbconnect_Click");
                Assert.Equal("Auto Volume", Get<ComboBox>(f, "mode_o").Text);
                Assert.Equal("1.250", Get<TextBox>(f, "AUTOVOL").Text);
                // The "H:mm" format drops the leading zero, so 06:45 is compared as "6:45".
                Assert.Equal("6:45", Get<DateTimePicker>(f, "contractHour_o").Value.ToString("H:mm"));
                Assert.Equal("AUTO_VOL", reported(f, 0));
            }
        }

        [Fact]
        public void SystemSettingsDialogWritesTheControllerSettings()
        {
            using (new StandIn("cheminjv2"))
            {
                frmChemInjV2 f = open();
                // Opens the settings dialog from the menu handler and returns it, so that its
                // public boxes can be filled directly.
                frmChemInjV2Settings settings = StandIn.Window<frmChemInjV2Settings>(f, "systemSettingsToolStripMenuItem_Click");
                settings.SCALE_high.Text = "50";
                settings.SG.Text = "1.1";
                settings.KFACTOR.Text = "2.5";
                settings.MINLEVEL.Text = "20";
                settings.CALRUNCYCLES.Text = "5";
                settings.TDIAM.Text = "0.43";
                settings.enableTempSensor.Checked = false;
                Click(settings, "applyButton_Click");
                // The dialog reports success in its own status label, not in the main form's
                // status strip.
                Assert.Equal("Success", Get<Label>(settings, "status").Text);

                // Two boxes are blanked, so the show command below must fill them again from the
                // device.
                settings.SCALE_high.Text = settings.KFACTOR.Text = "";
                Assert.True(f.SendCommand(SerialCommand.CIC_SHOW, "cic 0 show", 5));
                Assert.Equal("50.000", settings.SCALE_high.Text);
                Assert.Equal("1.100", settings.SG.Text);
                Assert.Equal("2.500", settings.KFACTOR.Text);
                Assert.Equal("20", settings.MINLEVEL.Text);
                Assert.Equal("5", settings.CALRUNCYCLES.Text);
                // The tube diameter is checked in cic_data because TDIAM's read-back text is not
                // asserted here.
                Assert.Equal(0.43f, f.cic_data[0].sightTubeDiam);
                Assert.False(settings.enableTempSensor.Checked);
                // With the temperature sensor unchecked, the high-temperature box is disabled.
                Assert.False(settings.HIGHTEMP.Enabled);

                // the controller type: a new type is written, and the form shows it
                settings.typeSelect.SelectedIndex = 1;
                Reflect.Call(settings, "typeSelect_SelectionChangeCommitted", settings, EventArgs.Empty);
                Click(settings, "applyButton_Click");
                // Applying a new type changes row 0 of the main form, not just the dialog.
                Assert.Equal("CIC/Gear Meter", config(f, 0));
            }
        }

        [Fact]
        public void CalibratesThePumpFromTheFormTheWizardAndTheGearMeterDialog()
        {
            using (new StandIn("cheminjv2"))
            {
                frmChemInjV2 f = open();
                Assert.Equal("Not Calibrated", Get<Label>(f, "LASTCALTIME_o").Text);
                Click(f, "forceCal_Click");
                // A calibration from the form fills in the pump constant and the last calibration
                // time.
                Assert.Equal("2.400000", Get<Label>(f, "PUMPCONST_o").Text);
                Assert.Equal("IDLE", Get<TextBox>(f, "pumpCalStatus").Text);
                Assert.NotEqual("Not Calibrated", Get<Label>(f, "LASTCALTIME_o").Text);

                // Registers the action to run when the wizard is shown, because the menu click
                // below shows it and does not return until it closes.
                StandIn.WhenShown<frmChemInjV2_wizard>(wizard =>
                {
                    Click(wizard, "startButton_Click");
                    // The wizard reports the same constant as the form's own calibration.
                    Assert.Equal("Calibration finished. Pump Constant (qt/hr) = 2.400000", Get<Label>(wizard, "step").Text);
                    wizard.Close();
                });
                Click(f, "calibrationWizardToolStripMenuItem_Click");
                Assert.Equal("Success", status(f));

                StandIn.WhenShown<frmChemInjV2Calibrate>(calibrate =>
                {
                    // Only the K factor is written here; the read afterwards checks that it
                    // reached the device.
                    Get<TextBox>(calibrate, "KFACTOR").Text = "3.5";
                    Click(calibrate, "setKFactor_Click");
                    Assert.Equal("Success", Get<Label>(calibrate, "status").Text);
                    calibrate.Close();
                });
                Click(f, "gearMeterCalibrationToolStripMenuItem_Click");
                Click(f, "mbconnect_Click");
                Assert.Equal(3.5f, f.cic_data[0].kfactor);
            }
        }

        // presses the button as the user does (nothing happens while it is disabled) once the run has begun
        static void pressDuringRun(Button button, Func<string> shown)
        {
            // The timer polls every 50 ms until the watched text starts with "Calibrating", so the
            // stop is pressed only after the run has begun.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                if (shown().StartsWith("Calibrating"))
                {
                    // The timer is disposed before the press, so the stop is sent only once.
                    timer.Dispose();
                    button.PerformClick();
                }
            };
            timer.Start();
        }

        [Fact]
        public void StopEndsARunningCalibrationFromTheFormAndTheWizard()
        {
            using (new StandIn("cheminjv2"))
            {
                frmChemInjV2 f = open();
                // The watched text is the form's status label, which shows "Calibrating" while the
                // run is going.
                pressDuringRun(Get<Button>(f, "stopCalibration"), () => status(f));
                Click(f, "forceCal_Click");
                // After a stopped run, LASTCALTIME_o keeps its "Not Calibrated" text, and
                // calActive is false.
                Assert.Equal("Not Calibrated", Get<Label>(f, "LASTCALTIME_o").Text);
                Assert.Equal("IDLE", Get<TextBox>(f, "pumpCalStatus").Text);
                Assert.False(f.cic_data[0].calActive);

                StandIn.WhenShown<frmChemInjV2_wizard>(wizard =>
                {
                    // In the wizard, the step label is watched instead of the status strip.
                    pressDuringRun(Get<Button>(wizard, "stopButton"), () => Get<Label>(wizard, "step").Text);
                    Click(wizard, "startButton_Click");
                    Assert.Equal("Calibration stopped", Get<Label>(wizard, "step").Text);
                    wizard.Close();
                });
                Click(f, "calibrationWizardToolStripMenuItem_Click");
                // Stopping from the wizard also leaves the controller uncalibrated.
                Assert.Equal("Not Calibrated", Get<Label>(f, "LASTCALTIME_o").Text);
            }
        }

        [Fact]
        public void HourlyLogIsReadAndErased()
        {
            using (new StandIn("cheminjv2"))
            {
                frmChemInjV2 f = open();
                // Opens the hourly log from the menu and keeps the window so that it can be
                // refreshed and erased.
                frmChemInjV2_hourly hourly = StandIn.Window<frmChemInjV2_hourly>(f, "hourlyVolumeLogToolStripMenuItem_Click");
                Click(hourly, "refreshLog_Click");
                Assert.Equal(3, hourly.volumeLog.Items.Count);
                ListViewItem second = hourly.volumeLog.Items[1];
                Assert.Equal("0.500000", second.SubItems[1].Text);
                Assert.Equal("23.0", second.SubItems[3].Text);
                Assert.Equal("73.4", second.SubItems[4].Text);
                // The third entry has no value in column 4, which shows an empty string, not a
                // zero.
                Assert.Equal("", hourly.volumeLog.Items[2].SubItems[4].Text);

                // the confirmation is answered Yes
                StandIn.Answer(null, DialogResult.Yes);
                Click(hourly, "eraseLog_Click");
                Click(hourly, "refreshLog_Click");
                // After the erase, a refresh returns no entries at all.
                Assert.Empty(hourly.volumeLog.Items);
            }
        }

        [Fact]
        public void ClockIsSetReadAndSynced()
        {
            using (new StandIn("cheminjv2"))
            {
                frmChemInjV2 f = open();
                // The clock checks are shared with other device tests through StandIn.Clock.
                StandIn.Clock(f);
            }
        }

        [Fact]
        public void PumpValveAndCountersAreSwitchedAndCleared()
        {
            using (new StandIn("cheminjv2"))
            {
                frmChemInjV2 f = open();
                Click(f, "pumpOn_Click");
                Assert.Equal("ON", Get<TextBox>(f, "pumpStatus").Text);
                Click(f, "valveClose_Click");
                Assert.Equal("CLOSED", Get<TextBox>(f, "valveStatus").Text);
                Click(f, "valveOpen_Click");
                Click(f, "pumpOff_Click");
                // One update rereads pump and valve state together with the counters that are then
                // cleared.
                Click(f, "updateButton_Click");
                Assert.Equal("OFF", Get<TextBox>(f, "pumpStatus").Text);
                Assert.Equal("OPEN", Get<TextBox>(f, "valveStatus").Text);
                Assert.Equal("345", reported(f, 13));
                Assert.Equal("3650", reported(f, 23));

                // Each clear is checked through its report row: row 17 for total volume and row 13
                // for digital input counts.
                Click(f, "zeroTotalVolumeToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, 17));
                Click(f, "zeroDigitalInputCountsToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, 13));
                Click(f, "clearInjectionErrorsToolStripMenuItem_Click");
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void BeforeR27TheBatteryKeepsItsRow()
        {
            // The extra "--ap 1.20" argument gives firmware 1.20 with a shorter report list.
            using (new StandIn("cheminjv2 --ap 1.20"))
            {
                frmChemInjV2 f = open();
                Click(f, "updateButton_Click");
                // With this firmware the list has 20 rows, and the value found at row 23 in the
                // counters test sits at row 19.
                Assert.Equal(20, Reflect.Get<ListView>(f, "reportlist").Items.Count);
                Assert.Equal("3650", reported(f, 19));
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            string file = Path.GetTempFileName();
            // The controller settings file is derived from the temp file name, the same way as in
            // the first-version test.
            string chemInj = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "_ChemicalInjectionControllerSettings" + Path.GetExtension(file));
            using (new StandIn("cheminjv2"))
            {
                frmChemInjV2 f = open();
                Get<TextBox>(f, "modbusidbox").Text = "12";
                Click(f, "setmodbusid_Click");
                Get<TextBox>(f, "POT_o").Text = "8";
                Click(f, "setTimed_Click");
                StandIn.SettingsDialog(f, "saveSettingsToFileToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                // POT typed as 8 is saved as 80 because it is stored in tenths.
                Assert.Contains("<POT1>80</POT1>", File.ReadAllText(chemInj));

                Get<TextBox>(f, "modbusidbox").Text = "30";
                Click(f, "setmodbusid_Click");
                Get<TextBox>(f, "POT_o").Text = "2";
                Click(f, "setTimed_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                // Unlike the first-version test, cic_data is not cleared before this read.
                Click(f, "mbconnect_Click");
                Assert.Equal("12", config(f, 1));
                Assert.Equal("8", Get<TextBox>(f, "POT_o").Text);
            }

            // offline: no device, the settings file is loaded into the boxes, edited and saved
            frmChemInjV2 offline = new frmChemInjV2(null);
            offline.Show();
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("Offline Mode", Get<TextBox>(offline, "mbcomStatus").Text);
            Assert.Equal("12", Get<TextBox>(offline, "modbusidbox").Text);
            Assert.Equal("8", Get<TextBox>(offline, "POT_o").Text);
            // Offline loading also fills the settings dialog, so its SCALE_high shows the saved
            // 30.000.
            Assert.Equal("30.000", Get<frmChemInjV2Settings>(offline, "settings").SCALE_high.Text);
            Get<TextBox>(offline, "modbusidbox").Text = "44";
            StandIn.SettingsDialog(offline, "saveSettingsToFileToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            // POT1 is still 80 because only modbusid was edited before saving again.
            Assert.Contains("<POT1>80</POT1>", File.ReadAllText(chemInj));
            offline.Close();
            File.Delete(file);
            File.Delete(chemInj);
        }

        [Fact]
        public void DebugTerminalShowsTheTrafficAndSendsTypedCommands()
        {
            using (new StandIn("cheminjv2"))
            {
                // Opens the debug terminal, waits for the device-name line, types a command and
                // expects its confirmation.
                StandIn.Type(StandIn.DebugTerminal<frmDebug_ChemInj>(open(), "Device Name: CHEMICAL INJECTION CONTROLLER V2"), "program devname typed", "DEVICE NAME set to typed");
            }
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            // The mainboard image must leave version 1.30 in config row 4; no offer control name
            // is passed for this form.
            StandIn.UpdatesThroughNodeLoad("cheminjv2", open, "Chemical_Injection_V2_r1.30.fwi", "Fenletec Chemical Injection module r1.30", f => Assert.Equal("1.30", config(f, 4)));
        }
    }
}
