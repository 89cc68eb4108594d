// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// CounterDevice: the two-channel counter stick (Device Name COUNTER_INTERFACE) or, in standalone remote
// switch mode ("rsd mode on"), the remote switch (COUNTER_INTERFACE_REMOTE_SWITCH), as frmCounter talks to it. Every value written
// is kept and read back; the two counters grow with time.

using System;
using System.Globalization;
using System.IO;

namespace DeviceSim
{
    internal class CounterDevice : Device
    {
        private const string InvalidOperand = "* invalid operand";

        private class Rule
        {
            public byte Node;
            public ushort Address;
            public float Threshold;
            public float Hysteresis;
            public byte Options;
        }

        private int modbusId = 1;
        private int checkin = 1;
        private bool checkinSeconds;
        private bool stateChange;
        private readonly bool[] latchOn = new bool[2];
        private readonly int[] latchX = new int[2];
        private readonly int[] latchY = new int[2];
        private int relayToggle;
        private readonly bool[] relayOutput = { true, true };
        private readonly bool[] relayHigh = new bool[2];
        private int relayAlarm;
        private int relayTimeout;
        private readonly Rule[,] rules = new Rule[2, 8];
        private bool rsdEnabled;
        private bool programMode;

        private readonly double[] counter = { 1200, 340 };
        /// <summary>
        /// The counters grow from these fixed rates rather than from counted input pulses: Count
        /// adds rate times the seconds elapsed, so after one minute counter 1 has gained 300 and
        /// counter 2 has gained 120.
        /// </summary>
        private readonly int[] rate = { 5, 2 };          // counts per second
        private DateTime counted = DateTime.UtcNow;

        public CounterDevice(Stream output, bool remoteSwitch) : base(output)
        {
            rsdEnabled = remoteSwitch;
            GroupMax = 7;
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Counter module r" + ApVersion;
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (t[0].ToLowerInvariant())
            {
                case "info":
                    WriteLine("Device Name: " + (rsdEnabled ? "COUNTER_INTERFACE_REMOTE_SWITCH" : "COUNTER_INTERFACE"));
                    WriteLine("Vendor: Fenletec");
                    WriteLine("AP Firmware: r" + ApVersion);
                    WriteLine("Radio Firmware: r" + RadioVersion);
                    break;
                case "program":
                    ProgramCommand(text, t);
                    break;
                case "radio":
                    if (!RadioCommand(t))
                    {
                        WriteLine(InvalidOperand);
                    }
                    break;
                case "rsd":
                    RsdCommand(t);
                    break;
                case "checkin":
                    Checkin();
                    break;
                case "countclr":
                    int n;
                    if (t.Length == 2 && int.TryParse(t[1], out n) && (n == 1 || n == 2))
                    {
                        Count();
                        counter[n - 1] = 0;
                        WriteLine("HW Counter " + n + " Cleared to 0x00000000");
                    }
                    else
                    {
                        WriteLine(InvalidOperand);
                    }
                    break;
                default:
                    WriteLine("* invalid command");
                    break;
            }
        }

        private void ProgramCommand(string text, string[] t)
        {
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            string value = t.Length > 2 ? t[2].ToLowerInvariant() : null;
            int n;
            switch (what)
            {
                case "list":
                    WriteLine("current node ID " + modbusId);
                    return;
                case "id":
                    if (value != null && int.TryParse(value, out n) && n >= 1 && n <= 240)
                    {
                        modbusId = n;
                        WriteLine("Modbus ID set to " + n);
                        return;
                    }
                    break;
                case "devname":
                    if (DevnameCommand(text))
                    {
                        return;
                    }
                    break;
                case "checkin":
                    if (value != null)
                    {
                        bool seconds = value.EndsWith("s");
                        if (!int.TryParse(value.TrimEnd('s'), out n) || n < 1)
                        {
                            break;
                        }
                        checkin = n;
                        checkinSeconds = seconds;
                    }
                    WriteLine("Checkin Interval set to " + checkin + (checkinSeconds ? "S seconds" : " minutes"));
                    return;
                case "relay1":
                case "relay2":
                    if (Relay(what[5] - '1', value, t.Length > 3 ? t[3].ToLowerInvariant() : null))
                    {
                        return;
                    }
                    break;
                case "relayalarm":
                    if (Setting(ref relayAlarm, value))
                    {
                        WriteLine(relayAlarm == 0 ? "Relay Alarm is OFF" : "Relay Alarm set to " + relayAlarm + " minutes");
                        return;
                    }
                    break;
                case "relaytimeout":
                    if (Setting(ref relayTimeout, value))
                    {
                        WriteLine(relayTimeout == 0 ? "Relay Timeout is OFF" : "Relay Timeout set to " + relayTimeout + " minutes");
                        return;
                    }
                    break;
                case "relaytoggle":
                    if (Setting(ref relayToggle, value))
                    {
                        WriteLine("Relay Toggle set to " + relayToggle + " seconds");
                        return;
                    }
                    break;
                case "statechange":
                    if (value == "on" || value == "off")
                    {
                        stateChange = value == "on";
                    }
                    else if (value != null)
                    {
                        break;
                    }
                    WriteLine("State Change Checkin " + (stateChange ? "ON" : "OFF"));
                    return;
                case "statelatch":
                    if (value != null && !StateLatch(t))
                    {
                        break;
                    }
                    for (int ch = 0; ch < 2; ch++)
                    {
                        WriteLine("State Change Latch " + (ch + 1) + ": " + (latchOn[ch] ? "x=" + latchX[ch] + " y=" + latchY[ch] : "OFF"));
                    }
                    return;
                case "mode":
                    if (value == "on" || value == "off")
                    {
                        programMode = value == "on";
                    }
                    else if (value != null)
                    {
                        break;
                    }
                    WriteLine("PROGRAM MODE " + (programMode ? "ON" : "OFF"));
                    return;
            }
            WriteLine(InvalidOperand);
        }

        /// <summary>"program relayN [on|off|mode [i/o|input]]"; false on a bad operand.</summary>
        private bool Relay(int r, string value, string mode)
        {
            string name = "Relay " + (r + 1) + " set as ";
            if (value == "mode")
            {
                if (mode == "i/o" || mode == "input")
                {
                    relayOutput[r] = mode == "i/o";
                }
                else if (mode != null)
                {
                    return false;
                }
                WriteLine(name + (relayOutput[r] ? "INPUT/OUTPUT" : "INPUT ONLY"));
                return true;
            }
            if (!relayOutput[r])
            {
                WriteLine(name + "INPUT ONLY");
                return true;
            }
            if (value == "on" || value == "off")
            {
                // A relay state set here is only stored and reported back by show and checkin, and
                // no output changes. Relay alarm, timeout and toggle, the state latches and the
                // rsd rules are likewise only stored and echoed back, and nothing here acts on
                // them.
                relayHigh[r] = value == "on";
            }
            else if (value != null)
            {
                WriteLine("must specify a relay state: ON or OFF");
                return true;
            }
            WriteLine("Relay Output " + (r + 1) + " set " + (relayHigh[r] ? "HIGH" : "LOW"));
            return true;
        }

        /// <summary>Reads (value null) or sets a 0-255 setting (minutes or seconds); false on a bad operand.</summary>
        private static bool Setting(ref int setting, string value)
        {
            byte n;
            if (value == null)
            {
                return true;
            }
            if (!byte.TryParse(value, out n))
            {
                return false;
            }
            setting = n;
            return true;
        }

        /// <summary>"program statelatch ch off" or "program statelatch ch x y"; false on a bad operand.</summary>
        private bool StateLatch(string[] t)
        {
            int ch, x = 0, y = 0;
            if (!int.TryParse(t[2], out ch) || ch < 1 || ch > 2)
            {
                return false;
            }
            bool off = t.Length == 4 && t[3].ToLowerInvariant() == "off";
            if (!off && (t.Length != 5 || !int.TryParse(t[3], out x) || !int.TryParse(t[4], out y) || x < 0 || y < 0))
            {
                return false;
            }
            latchOn[ch - 1] = !off;
            latchX[ch - 1] = x;
            latchY[ch - 1] = y;
            return true;
        }

        private void RsdCommand(string[] t)
        {
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            int ch;
            switch (what)
            {
                case "list":
                    for (ch = 0; ch < 2; ch++)
                    {
                        for (int row = 0; row < 8; row++)
                        {
                            Rule r = rules[ch, row];
                            if (r != null)
                            {
                                WriteLine("C" + ch + ",R" + row + ":" + r.Node + "," + r.Address + "," + Number(r.Threshold) + ","
                                    + Number(r.Hysteresis) + "," + r.Options + ",UK");
                            }
                        }
                    }
                    WriteLine("End of list!");
                    return;
                case "erase":
                    if (t.Length == 3 && int.TryParse(t[2], out ch) && (ch == 0 || ch == 1))
                    {
                        for (int row = 0; row < 8; row++)
                        {
                            rules[ch, row] = null;
                        }
                        WriteLine("Channel " + ch + " erased!");
                        return;
                    }
                    break;
                case "set":
                    // "rsd set ch,row,node,addr,compare,hysteresis,options"
                    string[] v = t.Length == 3 ? t[2].Split(',') : new string[0];
                    int row2;
                    Rule rule = new Rule();
                    if (v.Length == 7
                        && int.TryParse(v[0], out ch) && (ch == 0 || ch == 1)
                        && int.TryParse(v[1], out row2) && row2 >= 0 && row2 < 8
                        && byte.TryParse(v[2], out rule.Node)
                        && ushort.TryParse(v[3], out rule.Address)
                        && float.TryParse(v[4], NumberStyles.Float, CultureInfo.InvariantCulture, out rule.Threshold)
                        && float.TryParse(v[5], NumberStyles.Float, CultureInfo.InvariantCulture, out rule.Hysteresis)
                        && byte.TryParse(v[6], out rule.Options))
                    {
                        rules[ch, row2] = rule;
                        WriteLine("C" + ch + ",R" + row2 + " set!");
                        return;
                    }
                    break;
                case "mode":
                    string value = t.Length > 2 ? t[2].ToLowerInvariant() : null;
                    if (value == "on" || value == "off")
                    {
                        rsdEnabled = value == "on";
                    }
                    else if (value != null)
                    {
                        break;
                    }
                    WriteLine(rsdEnabled ? "RSD ENABLED" : "RSD DISABLED");
                    return;
            }
            WriteLine(InvalidOperand);
        }

        private void Checkin()
        {
            Count();
            // The battery voltage and shutdown reason are fixed lines here, not measured values.
            WriteLine("battery voltage = 0x0E42 (3650mV)");
            WriteLine("shutdown reason = 0x01");
            for (int c = 0; c < 2; c++)
            {
                string n = (c + 1).ToString();
                WriteLine("state" + n + " = 0x" + (relayHigh[c] ? 1 : 0).ToString("X2"));
                WriteLine("counter" + n + " = 0x" + ((uint)counter[c]).ToString("X8"));
                // freq and instfreq both report the same fixed rate, and Cnt/Minute is that rate
                // times 60, so channel 1 gives 0x0005 and 0x012C.
                WriteLine("freq" + n + " = 0x" + rate[c].ToString("X4"));
                WriteLine("instfreq" + n + " = 0x" + rate[c].ToString("X4"));
                WriteLine("Cnt/Minute" + n + " = 0x" + (rate[c] * 60).ToString("X4"));
            }
        }

        /// <summary>Adds the counts since the last call.</summary>
        private void Count()
        {
            DateTime now = DateTime.UtcNow;
            for (int c = 0; c < 2; c++)
            {
                counter[c] += (now - counted).TotalSeconds * rate[c];
            }
            counted = now;
        }

        private static string Number(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
