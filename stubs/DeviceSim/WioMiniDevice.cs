// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// WioMiniDevice: the Wireless RSD / WIO Module Mini-A (1 analog input in mV, 2 digital inputs with counters,
// 2 relays, radio), as frmWIOModule_MiniA talks to it on its serial port. Every value written is kept and read
// back; the analog input reads a fixed voltage, the counters grow with time.

using System;
using System.Globalization;
using System.IO;

namespace DeviceSim
{
    internal class WioMiniDevice : Device
    {
        private const string InvalidOperand = "* invalid operand";
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private int modbusId = 1;
        private string devname = "";
        private int checkin = 60;
        private bool stateChange;
        private int commFail;
        private int mesgFail;
        private int failMask;
        private readonly int[] debounce = { 10, 10 };
        private readonly bool[] latchOn = new bool[2];
        private readonly int[] latchState = new int[2];
        private readonly int[] latchDuration = new int[2];
        private readonly bool[] relayHigh = new bool[2];
        private float scaleLow, scaleHigh, scaleAdjust, zeroOffset;
        private short radioPower;
        private int radioNetwork = 16;
        private int radioGroup;
        private int radioMode = 3;
        private int corporateId;
        private string key = "";
        private bool keyReadable;

        private const int AnalogIn = 3000;                  // mV
        private readonly double[] counter = { 120, 7 };
        private readonly int[] rate = { 2, 1 };             // counts per second
        private DateTime counted = DateTime.UtcNow;

        public WioMiniDevice(Stream output) : base(output)
        {
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Wireless RSD module r" + ApVersion;
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (t[0].ToLowerInvariant())
            {
                case "info":
                    WriteLine("Vendor: Fenletec");
                    WriteLine("AP Firmware: r" + ApVersion);
                    WriteLine("Engr. Revision: 3");
                    WriteLine("Radio Firmware: r" + RadioVersion);
                    break;
                case "program":
                    ProgramCommand(text, t);
                    break;
                case "radio":
                    RadioCommand(t);
                    break;
                case "scale":
                    ScaleCommand(t);
                    break;
                case "checkin":
                    Checkin();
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
            int n, m;
            switch (what)
            {
                case "list":
                    WriteLine("MODBUS Slave ID: " + modbusId);
                    return;
                case "id":
                    if (value != null && int.TryParse(value, out n) && n >= 1 && n <= 240)
                    {
                        modbusId = n;
                        WriteLine("MODBUS Slave ID: " + n);
                        return;
                    }
                    break;
                case "devname":
                    // "program devname" reads; "program devname <name>" sets; "program devname  " clears
                    if (t.Length > 3 || (value != null && t[2].Length > 10))
                    {
                        break;
                    }
                    if (value != null || text.EndsWith(" "))
                    {
                        devname = value != null ? t[2] : "";
                    }
                    WriteLine(("DEVICE NAME set to " + devname).Trim());
                    return;
                case "checkin":
                    if (value != null)
                    {
                        if (!int.TryParse(value, out n) || n < 5 || n > 7200)
                        {
                            break;
                        }
                        checkin = n;
                    }
                    WriteLine("Checkin Interval set to " + checkin + " seconds");
                    return;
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
                case "commfail":
                case "mesgfail":
                    if (value != null)
                    {
                        if (!byte.TryParse(value, out byte b))
                        {
                            break;
                        }
                        if (what == "commfail") commFail = b; else mesgFail = b;
                    }
                    n = what == "commfail" ? commFail : mesgFail;
                    string name = what == "commfail" ? "Comm" : "Mesg";
                    WriteLine(n == 0 ? name + " Failsafe is OFF" : name + " Failsafe set to " + n + " minutes");
                    return;
                case "failmask":
                    if (value != null)
                    {
                        if (!int.TryParse(value, NumberStyles.HexNumber, Inv, out n) || n > 0xFF)
                        {
                            break;
                        }
                        failMask = n;
                    }
                    WriteLine("Relay FailMask: " + failMask.ToString("X2"));
                    return;
                case "debounce":
                    if (value != null)
                    {
                        if (t.Length != 4 || !int.TryParse(t[2], out n) || !int.TryParse(t[3], out m) || n < 0 || m < 0 || n > 1000 || m > 1000)
                        {
                            break;
                        }
                        debounce[0] = n;
                        debounce[1] = m;
                    }
                    WriteLine("Debounce: " + debounce[0] + ", " + debounce[1]);
                    return;
                case "statelatch":
                    if (value != null && !StateLatch(t))
                    {
                        break;
                    }
                    for (int ch = 0; ch < 2; ch++)
                    {
                        WriteLine("State Change Latch " + (ch + 1) + ": " + (latchOn[ch] ? "a=" + latchState[ch] + " b=" + latchDuration[ch] : "OFF"));
                    }
                    return;
                case "relay":
                    if (t.Length == 4 && int.TryParse(t[2], out n) && (n == 1 || n == 2) && (t[3] == "0" || t[3] == "1"))
                    {
                        relayHigh[n - 1] = t[3] == "1";
                        WriteLine("Relay Output " + n + " set " + (relayHigh[n - 1] ? "HIGH" : "LOW"));
                        return;
                    }
                    break;
                case "countclr":
                    if (value != null && int.TryParse(value, out n) && (n == 1 || n == 2))
                    {
                        Count();
                        counter[n - 1] = 0;
                        WriteLine("Counter " + n + " Cleared to 0x00000000");
                        return;
                    }
                    break;
            }
            WriteLine(InvalidOperand);
        }

        /// <summary>"program statelatch ch off" or "program statelatch ch state duration"; false on a bad operand.</summary>
        private bool StateLatch(string[] t)
        {
            int ch, state = 0, duration = 0;
            if (!int.TryParse(t[2], out ch) || ch < 1 || ch > 2)
            {
                return false;
            }
            bool off = t.Length == 4 && t[3].ToLowerInvariant() == "off";
            if (!off && (t.Length != 5 || !int.TryParse(t[3], out state) || !int.TryParse(t[4], out duration) || state < 0 || state > 1 || duration < 0))
            {
                return false;
            }
            latchOn[ch - 1] = !off;
            latchState[ch - 1] = state;
            latchDuration[ch - 1] = duration;
            return true;
        }

        private void RadioCommand(string[] t)
        {
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            string value = t.Length > 2 ? t[2] : null;
            int n;
            switch (what)
            {
                case "":
                    WriteLine("RSSI=-58");
                    WriteLine("CONNECTED");
                    return;
                case "show":
                    WriteLine("Radio group select " + radioGroup);
                    WriteLine("radio_power = " + (ushort)radioPower);
                    WriteLine("radio_mode = " + radioMode);
                    WriteLine("node_address = 0x00C4D5E7");
                    WriteLine("corporate ID = " + corporateId);
                    WriteLine("network = " + radioNetwork);
                    WriteLine("uart1_baud = 9600");
                    return;
                case "power":
                    short power;
                    if (value != null && short.TryParse(value, out power))
                    {
                        radioPower = power;
                        WriteLine("----power = " + radioPower + "----");
                        return;
                    }
                    break;
                case "network":
                    if (value != null && int.TryParse(value, out n) && n >= 16 && n <= 23)
                    {
                        radioNetwork = n;
                        WriteLine("----network group = " + radioNetwork + " " + radioGroup + "----");
                        return;
                    }
                    break;
                case "group":
                    if (value != null && int.TryParse(value, out n) && n >= 0 && n <= 8189)
                    {
                        radioGroup = n;
                        WriteLine("----network group = " + radioNetwork + " " + radioGroup + "----");
                        return;
                    }
                    break;
                case "mode":
                    if (value != null && int.TryParse(value, out n) && n >= 0 && n <= 4)
                    {
                        radioMode = n;
                        WriteLine("----mode = " + radioMode + "----");
                        return;
                    }
                    break;
                case "corpid":
                    if (value != null)
                    {
                        if (!int.TryParse(value, out n) || n < 0)
                        {
                            break;
                        }
                        corporateId = n;
                    }
                    WriteLine("----corporate ID = " + corporateId + "----");
                    return;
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
                        break;
                    }
                    WriteLine("Key: " + (key == "" ? "Not Set" : keyReadable ? key : "Not Readable"));
                    return;
                case "cal":
                    WriteLine("key         = 0x2001");
                    return;
            }
            WriteLine(InvalidOperand);
        }

        /// <summary>"scale [0 [low high]]", "scale adjust [0 [value]]", "scale zero 0 [value|reset]": the one analog input
        /// (a channel without values shows it, as the form's blank boxes send it).</summary>
        private void ScaleCommand(string[] t)
        {
            float low, high;
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            if (what == "adjust")
            {
                if (t.Length == 4 && t[2] == "0" && float.TryParse(t[3], NumberStyles.Float, Inv, out low))
                {
                    scaleAdjust = low;
                }
                else if (t.Length != 2 && (t.Length != 3 || t[2] != "0"))
                {
                    WriteLine(InvalidOperand);
                    return;
                }
                WriteLine("SCALE_ADJ Ch=0 Value=" + Number(scaleAdjust));
                return;
            }
            if (what == "zero")
            {
                if (t.Length >= 3 && t[2] == "0")
                {
                    if (t.Length == 4 && t[3].ToLowerInvariant() == "reset")
                    {
                        zeroOffset = 0;
                    }
                    else if (t.Length == 4 && float.TryParse(t[3], NumberStyles.Float, Inv, out low))
                    {
                        zeroOffset = low;
                    }
                    else if (t.Length != 3)
                    {
                        WriteLine("ZERO: ERROR");
                        return;
                    }
                    WriteLine("ZERO: 0 OFFS=" + Number(zeroOffset));
                    return;
                }
            }
            else if (t.Length == 4 && t[1] == "0"
                && float.TryParse(t[2], NumberStyles.Float, Inv, out low) && float.TryParse(t[3], NumberStyles.Float, Inv, out high))
            {
                scaleLow = low;
                scaleHigh = high;
                WriteScale();
                return;
            }
            else if (t.Length == 1 || (t.Length == 2 && t[1] == "0"))
            {
                WriteScale();
                return;
            }
            WriteLine(InvalidOperand);
        }

        private void WriteScale()
        {
            WriteLine("SCALE Ch=0" + (scaleLow == 0 && scaleHigh == 0 ? " Disabled" : " L=" + Number(scaleLow) + " H=" + Number(scaleHigh)));
        }

        private void Checkin()
        {
            Count();
            WriteLine("ai_mode_mask=00");
            WriteLine("ai0=" + AnalogIn.ToString("X4") + " mV");
            for (int ch = 0; ch < 2; ch++)
            {
                WriteLine("di" + ch + "=" + (counter[ch] % 2 >= 1 ? 1 : 0).ToString("X4"));
                WriteLine("do" + ch + "=" + (relayHigh[ch] ? 1 : 0).ToString("X4"));
            }
            WriteLine("scaled0=" + BitConverter.ToUInt32(BitConverter.GetBytes(Scaled()), 0).ToString("X8"));
            for (int ch = 0; ch < 2; ch++)
            {
                WriteLine("counter" + ch + "=" + ((uint)counter[ch]).ToString("X8"));
                WriteLine("instfreq" + ch + "=" + (rate[ch] * 10).ToString("X4"));
                WriteLine("freq" + ch + "=" + (rate[ch] * 10).ToString("X4"));
                WriteLine("Cnt/Minute" + ch + "=" + (rate[ch] * 60).ToString("X4"));
            }
            WriteLine("battery voltage = 0x0E10 (3600mV)");
        }

        /// <summary>The input's reading on its 1-5 V scale (mV where not scaled), adjusted and zeroed.</summary>
        private float Scaled()
        {
            float value = scaleLow == 0 && scaleHigh == 0 ? AnalogIn : scaleLow + (AnalogIn - 1000) / 4000f * (scaleHigh - scaleLow);
            return value + scaleAdjust - zeroOffset;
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
            return value.ToString(Inv);
        }
    }
}
