/*
 * Checks three parts of the main window's code using files that the tests create and delete
 * themselves. It covers the port list, which is filled from names in the working folder, the
 * firmware update check, which compares a version with image files in frmMain.FirmwareDir, and the
 * comparer that orders port names.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyreMex.Tests
{
    public class frmMainTests
    {
        [Fact]
        public void MainWindowListsTheComPortsOfTheWorkingFolder()
        {
            // A file named COM42 in the working folder is expected to show up in the port list
            // when the window is built. The finally block removes it even if the assertion fails.
            File.WriteAllText("COM42", "");
            try
            {
                using (frmMain main = new frmMain())
                {
                    Assert.Contains("COM42", Reflect.Get<ComboBox>(main, "portList").Items.Cast<object>());
                }
            }
            finally
            {
                File.Delete("COM42");
            }
        }

        [Fact]
        public void UpdateIsOfferedOnlyForANewerFirmwareFile()
        {
            string file = Path.Combine(frmMain.FirmwareDir, "counter_stick_r0.80.fwi");
            string sim = Path.Combine(frmMain.FirmwareDir, "counter_stick_r0.99.fwisim");
            File.WriteAllText(file, "");
            File.WriteAllText(sim, "");
            try
            {
                Assert.True(frmMain.checkforMainboardUpdate("counter_stick", 0.75M, false));
                // 0.80 equals the version in the .fwi name, so no update is offered. The test also
                // expects the r0.99 .fwisim file not to count as an image, since 0.99 would
                // otherwise be newer.
                Assert.False(frmMain.checkforMainboardUpdate("counter_stick", 0.80M, false));
                Assert.False(frmMain.checkforRadioUpdate("spiNode_300mw", 0M));
            }
            finally
            {
                File.Delete(file);
                File.Delete(sim);
            }
        }

        [Fact]
        public void ComPortsSortByNumber()
        {
            System.Collections.ArrayList ports = new System.Collections.ArrayList { "COM10", "/dev/ttyS0", "COM2", "COM1" };
            ports.Sort(new ComboBoxComparer(true));
            // Numbered COM names compare by their number, so COM10 comes after COM2 rather than
            // after COM1. A name without that form sorts after all of them.
            Assert.Equal(new object[] { "COM1", "COM2", "COM10", "/dev/ttyS0" }, ports.ToArray());
        }
    }
}
