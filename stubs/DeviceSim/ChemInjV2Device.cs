// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// ChemInjV2Device: the chemical injection controller V2 (Device Name CHEMICAL INJECTION CONTROLLER V2) with one
// controller ("cic 0 ..."), as frmChemInjV2 talks to it. Every value written is kept and read back; a calibration run
// measures the simulated pump's rate and ends a moment after it starts; the hourly log holds the last hours' volumes.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace DeviceSim
{
    internal class ChemInjV2Device : Device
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
        private int type;
        private int modbusId = 1;
        private int baud = 9600;
        private int uart;
        private string devname = "";
        private int checkin = 60;
        protected TimeSpan clockOffset;
        private uint counter = 345;
        protected bool TypeListed = true;       // "program list" names the controller and pump type


        // controller 0
        protected readonly Dictionary<string, string> cic = new Dictionary<string, string>
        {
            { "MODE", "2" }, { "CONTRHR", "8:0" }, { "PRESS.SENSOR", "1" }, { "SCALE", "0 - 30" }, { "SG", "1" }, { "OFFS", "0" },
            { "MINLEVEL", "10" }, { "TEMP.SENSOR", "1" }, { "HIGHTEMP", "150" }, { "KFACTOR", "1" }, { "PR", "100" }, { "DR", "50" },
            { "UNITS", "0" }, { "AUTOVOL", "0.5" }, { "POT", "50" }, { "POI", "600" }, { "CALTIME", "3" }, { "AUTOCALINT", "24" },
            { "TDIAM", "0.305" }, { "FLC.INTERVAL", "60" }, { "FLC.MINCHANGE", "0.5" }, { "FLC.FAILCOUNT", "3" },
        };
        protected float pumpConstant;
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

        public ChemInjV2Device(Stream output) : base(output)
        {
            ApVersion = "1.27";
            NodeAddress = "0x00A1B2C4";
            RadioPower = 5;
            GroupMax = 7;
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
            WriteLine("Device Name: CHEMICAL INJECTION CONTROLLER V2");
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
                    if (TypeListed)
                    {
                        WriteLine("Controller Type: " + type);
                        WriteLine("Pump Type: 0");
                    }
                    WriteLine("MODBUS Slave ID: " + modbusId);
                    WriteLine("RS485 Baud Rate: " + baud);
                    WriteLine("RS485 UART Mode: " + uart.ToString("X2"));
                    return true;
                case "type":
                    if (value == null || !int.TryParse(value, out n) || n < 0 || n > 2)
                    {
                        return false;
                    }
                    type = n;
                    WriteLine("Controller Type: " + type.ToString("X"));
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
                case "countclr":
                    if (value != "1")
                    {
                        return false;
                    }
                    counter = 0;
                    WriteLine("Counter 1 Cleared to 0x00000000");
                    return true;
            }
            return false;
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
                case "CAL":
                    if (!calActive)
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
                    WriteLine("CIC 0 Calibration Aborted");
                    return true;
                case "LOG":
                    return LogCommand(t);
            }
            if (!cic.ContainsKey(what) || value == null)
            {
                return false;
            }
            if (what == "SCALE" || what == "CONTRHR")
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
            return what + "0 = " + cic[what];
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
            foreach (string name in new[] { "MODE", "MINLEVEL", "SCALE" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("CALCPOT0 = " + cic["POT"]);
            WriteLine("CALCPOI0 = " + cic["POI"]);
            foreach (string name in new[] { "POT", "POI", "UNITS", "PR", "DR", "AUTOVOL" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("CALCDQ0 = " + Number(DailyQuarts()));
            WriteLine("CALCPPM0 = " + cic["DR"]);
            WriteLine("AUTOCALINT0 = " + cic["AUTOCALINT"]);
            WriteLine("CALTIME0 = " + cic["CALTIME"]);
            WriteLine("LASTCAL0 = " + lastCal.ToString("yyyy-MM-dd HH:mm:ss"));
            foreach (string name in new[] { "CONTRHR", "SG", "OFFS", "TDIAM", "KFACTOR", "PRESS.SENSOR", "TEMP.SENSOR", "HIGHTEMP" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("PUMPCONST0 = " + Number(pumpConstant));
            WriteLine("PUMP0 = " + (pumpOn ? "ON" : "OFF"));
            WriteLine("VALVE0 = " + (valveClosed ? "CLOSED" : "OPEN"));
            WriteLine("TEMP0=72");
            WriteLine("AI0=" + Reading().ToString("X4"));
            WriteLine("ISENSE0=" + (pumpOn ? 0x0120 : 0).ToString("X4"));
            WriteLine("STATE0=0001");
            WriteLine("COUNTER0=" + counter.ToString("X8"));
            WriteLine("SCALED0=" + Bits(Scaled()));
            WriteLine("VOLUMETHIS0=" + Bits(volumeThis));
            WriteLine("VOLUMELAST0=" + Bits(volumeLast));
            WriteLine("DEPTH0=" + Bits(Scaled() / Value("SG")));
            foreach (string name in new[] { "FLC.MINCHANGE", "FLC.INTERVAL", "FLC.FAILCOUNT" })
            {
                WriteLine(name + "0 = " + cic[name]);
            }
            WriteLine("ERRORS0 = " + errors);
        }

        protected virtual void Checkin()
        {
            WriteLine("mode0=" + cic["MODE"]);
            WriteLine("Units0=" + cic["UNITS"]);
            WriteLine("Pr0=" + cic["PR"]);
            WriteLine("Dr0=" + cic["DR"]);
            WriteLine("Errors0=" + errors);
            WriteLine("calcPOT0=" + cic["POT"]);
            WriteLine("calcPOI0=" + cic["POI"]);
            WriteLine("POT0=" + cic["POT"]);
            WriteLine("POI0=" + cic["POI"]);
            WriteLine("LastCalHrs0=" + (int)Math.Min(65535, ((DateTime.Now + clockOffset) - lastCal).TotalHours));
            WriteLine("Temp0=72");
            WriteLine("ai0=" + Reading().ToString("X4"));
            WriteLine("isense0=" + (pumpOn ? 0x0120 : 0).ToString("X4"));
            WriteLine("state0=0001");
            WriteLine("counter0=" + counter.ToString("X8"));
            WriteLine("Da0=" + Bits(Value("AUTOVOL")));
            WriteLine("CalcDQ0=" + Bits(DailyQuarts()));
            WriteLine("CalcPPM0=" + cic["DR"]);
            WriteLine("scaled0=" + Bits(Scaled()));
            WriteLine("depth0=" + Bits(Scaled() / Value("SG")));
            WriteLine("volumeThis0=" + Bits(volumeThis));
            WriteLine("volumeLast0=" + Bits(volumeLast));
            WriteLine("Pump Constant (qt/hr) = " + Number(pumpConstant));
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

        protected static string Number(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        protected override string PowerShown(short power)
        {
            return power.ToString();
        }
    }
}
