using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SyreMex.Tests
{
    public class frmMultiIO_ModuleTests
    {
        static string config(frmMultiIO_Module f, int row)
        {
            return Reflect.Get<ListView>(f, "mbconfiglist").Items[row].SubItems[1].Text;
        }

        static string reported(frmMultiIO_Module f, string list, int row)
        {
            return Reflect.Get<ListView>(f, list).Items[row].SubItems[2].Text;
        }

        static string status(frmMultiIO_Module f)
        {
            return Reflect.Get<ToolStripStatusLabel>(f, "mbstatuslabel").Text;
        }

        static T box<T>(object f, string name)
        {
            return Reflect.Get<T>(f, name);
        }

        static void click(object form, string handler)
        {
            Reflect.Call(form, handler, form, EventArgs.Empty);
        }

        static T dialog<T>(frmMultiIO_Module f, string menuHandler) where T : Form
        {
            click(f, menuHandler);
            return Application.OpenForms.OfType<T>().Single();
        }

        // waits for the read of all settings that the form's Shown event starts
        static frmMultiIO_Module connected(frmMultiIO_Module f)
        {
            StandIn.WaitFor(() => reported(f, "reportlist3", 13) != "Unknown" && box<Button>(f, "mbconnect").Enabled);
            return f;
        }

        static frmMultiIO_Module open()
        {
            return connected(StandIn.OpenFromMain<frmMultiIO_Module>("Multi I/O Module"));
        }

        [Fact]
        public void OpensFromMainWindowAndReadsTheConfiguration()
        {
            using (new StandIn("miom"))
            {
                frmMultiIO_Module f = open();
                Assert.Equal("Multi I/O Module", f.Text);
                Assert.Equal("COM9 Open", box<TextBox>(f, "mbcomStatus").Text);
                Assert.Equal(new[] { "MULTI-IO", "0.12", "1", "9600", "8N1", "Modbus" }, Enumerable.Range(0, 6).Select(i => config(f, i)));
                Assert.Equal("Disabled", box<ComboBox>(f, "mesgfailsafetimer").Text);
                Assert.Equal("", box<TextBox>(f, "scaleHigh0").Text);
                Assert.Equal("10", f.curCheckinData.getDebounce(5).ToString());
                Assert.Equal("6000 uA", reported(f, "reportlist2", 1));
                Assert.True(box<Button>(f, "setbaud").Enabled);
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void TheMultiIOStickFormOpensAModbusModuleAsSuch()
        {
            using (new StandIn("miom"))
            {
                // as StandIn.OpenFromMain, but the stick form has closed itself by the time Open returns
                frmMain main = new frmMain();
                box<ComboBox>(main, "portList").SelectedItem = StandIn.Port;
                box<ComboBox>(main, "productList").SelectedItem = "Multi I/O Stick";
                click(main, "openButton_Click");
                frmMultiIO_Module f = connected(Application.OpenForms.OfType<frmMultiIO_Module>().Single());
                Assert.True(box<bool>(f, "isModbus"));
                // the stick form's first read may leave the rest of the device's reply for the module form's first command
                click(f, "mbconnect_Click");
                Assert.Equal("Modbus", config(f, 5));
                Assert.Equal("1", config(f, 2));
                Assert.Empty(Application.OpenForms.OfType<frmMultiIO>());
            }
        }

        [Fact]
        public void WritesEachSettingAndReadsItBack()
        {
            using (new StandIn("miom"))
            {
                frmMultiIO_Module f = open();
                box<TextBox>(f, "modbusidbox").Text = "7";
                click(f, "setmodbusidBtn_Click");
                box<ComboBox>(f, "baudbox").SelectedIndex = 4;
                click(f, "setbaud_Click");
                box<ComboBox>(f, "uartbox").SelectedIndex = 1;
                click(f, "setuart_Click");
                box<TextBox>(f, "scaleLow1").Text = "0";
                box<TextBox>(f, "scaleHigh1").Text = "100";
                box<TextBox>(f, "scaleAdj1").Text = "0.5";
                click(f, "setScale_Click");
                box<ComboBox>(f, "mesgfailsafetimer").Text = "60";
                click(f, "setmesgfailsafetimer_Click");
                box<CheckBox>(f, "failsafe2").Checked = true;
                click(f, "set_failsafe_Click");

                box<TextBox>(f, "scaleHigh1").Text = box<TextBox>(f, "scaleAdj1").Text = "";
                click(f, "mbconnect_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal(new[] { "7", "19200", "8E1" }, Enumerable.Range(2, 3).Select(i => config(f, i)));
                Assert.Equal("100", box<TextBox>(f, "scaleHigh1").Text);
                Assert.Equal("0.5", box<TextBox>(f, "scaleAdj1").Text);
                Assert.Equal("60", box<ComboBox>(f, "mesgfailsafetimer").Text);
                Assert.True(box<CheckBox>(f, "failsafe2").Checked);
                Assert.True(box<GroupBox>(f, "relayBox").Enabled);
                // live value: input 2 reads 6 mA, an eighth of its 0-100 scale, plus the adjustment
                Assert.Equal("13", reported(f, "reportlist3", 1));

                box<TextBox>(f, "modbusidbox").Text = "241";
                click(f, "setmodbusidBtn_Click");
                Assert.Equal("Invalid Modbus ID: Valid IDs are 1 to 240", status(f));
                // the message failsafe off: the relay failsafes are cleared on the device too
                box<ComboBox>(f, "mesgfailsafetimer").Text = "Disabled";
                click(f, "setmesgfailsafetimer_Click");
                click(f, "mbconnect_Click");
                Assert.False(box<CheckBox>(f, "failsafe2").Checked);
                Assert.False(box<GroupBox>(f, "relayBox").Enabled);
            }
        }

        [Fact]
        public void RelaysCountersAndLiveValues()
        {
            using (new StandIn("miom"))
            {
                frmMultiIO_Module f = open();
                click(f, "updateButton_Click");
                Assert.Equal("20000 uA", reported(f, "reportlist2", 7));
                Assert.Equal("24000", reported(f, "reportlist3", 14));
                Assert.True(uint.Parse(reported(f, "reportlist3", 8)) >= 500);
                Assert.Equal(new[] { "40", "40", "240" }, Enumerable.Range(0, 3).Select(i => reported(f, "reportlist4", i)));

                click(f, "btnrelay3high_Click");
                Assert.Equal("1", reported(f, "reportlist2", 16));
                click(f, "btnrelay3low_Click");
                Assert.Equal("0", reported(f, "reportlist2", 16));

                click(f, "clearCounter1ToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, "reportlist3", 8));
                Assert.NotEqual("0", reported(f, "reportlist3", 9));
                click(f, "clearAllCountersToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, "reportlist3", 13));
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void DebounceRemoteShutdownAndZeroDialogsWriteTheDevice()
        {
            using (new StandIn("miom"))
            {
                frmMultiIO_Module f = open();
                frmMultiIO_Module_debounce debounce = dialog<frmMultiIO_Module_debounce>(f, "digitalInputDebounceToolStripMenuItem_Click_1");
                Assert.Equal("10", debounce.debounce_Values[5].Text);
                debounce.debounce_Values[5].Text = "250";
                click(debounce, "setDebounce_Click");
                Assert.Equal("Success", box<Label>(debounce, "status").Text);

                frmMultiIO_Module_RSD rsd = dialog<frmMultiIO_Module_RSD>(f, "remoteShutdownSettingsToolStripMenuItem_Click");
                DataGridView links = box<DataGridView>(rsd, "links");
                links.Rows.Add("2", "5", "40001", "100");
                click(rsd, "writeButton_Click");
                Assert.Equal("Success", box<Label>(rsd, "status").Text);
                links.Rows.Clear();
                click(rsd, "readButton_Click");
                Assert.Equal(new[] { "2", "5", "40001", "100" }, links.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value));

                frmMultiIO_Module_analog_zero zero = dialog<frmMultiIO_Module_analog_zero>(f, "analogSensorZeroToolStripMenuItem_Click");
                box<ComboBox>(zero, "channel").SelectedIndex = 2;
                zero.zeroval.Text = "2";
                click(zero, "zeroButton_Click");
                Assert.Equal("Zero Offset: 2 units", zero.lbloffset.Text);
                click(f, "updateButton_Click");
                Assert.Equal("6", reported(f, "reportlist3", 2));

                debounce.debounce_Values[5].Text = "";
                click(f, "mbconnect_Click");
                Assert.Equal("250", debounce.debounce_Values[5].Text);
            }
        }

        [Fact]
        public void DebugTerminalShowsTheTraffic()
        {
            using (new StandIn("miom"))
            {
                frmMultiIO_Module f = open();
                frmDebug debug = dialog<frmDebug>(f, "debugTerminalToolStripMenuItem_Click");
                Assert.Contains("Device Name: MODBUS MULTI-IO CONTROL MODULE", debug.debugterminal.Text);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlOnlineAndOffline()
        {
            string file = Path.GetTempFileName();
            string module = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "_ModuleSettings" + Path.GetExtension(file));
            using (new StandIn("miom"))
            {
                frmMultiIO_Module f = open();
                box<TextBox>(f, "modbusidbox").Text = "12";
                click(f, "setmodbusidBtn_Click");
                box<TextBox>(f, "scaleHigh0").Text = "50";
                box<TextBox>(f, "scaleLow0").Text = "10";
                click(f, "setScale_Click");
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                Assert.Contains("<scalehigh0>50</scalehigh0>", File.ReadAllText(module));

                box<TextBox>(f, "modbusidbox").Text = "30";
                click(f, "setmodbusidBtn_Click");
                box<TextBox>(f, "scaleHigh0").Text = "90";
                click(f, "setScale_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                box<TextBox>(f, "scaleHigh0").Text = "";
                click(f, "mbconnect_Click");
                Assert.Equal("12", config(f, 2));
                Assert.Equal("50", box<TextBox>(f, "scaleHigh0").Text);
            }

            // offline: no device, the boxes are edited, saved and loaded
            frmMultiIO_Module offline = new frmMultiIO_Module(null, true);
            offline.Show();
            click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", box<TextBox>(offline, "mbcomStatus").Text);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("12", box<TextBox>(offline, "modbusidbox").Text);
            Assert.Equal("9600", box<ComboBox>(offline, "baudbox").Text);
            Assert.Equal("50", box<TextBox>(offline, "scaleHigh0").Text);
            box<TextBox>(offline, "modbusidbox").Text = "44";
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            offline.Close();
            File.Delete(file);
            File.Delete(module);
        }

        [Fact]
        public void FirmwareUpgradeToTheMultiIOStickVariant()
        {
            byte[] banner = System.Text.Encoding.ASCII.GetBytes("Fenletec MULTI-IO CONTROL MODULE module r0.13\0");
            string fwi = Path.Combine(frmMain.FirmwareDir, "Multi_IO_Control_Module_r0.13.fwi");
            using (BinaryWriter w = new BinaryWriter(File.Create(fwi)))
            {
                w.Write((uint)1024);
                w.Write((ushort)200);
                w.Write(new byte[200 - banner.Length]);
                w.Write(banner);
            }
            try
            {
                using (new StandIn("miom"))
                {
                    frmMultiIO_Module f = open();
                    box<RadioButton>(f, "fwmultiio").Checked = true;
                    Assert.Equal(fwi, box<TextBox>(f, "nodeloadfile").Text);
                    click(f, "btnstartNodeLoad_Click");
                    StandIn.WaitFor(() => box<Label>(f, "nodeloadstatus").Text.StartsWith("Module Upgrade"));
                    Assert.Equal("Module Upgrade Successful: Multi-IO Module w/ Multi-IO Stick, version 0.13", box<Label>(f, "nodeloadstatus").Text);
                    Assert.Equal(100, box<ProgressBar>(f, "nodeloadprogress").Value);

                    click(f, "mbconnect_Click");
                    Assert.Equal(new[] { "0.13", "N/A", "Multi-IO Stick" }, new[] { 1, 2, 5 }.Select(i => config(f, i)));

                    // an image without records is refused
                    File.WriteAllBytes(fwi, new byte[3]);
                    click(f, "btnstartNodeLoad_Click");
                    StandIn.WaitFor(() => box<Label>(f, "nodeloadstatus").Text.StartsWith("Module Upgrade Failed"));
                    Assert.Equal("Module Upgrade Failed: Invalid firmware file", box<Label>(f, "nodeloadstatus").Text);
                }
            }
            finally
            {
                File.Delete(fwi);
            }
        }

        [Fact]
        public void IncompleteOrDamagedFramesDoNotHoldTheWindow()
        {
            using (new StandIn("miom"))
            {
                frmMultiIO_Module f = open();
                Reflect.Get<System.Timers.Timer>(f, "req_retry").Stop();
                typeof(frmMultiIO_Module).GetField("loadStarted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(f, true);
                foreach (byte[] bytes in new[] { new byte[] { 0xca, 0x05 }, new byte[] { 0x07 }, new byte[] { 0xca, 0x00, 0xff } })
                {
                    Assert.True(Task.Run(() => Reflect.Call(f, "NodeLoadParser", bytes)).Wait(3000));
                }
                Assert.Equal(0, box<int>(f, "recv_in"));
            }
        }

        [Fact]
        public void OlderModuleFirmwareGatesItsFeatures()
        {
            using (new StandIn("miom --ap 0.05"))
            {
                frmMultiIO_Module f = open();
                Assert.True(box<Button>(f, "btnrelay1high").Enabled);
                Assert.True(Reflect.Get<ToolStripMenuItem>(f, "digitalInputDebounceToolStripMenuItem").Enabled);
                // no float scaling before 0.10: whole numbers only
                box<TextBox>(f, "scaleLow0").Text = "1.5";
                box<TextBox>(f, "scaleHigh0").Text = "20";
                click(f, "setScale_Click");
                Assert.Equal("", box<TextBox>(f, "scaleHigh0").Text);
                // remote shutdown settings came with 0.06
                frmMultiIO_Module_RSD rsd = dialog<frmMultiIO_Module_RSD>(f, "remoteShutdownSettingsToolStripMenuItem_Click");
                click(rsd, "readButton_Click");
                Assert.StartsWith("Not supported", box<Label>(rsd, "status").Text);
            }
        }
    }
}
