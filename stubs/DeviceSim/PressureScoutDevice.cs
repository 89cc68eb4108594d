// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// PressureScoutDevice: the Pressure Scout wireless pressure sensor ("SENTINEL MINI"), as frmPressureScout talks
// to it. Every value written is kept and read back; the pressure ramps with time over the sensor's span.

using System;
using System.IO;

namespace DeviceSim
{
    /// <summary>
    /// Answers text commands the way the forms expect the pressure sensor to, with no hardware
    /// attached. Handle splits each line into words and dispatches on the first word. Sub-handlers
    /// such as Sensor return false to send the reply "* invalid operand", while an unknown first
    /// word gets "* invalid command". Settings live in fields and are echoed back when queried or
    /// set. Psi derives every reading from the wall clock: a ramp from 0 to the 100 PSI span every
    /// 20 seconds, times calScale, plus calOffset, minus zeroOffset. For example, 5 s into the
    /// cycle with the defaults it reads 25. "sensor cal low" and "sensor cal high" turn readings
    /// into a scale and offset that map them onto 0 and the span, "sensor zero" folds the current
    /// reading into zeroOffset, and "checkin" prints a report built from that reading.
    /// </summary>
    internal class PressureScoutDevice : Device
    {
        private const int Span = 100;                // the sensor's span, PSI
        private int modbusId = 1;
        private int checkin = 60, samples = 1;       // "program checkin" seconds, samples per checkin
        private bool scaled;
        private float scaleLow, scaleHigh, scaleOffset;
        private float alarmHigh, alarmLow;           // 0 = disabled
        private float specGravity = 1;
        private int calLow = 0, calHigh = 100;
        private double calScale = 1, calOffset, zeroOffset;
        private int deadband;

        public PressureScoutDevice(Stream output) : base(output)
        {
            NodeAddress = "0x00A1B2C4";
            RadioMode = 3;
            NetworkMax = 23;
            StatsSettings = "STATS: Radio Stats Settings: ";
            ApVersion = "0.90";
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Pressure Scout module r" + ApVersion;
        }

        // the pressure, PSI: a ramp over the span every 20 s, calibrated and less the zero
        private double Psi()
        {
            double raw = (DateTime.UtcNow.Ticks / TimeSpan.TicksPerMillisecond % 20000) / 20000.0 * Span;
            return Math.Round(calScale * raw + calOffset - zeroOffset, 2);
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            string value = t.Length > 2 ? t[2] : null;
            int n;
            float f;
            switch (t[0].ToLowerInvariant())
            {
                case "info":
                    WriteLine("Vendor: Fenletec");
                    WriteLine("Device Name: SENTINEL MINI");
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
                        case "samplecount":
                            if (value != null && (!int.TryParse(value, out n) || n < 1 || n > 720))
                                break;
                            if (value != null)
                                samples = int.Parse(value);
                            WriteLine("Samples / Checkin = " + samples);
                            return;
                        case "checkin":
                            if (value != null && (!int.TryParse(value, out n) || n < 5 || n > 7200))
                                break;
                            if (value != null)
                                checkin = int.Parse(value);
                            WriteLine("Checkin Interval set to " + checkin + " seconds");
                            return;
                        case "specgrav":
                            if (value != null && (!float.TryParse(value, out f) || f < 0.1f || f > 2.0f))
                                break;
                            if (value != null)
                                specGravity = float.Parse(value);
                            WriteLine("Specific Gravity = " + specGravity.ToString("0.000"));
                            return;
                    }
                    break;
                case "radio":
                    if (RadioCommand(t))
                        return;
                    break;
                case "scale":
                    // "scale" reads; "scale none" or "scale <low> <high> <offset>" sets
                    if (what == "none")
                        scaled = false;
                    else if (t.Length == 4 && float.TryParse(t[1], out scaleLow) && float.TryParse(t[2], out scaleHigh) && float.TryParse(t[3], out scaleOffset))
                        scaled = true;
                    else if (t.Length > 1)
                        break;
                    WriteLine(scaled ? "Scale A2 low " + scaleLow + ", high " + scaleHigh + ", offset " + scaleOffset : "Scale A2 = None");
                    return;
                case "sensor":
                    if (Sensor(what, value))
                        return;
                    break;
                case "checkin":
                    double psi = Psi();
                    double scaledValue = scaled ? scaleLow + psi / Span * (scaleHigh - scaleLow) + scaleOffset : psi;
                    WriteLine("Using Modbus ID = " + modbusId);
                    WriteLine("sensor mV = " + (int)(500 + psi * 40) + " mV");
                    WriteLine("PSI int = " + (int)psi);
                    WriteLine("PSI x100 int = " + (int)(psi * 100));
                    WriteLine("alarm1 = " + (alarmHigh != 0 && psi > alarmHigh ? 1 : 0));
                    WriteLine("alarm2 = " + (alarmLow != 0 && psi < alarmLow ? 1 : 0));
                    WriteLine("low batt = 0");
                    WriteLine("sensor span = " + Span);
                    WriteLine("error status = 0");
                    WriteLine("PSI float = " + psi);
                    WriteLine("scaled 2f = " + Math.Round(scaledValue, 2));
                    WriteLine("alarm threshold high = " + alarmHigh);
                    WriteLine("battery = 3600mV");
                    WriteLine("alarm threshold low = " + alarmLow);
                    return;
                default:
                    WriteLine("* invalid command");
                    return;
            }
            WriteLine("* invalid operand");
        }

        private bool Sensor(string what, string value)
        {
            float f;
            int n;
            switch (what)
            {
                case "alarm1":
                case "alarm2":
                    if (value != null && !float.TryParse(value, out f))
                        return false;
                    if (value != null && what == "alarm1")
                        alarmHigh = float.Parse(value);
                    else if (value != null)
                        alarmLow = float.Parse(value);
                    float alarm = what == "alarm1" ? alarmHigh : alarmLow;
                    WriteLine((what == "alarm1" ? "Alarm1: " : "Alarm2: ") + (alarm == 0 ? "Disabled" : alarm.ToString()));
                    return true;
                case "on":
                case "off":
                    WriteLine(what == "on" ? "CHECKINS HAVE BEEN DISABLED" : "CHECKINS HAVE BEEN ENABLED");
                    return true;
                case "cal":
                    // the reading at the low and at the high point; the scale and offset map them onto 0 and the span
                    string step = value == null ? "" : value.ToLowerInvariant();
                    int raw = (int)Math.Round((Psi() + zeroOffset - calOffset) / calScale);
                    if (step == "low")
                    {
                        calLow = raw;
                        WriteLine("CAL: LOW CL=" + calLow + " UL=" + calLow * 40);
                        return true;
                    }
                    if (step == "high")
                    {
                        if (raw == calLow)
                        {
                            WriteLine("CAL: ERROR");
                            return true;
                        }
                        calHigh = raw;
                        calScale = Math.Round((double)Span / (calHigh - calLow), 4);
                        calOffset = Math.Round(-calScale * calLow, 3);
                    }
                    else if (step == "reset")
                    {
                        calScale = 1;
                        calOffset = 0;
                    }
                    else if (step != "show")
                        return false;
                    WriteLine("CAL: HIGH CH=" + calHigh + " UH=" + calHigh * 40);
                    WriteLine("CAL: " + step.ToUpperInvariant() + " SCALE=" + calScale + " OFFS=" + calOffset);
                    return true;
                case "zero":
                    if (value == null)
                        zeroOffset = Psi() + zeroOffset;
                    else if (value.ToLowerInvariant() == "reset")
                        zeroOffset = 0;
                    else if (value.ToLowerInvariant() != "show")
                        return false;
                    WriteLine("ZERO: " + (value ?? "SET").ToUpperInvariant() + " OFFS=" + zeroOffset);
                    return true;
                case "deadband":
                    if (value != null && !int.TryParse(value, out n))
                        return false;
                    if (value != null)
                        deadband = int.Parse(value);
                    WriteLine("Deadband: " + deadband);
                    return true;
            }
            return false;
        }
    }
}
