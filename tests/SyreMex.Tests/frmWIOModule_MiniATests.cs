using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace SyreMex.Tests
{
    public class frmWIOModule_MiniATests
    {
        static string config(frmWIOModule_MiniA f, int row)
        {
            return Reflect.Get<ListView>(f, "configlist").Items[row].SubItems[1].Text;
        }

        static string reported(frmWIOModule_MiniA f, int row)
        {
            return Reflect.Get<ListView>(f, "reportlist").Items[row].SubItems[2].Text;
        }

        static string status(frmWIOModule_MiniA f)
        {
            return Reflect.Get<Label>(f, "mbstatuslabel").Text;
        }

        static T box<T>(object f, string name)
        {
            return Reflect.Get<T>(f, name);
        }

        static void click(object form, string handler)
        {
            Reflect.Call(form, handler, form, EventArgs.Empty);
        }

        // opens the form from the main window and waits for the read of all settings and the checkin that its Shown event starts
        static frmWIOModule_MiniA open()
        {
            frmWIOModule_MiniA f = StandIn.OpenFromMain<frmWIOModule_MiniA>("Wireless I/O Module Mini-A");
            StandIn.WaitFor(() => reported(f, 14) == "3600" && config(f, 3) != "Unknown");
            return f;
        }

        [Fact]
        public void OpensFromMainWindowAndReadsTheSettings()
        {
            using (new StandIn("wiomini"))
            {
                frmWIOModule_MiniA f = open();
                Assert.Equal("Wireless I/O Module Mini-A", f.Text);
                Assert.Equal("0.75.3", config(f, 0));
                Assert.Equal("2.60", config(f, 1));
                Assert.Equal("0x00C4D5E7", config(f, 2));
                Assert.Equal("Connected -58dBm", config(f, 3));
                Assert.Equal("1", box<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("1 minute", box<ComboBox>(f, "cbCheckin").Text);
                Assert.Equal("OFF", box<ComboBox>(f, "cbStateChange").Text);
                Assert.Equal("Disabled", box<ComboBox>(f, "cbCommFailSafeTime").Text);
                Assert.Equal("Sleeping", box<ComboBox>(f, "cbRadioMode").Text);
                Assert.Equal("Long Range", box<ComboBox>(f, "cbRadioRange").Text);
                Assert.Equal("0", box<TextBox>(f, "tbPassphrase").Text);
                Assert.Equal("3000", reported(f, 0));
                Assert.Equal("Success", status(f));
            }
        }

        [Fact]
        public void AppliesTheChangedSettingsAndReadsThemBack()
        {
            using (new StandIn("wiomini"))
            {
                frmWIOModule_MiniA f = open();
                box<TextBox>(f, "modbusidbox").Text = "7";
                box<TextBox>(f, "tbNodeName").Text = "pump1";
                box<ComboBox>(f, "cbCheckin").SelectedIndex = 7;
                box<ComboBox>(f, "cbStateChange").Text = "ON";
                box<ComboBox>(f, "cbCommFailSafeTime").Text = "30";
                box<ComboBox>(f, "cbMsgFailSafeTime").Text = "60";
                box<CheckBox>(f, "chkFailsafe2").Checked = true;
                box<TextBox>(f, "tbScaleLow").Text = "0";
                box<TextBox>(f, "tbScaleHigh").Text = "100";
                box<TextBox>(f, "tbScaleAdj").Text = "0.5";
                box<ComboBox>(f, "cbRadioNetwork").SelectedIndex = 3;
                box<ComboBox>(f, "cbRadioGroup").Text = "500";
                box<ComboBox>(f, "cbRadioMode").Text = "Node";
                box<ComboBox>(f, "cbRadioRange").Text = "Short Range";
                box<CheckBox>(f, "chkCryptoOn").Checked = true;
                box<TextBox>(f, "tbPassphrase").Text = "secret12";
                click(f, "btnApplyAllSettings_Click");
                Assert.Equal("Success", status(f));

                box<TextBox>(f, "modbusidbox").Text = box<TextBox>(f, "tbNodeName").Text = box<TextBox>(f, "tbScaleHigh").Text = box<TextBox>(f, "tbPassphrase").Text = "";
                click(f, "btnRefreshInfo_Click");
                Assert.Equal("7", box<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("pump1", box<TextBox>(f, "tbNodeName").Text);
                Assert.Equal("5 seconds", box<ComboBox>(f, "cbCheckin").Text);
                Assert.Equal("ON", box<ComboBox>(f, "cbStateChange").Text);
                Assert.Equal("30", box<ComboBox>(f, "cbCommFailSafeTime").Text);
                Assert.Equal("60", box<ComboBox>(f, "cbMsgFailSafeTime").Text);
                Assert.True(box<CheckBox>(f, "chkFailsafe2").Checked);
                Assert.False(box<CheckBox>(f, "chkFailsafe1").Checked);
                Assert.Equal("100", box<TextBox>(f, "tbScaleHigh").Text);
                Assert.Equal("0.5", box<TextBox>(f, "tbScaleAdj").Text);
                Assert.Equal("3", box<ComboBox>(f, "cbRadioNetwork").Text);
                Assert.Equal("500", box<ComboBox>(f, "cbRadioGroup").Text);
                Assert.Equal("Node", box<ComboBox>(f, "cbRadioMode").Text);
                Assert.Equal("Short Range", box<ComboBox>(f, "cbRadioRange").Text);
                Assert.True(box<CheckBox>(f, "chkCryptoOn").Checked);
                Assert.Equal("secret12", box<TextBox>(f, "tbPassphrase").Text);

                // text that is no number is refused, not sent as 0
                box<TextBox>(f, "modbusidbox").Text = "abc";
                click(f, "btnApplyAllSettings_Click");
                Assert.Equal("Invalid Modbus ID: Valid IDs are 1 to 240", status(f));
                box<TextBox>(f, "modbusidbox").Text = "7";
                box<ComboBox>(f, "cbRadioGroup").Text = "abc";
                click(f, "btnApplyAllSettings_Click");
                click(f, "btnRefreshInfo_Click");
                Assert.Equal("500", box<ComboBox>(f, "cbRadioGroup").Text);
            }
        }

        [Fact]
        public void RelaysAreSwitched()
        {
            using (new StandIn("wiomini"))
            {
                frmWIOModule_MiniA f = open();
                click(f, "BtnRelay1_Click");
                Assert.Equal("1", reported(f, 3));
                Assert.Equal("De-energize Relay 1", box<Button>(f, "btnRelay1").Text);
                click(f, "BtnRelay2_Click");
                click(f, "BtnRelay1_Click");
                click(f, "btnForceCheckin_Click");
                Assert.Equal("0", reported(f, 3));
                Assert.Equal("1", reported(f, 4));
                Assert.Equal("De-energize Relay 2", box<Button>(f, "btnRelay2").Text);
            }
        }

        [Fact]
        public void CountersAreCleared()
        {
            using (new StandIn("wiomini"))
            {
                frmWIOModule_MiniA f = open();
                click(f, "clearCounter1ToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, 6));
                Assert.NotEqual("0", reported(f, 7));
                click(f, "clearAllCountersToolStripMenuItem_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("0", reported(f, 7));
                // one clear a counter, no third
                Assert.Equal(3, Regex.Matches(box<frmDebug>(f, "debug").debugterminal.Text, "Cleared to").Count);
            }
        }

        [Fact]
        public void DebounceStateLatchAndZeroDialogsWriteTheDevice()
        {
            using (new StandIn("wiomini"))
            {
                frmWIOModule_MiniA f = open();
                StandIn.WhenShown<frmWIOModule_MiniA_debounce>(d =>
                {
                    d.debounce_Values[1].Text = "250";
                    click(d, "setDebounce_Click");
                    Assert.Equal("Success", box<Label>(d, "status").Text);
                    d.Close();
                });
                click(f, "digitalInputDebounceToolStripMenuItem_Click");
                StandIn.WhenShown<frmWIOModule_MiniA_statelatch>(d =>
                {
                    d.latch2.SelectedIndex = 2;
                    d.duration2.Text = "40";
                    click(d, "setLatch_Click");
                    Assert.Equal("Success", box<Label>(d, "status").Text);
                    d.Close();
                });
                click(f, "stateChangeLatchSettingsToolStripMenuItem_Click");
                frmWIOModule_MiniA_analog_zero zero = box<frmWIOModule_MiniA_analog_zero>(f, "zerofrm");
                StandIn.WhenShown<frmWIOModule_MiniA_analog_zero>(d =>
                {
                    d.zeroval.Text = "2";
                    click(d, "zero_Click");
                    d.Close();
                });
                click(f, "analogSensorZeroToolStripMenuItem_Click");
                Assert.Equal("Zero Offset: 2 ", zero.lbloffset.Text);
                click(f, "btnForceCheckin_Click");
                Assert.Equal("2998", reported(f, 5));

                frmWIOModule_MiniA_statelatch latch = box<frmWIOModule_MiniA_statelatch>(f, "stateLatchfrm");
                latch.duration2.Text = "";
                click(f, "btnRefreshInfo_Click");
                Assert.Equal("250", box<frmWIOModule_MiniA_debounce>(f, "debouncefrm").debounce_Values[1].Text);
                Assert.Equal("High", latch.latch2.Text);
                Assert.Equal("40", latch.duration2.Text);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlOnlineAndOffline()
        {
            string file = Path.GetTempFileName();
            using (new StandIn("wiomini"))
            {
                frmWIOModule_MiniA f = open();
                box<TextBox>(f, "tbNodeName").Text = "tank3";
                click(f, "btnApplyAllSettings_Click");
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file);
                Assert.Contains("<name>tank3</name>", File.ReadAllText(file));
                Assert.Contains("<settings type=\"WIRELESS_RSD_MODULE\">", File.ReadAllText(file));

                box<TextBox>(f, "tbNodeName").Text = "other";
                click(f, "btnApplyAllSettings_Click");
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                box<TextBox>(f, "tbNodeName").Text = "";
                click(f, "btnRefreshInfo_Click");
                Assert.Equal("tank3", box<TextBox>(f, "tbNodeName").Text);
            }

            // offline: no device, the boxes are edited, saved and loaded
            frmWIOModule_MiniA offline = new frmWIOModule_MiniA((string)null);
            offline.Show();
            click(offline, "offlineButton_Click");
            Assert.True(box<GroupBox>(offline, "gbSettings").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("tank3", box<TextBox>(offline, "tbNodeName").Text);
            Assert.Equal("Long Range", box<ComboBox>(offline, "cbRadioRange").Text);
            box<TextBox>(offline, "modbusidbox").Text = "44";
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            offline.Close();
            File.Delete(file);
        }

        [Fact]
        public void DebugTerminalShowsTheTraffic()
        {
            using (new StandIn("wiomini"))
            {
                frmWIOModule_MiniA f = open();
                click(f, "debugTerminalToolStripMenuItem_Click");
                frmDebug debug = Application.OpenForms.OfType<frmDebug>().Single();
                Assert.Contains("AP Firmware: r0.75", debug.debugterminal.Text);
            }
        }

        [Fact]
        public void RemoteTagsAreWalkedPastAModbusIdOutOfRange()
        {
            // an over-the-air reply: MODBUS_ID 0 (kept out), then the checkin interval 300 s
            frmWIOModule_MiniA f = new frmWIOModule_MiniA((string)null);
            ota_frame frame = new ota_frame(1, 0x11, 0xFF, new byte[] { (byte)sfConfig.NCConfigTag.MODBUS_ID, 0, (byte)sfConfig.NCConfigTag.CHECKIN_SENT, 0x2C, 0x01 });
            Assert.Equal(2, f.parseTag(frame, 0));
            Assert.Equal(3, f.parseTag(frame, 2));
            Assert.Equal((uint)300, box<uint>(f, "curCheckinIntSeconds"));
            Assert.Equal((byte)255, box<byte>(f, "curModbusId"));
            f.Dispose();
        }

        static string image(string name, string banner)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(banner + "\0");
            string fwi = Path.Combine(frmMain.FirmwareDir, name);
            using (BinaryWriter w = new BinaryWriter(File.Create(fwi)))
            {
                w.Write((uint)1024);
                w.Write((ushort)200);
                w.Write(new byte[200 - bytes.Length]);
                w.Write(bytes);
            }
            return fwi;
        }

        [Fact]
        public void MainboardAndRadioFirmwareUpdate()
        {
            string main = image("WIOModule_Mini_A_r0.80.fwi", "Fenletec Wireless RSD module r0.80");
            string radio = image("spiNode_300mw_r2.70.fwi", "Fenletec Radio module r2.70");
            try
            {
                using (new StandIn("wiomini"))
                {
                    frmWIOModule_MiniA f = open();
                    Assert.True(Reflect.Get<ToolStripItem>(f, "updateAvailable").Visible);
                    StandIn.WhenShown<frmNodeLoad>(load =>
                    {
                        click(load, "btnstartNodeLoad_Click");
                        Assert.Equal("Success", Reflect.Get<Label>(load, "nodeloadstatus").Text);
                        load.Close();
                    });
                    click(f, "updateAvailable_Click");
                    Assert.Equal("0.80.3", config(f, 0));
                    Assert.False(Reflect.Get<ToolStripItem>(f, "updateAvailable").Visible);

                    StandIn.WhenShown<frmRadioLoad>(load =>
                    {
                        click(load, "btnstartNodeLoad_Click");
                        load.Close();
                    });
                    click(f, "upgradeRadioFirmwareToolStripMenuItem_Click");
                    Assert.Equal("2.70", config(f, 1));
                }
            }
            finally
            {
                File.Delete(main);
                File.Delete(radio);
            }
        }
    }
}
