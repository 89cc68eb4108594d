// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// BcoDevice: the chemical injection controller V3 Lite BCO (Device Name CHEMICAL INJECTION CONTROLLER V3 LITE BCO)
// with its batch modes, as frmChemInjV3LiteBCO talks to it ("cic 0 ..."). Written after BcoDevice. Every value
// written is kept and read back; the manual calibration answers its setup, run, save, redo and done steps; the batch
// buttons start, cancel and reset a batch; the batch log holds the last batches.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace DeviceSim
{
    internal class BcoDevice : Device
    {
        private const string InvalidOperand = "* invalid operand";
        private const float PumpRate = 2.4f;            // qt/hr: what a calibration run measures

        private class LogEntry
        {
            public DateTime Time;
            public float Volume;
            public int Temperature;                     // 0.01 deg C; 65535: none
        }

        // program settings
        private int modbusId = 1;
        private int baud = 9600;
        private int uart;
        private string devname = "";
        private int checkin = 60;
        private TimeSpan clockOffset;

        // radio
        private short radioPower = 5;
        private int radioNetwork = 16;
        private int radioGroup;
        private int corporateId;
        private string key = "";
        private bool keyReadable;

        // controller 0
        private readonly Dictionary<string, string> cic = new Dictionary<string, string>
        {
            { "MODE", "5" }, { "CONTRHR", "8:0" }, { "SCALE", "0 - 30" }, { "SG", "1" }, { "MD", "10" }, { "OFFS", "0" },
            { "MINLEVEL", "1000" }, { "MINCOLLEVEL", "400" }, { "VOLTAGEADJUST", "0" }, { "TEMP.SENSOR", "1" }, { "HIGHTEMP", "150" },
            { "TB", "1" }, { "TDIAM", "0.453" }, { "THEIGHT", "20" }, { "TOFFSET", "1" }, { "FLC.INTERVAL", "60" }, { "FLC.MINCHANGE", "0.5" },
            { "BAVBCTUNITS", "0" }, { "BAVBCT", "24" }, { "BAVVOL", "2" }, { "BATTBCTUNITS", "0" }, { "BATTBCT", "24" }, { "BATTRATIO", "1" },
            { "BATVMASTERVOL", "100" }, { "BATVVOL", "2" }, { "BODVOL", "1" }, { "PREFLUSHUNITS", "0" }, { "PREFLUSHTIME", "5" },
            { "SYNCFLUSH", "50" }, { "OVERFLUSHUNITS", "0" }, { "OVERFLUSHTIME", "5" },
        };
        private float pumpConstant;
        private float zeroOffset;
        private string[] mbAddresses = { "192.168.0.50", "192.168.0.1", "255.255.255.0" };
        private bool dhcp;
        private DateTime lastCal = new DateTime(2014, 1, 1);
        private bool pumpOn;
        private bool valveClosed;
        private int errors;
        private float volumeThis = 12.5f;
        private float volumeLast = 30.25f;
        private bool calActive;
        private readonly List<LogEntry> log = new List<LogEntry>();

        private int batchActive;
        private float accumMasterVolume;

        public BcoDevice(Stream output) : base(output)
        {
            ApVersion = "1.58";
            DateTime hour = DateTime.Now.Date.AddHours(DateTime.Now.Hour);
            log.Add(new LogEntry { Time = hour.AddHours(-3), Volume = 0.25f, Temperature = 2250 });
            log.Add(new LogEntry { Time = hour.AddHours(-2), Volume = 0.5f, Temperature = 2300 });
            log.Add(new LogEntry { Time = hour.AddHours(-1), Volume = 0.25f, Temperature = 65535 });
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Chemical Injection module r" + ApVersion;
        }

        protected override void Handle(string text)
        {
            lock (this)
            {
                string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                switch (t[0].ToLowerInvariant())
                {
                    case "info":
                        WriteLine("Device Name: CHEMICAL INJECTION CONTROLLER V3 LITE BCO");
                        WriteLine("AP Firmware: r" + ApVersion);
                        WriteLine("Engr. Revision: 1");
                        WriteLine("Radio Firmware: r" + RadioVersion);
                        return;
                    case "program":
                        if (ProgramCommand(text, t))
                        {
                            return;
                        }
                        break;
                    case "radio":
                        if (RadioCommand(t))
                        {
                            return;
                        }
                        break;
                    case "clock":
                        if (t.Length == 9 && t[1] == "set")
                        {
                            int[] v = new int[7];
                            for (int i = 0; i < 7; i++)
                            {
                                if (!int.TryParse(t[i + 2], out v[i]))
                                {
                                    WriteLine(InvalidOperand);
                                    return;
                                }
                            }
                            clockOffset = new DateTime(2000 + v[3], v[1], v[2], v[4], v[5], v[6]) - DateTime.Now;
                        }
                        WriteLine("Current Time: " + (DateTime.Now + clockOffset).ToString("yyyy-MM-dd HH:mm:ss"));
                        return;
                    case "checkin":
                        Checkin();
                        return;
                    case "cic":
                        if (t.Length >= 3 && t[1] == "mb" && MbCommand(t))
                        {
                            return;
                        }
                        if (t.Length >= 3 && t[1] == "0" && CicCommand(t))
                        {
                            return;
                        }
                        break;
                }
                WriteLine(InvalidOperand);
            }
        }

        private bool ProgramCommand(string text, string[] t)
        {
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            string value = t.Length > 2 ? t[2] : null;
            int n;
            switch (what)
            {
                case "list":
                    WriteLine("MODBUS Slave ID: " + modbusId);
                    WriteLine("RS485 Baud Rate: " + baud);
                    WriteLine("RS485 UART Mode: " + uart.ToString("X2"));
                    return true;
                case "id":
                    if (value == null || !int.TryParse(value, out n) || n < 1 || n > 240)
                    {
                        return false;
                    }
                    modbusId = n;
                    WriteLine("MODBUS Slave ID: " + modbusId);
                    return true;
                case "baud":
                    if (value == null || !int.TryParse(value, out n))
                    {
                        return false;
                    }
                    baud = n;
                    WriteLine("RS485 Baud Rate: " + baud);
                    return true;
                case "uart":
                    if (value == null || !int.TryParse(value, NumberStyles.HexNumber, null, out n))
                    {
                        return false;
                    }
                    uart = n;
                    WriteLine("RS485 UART Mode: " + uart.ToString("X2"));
                    return true;
                case "devname":
                    if (t.Length > 2)
                    {
                        devname = text.Trim().Substring(text.Trim().IndexOf(' ', text.Trim().IndexOf(' ') + 1) + 1).Trim();
                    }
                    else if (text.EndsWith(" "))
                    {
                        devname = "";
                    }
                    WriteLine("DEVICE NAME set to " + devname);
                    return true;
                case "checkin":
                    if (value != null)
                    {
                        if (!int.TryParse(value, out n) || n < 5 || n > 7200)
                        {
                            return false;
                        }
                        checkin = n;
                    }
                    WriteLine("Checkin Interval set to " + checkin + " seconds");
                    return true;
            }
            return false;
        }

        private bool RadioCommand(string[] t)
        {
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            string value = t.Length > 2 ? t[2] : null;
            int n;
            switch (what)
            {
                case "":
                    WriteLine("RSSI=-62");
                    WriteLine("CONNECTED");
                    return true;
                case "show":
                    WriteLine("Radio group select " + radioGroup);
                    WriteLine("radio_power = " + radioPower);
                    WriteLine("node_address = 0x00A1B2C4");
                    WriteLine("corporate ID = " + corporateId);
                    WriteLine("network = " + radioNetwork);
                    WriteLine("uart1_baud = 9600");
                    return true;
                case "power":
                    if (value == null || !short.TryParse(value, out radioPower))
                    {
                        return false;
                    }
                    WriteLine("----power = " + radioPower + "----");
                    return true;
                case "network":
                case "group":
                    if (value == null || !int.TryParse(value, out n) || (what == "network" ? n < 16 || n > 255 : n < 0 || n > 7))
                    {
                        return false;
                    }
                    if (what == "network")
                    {
                        radioNetwork = n;
                    }
                    else
                    {
                        radioGroup = n;
                    }
                    WriteLine("----network group = " + radioNetwork + " " + radioGroup + "----");
                    return true;
                case "corpid":
                    if (value == null || !int.TryParse(value, out n) || n < 0)
                    {
                        return false;
                    }
                    corporateId = n;
                    WriteLine("----corporate ID = " + corporateId + "----");
                    return true;
                case "key":
                    // "radio key" reads; "radio key r<key>" / "w<key>" set a readable / write-only key; "radio key e" erases
                    if (value != null && value.Length > 1 && (value[0] == 'r' || value[0] == 'w'))
                    {
                        key = value.Substring(1);
                        keyReadable = value[0] == 'r';
                    }
                    else if (value == "e")
                    {
                        key = "";
                    }
                    else if (value != null)
                    {
                        return false;
                    }
                    WriteLine("Key: " + (key == "" ? "Not Set" : keyReadable ? key : "Not Readable"));
                    return true;
                case "cal":
                    WriteLine("key         = 0x2001");
                    return true;
            }
            return false;
        }

        /// <summary>"cic 0 ..."; false on a bad operand.</summary>
        private bool CicCommand(string[] t)
        {
            string what = t[2].ToUpperInvariant();
            string value = t.Length > 3 ? t[3] : null;
            switch (what)
            {
                case "SHOW":
                    Show();
                    return true;
                case "PUMP":
                case "VALVE":
                    if (value != "0" && value != "1")
                    {
                        return false;
                    }
                    if (what == "PUMP")
                    {
                        pumpOn = value == "1";
                        WriteLine("CIC 0 PUMP " + (pumpOn ? "ON" : "OFF"));
                    }
                    else
                    {
                        valveClosed = value == "1";
                        WriteLine("CIC 0 VALVE " + (valveClosed ? "CLOSED" : "OPEN"));
                    }
                    return true;
                case "ZERO":
                    volumeThis = 0;
                    WriteLine("CIC 0 Total Volume Zeroed");
                    return true;
                case "CLEAR":
                    errors = 0;
                    WriteLine("CIC 0 Errors Cleared");
                    return true;
                case "ZEROGET":
                case "ZEROSET":
                case "ZERORESET":
                    zeroOffset = what == "ZEROSET" ? Reading() / 1000f : what == "ZERORESET" ? 0 : zeroOffset;
                    WriteLine(what + "0 = " + Number(zeroOffset));
                    return true;
                case "CALSETUP":
                case "CALREDO":
                    WriteLine("MANUAL CAL Waiting for Valve Close");
                    return true;
                case "CAL":
                    WriteLine("MANUAL CAL Started");
                    WriteLine("MANUAL CAL Success, " + Number(PumpRate) + ", 12000");
                    return true;
                case "CALSAVE":
                    pumpConstant = PumpRate;
                    lastCal = DateTime.Now + clockOffset;
                    WriteLine("MANUAL CAL Saved = " + Number(pumpConstant) + ", 12000");
                    return true;
                case "CALDONE":
                    WriteLine("MANUAL CAL Done");
                    return true;
                case "CALABORT":
                    calActive = false;
                    WriteLine("MANUAL CAL Cancelled");
                    return true;
                case "TRIGGERBOD":
                case "MANUALBATCH":
                case "BATCHCANCEL":
                case "BATCHRESET":
                    batchActive = what == "TRIGGERBOD" || what == "MANUALBATCH" ? 1 : 0;
                    if (what == "BATCHRESET")
                    {
                        accumMasterVolume = 0;
                    }
                    WriteLine("batchActive=" + batchActive);
                    return true;
                case "LOG":
                    return LogCommand(t);
            }
            if (!cic.ContainsKey(what))
            {
                return false;
            }
            // "cic 0 KEY" alone reads the value back
            if (value == null)
            {
            }
            else if (what == "SCALE" || what == "CONTRHR")
            {
                if (what == "SCALE" && t.Length == 5)
                {
                    cic[what] = value + " - " + t[4];
                }
                else if (what == "CONTRHR" && value.Split(':').Length == 2)
                {
                    cic[what] = value;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                double d;
                if (!double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                {
                    return false;
                }
                cic[what] = value;
            }
            WriteLine(what + (what.StartsWith("B") || what.Contains("FLUSH") ? " = " : "0 = ") + cic[what]);
            return true;
        }

        // "cic mb get" / "cic mb set <ip> <gw> <netmask> <dhcp>": the Modbus TCP module's addresses
        private bool MbCommand(string[] t)
        {
            if (t[2] == "set")
            {
                if (t.Length != 7)
                {
                    return false;
                }
                mbAddresses = new[] { t[3], t[4], t[5] };
                dhcp = t[6] == "1";
            }
            else if (t[2] != "get")
            {
                return false;
            }
            WriteLine("IP: " + mbAddresses[0]);
            WriteLine("GW: " + mbAddresses[1]);
            WriteLine("NET: " + mbAddresses[2]);
            WriteLine("DHCP: " + (dhcp ? 1 : 0));
            return true;
        }

        private bool LogCommand(string[] t)
        {
            string what = t.Length > 3 ? t[3].ToLowerInvariant() : "";
            switch (what)
            {
                case "show":
                    foreach (LogEntry entry in log)
                    {
                        WriteLine("LOG," + Number(entry.Volume) + "," + cic["BAVVOL"] + "," + (uint)(entry.Time - new DateTime(2000, 1, 1)).TotalSeconds);
                    }
                    WriteLine("!");
                    return true;
                case "erase":
                    log.Clear();
                    WriteLine("!");
                    return true;
            }
            return false;
        }

        private float Value(string name)
        {
            return float.Parse(cic[name], CultureInfo.InvariantCulture);
        }

        private void Show()
        {
            foreach (string name in new[] { "MODE", "MINLEVEL", "MINCOLLEVEL", "VOLTAGEADJUST" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("PUMPCONSTANTMV0 = 12000");
            WriteLine("SCALE0 = " + cic["SCALE"]);
            foreach (string name in new[] { "BAVBCTUNITS", "BAVBCT", "BAVVOL", "BATTBCTUNITS", "BATTBCT", "BATTRATIO", "BATVMASTERVOL", "BATVVOL", "BODVOL" })
            {
                WriteLine(name + " = " + cic[name]);
            }
            WriteLine("BATCHACTIVE = " + batchActive);
            foreach (string name in new[] { "PREFLUSHUNITS", "PREFLUSHTIME", "SYNCFLUSH", "OVERFLUSHUNITS", "OVERFLUSHTIME" })
            {
                WriteLine(name + " = " + cic[name]);
            }
            WriteLine("TB0 = " + cic["TB"]);
            WriteLine("PUMPDQ0 = " + Number(pumpConstant * 24));
            WriteLine("CALCDQ0 = " + Number(pumpConstant * 24));
            WriteLine("LASTCAL0 = " + lastCal.ToString("yyyy-MM-dd HH:mm:ss"));
            WriteLine("LASTPUMPCONSTANT = " + Number(pumpConstant));
            foreach (string name in new[] { "CONTRHR", "SG", "OFFS", "TDIAM", "THEIGHT", "TOFFSET", "TEMP.SENSOR", "HIGHTEMP" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("PUMPCONST0 = " + Number(pumpConstant));
            WriteLine("PUMPCONSTANTCAL = " + Number(pumpConstant));
            WriteLine("PUMP0 = " + (pumpOn ? "ON" : "OFF"));
            WriteLine("VALVE0 = " + (valveClosed ? "CLOSED" : "OPEN"));
            WriteLine("TEMP0 = 72");
            WriteLine("AI0 = " + Reading() + " mV");
            WriteLine("ISENSE0 = " + (pumpOn ? 288 : 0) + " mA");
            WriteLine("AVGCURR0 = " + (pumpOn ? 272 : 0) + " mA");
            WriteLine("DEPTH0 = " + Number(Scaled() / Value("SG")));
            WriteLine("VOLUMETHIS0 = " + Number(volumeThis));
            WriteLine("VOLUMELAST0 = " + Number(volumeLast));
            WriteLine("FLC.MINCHANGE0 = " + cic["FLC.MINCHANGE"]);
            WriteLine("FLC.INTERVAL0 = " + cic["FLC.INTERVAL"]);
            WriteLine("CALACTIVE = " + (calActive ? "TRUE" : "FALSE"));
            WriteLine("ERRORS0 = " + errors);
        }

        private void Checkin()
        {
            WriteLine("mode0=" + cic["MODE"]);
            WriteLine("Mv0=" + cic["BATVMASTERVOL"]);
            WriteLine("Tb0=" + cic["TB"]);
            WriteLine("ERRORS0=" + errors);
            WriteLine("Temp0=72");
            WriteLine("ai0=" + Reading().ToString("X4"));
            WriteLine("isense0=" + (pumpOn ? 0x0120 : 0).ToString("X4"));
            WriteLine("avgcurr0=" + (pumpOn ? 0x0110 : 0).ToString("X4"));
            WriteLine("PumpConst0=" + Bits(pumpConstant));
            WriteLine("PumpDQ0=" + Bits(pumpConstant * 24));
            WriteLine("CalcDQ0=" + Bits(pumpConstant * 24));
            WriteLine("scaled0=" + Bits(Scaled()));
            WriteLine("depth0=" + Bits(Scaled() / Value("SG")));
            WriteLine("volumeThis0=" + Bits(volumeThis));
            WriteLine("volumeLast0=" + Bits(volumeLast));
            WriteLine("hightemp0=" + cic["HIGHTEMP"]);
            WriteLine("bavBctUnits=" + cic["BAVBCTUNITS"]);
            WriteLine("bavBct=" + cic["BAVBCT"]);
            WriteLine("bavVolume=" + cic["BAVVOL"]);
            WriteLine("battBctUnits=" + cic["BATTBCTUNITS"]);
            WriteLine("battBct=" + cic["BATTBCT"]);
            WriteLine("battRatio=" + cic["BATTRATIO"]);
            WriteLine("batvMasterVolume=" + cic["BATVMASTERVOL"]);
            WriteLine("batvVolume=" + cic["BATVVOL"]);
            WriteLine("bodVolume=" + cic["BODVOL"]);
            WriteLine("preflushTimeUnits=" + cic["PREFLUSHUNITS"]);
            WriteLine("preflushTime=" + cic["PREFLUSHTIME"]);
            WriteLine("syncflush=" + cic["SYNCFLUSH"]);
            WriteLine("overflushTimeUnits=" + cic["OVERFLUSHUNITS"]);
            WriteLine("overflushTime=" + cic["OVERFLUSHTIME"]);
            WriteLine("batchAccumMstrVol=" + Number(accumMasterVolume));
            WriteLine("batchActive=" + batchActive);
            WriteLine("battery voltage = 0x0E42 (3650mV)");
        }

        // the pressure sensor's input: 1000 mV, a quarter of its range
        private static int Reading()
        {
            return 1000;
        }

        private float Scaled()
        {
            string[] range = cic["SCALE"].Split(new[] { " - " }, StringSplitOptions.None);
            float low = float.Parse(range[0], CultureInfo.InvariantCulture), high = float.Parse(range[1], CultureInfo.InvariantCulture);
            return low + (high - low) / 4 + Value("OFFS");
        }

        private static string Bits(float value)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(value), 0).ToString("X8");
        }

        private static string Number(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
