/*
 * Drives the Hydra chemical injection form through xUnit facts, each run inside a StandIn scope
 * keyed "hydra" (or "counter" for the conflict case) that is disposed when the fact ends. Controls
 * and handlers are reached by name through the Reflect helpers: Get reads a named member and Click
 * calls a named handler, optionally with the control that sent it. Most facts follow one rhythm:
 * open the form and read everything, change values through the set handlers, then press mbconnect
 * to read again and compare the boxes and the config list. The small helpers pick cells out of the
 * list views by row, so the facts compare plain strings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmChemInjHydraTests
    {
        /// <summary>
        /// Name the main window opens this form by; the TCP and conflict facts use it too.
        /// </summary>
        const string Product = "Chemical Injection Controller Hydra";

        /// <summary>
        /// Column 1 of a row in the config list holds the value shown for that setting; row 1, for
        /// example, reads "1" after open and "7" once 7 is written.
        /// </summary>
        static string config(frmChemInjHydra f, int row)
        {
            return Reflect.Get<ListView>(f, "mbconfiglist").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Column 2 of a row in the injection list; some facts select the controller1 or
        /// controller2 radio button before reading it.
        /// </summary>
        static string injection(frmChemInjHydra f, int row)
        {
            return Reflect.Get<ListView>(f, "injectionlist").Items[row].SubItems[2].Text;
        }

        /// <summary>
        /// Text of the status strip label, which reads "Success" or a message such as "Process was
        /// aborted" after a handled action.
        /// </summary>
        static string status(frmChemInjHydra f)
        {
            return Get<ToolStripStatusLabel>(f, "mbstatuslabel").Text;
        }

        // opens the form from the main window and presses Open, which opens the port and reads all settings
        static frmChemInjHydra open()
        {
            frmChemInjHydra f = StandIn.OpenFromMain<frmChemInjHydra>(Product);
            // With this form the read has finished by the time the Open handler returns, so the
            // status can be checked straight away, with no polling.
            Click(f, "mbopenButton_Click");
            // Every fact that starts with open() relies on this Success; later asserts assume the
            // first read filled the list and boxes.
            Assert.Equal("Success", status(f));
            return f;
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                // The config rows below come from that first read; row 4 holds 0.75, which the
                // firmware fact later sees change to 0.80.
                Assert.Equal("COM9 Open", Get<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal("CIC Hydra", config(f, 0));
                Assert.Equal("1", config(f, 1));
                Assert.Equal("Connected -62dBm", config(f, 3));
                Assert.Equal("0.75", config(f, 4));
                Assert.Equal("0", config(f, 7));
                Assert.Equal("1 minute", config(f, 12));
                Assert.Equal("AUTO TRACKING", Get<ComboBox>(f, "mode").Text);
                Assert.Equal("100", Get<TextBox>(f, "PR0").Text);
                // MinTankLevel is read from the form's cic_data object rather than from a box, and
                // formatted to three decimals, so 10 appears as "10.000".
                Assert.Equal("10.000", f.cic_data.MinTankLevel.ToString("0.000"));
                // The dialog held in the form's settings field is already filled by the read,
                // though this fact never shows it.
                Assert.Equal("250.000", Get<frmChemInjHydraSettings>(f, "settings").KFACTOR.Text);
                Assert.True(Get<Button>(f, "setmodbus").Enabled);
            }
        }

        [Fact]
        public void WritesEachSettingAndReadsItBack()
        {
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                // Each box is filled and its set handler pressed in turn; nothing is checked until
                // the single read at mbconnect, so a write that fails shows up only in the asserts
                // further down.
                Get<TextBox>(f, "modbusidbox").Text = "7";
                Click(f, "setmodbusid_Click");
                Get<TextBox>(f, "nodenamebox").Text = "well_A";
                Click(f, "setnodename_Click");
                // Index 7 of the check-in list reads back in row 12 as "5 seconds", down from the
                // "1 minute" seen at open.
                Get<ComboBox>(f, "checkinbox").SelectedIndex = 7;
                Click(f, "setcheckin_Click");
                Get<ComboBox>(f, "radionetworkbox").SelectedIndex = 3;
                Click(f, "setradionetwork_Click");
                Get<ComboBox>(f, "radiogroupbox").Text = "5";
                Click(f, "setradiogroup_Click");
                // Index 1 of the range list comes back as "Short Range", index 4 of the baud list
                // as "19200" and index 2 of the frame list as "8O1".
                Get<ComboBox>(f, "radiorangebox").SelectedIndex = 1;
                Click(f, "setradiorange_Click");
                Get<ComboBox>(f, "baudbox").SelectedIndex = 4;
                Click(f, "setbaud_Click");
                Get<ComboBox>(f, "uartbox").SelectedIndex = 2;
                Click(f, "setuart_Click");
                // Index 2 of the mode list is TIMED; the other facts use index 1 for MANUAL.
                Get<ComboBox>(f, "mode").SelectedIndex = 2;
                Click(f, "setMode_Click");
                // Only the time of day is compared on read-back, so the picker's date part plays
                // no role; 6:30 is what must come back.
                Get<DateTimePicker>(f, "contractHour").Value = new DateTime(2014, 1, 1, 6, 30, 0);
                Click(f, "setContrHr_Click");
                Get<TextBox>(f, "PR2").Text = "77";
                Get<TextBox>(f, "DR2").Text = "33";
                // These three handlers are shared by numbered buttons, and the button passed
                // matches the boxes just filled: setAuto2 with PR2 and DR2, setAutoVol1 with
                // AUTOVOL1, setTimed0 with POT0.
                Click(f, "setAuto_Click", Get<Button>(f, "setAuto2"));
                Get<TextBox>(f, "AUTOVOL1").Text = "1.25";
                Click(f, "setAutoVol_Click", Get<Button>(f, "setAutoVol1"));
                Get<TextBox>(f, "POT0").Text = "20";
                Click(f, "setTimed_Click", Get<Button>(f, "setTimed0"));
                // With cryptoOn cleared the key box is set as a corporate ID, which row 7 then
                // shows as the plain "123".
                Reflect.Get<CheckBox>(f, "cryptoOn").Checked = false;
                Get<TextBox>(f, "cryptoKey").Text = "123";
                Click(f, "cryptoSet_Click");

                // mbconnect reads every setting again, so each assert below checks what the device
                // returned rather than the text just typed.
                Click(f, "mbconnect_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("7", config(f, 1));
                Assert.Equal("well_A", config(f, 2));
                Assert.Equal("123", config(f, 7));
                Assert.Equal("3", config(f, 8));
                Assert.Equal("5", config(f, 9));
                Assert.Equal("Short Range", config(f, 11));
                Assert.Equal("5 seconds", config(f, 12));
                Assert.Equal("19200", Get<ComboBox>(f, "baudbox").Text);
                Assert.Equal("8O1", Get<ComboBox>(f, "uartbox").Text);
                Assert.Equal("TIMED", Get<ComboBox>(f, "mode").Text);
                Assert.Equal(new TimeSpan(6, 30, 0), Get<DateTimePicker>(f, "contractHour").Value.TimeOfDay);
                Assert.Equal("77", Get<TextBox>(f, "PR2").Text);
                Assert.Equal("33", Get<TextBox>(f, "DR2").Text);
                // Numbers come back formatted, so 1.25 is shown as "1.250".
                Assert.Equal("1.250", Get<TextBox>(f, "AUTOVOL1").Text);
                Assert.Equal("20", Get<TextBox>(f, "POT0").Text);
            }
        }

        [Fact]
        public void SystemSettingsAndCalibrationDialogsWriteTheController()
        {
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                // StandIn.Window calls the menu handler and hands back the settings dialog it
                // shows, so its boxes can be filled directly.
                frmChemInjHydraSettings s = StandIn.Window<frmChemInjHydraSettings>(f, "systemSettingsToolStripMenuItem_Click");
                s.SCALE_high.Text = "30";
                s.SG.Text = "1.2";
                s.MINLEVEL.Text = "12.5";
                s.enableHighTemp.Checked = false;
                s.HIGHTEMP.Text = "70";
                // The dialog's set handler reports on the main form's status label, not on a label
                // of its own.
                Click(s, "setButton_Click");
                Assert.Equal("Success", status(f));
                // Clearing these two boxes after the write means the later "12.500" and "1.200"
                // can only have come from the read at mbconnect.
                s.MINLEVEL.Text = s.SG.Text = "";

                // calibration is offered in MANUAL mode
                Get<ComboBox>(f, "mode").SelectedIndex = 1;
                Click(f, "setMode_Click");
                // The callback is registered before the menu click that shows the calibration
                // dialog, so it is in place when the dialog appears; it checks the kfactorbox
                // value read at open, writes 275 and closes the dialog itself.
                StandIn.WhenShown<frmChemInjHydraCalibrate>(cal =>
                {
                    Assert.Equal("250.000", Get<TextBox>(cal, "kfactorbox").Text);
                    Get<TextBox>(cal, "kfactorbox").Text = "275";
                    Click(cal, "setKFactor_Click");
                    Assert.Equal("Success", Get<Label>(cal, "status").Text);
                    cal.Close();
                });
                Click(f, "gearMeterCalibrationToolStripMenuItem_Click");

                Click(f, "mbconnect_Click");
                // Values return with fixed decimals: 30 becomes "30.000" and 70 becomes "70.0".
                // enableTempSensor is checked although this fact never set it, and KFACTOR on the
                // settings dialog now shows the 275 written from the calibration dialog.
                Assert.Equal("30.000", s.SCALE_high.Text);
                Assert.Equal("1.200", s.SG.Text);
                Assert.Equal("12.500", s.MINLEVEL.Text);
                Assert.False(s.enableHighTemp.Checked);
                Assert.True(s.enableTempSensor.Checked);
                Assert.Equal("70.0", s.HIGHTEMP.Text);
                Assert.Equal("275.000", s.KFACTOR.Text);
            }
        }

        [Fact]
        public void PumpAndValvesRunOnlyInManualMode()
        {
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                // Right after open the mode is AUTO TRACKING and the pump button is disabled;
                // choosing index 1, MANUAL, and setting it enables the button.
                Assert.False(Get<Button>(f, "pumpOn").Enabled);
                Get<ComboBox>(f, "mode").SelectedIndex = 1;
                Click(f, "setMode_Click");
                Assert.True(Get<Button>(f, "pumpOn").Enabled);
                // The pump and valve handlers update their status boxes at once, without a read.
                Click(f, "pumpOn_Click");
                Click(f, "valveOpen_Click", Get<Button>(f, "valve3Open"));
                Assert.Equal("ON", Get<TextBox>(f, "pumpStatus").Text);
                Assert.Equal("OPEN", Get<TextBox>(f, "valve3Status").Text);
                // After the report update, with controller2 selected, row 5 of the injection list
                // reads 500, and the valve still shows OPEN.
                Click(f, "updateButton_Click");
                Get<RadioButton>(f, "controller2").Checked = true;
                Assert.Equal("500", injection(f, 5));
                Assert.Equal("OPEN", Get<TextBox>(f, "valve3Status").Text);
                // Stopping is checked through the status boxes alone: the valve closes and the
                // pump turns off.
                Click(f, "valveClose_Click", Get<Button>(f, "valve3Close"));
                Click(f, "pumpOff_Click");
                Assert.Equal("OFF", Get<TextBox>(f, "pumpStatus").Text);
                Assert.Equal("CLOSED", Get<TextBox>(f, "valve3Status").Text);
            }
        }

        [Fact]
        public void ReportShowsTheReadingsAndTheMenusZeroAndClear()
        {
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                // updateButton_Click fills both the report list and the injection list; report
                // rows 5 and 6 and injection row 8 are all read from column 2.
                Click(f, "updateButton_Click");
                ListView report = Get<ListView>(f, "reportlist");
                Assert.Equal("42.25", report.Items[5].SubItems[2].Text);
                Assert.Equal("12000", report.Items[6].SubItems[2].Text);
                Assert.Equal("12.5", injection(f, 8));
                // The zero item for injection 1 is passed as sender to the shared handler, and
                // injection row 8 then drops from 12.5 to 0.
                Click(f, "zeroInjectionVolumeToolStripMenuItem_Click", Get<ToolStripMenuItem>(f, "zeroInjection1VolumeToolStripMenuItem"));
                Assert.Equal("0", injection(f, 8));

                // With controller1 selected, injection row 0 is read from column 0, and the error
                // label holds a single message followed by a period and a space.
                Get<RadioButton>(f, "controller1").Checked = true;
                Assert.Equal("1200", Get<ListView>(f, "injectionlist").Items[0].SubItems[0].Text);
                Assert.Equal("Low Tank Level. ", Get<Label>(f, "errorBits").Text);
                // The clear item passed is the one named for injection 2; afterwards the label
                // reads No Errors.
                Click(f, "clearInjectionErrorsToolStripMenuItem_Click", Get<ToolStripMenuItem>(f, "clearInjection2ErrorsToolStripMenuItem"));
                Assert.Equal("No Errors", Get<Label>(f, "errorBits").Text);
            }
        }

        [Fact]
        public void SetsReadsAndSyncsTheClock()
        {
            using (new StandIn("hydra"))
            {
                // The form returned by open(), still inside the scope, is handed to the shared
                // clock check together with 5.
                StandIn.Clock(open(), 5);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            string file = Path.GetTempFileName();
            // Saving asks for one file name but writes two files: the chosen one, holding
            // modbusid, and a companion that adds _ChemicalInjectionControllerSettings before the
            // extension. For example, tmp1.tmp pairs with
            // tmp1_ChemicalInjectionControllerSettings.tmp.
            string chem = Path.ChangeExtension(file, null) + "_ChemicalInjectionControllerSettings.tmp";
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                // SettingsDialog runs the menu handler with file as the path chosen in its dialog.
                StandIn.SettingsDialog(f, "saveSettingsToFileToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>1</modbusid>", File.ReadAllText(file));
                // The minimum level is stored as 10, without the three decimals the box shows.
                Assert.Contains("<MinLevel>10</MinLevel>", File.ReadAllText(chem));

                // The device is changed after the save, so the read after loading shows that the
                // load wrote the saved values back: ID 1 and AUTO TRACKING return.
                Get<TextBox>(f, "modbusidbox").Text = "30";
                Click(f, "setmodbusid_Click");
                Get<ComboBox>(f, "mode").SelectedIndex = 1;
                Click(f, "setMode_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                Click(f, "mbconnect_Click");
                Assert.Equal("1", config(f, 1));
                Assert.Equal("AUTO TRACKING", Get<ComboBox>(f, "mode").Text);
            }

            // offline: no device; a fractional minimum tank level survives the load
            File.WriteAllText(chem, File.ReadAllText(chem).Replace("<MinLevel>10</MinLevel>", "<MinLevel>12.5</MinLevel>"));
            // The form is built with null and outside the StandIn scope; the offline button
            // enables the boxes so that a file can be loaded into them and edited.
            frmChemInjHydra offline = new frmChemInjHydra(null);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Get<TextBox>(offline, "mbcomStatus").Text);
            Assert.True(Get<TextBox>(offline, "modbusidbox").Enabled);
            // Offline, loading only fills the boxes, and the 12.5 edited into the companion file
            // shows as "12.500".
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("1", Get<TextBox>(offline, "modbusidbox").Text);
            Assert.Equal("12.500", Get<frmChemInjHydraSettings>(offline, "settings").MINLEVEL.Text);
            Get<TextBox>(offline, "modbusidbox").Text = "44";
            // Saving offline takes the boxes as they stand, so the typed 44 is written, and
            // MinLevel keeps 12.5 rather than being rounded.
            StandIn.SettingsDialog(offline, "saveSettingsToFileToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            Assert.Contains("<MinLevel>12.5</MinLevel>", File.ReadAllText(chem));
            offline.Close();
            File.Delete(file);
            File.Delete(chem);
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            // Runs the shared firmware check with the hydra key, the open helper, an image file
            // name and its banner; afterwards config row 4 must read 0.80 instead of the 0.75 seen
            // at open.
            StandIn.UpdatesThroughNodeLoad("hydra", open, "Chemical_Injection_Hydra_r0.80.fwi", "Fenletec Chemical Injection Hydra module r0.80", f => Assert.Equal("0.80", config(f, 4)));
        }

        [Fact]
        public void DebugTerminalShowsTheTrafficAndSendsTypedCommands()
        {
            using (new StandIn("hydra"))
            {
                // The terminal is taken from the opened form along with the device-name line it is
                // checked for, and the typed program command is matched against the reply given
                // with it.
                StandIn.Type(StandIn.DebugTerminal<frmDebug_ChemInj>(open(), "Device Name: CHEMICAL INJECTION CONTROLLER HYDRA"), "program devname typed", "DEVICE NAME set to typed");
            }
        }

        [Fact]
        public void ConnectsOverTcp()
        {
            // The second argument is the TCP port, the same one typed after the address below.
            using (new StandIn("hydra", 47215))
            {
                frmChemInjHydra f = StandIn.OpenFromMain<frmChemInjHydra>(Product);
                // With TCPbox checked, mbcomList carries an address and port, and the status box
                // names that endpoint instead of a COM port.
                Get<CheckBox>(f, "TCPbox").Checked = true;
                Get<ComboBox>(f, "mbcomList").Text = "127.0.0.1:47215";
                Click(f, "mbopenButton_Click");
                Assert.Equal("Connected to 127.0.0.1:47215", Get<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal("Success", status(f));
                Assert.Equal("CIC Hydra", config(f, 0));
                // Row 1 already shows 9 right after the set, with no mbconnect press.
                Get<TextBox>(f, "modbusidbox").Text = "9";
                Click(f, "setmodbusid_Click");
                Assert.Equal("9", config(f, 1));
            }
        }

        [Fact]
        public void AnotherDeviceAbortsTheRead()
        {
            // Keyed "counter", the scope answers the read at Open as another device type, which
            // the form refuses.
            using (new StandIn("counter"))
            {
                frmChemInjHydra f = StandIn.OpenFromMain<frmChemInjHydra>(Product);
                string shown = null;
                // Answer is registered before the click; it records the caption of the box shown
                // and answers OK, after which the read ends as aborted with row 0 left Unknown.
                StandIn.Answer(caption => shown = caption, DialogResult.OK);
                Click(f, "mbopenButton_Click");
                Assert.Equal("Device Type Conflict", shown);
                Assert.Equal("Process was aborted", status(f));
                Assert.Equal("Unknown", config(f, 0));
            }
        }
    }
}
