/*
 * Checks the gateway's firmware menus by calling frmGW's handlers and its OTA file manager by
 * reflection, then reading the version rows of gwconfiglist and the visibility of the update
 * items. Each test first writes firmware images into frmMain.FirmwareDir and removes them in a
 * finally block. It opens the gateway through frmGW_dialogsTests.open inside a using
 * StandIn("gateway") block. A WhenShown handler for frmGW_file is registered before the menu click
 * that shows that window, because the handler does the window's work. choose has to be armed
 * before any click that opens a file dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    // the gateway's firmware and files, from the gateway window's firmware menus, with firmware files made here
    public class frmGW_firmwareTests
    {
        /// <summary>
        /// Returns the second column of the given gwconfiglist row: the asserts below read row 2
        /// for the bootloader version, row 3 for the application and row 5 for the radio.
        /// </summary>
        static string info(frmGW gw, int row)
        {
            return Reflect.Get<ListView>(gw, "gwconfiglist").Items[row].SubItems[1].Text;
        }

        /// <summary>
        /// Deletes every file in the firmware directory, not only the ones the test wrote, so the
        /// next test starts with an empty directory.
        /// </summary>
        static void removeImages()
        {
            foreach (string file in Directory.GetFiles(frmMain.FirmwareDir))
                File.Delete(file);
        }

        // answers the next file dialog (Mono shows it as a form of its own) with the file
        static void choose(string file)
        {
            // The 50 ms timer is needed because the Browse click blocks the test thread inside the
            // modal dialog, and WinForms timer ticks are still pumped by that dialog's message
            // loop.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // While no visible DialogForm exists the tick returns, and the next tick looks
                // again.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
                if (box == null)
                    return;
                // The timer is disposed before the clicks, so the file name is entered only once
                // even though Open closes the dialog.
                timer.Dispose();
                // The exact-type filter skips ComboBox subclasses, and ordering by Top picks the
                // highest box.
                box.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = file;     // the file name, above the file type
                // Single throws if the dialog has no Open button or more than one, which fails
                // inside the tick.
                box.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            };
            timer.Start();
        }

        /// <summary>
        /// Upload through the gateway firmware window puts a .fwi on the gateway. The later row 3
        /// check for 8.31 shows that the application version is left unchanged by it.
        /// </summary>
        [Fact]
        public void UploadedNodeFirmwareIsListedQueuedRunPausedAndReported()
        {
            // The return value is not used; only the .fwi path below is chosen in the dialog.
            StandIn.FirmwareImage("modbusGW_r8.32.sim", "Fenletec armGateway module r8.32");
            string fwi = StandIn.FirmwareImage("sensor2_r0.95.fwi", "Fenletec Sensor2 module r0.95");
            try
            {
                using (new StandIn("gateway"))
                {
                    frmGW gw = frmGW_dialogsTests.open();
                    // the file manager as a user without the unlock reaches it: the gateway firmware update's window
                    StandIn.WhenShown<frmGW_file>(fm =>
                    {
                        // Armed before Browse, since btnBrowse_Click does not return until the
                        // dialog is answered.
                        choose(fwi);
                        Click(fm, "btnBrowse_Click");
                        Click(fm, "btnUpload_Click");
                        Assert.Equal("sensor2_r0.95.fwi uploaded", Reflect.Get<Label>(fm, "statuslabel").Text);
                        Assert.Contains(Reflect.Get<ListView>(fm, "fileList").Items.Cast<ListViewItem>(), i => i.Text == "sensor2_r0.95.fwi");
                        fm.Close();
                    });
                    // The handler registered above runs when this click shows frmGW_file.
                    Click(gw, "updateFirmwareToolStripMenuItem_Click");
                    Assert.Equal("8.31", info(gw, 3));

                    // the node firmware manager's menu item stays hidden (unlockedFenleTecDev); its window, which the gateway
                    // keeps, works through its own buttons
                    Assert.False(Reflect.Get<ToolStripMenuItem>(gw, "nodeFirmwareManagerToolStripMenuItem").Available);
                    // The field is read directly because the menu item that would open this window
                    // is not Available.
                    frmGW_ota_file ota = Reflect.Get<frmGW_ota_file>(gw, "otaFileMgr");
                    Click(ota, "btnRefresh_Click");
                    // StartsWith, because the combo's text can carry more after the file name.
                    Assert.StartsWith("sensor2_r0.95.fwi", Reflect.Get<ComboBox>(ota, "gwFirmware").Text);
                    // Pausing before Add lets the row be asserted at its Queued state before Run
                    // starts the transfer.
                    Click(ota, "btnPause_Click");
                    Assert.Equal("Wireless firmware updates paused", Reflect.Get<Label>(ota, "lblStatus").Text);
                    // "20002".Equals(value) is used so that a null Value is not dereferenced.
                    // Single requires exactly one row for that node.
                    DataGridViewRow a2 = ota.firmwareNodes.Rows.Cast<DataGridViewRow>().Single(r => "20002".Equals(r.Cells["node"].Value));
                    a2.Cells["select"].Value = true;
                    Click(ota, "btnAdd_Click");
                    Assert.StartsWith("0.95 Queued 0/", a2.Cells["fwstatus"].Value.ToString());
                    Click(ota, "btnRun_Click");
                    Assert.Equal("Wireless firmware updates running", Reflect.Get<Label>(ota, "lblStatus").Text);
                    // Show is clicked on every poll so the grid's status column is refreshed until
                    // the node reports Done.
                    StandIn.WaitFor(() => { Click(ota, "btnShow_Click"); return a2.Cells["fwstatus"].Value.ToString().StartsWith("0.95 Done"); });
                    Click(ota, "btnReport_Click");
                    Assert.Contains("node=20002 name=Tank_A2 file=sensor2_r0.95.fwi ver=0.95 result=Done", Reflect.Get<TextBox>(ota, "report").Text);
                }
            }
            finally
            {
                removeImages();
            }
        }

        /// <summary>
        /// Runs twice: the application as a .sim image checked in row 3, and the radio as a .fwi
        /// image checked in row 5. button names the menu item and also the prefix of its click
        /// handler.
        /// </summary>
        [Theory]
        [InlineData("modbusGW_r8.32.sim", "Fenletec armGateway module r8.32", "updateAvailable", "Gateway application upgraded", 3, "8.32")]
        [InlineData("spiNode_300mw_r2.70.fwi", "Fenletec spiNode module r2.70", "radioupdateAvailable", "Radio upgraded: Radio firmware 2.70", 5, "2.70")]
        public void GatewayApplicationAndRadioUpdateThroughItsFileSystem(string name, string banner, string button, string result, int row, string version)
        {
            StandIn.FirmwareImage(name, banner);
            // ChangeExtension turns "modbusGW_r8.32.sim" into "modbusGW_r8.32.txt". That text is
            // what the window's releaseNotes box must show.
            File.WriteAllText(Path.Combine(frmMain.FirmwareDir, Path.ChangeExtension(name, ".txt")), version + ": what is new");
            try
            {
                using (new StandIn("gateway"))
                {
                    frmGW gw = frmGW_dialogsTests.open();
                    // With the image in the directory, the update item is visible before any
                    // click.
                    Assert.True(Reflect.Get<ToolStripItem>(gw, button).Visible);
                    StandIn.WhenShown<frmGW_file>(fm =>
                    {
                        Assert.Equal(version + ": what is new", Reflect.Get<TextBox>(fm, "releaseNotes").Text);
                        // No Browse here: the window comes up with the image already chosen, so
                        // Upload is pressed directly.
                        Click(fm, "btnUpload_Click");
                        Assert.Equal(result, Reflect.Get<Label>(fm, "statuslabel").Text);
                        fm.Close();
                    });
                    // Builds the handler name, for example "updateAvailable_Click".
                    Click(gw, button + "_Click");
                    Assert.Equal(version, info(gw, row));
                    // After the upgrade the item is hidden, and no frmRebootWarning window is left
                    // open.
                    Assert.False(Reflect.Get<ToolStripItem>(gw, button).Visible);
                    Assert.Empty(Application.OpenForms.OfType<frmRebootWarning>());
                }
            }
            finally
            {
                removeImages();
            }
        }

        [Fact]
        public void BootloaderUpdatesFromItsButton()
        {
            StandIn.FirmwareImage("mbLoader_r3.2.sim", "Fenletec mbLoader module r3.2");
            try
            {
                using (new StandIn("gateway"))
                {
                    // the first refresh offers the update: not now
                    StandIn.Answer(null, DialogResult.No);
                    // The No answer queued just above is used by the offer raised while the
                    // gateway opens.
                    frmGW gw = frmGW_dialogsTests.open();
                    Assert.Equal("2.10", info(gw, 2));
                    Assert.True(Reflect.Get<ToolStripItem>(gw, "bootloaderUpdateAvailable").Visible);
                    // This Yes answers the confirmation that the bootloader button asks before
                    // loading.
                    StandIn.Answer(null, DialogResult.Yes);
                    StandIn.WhenShown<frmGW_file>(fm =>
                    {
                        // The status is checked without any Upload click, since the button's
                        // handler has already loaded the image when the window is shown.
                        Assert.Equal("Gateway bootloader upgraded", Reflect.Get<Label>(fm, "statuslabel").Text);
                        fm.Close();
                    });
                    Click(gw, "bootloaderUpdateAvailable_Click");
                    Assert.Equal("3.2", info(gw, 2));
                    Assert.False(Reflect.Get<ToolStripItem>(gw, "bootloaderUpdateAvailable").Visible);
                }
            }
            finally
            {
                removeImages();
            }
        }

        [Fact]
        public void GatewayWithoutFileSystemLoadsApplicationAndRadioOverItsSerialPort()
        {
            StandIn.FirmwareImage("modbusGW_r8.40.fwi", "Fenletec armGateway module r8.40");
            StandIn.FirmwareImage("spiNode_300mw_r2.70.fwi", "Fenletec spiNode module r2.70");
            try
            {
                // The gateway starts with application 7.50, and open is given the same version to
                // wait for.
                using (new StandIn("gateway --ap 7.50"))
                {
                    frmGW gw = frmGW_dialogsTests.open("7.50");
                    // the radio first: the new application has the file system
                    StandIn.NodeLoad<frmGWRadioLoad>(gw, "updateRadioFirmwareToolStripMenuItem_Click");
                    Assert.Equal("2.70", info(gw, 5));
                    // The application then loads over the same serial path through frmGWLoad.
                    StandIn.NodeLoad<frmGWLoad>(gw, "updateFirmwareToolStripMenuItem_Click");
                    Assert.Equal("8.40", info(gw, 3));
                }
            }
            finally
            {
                removeImages();
            }
        }
    }
}
