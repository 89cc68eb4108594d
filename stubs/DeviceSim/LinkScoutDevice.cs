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
        private string devname = "";
        private int checkin = 60;
        private int select = 0x0001;
        private int radioNetwork = 16, radioGroup, radioMode = 3, corporateId;
        private string key = "";
        private bool keyReadable = true;
        private int radioStatsEnabled, radioStatsInterval = 6;

        public LinkScoutDevice(Stream output) : base(output)
        {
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
                            if (t.Length > 3 || (value != null && value.Length > 10))
                                break;
                            if (value != null || text.EndsWith(" "))
                                devname = value ?? "";
                            WriteLine(("DEVICE NAME set to " + devname).Trim());
                            return;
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
                    if (Radio(t, what, value))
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

        private bool Radio(string[] t, string what, string value)
        {
            int n;
            switch (what)
            {
                case "":
                    WriteLine("RSSI=-62");
                    WriteLine("CONNECTED");
                    return true;
                case "show":
                    WriteLine("Radio group select " + radioGroup);
                    WriteLine("radio_mode = " + radioMode);
                    WriteLine("node_address = 0x00A1B2C5");
                    WriteLine("corporate ID = " + corporateId);
                    WriteLine("network = " + radioNetwork);
                    WriteLine("uart1_baud = 9600");
                    return true;
                case "cal":
                    WriteLine("key         = 0x2001");
                    return true;
                case "network":
                case "group":
                    if (value == null || !int.TryParse(value, out n) || (what == "network" ? n < 16 || n > 23 : n < 0 || n > 8189))
                        return false;
                    if (what == "network")
                        radioNetwork = n;
                    else
                        radioGroup = n;
                    WriteLine("----network group = " + radioNetwork + " " + radioGroup);
                    return true;
                case "corpid":
                    if (value == null || !int.TryParse(value, out n) || n < 0 || n > 4095)
                        return false;
                    corporateId = n;
                    WriteLine("----corporate ID = " + n + "----");
                    return true;
                case "stats":
                    string stat = value == null ? "" : value.ToLowerInvariant();
                    if (stat == "")
                        WriteLine("Radio Stats Settings: " + radioStatsEnabled + " " + radioStatsInterval);
                    else if (stat == "enable" && t.Length == 4 && int.TryParse(t[3], out n) && (n == 0 || n == 1))
                        WriteLine("Radio Stats Enabled " + (radioStatsEnabled = n));
                    else if (stat == "interval" && t.Length == 4 && int.TryParse(t[3], out n) && n >= 1 && n <= 24)
                        WriteLine("Radio Stats Interval " + (radioStatsInterval = n));
                    else
                        return false;
                    return true;
                case "key":
                    if (value != null)
                    {
                        if (value == "e")
                            key = "";
                        else if ((value[0] == 'r' || value[0] == 'w') && value.Length >= 7 && value.Length <= 17)
                        {
                            key = value.Substring(1);
                            keyReadable = value[0] == 'r';
                        }
                        else
                            return false;
                    }
                    WriteLine("Key: " + (key == "" ? "Not Set" : keyReadable ? key : "Not Readable"));
                    return true;
            }
            return false;
        }
    }
}
