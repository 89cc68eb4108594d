/*
 * Drives frmChemInj through its private controls and click handlers, and checks what the form
 * shows after each action. Each test runs inside a using block of a StandIn built with a key such
 * as "cheminj" or "counter", and opens the form from the main window. It then sets boxes by field
 * name through Reflect and invokes handlers by method name with Click. Most write tests follow one
 * order: write a value, undo what the form holds locally (a combo index or a cic_data entry),
 * press mbconnect to read everything again, then assert on mbconfiglist rows, text boxes or
 * reportlist rows. Undoing the local copy first is what makes each assertion prove that the value
 * came back from the device.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    /// <summary>
    /// Tests share no state: each builds its own StandIn and form, and the helpers only read
    /// controls of the form they are given.
    /// </summary>
    public class frmChemInjTests
    {
        /// <summary>
        /// Passed to StandIn.OpenFromMain to open the form, and asserted as the form's title in the
        /// first test.
        /// </summary>
        const string Product = "Chemical Injection Controller";

        /// <summary>
        /// Returns column 1 of the given row of the private mbconfiglist. Fields are looked up by
        /// their string names at run time, so renaming one in the form still builds but fails these
        /// tests when they run.
        /// </summary>
        static string config(frmChemInj f, int row)
        {
            return Reflect.Get<ListView>(f, "mbconfiglist").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Returns column 2 of a reportlist row; the row numbers used in the asserts follow the
        /// order in which the form fills that list.
        /// </summary>
        static string reported(frmChemInj f, int row)
        {
            return Reflect.Get<ListView>(f, "reportlist").Items[row].SubItems[2].Text;
        }

        /// <summary>
        /// Text of the status strip label. "Success" there is how most tests confirm that every
        /// write before it was accepted.
        /// </summary>
        static string status(frmChemInj f)
        {
            return Reflect.Get<ToolStripStatusLabel>(f, "mbstatuslabel").Text;
        }

        // opens the form from the main window and waits for the read of all settings that its Shown event starts
        static frmChemInj open()
        {
            // Two signs together mark the end of the read: row 3 has left "Unknown" (the first
            // test shows it becomes the radio link text), and mbconnect is enabled again.
            return StandIn.OpenFromMain<frmChemInj>(Product, f => config(f, 3) != "Unknown" && Reflect.Get<Button>(f, "mbconnect").Enabled);
        }

        [Fact]
        public void OpensFromMainWindowAndReadsBothControllers()
        {
            // The StandIn is disposed at the end of the using block, so the form's connection
            // never outlives the test.
            using (new StandIn("cheminj"))
            {
                frmChemInj f = open();
                Assert.Equal(Product, f.Text);
                Assert.Equal("COM9 Open", Text(f, "mbcomStatus"));
                Assert.Equal("CIC/Oil", config(f, 0));
                Assert.Equal("1", config(f, 1));
                Assert.Equal("0.75", config(f, 4));
                Assert.Equal("2.60", config(f, 5));
                // Row 3 holds the radio link state with its signal level, not the port state; the
                // port state is shown in mbcomStatus.
                Assert.Equal("Connected -55dBm", config(f, 3));
                Assert.Equal("1 minute", config(f, 12));
                Assert.Equal("5", Text(f, "POT_o"));
                Assert.Equal("Not Calibrated", Text(f, "LASTCALTIME_o"));
                // A pump that was never calibrated shows up both in LASTCALTIME_o and as text in
                // errorBits; after a calibration, errorBits reads "No Errors".
                Assert.Equal("Pump Not Calibrated. ", Text(f, "errorBits"));
                // Checks the stored data of the second controller, not just the box, because the
                // read fills cic_data for both controllers.
                Assert.Equal(5, f.cic_data[1].POT);
                Assert.Equal("Success", status(f));
            }
        }

        /// <summary>
        /// Shorthand for the private combo boxes that the write tests select by index.
        /// </summary>
        static ComboBox combo(frmChemInj f, string control)
        {
            return Reflect.Get<ComboBox>(f, control);
        }

        [Fact]
        public void RefusesADeviceOfAnotherType()
        {
            // The StandIn is built with another device key here, so the form meets a device that
            // is not a chemical injection controller.
            using (new StandIn("counter"))
            {
                string shown = null;
                // Records the caption of the message box the form raises and answers it with OK,
                // so the test neither blocks nor needs a user.
                StandIn.Answer(caption => shown = caption, DialogResult.OK);
                // This uses OpenFromMain without the wait condition of open(), because the read
                // never completes and row 3 would stay "Unknown".
                frmChemInj f = StandIn.OpenFromMain<frmChemInj>(Product);
                StandIn.WaitFor(() => status(f) == "Process was aborted");
                Assert.Equal("Device Type Conflict", shown);
                // Row 4 is still "Unknown", which shows the form stopped after the type check and
                // read no settings.
                Assert.Equal("Unknown", config(f, 4));
            }
        }

        [Fact]
        public void WritesEachRadioAndNodeSettingAndReadsItBack()
        {
            using (new StandIn("cheminj"))
            {
                frmChemInj f = open();
                SetText(f, "modbusidbox", "7");
                Click(f, "setmodbusid_Click");
                SetText(f, "nodenamebox", "WELL_7");
                Click(f, "setnodename_Click");
                // Indices, not texts, are selected here; the read-back below shows which value
                // each index became on the device.
                combo(f, "radionetworkbox").SelectedIndex = 3;
                Click(f, "setradionetwork_Click");
                combo(f, "radiogroupbox").SelectedIndex = 5;
                Click(f, "setradiogroup_Click");
                combo(f, "radiorangebox").SelectedIndex = 1;
                Click(f, "setradiorange_Click");
                combo(f, "checkinbox").SelectedIndex = 2;
                Click(f, "setcheckin_Click");
                combo(f, "baudbox").SelectedIndex = 5;
                Click(f, "setbaud_Click");
                combo(f, "uartbox").SelectedIndex = 2;
                Click(f, "setuart_Click");
                // A single status check covers all eight writes, since any failure would leave a
                // different text in the status label.
                Assert.Equal("Success", status(f));

                // Both combos are put back to index 0 before the read, so 38400 and 8O1 can only
                // appear if the read sets them from the device.
                combo(f, "baudbox").SelectedIndex = combo(f, "uartbox").SelectedIndex = 0;
                Click(f, "mbconnect_Click");
                Assert.Equal("7", config(f, 1));
                Assert.Equal("WELL_7", config(f, 2));
                Assert.Equal("3", config(f, 8));
                Assert.Equal("5", config(f, 9));
                // Radio range index 1 comes back in two rows: row 10 as "-20" and row 11 as "Short
                // Range".
                Assert.Equal("-20", config(f, 10));
                Assert.Equal("Short Range", config(f, 11));
                // Check-in index 2 is read back as "4.5 minutes" in row 12.
                Assert.Equal("4.5 minutes", config(f, 12));
                Assert.Equal("38400", Text(f, "baudbox"));
                Assert.Equal("8O1", Text(f, "uartbox"));
            }
        }

        [Fact]
        public void WritesEachSettingOfTheSecondControllerAndReadsItBack()
        {
            using (new StandIn("cheminj"))
            {
                frmChemInj f = open();
                // The radio buttons are numbered from zero, so controller1 selects the second
                // controller, and the group box title changes to "Controller 2 Parameters".
                Reflect.Get<RadioButton>(f, "controller1").Checked = true;
                Assert.Equal("Controller 2 Parameters", Text(f, "cicparams_o"));
                combo(f, "mode_o").SelectedIndex = 2;
                Click(f, "setMode_Click");
                // Only the time part of the picker matters; the read-back compares the value
                // formatted as "HH:mm".
                Reflect.Get<DateTimePicker>(f, "contractHour_o").Value = new DateTime(2014, 1, 1, 6, 30, 0);
                Click(f, "setContrHr_Click");
                SetText(f, "SCALE_low_o", "1");
                SetText(f, "SCALE_high_o", "50");
                SetText(f, "SG_o", "1.2");
                SetText(f, "OFFS_o", "2");
                Click(f, "setTank_Click");
                SetText(f, "PR_o", "100");
                SetText(f, "DR_o", "250");
                Click(f, "setAuto_Click");
                SetText(f, "POT_o", "7");
                SetText(f, "POI_o", "90");
                Click(f, "setTimed_Click");
                SetText(f, "CALRUNTIME_o", "6");
                combo(f, "TDIAM_o").SelectedIndex = 1;
                SetText(f, "AUTOCALINT_o", "48");
                Click(f, "setCal_Click");
                Assert.Equal("Success", status(f));

                // Replacing the stored data of controller 2 with a fresh object means every value
                // asserted after the read must have come from the device.
                f.cic_data[1] = new Chem_Inj_Data();
                Click(f, "mbconnect_Click");
                Assert.Equal(2, combo(f, "mode_o").SelectedIndex);
                Assert.Equal("06:30", Reflect.Get<DateTimePicker>(f, "contractHour_o").Value.ToString("HH:mm"));
                // Read-back formats differ per field: scale, specific gravity and offset come back
                // with three decimals, while rates and times come back as whole numbers.
                Assert.Equal(new[] { "1.000", "50.000", "1.200", "2.000", "100", "250", "7", "90", "6", "0.430", "48" },
                    new[] { "SCALE_low_o", "SCALE_high_o", "SG_o", "OFFS_o", "PR_o", "DR_o", "POT_o", "POI_o", "CALRUNTIME_o", "TDIAM_o", "AUTOCALINT_o" }.Select(c => Text(f, c)));
                // Each value is checked only as the text the form shows after the read.
                Assert.Equal("Estimated 100.8 qt/day", Text(f, "autoEstimate_o"));

                // the first controller kept its own settings
                Reflect.Get<RadioButton>(f, "controller0").Checked = true;
                Assert.Equal("5", Text(f, "POT_o"));
                Assert.Equal(0, combo(f, "mode_o").SelectedIndex);
            }
        }

        [Fact]
        public void SwitchesBetweenOilAndGasAndWritesTheGasSettings()
        {
            using (new StandIn("cheminj"))
            {
                frmChemInj f = open();
                // Changing the type rewrites row 0, and swaps the oil parameter group for the gas
                // group.
                Click(f, "gasModeToolStripMenuItem_Click");
                Assert.Equal("CIC/Gas", config(f, 0));
                Assert.True(Reflect.Get<GroupBox>(f, "cicparams_g").Visible);
                Assert.False(Reflect.Get<GroupBox>(f, "cicparams_o").Visible);
                combo(f, "UNITS_g").SelectedIndex = 2;
                SetText(f, "PRODTHRESH_g", "40");
                SetText(f, "STAYON_g", "30");
                SetText(f, "PR_g", "10");
                // The gas group uses the same setAuto_Click handler as the oil group.
                Click(f, "setAuto_Click");

                // Clears controller 1's local data before the read, so the gas values shown after
                // it come from the device.
                f.cic_data[0] = new Chem_Inj_Data();
                Click(f, "mbconnect_Click");
                Assert.Equal("CIC/Gas", config(f, 0));
                Assert.Equal(2, combo(f, "UNITS_g").SelectedIndex);
                Assert.Equal("40", Text(f, "PRODTHRESH_g"));
                Assert.Equal("30", Text(f, "STAYON_g"));
                Assert.Equal("10", Text(f, "PR_g"));

                // Switching back restores the "CIC/Oil" type and makes the oil group visible
                // again.
                Click(f, "oilModeToolStripMenuItem_Click");
                Assert.Equal("CIC/Oil", config(f, 0));
                Assert.True(Reflect.Get<GroupBox>(f, "cicparams_o").Visible);
            }
        }

        [Fact]
        public void ReadsSetsAndSyncsTheClock()
        {
            using (new StandIn("cheminj"))
            {
                frmChemInj f = open();
                DateTimePicker clock = Reflect.Get<DateTimePicker>(f, "clockselect");
                // Sets a fixed date, then overwrites the picker with a different one, so that the
                // read has to bring the set time back.
                clock.Value = new DateTime(2025, 3, 4, 5, 6, 7);
                Click(f, "setClock_Click");
                clock.Value = new DateTime(2020, 1, 1);
                Click(f, "readClock_Click");
                // Allows 0 to 5 seconds because the device clock keeps running between the write
                // and the read.
                Assert.InRange((clock.Value - new DateTime(2025, 3, 4, 5, 6, 7)).TotalSeconds, 0, 5);

                // the PC time is sent as the next second starts
                StandIn.WaitFor(() => DateTime.Now.Millisecond < 300);
                DateTime before = DateTime.Now;
                Click(f, "syncClockwithPC_Click");
                // The lower bound is the time left until the next whole second. For example, if
                // before is at .120 s, the click must take at least 0.88 s.
                Assert.InRange((DateTime.Now - before).TotalSeconds, 1 - before.Millisecond / 1000.0, 5);
                clock.Value = new DateTime(2020, 1, 1);
                Click(f, "readClock_Click");
                // Allows the device to be up to one second behind, since the device clock may show
                // only whole seconds.
                Assert.InRange((DateTime.Now - clock.Value).TotalSeconds, -1, 5);
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void SwitchesPumpValveAndAux()
        {
            using (new StandIn("cheminj"))
            {
                frmChemInj f = open();
                Click(f, "pumpOn_Click");
                Click(f, "valveClose_Click");
                Click(f, "auxOn_Click");
                // Pump, valve and aux status are each compared right after their own command, with
                // no separate read.
                Assert.Equal(new[] { "ON", "CLOSED", "ON" }, new[] { Text(f, "pumpStatus"), Text(f, "valveStatus"), Text(f, "auxStatus") });
                Click(f, "pumpOff_Click");
                Click(f, "valveOpen_Click");
                Click(f, "auxOff_Click");
                Assert.Equal(new[] { "OFF", "OPEN", "OFF" }, new[] { Text(f, "pumpStatus"), Text(f, "valveStatus"), Text(f, "auxStatus") });
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void CalibratesThePumpAndStopsACalibration()
        {
            using (new StandIn("cheminj"))
            {
                frmChemInj f = open();
                // In the first read the mode is index 0, and a calibration is refused with this
                // status text.
                Click(f, "forceCal_Click");
                Assert.Equal("Unable to calibrate in DISABLED mode", status(f));

                // Mode index 2 is a mode that accepts a calibration; the same index is used in the
                // second-controller test.
                combo(f, "mode_o").SelectedIndex = 2;
                Click(f, "setMode_Click");
                Click(f, "forceCal_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("IDLE", Text(f, "pumpCalStatus"));
                Assert.NotEqual("Not Calibrated", Text(f, "LASTCALTIME_o"));
                // The constant from the finished run is kept, so that the aborted run below can be
                // shown to leave it unchanged.
                string constant = Text(f, "PUMPCONST_o");
                Assert.NotEqual("0.000000", constant);
                Assert.Equal("No Errors", Text(f, "errorBits"));

                // Stop while the calibration runs
                Timer stop = new Timer { Interval = 1000 };
                // The timer is disposed before clicking, so it fires only once.
                stop.Tick += (sender, e) => { stop.Dispose(); Click(f, "stopCalibration_Click"); };
                stop.Start();
                DateTime before = DateTime.Now;
                Click(f, "forceCal_Click");
                // The call returning within 3 seconds while the stop fires at 1 second shows the
                // stop ended the run early.
                Assert.InRange((DateTime.Now - before).TotalSeconds, 0, 3);
                // The abort is confirmed through the text of the form's debug terminal, which
                // names controller 0.
                Assert.Contains("CIC 0 Calibration Aborted", Reflect.Get<frmDebug>(f, "debug").debugterminal.Text);
                Assert.Equal("IDLE", Text(f, "pumpCalStatus"));
                Assert.Equal(constant, Text(f, "PUMPCONST_o"));
            }
        }

        [Fact]
        public void ReportsTheLiveValuesOfEachController()
        {
            using (new StandIn("cheminj"))
            {
                frmChemInj f = open();
                Click(f, "updateButton_Click");
                Assert.Equal("12000", reported(f, 17));
                Assert.Equal("DISABLED", reported(f, 0));
                Assert.Equal("512", reported(f, 6));
                Assert.Equal("3000", reported(f, 11));
                Assert.Equal("50", reported(f, 12));
                // Selecting the second controller refills reportlist from its data without another
                // update, so rows 11 and 12 change to its values.
                Reflect.Get<RadioButton>(f, "controller1").Checked = true;
                Assert.Equal("3500", reported(f, 11));
                Assert.Equal("62.5", reported(f, 12));
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            // GetTempFileName creates the file. The second settings file is written beside it
            // under a derived name: for example, tmp1A.tmp gives
            // tmp1A_ChemicalInjectionControllerSettings.tmp.
            string file = Path.GetTempFileName();
            string cicFile = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "_ChemicalInjectionControllerSettings" + Path.GetExtension(file));
            using (new StandIn("cheminj"))
            {
                frmChemInj f = open();
                SetText(f, "modbusidbox", "12");
                Click(f, "setmodbusid_Click");
                SetText(f, "POT_o", "9");
                Click(f, "setTimed_Click");
                StandIn.SettingsDialog(f, "saveSettingsToFileToolStripMenuItem_Click", file);
                // Node settings such as modbusid go to the chosen file, while controller settings
                // such as POT1 go to the derived file.
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                Assert.Contains("<POT1>9</POT1>", File.ReadAllText(cicFile));

                // The device is changed away from the saved values, so that loading the file has
                // to write 12 and 9 back.
                SetText(f, "modbusidbox", "30");
                Click(f, "setmodbusid_Click");
                SetText(f, "POT_o", "3");
                Click(f, "setTimed_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                // Controller 1's local data is dropped before the read, so "9" proves the load
                // wrote POT to the device.
                f.cic_data[0] = new Chem_Inj_Data();
                Click(f, "mbconnect_Click");
                Assert.Equal("12", config(f, 1));
                Assert.Equal("9", Text(f, "POT_o"));
            }

            // offline: no device, the settings are loaded, edited and saved
            frmChemInj offline = new frmChemInj(null);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Text(offline, "mbcomStatus"));
            Assert.True(Reflect.Get<TextBox>(offline, "modbusidbox").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("12", Text(offline, "modbusidbox"));
            Assert.Equal("9", Text(offline, "POT_o"));
            SetText(offline, "modbusidbox", "44");
            StandIn.SettingsDialog(offline, "saveSettingsToFileToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            // POT1 still reads 9 because only modbusid was edited offline, and the save rewrote
            // both files.
            Assert.Contains("<POT1>9</POT1>", File.ReadAllText(cicFile));
            offline.Close();
            // Both files are removed; the derived one is not covered by GetTempFileName's cleanup.
            File.Delete(file);
            File.Delete(cicFile);
        }

        [Theory]
        [InlineData("Chemical_Injection_r0.80.fwi", "Fenletec Chemical Injection module r0.80", "updateAvailable", 4, "0.80")]
        [InlineData("spiNode_300mw_r2.70.fwi", "Fenletec Radio module r2.70", "radioupdateAvailable", 5, "2.70")]
        public void FirmwareUpdatesThroughNodeLoad(string file, string imageBanner, string offer, int row, string version)
        {
            // open is passed in so the helper can reopen the form and read the version again from
            // the given row.
            StandIn.UpdatesThroughNodeLoad("cheminj", open, file, imageBanner, f => Assert.Equal(version, config(f, row)), offer);
        }
    }
}
