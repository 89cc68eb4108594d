// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// ChemInjDevice: the Chemical Injection Controller (Device Name CHEMICAL INJECTION CONTROLLER) with its two
// controllers and its OIL/GAS type, as frmChemInj talks to it. Every value written is kept and read back; a
// calibration finishes one second per run cycle after it starts; the reported values follow the settings.

using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace DeviceSim
{
    internal class ChemInjDevice : Device
    {
        private class Controller
        {
            public int Mode, ContrHr, ContrMin = 0, Pr, Dr, Units, ProdThresh, StayOn, AutoCalInt = 24, Pot = 5, Poi = 60, CalTime = 4;
            public float ScaleLow, ScaleHigh = 100, Sg = 1, Offs, TDiam = 0.305f, PumpConst;
            public DateTime LastCal = new DateTime(2014, 1, 1);   // not calibrated
            public bool Pump, ValveClosed, Aux;
            public Timer Calibration;
            public DateTime Started = DateTime.UtcNow;
        }

        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private readonly object writing = new object();
        private readonly Controller[] cic = { new Controller(), new Controller() };
        private int type;
        private int modbusId = 1;
        private string devname = "";
        private int baud = 9600;
        private int uart;
        private int checkin = 60;
        private short radioPower = 5;
        private int radioNetwork = 16;
        private int radioGroup;
        private TimeSpan clockOffset;

        public ChemInjDevice(Stream output) : base(output)
        {
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Chemical Injection module r" + ApVersion;
        }

        protected override void Handle(string text)
        {
            lock (writing)
            {
                string[] t = text.Trim().ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string value = t.Length > 2 ? t[2] : null;
                int n;
                switch (t[0] + (t.Length > 1 ? " " + t[1] : ""))
                {
                    case "info":
                        WriteLine("Device Name: CHEMICAL INJECTION CONTROLLER");
                        WriteLine("AP Firmware: r" + ApVersion);
                        WriteLine("Radio Firmware: r" + RadioVersion);
                        return;
                    case "program list":
                        WriteLine("Controller Type: " + type);
                        WriteLine("MODBUS Slave ID: " + modbusId);
                        WriteLine("RS485 Baud Rate: " + baud);
                        WriteLine("RS485 UART Mode: " + uart.ToString("X2"));
                        return;
                    case "program id":
                        if (int.TryParse(value, out n) && n >= 1 && n <= 240)
                        {
                            modbusId = n;
                            WriteLine("MODBUS Slave ID: " + modbusId);
                            return;
                        }
                        break;
                    case "program devname":
                        // "program devname" reads; "program devname <name>" sets; "program devname  " clears
                        string rest = text.TrimStart().Substring("program devname".Length);
                        if (rest.Trim().Contains(" ") || rest.Trim().Length > 10)
                        {
                            break;
                        }
                        devname = rest.Length > 0 ? rest.Trim() : devname;
                        WriteLine(("DEVICE NAME set to " + devname).Trim());
                        return;
                    case "program baud":
                        if (int.TryParse(value, out n))
                        {
                            baud = n;
                            WriteLine("RS485 Baud Rate: " + baud);
                            return;
                        }
                        break;
                    case "program uart":
                        if (int.TryParse(value, NumberStyles.HexNumber, Inv, out n))
                        {
                            uart = n;
                            WriteLine("RS485 UART Mode: " + uart.ToString("X2"));
                            return;
                        }
                        break;
                    case "program type":
                        if (value == "0" || value == "1")
                        {
                            type = int.Parse(value);
                            WriteLine("Controller Type: " + type);
                            return;
                        }
                        break;
                    case "program checkin":
                        if (value != null && int.TryParse(value, out n) && n >= 5 && n <= 7200)
                        {
                            checkin = n;
                        }
                        else if (value != null)
                        {
                            break;
                        }
                        WriteLine("Checkin Interval set to " + checkin + " seconds");
                        return;
                    case "radio":
                        WriteLine("RSSI=-55");
                        WriteLine("CONNECTED");
                        return;
                    case "radio show":
                        WriteLine("Radio group select " + radioGroup);
                        WriteLine("radio_power = " + (ushort)radioPower);
                        WriteLine("node_address = 1234");
                        WriteLine("corporate ID = 0");
                        WriteLine("network = " + radioNetwork);
                        WriteLine("uart1_baud = 115200");
                        return;
                    case "radio power":
                        if (short.TryParse(value, out radioPower))
                        {
                            WriteLine("----power = " + radioPower);
                            return;
                        }
                        break;
                    case "radio network":
                        if (int.TryParse(value, out n) && n >= 16 && n <= 23)
                        {
                            radioNetwork = n;
                            WriteLine("----network group = " + radioNetwork + " " + radioGroup);
                            return;
                        }
                        break;
                    case "radio group":
                        if (int.TryParse(value, out n) && n >= 0 && n <= 7)
                        {
                            radioGroup = n;
                            WriteLine("----network group = " + radioNetwork + " " + radioGroup);
                            return;
                        }
                        break;
                    case "radio cal":
                        WriteLine("key         = 0x2001");
                        return;
                    case "clock":
                        WriteLine("Current Time: " + (DateTime.Now + clockOffset).ToString("MM/dd/yyyy HH:mm:ss", Inv));
                        return;
                    case "clock set":
                        int[] v = new int[7];
                        if (t.Length == 9 && ParseAll(t, 2, v))
                        {
                            clockOffset = new DateTime(2000 + v[3], v[1], v[2], v[4], v[5], v[6]) - DateTime.Now;
                            WriteLine("Current Time: " + (DateTime.Now + clockOffset).ToString("MM/dd/yyyy HH:mm:ss", Inv));
                            return;
                        }
                        break;
                    case "checkin":
                        Checkin();
                        return;
                    default:
                        if (t[0] == "cic" && t.Length >= 3 && (t[1] == "0" || t[1] == "1") && Cic(int.Parse(t[1]), t))
                        {
                            return;
                        }
                        break;
                }
                WriteLine("* invalid operand");
            }
        }

        private static bool ParseAll(string[] t, int from, int[] v)
        {
            for (int i = 0; i < v.Length; i++)
            {
                if (!int.TryParse(t[from + i], out v[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private bool Cic(int n, string[] t)
        {
            Controller c = cic[n];
            string value = t.Length > 3 ? t[3] : null;
            int i;
            float f;
            switch (t[2])
            {
                case "show":
                    Show(n);
                    return true;
                case "mode":
                    if (!int.TryParse(value, out i) || i < 0 || i > 3) return false;
                    c.Mode = i;
                    WriteLine("MODE" + n + " = " + c.Mode);
                    return true;
                case "contrhr":
                    string[] hm = (value ?? "").Split(':');
                    int m;
                    if (hm.Length != 2 || !int.TryParse(hm[0], out i) || !int.TryParse(hm[1], out m) || i > 23 || m > 59) return false;
                    c.ContrHr = i;
                    c.ContrMin = m;
                    WriteLine("CONTRHR" + n + " = " + c.ContrHr + ":" + c.ContrMin);
                    return true;
                case "scale":
                    float high;
                    if (t.Length != 5 || !float.TryParse(t[3], NumberStyles.Float, Inv, out f) || !float.TryParse(t[4], NumberStyles.Float, Inv, out high)) return false;
                    c.ScaleLow = f;
                    c.ScaleHigh = high;
                    WriteLine("SCALE" + n + " = " + F(c.ScaleLow) + " - " + F(c.ScaleHigh));
                    return true;
                case "sg": return SetFloat(ref c.Sg, value, "SG", n);
                case "offs": return SetFloat(ref c.Offs, value, "OFFS", n);
                case "tdiam": return SetFloat(ref c.TDiam, value, "TDIAM", n);
                case "pr": return SetInt(ref c.Pr, value, "PR", n);
                case "dr": return SetInt(ref c.Dr, value, "DR", n);
                case "units": return SetInt(ref c.Units, value, "UNITS", n);
                case "prodthresh": return SetInt(ref c.ProdThresh, value, "PRODTHRESH", n);
                case "stayon": return SetInt(ref c.StayOn, value, "STAYON", n);
                case "autocalint": return SetInt(ref c.AutoCalInt, value, "AUTOCALINT", n);
                case "pot": return SetInt(ref c.Pot, value, "POT", n);
                case "poi": return SetInt(ref c.Poi, value, "POI", n);
                case "caltime": return SetInt(ref c.CalTime, value, "CALTIME", n);
                case "pump":
                case "valve":
                case "aux":
                    if (value != "0" && value != "1") return false;
                    if (t[2] == "pump") c.Pump = value == "1";
                    else if (t[2] == "valve") c.ValveClosed = value == "1";
                    else c.Aux = value == "1";
                    WriteLine(Relay(n, t[2]));
                    return true;
                case "cal":
                    if (c.Calibration != null) return false;
                    WriteLine("CIC " + n + " Calibration Started");
                    c.Calibration = new Timer(state => FinishCalibration(n), null, c.CalTime * 1000, Timeout.Infinite);
                    return true;
                case "calabort":
                    if (c.Calibration == null) return false;
                    c.Calibration.Dispose();
                    c.Calibration = null;
                    WriteLine("CIC " + n + " Calibration Aborted");
                    return true;
            }
            return false;
        }

        // the pump has moved 2" of fluid in the sight tube in the calibration run: quarts per hour of pumping
        private void FinishCalibration(int n)
        {
            lock (writing)
            {
                Controller c = cic[n];
                if (c.Calibration == null) return;
                c.Calibration.Dispose();
                c.Calibration = null;
                c.PumpConst = (float)(Math.PI * c.TDiam * c.TDiam / 4 * 2 / 57.75 * 3600 / c.CalTime);
                c.LastCal = DateTime.Now + clockOffset;
                WriteLine("CIC " + n + " Calibration Successful: Pump Constant = " + c.PumpConst.ToString("0.000000", Inv));
            }
        }

        private string Relay(int n, string which)
        {
            Controller c = cic[n];
            switch (which)
            {
                case "pump": return "CIC " + n + " PUMP " + (c.Pump ? "ON" : "OFF");
                case "valve": return "CIC " + n + " VALVE " + (c.ValveClosed ? "CLOSED" : "OPEN");
                default: return "CIC " + n + " AUX " + (c.Aux ? "ON" : "OFF");
            }
        }

        private bool SetInt(ref int field, string value, string key, int n)
        {
            int i;
            if (!int.TryParse(value, out i) || i < 0 || i > 65535) return false;
            field = i;
            WriteLine(key + n + " = " + field);
            return true;
        }

        private bool SetFloat(ref float field, string value, string key, int n)
        {
            float f;
            if (!float.TryParse(value, NumberStyles.Float, Inv, out f)) return false;
            field = f;
            WriteLine(key + n + " = " + F(field));
            return true;
        }

        private static string F(float f)
        {
            return f.ToString("0.000", Inv);
        }

        private void Show(int n)
        {
            Controller c = cic[n];
            WriteLine("MODE" + n + " = " + c.Mode);
            WriteLine("CONTRHR" + n + " = " + c.ContrHr + ":" + c.ContrMin);
            WriteLine("SCALE" + n + " = " + F(c.ScaleLow) + " - " + F(c.ScaleHigh));
            WriteLine("SG" + n + " = " + F(c.Sg));
            WriteLine("OFFS" + n + " = " + F(c.Offs));
            WriteLine("PR" + n + " = " + c.Pr);
            WriteLine("DR" + n + " = " + c.Dr);
            WriteLine("UNITS" + n + " = " + c.Units);
            WriteLine("PRODTHRESH" + n + " = " + c.ProdThresh);
            WriteLine("STAYON" + n + " = " + c.StayOn);
            WriteLine("AUTOCALINT" + n + " = " + c.AutoCalInt);
            WriteLine("POT" + n + " = " + c.Pot);
            WriteLine("POI" + n + " = " + c.Poi);
            WriteLine("CALCPOT" + n + " = " + c.Pot * 10);
            WriteLine("CALCPOI" + n + " = " + c.Poi * 10);
            WriteLine("CALTIME" + n + " = " + c.CalTime);
            WriteLine("TDIAM" + n + " = " + F(c.TDiam));
            WriteLine("LASTCAL" + n + " = " + c.LastCal.ToString("MM/dd/yyyy HH:mm:ss", Inv));
            WriteLine("PUMPCONST" + n + " = " + c.PumpConst.ToString("0.000000", Inv));
            WriteLine("PUMP" + n + " = " + (c.Pump ? "ON" : "OFF"));
            WriteLine("VALVE" + n + " = " + (c.ValveClosed ? "CLOSED" : "OPEN"));
            WriteLine("AUX" + n + " = " + (c.Aux ? "ON" : "OFF"));
            WriteLine("ERRORS" + n + " = " + Errors(c));
        }

        private static int Errors(Controller c)
        {
            return c.PumpConst == 0 ? 0x0200 : 0;   // pump not calibrated
        }

        // the reported values of both controllers: a level sensor reading 1000-5000 mV over the scale range,
        // and the quarts pumped at the pump constant since the controller started
        private void Checkin()
        {
            for (int n = 0; n < cic.Length; n++)
            {
                Controller c = cic[n];
                int mV = 3000 + 500 * n;
                float scaled = c.ScaleLow + (c.ScaleHigh - c.ScaleLow) * (mV - 1000) / 4000f;
                float depth = scaled / c.Sg + c.Offs;
                float pumped = c.PumpConst * (float)(DateTime.UtcNow - c.Started).TotalHours * c.Pot / Math.Max(c.Poi, 1);
                WriteLine("mode" + n + "=" + c.Mode);
                WriteLine("Pr" + n + "=" + c.Pr);
                WriteLine("Dr" + n + "=" + c.Dr);
                WriteLine("Errors" + n + "=" + Errors(c));
                WriteLine("calcPOT" + n + "=" + c.Pot * 10);
                WriteLine("calcPOI" + n + "=" + c.Poi * 10);
                WriteLine("POT" + n + "=" + c.Pot);
                WriteLine("POI" + n + "=" + c.Poi);
                WriteLine("LastCalHrs" + n + "=" + (c.PumpConst == 0 ? 0 : (int)(DateTime.Now + clockOffset - c.LastCal).TotalHours));
                WriteLine("Temp" + n + "=" + 25);
                WriteLine("ai" + n + "=" + mV.ToString("X4") + "mV");
                WriteLine("depth" + n + "=" + Bits(depth));
                WriteLine("scaled" + n + "=" + Bits(scaled));
                WriteLine("volume" + n + "=" + Bits(depth * c.TDiam * c.TDiam * 0.0034f));
                WriteLine("volumeThis" + n + "=" + Bits(pumped));
                WriteLine("volumeLast" + n + "=" + Bits(0));
            }
            WriteLine("Supply battery voltage (12000mV)");
        }
    }
}
