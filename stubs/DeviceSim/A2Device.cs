// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// A2Device: the A2 two-channel sensor node (Device Name SENSOR2, SENSOR2 POT or SENSOR2 CATHODIC), as frmA2 talks to it.
// Every value written is kept and read back. The two loops read fixed input currents (A 12 mA, B 8 mA); the counter
// grows with time. Calibration: the reference applied at an input reads uncalibrated as 0.98 x ref + 0.1.

using System;
using System.Globalization;
using System.IO;

namespace DeviceSim
{
    internal class A2Device : Device
    {
        private const string InvalidOperand = "* invalid operand";

        private readonly string name;
        private int modbusId = 1;
        private string checkin = "1";
        private bool checkinSeconds;
        private int wait = 40;                                // sensor on time in 50 ms ticks; 65535 = always on
        private bool stateChange;
        private readonly bool[] latchOn = new bool[2];
        private readonly int[] latchTime = new int[2];
        private readonly int[] latchDelay = new int[2];
        private int debounce = 10;
        private bool programMode;
        private float shunt = 0.001f;
        private bool sensorOn;
        private readonly int[] scaleType = new int[2];        // 0 none, 4 4-20 mA, 1 1-5 V
        private readonly string[] scaleLow = { "0", "0" };
        private readonly string[] scaleHigh = { "0", "0" };
        private readonly float[,] alarm = new float[2, 2];    // [channel, 0 high / 1 low]; 0 = disabled
        private readonly decimal[] calLow = new decimal[2], calLowRaw = new decimal[2], calHigh = new decimal[2], calHighRaw = new decimal[2];
        private readonly decimal[] gain = { 1, 1 }, offset = new decimal[2], zero = new decimal[2];

        private readonly int[] loopuA = { 12000, 8000 };
        private double counter = 500;
        private DateTime counted = DateTime.UtcNow;

        public A2Device(Stream output, string name) : base(output)
        {
            this.name = name;
            ApVersion = "0.90";
            NodeAddress = "0x00A1B2C4";
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec A2 module r" + ApVersion;
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (t[0].ToLowerInvariant())
            {
                case "info":
                    WriteLine("Device Name: " + name);
                    WriteLine("AP Firmware: r" + ApVersion);
                    WriteLine("Radio Firmware: r" + RadioVersion);
                    return;
                case "program":
                    if (ProgramCommand(text, t))
                        return;
                    break;
                case "scale":
                    if (Scale(t))
                        return;
                    break;
                case "sensor":
                    if (SensorCommand(t))
                        return;
                    break;
                case "radio":
                    if (RadioCommand(t))
                        return;
                    break;
                case "checkin":
                    Checkin();
                    return;
                case "countclr":
                    counter = 0;
                    counted = DateTime.UtcNow;
                    WriteLine("HW Counter 1 Cleared to 0x00000000");
                    return;
                default:
                    WriteLine("* invalid command");
                    return;
            }
            WriteLine(InvalidOperand);
        }

        private bool ProgramCommand(string text, string[] t)
        {
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            string value = t.Length > 2 ? t[2].ToLowerInvariant() : null;
            int n;
            switch (what)
            {
                case "list":
                    WriteLine("current wait time is " + wait + " (50ms ticks)");
                    WriteLine("current node ID " + modbusId);
                    return true;
                case "wait":
                    if (value == null || !int.TryParse(value, out n) || n < 0 || n > 65535)
                        return false;
                    wait = n;
                    WriteLine("Wait time set to " + wait);
                    return true;
                case "id":
                    if (value == null || !int.TryParse(value, out n) || n < 1 || n > 240)
                        return false;
                    modbusId = n;
                    WriteLine("Modbus ID set to " + n);
                    return true;
                case "devname":
                    return DevnameCommand(text);
                case "checkin":
                    if (value != null)
                    {
                        bool seconds = value.EndsWith("s");
                        decimal v;
                        if (!decimal.TryParse(value.TrimEnd('s'), NumberStyles.Number, CultureInfo.InvariantCulture, out v) || v <= 0)
                            return false;
                        checkin = value.TrimEnd('s');
                        checkinSeconds = seconds;
                    }
                    WriteLine("Checkin Interval set to " + checkin + (checkinSeconds ? " seconds" : " minutes"));
                    return true;
                case "statechange":
                    if (value == "on" || value == "off")
                        stateChange = value == "on";
                    else if (value != null)
                        return false;
                    WriteLine("State Change Checkin " + (stateChange ? "ON" : "OFF"));
                    return true;
                case "statelatch":
                    // "program statelatch <ch> off" or "program statelatch <ch> <time> <delay>"
                    if (value != null)
                    {
                        int ch, time = 0, delay = 0;
                        if (!int.TryParse(value, out ch) || ch < 1 || ch > 2)
                            return false;
                        bool off = t.Length == 4 && t[3].ToLowerInvariant() == "off";
                        if (!off && (t.Length != 5 || !int.TryParse(t[3], out time) || !int.TryParse(t[4], out delay) || time < 0 || delay < 0))
                            return false;
                        latchOn[ch - 1] = !off;
                        latchTime[ch - 1] = time;
                        latchDelay[ch - 1] = delay;
                    }
                    for (int ch = 0; ch < 2; ch++)
                        WriteLine("State Change Latch " + (ch + 1) + ": " + (latchOn[ch] ? "time=" + latchTime[ch] + " delay=" + latchDelay[ch] : "OFF"));
                    return true;
                case "debounce":
                    // the firmware reports two inputs' debounce; the A2 has the first
                    if (value != null && !int.TryParse(value, out debounce))
                        return false;
                    WriteLine("Debounce: " + debounce + ",0");
                    return true;
                case "mode":
                    if (value == "on" || value == "off")
                        programMode = value == "on";
                    else if (value != null)
                        return false;
                    WriteLine("PROGRAM MODE " + (programMode ? "ON" : "OFF"));
                    return true;
                case "shunt":
                    if (value != null && !float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out shunt))
                        return false;
                    WriteLine("Shunt Resistance = " + shunt.ToString("0.00000", CultureInfo.InvariantCulture));
                    return true;
            }
            return false;
        }

        /// <summary>"scale" reads; "scale A|B,&lt;type&gt;,&lt;low&gt;,&lt;high&gt;" sets (type 0 none, 4 4-20 mA, 1 1-5 V)</summary>
        private bool Scale(string[] t)
        {
            if (t.Length > 1)
            {
                string[] v = t[1].Split(',');
                int type;
                float f;
                if (v.Length != 4 || (v[0] != "A" && v[0] != "B") || !int.TryParse(v[1], out type) || (type != 0 && type != 1 && type != 4) ||
                    !float.TryParse(v[2], NumberStyles.Float, CultureInfo.InvariantCulture, out f) || !float.TryParse(v[3], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                    return false;
                int ch = v[0] == "A" ? 0 : 1;
                scaleType[ch] = type;
                scaleLow[ch] = v[2];
                scaleHigh[ch] = v[3];
            }
            for (int ch = 0; ch < 2; ch++)
            {
                string loop = "SCALE LOOP " + "AB"[ch];
                WriteLine(scaleType[ch] == 0 ? loop + " None" : loop + " " + (scaleType[ch] == 4 ? "4-20mA" : "1-5V") + ": LOW = " + scaleLow[ch] + ", HIGH = " + scaleHigh[ch]);
            }
            return true;
        }

        private bool SensorCommand(string[] t)
        {
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            float f;
            switch (what)
            {
                case "on":
                case "off":
                    sensorOn = what == "on";
                    WriteLine(sensorOn ? "CHECKINS HAVE BEEN DISABLED" : "CHECKINS HAVE BEEN ENABLED");
                    return true;
                case "alarma":
                case "alarmb":
                    // "sensor alarmA|alarmB high|low [value]"
                    int ch = what == "alarma" ? 0 : 1;
                    string hl = t.Length > 2 ? t[2].ToLowerInvariant() : "";
                    if (hl != "high" && hl != "low")
                        return false;
                    if (t.Length > 3)
                    {
                        if (!float.TryParse(t[3], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                            return false;
                        alarm[ch, hl == "high" ? 0 : 1] = f;
                    }
                    WriteLine("Alarm" + "AB"[ch] + (hl == "high" ? " High = " : " Low = ") + alarm[ch, hl == "high" ? 0 : 1].ToString(CultureInfo.InvariantCulture));
                    return true;
                case "cal":
                    return Calibrate(t);
                case "zero":
                    return Zero(t);
            }
            return false;
        }

        private static int Channel(string s)
        {
            return s == "A" ? 0 : s == "B" ? 1 : -1;
        }

        /// <summary>"sensor cal low|high &lt;ch&gt; &lt;ref&gt;", "sensor cal show|reset &lt;ch&gt;"</summary>
        private bool Calibrate(string[] t)
        {
            string what = t.Length > 2 ? t[2].ToLowerInvariant() : "";
            int ch = t.Length > 3 ? Channel(t[3]) : -1;
            decimal reference = 0;
            if (ch < 0 || ((what == "low" || what == "high") && (t.Length != 5 || !decimal.TryParse(t[4], NumberStyles.Number, CultureInfo.InvariantCulture, out reference))))
                return false;
            string c = "CAL: " + t[3] + " ";
            decimal raw = 0.98m * reference + 0.1m;
            switch (what)
            {
                case "low":
                    calLow[ch] = reference;
                    calLowRaw[ch] = raw;
                    WriteLine(c + "CL=" + reference + " UL=" + raw);
                    return true;
                case "high":
                    calHigh[ch] = reference;
                    calHighRaw[ch] = raw;
                    WriteLine(c + "CH=" + reference + " UH=" + raw);
                    if (calHighRaw[ch] == calLowRaw[ch])
                    {
                        WriteLine(c + "ERROR");
                        return true;
                    }
                    gain[ch] = Math.Round((calHigh[ch] - calLow[ch]) / (calHighRaw[ch] - calLowRaw[ch]), 5);
                    offset[ch] = Math.Round(calLow[ch] - gain[ch] * calLowRaw[ch], 5);
                    break;
                case "reset":
                    gain[ch] = 1;
                    offset[ch] = 0;
                    break;
                case "show":
                    break;
                default:
                    return false;
            }
            WriteLine(c + "SCALE=" + gain[ch] + " OFFS=" + offset[ch]);
            return true;
        }

        /// <summary>"sensor zero [show|reset] &lt;ch&gt;": zeroing takes the present loop reading (mA) as the offset</summary>
        private bool Zero(string[] t)
        {
            string what = t.Length > 2 ? t[2].ToLowerInvariant() : "";
            int ch = Channel(t[t.Length - 1]);
            if (ch < 0 || t.Length > 4 || (t.Length == 4 && what != "show" && what != "reset"))
                return false;
            if (what == "reset")
                zero[ch] = 0;
            else if (t.Length == 3)
                zero[ch] = loopuA[ch] / 1000m;
            WriteLine("ZERO: " + "AB"[ch] + " OFFS=" + zero[ch]);
            return true;
        }

        // the scaled value of a loop: its reading over the scale's span, less the zero offset
        private string Scaled(int ch)
        {
            float low = float.Parse(scaleLow[ch], CultureInfo.InvariantCulture), high = float.Parse(scaleHigh[ch], CultureInfo.InvariantCulture);
            float fraction = scaleType[ch] == 4 ? (loopuA[ch] - 4000) / 16000f : (loopuA[ch] / 4f - 1000) / 4000f;
            float value = scaleType[ch] == 0 ? 0 : low + fraction * (high - low) - (float)zero[ch];
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        private void Checkin()
        {
            DateTime now = DateTime.UtcNow;
            counter += (now - counted).TotalSeconds * 2;
            counted = now;

            WriteLine("battery voltage = 0x0E42 (3650mV)");
            WriteLine("low batt = 0");
            for (int ch = 0; ch < 2; ch++)
            {
                string loop = "420 loop " + "AB"[ch];
                WriteLine(loop + " = 0x" + (loopuA[ch] / 5).ToString("X4"));
                WriteLine(loop + " current = " + loopuA[ch] + " uA");
                WriteLine(loop + " voltage = " + loopuA[ch] / 4 + " mV");
            }
            WriteLine("state1 = 0x01");
            WriteLine("counter1 = 0x" + ((uint)counter).ToString("X8"));
            WriteLine("freq1 = 0x0014");
            WriteLine("Cnt/Minute = 0x0078");
            WriteLine("scaled loop A = " + Scaled(0));
            WriteLine("scaled loop B = " + Scaled(1));
            for (int ch = 0; ch < 2; ch++)
            {
                float value = float.Parse(Scaled(ch), CultureInfo.InvariantCulture);
                WriteLine("alarm" + "AB"[ch] + "_HighIsSet = " + (alarm[ch, 0] != 0 && value > alarm[ch, 0] ? 1 : 0));
                WriteLine("alarm" + "AB"[ch] + "_LowIsSet = " + (alarm[ch, 1] != 0 && value < alarm[ch, 1] ? 1 : 0));
            }
            if (name == "SENSOR2 CATHODIC")
            {
                WriteLine("rectifier = 0x007D");
                WriteLine("shunt = 0x0019");
                WriteLine("rectifier_f = 12.5");
                WriteLine("shunt_f = 25.0");
                WriteLine("amps_f = " + (0.025f / shunt).ToString("0.###", CultureInfo.InvariantCulture));
            }
            WriteLine("instfreq1 = 0x0014");
        }
    }
}
