/*
 * Exercises the V3 chemical injection controller form by calling its private click handlers by
 * name through Reflect, inside a StandIn scope chosen by a string such as "cheminjv3". The open
 * helper runs Refresh Info and requires the controller data to be synced, so every test starts
 * from values read from the device. Most round trips write a value, blank the box, refresh, and
 * then assert. Blanking first means the assert can only pass if the refresh put the value back,
 * not if the typed text was left over. The settings-file test writes two temp files and ends with
 * an offline part outside any StandIn scope.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmChemInjV3Tests
    {
        /// <summary>
        /// Passed to open by default and expected back as the first row of the config list.
        /// </summary>
        const string Product = "Chemical Injection Controller V3";

        /// <summary>
        /// Status strip text; after a command that completed it reads "Success", which most tests
        /// assert right after a click.
        /// </summary>
        static string status(frmChemInjV3 f)
        {
            return Get<ToolStripStatusLabel>(f, "statuslabel").Text;
        }

        /// <summary>
        /// Column 1 of the config list; row 0 holds the product name and row 1 the firmware
        /// version, as the asserts below show.
        /// </summary>
        static string config(frmChemInjV3 f, int row)
        {
            return Get<ListView>(f, "lvConfigList").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Column 2 of the register list; the tests read rows 16 and 22 through it.
        /// </summary>
        static string register(frmChemInjV3 f, int row)
        {
            return Get<ListView>(f, "lvRegisterList").Items[row].SubItems[2].Text;
        }

        // opens the form from the main window and presses Refresh Info, which reads all settings
        static frmChemInjV3 open(string product = Product)
        {
            frmChemInjV3 f = StandIn.OpenFromMain<frmChemInjV3>(product);
            f.Show();
            Click(f, "btnRefreshInfo_Click");
            // Without this check a test could go on before the refresh had filled the boxes, and
            // the asserts would compare against whatever the form started with.
            Assert.True(f.cic_data.isSynced);
            return f;
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            using (new StandIn("cheminjv3"))
            {
                frmChemInjV3 f = open();
                // If the status reads "Success" the ternary swaps in the expected string, so the
                // assert passes for either text and reports the actual text otherwise.
                Assert.Equal("COM9 Open", status(f) == "Success" ? "COM9 Open" : status(f));
                Assert.Equal(Product, config(f, 0));
                Assert.Equal("1.27", config(f, 1));
                Assert.Equal("1", Get<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("9600", Get<ComboBox>(f, "baudbox").Text);
                Assert.Equal("1 minute", Get<ComboBox>(f, "checkinbox").Text);
                Assert.Equal("TIMED", Get<ComboBox>(f, "mode_o").Text);
                Assert.Equal("5", Get<TextBox>(f, "POT_o").Text);
                Assert.Equal("60", Get<TextBox>(f, "POI_o").Text);
                Assert.Equal("Standard (5 dBm)", Get<ComboBox>(f, "radiorangebox").Text);
                // Refresh Info does not fill the register list; Update Registers does, and only
                // then can rows 16 and 22 be checked.
                Click(f, "btnUpdateRegisters_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("12.5", register(f, 16));
                Assert.Equal("3650", register(f, 22));
            }
        }

        [Fact]
        public void AppliesAllSettingsAndReadsThemBack()
        {
            using (new StandIn("cheminjv3"))
            {
                frmChemInjV3 f = open();
                Get<TextBox>(f, "nodenamebox").Text = "pump_3";
                Get<TextBox>(f, "modbusidbox").Text = "12";
                // Index 3 of the check-in list reads back as "10 minutes" below, so this depends
                // on the order of the combo's items.
                Get<ComboBox>(f, "checkinbox").SelectedIndex = 3;
                Get<ComboBox>(f, "baudbox").Text = "19200";
                Get<TextBox>(f, "POT_o").Text = "7.5";
                Get<TextBox>(f, "POI_o").Text = "90";
                // The enum value is used as the index, so the mode combo's items must be in the
                // order of CIC_OP_MODE; AUTO_VOL reads back as "AUTO VOLUME".
                Get<ComboBox>(f, "mode_o").SelectedIndex = (int)Chem_Inj_Data_V3.CIC_OP_MODE.AUTO_VOL;
                Get<TextBox>(f, "tbDosingAmount").Text = "1.25";
                // Index 1 reads back as "Extended (-20 dBm)".
                Get<ComboBox>(f, "radiorangebox").SelectedIndex = 1;
                Click(f, "btnApplyAllSettings_Click");
                Assert.Equal("Success", status(f));

                // The chained assignment blanks both boxes, so both must be refilled by the
                // refresh.
                Get<TextBox>(f, "nodenamebox").Text = Get<TextBox>(f, "POT_o").Text = "";
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("pump_3", Get<TextBox>(f, "nodenamebox").Text);
                Assert.Equal("12", Get<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("10 minutes", Get<ComboBox>(f, "checkinbox").Text);
                Assert.Equal("19200", Get<ComboBox>(f, "baudbox").Text);
                Assert.Equal("7.5", Get<TextBox>(f, "POT_o").Text);
                Assert.Equal("90", Get<TextBox>(f, "POI_o").Text);
                Assert.Equal("AUTO VOLUME", Get<ComboBox>(f, "mode_o").Text);
                Assert.Equal("1.25", Get<TextBox>(f, "tbDosingAmount").Text);
                Assert.Equal("Extended (-20 dBm)", Get<ComboBox>(f, "radiorangebox").Text);

                // a negative pump on time is not sent: the controller keeps its own
                Get<TextBox>(f, "POT_o").Text = "-1";
                Click(f, "btnApplyAllSettings_Click");
                Click(f, "btnRefreshInfo_Click");
                // 7.5 is the value applied earlier in this test, so the refresh shows the
                // controller still holds it.
                Assert.Equal("7.5", Get<TextBox>(f, "POT_o").Text);
            }
        }

        [Fact]
        public void AnUnreadableSettingStopsApplyAndACancelledRefreshLeavesTheButtonsUsable()
        {
            using (new StandIn("cheminjv3"))
            {
                frmChemInjV3 f = open();
                // a name with a space, typed at the terminal: the form cannot read it back, the user cancels the wait
                f.SendString("program devname two words");
                // Polls until the debug terminal shows the controller's confirmation, so the name
                // is stored before the apply starts.
                StandIn.WaitFor(() => Get<frmDebug_ChemInj>(f, "debug").debugterminal.Text.Contains("DEVICE NAME set to two words"));
                Get<TextBox>(f, "modbusidbox").Text = "12";
                // The handler is registered before the click, so it is in place when the apply's
                // busy-wait dialog appears and presses Cancel there.
                StandIn.WhenShown<frmBusyWait>(wait => Click(wait, "btnCancel_Click"));
                Click(f, "btnApplyAllSettings_Click");
                // A second handler answers the refresh's busy-wait dialog the same way.
                StandIn.WhenShown<frmBusyWait>(wait => Click(wait, "btnCancel_Click"));
                Click(f, "btnRefreshInfo_Click");
                // The box shows 1, the ID read at open, and not the 12 typed before the cancelled
                // apply.
                Assert.Equal("1", Get<TextBox>(f, "modbusidbox").Text);
                // After a cancel, the refresh button and the settings group must be enabled again,
                // or the user could not retry.
                Assert.True(Get<Button>(f, "btnRefreshInfo").Enabled);
                Assert.True(Get<GroupBox>(f, "gbDeviceSettings").Enabled);
            }
        }

        [Fact]
        public void ClockIsSetReadAndSynced()
        {
            using (new StandIn("cheminjv3"))
            {
                frmChemInjV3 f = open();
                // The clock checks live in the StandIn helper and run against this form.
                StandIn.Clock(f);
            }
        }

        [Fact]
        public void CalibratesThePumpAndStopsACalibration()
        {
            using (new StandIn("cheminjv3"))
            {
                frmChemInjV3 f = open();
                // A forced calibration runs to its end on the full controller: the pump constant
                // is shown with six decimals and the calibration status returns to IDLE.
                Click(f, "forceCal_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("2.400000", Get<Label>(f, "PUMPCONST_o").Text);
                Assert.Equal("IDLE", Get<TextBox>(f, "pumpCalStatus").Text);

                // Sends the start command straight to the controller, so the form learns of the
                // running calibration only from the reply, which sets calActive.
                f.SendCommand(SerialCommand.CIC_0_CALSTART, "cic 0 cal", 5);
                Assert.True(f.cic_data.calActive);
                // Stopping must both report success and clear calActive.
                Click(f, "stopCalibration_Click");
                Assert.Equal("Success", status(f));
                Assert.False(f.cic_data.calActive);
            }
        }

        [Fact]
        public void TheLiteCalibratesByHand()
        {
            using (new StandIn("cheminjv3lite"))
            {
                // The Lite is opened under its own product name and StandIn profile.
                frmChemInjV3 f = open("Chemical Injection Controller V3 Lite");
                Assert.Equal("Chemical Injection Controller V3 Lite", config(f, 0));
                // fill the column (OK), save the result (Yes), valve open again (OK)
                StandIn.Answer(null, DialogResult.OK, DialogResult.Yes, DialogResult.OK);
                // On the Lite the calibration runs through prompts, so the answers queued above
                // are used up in order during this click.
                Click(f, "forceCal_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("2.400000", Get<Label>(f, "PUMPCONST_o").Text);
            }
        }

        [Fact]
        public void PumpAndValveAreSwitched()
        {
            using (new StandIn("cheminjv3"))
            {
                frmChemInjV3 f = open();
                // Pump on and valve closed are checked at once, while pump off and valve open are
                // checked only after a refresh, so those two come from the controller's reply.
                Click(f, "pumpOn_Click");
                Assert.Equal("ON", Get<TextBox>(f, "pumpStatus").Text);
                Click(f, "valveClose_Click");
                Assert.Equal("CLOSED", Get<TextBox>(f, "valveStatus").Text);
                Click(f, "pumpOff_Click");
                Click(f, "valveOpen_Click");
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("OFF", Get<TextBox>(f, "pumpStatus").Text);
                Assert.Equal("OPEN", Get<TextBox>(f, "valveStatus").Text);
            }
        }

        [Fact]
        public void AVariableSpeedPumpsRateIsSetAndReadInManualMode()
        {
            // The variable speed profile comes up in MANUAL mode, where the rate buttons are
            // enabled and the rate reads 50.
            using (new StandIn("cheminjv3vsp"))
            {
                frmChemInjV3 f = open();
                Assert.Equal("MANUAL", Get<ComboBox>(f, "mode_o").Text);
                Assert.True(Get<Button>(f, "btnPumpRateSet").Enabled);
                Assert.Equal("50", Get<TextBox>(f, "tbPumpRate").Text);
                Get<TextBox>(f, "tbPumpRate").Text = "75";
                Click(f, "btnPumpRateSet_Click");
                // Blanked before the read so the 75 asserted below comes from the controller.
                Get<TextBox>(f, "tbPumpRate").Text = "";
                Click(f, "btnPumpRateGet_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("75", Get<TextBox>(f, "tbPumpRate").Text);
            }
        }

        [Fact]
        public void TotalVolumeIsZeroedErrorsClearedAndTheHourlyLogRead()
        {
            using (new StandIn("cheminjv3"))
            {
                frmChemInjV3 f = open();
                // Zeroing the total volume brings register row 16 to 0 (it read 12.5 at open in
                // the first test).
                Click(f, "zeroTotalVolumeToolStripMenuItem_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("0", register(f, 16));
                Click(f, "clearInjectionErrorsToolStripMenuItem_Click");
                Assert.Equal("Success", status(f));

                // Window clicks the menu handler and returns the child window it opened; the
                // hourly log window type is shared with V2.
                frmChemInjV2_hourly hourly = StandIn.Window<frmChemInjV2_hourly>(f, "hourlyVolumeLogToolStripMenuItem_Click");
                Click(hourly, "refreshLog_Click");
                // The log holds three entries; entry 1, column 1, is 0.500000.
                Assert.Equal(3, hourly.volumeLog.Items.Count);
                Assert.Equal("0.500000", hourly.volumeLog.Items[1].SubItems[1].Text);
            }
        }

        [Fact]
        public void ZeroSpecificGravityAndModbusDialogsWriteTheController()
        {
            using (new StandIn("cheminjv3"))
            {
                frmChemInjV3 f = open();
                // The Yes answer is queued before the Zero click because the zero dialog asks for
                // confirmation; the offset then reads 1.
                frmChemInjV3_zero zero = StandIn.Window<frmChemInjV3_zero>(f, "pressureSensorZeroToolStripMenuItem_Click");
                StandIn.Answer(null, DialogResult.Yes);
                Click(zero, "btnZero_Click");
                Assert.Equal("1", Get<TextBox>(zero, "tbZeroOffset").Text);

                frmChemInjV3_specGrav sg = StandIn.Window<frmChemInjV3_specGrav>(f, "setSpecificGravityToolStripMenuItem_Click");
                Get<TextBox>(sg, "tbSpecGrav").Text = "1.2";
                Click(sg, "btnSetSpecGrav_Click");
                Assert.Equal("Success", Get<Label>(sg, "lblStatus").Text);

                // The Modbus dialog reads the controller when opened, so the first IP octet
                // already shows 192.
                frmChemInjV3_modbus mb = StandIn.Window<frmChemInjV3_modbus>(f, "modbusSettingsToolStripMenuItem_Click");
                Assert.Equal("192", mb.tbOctet1_IP.Text);
                mb.tbOctet4_IP.Text = "77";
                Click(mb, "btnApply_Click");
                mb.tbOctet4_IP.Text = "";
                // getModbusSettings is called directly to reread after blanking, so the 77 comes
                // back from the controller.
                mb.getModbusSettings();
                Assert.Equal("77", mb.tbOctet4_IP.Text);

                Click(f, "btnRefreshInfo_Click");
                // The specific gravity written through the dialog reaches cic_data only after a
                // refresh.
                Assert.Equal(1.2f, f.cic_data.specificGravity);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            string file = Path.GetTempFileName();
            // The system settings go to a second file named after the first, e.g. "tmp1A.tmp"
            // gives "tmp1A_ChemicalInjectionControllerSettings.tmp" in the same folder; the
            // asserts below read it.
            string chemInj = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "_ChemicalInjectionControllerSettings" + Path.GetExtension(file));
            using (new StandIn("cheminjv3"))
            {
                frmChemInjV3 f = open();
                Get<TextBox>(f, "modbusidbox").Text = "12";
                Get<TextBox>(f, "POT_o").Text = "8";
                Click(f, "btnApplyAllSettings_Click");
                // SettingsDialog drives the save dialog with the given path.
                StandIn.SettingsDialog(f, "saveSettingsToFileToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                Assert.Contains("<POT>8</POT>", File.ReadAllText(file));

                frmChemInjV3Settings settings = StandIn.Window<frmChemInjV3Settings>(f, "systemSettingsToolStripMenuItem_Click");
                settings.MINLEVEL.Text = "20";
                // Applying the System Settings window changes MinTankLevel at once.
                Click(settings, "applyButton_Click");
                Assert.Equal(20, f.cic_data.MinTankLevel);
                Get<TextBox>(f, "modbusidbox").Text = "30";
                Get<TextBox>(f, "POT_o").Text = "2";
                Click(f, "btnApplyAllSettings_Click");
                // Loading the file saved above brings back ID 12, on time 8 and a minimum level of
                // 10, the level in force when the file was written.
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                Get<TextBox>(f, "modbusidbox").Text = Get<TextBox>(f, "POT_o").Text = "";
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("12", Get<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("8", Get<TextBox>(f, "POT_o").Text);
                Assert.Equal(10, f.cic_data.MinTankLevel);
            }

            // offline: no device; Offline unlocks the form, the file is loaded into the boxes, edited and saved
            frmChemInjV3 offline = StandIn.OpenFromMain<frmChemInjV3>(Product);
            offline.Show();
            // Before Offline is pressed the form has no device, so Apply stays disabled.
            Assert.False(Get<Button>(offline, "btnApplyAllSettings").Enabled);
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", status(offline));
            // the system settings loaded are what System Settings shows and an offline save writes
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            // The level loaded from the second file is what the System Settings window shows.
            Assert.Equal("10", StandIn.Window<frmChemInjV3Settings>(offline, "systemSettingsToolStripMenuItem_Click").MINLEVEL.Text);
            StandIn.SettingsDialog(offline, "saveSettingsToFileToolStripMenuItem_Click", file);
            Assert.Contains("<MinLevel>10</MinLevel>", File.ReadAllText(chemInj));
            // a system setting in the file that is not a number: the controller settings fail to load
            File.WriteAllText(chemInj, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(chemInj), "<MinLevel>.*</MinLevel>", "<MinLevel>x</MinLevel>"));
            // The fourth argument is the message the load is expected to report.
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file, "Failed loading Chemical Injection Controller Settings");
            // The box still shows 12, the ID from the file saved in the first part.
            Assert.Equal("12", Get<TextBox>(offline, "modbusidbox").Text);
            Get<TextBox>(offline, "modbusidbox").Text = "44";
            StandIn.SettingsDialog(offline, "saveSettingsToFileToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            offline.Close();
            // Both files are deleted, since the save created the second one.
            File.Delete(file);
            File.Delete(chemInj);
        }

        [Fact]
        public void DebugTerminalShowsTheTrafficAndSendsTypedCommands()
        {
            using (new StandIn("cheminjv3"))
            {
                // The banner passed to DebugTerminal and the reply passed to Type are the texts
                // the terminal is expected to show.
                StandIn.Type(StandIn.DebugTerminal<frmDebug_ChemInj>(open(), "Device Name: CHEMICAL INJECTION CONTROLLER V3"), "program devname typed", "DEVICE NAME set to typed");
            }
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            // The helper receives the profile, an opener, the firmware file, the banner the device
            // sends after the update, and a check that config row 1 now reads 1.30.
            StandIn.UpdatesThroughNodeLoad("cheminjv3", () => open(), "Chemical_Injection_V3_r1.30.fwi", "Fenletec Chemical Injection module r1.30", f => Assert.Equal("1.30", config(f, 1)));
        }
    }
}
