/*
 * Drives the Chemical Injection Controller V3 Lite BCO window end to end through its own UI
 * handlers against the StandIn "bco" device profile. Most tests open a StandIn scope, open the
 * form from the main window, and usually press Open through the open helper. They then set
 * controls by name with the Reflect helpers Get and Click and assert on what the form shows after
 * the round trip to the device. The config, register and status helpers read fixed rows and the
 * status strip, so the list layouts are part of what these tests pin down. Dialog answers are
 * queued with StandIn.Answer before the click that raises those dialogs.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmChemInjV3LiteBCOTests
    {
        /// <summary>
        /// Serves both as the name OpenFromMain uses to pick the device entry and as the text
        /// expected in config row 0 after Open.
        /// </summary>
        const string Product = "Chemical Injection Controller V3 Lite BCO";

        /// <summary>
        /// Reads column 1 of a config list row through the public field; row 0 holds the product
        /// name and row 1 the version string that the firmware update test checks.
        /// </summary>
        static string config(frmChemInjV3LiteBCO f, int row)
        {
            return f.lvConfigList.Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Reads column 2 of a register list row, found by name through Get rather than as a field;
        /// rows are addressed by fixed index, so reordering that list changes what every register
        /// assertion checks.
        /// </summary>
        static string register(frmChemInjV3LiteBCO f, int row)
        {
            return Get<ListView>(f, "lvRegisterList").Items[row].SubItems[2].Text;
        }

        /// <summary>
        /// Tests use this label's text as the outcome of the last device operation, expecting
        /// "Success".
        /// </summary>
        static string status(frmChemInjV3LiteBCO f)
        {
            return Get<ToolStripStatusLabel>(f, "statuslabel").Text;
        }

        // opens the form from the main window on the stand-in's port and presses its Open button, which reads all settings
        static frmChemInjV3LiteBCO open()
        {
            // The form comes back with its port still closed, as the offline test shows; nothing
            // is read until Open is pressed.
            frmChemInjV3LiteBCO f = StandIn.OpenFromMain<frmChemInjV3LiteBCO>(Product);
            // Click runs the named handler directly, so Open's read of all settings has filled
            // every control before the test continues.
            Click(f, "mbopenButton_Click");
            return f;
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            // Everything that talks to the device stays inside this using block, since the StandIn
            // scope ends with it.
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                // COM9 is the port the StandIn offers, so the status box reports it as open.
                Assert.Equal("COM9 Open", Get<TextBox>(f, "tbComStatus").Text);
                Assert.Equal(Product, config(f, 0));
                Assert.Equal("1.58.1", config(f, 1));
                Assert.Equal("2.60", config(f, 2));
                Assert.Equal("0x00A1B2C4", config(f, 3));
                Assert.Equal("1", Get<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("1 minute", Get<ComboBox>(f, "checkinbox").Text);
                Assert.Equal("9600", Get<ComboBox>(f, "baudbox").Text);
                Assert.Equal("BAV", Get<ComboBox>(f, "cbMode").Text);
                Assert.Equal("24", Get<TextBox>(f, "tbBavBct").Text);
                Assert.Equal("Connected -62dBm", Get<ToolStripMenuItem>(f, "radioStateMenuItem").Text);
                Assert.Equal("Pump Not Calibrated.", Get<Label>(f, "errorBits").Text);
                // Rows 28 and 32 are fixed register positions; the batch test later expects row 28
                // to read "0.00" after a reset.
                Assert.Equal("40.00", register(f, 28));
                Assert.Equal("3650", register(f, 32));
                // The BOD group is enabled after Open even though the mode reads BAV.
                Assert.True(Get<GroupBox>(f, "gbBOD").Enabled);
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void AppliesAllSettingsAndReadsThemBack()
        {
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                // Items are chosen by index, so the test depends on item order: range index 1
                // reads back "Extended (-20 dBm)", network index 2 reads back "3", checkin index 7
                // "5 seconds", baud index 4 "19200", UART index 1 "8E1" and mode index 5 BOD.
                Get<ComboBox>(f, "radiorangebox").SelectedIndex = 1;
                Get<ComboBox>(f, "cbRadioNetwork").SelectedIndex = 2;
                // The radio group is set by Text rather than by index, so a typed value that may
                // not be a list item must still be sent.
                Get<ComboBox>(f, "cbRadioGroup").Text = "5";
                Get<TextBox>(f, "tbCryptoKey").Text = "123";
                Get<TextBox>(f, "modbusidbox").Text = "7";
                Get<TextBox>(f, "nodenamebox").Text = "tank2";
                Get<ComboBox>(f, "checkinbox").SelectedIndex = 7;
                Get<ComboBox>(f, "baudbox").SelectedIndex = 4;
                Get<ComboBox>(f, "uartbox").SelectedIndex = 1;
                Get<ComboBox>(f, "cbMode").SelectedIndex = 5;
                // Only the time of day is asserted after the apply, so the date part of this value
                // plays no role.
                Get<DateTimePicker>(f, "dtpContractHour").Value = new DateTime(2014, 1, 1, 6, 30, 0);
                Get<TextBox>(f, "tbBavBct").Text = "12.25";
                Get<TextBox>(f, "tbBavVolume").Text = "2.5";
                Get<ComboBox>(f, "cbBattBctUnits").SelectedIndex = 1;
                Get<TextBox>(f, "tbBattBct").Text = "2";
                Get<TextBox>(f, "tbBattRatio").Text = "1.5";
                Get<TextBox>(f, "tbBatvMasterVolume").Text = "250";
                Get<TextBox>(f, "tbBatvVolume").Text = "3";
                Get<TextBox>(f, "tbBodVolume").Text = "4.5";
                // The assertions that follow see what the form read back after its writes, not the
                // values typed above.
                Click(f, "btnApplyAllSettings_Click");

                // all is read back from the controller after the writes
                Assert.Equal("Success", status(f));
                // Yellow marks a pending change, as the radio group test shows, so after a
                // successful apply the button must have lost it.
                Assert.NotEqual(System.Drawing.Color.Yellow, Get<Button>(f, "btnApplyAllSettings").BackColor);
                Assert.Equal("Extended (-20 dBm)", Get<ComboBox>(f, "radiorangebox").Text);
                Assert.Equal("3", Get<ComboBox>(f, "cbRadioNetwork").Text);
                Assert.Equal("5", Get<ComboBox>(f, "cbRadioGroup").Text);
                Assert.Equal("123", Get<TextBox>(f, "tbCryptoKey").Text);
                Assert.Equal("7", Get<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("tank2", Get<TextBox>(f, "nodenamebox").Text);
                Assert.Equal("5 seconds", Get<ComboBox>(f, "checkinbox").Text);
                Assert.Equal("19200", Get<ComboBox>(f, "baudbox").Text);
                Assert.Equal("8E1", Get<ComboBox>(f, "uartbox").Text);
                // Both the mode in the data model and the combo text are checked, so a mismatch
                // between the two is caught.
                Assert.Equal(Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BOD, f.cic_data.mode);
                Assert.Equal("BOD", Get<ComboBox>(f, "cbMode").Text);
                Assert.Equal(new TimeSpan(6, 30, 0), Get<DateTimePicker>(f, "dtpContractHour").Value.TimeOfDay);
                Assert.Equal("12.25", Get<TextBox>(f, "tbBavBct").Text);
                Assert.Equal("2.5", Get<TextBox>(f, "tbBavVolume").Text);
                Assert.Equal("Days", Get<ComboBox>(f, "cbBattBctUnits").Text);
                Assert.Equal("2", Get<TextBox>(f, "tbBattBct").Text);
                Assert.Equal("1.5", Get<TextBox>(f, "tbBattRatio").Text);
                Assert.Equal("250", Get<TextBox>(f, "tbBatvMasterVolume").Text);
                Assert.Equal("3", Get<TextBox>(f, "tbBatvVolume").Text);
                Assert.Equal("4.5", Get<TextBox>(f, "tbBodVolume").Text);
            }
        }

        [Fact]
        public void ATypedRadioGroupIsAChangeThatApplies()
        {
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                ComboBox group = Get<ComboBox>(f, "cbRadioGroup");
                // Typing alone, with no selection, must mark the combo yellow as a pending change.
                group.Text = "44";
                Assert.Equal(System.Drawing.Color.Yellow, group.BackColor);
                // PerformClick goes through the button's Click event rather than the handler name,
                // so the event wiring is covered too.
                Get<Button>(f, "btnApplyAllSettings").PerformClick();
                Assert.Equal("Success", status(f));
                Assert.Equal("44", group.Text);
            }
        }

        [Fact]
        public void ForcedCheckinUpdatesTheReportedValues()
        {
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                // Row 10 reads 0 until the pump is switched on and a forced checkin refreshes the
                // registers; 288 and 272 are the values the StandIn then reports.
                Assert.Equal("0", register(f, 10));
                Click(f, "pumpOn_Click");
                Click(f, "btnForceCheckin_Click");
                Assert.Equal("288", register(f, 10));
                Assert.Equal("272", register(f, 11));
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void ClockIsSetReadAndSyncedWithThePC()
        {
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                DateTimePicker clock = Get<DateTimePicker>(f, "clockselect");
                // After setting the clock the picker is overwritten with another date, so the read
                // must actually bring the device time back.
                clock.Value = new DateTime(2025, 3, 4, 5, 6, 7);
                Click(f, "setClock_Click");
                clock.Value = new DateTime(2020, 1, 1);
                Click(f, "readClock_Click");
                // The 30 second window allows for the device clock running on between the set and
                // the read.
                Assert.InRange(clock.Value, new DateTime(2025, 3, 4, 5, 6, 7), new DateTime(2025, 3, 4, 5, 6, 37));

                Click(f, "syncClockwithPC_Click");
                // DateTime.Now is taken after the sync has run, so the upper bound cannot fall
                // before the synced value.
                Assert.InRange(clock.Value, DateTime.Now.AddSeconds(-30), DateTime.Now);
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void CalibratesByHandAndStopsACalibrationRun()
        {
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                TextBox calStatus = Get<TextBox>(f, "pumpCalStatus");

                // the column is filled, then the run is stopped with its Stop Cal button while the pump runs; the valve is opened again
                StandIn.Answer(null, DialogResult.OK, DialogResult.Yes, DialogResult.OK);
                // A Windows Forms timer ticks on the UI thread, so it can press Stop only while
                // forceCal_Click keeps messages flowing. It polls every 50 ms until the status
                // reads ACTIVE.
                Timer stop = new Timer { Interval = 50 };
                stop.Tick += (sender, e) =>
                {
                    if (calStatus.Text == "ACTIVE")
                    {
                        // Disposing before the click stops further ticks, so Stop is pressed only
                        // once.
                        stop.Dispose();
                        Get<Button>(f, "stopCalibration").PerformClick();
                    }
                };
                stop.Start();
                Click(f, "forceCal_Click");
                // A stopped run stores no result: the status returns to IDLE and the pump constant
                // stays Unknown.
                Assert.Equal("IDLE", calStatus.Text);
                Assert.Equal("Unknown", Get<Label>(f, "PUMPCONST_o").Text);

                // a run to its end, its result accepted
                StandIn.Answer(null, DialogResult.OK, DialogResult.Yes, DialogResult.OK);
                Click(f, "forceCal_Click");
                // The completed run yields constant 2.400000 and voltage 12000 from the StandIn,
                // and a last calibration time is set.
                Assert.Equal("2.400000", Get<Label>(f, "PUMPCONST_o").Text);
                Assert.Equal("12000", Get<Label>(f, "tbCalVoltage").Text);
                Assert.NotEqual("Unknown", Get<Label>(f, "LASTCALTIME_o").Text);
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void PumpAndValveAreSwitchedByHand()
        {
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                Click(f, "pumpOn_Click");
                Assert.Equal("ON", Get<TextBox>(f, "pumpStatus").Text);
                Click(f, "pumpOff_Click");
                Assert.Equal("OFF", Get<TextBox>(f, "pumpStatus").Text);
                Click(f, "btnValveEnergize_Click");
                // Energizing the valve reports CLOSED and de-energizing reports OPEN.
                Assert.Equal("CLOSED", Get<TextBox>(f, "valveStatus").Text);
                Click(f, "btnValveDeenergize_Click");
                Assert.Equal("OPEN", Get<TextBox>(f, "valveStatus").Text);
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void BatchesAreTriggeredCancelledResetAndRunByHand()
        {
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                Click(f, "btnTriggerBOD_Click");
                // Batch state is waited for rather than asserted at once, because it only changes
                // once the device's state has been read back.
                StandIn.WaitFor(() => f.cic_data.batchActive == 1);
                Click(f, "btnCancelBatch_Click");
                StandIn.WaitFor(() => f.cic_data.batchActive == 0);
                Click(f, "btnManualBatch_Click");
                StandIn.WaitFor(() => f.cic_data.batchActive == 1);
                Click(f, "btnResetBatch_Click");
                StandIn.WaitFor(() => f.cic_data.batchActive == 0);
                // A forced checkin refreshes the register rows, so rows 28 and 31 reflect the
                // reset batch.
                Click(f, "btnForceCheckin_Click");
                Assert.Equal("0.00", register(f, 28));
                Assert.Equal("0.00", register(f, 31));

                // a manual batch needs an auto batch mode: in manual mode nothing is sent
                Get<ComboBox>(f, "cbMode").SelectedIndex = 1;
                Click(f, "btnApplyAllSettings_Click");
                // OK dismisses the message shown in place of sending the batch; row 31 then stays
                // "0.00".
                StandIn.Answer(null, DialogResult.OK);
                Click(f, "btnManualBatch_Click");
                Click(f, "btnForceCheckin_Click");
                Assert.Equal("0.00", register(f, 31));
            }
        }

        [Fact]
        public void ZeroesTheTotalVolumeAndClearsTheErrors()
        {
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                // The total volume row shows five decimals, so zeroing reads back as "0.00000".
                Assert.Equal("12.50000", register(f, 16));
                Click(f, "zeroTotalVolumeToolStripMenuItem_Click");
                Assert.Equal("0.00000", register(f, 16));
                Assert.Equal("Success", status(f));
                Click(f, "clearInjectionErrorsToolStripMenuItem_Click");
                Assert.Equal("None", Get<Label>(f, "errorBits").Text);
                Click(f, "btnForceCheckin_Click");
                // Register 5 reads 0 after a checkin, showing the errors were cleared on the
                // device and not only in the label.
                Assert.Equal("0", register(f, 5));
            }
        }

        [Fact]
        public void SystemSettingsAreReadChangedAndApplied()
        {
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                // Window opens the child form through the menu handler and returns it for driving.
                frmChemInjV3LiteBCO_settings s = StandIn.Window<frmChemInjV3LiteBCO_settings>(f, "systemSettingsToolStripMenuItem_Click");
                ComboBox diameter = Get<ComboBox>(s, "TDIAM");
                TextBox syncFlush = Get<TextBox>(s, "tbSyncFlush");
                // PRESSURE_high is reached as a field and shows three decimals, so "50" reads back
                // as "50.000".
                Assert.Equal("30.000", s.PRESSURE_high.Text);
                Assert.Equal(0, diameter.SelectedIndex);
                s.PRESSURE_high.Text = "50";
                syncFlush.Text = "60";
                diameter.SelectedIndex = 1;
                // Timebase index 2 reads back as "Days".
                Get<ComboBox>(s, "cbTimebase").SelectedIndex = 2;
                Click(s, "applyButton_Click");
                Assert.Equal("Success", Get<ToolStripStatusLabel>(s, "statusLabel").Text);

                // read back: the named 3/4" tube comes back as that item
                s.PRESSURE_high.Text = "1";
                Click(s, "btnRefresh_Click");
                Assert.Equal("50.000", s.PRESSURE_high.Text);
                Assert.Equal("60", syncFlush.Text);
                Assert.Equal(1, diameter.SelectedIndex);
                Assert.Equal("Days", Get<ComboBox>(s, "cbTimebase").Text);

                frmChemInjV3_gainCalculator calculator = StandIn.Window<frmChemInjV3_gainCalculator>(s, "btnCalculator_Click");
                Get<TextBox>(calculator, "tbPumpConstAtCal").Text = "2";
                Get<TextBox>(calculator, "tbPumpConstNow").Text = "2.5";
                Click(calculator, "btnCalculate_Click");
                // 2 to 2.5 is a 25 percent rise, consistent with the adjustment shown.
                Assert.Equal("25", Get<TextBox>(calculator, "tbVoltageAdjust").Text);
            }
        }

        [Fact]
        public void BatchLogIsReadExportedAndErased()
        {
            // The export file is deleted before and after the test, so a file left from an earlier
            // run cannot satisfy the assertions.
            string csv = Path.Combine(Path.GetTempPath(), "bco-log.csv");
            File.Delete(csv);
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                frmChemInjV3LiteBCO_log log = StandIn.Window<frmChemInjV3LiteBCO_log>(f, "batchHistoryLogToolStripMenuItem_Click");
                ListView rows = Get<ListView>(log, "logData");
                // The log rows arrive after the window opens, so the test waits for all three.
                StandIn.WaitFor(() => rows.Items.Count == 3);
                // The list shows "0.50" and "2.0" while the CSV holds "0.5,2," so the export
                // writes unformatted numbers, not the displayed text.
                Assert.Equal("0.50", rows.Items[1].SubItems[1].Text);
                Assert.Equal("2.0", rows.Items[1].SubItems[2].Text);

                StandIn.FileDialog(Get<SaveFileDialog>(log, "saveLogCSV"), csv);
                Click(log, "exportToCSV_Click");
                string[] lines = File.ReadAllLines(csv);
                Assert.Equal("Timestamp, Accum Master Volume (qt), Target Chemical Volume (qt),", lines[0]);
                Assert.Equal(rows.Items[1].Text + ",0.5,2,", lines[2]);

                // Yes confirms the erase prompt; the refresh then reads the device again, so an
                // empty list shows its log was cleared.
                StandIn.Answer(null, DialogResult.Yes);
                Click(log, "btnClearLog_Click");
                Click(log, "btnRefresh_Click");
                Assert.Empty(rows.Items);
            }
            File.Delete(csv);
        }

        [Fact]
        public void PressureZeroSpecificGravityAndModbusTcpDialogs()
        {
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                frmChemInjV3_zero zero = StandIn.Window<frmChemInjV3_zero>(f, "pressureSensorZeroToolStripMenuItem_Click");
                // Yes confirms the zero prompt; the offset then reads 1, a read returns the same
                // value, and an erase returns it to 0.
                StandIn.Answer(null, DialogResult.Yes);
                Click(zero, "btnZero_Click");
                Assert.Equal("1", Get<TextBox>(zero, "tbZeroOffset").Text);
                Click(zero, "btnRead_Click");
                Assert.Equal("1", Get<TextBox>(zero, "tbZeroOffset").Text);
                Click(zero, "btnErase_Click");
                Assert.Equal("0", Get<TextBox>(zero, "tbZeroOffset").Text);

                frmChemInjV3_specGrav sg = StandIn.Window<frmChemInjV3_specGrav>(f, "setSpecificGravityToolStripMenuItem_Click");
                Get<TextBox>(sg, "tbSpecGrav").Text = "1.2";
                Click(sg, "btnSetSpecGrav_Click");
                // The specific gravity is compared as a float in the data model, not as the
                // displayed text.
                Assert.Equal(1.2f, f.cic_data.specificGravity);
                Get<TextBox>(sg, "tbMeasDepth").Text = "6";
                Click(sg, "btnSetMeasDepth_Click");
                // Setting a measured depth of 6 rewrites the specific gravity box, which then
                // shows 1.25.
                Assert.Equal("1.25", Get<TextBox>(sg, "tbSpecGrav").Text);

                frmChemInjV3_modbus mb = StandIn.Window<frmChemInjV3_modbus>(f, "modbusSettingsToolStripMenuItem_Click");
                Assert.Equal("50", Get<TextBox>(mb, "tbOctet4_IP").Text);
                Get<TextBox>(mb, "tbOctet4_IP").Text = "77";
                Get<CheckBox>(mb, "useDHCP").Checked = true;
                Click(mb, "btnApply_Click");
                // The field is cleared and the main menu handler run again; the same window then
                // shows 77 and DHCP checked, so both values came back from the device.
                Get<TextBox>(mb, "tbOctet4_IP").Text = "";
                Click(f, "modbusSettingsToolStripMenuItem_Click");
                Assert.Equal("77", Get<TextBox>(mb, "tbOctet4_IP").Text);
                Assert.True(Get<CheckBox>(mb, "useDHCP").Checked);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            string file = Path.Combine(Path.GetTempPath(), "bco-settings.xml");
            // Saving also writes this second file beside the chosen one, holding system settings
            // such as SyncFlush; loading reads it too.
            string group = Path.Combine(Path.GetTempPath(), "bco-settings_ChemicalInjectionControllerSettings.xml");
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = open();
                StandIn.SettingsDialog(f, "saveSettingsToFileToolStripMenuItem_Click", file);
                string primary = File.ReadAllText(file);
                Assert.Contains("<modbusid>1</modbusid>", primary);
                Assert.Contains("<SyncFlush>50</SyncFlush>", File.ReadAllText(group));

                // Each pattern includes the closing "<", so only the exact value 1 is replaced,
                // not a value that merely begins with 1.
                string changed = primary.Replace("<modbusid>1<", "<modbusid>12<").Replace("<bod_vol>1<", "<bod_vol>3.5<");
                File.WriteAllText(file, changed);
                File.WriteAllText(group, File.ReadAllText(group).Replace("<SyncFlush>50<", "<SyncFlush>70<"));
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                Assert.Equal("12", Get<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("3.5", Get<TextBox>(f, "tbBodVolume").Text);
                // The SyncFlush edit in the second file reaches the data model as 70.
                Assert.Equal(70, f.cic_data.syncflush);

                // a batch setting that the controller refuses fails the load
                File.WriteAllText(file, primary.Replace("<bod_vol>1<", "<bod_vol>-1<"));
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file, "Failed loading Primary Settings");
                f.Close();

                // offline: a form with no port open takes the file into its fields, and saves them
                File.WriteAllText(file, changed);
                // The form is reopened without Open, so no port is open and loading falls back to
                // offline mode.
                f = StandIn.OpenFromMain<frmChemInjV3LiteBCO>(Product);
                // The form's held settings window takes the loaded SyncFlush value even before it
                // is shown.
                TextBox syncFlush = Get<TextBox>(Get<frmChemInjV3LiteBCO_settings>(f, "settings"), "tbSyncFlush");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                Assert.Equal("Offline Mode", Get<TextBox>(f, "tbComStatus").Text);
                Assert.Equal("12", Get<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("3.5", Get<TextBox>(f, "tbBodVolume").Text);
                Assert.Equal("70", syncFlush.Text);
                StandIn.Window<frmChemInjV3LiteBCO_settings>(f, "systemSettingsToolStripMenuItem_Click");
                // Opening the settings window offline keeps the loaded value rather than replacing
                // it.
                Assert.Equal("70", syncFlush.Text);
                // The saved file then shows 80, so an offline save takes system settings from the
                // settings window's fields.
                syncFlush.Text = "80";
                StandIn.SettingsDialog(f, "saveSettingsToFileToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                Assert.Contains("<SyncFlush>80</SyncFlush>", File.ReadAllText(group));

                // system settings out of range are refused
                File.WriteAllText(group, File.ReadAllText(group).Replace("<SyncFlush>80<", "<SyncFlush>150<"));
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file, "Failed loading Chemical Injection Controller Settings");
            }
            File.Delete(file);
            File.Delete(group);
        }

        [Fact]
        public void OfflineModeUnlocksTheSettingsWithoutADevice()
        {
            using (new StandIn("bco"))
            {
                frmChemInjV3LiteBCO f = StandIn.OpenFromMain<frmChemInjV3LiteBCO>(Product);
                // Mode settings stay disabled until either Open or Offline is pressed.
                Assert.False(Get<GroupBox>(f, "gbMode").Enabled);
                Click(f, "offlineButton_Click");
                Assert.Equal("Offline Mode", Get<TextBox>(f, "tbComStatus").Text);
                Assert.True(Get<GroupBox>(f, "gbMode").Enabled);
                Assert.True(Get<GroupBox>(f, "gbDeviceSettings").Enabled);
                Assert.False(Get<Button>(f, "btnOpen").Enabled);
                // Pressing Offline again leaves offline mode, disabling the settings and enabling
                // Open again.
                Click(f, "offlineButton_Click");
                Assert.Equal("No COM Port Open", Get<TextBox>(f, "tbComStatus").Text);
                Assert.False(Get<GroupBox>(f, "gbMode").Enabled);
                Assert.True(Get<Button>(f, "btnOpen").Enabled);
            }
        }

        [Fact]
        public void DebugTerminalShowsTheTrafficAndSendsTypedCommands()
        {
            using (new StandIn("bco"))
            {
                // The terminal is opened on an opened form and waits for the banner line; the
                // typed command must draw the echoed reply.
                StandIn.Type(StandIn.DebugTerminal<frmDebug_ChemInj>(open(), "Device Name: CHEMICAL INJECTION CONTROLLER V3 LITE BCO"), "cic 0 BODVOL 2.5", "BODVOL = 2.5");
            }
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            // The helper gets the profile name, the open helper as the form factory, the firmware
            // file, the image description it expects, and a check that config row 1 reads "1.60.1"
            // after the update.
            StandIn.UpdatesThroughNodeLoad("bco", open, "Chemical_Injection_V3_Lite_BCO_r1.60.fwi", "Fenletec Chemical Injection module r1.60", f => Assert.Equal("1.60.1", config(f, 1)));
        }
    }
}
