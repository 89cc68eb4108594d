/*
 * Checks frmLinkScout against a device reached through StandIn("linkscout"). It reads the form's
 * config list, the reported values in its register list, the hartN checkboxes and its XML settings
 * files. open starts the form from the main window and returns only when the read of all settings
 * and the check-in started by its Shown event are finished, so later clicks do not overlap those
 * reads. Apply and Refresh pairs clear a box between them, so the value read back must come from
 * the device. Two tests build the form with a null port instead: one drives offline mode, and one
 * feeds the line parser directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmLinkScoutTests
    {
        /// <summary>
        /// Second column of a config row. Row 1 is the one the firmware test reads its new version
        /// from.
        /// </summary>
        static string config(frmLinkScout f, int row)
        {
            return Reflect.Get<ListView>(f, "configlist").Items[row].SubItems[1].Text;
        }

        // the reported value of the register row whose field is named so
        static string reported(frmLinkScout f, string field)
        {
            // Finds the register row by the field name in column 1 and returns column 2. Single
            // throws if the name is missing or repeated.
            return Reflect.Get<ListView>(f, "registerlist").Items.Cast<ListViewItem>().Single(i => i.SubItems[1].Text == field).SubItems[2].Text;
        }

        /// <summary>
        /// The HART checkboxes are fields named hart0, hart1 and so on, reached by index.
        /// </summary>
        static CheckBox hart(frmLinkScout f, int i)
        {
            return Reflect.Get<CheckBox>(f, "hart" + i);
        }

        // opens the form from the main window and waits for the read of all settings and the check-in that its Shown event starts
        static frmLinkScout open()
        {
            // Ready when config row 3 is no longer "Unknown", the HART0 status reads 1 and no
            // serial command is pending.
            return StandIn.OpenFromMain<frmLinkScout>("Link Scout", f => config(f, 3) != "Unknown" && reported(f, "HART0 Status Register") == "1" && f.curCommand == SerialCommand.NONE);
        }

        [Fact]
        public void OpensFromMainWindowReadsAllSettingsAndChecksIn()
        {
            using (new StandIn("linkscout"))
            {
                frmLinkScout f = open();
                Assert.Equal("Link Scout", f.Text);
                Assert.Equal("COM9 Open", Text(f, "comStatus"));
                Assert.Equal(new[] { "Link Scout", "0.03", "2.60", "0x00A1B2C5" }, Enumerable.Range(0, 4).Select(i => config(f, i)));
                Assert.Equal("1", Text(f, "modbusidbox"));
                Assert.Equal("1 minute", Text(f, "checkinbox"));
                Assert.Equal("0", Text(f, "cbRadioNetwork"));
                Assert.True(hart(f, 0).Checked);
                Assert.False(hart(f, 1).Checked);
                Assert.Equal("123456", reported(f, "HART0 Device ID"));
                Assert.Equal("3600", reported(f, "Battery (mV)"));
            }
        }

        [Fact]
        public void AppliesAllSettingsAndReadsThemBack()
        {
            using (new StandIn("linkscout"))
            {
                frmLinkScout f = open();
                SetText(f, "cbRadioNetwork", "3");
                SetText(f, "cbRadioGroup", "5");
                SetText(f, "cryptoKey", "123");
                SetText(f, "checkinbox", "5 minutes");
                SetText(f, "modbusidbox", "7");
                SetText(f, "nodenamebox", "loop2");
                hart(f, 2).Checked = true;
                Click(f, "btnApplyAllSettings_Click");
                // Applying with hart2 checked already shows HART2's device ID among the reported
                // values.
                Assert.Equal("333333", reported(f, "HART2 Device ID"));

                // The Modbus ID is blanked and hart2 unchecked, so the Refresh below must restore
                // both from the device.
                SetText(f, "modbusidbox", "");
                hart(f, 2).Checked = false;
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("3", Text(f, "cbRadioNetwork"));
                Assert.Equal("5", Text(f, "cbRadioGroup"));
                Assert.Equal("123", Text(f, "cryptoKey"));
                Assert.Equal("5 minutes", Text(f, "checkinbox"));
                Assert.Equal("7", Text(f, "modbusidbox"));
                Assert.Equal("loop2", Text(f, "nodenamebox"));
                Assert.True(hart(f, 2).Checked);

                // an encryption key instead of the corporate ID
                Reflect.Get<CheckBox>(f, "cryptoOn").Checked = true;
                SetText(f, "cryptoKey", "secret12");
                Click(f, "btnApplyAllSettings_Click");
                SetText(f, "cryptoKey", "");
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("secret12", Text(f, "cryptoKey"));
            }
        }

        [Fact]
        public void CheckinShowsTheValuesOfEachPolledHartDeviceAndTheirDetails()
        {
            using (new StandIn("linkscout"))
            {
                frmLinkScout f = open();
                hart(f, 1).Checked = true;
                hart(f, 2).Checked = true;
                Click(f, "btnApplyAllSettings_Click");
                // The check-in is forced after Apply so that the newly selected devices 1 and 2
                // are polled.
                Click(f, "btnForceCheckin_Click");
                Assert.Equal("222222", reported(f, "HART1 Device ID"));
                Assert.Equal("333333", reported(f, "HART2 Device ID"));
                Assert.Equal("12 (kPa)", reported(f, "HART1 PV Units"));
                Assert.Equal("21.5", reported(f, "HART2 SV Value"));
                Assert.Equal("OK", reported(f, "HART2 Field Device Status"));
                Assert.Equal("Update Reported HART Values", Text(f, "btnUpdateRegisters"));

                frmHARTDetails details = StandIn.Window<frmHARTDetails>(f, "hARTSensorDetailsToolStripMenuItem_Click");
                Assert.True(details.Visible);
                // After the check-in, hartSink holds the three selected devices in index order,
                // and the details grid has one row for each.
                Assert.Equal(new uint[] { 123456, 222222, 333333 }, details.hartSink.Select(d => d.DeviceID));
                Assert.Equal(3, Reflect.Get<DataGridView>(details, "hartGrid").Rows.Count);
            }
        }

        [Fact]
        public void SavesAndLoadsSettingsAsXmlAlsoOffline()
        {
            string file = Path.GetTempFileName();
            using (new StandIn("linkscout"))
            {
                frmLinkScout f = open();
                SetText(f, "modbusidbox", "12");
                hart(f, 1).Checked = true;
                Click(f, "btnApplyAllSettings_Click");
                // SettingsDialog answers the save dialog opened by the menu handler with the temp
                // file.
                StandIn.SettingsDialog(f, "saveSettingsToolStripMenuItem_Click", file);
                Assert.Contains("<modbusid>12</modbusid>", File.ReadAllText(file));
                Assert.Contains("<devices>3</devices>", File.ReadAllText(file));

                SetText(f, "modbusidbox", "30");
                hart(f, 1).Checked = false;
                Click(f, "btnApplyAllSettings_Click");
                // Loading the file writes its values to the device. After blanking the box,
                // Refresh reads 12 and HART1 back, not the 30 applied just before.
                StandIn.SettingsDialog(f, "loadSettingsFromFileToolStripMenuItem_Click", file);
                SetText(f, "modbusidbox", "");
                Click(f, "btnRefreshInfo_Click");
                Assert.Equal("12", Text(f, "modbusidbox"));
                Assert.True(hart(f, 1).Checked);
            }

            // offline: no device, the boxes are edited, saved and loaded
            frmLinkScout offline = new frmLinkScout((string)null);
            offline.Show();
            // The first click switches to offline mode and enables the boxes. The second click at
            // the end disables them again.
            Click(offline, "offlineButton_Click");
            Assert.Equal("Offline Mode", Text(offline, "comStatus"));
            Assert.True(Reflect.Get<TextBox>(offline, "modbusidbox").Enabled);
            StandIn.SettingsDialog(offline, "loadSettingsFromFileToolStripMenuItem_Click", file);
            Assert.Equal("12", Text(offline, "modbusidbox"));
            SetText(offline, "modbusidbox", "44");
            StandIn.SettingsDialog(offline, "saveSettingsToolStripMenuItem_Click", file);
            Assert.Contains("<modbusid>44</modbusid>", File.ReadAllText(file));
            Click(offline, "offlineButton_Click");
            Assert.False(Reflect.Get<TextBox>(offline, "modbusidbox").Enabled);
            offline.Close();
            File.Delete(file);
        }

        [Fact]
        public void DebugTerminalShowsTheTraffic()
        {
            using (new StandIn("linkscout"))
            {
                // DebugTerminal opens frmDebug from the opened form and waits for that text in the
                // traffic.
                StandIn.DebugTerminal<frmDebug>(open(), "Device Name: SENTINEL LINK");
            }
        }

        [Fact]
        public void MainboardFirmwareUpdatesThroughNodeLoad()
        {
            // UpdatesThroughNodeLoad is given the opener, the image name and banner, and a check
            // that config row 1 shows the new version.
            StandIn.UpdatesThroughNodeLoad("linkscout", open, "LinkScout_r0.05.fwi", "Fenletec Link Scout module r0.05", f => Assert.Equal("0.05", config(f, 1)));
        }

        [Fact]
        public void HartShowStopsAfterTheLastSelectedDevice()
        {
            frmLinkScout f = new frmLinkScout((string)null);
            f.curCommand = SerialCommand.HART_SHOW;
            // The private line parser gets one HART DEVICE line ending in CR LF. Afterwards
            // curCommand must be back to NONE.
            Reflect.Call(f, "StringParser", "HART DEVICE 5 x:1 x:2 x:3\r\n");
            Assert.Equal(SerialCommand.NONE, f.curCommand);
            f.Dispose();
        }

        [Fact]
        public void ExportThroughANodeCheckerReadsTheNodeOverTheAirOnly()
        {
            string file = Path.GetTempFileName();
            using (new StandIn("nodechecker"))
            {
                frmNodeChecker nc = StandIn.OpenFromMain<frmNodeChecker>("Node Checker");
                // Polled until Configure is enabled, which is when the node checker is ready to
                // open a node's window.
                StandIn.WaitFor(() => Reflect.Get<Button>(nc, "btnConfigure").Enabled);
                SetText(nc, "nodeidbox", "4");
                // Opens frmLinkScout through the node checker for node 4 instead of through a
                // serial port.
                frmLinkScout f = StandIn.Window<frmLinkScout>(nc, "btnConfigure_Click");
                Assert.True(f.exportSettings(file, 12, new ProgressBar(), false));
                // The node checker's terminal must show no "info" line, so the export did not read
                // the node over the serial link.
                Assert.DoesNotContain("info", nc.debug.debugterminal.Lines);
                Assert.Contains("type=\"LINK_SCOUT\"", File.ReadAllText(file));
                nc.Close();
            }
            // The temp file is deleted only after the using block has closed the session.
            File.Delete(file);
        }
    }
}
