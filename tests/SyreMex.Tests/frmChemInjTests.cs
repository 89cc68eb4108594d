using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyreMex.Tests
{
    public class frmChemInjTests
    {
        const string Product = "Chemical Injection Controller";

        static string config(frmChemInj f, int row)
        {
            return Reflect.Get<ListView>(f, "mbconfiglist").Items[row].SubItems[1].Text;
        }

        static string reported(frmChemInj f, int row)
        {
            return Reflect.Get<ListView>(f, "reportlist").Items[row].SubItems[2].Text;
        }

        static string text(frmChemInj f, string control)
        {
            return Reflect.Get<Control>(f, control).Text;
        }

        static void set(frmChemInj f, string control, string value)
        {
            Reflect.Get<Control>(f, control).Text = value;
        }

        static void click(object form, string handler)
        {
            Reflect.Call(form, handler, form, EventArgs.Empty);
        }

        static string status(frmChemInj f)
        {
            return Reflect.Get<ToolStripStatusLabel>(f, "mbstatuslabel").Text;
        }

        // opens the form from the main window and waits for the read of all settings that its Shown event starts
        static frmChemInj open()
        {
            frmChemInj f = StandIn.OpenFromMain<frmChemInj>(Product);
            StandIn.WaitFor(() => config(f, 3) != "Unknown" && Reflect.Get<Button>(f, "mbconnect").Enabled);
            return f;
        }

        [Fact]
        public void OpensFromMainWindowAndReadsBothControllers()
        {
            using (new StandIn("cheminj"))
            {
                frmChemInj f = open();
                Assert.Equal(Product, f.Text);
                Assert.Equal("COM9 Open", text(f, "mbcomStatus"));
                Assert.Equal("CIC/Oil", config(f, 0));
                Assert.Equal("1", config(f, 1));
                Assert.Equal("0.75", config(f, 4));
                Assert.Equal("2.60", config(f, 5));
                Assert.Equal("Connected -55dBm", config(f, 3));
                Assert.Equal("1 minute", config(f, 12));
                Assert.Equal("5", text(f, "POT_o"));
                Assert.Equal("Not Calibrated", text(f, "LASTCALTIME_o"));
                Assert.Equal("Pump Not Calibrated. ", text(f, "errorBits"));
                Assert.Equal(5, f.cic_data[1].POT);
                Assert.Equal("Success", status(f));
            }
        }
    }
}
