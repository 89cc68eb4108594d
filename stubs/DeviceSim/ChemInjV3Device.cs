// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// ChemInjV3Device: the chemical injection controller V3 (Device Name CHEMICAL INJECTION CONTROLLER V3), or with
// "lite" the V3 LITE that calibrates by hand, as frmChemInjV3 talks to it ("cic 0 ..."). Written after ChemInjV3Device.
// Every value written is kept and read back; a timed calibration ends a moment after it starts; the manual
// calibration answers its setup, run, save, redo and done steps; the hourly log holds the last hours' volumes.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace DeviceSim
{
    internal class ChemInjV3Device : Device
    {
        private const string InvalidOperand = "* invalid operand";
        protected const float PumpRate = 2.4f;            // qt/hr: what a calibration run measures

        protected class LogEntry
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
        protected TimeSpan clockOffset;

        // radio
        private short radioPower = 5;
        private int radioNetwork = 16;
        private int radioGroup;
        private int corporateId;
        private string key = "";
        private bool keyReadable;

        // controller 0
        protected readonly Dictionary<string, string> cic = new Dictionary<string, string>
        {
            { "MODE", "2" }, { "CONTRHR", "8:0" }, { "SCALE", "0 - 30" }, { "SG", "1" }, { "MD", "10" }, { "OFFS", "0" },
            { "MINLEVEL", "10" }, { "MINCOLLEVEL", "4" }, { "VOLTAGEADJUST", "0" }, { "TEMP.SENSOR", "1" }, { "HIGHTEMP", "150" },
            { "QPV", "1.5" }, { "TB", "1" }, { "AUTOVOL", "0.5" }, { "POT", "50" }, { "POI", "600" }, { "TDIAM", "0.453" },
            { "THEIGHT", "20" }, { "TOFFSET", "1" }, { "FLC.INTERVAL", "60" }, { "FLC.MINCHANGE", "0.5" }, { "PUMPRANGEMV", "5000" },
            { "CALTIMELIMIT", "5" },
        };
        protected float pumpConstant;
        private float zeroOffset;
        private string[] mbAddresses = { "192.168.0.50", "192.168.0.1", "255.255.255.0" };
        private bool dhcp;
        protected DateTime lastCal = new DateTime(2014, 1, 1);
        protected bool pumpOn;
        protected bool valveClosed;
        protected int errors;
        protected float volumeThis = 12.5f;
        protected float volumeLast = 30.25f;
        protected bool calActive;
        protected Timer calibration;
        private int logType;
        protected readonly List<LogEntry> log = new List<LogEntry>();

        private readonly bool lite;

        public ChemInjV3Device(Stream output, bool lite) : base(output)
        {
            this.lite = lite;
            ApVersion = "1.27";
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
                        Info();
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

        protected virtual void Info()
        {
            WriteLine("Device Name: CHEMICAL INJECTION CONTROLLER V3" + (lite ? " LITE" : ""));
            WriteLine("AP Firmware: r" + ApVersion);
            WriteLine("Radio Firmware: r" + RadioVersion);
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
                    WriteLine("radio_power = " + PowerShown(radioPower));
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

        /// <summary>The radio power as "radio show" writes it.</summary>
        protected virtual string PowerShown(short power)
        {
            return power.ToString();
        }

        /// <summary>"cic 0 ..."; false on a bad operand.</summary>
        protected virtual bool CicCommand(string[] t)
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
                case "CALSAVE":
                    pumpConstant = PumpRate;
                    lastCal = DateTime.Now + clockOffset;
                    WriteLine("MANUAL CAL Saved = " + Number(pumpConstant) + ", 12000");
                    return true;
                case "CALDONE":
                    WriteLine("MANUAL CAL Done");
                    return true;
                case "CAL":
                    if (lite)
                    {
                        WriteLine("MANUAL CAL Success, " + Number(PumpRate) + ", 12000");
                    }
                    else if (!calActive)
                    {
                        calActive = true;
                        calibration = new Timer(CalibrationDone, null, 1500, Timeout.Infinite);
                        WriteLine("CIC 0 Calibration Started");
                    }
                    else
                    {
                        WriteLine("CIC 0 Cal in Progress");
                    }
                    return true;
                case "CALABORT":
                    if (calActive)
                    {
                        calibration.Dispose();
                        calActive = false;
                    }
                    WriteLine(lite ? "MANUAL CAL not active" : "CIC 0 Calibration Aborted");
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
            WriteLine(Echo(what));
            return true;
        }

        /// <summary>The line that answers a setting written or read alone.</summary>
        protected virtual string Echo(string what)
        {
            return what == "PUMPRANGEMV" || what == "CALTIMELIMIT" ? "CIC 0 " + what + " = " + cic[what] : what + "0 = " + cic[what];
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
                case "type":
                    int n;
                    if (t.Length > 4)
                    {
                        if (!int.TryParse(t[4], out n) || (n != 0 && n != 1))
                        {
                            return false;
                        }
                        logType = n;
                    }
                    WriteLine("Log Type " + logType);
                    return true;
                case "show":
                    foreach (LogEntry entry in log)
                    {
                        WriteLine(LogLine(entry));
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

        protected virtual string LogLine(LogEntry entry)
        {
            return "LOG," + (uint)(entry.Time - new DateTime(2000, 1, 1)).TotalSeconds + "," + Number(logType == 1 ? pumpConstant : entry.Volume)
                + "," + (ushort)(entry.Volume * 10000) + "," + entry.Temperature;
        }

        protected virtual void CalibrationDone(object state)
        {
            lock (this)
            {
                if (!calActive)
                {
                    return;
                }
                calActive = false;
                pumpConstant = PumpRate;
                lastCal = DateTime.Now + clockOffset;
                WriteLine("Pump Constant (qt/hr) = " + Number(pumpConstant));
                WriteLine("CIC 0 Calibration Successful: Pump Constant = " + Number(pumpConstant));
            }
        }

        protected float Value(string name)
        {
            return float.Parse(cic[name], CultureInfo.InvariantCulture);
        }

        // what the controller computes from its settings
        private float DailyQuarts()
        {
            return Value("POI") == 0 ? 0 : Value("POT") / Value("POI") * 24 * pumpConstant;
        }

        protected virtual void Show()
        {
            foreach (string name in new[] { "MODE", "MINLEVEL", "MINCOLLEVEL", "VOLTAGEADJUST", "SCALE" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("CALCPOT0 = " + cic["POT"]);
            WriteLine("CALCPOI0 = " + cic["POI"]);
            foreach (string name in new[] { "POT", "POI", "QPV", "TB" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("AUTOVOL0 = " + cic["AUTOVOL"]);
            WriteLine("PUMPDQ0 = " + Number(DailyQuarts()));
            WriteLine("CALCDQ0 = " + Number(DailyQuarts()));
            WriteLine("LASTCAL0 = " + lastCal.ToString("yyyy-MM-dd HH:mm:ss"));
            foreach (string name in new[] { "CONTRHR", "SG", "MD", "OFFS", "TDIAM", "THEIGHT", "TOFFSET", "TEMP.SENSOR", "HIGHTEMP" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("PUMPCONST0 = " + Number(pumpConstant));
            WriteLine("PUMP0 = " + (pumpOn ? "ON" : "OFF"));
            WriteLine("VALVE0 = " + (valveClosed ? "CLOSED" : "OPEN"));
            WriteLine("FLC.MINCHANGE0 = " + cic["FLC.MINCHANGE"]);
            WriteLine("FLC.INTERVAL0 = " + cic["FLC.INTERVAL"]);
            WriteLine("PUMPTYPE = 0");
            WriteLine("CALTIMELIMIT = " + cic["CALTIMELIMIT"]);
            WriteLine("PUMPRANGEMV = " + cic["PUMPRANGEMV"]);
            WriteLine("TEMP0=72");
            WriteLine("AI0=" + Reading().ToString("X4") + " mV");
            WriteLine("ISENSE0=" + (pumpOn ? 0x0120 : 0).ToString("X4") + " mA");
            WriteLine("AVGCURR0=" + (pumpOn ? 0x0110 : 0).ToString("X4") + " mA");
            WriteLine("SCALED0=" + Bits(Scaled()));
            WriteLine("DEPTH0=" + Bits(Scaled() / Value("SG")));
            WriteLine("VOLUMETHIS0=" + Bits(volumeThis));
            WriteLine("VOLUMELAST0=" + Bits(volumeLast));
            WriteLine("ERRORS0 = " + errors);
        }

        protected virtual void Checkin()
        {
            WriteLine("mode0=" + cic["MODE"]);
            WriteLine("Mv0=" + cic["QPV"]);
            WriteLine("Tb0=" + cic["TB"]);
            WriteLine("ERRORS0=" + errors);
            WriteLine("calcPOT0=" + cic["POT"]);
            WriteLine("POT0=" + cic["POT"]);
            WriteLine("POI0=" + cic["POI"]);
            WriteLine("LastCalHrs0=" + (int)Math.Min(65535, ((DateTime.Now + clockOffset) - lastCal).TotalHours));
            WriteLine("Temp0=72");
            WriteLine("hightemp0=" + cic["HIGHTEMP"]);
            WriteLine("ai0=" + Reading().ToString("X4"));
            WriteLine("isense0=" + (pumpOn ? 0x0120 : 0).ToString("X4"));
            WriteLine("avgcurr0=" + (pumpOn ? 0x0110 : 0).ToString("X4"));
            WriteLine("PumpConst0=" + Bits(pumpConstant));
            WriteLine("Da0=" + Bits(Value("AUTOVOL")));
            WriteLine("PumpDQ0=" + Bits(DailyQuarts()));
            WriteLine("CalcDQ0=" + Bits(DailyQuarts()));
            WriteLine("scaled0=" + Bits(Scaled()));
            WriteLine("depth0=" + Bits(Scaled() / Value("SG")));
            WriteLine("volumeThis0=" + Bits(volumeThis));
            WriteLine("volumeLast0=" + Bits(volumeLast));
            WriteLine("battery voltage = 0x0E42 (3650mV)");
        }

        // the pressure sensor's input: 1000 mV, a quarter of its range
        protected static int Reading()
        {
            return 1000;
        }

        protected float Scaled()
        {
            string[] range = cic["SCALE"].Split(new[] { " - " }, StringSplitOptions.None);
            float low = float.Parse(range[0], CultureInfo.InvariantCulture), high = float.Parse(range[1], CultureInfo.InvariantCulture);
            return low + (high - low) / 4 + Value("OFFS");
        }

        protected static string Bits(float value)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(value), 0).ToString("X8");
        }

        protected static string Number(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
