using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyreMex.Tests
{
    // the device stand-in (stubs/DeviceSim) on a pseudo-terminal named like a COM port in the working folder
    sealed class StandIn : IDisposable
    {
        /// <summary>
        /// The symbolic link socat makes under this name, in the working folder, is what the main
        /// window's port list offers.
        /// </summary>
        public const string Port = "COM9";
        private Process socat;

        // Mono now and then dies of a native heap fault (or hangs in its crash handler) while it tears down the forms'
        // GDI+ objects after the last test: once the results are out, the test host ends without that teardown
        [DllImport("libc")]
        private static extern void _exit(int status);

        // the stand-in's program, built beside the tests in the repository
        public static string Exe
        {
            get
            {
                string root = Path.GetDirectoryName(typeof(StandIn).Assembly.Location);
                // Walks up from the test assembly's folder to the one holding SyreMex.csproj; if
                // no parent holds it, root ends as null and Path.Combine throws.
                while (!File.Exists(Path.Combine(root, "SyreMex.csproj")))
                    root = Path.GetDirectoryName(root);
                return Path.Combine(root, "stubs", "DeviceSim", "bin", "Debug", "net48", "DeviceSim.exe");
            }
        }

        static StandIn()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => _exit(0);
        }

        public StandIn(string kind)
        {
            string exe = StandIn.Exe;
            // Removes the link left by an earlier run; otherwise the wait below would see the old
            // link at once, before socat has made the new pseudo-terminal.
            File.Delete(Port);
            // raw and echo=0 pass the bytes through unchanged, so the terminal does not echo the
            // program's own commands back as if the device had sent them.
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " EXEC:\"mono " + exe + " " + kind + "\"") { UseShellExecute = false });
            WaitFor(() => File.Exists(Port));
        }

        // the stand-in served over TCP on this machine's loopback at the given port, as a device server serves it (one stand-in a connection)
        public StandIn(string kind, int tcpPort)
        {
            string exe = StandIn.Exe;
            socat = Process.Start(new ProcessStartInfo("socat", "TCP-LISTEN:" + tcpPort + ",bind=127.0.0.1,reuseaddr,fork EXEC:\"mono " + exe + " " + kind + "\"") { UseShellExecute = false });
            // Ready only once something listens on the port; a connection made before that would
            // be refused.
            WaitFor(() => System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == tcpPort));
        }

        public void Dispose()
        {
            // Copied first, since disposing a form removes it from OpenForms while that list is
            // being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Dispose();
            // the forms' fonts are freed here, by Mono's finalizer thread while this one waits, not while the next test
            // makes new ones: the test host died now and then of a double free under libgdiplus' GdipDeleteFont
            GC.Collect();
            GC.WaitForPendingFinalizers();
            socat.Kill();
            socat.WaitForExit();
            File.Delete(Port);
        }

        // the program's user settings (SyreMex.Properties.Settings.Default)
        public static System.Configuration.ApplicationSettingsBase Settings
        {
            get { return (System.Configuration.ApplicationSettingsBase)typeof(frmMain).Assembly.GetType("SyreMex.Properties.Settings").GetProperty("Default").GetValue(null); }
        }

        // pumps the window messages, as the forms do while they wait for the device, until the condition holds
        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Polls every 10 ms and pumps messages between checks, so the forms' handlers and
            // timers keep running; the condition may run many times and must have no side effects.
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition());
        }

        // opens the product's form on the stand-in's port from the main window, as the user does; waits until it is ready
        public static T OpenFromMain<T>(string product, Func<T, bool> ready = null) where T : Form
        {
            frmMain main = new frmMain();
            Reflect.Get<ComboBox>(main, "portList").SelectedItem = Port;
            Reflect.Get<ComboBox>(main, "productList").SelectedItem = product;
            Reflect.Click(main, "openButton_Click");
            // The form just opened is the last of its type in OpenForms.
            T form = Application.OpenForms.OfType<T>().Last();
            // A null ready returns the form without waiting.
            if (ready != null)
                WaitFor(() => ready(form));
            return form;
        }

        // clicks the form's handler and returns the window of type T that it opened (the only one open)
        public static T Window<T>(object form, string handler) where T : Form
        {
            Reflect.Click(form, handler);
            // Single fails when the handler opened no window, or when an earlier window of that
            // type is still open.
            return Application.OpenForms.OfType<T>().Single();
        }

        // runs the action on the first window of type T that a modal ShowDialog opens
        public static void WhenShown<T>(Action<T> action) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, so it fires inside ShowDialog's modal
            // loop; that is how the action runs while the caller is still blocked in the click
            // that opened the dialog.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // Only visible windows count, so a window of this type that was hidden earlier and
                // is still open is skipped.
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    // Disposed before the action, because the action may pump messages itself and
                    // a live timer would tick again and run it twice.
                    timer.Dispose();
                    action(form);
                }
            };
            timer.Start();
        }

        // answers the next message boxes (Mono shows each as a form of its own) with the buttons in turn, handing each caption to shown
        public static void Answer(Action<string> shown, params DialogResult[] results)
        {
            Queue<DialogResult> left = new Queue<DialogResult>(results);
            Form answered = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The box just answered can still be visible on the next tick, and it is skipped
                // so that no box takes two answers.
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f != answered);
                if (box != null)
                {
                    answered = box;
                    shown?.Invoke(box.Text);
                    // Setting DialogResult closes the modal box; the timer stops after the last
                    // answer, so any later box stays open.
                    box.DialogResult = left.Dequeue();
                    if (left.Count == 0)
                        timer.Dispose();
                }
            };
            timer.Start();
        }

        // sets the form's clock picker, reads the device's clock back, then syncs it with the PC (Set, Read, Sync with PC);
        // each read within the seconds given of what was set
        public static void Clock(Form f, int seconds = 10)
        {
            DateTimePicker clock = Reflect.Get<DateTimePicker>(f, "clockselect");
            clock.Value = new DateTime(2025, 3, 4, 5, 6, 7);
            Reflect.Click(f, "setClock_Click");
            // Reset to a far earlier time before each read, so a read that changes nothing leaves
            // 2020 and fails the range.
            clock.Value = new DateTime(2020, 1, 1);
            Reflect.Click(f, "readClock_Click");
            // The upper bound adds seconds to 7, so seconds above 52 make an invalid time; with
            // the default 10, the read must fall between 5:06:07 and 5:06:17.
            Assert.InRange(clock.Value, new DateTime(2025, 3, 4, 5, 6, 7), new DateTime(2025, 3, 4, 5, 6, 7 + seconds));

            Reflect.Click(f, "syncClockwithPC_Click");
            clock.Value = new DateTime(2020, 1, 1);
            Reflect.Click(f, "readClock_Click");
            Assert.InRange(clock.Value, DateTime.Now.AddSeconds(-seconds), DateTime.Now.AddSeconds(1));
        }

        // sets a corporate ID, then an encryption key, through the form's crypto boxes; after each the reread handler reads
        // the device again, and shown() gives what the form shows of it
        public static void CorporateIdOrKey(Form f, string reread, Func<string> shown, string id = "123")
        {
            Reflect.SetText(f, "cryptoKey", id);
            Reflect.Click(f, "cryptoSet_Click");
            Reflect.Click(f, reread);
            Assert.Equal(id, shown());

            // While the box is unchecked the text is sent as a corporate ID; once it is checked
            // the text is sent as the key, and the form then shows "<Encrypted>" in place of the
            // ID.
            Reflect.Get<CheckBox>(f, "cryptoOn").Checked = true;
            Reflect.SetText(f, "cryptoKey", "secret12");
            Reflect.Click(f, "cryptoSet_Click");
            // Cleared so the last check shows that the reread filled the key in again, not that it
            // stayed in the box.
            Reflect.SetText(f, "cryptoKey", "");
            Reflect.Click(f, reread);
            Assert.Equal("<Encrypted>", shown());
            Assert.Equal("secret12", Reflect.Text(f, "cryptoKey"));
        }

        // opens the form's debug terminal (a window of type T) from its menu; it shows the traffic so far
        public static T DebugTerminal<T>(Form f, string shows) where T : Form
        {
            T debug = Window<T>(f, "debugTerminalToolStripMenuItem_Click");
            Assert.Contains(shows, Reflect.Text(debug, "debugterminal"));
            return debug;
        }

        // types a command into a debug terminal and waits for the device's reply there
        public static void Type(Form debug, string text, string reply)
        {
            TextBox command = Reflect.Get<TextBox>(debug, "commandbox");
            command.Text = text;
            Reflect.Call(debug, "commandbox_KeyDown", command, new KeyEventArgs(Keys.Enter));
            WaitFor(() => Reflect.Text(debug, "debugterminal").Contains(reply));
        }

        // answers Mono's file dialog with the path, as the user types it and presses Open or Save
        public static void FileDialog(FileDialog dialog, string path)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                if (Reflect.Get<Form>(dialog, "form").Visible)
                {
                    timer.Dispose();
                    Reflect.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                    Reflect.Get<Button>(dialog, "openSaveButton").PerformClick();
                }
            };
            timer.Start();
        }

        // saves or loads through the settings dialog that the form's menu opens: all its groups, or only the one named;
        // the dialog ends with the status expected
        public static void SettingsDialog(Form form, string menuHandler, string file, string expected = "Success", string only = null)
        {
            // The handler is armed before the click, because the click returns only once the modal
            // dialog has closed.
            WhenShown<frmSettingsSave>(dialog =>
            {
                Reflect.Get<TextBox>(dialog, "fileBox").Text = file;
                CheckedListBox groups = Reflect.Get<CheckedListBox>(dialog, "settingsList");
                for (int i = 0; i < groups.Items.Count; i++)
                    groups.SetItemChecked(i, only == null || (string)groups.Items[i] == only);
                Reflect.Click(dialog, "okButton_Click");
                Assert.Equal(expected, Reflect.Get<Label>(dialog, "statusLabel").Text);
                dialog.Close();
            });
            Reflect.Click(form, menuHandler);
        }

        // writes a node firmware image of that name into the Firmware folder, with the banner the device takes its version from
        public static string FirmwareImage(string name, string banner)
        {
            byte[] text = System.Text.Encoding.ASCII.GetBytes(banner + "\0");
            string path = Path.Combine(frmMain.FirmwareDir, name);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // Little-endian header: the uint 1024, then the ushort 200, which equals the size
                // of the block after it: zero padding followed by the banner.
                w.Write((uint)1024);
                w.Write((ushort)200);
                // The banner with its NUL must fit in 200 bytes; "Fenletec A2 module r0.95" takes
                // 25, leaving 175 bytes of padding; a longer banner makes the array size negative
                // and throws.
                w.Write(new byte[200 - text.Length]);
                w.Write(text);
            }
            return path;
        }

        // clicks the form's handler, starts the upload in the node loader window (of type L) that it opens, and closes
        // the loader when it has succeeded
        public static void NodeLoad<L>(object form, string handler) where L : frmNodeLoad
        {
            WhenShown<L>(load =>
            {
                Reflect.Click(load, "btnstartNodeLoad_Click");
                Assert.Equal("Success", Reflect.Get<Label>(load, "nodeloadstatus").Text);
                load.Close();
            });
            Reflect.Click(form, handler);
        }

        // updates the mainboard (or what the offer names) of the form that open() opens on the stand-in of the kind,
        // through its "update available" button and the serial loader, from an image in the Firmware folder whose banner
        // names its version as the loaded firmware prints it; then checks what the form shows
        public static void UpdatesThroughNodeLoad<T>(string kind, Func<T> open, string image, string banner, Action<T> check, string offer = "updateAvailable") where T : Form
        {
            string fwi = FirmwareImage(image, banner);
            // The image is written before the form opens, since the offer must already show right
            // after open; finally removes the image even when an assertion fails.
            try
            {
                using (new StandIn(kind))
                {
                    T form = open();
                    Assert.True(Reflect.Get<ToolStripItem>(form, offer).Visible);
                    NodeLoad<frmNodeLoad>(form, offer + "_Click");
                    check(form);
                    Assert.False(Reflect.Get<ToolStripItem>(form, offer).Visible);
                }
            }
            finally
            {
                File.Delete(fwi);
            }
        }
    }
}
