/*
 * Drives the node checker and its per-node config window entirely through reflection. Every test
 * opens a StandIn scope named "nodechecker", then calls reach with a Modbus ID to get the window
 * for that node, and clicks private handlers and reads private controls to check the result.
 * Passing the theParent of an earlier config window to reach reuses the checker that is already
 * open, so one test can move from node to node. The helpers list, step, config and label read
 * ListView cells and the status strip. set drives one settings dialog from its menu item and
 * returns that dialog's own status text. ID 4 opens a frmLinkScout, while the other IDs used here
 * open a frmNodeChecker_config whose lists and menus differ by node.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static SyreMex.Tests.Reflect;

namespace SyreMex.Tests
{
    public class frmNodeCheckerTests
    {
        /// <summary>
        /// Takes object rather than a concrete form, so the same lookup of a named ListView field
        /// serves any window.
        /// </summary>
        static ListView list(object form, string name)
        {
            return Reflect.Get<ListView>(form, name);
        }

        // a row of a step list: from column 2 on, joined by spaces
        static string step(frmNodeChecker_config f, string name, int row)
        {
            ListViewItem item = list(f, name).Items[row];
            // Skip(2) drops the item's own text and its first subitem, and the remaining cells are
            // joined by single spaces. Trim removes the spaces that empty cells leave, so a row
            // with no step returns "", which the tests use to prove a list has ended. For example,
            // cells "3", "40001", "2" and "Saved" give "3 40001 2 Saved".
            return string.Join(" ", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(2).Select(s => s.Text)).Trim();
        }

        static string config(frmNodeChecker_config f, int row)
        {
            // Column 1 of ncconfiglist holds the value; the row index is a fixed position in the
            // list, such as row 4 for the value first asserted as "16".
            return list(f, "ncconfiglist").Items[row].SubItems[1].Text;
        }

        static string label(frmNodeChecker_config f)
        {
            // The window writes its outcome here after each action, and the tests compare it with
            // "Success".
            return Reflect.Get<ToolStripStatusLabel>(f, "ncconfiglabel").Text;
        }

        // opens the node checker from the main window (or takes the one open) and reaches the node with the Modbus ID given
        public static T reach<T>(int id, frmNodeChecker nc = null) where T : Form
        {
            // With no checker given, one is opened from the main window, and the wait holds off
            // the Configure click until btnConfigure is enabled.
            if (nc == null)
            {
                nc = StandIn.OpenFromMain<frmNodeChecker>("Node Checker");
                StandIn.WaitFor(() => Reflect.Get<Button>(nc, "btnConfigure").Enabled);
            }
            // The handler takes the node from nodeidbox, so the ID has to be in the box before
            // btnConfigure_Click runs.
            Reflect.Get<TextBox>(nc, "nodeidbox").Text = id.ToString();
            Click(nc, "btnConfigure_Click");
            // Last() takes the most recently opened form of type T, so after several nodes are
            // reached the newest window is returned. If no form of type T is open, Last throws
            // InvalidOperationException.
            return Application.OpenForms.OfType<T>().Last();
        }

        // opens a settings dialog from its menu item (which the node's type enables), fills it and sets it; its status
        static string set(frmNodeChecker_config f, string menu, string dialog, string button, params string[] boxes)
        {
            ToolStripMenuItem item = Reflect.Get<ToolStripMenuItem>(f, menu);
            // Fails the test when the node's type hides or disables the menu item, so each set
            // call also checks that the dialog is offered for that node.
            Assert.True(item.Available && item.Enabled);
            item.PerformClick();
            Form d = Reflect.Get<Form>(f, dialog);
            // boxes alternates control name and text, so ("latchtime1", "5", "latchtime2", "0")
            // fills two controls. The count must be even, because an odd count makes boxes[i + 1]
            // throw IndexOutOfRangeException on the last name.
            for (int i = 0; i < boxes.Length; i += 2)
                Reflect.Get<Control>(d, boxes[i]).Text = boxes[i + 1];
            Click(d, button);
            // Reads the dialog's own status label, not the config window's status strip.
            return Reflect.Get<Label>(d, "status").Text;
        }

        [Fact]
        public void ReachesANodeAndReadsItsParametersAndSteps()
        {
            using (new StandIn("nodechecker"))
            {
                frmNodeChecker_config f = reach<frmNodeChecker_config>(1);
                // The version is read from the checker's radiolist through theParent, not from the
                // node's config list.
                Assert.Equal("1.70", f.theParent.radiolist.Items[0].SubItems[1].Text);
                Assert.Equal("16", config(f, 4));
                // Rows such as row 7 hold "1" only after the refresh has read the node, which is
                // why the refresh comes before that assertion.
                Click(f, "refreshbtn_Click");
                Assert.Equal("Success", label(f));
                Assert.Equal("1", config(f, 7));
                Assert.Equal("9600", Reflect.Get<ComboBox>(f, "baudbox").Text);
                Assert.Equal("3 40001 2 Saved", step(f, "modbussteps", 0));
                Assert.Equal("4 30010 1 Saved", step(f, "modbussteps", 1));
                // A third row that comes back as "" shows that only two steps are stored.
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
                // Polled with WaitFor instead of being checked at once, since the name box may not
                // be filled yet when reach returns.
                StandIn.WaitFor(() => Reflect.Get<TextBox>(f, "nodenamebox").Text == "LINKSCOUT4");
                Assert.Equal("4", Reflect.Get<TextBox>(f, "modbusidbox").Text);
                Assert.Equal("2 minutes", Reflect.Get<ComboBox>(f, "checkinbox").Text);
            }
        }
    
        [Fact]
        public void EditsStepsAndWritesThemWithTheRS485Settings()
        {
            using (new StandIn("nodechecker"))
            {
                frmNodeChecker_config f = reach<frmNodeChecker_config>(1);
                // The edit handlers act on the checked rows, so the steps are loaded before any
                // row is checked.
                Click(f, "readcurrentsteps_Click");
                ListView steps = list(f, "modbussteps");
                steps.Items[0].Checked = true;
                // Moving checked row 0 down puts that step at index 1 and marks it "Not Saved",
                // because it now differs from the device.
                Click(f, "movedown_Click");
                Assert.Equal("3 40001 2 Not Saved", step(f, "modbussteps", 1));
                // Two increments and one decrement leave the checked step one address higher:
                // 40001 + 1 + 1 − 1 = 40002.
                Click(f, "incrAddr_Click");
                Click(f, "incrAddr_Click");
                Click(f, "decrAddr_Click");
                // The check moves to the other step, now at row 0, so the delete removes it and
                // leaves the edited step alone at row 0.
                steps.Items[1].Checked = false;
                steps.Items[0].Checked = true;
                Click(f, "deletechecked_Click");
                Assert.Equal("3 40002 2 Not Saved", step(f, "modbussteps", 0));
                Reflect.Get<TextBox>(f, "changedevicebox").Text = "7";
                Reflect.Get<ComboBox>(f, "baudbox").Text = "19200";
                // The write sends the edited steps together with the device ID from
                // changedevicebox and the baud from baudbox; reading back after it shows all three
                // kept.
                Click(f, "writenewsteps_Click");
                Assert.Equal("Success", label(f));
                Click(f, "readcurrentsteps_Click");
                Assert.Equal("3 40002 2 Saved", step(f, "modbussteps", 0));
                Assert.Equal("", step(f, "modbussteps", 1));
                Assert.Equal("7", Reflect.Get<TextBox>(f, "changedevicebox").Text);
                Assert.Equal("19200", Reflect.Get<ComboBox>(f, "baudbox").Text);
            }
        }

        // a list-2 node's .mbc file keeps its own baud, UART, timeout and pause boxes (also before anything is read), and its steps
        [Fact]
        public void SavesAndLoadsTheStepsAsAnMbcFile()
        {
            // Two unique temporary paths are made, with path2 derived by ChangeExtension, so
            // "x.mbc" becomes "x.2.mbc". Both are deleted after the StandIn scope ends.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mbc"), path2 = Path.ChangeExtension(path, ".2.mbc");
            using (new StandIn("nodechecker"))
            {
                frmNodeChecker_config f = reach<frmNodeChecker_config>(2);
                string[] boxes = { "baudbox2", "uartbox2", "cmdtimeout2", "cmdpause2" };
                string[] chosen = { "19200", "8E1", "2000", "500" };
                // The four list-2 boxes are set before any read, which checks that the file takes
                // them even when nothing has been read from the node.
                for (int i = 0; i < 4; i++)
                    Reflect.Get<ComboBox>(f, boxes[i]).Text = chosen[i];
                StandIn.FileDialog(Reflect.Get<SaveFileDialog>(f, "saveConfigDialog"), path);
                Click(f, "savetoFile_Click");
                // Reading the device puts baudbox2 back to "9600", so the later equality can only
                // pass if the load restored the values from the file.
                Click(f, "readcurrentsteps_Click");
                Assert.Equal("9600", Reflect.Get<ComboBox>(f, "baudbox2").Text);
                StandIn.FileDialog(Reflect.Get<OpenFileDialog>(f, "openConfigDialog"), path);
                Click(f, "loadfromFile_Click");
                Assert.Equal(chosen, boxes.Select(b => Reflect.Get<ComboBox>(f, b).Text));
                Assert.Equal("Not Saved", step(f, "modbussteps2", 0));    // the file holds no step: the device's goes on the next write

                // In the second round the device's steps are read before saving, so path2 holds
                // steps as well as the boxes.
                Click(f, "readcurrentsteps_Click");
                StandIn.FileDialog(Reflect.Get<SaveFileDialog>(f, "saveConfigDialog"), path2);
                Click(f, "savetoFile_Click");
                list(f, "modbussteps2").Items[0].Checked = true;
                // Deleting the first row before loading means the load has to bring back both
                // steps.
                Click(f, "deletechecked_Click");
                StandIn.FileDialog(Reflect.Get<OpenFileDialog>(f, "openConfigDialog"), path2);
                Click(f, "loadfromFile_Click");
                Assert.Equal("Success", label(f));
                // Rows loaded from a file are "Not Saved" until they are written. In list 2 the
                // text from column 2 on begins with an extra "7" in front of the step fields.
                Assert.Equal("7 3 40001 2 Not Saved", step(f, "modbussteps2", 0));
                Assert.Equal("7 4 30010 1 Not Saved", step(f, "modbussteps2", 1));

                // with every step deleted the write leaves the Modbus ID as it was, and the window usable
                foreach (ListViewItem item in list(f, "modbussteps2").Items)
                    item.Checked = true;
                Click(f, "deletechecked_Click");
                Click(f, "writenewsteps_Click");
                Assert.Equal("Success", label(f));
                Assert.True(Reflect.Get<Button>(f, "writenewsteps2").Enabled);
            }
            File.Delete(path);
            File.Delete(path2);
        }
    
        [Fact]
        public void ForcesTheNodeToCheckIn()
        {
            using (new StandIn("nodechecker"))
            {
                frmNodeChecker_config f = reach<frmNodeChecker_config>(1);
                // Forcing a check-in reports through the same status strip as the other actions.
                Click(f, "forceCheckin_Click");
                Assert.Equal("Success", label(f));
            }
        }

        // each dialog is offered for the node types that have its settings; network provisioning stays behind the remote admin unlock
        [Fact]
        public void SetsTheNodeThroughItsDialogs()
        {
            using (new StandIn("nodechecker"))
            {
                frmNodeChecker_config f = reach<frmNodeChecker_config>(6);
                // The stateLatch dialog already exists on the window before its menu item is
                // clicked, so its latch1 box can be checked before set opens it.
                Reflect.Get<CheckBox>(Reflect.Get<Form>(f, "stateLatch"), "latch1").Checked = true;
                Assert.Equal("Success", set(f, "stateChangeLatchSettingsToolStripMenuItem", "stateLatch", "setLatch_Click", "latchtime1", "5", "latchtime2", "0"));
                Assert.Equal("Success", set(f, "digitalInputDebounceToolStripMenuItem", "debounce", "setDebounce_Click", "debounce1", "50", "debounce2", "300"));
                // A debounce of -1 is refused with this status, and the count of 2 on the next
                // line shows the refused set added no changeLog entry: two accepted sets, two
                // entries.
                Assert.Equal("Invalid debounce time", set(f, "digitalInputDebounceToolStripMenuItem", "debounce", "setDebounce_Click", "debounce1", "-1"));
                Assert.Equal(2, f.changeLog.Count);
                // A reference to node 6's debounce dialog is kept so the test can check that it is
                // hidden after the checker moves to node 5.
                Form debounce = Reflect.Get<Form>(f, "debounce");

                // a node's dialogs go with its window
                f = reach<frmNodeChecker_config>(5, f.theParent);
                Assert.False(debounce.Visible);
                Assert.Equal("Success", set(f, "specificGravityToolStripMenuItem", "specGravity", "setSpecGravity_Click", "specgravity", "1.2"));
                // Register index 2 is checked in the fastpoll dialog before set applies the
                // adaptive reporting settings.
                Reflect.Get<CheckedListBox>(Reflect.Get<Form>(f, "fastpoll"), "registers").SetItemChecked(2, true);
                Assert.Equal("Success", set(f, "editAdaptiveReportingSettingsToolStripMenuItem", "fastpoll", "setTrigger_Click", "fpollmode", "Threshold", "fpollduration", "30", "changethreshold", "0.5"));

                f = reach<frmNodeChecker_config>(7, f.theParent);
                Assert.Equal("Success", set(f, "floatScoutCalibrationToolStripMenuItem", "floatScoutcal", "setCal_Click", "callow", "0.5", "calhigh", "12"));
                Form cal = Reflect.Get<Form>(f, "floatScoutcal");
                // Closing the checker window also hides the calibration dialog that belongs to
                // node 7's config window.
                f.theParent.Close();
                Assert.False(cal.Visible);
            }
        }

        // the boxes (name, text pairs) of a dialog after a Refresh
        static void shows(frmNodeChecker_config f, string dialog, params string[] boxes)
        {
            // Every call clicks Refresh again, so each check reads values freshly taken from the
            // node.
            Click(f, "refreshbtn_Click");
            for (int i = 0; i < boxes.Length; i += 2)
                Assert.Equal(boxes[i] + "=" + boxes[i + 1], boxes[i] + "=" + Text(Reflect.Get<Form>(f, dialog), boxes[i]));
        }

        // a Refresh reads the node's settings into the dialogs that set them
        [Fact]
        public void ShowsTheNodesSettingsInItsDialogs()
        {
            using (new StandIn("nodechecker"))
            {
                frmNodeChecker_config f = reach<frmNodeChecker_config>(6);
                shows(f, "stateLatch", "latchtime1", "10", "latchtime2", "0");
                // The refresh sets the latch1 check box as well as the time boxes.
                Assert.True(Reflect.Get<CheckBox>(Reflect.Get<Form>(f, "stateLatch"), "latch1").Checked);
                shows(f, "debounce", "debounce1", "20", "debounce2", "40");
                f = reach<frmNodeChecker_config>(5, f.theParent);
                shows(f, "specGravity", "specgravity", "1.100");
                shows(f, "fastpoll", "fpollmode", "Threshold", "fpollduration", "60", "changethreshold", "0.5");
                // After the refresh, the register the node has selected shows as checked index 1.
                Assert.Equal(1, Reflect.Get<frmSentinel_fastpoll>(f, "fastpoll").getCheckedIndex());
                f = reach<frmNodeChecker_config>(7, f.theParent);
                shows(f, "floatScoutcal", "callow", "0.25", "calhigh", "10");
            }
        }

        // MONITOR_DURATION is one byte over the air: a longer duration is refused, the node keeps its own
        [Fact]
        public void RefusesAnAdaptiveReportingDurationTheTagCannotHold()
        {
            using (new StandIn("nodechecker"))
            {
                frmNodeChecker_config f = reach<frmNodeChecker_config>(5);
                Reflect.Get<CheckedListBox>(Reflect.Get<Form>(f, "fastpoll"), "registers").SetItemChecked(2, true);
                // A duration of 300 is more than a single byte holds (the most is 255), so the
                // dialog refuses it.
                Assert.Equal("Invalid adaptive reporting settings", set(f, "editAdaptiveReportingSettingsToolStripMenuItem", "fastpoll", "setTrigger_Click", "fpollmode", "Threshold", "fpollduration", "300", "changethreshold", "0.5"));
                // After a refresh the duration still reads "60", which shows the refused value was
                // never written to the node.
                shows(f, "fastpoll", "fpollduration", "60");
            }
        }
    }
}
