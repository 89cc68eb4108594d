// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// Device: the text console every device kind shares. It reads the lines the form sends (ending in "\r")
// from stdin and answers on stdout, each reply followed by a "> " prompt. "bootload" and
// "radio bootload" hand the input to a Bootloader until the loaded image is started.
// "sffs ..." drives the node's flash file system, as frmNodeFileManager uses it: erase, create <file> <size>,
// write <file> <offset> <count> (then <count> raw bytes), checkfile <file> <16-bit sum, hex>,
// appupgrade|radioupgrade|bootupgrade <file> (the image's banner gives the new version), blinfo.

using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace DeviceSim
{
    internal abstract class Device
    {
        public string ApVersion = "0.75";
        public string RadioVersion = "2.60";
        public int BootloaderVersion = 2;
        /// <summary>The banner of the mainboard image last loaded, or null.</summary>
        protected string MainboardBanner;

        // the node's radio, as "radio ..." reads and sets it (RadioCommand); a device kind sets its own address, signal and bounds
        protected string NodeAddress = "0x00A1B2C3";
        protected int Rssi = -62;
        protected int? RadioMode;               // "radio show" names it where the node has one
        protected short RadioPower;
        protected int RadioNetwork = 16, NetworkMax = 255;
        protected int RadioGroup, GroupMax = 8189;
        protected int CorporateId;
        protected string Key = "";
        protected bool KeyReadable;
        protected string StatsSettings;         // how "radio stats" begins its answer, where the node keeps radio statistics
        protected int StatsEnabled, StatsInterval = 6;

        private readonly Stream output;
        private readonly StringBuilder line = new StringBuilder();
        private bool lastWasCR;
        private Bootloader bootloader;
        private Device successor;       // the device that a loaded image made of this one: it answers from then on
        private bool bootloadingRadio;
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        private byte[] dataFile;        // "sffs write": the file the raw bytes go to
        private int dataOffset;
        private int dataLeft;
        private string devname = "";            // "program devname"

        protected Device(Stream output)
        {
            this.output = output;
        }

        /// <summary>Answers one command line (not empty, not "bootload").</summary>
        protected abstract void Handle(string text);

        /// <summary>The start-up banner of the mainboard or of the radio.</summary>
        protected abstract string Banner(bool radio);

        /// <summary>The device that a mainboard image with this banner turns this one into, or null (it stays itself).</summary>
        protected virtual Device Successor(string banner, Stream output)
        {
            return null;
        }

        public void Run(Stream input)
        {
            byte[] buffer = new byte[1024];
            int n;
            while ((n = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                for (int i = 0; i < n; i++)
                {
                    Receive(buffer[i]);
                }
            }
        }

        private void Receive(byte b)
        {
            if (successor != null)
            {
                successor.Receive(b);
                return;
            }
            if (bootloader != null)
            {
                bootloader.Receive(b);
                if (bootloader.Started)
                {
                    Start(bootloader.Banner, bootloader.Version);
                    bootloader = null;
                }
                return;
            }
            if (dataLeft > 0)
            {
                dataFile[dataOffset++] = b;
                if (--dataLeft == 0)
                {
                    WriteLine("OK");
                    Write("> ");
                }
                return;
            }

            if (b == '\r' || (b == '\n' && !lastWasCR))
            {
                lastWasCR = b == '\r';
                string text = line.ToString();
                line.Clear();
                Command(text);
                return;
            }
            lastWasCR = false;
            if (b >= 0x20 && b < 0x7F)
            {
                line.Append((char)b);
            }
        }

        protected virtual void Command(string text)
        {
            string command = text.Trim().ToLowerInvariant();
            if (command == "bootload" || command == "radio bootload")
            {
                bootloadingRadio = command != "bootload";
                bootloader = new Bootloader(output);
                Write("BOOTLOADER READY\r\n");
                return;
            }

            if (command.Length == 0)
            {
                Write("\r\n");
            }
            else if (command.StartsWith("sffs "))
            {
                Sffs(text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            }
            else
            {
                Handle(text);
            }
            Write("> ");
        }

        private void Sffs(string[] a)
        {
            byte[] file = null;
            int offset, count;
            bool known = a.Length > 2 && files.TryGetValue(a[2], out file);
            Match banner = known ? Bootloader.BannerIn(file) : Match.Empty;
            switch (a[1].ToLowerInvariant())
            {
                case "erase":
                    files.Clear();
                    WriteLine("OK");
                    return;
                case "blinfo":
                    WriteLine("BLVER=" + BootloaderVersion);
                    return;
                case "create":
                    if (a.Length == 4 && int.TryParse(a[3], out count) && count > 0)
                    {
                        files[a[2]] = new byte[count];
                        WriteLine("OK");
                        return;
                    }
                    break;
                case "write":
                    if (known && a.Length == 5 && int.TryParse(a[3], out offset) && int.TryParse(a[4], out count) &&
                        offset >= 0 && count > 0 && offset + count <= file.Length)
                    {
                        dataFile = file;
                        dataOffset = offset;
                        dataLeft = count;
                        WriteLine("OK");
                        return;
                    }
                    break;
                case "checkfile":
                    int sum = 0;
                    foreach (byte b in file ?? new byte[0])
                    {
                        sum += b;
                    }
                    if (known && a.Length == 4 && (sum & 0xFFFF).ToString("X4") == a[3].ToUpperInvariant())
                    {
                        WriteLine("OK");
                        return;
                    }
                    break;
                case "appupgrade":
                    if (banner.Success)
                    {
                        // the mainboard restarts with the new image
                        WriteLine("OK");
                        ApVersion = banner.Groups[1].Value + "." + banner.Groups[2].Value;
                        WriteLine(banner.Value);
                        return;
                    }
                    break;
                case "radioupgrade":
                    if (banner.Success)
                    {
                        RadioVersion = banner.Groups[1].Value + "." + banner.Groups[2].Value;
                        WriteLine("Version=" + RadioVersion);
                        WriteLine("OK");
                        return;
                    }
                    break;
                case "bootupgrade":
                    if (banner.Success)
                    {
                        BootloaderVersion = int.Parse(banner.Groups[1].Value);
                        WriteLine("OK");
                        return;
                    }
                    break;
            }
            WriteLine("FAILED");
        }

        /// <summary>"program devname" reads; "program devname <name>" sets (10 characters at most); "program devname  " clears.
        /// False on a bad operand.</summary>
        protected bool DevnameCommand(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (t.Length > 3 || (t.Length == 3 && t[2].Length > 10))
            {
                return false;
            }
            if (t.Length == 3 || text.EndsWith(" "))
            {
                devname = t.Length == 3 ? t[2] : "";
            }
            WriteLine(("DEVICE NAME set to " + devname).Trim());
            return true;
        }

        /// <summary>"radio [show|power|network|group|corpid|key|cal|stats]": the node's radio; false on another or a bad operand.</summary>
        protected bool RadioCommand(string[] t)
        {
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            string value = t.Length > 2 ? t[2] : null;
            int n;
            switch (what)
            {
                case "":
                    WriteLine("RSSI=" + Rssi);
                    WriteLine("CONNECTED");
                    return true;
                case "show":
                    WriteLine("Radio group select " + RadioGroup);
                    WriteLine("radio_power = " + PowerShown(RadioPower));
                    if (RadioMode != null)
                    {
                        WriteLine("radio_mode = " + RadioMode);
                    }
                    WriteLine("node_address = " + NodeAddress);
                    WriteLine("corporate ID = " + CorporateId);
                    WriteLine("network = " + RadioNetwork);
                    WriteLine("uart1_baud = 9600");
                    return true;
                case "power":
                    short power;
                    if (value == null || !short.TryParse(value, out power))
                    {
                        return false;
                    }
                    RadioPower = power;
                    WriteLine("----power = " + RadioPower + "----");
                    return true;
                case "network":
                case "group":
                    if (value == null || !int.TryParse(value, out n) || (what == "network" ? n < 16 || n > NetworkMax : n < 0 || n > GroupMax))
                    {
                        return false;
                    }
                    if (what == "network")
                    {
                        RadioNetwork = n;
                    }
                    else
                    {
                        RadioGroup = n;
                    }
                    WriteLine("----network group = " + RadioNetwork + " " + RadioGroup + "----");
                    return true;
                case "corpid":
                    if (value != null)
                    {
                        if (!int.TryParse(value, out n) || n < 0 || n > 4095)
                        {
                            return false;
                        }
                        CorporateId = n;
                    }
                    WriteLine("----corporate ID = " + CorporateId + "----");
                    return true;
                case "key":
                    // "radio key" reads; "radio key r<key>" / "w<key>" set a readable / write-only key; "radio key e" erases
                    if (value != null && value.Length > 1 && (value[0] == 'r' || value[0] == 'w'))
                    {
                        Key = value.Substring(1);
                        KeyReadable = value[0] == 'r';
                    }
                    else if (value == "e")
                    {
                        Key = "";
                    }
                    else if (value != null)
                    {
                        return false;
                    }
                    WriteLine("Key: " + (Key == "" ? "Not Set" : KeyReadable ? Key : "Not Readable"));
                    return true;
                case "cal":
                    WriteLine("key         = 0x2001");
                    return true;
                case "stats":
                    // "radio stats" reads; "radio stats enable <0|1>", "radio stats interval <1-24 h>" set
                    if (StatsSettings == null)
                    {
                        return false;
                    }
                    string stat = value == null ? "" : value.ToLowerInvariant();
                    if (stat == "")
                    {
                        WriteLine(StatsSettings + StatsEnabled + " " + StatsInterval);
                    }
                    else if (stat == "enable" && t.Length == 4 && int.TryParse(t[3], out n) && (n == 0 || n == 1))
                    {
                        WriteLine("Radio Stats Enabled " + (StatsEnabled = n));
                    }
                    else if (stat == "interval" && t.Length == 4 && int.TryParse(t[3], out n) && n >= 1 && n <= 24)
                    {
                        WriteLine("Radio Stats Interval " + (StatsInterval = n));
                    }
                    else
                    {
                        return false;
                    }
                    return true;
            }
            return false;
        }

        /// <summary>A float's bits in hex, as a check-in or show gives a float.</summary>
        protected static string Bits(float value)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(value), 0).ToString("X8");
        }

        /// <summary>The radio power as "radio show" gives it.</summary>
        protected virtual string PowerShown(short power)
        {
            return ((ushort)power).ToString();
        }

        /// <summary>Runs the image just loaded: takes its banner's version, or keeps the old one.</summary>
        private void Start(string banner, string version)
        {
            if (banner != null)
            {
                if (bootloadingRadio)
                {
                    RadioVersion = version;
                }
                else
                {
                    ApVersion = version;
                    MainboardBanner = banner;
                    successor = Successor(banner, output);
                }
            }
            WriteLine(banner ?? Banner(bootloadingRadio));
            Write("> ");
        }

        protected void WriteLine(string text)
        {
            Write(text + "\r\n");
        }

        protected void Write(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            lock (output)
            {
                output.Write(bytes, 0, bytes.Length);
                output.Flush();
            }
        }
    }
}
