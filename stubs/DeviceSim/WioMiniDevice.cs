// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// WioMiniDevice: the Wireless RSD / WIO Module Mini-A (1 analog input in mV, 2 digital inputs with counters,
// 2 relays, radio), as frmWIOModule_MiniA talks to it on its serial port. Every value written is kept and read
// back; the analog input reads a fixed voltage, the counters grow with time. A WiomDevice with only what differs:
// its info, one analog input in mV and no outputs, the radio mode, the fail mask, debounce and latch texts.

using System;
using System.Globalization;
using System.IO;

namespace DeviceSim
{
    internal class WioMiniDevice : WiomDevice
    {
        private const int AnalogIn = 3000;                  // mV
        private float scaleLow, scaleHigh, scaleAdjust, zeroOffset;

        public WioMiniDevice(Stream output) : base(output)
        {
            NodeAddress = "0x00C4D5E7";
            RadioMode = 3;
            NetworkMax = 23;
            FailMaskMax = 0xFF;
            DebounceSeparator = ", ";
            LatchNames = "ab";
            counter[0] = 120;
            counter[1] = 7;
            rate[0] = 2;
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Wireless RSD module r" + ApVersion;
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (t[0].ToLowerInvariant() == "info")
            {
                WriteLine("Vendor: Fenletec");
                WriteLine("AP Firmware: r" + ApVersion);
                WriteLine("Engr. Revision: 3");
                WriteLine("Radio Firmware: r" + RadioVersion);
            }
            else if (t[0].ToLowerInvariant() != "radio" || !RadioModeCommand(t))
            {
                base.Handle(text);
            }
        }

        /// <summary>"radio mode <0-4>" (RadioCommand answers the rest); false on a bad operand.</summary>
        private bool RadioModeCommand(string[] t)
        {
            int n;
            if (t.Length < 3 || t[1].ToLowerInvariant() != "mode" || !int.TryParse(t[2], out n) || n < 0 || n > 4)
            {
                return false;
            }
            RadioMode = n;
            WriteLine("----mode = " + RadioMode + "----");
            return true;
        }

        /// <summary>"scale [0 [low high]]", "scale adjust [0 [value]]", "scale zero 0 [value|reset]": the one analog input
        /// (a channel without values shows it, as the form's blank boxes send it).</summary>
        protected override void ScaleCommand(string[] t)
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

        protected override void Checkin()
        {
            Count();
            WriteLine("ai_mode_mask=00");
            WriteLine("ai0=" + AnalogIn.ToString("X4") + " mV");
            for (int ch = 0; ch < 2; ch++)
            {
                WriteLine("di" + ch + "=" + (counter[ch] % 2 >= 1 ? 1 : 0).ToString("X4"));
                WriteLine("do" + ch + "=" + (relayHigh[ch] ? 1 : 0).ToString("X4"));
            }
            WriteLine("scaled0=" + Bits(Scaled()));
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
    }
}
