/*
 * Drives the Multi I/O Module form the same way the stick form is driven. Its private controls and
 * click handlers are reached by name through Reflect, the form is opened from the main window
 * inside a StandIn built with "miom", and each test waits for the first full read before acting.
 * Written settings are checked by blanking the box and reading back with mbconnect_Click or
 * updateButton_Click. Further tests cover the debounce, remote shutdown and zero dialogs, XML save
 * and load online and offline, a firmware load of the Multi-IO Stick variant, short byte arrays
 * passed to NodeLoadParser, and an older firmware version given to StandIn.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmMultiIO_ModuleTests
    {
        /// <summary>
        /// Reads column 1 of the configuration list. Row 1 holds the firmware version, row 2 the
        /// Modbus ID, rows 3 and 4 the baud rate and frame format, and row 5 shows Modbus or
        /// Multi-IO Stick.
        /// </summary>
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

        // waits for the read of all settings that the form's Shown event starts
        static frmMultiIO_Module connected(frmMultiIO_Module f)
        {
            // The form is ready once row 13 of reportlist3 is no longer "Unknown" and mbconnect is
            // enabled again. The form is returned so that calls can chain.
            StandIn.WaitFor(() => reported(f, "reportlist3", 13) != "Unknown" && Get<Button>(f, "mbconnect").Enabled);
            return f;
        }

        static frmMultiIO_Module open()
        {
            // No ready condition is passed to OpenFromMain here; connected does the waiting
            // instead.
            return connected(StandIn.OpenFromMain<frmMultiIO_Module>("Multi I/O Module"));
        }

        [Fact]
        public void OpensFromMainWindowAndReadsTheConfiguration()
        {
            using (new StandIn("miom"))
            {
                frmMultiIO_Module f = open();
                Assert.Equal("Multi I/O Module", f.Text);
                Assert.Equal("COM9 Open", Get<TextBox>(f, "mbcomStatus").Text);
                // Rows 0 to 5 read as name, version 0.12, Modbus ID 1, 9600 baud, 8N1 and Modbus.
                Assert.Equal(new[] { "MULTI-IO", "0.12", "1", "9600", "8N1", "Modbus" }, Enumerable.Range(0, 6).Select(i => config(f, i)));
                Assert.Equal("Disabled", Get<ComboBox>(f, "mesgfailsafetimer").Text);
                Assert.Equal("", Get<TextBox>(f, "scaleHigh0").Text);
                // The debounce value is also read into curCheckinData, where input 5 holds 10.
                Assert.Equal("10", f.curCheckinData.getDebounce(5).ToString());
                // Row 1 of reportlist2 reports 6000 uA, the 6 mA used in the scaling check further
                // down.
                Assert.Equal("6000 uA", reported(f, "reportlist2", 1));
                Assert.True(Get<Button>(f, "setbaud").Enabled);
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
                Get<ComboBox>(main, "portList").SelectedItem = StandIn.Port;
                // "Multi I/O Stick" is chosen although the StandIn is built with "miom", and the
                // test expects a module form to be left open instead.
                Get<ComboBox>(main, "productList").SelectedItem = "Multi I/O Stick";
                Click(main, "openButton_Click");
                frmMultiIO_Module f = connected(Application.OpenForms.OfType<frmMultiIO_Module>().Single());
                // isModbus is a private field, read through Get<bool>.
                Assert.True(Get<bool>(f, "isModbus"));
                // the stick form's first read may leave the rest of the device's reply for the module form's first command
                Click(f, "mbconnect_Click");
                Assert.Equal("Modbus", config(f, 5));
                Assert.Equal("1", config(f, 2));
                // No stick form remains open once the module form has taken over.
                Assert.Empty(Application.OpenForms.OfType<frmMultiIO>());
            }
        }

        [Fact]
        public void WritesEachSettingAndReadsItBack()
        {
            using (new StandIn("miom"))
            {
                frmMultiIO_Module f = open();
                Get<TextBox>(f, "modbusidbox").Text = "7";
                Click(f, "setmodbusidBtn_Click");
                // Index 4 of baudbox reads back as 19200, and index 1 of uartbox as 8E1.
                Get<ComboBox>(f, "baudbox").SelectedIndex = 4;
                Click(f, "setbaud_Click");
                Get<ComboBox>(f, "uartbox").SelectedIndex = 1;
                Click(f, "setuart_Click");
                Get<TextBox>(f, "scaleLow1").Text = "0";
                Get<TextBox>(f, "scaleHigh1").Text = "100";
                // scaleAdj1 takes a decimal value, and 0.5 reads back unchanged.
                Get<TextBox>(f, "scaleAdj1").Text = "0.5";
                Click(f, "setScale_Click");
                Get<ComboBox>(f, "mesgfailsafetimer").Text = "60";
                Click(f, "setmesgfailsafetimer_Click");
                Get<CheckBox>(f, "failsafe2").Checked = true;
                Click(f, "set_failsafe_Click");

                // Both scale boxes are blanked so the next read has to refill them.
                Get<TextBox>(f, "scaleHigh1").Text = Get<TextBox>(f, "scaleAdj1").Text = "";
                Click(f, "mbconnect_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal(new[] { "7", "19200", "8E1" }, Enumerable.Range(2, 3).Select(i => config(f, i)));
                Assert.Equal("100", Get<TextBox>(f, "scaleHigh1").Text);
                Assert.Equal("0.5", Get<TextBox>(f, "scaleAdj1").Text);
                Assert.Equal("60", Get<ComboBox>(f, "mesgfailsafetimer").Text);
                Assert.True(Get<CheckBox>(f, "failsafe2").Checked);
                // relayBox is enabled while the message failsafe timer is set, and it is disabled
                // again once that timer is Disabled.
                Assert.True(Get<GroupBox>(f, "relayBox").Enabled);
                // live value: input 2 reads 6 mA, an eighth of its 0-100 scale, plus the adjustment
                Assert.Equal("13", reported(f, "reportlist3", 1));

                Get<TextBox>(f, "modbusidbox").Text = "241";
                Click(f, "setmodbusidBtn_Click");
                // 241 lies above the valid range of 1 to 240 and is refused with this status
                // message.
                Assert.Equal("Invalid Modbus ID: Valid IDs are 1 to 240", status(f));
                // the message failsafe off: the relay failsafes are cleared on the device too
                Get<ComboBox>(f, "mesgfailsafetimer").Text = "Disabled";
                Click(f, "setmesgfailsafetimer_Click");
                Click(f, "mbconnect_Click");
                Assert.False(Get<CheckBox>(f, "failsafe2").Checked);
                Assert.False(Get<GroupBox>(f, "relayBox").Enabled);
            }
        }

        [Fact]
        public void RelaysCountersAndLiveValues()
        {
            using (new StandIn("miom"))
            {
                frmMultiIO_Module f = open();
                // updateButton_Click fills the report lists that the following assertions read.
                Click(f, "updateButton_Click");
                Assert.Equal("20000 uA", reported(f, "reportlist2", 7));
                Assert.Equal("24000", reported(f, "reportlist3", 14));
                // Row 8 is a counter that is only expected to be at least 500, so the test does
                // not depend on an exact count.
                Assert.True(uint.Parse(reported(f, "reportlist3", 8)) >= 500);
                Assert.Equal(new[] { "40", "40", "240" }, Enumerable.Range(0, 3).Select(i => reported(f, "reportlist4", i)));

                // Each relay button's effect shows in reportlist2 row 16 without another update
                // click.
                Click(f, "btnrelay3high_Click");
                Assert.Equal("1", reported(f, "reportlist2", 16));
                Click(f, "btnrelay3low_Click");
                Assert.Equal("0", reported(f, "reportlist2", 16));

                // Clearing counter 1 zeroes row 8 only, and row 9 keeps a non-zero count.
                Click(f, "clearCounter1ToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, "reportlist3", 8));
                Assert.NotEqual("0", reported(f, "reportlist3", 9));
                Click(f, "clearAllCountersToolStripMenuItem_Click");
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
                frmMultiIO_Module_debounce debounce = StandIn.Window<frmMultiIO_Module_debounce>(f, "digitalInputDebounceToolStripMenuItem_Click_1");
                // The dialog opens already filled from the first read, with box 5 showing 10.
                Assert.Equal("10", debounce.debounce_Values[5].Text);
                debounce.debounce_Values[5].Text = "250";
                Click(debounce, "setDebounce_Click");
                Assert.Equal("Success", Get<Label>(debounce, "status").Text);

                frmMultiIO_Module_RSD rsd = StandIn.Window<frmMultiIO_Module_RSD>(f, "remoteShutdownSettingsToolStripMenuItem_Click");
                DataGridView links = Get<DataGridView>(rsd, "links");
                // One link row with four text cells is written and the grid is cleared, so the
                // read must rebuild the same four values.
                links.Rows.Add("2", "5", "40001", "100");
                Click(rsd, "writeButton_Click");
                Assert.Equal("Success", Get<Label>(rsd, "status").Text);
                links.Rows.Clear();
                Click(rsd, "readButton_Click");
                Assert.Equal(new[] { "2", "5", "40001", "100" }, links.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value));

                frmMultiIO_Module_analog_zero zero = StandIn.Window<frmMultiIO_Module_analog_zero>(f, "analogSensorZeroToolStripMenuItem_Click");
                Get<ComboBox>(zero, "channel").SelectedIndex = 2;
                // Zeroing channel index 2 with 2 units updates the dialog's offset label, and the
                // next update shows reportlist3 row 2 as 6.
                zero.zeroval.Text = "2";
                Click(zero, "zeroButton_Click");
                Assert.Equal("Zero Offset: 2 units", zero.lbloffset.Text);
                Click(f, "updateButton_Click");
                Assert.Equal("6", reported(f, "reportlist3", 2));

                // Blanking the dialog's box and reconnecting shows that a full read refills the
                // open debounce dialog with 250.
                debounce.debounce_Values[5].Text = "";
                Click(f, "mbconnect_Click");
                Assert.Equal("250", debounce.debounce_Values[5].Text);
            }
        }

        [Fact]
        public void DebugTerminalShowsTheTraffic()
        {
            using (new StandIn("miom"))
            {
                StandIn.DebugTerminal<frmDebug>(open(), "Device Name: MODBUS MULTI-IO CONTROL MODULE");
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlOnlineAndOffline()
        {
            string file = Path.GetTempFileName();
            // The file pairing is the same as in the stick test: X.tmp goes with
            // X_ModuleSettings.tmp in the same folder.
            string module = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file) + "_ModuleSettings" + Path.GetExtension(file));
            using (new StandIn("miom"))
            {
                frmMultiIO_Module f = open();
                Get<TextBox>(f, "modbusidbox").Text = "12";
                Click(f, "setmodbusidBtn_Click");
                Get<TextBox>(f, "scaleHigh0").Text = "50";
                Get<TextBox>(f, "scaleLow0").Text = "10";
                Click(f, "setScale_Click");
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                Assert.Contains("<scalehigh0>50</scalehigh0>", File.ReadAllText(module));

                // ID 30 and scaleHigh0 90 are written after the save, so the load has to bring
                // back 12 and 50.
                Get<TextBox>(f, "modbusidbox").Text = "30";
                Click(f, "setmodbusidBtn_Click");
                Get<TextBox>(f, "scaleHigh0").Text = "90";
                Click(f, "setScale_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                // Blanking the box before the read makes the 50 come from the device.
                Get<TextBox>(f, "scaleHigh0").Text = "";
                Click(f, "mbconnect_Click");
                Assert.Equal("12", config(f, 2));
                Assert.Equal("50", Get<TextBox>(f, "scaleHigh0").Text);
            }

            // offline: no device, the boxes are edited, saved and loaded
            frmMultiIO_Module offline = new frmMultiIO_Module(null, true);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Get<TextBox>(offline, "mbcomStatus").Text);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("12", Get<TextBox>(offline, "modbusidbox").Text);
            Assert.Equal("9600", Get<ComboBox>(offline, "baudbox").Text);
            Assert.Equal("50", Get<TextBox>(offline, "scaleHigh0").Text);
            Get<TextBox>(offline, "modbusidbox").Text = "44";
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            offline.Close();
            File.Delete(file);
            File.Delete(module);
        }

        [Fact]
        public void FirmwareUpgradeToTheMultiIOStickVariant()
        {
            // The image named for the control module at r0.13 is deleted in the finally block.
            string fwi = StandIn.FirmwareImage("Multi_IO_Control_Module_r0.13.fwi", "Fenletec MULTI-IO CONTROL MODULE module r0.13");
            try
            {
                using (new StandIn("miom"))
                {
                    frmMultiIO_Module f = open();
                    Get<RadioButton>(f, "fwmultiio").Checked = true;
                    // Selecting fwmultiio fills nodeloadfile with the path of that image.
                    Assert.Equal(fwi, Get<TextBox>(f, "nodeloadfile").Text);
                    Click(f, "btnstartNodeLoad_Click");
                    // The load finishes later, so the test waits until the status label starts
                    // with "Module Upgrade".
                    StandIn.WaitFor(() => Get<Label>(f, "nodeloadstatus").Text.StartsWith("Module Upgrade"));
                    Assert.Equal("Module Upgrade Successful: Multi-IO Module w/ Multi-IO Stick, version 0.13", Get<Label>(f, "nodeloadstatus").Text);
                    Assert.Equal(100, Get<ProgressBar>(f, "nodeloadprogress").Value);

                    Click(f, "mbconnect_Click");
                    // After the upgrade, rows 1, 2 and 5 show version 0.13, N/A and Multi-IO
                    // Stick.
                    Assert.Equal(new[] { "0.13", "N/A", "Multi-IO Stick" }, new[] { 1, 2, 5 }.Select(i => config(f, i)));

                    // an image without records is refused
                    File.WriteAllBytes(fwi, new byte[3]);
                    // Three zero bytes now replace the image, so the second load has to fail with
                    // "Invalid firmware file".
                    Click(f, "btnstartNodeLoad_Click");
                    StandIn.WaitFor(() => Get<Label>(f, "nodeloadstatus").Text.StartsWith("Module Upgrade Failed"));
                    Assert.Equal("Module Upgrade Failed: Invalid firmware file", Get<Label>(f, "nodeloadstatus").Text);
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
                // The retry timer is stopped and loadStarted is set directly, so NodeLoadParser is
                // driven alone with the byte arrays below.
                Reflect.Get<System.Timers.Timer>(f, "req_retry").Stop();
                typeof(frmMultiIO_Module).GetField("loadStarted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(f, true);
                foreach (byte[] bytes in new[] { new byte[] { 0xca, 0x05 }, new byte[] { 0x07 }, new byte[] { 0xca, 0x00, 0xff } })
                {
                    // Each call runs on a pool thread and must return within 3000 ms. Otherwise
                    // Wait returns false and the assertion fails.
                    Assert.True(Task.Run(() => Reflect.Call(f, "NodeLoadParser", bytes)).Wait(3000));
                }
                // recv_in must be back at 0 after the last array.
                Assert.Equal(0, Get<int>(f, "recv_in"));
            }
        }

        [Fact]
        public void OlderModuleFirmwareGatesItsFeatures()
        {
            // With "--ap 0.05" the test expects the relay button and the debounce menu to stay
            // enabled, while decimal scaling and remote shutdown are refused.
            using (new StandIn("miom --ap 0.05"))
            {
                frmMultiIO_Module f = open();
                Assert.True(Get<Button>(f, "btnrelay1high").Enabled);
                Assert.True(Reflect.Get<ToolStripMenuItem>(f, "digitalInputDebounceToolStripMenuItem").Enabled);
                // no float scaling before 0.10: whole numbers only
                Get<TextBox>(f, "scaleLow0").Text = "1.5";
                Get<TextBox>(f, "scaleHigh0").Text = "20";
                Click(f, "setScale_Click");
                // After the refused write the test expects scaleHigh0 to be emptied.
                Assert.Equal("", Get<TextBox>(f, "scaleHigh0").Text);
                // remote shutdown settings came with 0.06
                frmMultiIO_Module_RSD rsd = StandIn.Window<frmMultiIO_Module_RSD>(f, "remoteShutdownSettingsToolStripMenuItem_Click");
                Click(rsd, "readButton_Click");
                Assert.StartsWith("Not supported", Get<Label>(rsd, "status").Text);
            }
        }
    }
}
