// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// MiomDevice: the Multi-IO Control Module (8 analog inputs, 6 digital inputs with counters, 4 relays), as
// frmMultiIO_Module talks to it: standalone Modbus (Device Name MODBUS MULTI-IO CONTROL MODULE) until an image
// whose banner lacks "MODBUS" is loaded (then MULTI-IO CONTROL MODULE, for use with a Multi-IO stick).
// Every value written is kept and read back; the analog inputs read fixed currents, the counters grow with time.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace DeviceSim
{
    internal class MiomDevice : Device
    {
        private const string InvalidOperand = "* invalid operand";
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        private static readonly int[] Bauds = { 1200, 2400, 4800, 9600, 19200, 38400, 57600 };
        private static readonly int[] UartModes = { 0x00, 0xC0, 0x80, 0x08, 0xC8, 0x88 };

        private bool programMode;
        private int modbusId = 1;
        private int baud = 9600;
        private int uart;
        private int mesgFail;
        private int failMask;
        private readonly int[] debounce = { 10, 10, 10, 10, 10, 10 };
        private readonly float[] scaleLow = new float[8];
        private readonly float[] scaleHigh = new float[8];
        private readonly float[] scaleAdjust = new float[8];
        private readonly float[] zeroOffset = new float[8];
        private readonly bool[] relayHigh = new bool[4];
        private readonly List<string> rsd = new List<string>();

        private readonly int[] analogIn = { 4000, 6000, 8000, 10000, 12000, 14000, 16000, 20000 };   // uA
        private readonly double[] counter = { 500, 70, 0, 0, 0, 0 };
        private readonly int[] rate = { 4, 1, 0, 0, 0, 2 };          // counts per second
        private DateTime counted = DateTime.UtcNow;

        public MiomDevice(Stream output) : base(output)
        {
            ApVersion = "0.12";
        }

        protected override string Banner(bool radio)
        {
            return "Fenletec " + DeviceName() + " module r" + ApVersion;
        }

        private string DeviceName()
        {
            return MainboardBanner == null || MainboardBanner.Contains("MODBUS") ? "MODBUS MULTI-IO CONTROL MODULE" : "MULTI-IO CONTROL MODULE";
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            switch (t[0].ToLowerInvariant())
            {
                case "info":
                    WriteLine("Device Name: " + DeviceName());
                    WriteLine("AP Firmware: r" + ApVersion);
                    break;
                case "program":
                    ProgramCommand(t);
                    break;
                case "scale":
                    ScaleCommand(t);
                    break;
                case "rsd":
                    RsdCommand(text.Trim(), t);
                    break;
                case "checkin":
                    Checkin();
                    break;
                default:
                    WriteLine("* invalid command");
                    break;
            }
        }

        private void ProgramCommand(string[] t)
        {
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            string value = t.Length > 2 ? t[2].ToLowerInvariant() : null;
            int n;
            switch (what)
            {
                case "mode":
                    if (value == "on" || value == "off")
                    {
                        programMode = value == "on";
                        WriteLine("PROGRAM MODE " + (programMode ? "ON" : "OFF"));
                        return;
                    }
                    break;
                case "list":
                    WriteLine("MODBUS Slave ID: " + modbusId);
                    WriteLine("RS485 Baud Rate: " + baud);
                    WriteLine("RS485 UART Mode: " + uart.ToString("X2"));
                    return;
                case "id":
                    if (value != null && int.TryParse(value, out n) && n >= 1 && n <= 240)
                    {
                        modbusId = n;
                        WriteLine("MODBUS Slave ID: " + n);
                        return;
                    }
                    break;
                case "baud":
                    if (value != null && int.TryParse(value, out n) && Array.IndexOf(Bauds, n) >= 0)
                    {
                        baud = n;
                        WriteLine("RS485 Baud Rate: " + n);
                        return;
                    }
                    break;
                case "uart":
                    if (value != null && int.TryParse(value, NumberStyles.HexNumber, Inv, out n) && Array.IndexOf(UartModes, n) >= 0)
                    {
                        uart = n;
                        WriteLine("RS485 UART Mode: " + n.ToString("X2"));
                        return;
                    }
                    break;
                case "mesgfail":
                    if (value != null)
                    {
                        if (!byte.TryParse(value, out byte b))
                        {
                            break;
                        }
                        mesgFail = b;
                    }
                    WriteLine(mesgFail == 0 ? "Mesg Failsafe is OFF" : "Mesg Failsafe set to " + mesgFail + " minutes");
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
                        int[] v = new int[6];
                        if (t.Length != 8)
                        {
                            break;
                        }
                        for (int i = 0; i < 6; i++)
                        {
                            if (!int.TryParse(t[i + 2], out v[i]) || v[i] < 0 || v[i] > 1000)
                            {
                                WriteLine(InvalidOperand);
                                return;
                            }
                        }
                        Array.Copy(v, debounce, 6);
                    }
                    WriteLine("Debounce: " + string.Join(",", debounce));
                    return;
                case "relay":
                    if (t.Length == 4 && int.TryParse(t[2], out n) && n >= 1 && n <= 4 && (t[3] == "0" || t[3] == "1"))
                    {
                        relayHigh[n - 1] = t[3] == "1";
                        WriteLine("Relay Output " + n + " set " + (relayHigh[n - 1] ? "HIGH" : "LOW"));
                        return;
                    }
                    break;
                case "countclr":
                    if (value != null && int.TryParse(value, out n) && n >= 1 && n <= 6)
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

        /// <summary>"scale [ch low high]", "scale adjust [ch value]", "scale zero ch [value|reset]".</summary>
        private void ScaleCommand(string[] t)
        {
            int ch;
            float low, high;
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            if (what == "adjust")
            {
                if (t.Length == 2)
                {
                    for (ch = 0; ch < 8; ch++)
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
                for (ch = 0; ch < 8; ch++)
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
            WriteLine("SCALE Ch=" + ch + (scaleLow[ch] == 0 && scaleHigh[ch] == 0 ? " Disabled" : " Low=" + Number(scaleLow[ch]) + " High=" + Number(scaleHigh[ch])));
        }

        /// <summary>Remote shutdown links: "rsd list", "rsd erase", "rsd set n relay,node,register,threshold", "rsd save".</summary>
        private void RsdCommand(string text, string[] t)
        {
            int n;
            string what = t.Length > 1 ? t[1].ToLowerInvariant() : "";
            switch (what)
            {
                case "list":
                    for (int i = 0; i < rsd.Count; i++)
                    {
                        WriteLine("RSD " + i + ": " + rsd[i]);
                    }
                    WriteLine("Done!");
                    return;
                case "erase":
                    rsd.Clear();
                    WriteLine("Erased!");
                    return;
                case "set":
                    if (t.Length == 4 && int.TryParse(t[2], out n) && n == rsd.Count && n < 16 && t[3].Split(',').Length == 4)
                    {
                        rsd.Add(t[3]);
                        WriteLine("Set!");
                        return;
                    }
                    break;
                case "save":
                    WriteLine("Saved!");
                    return;
            }
            WriteLine(InvalidOperand);
        }

        private void Checkin()
        {
            Count();
            WriteLine("ai_mode_mask=FF");
            for (int ch = 0; ch < 8; ch++)
            {
                WriteLine("ai" + ch + "=" + analogIn[ch].ToString("X4"));
            }
            int di = 0, relays = 0;
            for (int ch = 0; ch < 6; ch++)
            {
                di |= (counter[ch] % 2 >= 1 ? 1 : 0) << ch;
            }
            for (int ch = 0; ch < 4; ch++)
            {
                relays |= (relayHigh[ch] ? 1 : 0) << ch;
            }
            WriteLine("di_mask=" + di.ToString("X2"));
            WriteLine("relay_mask=" + relays.ToString("X2"));
            for (int ch = 0; ch < 8; ch++)
            {
                WriteLine("scaled" + ch + "=" + Bits(Scaled(ch)));
            }
            for (int ch = 0; ch < 6; ch++)
            {
                WriteLine("instfreq" + ch + "=" + (rate[ch] * 10).ToString("X4"));
            }
            for (int ch = 0; ch < 6; ch++)
            {
                WriteLine("freq" + ch + "=" + (rate[ch] * 10).ToString("X4"));
            }
            for (int ch = 0; ch < 6; ch++)
            {
                WriteLine("Cnt/Minute" + ch + "=" + (rate[ch] * 60).ToString("X4"));
            }
            WriteLine("battery voltage = 0x5DC0 (24000mV)");
            for (int ch = 0; ch < 6; ch++)
            {
                WriteLine("counter" + ch + "=" + ((uint)counter[ch]).ToString("X8"));
            }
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
            return int.TryParse(s, out ch) && ch >= 0 && ch < 8;
        }

        /// <summary>Adds the counts since the last call.</summary>
        private void Count()
        {
            DateTime now = DateTime.UtcNow;
            for (int c = 0; c < 6; c++)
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
