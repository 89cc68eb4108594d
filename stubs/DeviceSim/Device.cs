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
