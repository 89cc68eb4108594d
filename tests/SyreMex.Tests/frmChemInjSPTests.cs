/*
 * Exercises the SP chemical injection form under a StandIn scope keyed "cheminjsp". After each
 * Open press, the fact polls with StandIn.WaitFor until the read has filled the list, where the
 * Hydra facts check at once. Facts write values through the named set handlers, reset or clear the
 * boxes, then press mbconnect and compare what the read puts back. Others feed device text to
 * StringParser, check that bad input is refused before any write, or round-trip settings through a
 * pair of XML files both online and offline.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmChemInjSPTests
    {
        /// <summary>
        /// Name the main window opens this form by; ConnectsOverTcp skips the main window and
        /// builds the form directly.
        /// </summary>
        const string Product = "Chemical Injection Controller SP";

        /// <summary>
        /// Value column of the config list; row 12, for example, turns from "1 minute" to "300
        /// seconds" after a 300-second check-in is written.
        /// </summary>
        static string config(frmChemInjSP f, int row)
        {
            return Reflect.Get<ListView>(f, "mbconfiglist").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Value column of the report list, filled by updateButton_Click; row 0 shows MANUAL in the
        /// valve fact, and row 1 turns from 0 to 1 when the valve opens.
        /// </summary>
        static string reported(frmChemInjSP f, int row)
        {
            return Reflect.Get<ListView>(f, "reportlist").Items[row].SubItems[2].Text;
        }

        /// <summary>
        /// Status strip text, where the handlers leave either Success or the reason a value was
        /// refused.
        /// </summary>
        static string status(frmChemInjSP f)
        {
            return Reflect.Get<ToolStripStatusLabel>(f, "mbstatuslabel").Text;
        }

        // a value typed into a combo box selects no item (Mono keeps the old selection when Text is set)
        static void typeInto(ComboBox box, string text)
        {
            // The handler then sees SelectedIndex -1 with only Text set, as a user typing a value
            // would leave it.
            box.SelectedIndex = -1;
            box.Text = text;
        }

        // the main window opens the form on its port; the form's Open button opens the port and reads the whole configuration
        static frmChemInjSP open()
        {
            frmChemInjSP f = StandIn.OpenFromMain<frmChemInjSP>(Product);
            // The form must arrive with the main window's port, StandIn.Port, already chosen.
            Assert.Equal(StandIn.Port, Get<ComboBox>(f, "mbcomList").Text);
            Click(f, "mbopenButton_Click");
            // Waits until row 3 has left Unknown and mbconnect is enabled again; every fact that
            // uses open() reads the list only after this point.
            StandIn.WaitFor(() => config(f, 3) != "Unknown" && Get<Button>(f, "mbconnect").Enabled);
            return f;
        }

        [Fact]
        public void OpensFromMainWindowAndReadsTheConfiguration()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                Assert.Equal("COM9 Open", Get<TextBox>(f, "mbcomStatus").Text);
                // Unwritten settings show placeholders; the node name, for example, reads "not
                // set".
                Assert.Equal("CIC/Stand Pipe", config(f, 0));
                Assert.Equal("1", config(f, 1));
                Assert.Equal("not set", config(f, 2));
                Assert.Equal("Connected -62dBm", config(f, 3));
                Assert.Equal("0.75", config(f, 4));
                Assert.Equal("2.60", config(f, 5));
                // Row 6 is shown as an eight-digit hexadecimal value.
                Assert.Equal("0x00A1B2C3", config(f, 6));
                Assert.Equal("Long Range", config(f, 11));
                Assert.Equal("1 minute", config(f, 12));
                // Besides the list, the read fills the controller boxes: mode DISABLED, KFACTOR
                // and AUTOVOL with three decimals, contract hour 08:00, valve OPEN and 9600 baud.
                Assert.Equal("DISABLED", Get<ComboBox>(f, "mode_o").Text);
                Assert.Equal("1200.000", Get<TextBox>(f, "KFACTOR").Text);
                Assert.Equal("2.500", Get<TextBox>(f, "AUTOVOL").Text);
                Assert.Equal("08:00", Get<DateTimePicker>(f, "contractHour_o").Value.ToString("HH:mm"));
                Assert.Equal("OPEN", Get<TextBox>(f, "valveStatus").Text);
                Assert.Equal("9600", Get<ComboBox>(f, "baudbox").Text);
                // The clock picker is compared only by year, against the local clock.
                Assert.Equal(DateTime.Now.Year, Get<DateTimePicker>(f, "clockselect").Value.Year);
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void WritesThePrimarySettingsAndReadsThemBack()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                // All eight settings are sent before a single read checks them, and the status
                // must still be Success after the last one.
                Get<TextBox>(f, "modbusidbox").Text = "7";
                Click(f, "setmodbusid_Click");
                Get<TextBox>(f, "nodenamebox").Text = "tank_3";
                Click(f, "setnodename_Click");
                // 300 is typed rather than picked from the list, and it reads back as "300
                // seconds".
                typeInto(Get<ComboBox>(f, "checkinbox"), "300");
                Click(f, "setcheckin_Click");
                Get<ComboBox>(f, "radionetworkbox").SelectedIndex = 3;
                Click(f, "setradionetwork_Click");
                Get<ComboBox>(f, "radiogroupbox").SelectedIndex = 5;
                Click(f, "setradiogroup_Click");
                Get<ComboBox>(f, "radiorangebox").SelectedIndex = 1;
                Click(f, "setradiorange_Click");
                // Index 5 of the baud list comes back as 38400; the frame list is compared by its
                // index, 2, not by its text.
                Get<ComboBox>(f, "baudbox").SelectedIndex = 5;
                Click(f, "setbaud_Click");
                Get<ComboBox>(f, "uartbox").SelectedIndex = 2;
                Click(f, "setuart_Click");
                Assert.Equal("Success", status(f));

                Click(f, "mbconnect_Click");
                Assert.Equal("7", config(f, 1));
                Assert.Equal("tank_3", config(f, 2));
                Assert.Equal("3", config(f, 8));
                Assert.Equal("5", config(f, 9));
                Assert.Equal("Short Range", config(f, 11));
                Assert.Equal("300 seconds", config(f, 12));
                Assert.Equal("38400", Get<ComboBox>(f, "baudbox").Text);
                Assert.Equal(2, Get<ComboBox>(f, "uartbox").SelectedIndex);

                // a blank name clears it
                Get<TextBox>(f, "nodenamebox").Text = "";
                // An empty name is accepted, and the read shows "not set", the same placeholder
                // seen at open.
                Click(f, "setnodename_Click");
                Click(f, "mbconnect_Click");
                Assert.Equal("not set", config(f, 2));
            }
        }

        [Fact]
        public void RejectsInvalidPrimarySettingsWithoutSending()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                // 241 is one past the highest allowed ID, and the status message names the range 1
                // to 240.
                Get<TextBox>(f, "modbusidbox").Text = "241";
                Click(f, "setmodbusid_Click");
                Assert.Equal("Invalid Modbus ID: Valid IDs are 1 to 240", status(f));
                // much_too_long is 13 characters and is refused with a message starting "Invalid
                // Node Name".
                Get<TextBox>(f, "nodenamebox").Text = "much_too_long";
                Click(f, "setnodename_Click");
                Assert.StartsWith("Invalid Node Name", status(f));
                // 9000 is above the 3600-second ceiling named in the message.
                typeInto(Get<ComboBox>(f, "checkinbox"), "9000");
                Click(f, "setcheckin_Click");
                Assert.Equal("Enter checkin interval in seconds (5sec - 3600sec)", status(f));
                // The read afterwards still finds ID 1 and no name, so the refused values did not
                // reach the device.
                Click(f, "mbconnect_Click");
                Assert.Equal("1", config(f, 1));
                Assert.Equal("not set", config(f, 2));
            }
        }

        [Fact]
        public void WritesTheControllerSettingsAndReadsThemBack()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                // Index 2 of mode_o is ENABLED; the contract hour 6:30, AUTOVOL 4.75 and KFACTOR
                // 950.5 follow, each set through its own handler.
                Get<ComboBox>(f, "mode_o").SelectedIndex = 2;
                Click(f, "setMode_Click");
                Get<DateTimePicker>(f, "contractHour_o").Value = new DateTime(2014, 1, 1, 6, 30, 0);
                Click(f, "setContrHr_Click");
                Get<TextBox>(f, "AUTOVOL").Text = "4.75";
                Click(f, "setAutoVol_Click");
                Get<TextBox>(f, "KFACTOR").Text = "950.5";
                Click(f, "setKfactor_Click");
                Assert.Equal("Success", status(f));

                // Resetting the mode box and clearing KFACTOR before the read means the values
                // asserted below come from the read, not from what was left in the boxes.
                Get<ComboBox>(f, "mode_o").SelectedIndex = 0;
                Get<TextBox>(f, "KFACTOR").Text = "";
                Click(f, "mbconnect_Click");
                Assert.Equal("ENABLED", Get<ComboBox>(f, "mode_o").Text);
                // The read also stores the mode in the first entry of the form's cic_data.
                Assert.Equal(Chem_Inj_Data_SP.CIC_OP_MODE.ENABLED, f.cic_data[0].mode);
                Assert.Equal("06:30", Get<DateTimePicker>(f, "contractHour_o").Value.ToString("HH:mm"));
                // 4.75 and 950.5 come back with three decimals.
                Assert.Equal("4.750", Get<TextBox>(f, "AUTOVOL").Text);
                Assert.Equal("950.500", Get<TextBox>(f, "KFACTOR").Text);
            }
        }

        [Fact]
        public void ValveOpensAndClosesInManualModeAndReportsShowIt()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                // In DISABLED mode, as read at open, valveClose is disabled; index 1, MANUAL,
                // enables it.
                Assert.False(Get<Button>(f, "valveClose").Enabled);
                Get<ComboBox>(f, "mode_o").SelectedIndex = 1;
                Click(f, "setMode_Click");
                Assert.True(Get<Button>(f, "valveClose").Enabled);

                // valveClose updates the status box at once, and the report filled next shows 0 in
                // row 1.
                Click(f, "valveClose_Click");
                Assert.Equal("CLOSED", Get<TextBox>(f, "valveStatus").Text);
                Click(f, "updateButton_Click");
                Assert.Equal("MANUAL", reported(f, 0));
                Assert.Equal("0", reported(f, 1));
                // Rows 3 and 4 repeat the KFACTOR and AUTOVOL values read at open, 1200 and 2.5,
                // without trailing zeros.
                Assert.Equal("1200", reported(f, 3));
                Assert.Equal("2.5", reported(f, 4));
                Assert.Equal("12.75", reported(f, 6));
                Assert.Equal("12250", reported(f, 7));
                Assert.Equal("CLOSED", Get<TextBox>(f, "valveStatus").Text);

                // Opening the valve refreshes the report without another update press: row 1
                // becomes 1, and row 2 is checked only as at least 5000.
                Click(f, "valveOpen_Click");
                Assert.Equal("OPEN", Get<TextBox>(f, "valveStatus").Text);
                Assert.Equal("1", reported(f, 1));
                Assert.True(uint.Parse(reported(f, 2)) >= 5000);
            }
        }

        [Fact]
        public void SetsTheCorporateIdOrTheEncryptionKey()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                // cryptoOn is not touched first, and 123 reads back in row 7 as plain text.
                Get<TextBox>(f, "cryptoKey").Text = "123";
                Click(f, "cryptoSet_Click");
                Click(f, "mbconnect_Click");
                Assert.Equal("123", config(f, 7));

                // The CheckedChanged handler is called by hand after the box is ticked, and it
                // retitles the group to "Set Encryption Key".
                Get<CheckBox>(f, "cryptoOn").Checked = true;
                Click(f, "cryptoOn_CheckedChanged");
                Assert.Equal("Set Encryption Key", Get<GroupBox>(f, "cryptoBox").Text);
                Get<TextBox>(f, "cryptoKey").Text = "secret12";
                Click(f, "cryptoSet_Click");
                // The key box is cleared before the read; row 7 then shows only <Encrypted>, while
                // the read puts secret12 back into the key box.
                Get<TextBox>(f, "cryptoKey").Text = "";
                Click(f, "mbconnect_Click");
                Assert.Equal("<Encrypted>", config(f, 7));
                Assert.Equal("secret12", Get<TextBox>(f, "cryptoKey").Text);

                // back to a corporate ID: the key is erased
                Get<CheckBox>(f, "cryptoOn").Checked = false;
                // This time no handler is called after unticking; the set alone sends 45, and the
                // read finds cryptoOn unchecked and row 7 showing 45.
                Get<TextBox>(f, "cryptoKey").Text = "45";
                Click(f, "cryptoSet_Click");
                Click(f, "mbconnect_Click");
                Assert.False(Get<CheckBox>(f, "cryptoOn").Checked);
                Assert.Equal("45", config(f, 7));
            }
        }

        [Fact]
        public void ShowsTheCalibrationAndItsErrors()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                // At open, the pump constant is shown to six decimals and the last calibration
                // time in the current culture's default DateTime format, which is why the expected
                // value goes through ToString(); the not-calibrated warning stays hidden.
                Assert.Equal("1.250000", Get<Label>(f, "PUMPCONST_o").Text);
                Assert.Equal(new DateTime(2026, 3, 14, 9, 30, 0).ToString(), Get<Label>(f, "LASTCALTIME_o").Text);
                Assert.False(Get<Label>(f, "pumpnotcalwarning").Visible);
                Assert.Equal("No Errors", Get<Label>(f, "calerrorBits").Text);

                // the device reports a calibration as it runs
                Reflect.Call(f, "StringParser", "CIC 0 Calibration Started\r\n");
                // Each StringParser call here passes one line ending in CR LF: the start line sets
                // calActive, the Pump Constant line sets the label to six decimals, and the abort
                // line clears calActive.
                Assert.True(f.cic_data[0].calActive);
                Reflect.Call(f, "StringParser", "Pump Constant (qt/hr) = 1.5\r\n");
                Assert.Equal("1.500000", Get<Label>(f, "PUMPCONST_o").Text);
                Reflect.Call(f, "StringParser", "CIC 0 Calibration Aborted\r\n");
                Assert.False(f.cic_data[0].calActive);

                // Four bits set together are split across two labels: two calibration messages go
                // to calerrorBits and two general ones to errorBits, each followed by a period and
                // a space. fillCICErrorStatus(0) is called to redraw them for entry 0.
                f.cic_data[0].ErrorStatus = 0x0010 | 0x0004 | 0x0020 | 0x0800;
                Reflect.Call(f, "fillCICErrorStatus", 0);
                Assert.Equal("Failed to move >2\" of fluid in sight tube during calibration. User aborted calibration. ", Get<Label>(f, "calerrorBits").Text);
                Assert.Equal("Low Tank Level. High Temperature Shutoff. ", Get<Label>(f, "errorBits").Text);
                // With only 0x0010 left, errorBits reads No Errors, so that bit belongs to the
                // calibration label alone.
                f.cic_data[0].ErrorStatus = 0x0010;
                Reflect.Call(f, "fillCICErrorStatus", 0);
                Assert.Equal("No Errors", Get<Label>(f, "errorBits").Text);
            }
        }

        [Fact]
        public void DebugTerminalShowsTheTrafficAndSendsTypedCommands()
        {
            using (new StandIn("cheminjsp"))
            {
                // The same terminal check as in the Hydra fact, with the SP device name in the
                // expected line.
                StandIn.Type(StandIn.DebugTerminal<frmDebug_ChemInj>(open(), "Device Name: CHEMICAL INJECTION CONTROLLER SP"), "program devname typed", "DEVICE NAME set to typed");
            }
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            // Firmware row 4 must read 0.80 after the update, up from 0.75.
            StandIn.UpdatesThroughNodeLoad("cheminjsp", open, "Chemical_Injection_SP_r0.80.fwi", "Fenletec Chemical Injection SP module r0.80", f => Assert.Equal("0.80", config(f, 4)));
        }

        [Fact]
        public void BootloaderUpdatesThroughTheNodeFileManager()
        {
            // FirmwareImage returns the path of an image file built from the name and banner; the
            // finally block deletes it whether or not the asserts pass.
            string fwi = StandIn.FirmwareImage("cic2_bootloader_r3.0.fwi", "Fenletec Bootloader module r3.0");
            try
            {
                using (new StandIn("cheminjsp"))
                {
                    frmChemInjSP f = open();
                    // The node file manager is handled in a callback registered before the click
                    // that opens it; the upload must report "Bootloader upgraded" before the
                    // callback closes the window.
                    StandIn.WhenShown<frmNodeFileManager>(nfm =>
                    {
                        Click(nfm, "btnUpload_Click");
                        Assert.Equal("Bootloader upgraded", Reflect.Get<Label>(nfm, "statuslabel").Text);
                        nfm.Close();
                    });
                    Click(f, "bootloaderUpdateAvailable_Click");
                    // Back on the form, bootloader_version is 3, the update-available item is
                    // hidden and the status reads Success.
                    Assert.Equal(3, Reflect.Get<int>(f, "bootloader_version"));
                    Assert.False(Get<ToolStripItem>(f, "bootloaderUpdateAvailable").Visible);
                    Assert.Equal("Success", status(f));
                }
            }
            finally
            {
                File.Delete(fwi);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            string file = Path.GetTempFileName();
            // The companion name is built from the temp file's directory, base name and extension,
            // so tmp1.tmp sits beside tmp1_ChemicalInjectionControllerSettings.tmp, the same
            // pairing the Hydra fact uses.
            string cicFile = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "_ChemicalInjectionControllerSettings" + Path.GetExtension(file));
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                // Three values are changed before saving, so the files hold 12, a KFactor1 of 800
                // and a 300-second check-in.
                Get<TextBox>(f, "modbusidbox").Text = "12";
                Click(f, "setmodbusid_Click");
                Get<TextBox>(f, "KFACTOR").Text = "800";
                Click(f, "setKfactor_Click");
                typeInto(Get<ComboBox>(f, "checkinbox"), "300");
                Click(f, "setcheckin_Click");
                StandIn.SettingsDialog(f, "saveSettingsToFileToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                // KFactor1 is stored without decimals, though the box shows 800.000.
                Assert.Contains("<KFactor1>800</KFactor1>", File.ReadAllText(cicFile));

                // The same three values are then overwritten (30, 1 and check-in index 3); loading
                // must write the saved ones back, which the read at mbconnect confirms.
                Get<TextBox>(f, "modbusidbox").Text = "30";
                Click(f, "setmodbusid_Click");
                Get<TextBox>(f, "KFACTOR").Text = "1";
                Click(f, "setKfactor_Click");
                Get<ComboBox>(f, "checkinbox").SelectedIndex = 3;
                Click(f, "setcheckin_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                Click(f, "mbconnect_Click");
                Assert.Equal("12", config(f, 1));
                Assert.Equal("800.000", Get<TextBox>(f, "KFACTOR").Text);
                Assert.Equal("300 seconds", config(f, 12));
            }

            // offline: no device, the file is loaded into the boxes and saved again
            frmChemInjSP offline = new frmChemInjSP(null);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Get<TextBox>(offline, "mbcomStatus").Text);
            Assert.True(Get<TextBox>(offline, "modbusidbox").Enabled);
            // Loading offline only fills the boxes, with 12 and 800.000.
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("12", Get<TextBox>(offline, "modbusidbox").Text);
            Assert.Equal("800.000", Get<TextBox>(offline, "KFACTOR").Text);
            Get<TextBox>(offline, "modbusidbox").Text = "44";
            // The offline save writes the typed 44 to the main file, while the companion keeps
            // KFactor1 at 800.
            StandIn.SettingsDialog(offline, "saveSettingsToFileToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            Assert.Contains("<KFactor1>800</KFactor1>", File.ReadAllText(cicFile));
            offline.Close();
            File.Delete(file);
            File.Delete(cicFile);
        }

        [Fact]
        public void ClockIsSetAndRead()
        {
            using (new StandIn("cheminjsp"))
            {
                // The form returned by open(), already connected, goes to the shared clock check
                // together with 5.
                StandIn.Clock(open(), 5);
            }
        }

        [Fact]
        public void AnotherDeviceTypeIsRefused()
        {
            using (new StandIn("counter"))
            {
                // Here Answer is registered before the form is even opened; it records the
                // conflict dialog's caption and answers OK.
                string shown = null;
                StandIn.Answer(caption => shown = caption, DialogResult.OK);
                frmChemInjSP f = StandIn.OpenFromMain<frmChemInjSP>(Product);
                Click(f, "mbopenButton_Click");
                // mbconnect being enabled again marks the end of the aborted read; row 1 stays
                // Unknown.
                StandIn.WaitFor(() => Get<Button>(f, "mbconnect").Enabled);
                Assert.Equal("Device Type Conflict", shown);
                Assert.Equal("Process was aborted", status(f));
                Assert.Equal("Unknown", config(f, 1));
            }
        }

        [Fact]
        public void ConnectsOverTcp()
        {
            using (new StandIn("cheminjsp", 10402))
            {
                // The form is built with null rather than from the main window, and the
                // check-state handler is called by hand after TCPbox is ticked, which relabels the
                // port prompt.
                frmChemInjSP f = new frmChemInjSP(null);
                f.Show();
                Get<CheckBox>(f, "TCPbox").Checked = true;
                Click(f, "TCPbox_CheckStateChanged");
                Assert.Equal("IP Addr:Port", Get<Label>(f, "mbcomSelect").Text);
                Get<ComboBox>(f, "mbcomList").Text = "127.0.0.1:10402";
                // The port in the typed address matches the one the scope was created with, 10402,
                // and the same wait as in open() comes before any read.
                Click(f, "mbopenButton_Click");
                StandIn.WaitFor(() => config(f, 3) != "Unknown" && Get<Button>(f, "mbconnect").Enabled);
                Assert.Equal("Connected to 127.0.0.1:10402", Get<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal("CIC/Stand Pipe", config(f, 0));
                Get<TextBox>(f, "modbusidbox").Text = "9";
                // A set over TCP shows in row 1 without a new read.
                Click(f, "setmodbusid_Click");
                Assert.Equal("9", config(f, 1));

                // closed and back to serial ports: the choice is kept for the next start
                Click(f, "mbcloseButton_Click");
                // Closing reports "Connection Closed", and unticking TCPbox with its handler
                // called restores the "COM Port:" prompt.
                Assert.Equal("Connection Closed", Get<TextBox>(f, "mbcomStatus").Text);
                Get<CheckBox>(f, "TCPbox").Checked = false;
                Click(f, "TCPbox_CheckStateChanged");
                Assert.Equal("COM Port:", Get<Label>(f, "mbcomSelect").Text);
                f.Close();
            }
        }
    }
}
