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
    }
}
