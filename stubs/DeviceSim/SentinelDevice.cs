// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// SentinelDevice: the Sentinel sensor node, as frmSentinel talks to it, of one type chosen by an argument:
// analog (4-20 mA), analog15v (1-5 V), hart, digital or turbine. Every value written is kept and read back;
// the sensor signal ramps with time and the counters and the volume grow with time.

using System;
using System.IO;

namespace DeviceSim
{
    internal class SentinelDevice : Device
    {
        private const string InvalidOperand = "* invalid operand";

        private readonly string type;
        private int modbusId = 1;
        private int waitTime = 40;               // sensor on-time in 1/20 s; 65535 = always on
        private int checkin = 60;                // seconds
        private string sensorMode = "HIGH";
        private int scaleType;                   // 0 none, 4 4-20mA, 1 1-5V
        private float scaleLow, scaleHigh;
        private float alarmHigh, alarmLow;       // 0 = disabled
        private int alarmSource, alarmInterval;
        private bool monitorOn;
        private int monitorDuration, monitorIndex;
        private float monitorThreshold;
        private bool stateChange;
        private readonly bool[] latchOn = new bool[2];
        private readonly int[] latchHigh = new int[2];
        private readonly int[] latchHold = new int[2];
        private readonly int[] debounce = { 10, 10 };
        private float kFactor = 1;
        private float specGravity = 1;
        private bool programMode, sensorOn;
        private int calCountsLow, calCountsHigh;
        private double calScale = 1, calOffset;
        private double zeroOffset;
        private int deadband;

        private readonly double[] counter = { 1200, 340 };
        private double volume = 1000.25;
        private DateTime counted = DateTime.UtcNow;

        public SentinelDevice(Stream output, string type) : base(output)
        {
            this.type = type;
            RadioMode = 3;
            RadioPower = 20;
            StatsSettings = "Radio Stats Settings: ";
            NetworkMax = 23;
        }

        public static bool IsType(string type)
        {
            return Array.IndexOf(new[] { "analog", "analog15v", "hart", "digital", "turbine" }, type) >= 0;
        }

        private bool Analog { get { return type == "analog" || type == "analog15v"; } }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Sentinel module r" + ApVersion;
        }

        // the sensor's raw counts: a ramp over 16 s, as if the signal moved
        private int Counts()
        {
            return 800 + (int)(DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond % 16000) / 5;
        }

        // the calibrated loop signal (uA or mV), scaled to the scale's range when one is set, less the zero
        private double Scaled(int counts)
        {
            double signal = calScale * counts * (type == "analog" ? 5 : 1) + calOffset;
            double low = type == "analog" ? 4000 : 1000, span = type == "analog" ? 16000 : 4000;
            double scaled = scaleType == 0 ? signal : scaleLow + (signal - low) / span * (scaleHigh - scaleLow);
            return Math.Round(scaled - zeroOffset, 3);
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            string value = t.Length > 2 ? t[2] : null;
            switch (t[0].ToLowerInvariant())
            {
                case "info":
                    WriteLine("Vendor: Fenletec");
                    WriteLine("Device Name: SENTINEL " + (type == "analog" ? "ANALOG CURRENT" : type == "analog15v" ? "ANALOG VOLTAGE" : type.ToUpperInvariant()));
                    WriteLine("AP Firmware: r" + ApVersion);
                    WriteLine("Radio Firmware: r" + RadioVersion);
                    return;
                case "program":
                    if (ProgramCommand(text, t, what, value))
                        return;
                    break;
                case "radio":
                    if (RadioCommand(t) || RadioModeCommand(what, value))
                        return;
                    break;
                case "sensor":
                    if (SensorCommand(t, what, value))
                        return;
                    break;
                case "scale":
                    if (t.Length > 1)
                    {
                        string[] s = t[1].Split(',');
                        if (s.Length != 4 || !int.TryParse(s[1], out scaleType) || !float.TryParse(s[2], out scaleLow) || !float.TryParse(s[3], out scaleHigh))
                            break;
                    }
                    WriteLine(scaleType == 0 ? "Scale LOOP A None" : "Scale LOOP A " + (scaleType == 4 ? "4-20mA" : "1-5V") + ": low = " + scaleLow + ", high = " + scaleHigh);
                    return;
                case "monitor":
                    if (what == "off")
                        monitorOn = false;
                    else if (t.Length == 4 && int.TryParse(t[1], out monitorDuration) && int.TryParse(t[2], out monitorIndex) && float.TryParse(t[3], out monitorThreshold))
                        monitorOn = true;
                    else if (t.Length > 1)
                        break;
                    WriteLine(monitorOn ? "Monitor " + monitorDuration + " " + monitorIndex + " " + monitorThreshold : "Monitor OFF");
                    return;
                case "hart":
                    if (type != "hart")
                        break;
                    if (what == "alarmsource" && (value == null || int.TryParse(value, out alarmSource)))
                    {
                        WriteLine("Alarm Source = " + alarmSource);
                        return;
                    }
                    if (what == "show")
                    {
                        HartShow();
                        return;
                    }
                    break;
                case "checkin":
                    Checkin();
                    return;
                case "countclr":
                    Count();
                    if (type == "turbine" && t.Length == 1)
                    {
                        volume = 0;
                        WriteLine("HW Counter 1 Cleared to 0x00000000");
                        return;
                    }
                    int n;
                    if (type == "digital" && t.Length == 2 && int.TryParse(t[1], out n) && (n == 1 || n == 2))
                    {
                        counter[n - 1] = 0;
                        WriteLine("HW Counter " + n + " Cleared to 0x00000000");
                        return;
                    }
                    break;
                default:
                    WriteLine("* invalid command");
                    return;
            }
            WriteLine(InvalidOperand);
        }

        private bool ProgramCommand(string text, string[] t, string what, string value)
        {
            int n;
            float f;
            switch (what)
            {
                case "list":
                    WriteLine("current wait time is " + waitTime + " 1/20 seconds");
                    WriteLine("current node ID " + modbusId);
                    return true;
                case "id":
                    if (value == null || !int.TryParse(value, out n) || n < 1 || n > 240)
                        return false;
                    modbusId = n;
                    WriteLine("Modbus ID set to " + n);
                    return true;
                case "devname":
                    return DevnameCommand(text);
                case "wait":
                    if (value == null || !int.TryParse(value, out n) || n < 0 || (n > 2400 && n != 65535))
                        return false;
                    waitTime = n;
                    WriteLine("Wait time set to " + n);
                    return true;
                case "checkin":
                    if (value != null && (!int.TryParse(value, out n) || n < 5 || n > 7200))
                        return false;
                    if (value != null)
                        checkin = int.Parse(value);
                    WriteLine("Checkin Interval set to " + checkin + " seconds");
                    return true;
                case "statechange":
                    if (type != "digital" || (value != null && value.ToLowerInvariant() != "on" && value.ToLowerInvariant() != "off"))
                        return false;
                    if (value != null)
                        stateChange = value.ToLowerInvariant() == "on";
                    WriteLine("State Change Checkin " + (stateChange ? "ON" : "OFF"));
                    return true;
                case "statelatch":
                    // "program statelatch ch off" or "program statelatch ch <0|1> <hold>"
                    if (type != "digital")
                        return false;
                    if (value != null)
                    {
                        int ch, high = 0, hold = 0;
                        bool off = t.Length == 4 && t[3].ToLowerInvariant() == "off";
                        if (!int.TryParse(value, out ch) || ch < 1 || ch > 2 ||
                            (!off && (t.Length != 5 || !int.TryParse(t[3], out high) || !int.TryParse(t[4], out hold) || hold < 0)))
                            return false;
                        latchOn[ch - 1] = !off;
                        latchHigh[ch - 1] = high;
                        latchHold[ch - 1] = hold;
                    }
                    for (int ch = 0; ch < 2; ch++)
                        WriteLine("State Change Latch " + (ch + 1) + ": " + (latchOn[ch] ? "a=" + latchHigh[ch] + " b=" + latchHold[ch] : "OFF"));
                    return true;
                case "debounce":
                    if (type != "digital")
                        return false;
                    if (value != null)
                    {
                        string[] d = value.Split(',');
                        ushort d1, d2;
                        if (d.Length != 2 || !ushort.TryParse(d[0], out d1) || !ushort.TryParse(d[1], out d2))
                            return false;
                        debounce[0] = d1;
                        debounce[1] = d2;
                    }
                    WriteLine("Debounce: " + debounce[0] + "," + debounce[1]);
                    return true;
                case "kfactor":
                    if (type != "turbine" || (value != null && !float.TryParse(value, out kFactor)))
                        return false;
                    WriteLine("K Factor = " + kFactor.ToString("0.000"));
                    return true;
                case "specgrav":
                    if (!Analog || (value != null && (!float.TryParse(value, out f) || f < 0.1f || f > 2.0f)))
                        return false;
                    if (value != null)
                        specGravity = float.Parse(value);
                    WriteLine("Specific Gravity = " + specGravity.ToString("0.000"));
                    return true;
                case "alarminterval":
                    if (type != "hart" || (value != null && (!int.TryParse(value, out n) || (n != 0 && n != 5 && n != 15))))
                        return false;
                    if (value != null)
                        alarmInterval = int.Parse(value);
                    WriteLine("Alarm Interval = " + alarmInterval);
                    return true;
                case "mode":
                    if (value == "on" || value == "off")
                        programMode = value == "on";
                    else if (value != null)
                        return false;
                    WriteLine("PROGRAM MODE " + (programMode ? "ON" : "OFF"));
                    return true;
            }
            return false;
        }

        // "radio mode 0|3" (RadioCommand answers the rest); false on another command or a bad operand
        private bool RadioModeCommand(string what, string value)
        {
            int n;
            if (what != "mode" || value == null || !int.TryParse(value, out n) || (n != 0 && n != 3))
                return false;
            RadioMode = n;
            WriteLine("----mode = " + n);
            return true;
        }

        private bool SensorCommand(string[] t, string what, string value)
        {
            float f;
            int n;
            switch (what)
            {
                case "mode":
                    if (value != null && value.ToUpperInvariant() != "HIGH" && value.ToUpperInvariant() != "LOW")
                        return false;
                    if (value != null)
                        sensorMode = value.ToUpperInvariant();
                    WriteLine("Sensor Mode: " + sensorMode);
                    return true;
                case "alarm1":
                case "alarm2":
                    if (value != null && !float.TryParse(value, out f))
                        return false;
                    if (value != null)
                    {
                        if (what == "alarm1")
                            alarmHigh = float.Parse(value);
                        else
                            alarmLow = float.Parse(value);
                    }
                    float alarm = what == "alarm1" ? alarmHigh : alarmLow;
                    string name = type == "hart" ? (what == "alarm1" ? "Alarm1: " : "Alarm2: ") : (what == "alarm1" ? "AlarmHigh: " : "AlarmLow: ");
                    WriteLine(name + (alarm == 0 ? "Disabled" : alarm.ToString()));
                    return true;
                case "on":
                case "off":
                    sensorOn = what == "on";
                    WriteLine(sensorOn ? "CHECKINS HAVE BEEN DISABLED" : "CHECKINS HAVE BEEN ENABLED");
                    return true;
                case "cal":
                    if (!Analog)
                        return false;
                    string step = value == null ? "" : value.ToLowerInvariant();
                    if (step == "low")
                    {
                        calCountsLow = Counts();
                        WriteLine("CAL: LOW CL=" + calCountsLow + " UL=" + calCountsLow * 5);
                        return true;
                    }
                    if (step == "high")
                    {
                        calCountsHigh = Counts();
                        if (calCountsHigh == calCountsLow)
                        {
                            WriteLine("CAL: ERROR");
                            return true;
                        }
                        calScale = Math.Round(16000.0 / ((calCountsHigh - calCountsLow) * 5), 4);
                        calOffset = Math.Round(4000 - calScale * calCountsLow * 5, 3);
                    }
                    else if (step == "reset")
                    {
                        calScale = 1;
                        calOffset = 0;
                    }
                    else if (step != "show")
                        return false;
                    WriteLine("CAL: HIGH CH=" + calCountsHigh + " UH=" + calCountsHigh * 5);
                    WriteLine("CAL: " + step.ToUpperInvariant() + " SCALE=" + calScale + " OFFS=" + calOffset);
                    return true;
                case "zero":
                    if (!Analog)
                        return false;
                    if (value == null)
                        zeroOffset = Scaled(Counts()) + zeroOffset;
                    else if (value.ToLowerInvariant() == "reset")
                        zeroOffset = 0;
                    else if (value.ToLowerInvariant() != "show")
                        return false;
                    WriteLine("ZERO: " + (value ?? "SET").ToUpperInvariant() + " OFFS=" + zeroOffset);
                    return true;
                case "deadband":
                    if (!Analog || (value != null && !int.TryParse(value, out n)))
                        return false;
                    if (value != null)
                        deadband = int.Parse(value);
                    WriteLine("Deadband: " + deadband);
                    return true;
            }
            return false;
        }

        private void Count()
        {
            double seconds = (DateTime.UtcNow - counted).TotalSeconds;
            counted = DateTime.UtcNow;
            counter[0] += 5 * seconds;
            counter[1] += 2 * seconds;
            volume += 0.01 * seconds;
        }

        private void Checkin()
        {
            Count();
            if (Analog)
            {
                int counts = Counts();
                WriteLine("420 loop A raw " + counts.ToString("X4"));
                WriteLine(type == "analog" ? "420 loop A current " + counts * 5 + " uA" : "420 loop A voltage " + counts + " mV");
                if (type == "analog15v")
                    WriteLine("Seq. Num.  = 17");
                WriteLine("scaled loop A " + Scaled(counts));
                WriteLine("alarmHighIsSet " + (alarmHigh != 0 && counts * 5 > alarmHigh ? 1 : 0));
                WriteLine("alarmLowIsSet " + (alarmLow != 0 && counts * 5 < alarmLow ? 1 : 0));
                WriteLine("low batt 0");
                WriteLine("battery voltage (3600mV)");
                WriteLine("alarm high threshold " + alarmHigh);
                WriteLine("alarm low threshold " + alarmLow);
            }
            else if (type == "hart")
            {
                WriteLine("low batt 0");
                WriteLine("battery voltage (3600mV)");
            }
            else if (type == "digital")
            {
                for (int ch = 1; ch <= 2; ch++)
                {
                    WriteLine("counter" + ch + " " + ((uint)counter[ch - 1]).ToString("X"));
                    WriteLine("state" + ch + " 1");
                    WriteLine("freq" + ch + " " + (ch == 1 ? 5 : 2).ToString("X"));
                    WriteLine("instfreq" + ch + " " + (ch == 1 ? 5 : 2).ToString("X"));
                    if (ch == 1)
                        WriteLine("Cnt/Minute1 " + 300.ToString("X"));
                }
                WriteLine("low batt 0");
                WriteLine("battery voltage (3600mV)");
                WriteLine("Cnt/Minute2 " + 120.ToString("X"));
            }
            else
            {
                WriteLine("volumeI " + ((int)volume).ToString("X"));
                WriteLine("volumeF " + Math.Round(volume - (int)volume, 3));
                WriteLine("flow1 36");
                WriteLine("low batt 0");
                WriteLine("battery voltage (3600mV)");
                WriteLine("K factor " + kFactor.ToString("0.000"));
            }
        }

        private void HartShow()
        {
            int counts = Counts();
            WriteLine("HART DEVICE 0 x:38 x:5 x:123456");
            WriteLine("PV= " + Math.Round(counts / 100.0, 2) + " x=32");
            WriteLine("SV= 21.5 x=32");
            WriteLine("TV= 0 x=250");
            WriteLine("QV= 0 x=250");
            WriteLine("Alarm High Alert = " + (alarmHigh != 0 && counts / 100.0 > alarmHigh ? 1 : 0));
            WriteLine("Alarm Low Alert = " + (alarmLow != 0 && counts / 100.0 < alarmLow ? 1 : 0));
            WriteLine("Alarm Interval = " + alarmInterval);
            WriteLine("Alarm Source = " + alarmSource);
        }
    }
}
