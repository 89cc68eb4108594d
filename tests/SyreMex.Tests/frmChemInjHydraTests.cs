using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyreMex.Tests
{
    public class frmChemInjHydraTests
    {
        const string Product = "Chemical Injection Controller Hydra";

        static string config(frmChemInjHydra f, int row)
        {
            return Reflect.Get<ListView>(f, "mbconfiglist").Items[row].SubItems[1].Text;
        }

        static string injection(frmChemInjHydra f, int row)
        {
            return Reflect.Get<ListView>(f, "injectionlist").Items[row].SubItems[2].Text;
        }

        static T get<T>(object form, string name)
        {
            return Reflect.Get<T>(form, name);
        }

        static void click(object form, string handler, object sender = null)
        {
            Reflect.Call(form, handler, sender ?? form, EventArgs.Empty);
        }

        static string status(frmChemInjHydra f)
        {
            return get<ToolStripStatusLabel>(f, "mbstatuslabel").Text;
        }

        // opens the form from the main window and presses Open, which opens the port and reads all settings
        static frmChemInjHydra open()
        {
            frmChemInjHydra f = StandIn.OpenFromMain<frmChemInjHydra>(Product);
            click(f, "mbopenButton_Click");
            Assert.Equal("Success", status(f));
            return f;
        }

        [Fact]
        public void OpensFromMainWindowAndReadsAllSettings()
        {
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                Assert.Equal("COM9 Open", get<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal("CIC Hydra", config(f, 0));
                Assert.Equal("1", config(f, 1));
                Assert.Equal("Connected -62dBm", config(f, 3));
                Assert.Equal("0.75", config(f, 4));
                Assert.Equal("0", config(f, 7));
                Assert.Equal("1 minute", config(f, 12));
                Assert.Equal("AUTO TRACKING", get<ComboBox>(f, "mode").Text);
                Assert.Equal("100", get<TextBox>(f, "PR0").Text);
                Assert.Equal("10.000", f.cic_data.MinTankLevel.ToString("0.000"));
                Assert.Equal("250.000", get<frmChemInjHydraSettings>(f, "settings").KFACTOR.Text);
                Assert.True(get<Button>(f, "setmodbus").Enabled);
            }
        }

        [Fact]
        public void WritesEachSettingAndReadsItBack()
        {
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                get<TextBox>(f, "modbusidbox").Text = "7";
                click(f, "setmodbusid_Click");
                get<TextBox>(f, "nodenamebox").Text = "well_A";
                click(f, "setnodename_Click");
                get<ComboBox>(f, "checkinbox").SelectedIndex = 7;
                click(f, "setcheckin_Click");
                get<ComboBox>(f, "radionetworkbox").SelectedIndex = 3;
                click(f, "setradionetwork_Click");
                get<ComboBox>(f, "radiogroupbox").Text = "5";
                click(f, "setradiogroup_Click");
                get<ComboBox>(f, "radiorangebox").SelectedIndex = 1;
                click(f, "setradiorange_Click");
                get<ComboBox>(f, "baudbox").SelectedIndex = 4;
                click(f, "setbaud_Click");
                get<ComboBox>(f, "uartbox").SelectedIndex = 2;
                click(f, "setuart_Click");
                get<ComboBox>(f, "mode").SelectedIndex = 2;
                click(f, "setMode_Click");
                get<DateTimePicker>(f, "contractHour").Value = new DateTime(2014, 1, 1, 6, 30, 0);
                click(f, "setContrHr_Click");
                get<TextBox>(f, "PR2").Text = "77";
                get<TextBox>(f, "DR2").Text = "33";
                click(f, "setAuto_Click", get<Button>(f, "setAuto2"));
                get<TextBox>(f, "AUTOVOL1").Text = "1.25";
                click(f, "setAutoVol_Click", get<Button>(f, "setAutoVol1"));
                get<TextBox>(f, "POT0").Text = "20";
                click(f, "setTimed_Click", get<Button>(f, "setTimed0"));
                Reflect.Get<CheckBox>(f, "cryptoOn").Checked = false;
                get<TextBox>(f, "cryptoKey").Text = "123";
                click(f, "cryptoSet_Click");

                click(f, "mbconnect_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("7", config(f, 1));
                Assert.Equal("well_A", config(f, 2));
                Assert.Equal("123", config(f, 7));
                Assert.Equal("3", config(f, 8));
                Assert.Equal("5", config(f, 9));
                Assert.Equal("Short Range", config(f, 11));
                Assert.Equal("5 seconds", config(f, 12));
                Assert.Equal("19200", get<ComboBox>(f, "baudbox").Text);
                Assert.Equal("8O1", get<ComboBox>(f, "uartbox").Text);
                Assert.Equal("TIMED", get<ComboBox>(f, "mode").Text);
                Assert.Equal(new TimeSpan(6, 30, 0), get<DateTimePicker>(f, "contractHour").Value.TimeOfDay);
                Assert.Equal("77", get<TextBox>(f, "PR2").Text);
                Assert.Equal("33", get<TextBox>(f, "DR2").Text);
                Assert.Equal("1.250", get<TextBox>(f, "AUTOVOL1").Text);
                Assert.Equal("20", get<TextBox>(f, "POT0").Text);
            }
        }

        [Fact]
        public void SystemSettingsAndCalibrationDialogsWriteTheController()
        {
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                click(f, "systemSettingsToolStripMenuItem_Click");
                frmChemInjHydraSettings s = Application.OpenForms.OfType<frmChemInjHydraSettings>().Single();
                s.SCALE_high.Text = "30";
                s.SG.Text = "1.2";
                s.MINLEVEL.Text = "12.5";
                s.enableHighTemp.Checked = false;
                s.HIGHTEMP.Text = "70";
                click(s, "setButton_Click");
                Assert.Equal("Success", status(f));
                s.MINLEVEL.Text = s.SG.Text = "";

                // calibration is offered in MANUAL mode
                get<ComboBox>(f, "mode").SelectedIndex = 1;
                click(f, "setMode_Click");
                StandIn.WhenShown<frmChemInjHydraCalibrate>(cal =>
                {
                    Assert.Equal("250.000", get<TextBox>(cal, "kfactorbox").Text);
                    get<TextBox>(cal, "kfactorbox").Text = "275";
                    click(cal, "setKFactor_Click");
                    Assert.Equal("Success", get<Label>(cal, "status").Text);
                    cal.Close();
                });
                click(f, "gearMeterCalibrationToolStripMenuItem_Click");

                click(f, "mbconnect_Click");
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
                Assert.False(get<Button>(f, "pumpOn").Enabled);
                get<ComboBox>(f, "mode").SelectedIndex = 1;
                click(f, "setMode_Click");
                Assert.True(get<Button>(f, "pumpOn").Enabled);
                click(f, "pumpOn_Click");
                click(f, "valveOpen_Click", get<Button>(f, "valve3Open"));
                Assert.Equal("ON", get<TextBox>(f, "pumpStatus").Text);
                Assert.Equal("OPEN", get<TextBox>(f, "valve3Status").Text);
                click(f, "updateButton_Click");
                get<RadioButton>(f, "controller2").Checked = true;
                Assert.Equal("500", injection(f, 5));
                Assert.Equal("OPEN", get<TextBox>(f, "valve3Status").Text);
                click(f, "valveClose_Click", get<Button>(f, "valve3Close"));
                click(f, "pumpOff_Click");
                Assert.Equal("OFF", get<TextBox>(f, "pumpStatus").Text);
                Assert.Equal("CLOSED", get<TextBox>(f, "valve3Status").Text);
            }
        }

        [Fact]
        public void ReportShowsTheReadingsAndTheMenusZeroAndClear()
        {
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                click(f, "updateButton_Click");
                ListView report = get<ListView>(f, "reportlist");
                Assert.Equal("42.25", report.Items[5].SubItems[2].Text);
                Assert.Equal("12000", report.Items[6].SubItems[2].Text);
                Assert.Equal("12.5", injection(f, 8));
                click(f, "zeroInjectionVolumeToolStripMenuItem_Click", get<ToolStripMenuItem>(f, "zeroInjection1VolumeToolStripMenuItem"));
                Assert.Equal("0", injection(f, 8));

                get<RadioButton>(f, "controller1").Checked = true;
                Assert.Equal("1200", get<ListView>(f, "injectionlist").Items[0].SubItems[0].Text);
                Assert.Equal("Low Tank Level. ", get<Label>(f, "errorBits").Text);
                click(f, "clearInjectionErrorsToolStripMenuItem_Click", get<ToolStripMenuItem>(f, "clearInjection2ErrorsToolStripMenuItem"));
                Assert.Equal("No Errors", get<Label>(f, "errorBits").Text);
            }
        }

        [Fact]
        public void SetsReadsAndSyncsTheClock()
        {
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                DateTimePicker clock = get<DateTimePicker>(f, "clockselect");
                DateTime set = new DateTime(2025, 5, 6, 10, 11, 12);
                clock.Value = set;
                click(f, "setClock_Click");
                clock.Value = DateTime.Now;
                click(f, "readClock_Click");
                Assert.InRange(clock.Value, set, set.AddSeconds(5));

                click(f, "syncClockwithPC_Click");
                click(f, "readClock_Click");
                Assert.InRange(clock.Value, DateTime.Now.AddSeconds(-5), DateTime.Now.AddSeconds(1));
            }
        }

        // saves or loads through the settings dialog that the form's menu opens
        static void settingsDialog(frmChemInjHydra f, string menuHandler, string file)
        {
            StandIn.WhenShown<frmSettingsSave>(dialog =>
            {
                get<TextBox>(dialog, "fileBox").Text = file;
                dialog.SetAllItemsChecked(true);
                click(dialog, "okButton_Click");
                Assert.Equal("Success", get<Label>(dialog, "statusLabel").Text);
                dialog.Close();
            });
            click(f, menuHandler);
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            string file = Path.GetTempFileName();
            string chem = Path.ChangeExtension(file, null) + "_ChemicalInjectionControllerSettings.tmp";
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                settingsDialog(f, "saveSettingsToFileToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>1</modbusid>", File.ReadAllText(file));
                Assert.Contains("<MinLevel>10</MinLevel>", File.ReadAllText(chem));

                get<TextBox>(f, "modbusidbox").Text = "30";
                click(f, "setmodbusid_Click");
                get<ComboBox>(f, "mode").SelectedIndex = 1;
                click(f, "setMode_Click");
                settingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                click(f, "mbconnect_Click");
                Assert.Equal("1", config(f, 1));
                Assert.Equal("AUTO TRACKING", get<ComboBox>(f, "mode").Text);
            }

            // offline: no device; a fractional minimum tank level survives the load
            File.WriteAllText(chem, File.ReadAllText(chem).Replace("<MinLevel>10</MinLevel>", "<MinLevel>12.5</MinLevel>"));
            frmChemInjHydra offline = new frmChemInjHydra(null);
            offline.Show();
            click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", get<TextBox>(offline, "mbcomStatus").Text);
            Assert.True(get<TextBox>(offline, "modbusidbox").Enabled);
            settingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("1", get<TextBox>(offline, "modbusidbox").Text);
            Assert.Equal("12.500", get<frmChemInjHydraSettings>(offline, "settings").MINLEVEL.Text);
            get<TextBox>(offline, "modbusidbox").Text = "44";
            settingsDialog(offline, "saveSettingsToFileToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            Assert.Contains("<MinLevel>12.5</MinLevel>", File.ReadAllText(chem));
            offline.Close();
            File.Delete(file);
            File.Delete(chem);
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            byte[] banner = System.Text.Encoding.ASCII.GetBytes("Fenletec Chemical Injection Hydra module r0.80\0");
            string fwi = Path.Combine(frmMain.FirmwareDir, "Chemical_Injection_Hydra_r0.80.fwi");
            using (BinaryWriter w = new BinaryWriter(File.Create(fwi)))
            {
                w.Write((uint)1024);
                w.Write((ushort)200);
                w.Write(new byte[200 - banner.Length]);
                w.Write(banner);
            }
            try
            {
                using (new StandIn("hydra"))
                {
                    frmChemInjHydra f = open();
                    Assert.True(get<ToolStripItem>(f, "updateAvailable").Visible);
                    StandIn.WhenShown<frmNodeLoad>(load =>
                    {
                        click(load, "btnstartNodeLoad_Click");
                        Assert.Equal("Success", get<Label>(load, "nodeloadstatus").Text);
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
        public void DebugTerminalShowsTheTrafficAndSendsTypedCommands()
        {
            using (new StandIn("hydra"))
            {
                frmChemInjHydra f = open();
                click(f, "debugTerminalToolStripMenuItem_Click");
                frmDebug_ChemInj debug = Application.OpenForms.OfType<frmDebug_ChemInj>().Single();
                Assert.Contains("Device Name: CHEMICAL INJECTION CONTROLLER HYDRA", debug.debugterminal.Text);
                TextBox command = get<TextBox>(debug, "commandbox");
                command.Text = "program devname typed";
                Reflect.Call(debug, "commandbox_KeyDown", command, new KeyEventArgs(Keys.Enter));
                StandIn.WaitFor(() => debug.debugterminal.Text.Contains("DEVICE NAME set to typed"));
            }
        }

        [Fact]
        public void ConnectsOverTcp()
        {
            using (TcpStandIn tcp = new TcpStandIn("hydra"))
            {
                frmChemInjHydra f = StandIn.OpenFromMain<frmChemInjHydra>(Product);
                get<CheckBox>(f, "TCPbox").Checked = true;
                get<ComboBox>(f, "mbcomList").Text = "127.0.0.1:" + TcpStandIn.Port;
                click(f, "mbopenButton_Click");
                Assert.Equal("Connected to 127.0.0.1:" + TcpStandIn.Port, get<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal("Success", status(f));
                Assert.Equal("CIC Hydra", config(f, 0));
                get<TextBox>(f, "modbusidbox").Text = "9";
                click(f, "setmodbusid_Click");
                Assert.Equal("9", config(f, 1));
            }
        }

        [Fact]
        public void AnotherDeviceAbortsTheRead()
        {
            using (new StandIn("counter"))
            {
                frmChemInjHydra f = StandIn.OpenFromMain<frmChemInjHydra>(Product);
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
                click(f, "mbopenButton_Click");
                Assert.Equal("Process was aborted", status(f));
                Assert.Equal("Unknown", config(f, 0));
            }
        }
    }

    // the device stand-in served on this machine's loopback, as the TCP mode of the forms reaches a device
    sealed class TcpStandIn : IDisposable
    {
        public const int Port = 47215;
        private System.Diagnostics.Process socat;

        public TcpStandIn(string kind)
        {
            string exe = StandIn.Exe;
            socat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("socat",
                "TCP-LISTEN:" + Port + ",bind=127.0.0.1,reuseaddr EXEC:\"mono " + exe + " " + kind + "\"") { UseShellExecute = false });
            StandIn.WaitFor(() => File.ReadAllText("/proc/net/tcp").Contains(":" + Port.ToString("X4") + " 00000000:0000 0A"));
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Dispose();
            if (!socat.HasExited)
                socat.Kill();
            socat.WaitForExit();
        }
    }
}
