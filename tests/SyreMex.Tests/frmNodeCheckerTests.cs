using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyreMex.Tests
{
    public class frmNodeCheckerTests
    {
        static void click(object form, string handler)
        {
            Reflect.Call(form, handler, form, EventArgs.Empty);
        }

        static ListView list(object form, string name)
        {
            return Reflect.Get<ListView>(form, name);
        }

        // a row of a step list: from column 2 on, joined by spaces
        static string step(frmNodeChecker_config f, string name, int row)
        {
            ListViewItem item = list(f, name).Items[row];
            return string.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(2).Select(s => s.Text)).Trim();
        }

        static string config(frmNodeChecker_config f, int row)
        {
            return list(f, "ncconfiglist").Items[row].SubItems[1].Text;
        }

        static string label(frmNodeChecker_config f)
        {
            return Reflect.Get<ToolStripStatusLabel>(f, "ncconfiglabel").Text;
        }

        // opens the node checker from the main window and reaches the node with the Modbus ID given
        public static T reach<T>(int id) where T : Form
        {
            frmNodeChecker nc = StandIn.OpenFromMain<frmNodeChecker>("Node Checker");
            StandIn.WaitFor(() => Reflect.Get<Button>(nc, "btnConfigure").Enabled);
            Reflect.Get<TextBox>(nc, "nodeidbox").Text = id.ToString();
            click(nc, "btnConfigure_Click");
            return Application.OpenForms.OfType<T>().Last();
        }

        [Fact]
        public void ReachesANodeAndReadsItsParametersAndSteps()
        {
            using (new StandIn("nodechecker"))
            {
                frmNodeChecker_config f = reach<frmNodeChecker_config>(1);
                Assert.Equal("1.70", f.theParent.radiolist.Items[0].SubItems[1].Text);
                Assert.Equal("16", config(f, 4));
                click(f, "refreshbtn_Click");
                Assert.Equal("Success", label(f));
                Assert.Equal("1", config(f, 7));
                Assert.Equal("9600", Reflect.Get<ComboBox>(f, "baudbox").Text);
                Assert.Equal("3 40001 2 Saved", step(f, "modbussteps", 0));
                Assert.Equal("4 30010 1 Saved", step(f, "modbussteps", 1));
                Assert.Equal("", step(f, "modbussteps", 2));
                Assert.Equal("1", Reflect.Get<TextBox>(f, "changedevicebox").Text);
            }
        }

        [Fact]
        public void ReachesALinkScoutAndReadsItsConfiguration()
        {
            using (new StandIn("nodechecker"))
            {
                frmLinkScout f = reach<frmLinkScout>(4);
                StandIn.WaitFor(() => Reflect.Get<TextBox>(f, "nodenamebox").Text == "LINKSCOUT4");
                Assert.Equal("4", Reflect.Get<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("2 minutes", Reflect.Get<ComboBox>(f, "checkinbox").Text);
            }
        }
    }
}
