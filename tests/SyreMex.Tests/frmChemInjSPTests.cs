using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyreMex.Tests
{
    public class frmChemInjSPTests
    {
        const string Product = "Chemical Injection Controller SP";

        static string config(frmChemInjSP f, int row)
        {
            return Reflect.Get<ListView>(f, "mbconfiglist").Items[row].SubItems[1].Text;
        }

        static string reported(frmChemInjSP f, int row)
        {
            return Reflect.Get<ListView>(f, "reportlist").Items[row].SubItems[2].Text;
        }

        static string status(frmChemInjSP f)
        {
            return Reflect.Get<ToolStripStatusLabel>(f, "mbstatuslabel").Text;
        }

        static T get<T>(frmChemInjSP f, string name)
        {
            return Reflect.Get<T>(f, name);
        }

        // a value typed into a combo box selects no item (Mono keeps the old selection when Text is set)
        static void typeInto(ComboBox box, string text)
        {
            box.SelectedIndex = -1;
            box.Text = text;
        }

        static void click(object form, string handler)
        {
            Reflect.Call(form, handler, form, EventArgs.Empty);
        }

        // the main window opens the form on its port; the form's Open button opens the port and reads the whole configuration
        static frmChemInjSP open()
        {
            frmChemInjSP f = StandIn.OpenFromMain<frmChemInjSP>(Product);
            Assert.Equal(StandIn.Port, get<ComboBox>(f, "mbcomList").Text);
            click(f, "mbopenButton_Click");
            StandIn.WaitFor(() => config(f, 3) != "Unknown" && get<Button>(f, "mbconnect").Enabled);
            return f;
        }

        [Fact]
        public void OpensFromMainWindowAndReadsTheConfiguration()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                Assert.Equal("COM9 Open", get<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal("CIC/Stand Pipe", config(f, 0));
                Assert.Equal("1", config(f, 1));
                Assert.Equal("not set", config(f, 2));
                Assert.Equal("Connected -62dBm", config(f, 3));
                Assert.Equal("0.75", config(f, 4));
                Assert.Equal("2.60", config(f, 5));
                Assert.Equal("0x00A1B2C3", config(f, 6));
                Assert.Equal("Long Range", config(f, 11));
                Assert.Equal("1 minute", config(f, 12));
                Assert.Equal("DISABLED", get<ComboBox>(f, "mode_o").Text);
                Assert.Equal("1200.000", get<TextBox>(f, "KFACTOR").Text);
                Assert.Equal("2.500", get<TextBox>(f, "AUTOVOL").Text);
                Assert.Equal("08:00", get<DateTimePicker>(f, "contractHour_o").Value.ToString("HH:mm"));
                Assert.Equal("OPEN", get<TextBox>(f, "valveStatus").Text);
                Assert.Equal("9600", get<ComboBox>(f, "baudbox").Text);
                Assert.Equal(DateTime.Now.Year, get<DateTimePicker>(f, "clockselect").Value.Year);
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void WritesThePrimarySettingsAndReadsThemBack()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                get<TextBox>(f, "modbusidbox").Text = "7";
                click(f, "setmodbusid_Click");
                get<TextBox>(f, "nodenamebox").Text = "tank_3";
                click(f, "setnodename_Click");
                typeInto(get<ComboBox>(f, "checkinbox"), "300");
                click(f, "setcheckin_Click");
                get<ComboBox>(f, "radionetworkbox").SelectedIndex = 3;
                click(f, "setradionetwork_Click");
                get<ComboBox>(f, "radiogroupbox").SelectedIndex = 5;
                click(f, "setradiogroup_Click");
                get<ComboBox>(f, "radiorangebox").SelectedIndex = 1;
                click(f, "setradiorange_Click");
                get<ComboBox>(f, "baudbox").SelectedIndex = 5;
                click(f, "setbaud_Click");
                get<ComboBox>(f, "uartbox").SelectedIndex = 2;
                click(f, "setuart_Click");
                Assert.Equal("Success", status(f));

                click(f, "mbconnect_Click");
                Assert.Equal("7", config(f, 1));
                Assert.Equal("tank_3", config(f, 2));
                Assert.Equal("3", config(f, 8));
                Assert.Equal("5", config(f, 9));
                Assert.Equal("Short Range", config(f, 11));
                Assert.Equal("300 seconds", config(f, 12));
                Assert.Equal("38400", get<ComboBox>(f, "baudbox").Text);
                Assert.Equal(2, get<ComboBox>(f, "uartbox").SelectedIndex);

                // a blank name clears it
                get<TextBox>(f, "nodenamebox").Text = "";
                click(f, "setnodename_Click");
                click(f, "mbconnect_Click");
                Assert.Equal("not set", config(f, 2));
            }
        }

        [Fact]
        public void RejectsInvalidPrimarySettingsWithoutSending()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                get<TextBox>(f, "modbusidbox").Text = "241";
                click(f, "setmodbusid_Click");
                Assert.Equal("Invalid Modbus ID: Valid IDs are 1 to 240", status(f));
                get<TextBox>(f, "nodenamebox").Text = "much_too_long";
                click(f, "setnodename_Click");
                Assert.StartsWith("Invalid Node Name", status(f));
                typeInto(get<ComboBox>(f, "checkinbox"), "9000");
                click(f, "setcheckin_Click");
                Assert.Equal("Enter checkin interval in seconds (5sec - 3600sec)", status(f));
                click(f, "mbconnect_Click");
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
                get<ComboBox>(f, "mode_o").SelectedIndex = 2;
                click(f, "setMode_Click");
                get<DateTimePicker>(f, "contractHour_o").Value = new DateTime(2014, 1, 1, 6, 30, 0);
                click(f, "setContrHr_Click");
                get<TextBox>(f, "AUTOVOL").Text = "4.75";
                click(f, "setAutoVol_Click");
                get<TextBox>(f, "KFACTOR").Text = "950.5";
                click(f, "setKfactor_Click");
                Assert.Equal("Success", status(f));

                get<ComboBox>(f, "mode_o").SelectedIndex = 0;
                get<TextBox>(f, "KFACTOR").Text = "";
                click(f, "mbconnect_Click");
                Assert.Equal("ENABLED", get<ComboBox>(f, "mode_o").Text);
                Assert.Equal(Chem_Inj_Data_SP.CIC_OP_MODE.ENABLED, f.cic_data[0].mode);
                Assert.Equal("06:30", get<DateTimePicker>(f, "contractHour_o").Value.ToString("HH:mm"));
                Assert.Equal("4.750", get<TextBox>(f, "AUTOVOL").Text);
                Assert.Equal("950.500", get<TextBox>(f, "KFACTOR").Text);
            }
        }

        [Fact]
        public void ValveOpensAndClosesInManualModeAndReportsShowIt()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                Assert.False(get<Button>(f, "valveClose").Enabled);
                get<ComboBox>(f, "mode_o").SelectedIndex = 1;
                click(f, "setMode_Click");
                Assert.True(get<Button>(f, "valveClose").Enabled);

                click(f, "valveClose_Click");
                Assert.Equal("CLOSED", get<TextBox>(f, "valveStatus").Text);
                click(f, "updateButton_Click");
                Assert.Equal("MANUAL", reported(f, 0));
                Assert.Equal("0", reported(f, 1));
                Assert.Equal("1200", reported(f, 3));
                Assert.Equal("2.5", reported(f, 4));
                Assert.Equal("12.75", reported(f, 6));
                Assert.Equal("12250", reported(f, 7));
                Assert.Equal("CLOSED", get<TextBox>(f, "valveStatus").Text);

                click(f, "valveOpen_Click");
                Assert.Equal("OPEN", get<TextBox>(f, "valveStatus").Text);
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
                get<TextBox>(f, "cryptoKey").Text = "123";
                click(f, "cryptoSet_Click");
                click(f, "mbconnect_Click");
                Assert.Equal("123", config(f, 7));

                get<CheckBox>(f, "cryptoOn").Checked = true;
                click(f, "cryptoOn_CheckedChanged");
                Assert.Equal("Set Encryption Key", get<GroupBox>(f, "cryptoBox").Text);
                get<TextBox>(f, "cryptoKey").Text = "secret12";
                click(f, "cryptoSet_Click");
                get<TextBox>(f, "cryptoKey").Text = "";
                click(f, "mbconnect_Click");
                Assert.Equal("<Encrypted>", config(f, 7));
                Assert.Equal("secret12", get<TextBox>(f, "cryptoKey").Text);

                // back to a corporate ID: the key is erased
                get<CheckBox>(f, "cryptoOn").Checked = false;
                get<TextBox>(f, "cryptoKey").Text = "45";
                click(f, "cryptoSet_Click");
                click(f, "mbconnect_Click");
                Assert.False(get<CheckBox>(f, "cryptoOn").Checked);
                Assert.Equal("45", config(f, 7));
            }
        }

        [Fact]
        public void ShowsTheCalibrationAndItsErrors()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                Assert.Equal("1.250000", get<Label>(f, "PUMPCONST_o").Text);
                Assert.Equal(new DateTime(2026, 3, 14, 9, 30, 0).ToString(), get<Label>(f, "LASTCALTIME_o").Text);
                Assert.False(get<Label>(f, "pumpnotcalwarning").Visible);
                Assert.Equal("No Errors", get<Label>(f, "calerrorBits").Text);

                // the device reports a calibration as it runs
                Reflect.Call(f, "StringParser", "CIC 0 Calibration Started\r\n");
                Assert.True(f.cic_data[0].calActive);
                Reflect.Call(f, "StringParser", "Pump Constant (qt/hr) = 1.5\r\n");
                Assert.Equal("1.500000", get<Label>(f, "PUMPCONST_o").Text);
                Reflect.Call(f, "StringParser", "CIC 0 Calibration Aborted\r\n");
                Assert.False(f.cic_data[0].calActive);

                f.cic_data[0].ErrorStatus = 0x0010 | 0x0004 | 0x0020 | 0x0800;
                Reflect.Call(f, "fillCICErrorStatus", 0);
                Assert.Equal("Failed to move >2\" of fluid in sight tube during calibration. User aborted calibration. ", get<Label>(f, "calerrorBits").Text);
                Assert.Equal("Low Tank Level. High Temperature Shutoff. ", get<Label>(f, "errorBits").Text);
                f.cic_data[0].ErrorStatus = 0x0010;
                Reflect.Call(f, "fillCICErrorStatus", 0);
                Assert.Equal("No Errors", get<Label>(f, "errorBits").Text);
            }
        }

        [Fact]
        public void DebugTerminalShowsTheTrafficAndSendsTypedCommands()
        {
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                click(f, "debugTerminalToolStripMenuItem_Click");
                frmDebug_ChemInj debug = Application.OpenForms.OfType<frmDebug_ChemInj>().Single();
                Assert.Contains("Device Name: CHEMICAL INJECTION CONTROLLER SP", debug.debugterminal.Text);
                TextBox command = Reflect.Get<TextBox>(debug, "commandbox");
                command.Text = "program devname typed";
                Reflect.Call(debug, "commandbox_KeyDown", command, new KeyEventArgs(Keys.Enter));
                StandIn.WaitFor(() => debug.debugterminal.Text.Contains("DEVICE NAME set to typed"));
            }
        }

        // a firmware image whose banner names its version, as the loaded firmware prints it
        static string firmware(string name, string banner)
        {
            byte[] text = System.Text.Encoding.ASCII.GetBytes(banner + "\0");
            string fwi = Path.Combine(frmMain.FirmwareDir, name);
            using (BinaryWriter w = new BinaryWriter(File.Create(fwi)))
            {
                w.Write((uint)1024);
                w.Write((ushort)200);
                w.Write(new byte[200 - text.Length]);
                w.Write(text);
            }
            return fwi;
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            string fwi = firmware("Chemical_Injection_SP_r0.80.fwi", "Fenletec Chemical Injection SP module r0.80");
            try
            {
                using (new StandIn("cheminjsp"))
                {
                    frmChemInjSP f = open();
                    Assert.True(get<ToolStripItem>(f, "updateAvailable").Visible);
                    StandIn.WhenShown<frmNodeLoad>(load =>
                    {
                        click(load, "btnstartNodeLoad_Click");
                        Assert.Equal("Success", Reflect.Get<Label>(load, "nodeloadstatus").Text);
                        load.Close();
                    });
                    click(f, "updateAvailable_Click");
                    Assert.Equal("0.80", config(f, 4));
                    Assert.False(get<ToolStripItem>(f, "updateAvailable").Visible);
                }
            }
            finally
            {
                File.Delete(fwi);
            }
        }

        [Fact]
        public void BootloaderUpdatesThroughTheNodeFileManager()
        {
            string fwi = firmware("cic2_bootloader_r3.0.fwi", "Fenletec Bootloader module r3.0");
            try
            {
                using (new StandIn("cheminjsp"))
                {
                    frmChemInjSP f = open();
                    StandIn.WhenShown<frmNodeFileManager>(nfm =>
                    {
                        click(nfm, "btnUpload_Click");
                        Assert.Equal("Bootloader upgraded", Reflect.Get<Label>(nfm, "statuslabel").Text);
                        nfm.Close();
                    });
                    click(f, "bootloaderUpdateAvailable_Click");
                    Assert.Equal(3, Reflect.Get<int>(f, "bootloader_version"));
                    Assert.False(get<ToolStripItem>(f, "bootloaderUpdateAvailable").Visible);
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
            string cicFile = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "_ChemicalInjectionControllerSettings" + Path.GetExtension(file));
            using (new StandIn("cheminjsp"))
            {
                frmChemInjSP f = open();
                get<TextBox>(f, "modbusidbox").Text = "12";
                click(f, "setmodbusid_Click");
                get<TextBox>(f, "KFACTOR").Text = "800";
                click(f, "setKfactor_Click");
                typeInto(get<ComboBox>(f, "checkinbox"), "300");
                click(f, "setcheckin_Click");
                StandIn.SettingsDialog(f, "saveSettingsToFileToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                Assert.Contains("<KFactor1>800</KFactor1>", File.ReadAllText(cicFile));

                get<TextBox>(f, "modbusidbox").Text = "30";
                click(f, "setmodbusid_Click");
                get<TextBox>(f, "KFACTOR").Text = "1";
                click(f, "setKfactor_Click");
                get<ComboBox>(f, "checkinbox").SelectedIndex = 3;
                click(f, "setcheckin_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                click(f, "mbconnect_Click");
                Assert.Equal("12", config(f, 1));
                Assert.Equal("800.000", get<TextBox>(f, "KFACTOR").Text);
                Assert.Equal("300 seconds", config(f, 12));
            }

            // offline: no device, the file is loaded into the boxes and saved again
            frmChemInjSP offline = new frmChemInjSP(null);
            offline.Show();
            click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", get<TextBox>(offline, "mbcomStatus").Text);
            Assert.True(get<TextBox>(offline, "modbusidbox").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("12", get<TextBox>(offline, "modbusidbox").Text);
            Assert.Equal("800.000", get<TextBox>(offline, "KFACTOR").Text);
            get<TextBox>(offline, "modbusidbox").Text = "44";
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
                frmChemInjSP f = open();
                DateTimePicker clock = get<DateTimePicker>(f, "clockselect");
                clock.Value = new DateTime(2025, 6, 1, 13, 45, 0);
                click(f, "setClock_Click");
                clock.Value = new DateTime(2000, 1, 1);
                click(f, "readClock_Click");
                Assert.Equal(new DateTime(2025, 6, 1, 13, 45, 0), clock.Value.AddSeconds(-clock.Value.Second));
                click(f, "syncClockwithPC_Click");
                click(f, "readClock_Click");
                Assert.True(Math.Abs((clock.Value - DateTime.Now).TotalSeconds) < 5);
            }
        }

        [Fact]
        public void AnotherDeviceTypeIsRefused()
        {
            using (new StandIn("counter"))
            {
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += (sender, e) =>
                {
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(b => b.Text == "Device Type Conflict");
                    if (box != null)
                    {
                        timer.Dispose();
                        box.Close();
                    }
                };
                timer.Start();
                frmChemInjSP f = StandIn.OpenFromMain<frmChemInjSP>(Product);
                click(f, "mbopenButton_Click");
                StandIn.WaitFor(() => get<Button>(f, "mbconnect").Enabled);
                Assert.Equal("Process was aborted", status(f));
                Assert.Equal("Unknown", config(f, 1));
            }
        }

        [Fact]
        public void ConnectsOverTcp()
        {
            string exe = StandIn.Exe;
            Process socat = Process.Start(new ProcessStartInfo("socat", "TCP-LISTEN:10402,bind=127.0.0.1,reuseaddr EXEC:\"mono " + exe + " cheminjsp\"") { UseShellExecute = false });
            try
            {
                System.Threading.Thread.Sleep(500);
                frmChemInjSP f = new frmChemInjSP(null);
                f.Show();
                get<CheckBox>(f, "TCPbox").Checked = true;
                click(f, "TCPbox_CheckStateChanged");
                Assert.Equal("IP Addr:Port", get<Label>(f, "mbcomSelect").Text);
                get<ComboBox>(f, "mbcomList").Text = "127.0.0.1:10402";
                click(f, "mbopenButton_Click");
                StandIn.WaitFor(() => config(f, 3) != "Unknown" && get<Button>(f, "mbconnect").Enabled);
                Assert.Equal("Connected to 127.0.0.1:10402", get<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal("CIC/Stand Pipe", config(f, 0));
                get<TextBox>(f, "modbusidbox").Text = "9";
                click(f, "setmodbusid_Click");
                Assert.Equal("9", config(f, 1));

                // closed and back to serial ports: the choice is kept for the next start
                click(f, "mbcloseButton_Click");
                Assert.Equal("Connection Closed", get<TextBox>(f, "mbcomStatus").Text);
                get<CheckBox>(f, "TCPbox").Checked = false;
                click(f, "TCPbox_CheckStateChanged");
                Assert.Equal("COM Port:", get<Label>(f, "mbcomSelect").Text);
                f.Close();
            }
            finally
            {
                if (!socat.HasExited)
                    socat.Kill();
                socat.WaitForExit();
            }
        }
    }
}
