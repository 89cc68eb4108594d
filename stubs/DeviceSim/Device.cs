// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// Device: the text console every device kind shares. It reads the lines the form sends (ending in "\r")
// from stdin and answers on stdout, each reply followed by a "> " prompt. "bootload" and
// "radio bootload" hand the input to a Bootloader until the loaded image is started.

using System;
using System.IO;
using System.Text;

namespace DeviceSim
{
    internal abstract class Device
    {
        public string ApVersion = "0.75";
        public string RadioVersion = "2.60";
        /// <summary>The banner of the mainboard image last loaded, or null.</summary>
        protected string MainboardBanner;

        private readonly Stream output;
        private readonly StringBuilder line = new StringBuilder();
        private bool lastWasCR;
        private Bootloader bootloader;
        private bool bootloadingRadio;

        protected Device(Stream output)
        {
            this.output = output;
        }

        /// <summary>Answers one command line (not empty, not "bootload").</summary>
        protected abstract void Handle(string text);

        /// <summary>The start-up banner of the mainboard or of the radio.</summary>
        protected abstract string Banner(bool radio);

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

        private void Command(string text)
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
            else
            {
                Handle(text);
            }
            Write("> ");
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
                }
            }
            WriteLine(banner ?? Banner(bootloadingRadio));
            Write("> ");
        }

        protected void WriteLine(string text)
        {
            Write(text + "\r\n");
        }

        private void Write(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            output.Write(bytes, 0, bytes.Length);
            output.Flush();
        }
    }
}
