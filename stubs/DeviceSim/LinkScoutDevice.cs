// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// LinkScoutDevice: the Link Scout ("SENTINEL LINK"), a radio node polling HART devices on its loop, as
// frmLinkScout talks to it. Three HART devices hang on the loop (polling addresses 0, 1 and 2); "hart select"
// chooses which are polled. Every value written is kept and read back; the primary values ramp with time.

using System;
using System.IO;

namespace DeviceSim
{
    internal class LinkScoutDevice : Device
    {
        // the HART devices on the loop: polling address, manufacturer, device type, device id, PV unit
        private static readonly int[][] Loop = { new[] { 0, 38, 5, 123456, 32 }, new[] { 1, 151, 2, 222222, 12 }, new[] { 2, 26, 10, 333333, 57 } };

        private int modbusId = 1;
        private int checkin = 60;
        private int select = 0x0001;

        public LinkScoutDevice(Stream output) : base(output)
        {
            NodeAddress = "0x00A1B2C5";
            RadioMode = 3;
            NetworkMax = 23;
            StatsSettings = "Radio Stats Settings: ";
            ApVersion = "0.03";
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Link Scout module r" + ApVersion;
        }

        private static int[] Device(int address)
        {
            return Array.Find(Loop, d => d[0] == address);
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            string value = t.Length > 2 ? t[2] : null;
            int n;
            switch (t[0].ToLowerInvariant())
            {
                case "info":
                    WriteLine("Vendor: Fenletec");
                    WriteLine("Device Name: SENTINEL LINK");
                    WriteLine("AP Firmware: r" + ApVersion);
                    WriteLine("Radio Firmware: r" + RadioVersion);
                    return;
                case "program":
                    switch (what)
                    {
                        case "list":
                            WriteLine("current node ID " + modbusId);
                            return;
                        case "id":
                            if (value == null || !int.TryParse(value, out n) || n < 1 || n > 240)
                                break;
                            modbusId = n;
                            WriteLine("Modbus ID set to " + n);
                            return;
                        case "devname":
                            if (DevnameCommand(text))
                                return;
                            break;
                        case "checkin":
                            if (value != null && (!int.TryParse(value, out n) || n < 5 || n > 7200))
                                break;
                            if (value != null)
                                checkin = int.Parse(value);
                            WriteLine("Checkin Interval set to " + checkin + " seconds");
                            return;
                    }
                    break;
                case "hart":
                    if (what == "select")
                    {
                        // "hart select" reads; "hart select XXXX" (hex mask of polling addresses) sets
                        if (t.Length > 2)
                        {
                            if (!int.TryParse(t[2], System.Globalization.NumberStyles.HexNumber, null, out n) || n == 0 || n > 0xFFFF)
                                break;
                            select = n;
                        }
                        WriteLine("HART Select set to " + select.ToString("X4"));
                        return;
                    }
                    if (what == "show")
                    {
                        HartShow();
                        return;
                    }
                    break;
                case "radio":
                    if (RadioCommand(t))
                        return;
                    break;
                case "checkin":
                    WriteLine("Using ID=" + modbusId);
                    for (int i = 0; i < 16; i++)
                    {
                        if ((select & (1 << i)) != 0)
                            WriteLine("HART" + i + ": " + (Device(i) != null ? "Found" : "Not Found"));
                    }
                    WriteLine("low batt 0");
                    WriteLine("battery voltage 3600mV");
                    WriteLine("Loop Current " + (4000 + Ramp() * 160) + " uA");
                    return;
                default:
                    WriteLine("* invalid command");
                    return;
            }
            WriteLine("* invalid operand");
        }

        // 0 to 100 over 20 s
        private static int Ramp()
        {
            return (int)(DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond % 20000 / 200);
        }

        private void HartShow()
        {
            bool any = false;
            for (int i = 0; i < 16; i++)
            {
                int[] d = Device(i);
                if ((select & (1 << i)) == 0 || d == null)
                    continue;
                any = true;
                WriteLine("HART DEVICE " + d[0] + " x:" + d[1] + " x:" + d[2] + " x:" + d[3]);
                WriteLine("DEV_STS:0x00");
                WriteLine("PV= " + (Ramp() + d[0] * 10) + ".5 x=" + d[4]);
                WriteLine("SV= 21.5 x=32");
                WriteLine("TV= 0 x=250");
                WriteLine("QV= 0 x=250");
            }
            if (!any)
                WriteLine("No HART devices found");
        }
    }
}
