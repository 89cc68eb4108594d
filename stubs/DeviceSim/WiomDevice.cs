// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// WiomDevice: the Wireless I/O Control Module (Device Name WIRELESS-IO CONTROL MODULE: 4 analog inputs and
// outputs, 2 digital inputs with counters, 2 relays), as frmWirelessIO_Module talks to it. Every value
// written is kept and read back; the analog inputs read fixed currents, the counters grow with time.

using System;
using System.Globalization;
using System.IO;

namespace DeviceSim
{
    internal class WiomDevice : Device
    {
        protected const string InvalidOperand = "* invalid operand";
        protected static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        private int modbusId = 1;
        private int checkin = 60;
        private bool stateChange;
        private int commFail;
        private int mesgFail;
        private int failMask;
        protected int FailMaskMax = 3;
        protected string DebounceSeparator = ",";
        protected string LatchNames = "xy";      // how "program statelatch" names a latch's state and duration
        private readonly int[] debounce = { 10, 10 };
        private readonly int[] aoFail = { 0xFFFF, 0xFFFF, 0xFFFF, 0xFFFF };
        private readonly int[] ao = new int[4];
        private readonly float[] scaleLow = new float[4];
        private readonly float[] scaleHigh = new float[4];
        private readonly float[] scaleAdjust = new float[4];
        private readonly float[] zeroOffset = new float[4];
        private readonly bool[] latchOn = new bool[2];
        private readonly int[] latchState = new int[2];
        private readonly int[] latchDuration = new int[2];
        protected readonly bool[] relayHigh = new bool[2];

        private readonly int[] analogIn = { 4000, 8000, 12000, 20000 };   // uA
        protected readonly double[] counter = { 500, 70 };
        protected readonly int[] rate = { 4, 1 };          // counts per second
        private DateTime counted = DateTime.UtcNow;

        public WiomDevice(Stream output) : base(output)
        {
            NodeAddress = "0x00C4D5E6";
            Rssi = -58;
            RadioMode = 4;
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Wireless IO module r" + ApVersion;
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (t[0].ToLowerInvariant())
            {
                case "info":
                    WriteLine("Device Name: WIRELESS-IO CONTROL MODULE");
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
                case "scale":
                    ScaleCommand(t);
                    break;
                case "ao":
                    AoCommand(t);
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
                    if (DevnameCommand(text))
                    {
                        return;
                    }
                    break;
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
                        if (!int.TryParse(value, NumberStyles.HexNumber, Inv, out n) || n > FailMaskMax)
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
                    WriteLine("Debounce: " + debounce[0] + DebounceSeparator + debounce[1]);
                    return;
                case "statelatch":
                    if (value != null && !StateLatch(t))
                    {
                        break;
                    }
                    for (int ch = 0; ch < 2; ch++)
                    {
                        WriteLine("State Change Latch " + (ch + 1) + ": " + (latchOn[ch] ? LatchNames[0] + "=" + latchState[ch] + " " + LatchNames[1] + "=" + latchDuration[ch] : "OFF"));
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

        /// <summary>"scale [ch low high]", "scale adjust [ch value]", "scale zero ch [value|reset]".</summary>
        protected virtual void ScaleCommand(string[] t)
        {
            int ch;
            float low, high;
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            if (what == "adjust")
            {
                if (t.Length == 2)
                {
                    for (ch = 0; ch < 4; ch++)
                    {
                        WriteLine("SCALE_ADJ Ch=" + ch + " Value=" + Number(scaleAdjust[ch]));
                    }
                    return;
                }
                if (t.Length == 4 && Channel(t[2], out ch) && float.TryParse(t[3], NumberStyles.Float, Inv, out low))
                {
                    scaleAdjust[ch] = low;
                    WriteLine("SCALE_ADJ Ch=" + ch + " Value=" + Number(low));
                    return;
                }
            }
            else if (what == "zero")
            {
                if (t.Length >= 3 && Channel(t[2], out ch))
                {
                    if (t.Length == 4 && t[3].ToLowerInvariant() == "reset")
                    {
                        zeroOffset[ch] = 0;
                    }
                    else if (t.Length == 4 && float.TryParse(t[3], NumberStyles.Float, Inv, out low))
                    {
                        zeroOffset[ch] = low;
                    }
                    else if (t.Length != 3)
                    {
                        WriteLine("ZERO: ERROR");
                        return;
                    }
                    WriteLine("ZERO: " + ch + " OFFS=" + Number(zeroOffset[ch]));
                    return;
                }
            }
            else if (t.Length == 1)
            {
                for (ch = 0; ch < 4; ch++)
                {
                    WriteScale(ch);
                }
                return;
            }
            else if (t.Length == 4 && Channel(t[1], out ch)
                && float.TryParse(t[2], NumberStyles.Float, Inv, out low) && float.TryParse(t[3], NumberStyles.Float, Inv, out high))
            {
                scaleLow[ch] = low;
                scaleHigh[ch] = high;
                WriteScale(ch);
                return;
            }
            WriteLine(InvalidOperand);
        }

        private void WriteScale(int ch)
        {
            WriteLine("SCALE Ch=" + ch + (scaleLow[ch] == 0 && scaleHigh[ch] == 0 ? " Disabled" : " L=" + Number(scaleLow[ch]) + " H=" + Number(scaleHigh[ch])));
        }

        /// <summary>"ao <ch> <uA>" sets an analog output (0-24000 uA); "ao fail [a b c d]" its fail values (65535 = none).</summary>
        private void AoCommand(string[] t)
        {
            int ch, n;
            if (t.Length > 1 && t[1].ToLowerInvariant() == "fail")
            {
                if (t.Length == 6)
                {
                    int[] v = new int[4];
                    for (int i = 0; i < 4; i++)
                    {
                        if (!int.TryParse(t[i + 2], out v[i]) || v[i] < 0 || v[i] > 0xFFFF)
                        {
                            WriteLine(InvalidOperand);
                            return;
                        }
                    }
                    Array.Copy(v, aoFail, 4);
                }
                else if (t.Length != 2)
                {
                    WriteLine(InvalidOperand);
                    return;
                }
                WriteLine("AnalogFail: " + aoFail[0] + "," + aoFail[1] + "," + aoFail[2] + "," + aoFail[3]);
                return;
            }
            if (t.Length == 3 && Channel(t[1], out ch) && int.TryParse(t[2], out n) && n >= 0 && n <= 24000)
            {
                ao[ch] = n;
                WriteLine("AO" + ch + " set to " + n + "uA/" + (n / 1000.0).ToString("0.000", Inv) + "mA");
                return;
            }
            WriteLine(InvalidOperand);
        }

        protected virtual void Checkin()
        {
            Count();
            WriteLine("ai_mode_mask=00");
            for (int ch = 0; ch < 4; ch++)
            {
                WriteLine("ai" + ch + "=" + analogIn[ch].ToString("X4") + " uA");
            }
            for (int ch = 0; ch < 4; ch++)
            {
                WriteLine("ao" + ch + "=" + ao[ch].ToString("X4"));
            }
            for (int ch = 0; ch < 2; ch++)
            {
                // The digital input is taken from the parity of its simulated counter here, so it
                // toggles as the count grows (500.7 gives 0, 501.3 gives 1), rather than
                // reflecting a wired input as on the module.
                WriteLine("di" + ch + "=" + (counter[ch] % 2 >= 1 ? 1 : 0).ToString("X4"));
                WriteLine("do" + ch + "=" + (relayHigh[ch] ? 1 : 0).ToString("X4"));
            }
            for (int ch = 0; ch < 4; ch++)
            {
                WriteLine("scaled" + ch + "=" + Bits(Scaled(ch)));
            }
            for (int ch = 0; ch < 2; ch++)
            {
                WriteLine("counter" + ch + "=" + ((uint)counter[ch]).ToString("X8"));
                WriteLine("instfreq" + ch + "=" + (rate[ch] * 10).ToString("X4"));
                WriteLine("freq" + ch + "=" + (rate[ch] * 10).ToString("X4"));
                WriteLine("Cnt/Minute" + ch + "=" + (rate[ch] * 600).ToString("X4"));
            }
            // The battery line is a fixed text in this stub, whereas a real module reports its
            // measured supply voltage.
            WriteLine("battery voltage = 0x5DC0 (24000mV)");
        }

        /// <summary>The input's reading on its 4-20 mA scale (mA where not scaled), adjusted and zeroed.</summary>
        private float Scaled(int ch)
        {
            float ma = analogIn[ch] / 1000f;
            float value = scaleLow[ch] == 0 && scaleHigh[ch] == 0 ? ma : scaleLow[ch] + (ma - 4) / 16 * (scaleHigh[ch] - scaleLow[ch]);
            return value + scaleAdjust[ch] - zeroOffset[ch];
        }

        private static bool Channel(string s, out int ch)
        {
            return int.TryParse(s, out ch) && ch >= 0 && ch < 4;
        }

        /// <summary>Adds the counts since the last call.</summary>
        protected void Count()
        {
            DateTime now = DateTime.UtcNow;
            for (int c = 0; c < 2; c++)
            {
                counter[c] += (now - counted).TotalSeconds * rate[c];
            }
            counted = now;
        }

        protected static string Number(float value)
        {
            return value.ToString(Inv);
        }
    }
}
