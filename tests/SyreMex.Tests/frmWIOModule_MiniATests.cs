/*
 * Runs xUnit facts against the Wireless I/O Module Mini-A form in the same way as the totalizer
 * facts: open it from the main window inside a StandIn scope, click handlers by name, and check
 * list cells and controls. Unlike the totalizer, most settings are written together by one apply
 * click and read again by a refresh click. The facts cover relays, counters, the debounce, latch
 * and zero dialogs, settings files online and offline, tag parsing of an over-the-air reply, and
 * mainboard and radio firmware updates.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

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
            // The status comes from a plain Label, "mbstatuslabel", not from a tool strip item as
            // on the totalizer form.
            return Reflect.Get<Label>(f, "mbstatuslabel").Text;
        }

        // opens the form from the main window and waits for the read of all settings and the checkin that its Shown event starts
        static frmWIOModule_MiniA open()
        {
            // Readiness needs both the check-in result, with report row 14 reading "3600", and the
            // settings read, with the connection row 3 leaving "Unknown".
            return StandIn.OpenFromMain<frmWIOModule_MiniA>("Wireless I/O Module Mini-A", f => reported(f, 14) == "3600" && config(f, 3) != "Unknown");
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
                // Row 3 combines the link state with the signal level.
                Assert.Equal("Connected -58dBm", config(f, 3));
                Assert.Equal("1", Get<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("1 minute", Get<ComboBox>(f, "cbCheckin").Text);
                Assert.Equal("OFF", Get<ComboBox>(f, "cbStateChange").Text);
                Assert.Equal("Disabled", Get<ComboBox>(f, "cbCommFailSafeTime").Text);
                Assert.Equal("Sleeping", Get<ComboBox>(f, "cbRadioMode").Text);
                Assert.Equal("Long Range", Get<ComboBox>(f, "cbRadioRange").Text);
                Assert.Equal("0", Get<TextBox>(f, "tbPassphrase").Text);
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
                Get<TextBox>(f, "modbusidbox").Text = "7";
                Get<TextBox>(f, "tbNodeName").Text = "pump1";
                // Check-in index 7 reads back as "5 seconds"; every setting below is sent by the
                // single apply click.
                Get<ComboBox>(f, "cbCheckin").SelectedIndex = 7;
                Get<ComboBox>(f, "cbStateChange").Text = "ON";
                Get<ComboBox>(f, "cbCommFailSafeTime").Text = "30";
                Get<ComboBox>(f, "cbMsgFailSafeTime").Text = "60";
                Get<CheckBox>(f, "chkFailsafe2").Checked = true;
                Get<TextBox>(f, "tbScaleLow").Text = "0";
                Get<TextBox>(f, "tbScaleHigh").Text = "100";
                Get<TextBox>(f, "tbScaleAdj").Text = "0.5";
                Get<ComboBox>(f, "cbRadioNetwork").SelectedIndex = 3;
                Get<ComboBox>(f, "cbRadioGroup").Text = "500";
                Get<ComboBox>(f, "cbRadioMode").Text = "Node";
                Get<ComboBox>(f, "cbRadioRange").Text = "Short Range";
                Get<CheckBox>(f, "chkCryptoOn").Checked = true;
                Get<TextBox>(f, "tbPassphrase").Text = "secret12";
                Click(f, "btnApplyAllSettings_Click");
                Assert.Equal("Success", status(f));

                // Clearing these four boxes before the refresh makes the checks below prove a read
                // from the device.
                Get<TextBox>(f, "modbusidbox").Text = Get<TextBox>(f, "tbNodeName").Text = Get<TextBox>(f, "tbScaleHigh").Text = Get<TextBox>(f, "tbPassphrase").Text = "";
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("7", Get<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("pump1", Get<TextBox>(f, "tbNodeName").Text);
                Assert.Equal("5 seconds", Get<ComboBox>(f, "cbCheckin").Text);
                Assert.Equal("ON", Get<ComboBox>(f, "cbStateChange").Text);
                Assert.Equal("30", Get<ComboBox>(f, "cbCommFailSafeTime").Text);
                Assert.Equal("60", Get<ComboBox>(f, "cbMsgFailSafeTime").Text);
                Assert.True(Get<CheckBox>(f, "chkFailsafe2").Checked);
                // Only the second fail-safe box was checked, and the first must stay unchecked
                // after the read.
                Assert.False(Get<CheckBox>(f, "chkFailsafe1").Checked);
                Assert.Equal("100", Get<TextBox>(f, "tbScaleHigh").Text);
                Assert.Equal("0.5", Get<TextBox>(f, "tbScaleAdj").Text);
                Assert.Equal("3", Get<ComboBox>(f, "cbRadioNetwork").Text);
                Assert.Equal("500", Get<ComboBox>(f, "cbRadioGroup").Text);
                Assert.Equal("Node", Get<ComboBox>(f, "cbRadioMode").Text);
                Assert.Equal("Short Range", Get<ComboBox>(f, "cbRadioRange").Text);
                Assert.True(Get<CheckBox>(f, "chkCryptoOn").Checked);
                Assert.Equal("secret12", Get<TextBox>(f, "tbPassphrase").Text);

                // text that is no number is refused, not sent as 0
                Get<TextBox>(f, "modbusidbox").Text = "abc";
                Click(f, "btnApplyAllSettings_Click");
                // The refusal names the accepted range, 1 to 240.
                Assert.Equal("Invalid Modbus ID: Valid IDs are 1 to 240", status(f));
                Get<TextBox>(f, "modbusidbox").Text = "7";
                Get<ComboBox>(f, "cbRadioGroup").Text = "abc";
                // With a valid Modbus ID again, the apply click runs, yet the refresh still shows
                // group "500", so "abc" did not replace it.
                Click(f, "btnApplyAllSettings_Click");
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("500", Get<ComboBox>(f, "cbRadioGroup").Text);
            }
        }

        [Fact]
        public void RelaysAreSwitched()
        {
            using (new StandIn("wiomini"))
            {
                frmWIOModule_MiniA f = open();
                // Each click toggles a relay. Report row 3 shows relay 1 as "1", and the button
                // then offers to de-energize it.
                Click(f, "BtnRelay1_Click");
                Assert.Equal("1", reported(f, 3));
                Assert.Equal("De-energize Relay 1", Get<Button>(f, "btnRelay1").Text);
                Click(f, "BtnRelay2_Click");
                // Relay 1 is clicked a second time, so the forced check-in shows it back at "0"
                // while relay 2 stays at "1".
                Click(f, "BtnRelay1_Click");
                Click(f, "btnForceCheckin_Click");
                Assert.Equal("0", reported(f, 3));
                Assert.Equal("1", reported(f, 4));
                Assert.Equal("De-energize Relay 2", Get<Button>(f, "btnRelay2").Text);
            }
        }

        [Fact]
        public void CountersAreCleared()
        {
            using (new StandIn("wiomini"))
            {
                frmWIOModule_MiniA f = open();
                // Clearing counter 1 zeros row 6 and leaves counter 2 in row 7 alone.
                Click(f, "clearCounter1ToolStripMenuItem_Click");
                Assert.Equal("0", reported(f, 6));
                Assert.NotEqual("0", reported(f, 7));
                Click(f, "clearAllCountersToolStripMenuItem_Click");
                Assert.Equal("Success", status(f));
                Assert.Equal("0", reported(f, 7));
                // one clear a counter, no third
                Assert.Equal(3, Regex.Matches(Get<frmDebug>(f, "debug").debugterminal.Text, "Cleared to").Count);
            }
        }

        [Fact]
        public void DebounceStateLatchAndZeroDialogsWriteTheDevice()
        {
            using (new StandIn("wiomini"))
            {
                frmWIOModule_MiniA f = open();
                // Each handler is registered before the menu click that shows its dialog, and
                // closes the dialog when done.
                StandIn.WhenShown<frmWIOModule_MiniA_debounce>(d =>
                {
                    d.debounce_Values[1].Text = "250";
                    Click(d, "setDebounce_Click");
                    Assert.Equal("Success", Get<Label>(d, "status").Text);
                    d.Close();
                });
                Click(f, "digitalInputDebounceToolStripMenuItem_Click");
                StandIn.WhenShown<frmWIOModule_MiniA_statelatch>(d =>
                {
                    // Latch index 2 reads back as "High".
                    d.latch2.SelectedIndex = 2;
                    d.duration2.Text = "40";
                    Click(d, "setLatch_Click");
                    Assert.Equal("Success", Get<Label>(d, "status").Text);
                    d.Close();
                });
                Click(f, "stateChangeLatchSettingsToolStripMenuItem_Click");
                frmWIOModule_MiniA_analog_zero zero = Get<frmWIOModule_MiniA_analog_zero>(f, "zerofrm");
                StandIn.WhenShown<frmWIOModule_MiniA_analog_zero>(d =>
                {
                    d.zeroval.Text = "2";
                    Click(d, "zero_Click");
                    d.Close();
                });
                Click(f, "analogSensorZeroToolStripMenuItem_Click");
                // The offset label ends with a space after the value.
                Assert.Equal("Zero Offset: 2 ", zero.lbloffset.Text);
                Click(f, "btnForceCheckin_Click");
                // After the zero offset of 2 is set, the forced check-in shows row 5 at 2998.
                Assert.Equal("2998", reported(f, 5));

                frmWIOModule_MiniA_statelatch latch = Get<frmWIOModule_MiniA_statelatch>(f, "stateLatchfrm");
                // Clearing the duration box makes "40" after the refresh a value read back from
                // the device.
                latch.duration2.Text = "";
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("250", Get<frmWIOModule_MiniA_debounce>(f, "debouncefrm").debounce_Values[1].Text);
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
                Get<TextBox>(f, "tbNodeName").Text = "tank3";
                Get<TextBox>(f, "tbScaleLow").Text = "0";
                Get<TextBox>(f, "tbScaleHigh").Text = "100";
                Get<TextBox>(f, "tbScaleAdj").Text = "0.5";
                Get<CheckBox>(f, "chkFailsafe2").Checked = true;
                Click(f, "btnApplyAllSettings_Click");
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file);
                Assert.Contains("<name>tank3</name>", File.ReadAllText(file));
                // The root element names the settings type.
                Assert.Contains("<settings type=\"WIRELESS_RSD_MODULE\">", File.ReadAllText(file));

                Get<TextBox>(f, "tbNodeName").Text = "other";
                Click(f, "btnApplyAllSettings_Click");
                // The name is first changed to "other" on the device, so "tank3" after the refresh
                // proves loading the file wrote it back.
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                Get<TextBox>(f, "tbNodeName").Text = "";
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("tank3", Get<TextBox>(f, "tbNodeName").Text);
            }

            // offline: no device, the boxes are edited, saved and loaded
            frmWIOModule_MiniA offline = new frmWIOModule_MiniA((string)null);
            offline.Show();
            Click(offline, "offlineButton_Click");
            Assert.True(Get<GroupBox>(offline, "gbSettings").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("tank3", Get<TextBox>(offline, "tbNodeName").Text);
            Assert.Equal("Long Range", Get<ComboBox>(offline, "cbRadioRange").Text);
            Assert.Equal("100", Get<TextBox>(offline, "tbScaleHigh").Text);
            Assert.True(Get<CheckBox>(offline, "chkFailsafe2").Checked);
            // Debounce 2 is "10" because that is the value the online save wrote to the file, not
            // the "250" set in the dialog test.
            Assert.Equal("10", Get<frmWIOModule_MiniA_debounce>(offline, "debouncefrm").debounce_Values[1].Text);
            Get<TextBox>(offline, "modbusidbox").Text = "44";
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file);
            // The typed Modbus ID is saved next to the values loaded from the file.
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            Assert.Contains("<scaleadj>0.5</scaleadj>", File.ReadAllText(file));
            Assert.Contains("<debounce2time>10</debounce2time>", File.ReadAllText(file));
            offline.Close();
            File.Delete(file);
        }

        [Fact]
        public void DebugTerminalShowsTheTraffic()
        {
            using (new StandIn("wiomini"))
            {
                StandIn.DebugTerminal<frmDebug>(open(), "AP Firmware: r0.75");
            }
        }

        [Fact]
        public void RemoteTagsAreWalkedPastAModbusIdOutOfRange()
        {
            // an over-the-air reply: MODBUS_ID 0 (kept out), then the checkin interval 300 s
            frmWIOModule_MiniA f = new frmWIOModule_MiniA((string)null);
            // The frame holds two tags: MODBUS_ID with one data byte, then CHECKIN_SENT with two.
            ota_frame frame = new ota_frame(1, 0x11, 0xFF, new byte[] { (byte)sfConfig.NCConfigTag.MODBUS_ID, 0, (byte)sfConfig.NCConfigTag.CHECKIN_SENT, 0x2C, 0x01 });
            // parseTag returns the bytes a tag takes, its own byte included: 2 for the one-byte
            // MODBUS_ID at index 0 and 3 for the two-byte interval at index 2, which adds up to
            // the frame's 5 bytes.
            Assert.Equal(2, f.parseTag(frame, 0));
            Assert.Equal(3, f.parseTag(frame, 2));
            Assert.Equal((uint)300, Get<uint>(f, "curCheckinIntSeconds"));
            Assert.Equal((byte)255, Get<byte>(f, "curModbusId"));
            f.Dispose();
        }

        [Fact]
        public void MainboardAndRadioFirmwareUpdate()
        {
            // Both image files are created before the scope opens, and the finally block deletes
            // them even when an assertion fails.
            string main = StandIn.FirmwareImage("WIOModule_Mini_A_r0.80.fwi", "Fenletec Wireless RSD module r0.80");
            string radio = StandIn.FirmwareImage("spiNode_300mw_r2.70.fwi", "Fenletec Radio module r2.70");
            try
            {
                using (new StandIn("wiomini"))
                {
                    frmWIOModule_MiniA f = open();
                    // The update item is visible while the firmware read at open, 0.75.3, is older
                    // than the 0.80 image, and it hides once row 0 reads 0.80.3.
                    Assert.True(Reflect.Get<ToolStripItem>(f, "updateAvailable").Visible);
                    StandIn.NodeLoad<frmNodeLoad>(f, "updateAvailable_Click");
                    Assert.Equal("0.80.3", config(f, 0));
                    Assert.False(Reflect.Get<ToolStripItem>(f, "updateAvailable").Visible);

                    StandIn.WhenShown<frmRadioLoad>(load =>
                    {
                        Click(load, "btnstartNodeLoad_Click");
                        load.Close();
                    });
                    Click(f, "upgradeRadioFirmwareToolStripMenuItem_Click");
                    // Row 1, which first read "2.60", must show the radio image's "2.70" after the
                    // radio load.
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
