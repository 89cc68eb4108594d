// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// MultiIODevice: the Multi-IO stick (Device Name MULTI_IO_STICK) with its eight I/O modules, as frmMultiIO
// talks to it. Every value written is kept and read back; "checkin <m>" reports the module's inputs,
// relays and counters from the same state. A loaded Modbus image makes it the standalone Modbus module: the
// miom kind (MiomDevice) answers from then on.

using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DeviceSim
{
    internal class MultiIODevice : Device
    {
        private const string InvalidOperand = "* invalid operand";

        private class Module
        {
            public readonly short[] ScaleLow = new short[8];
            public readonly short[] ScaleHigh = new short[8];
            public readonly int[] AiChan = new int[4];
            public readonly int[] AiThresh = new int[4];
            public int DiChan;
            public int FailMask;
            public readonly int[] Debounce = new int[6];
            public readonly int[] RelayAlarm = new int[5];
            public readonly ushort[] Ai = new ushort[8];
            public int DiMask;
            public int RelayMask;
            public int Latched;
            public readonly uint[] Counter = new uint[6];
        }

        private readonly Module[] modules = new Module[8];
        private int modbusId = 1;
        private string checkin = "1";
        private short radioPower = 5;
        private int radioNetwork = 16;
        private int radioGroup;
        private int corporateId = 1234;
        private string key = "";
        private bool keyReadable;
        private int commFail = 15;
        private int mesgFail;
        private int modFail;
        private bool programMode;

        public MultiIODevice(Stream output) : base(output)
        {
            ApVersion = "0.90";
            for (int m = 0; m < 8; m++)
            {
                Module mod = modules[m] = new Module();
                mod.ScaleHigh[0] = (short)(100 * (m + 1));
                mod.AiChan[0] = 1;
                mod.AiThresh[0] = 3000;
                mod.DiChan = 2;
                mod.FailMask = 0x03;
                mod.RelayAlarm[1] = 0x01;
                for (int i = 0; i < 6; i++)
                {
                    mod.Debounce[i] = 10;
                    mod.Counter[i] = (uint)(1000 * (m + 1) + i);
                }
                for (int i = 0; i < 8; i++)
                {
                    mod.Ai[i] = (ushort)(1000 + 500 * i);
                }
                mod.DiMask = 0x05;
            }
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Multi-IO Stick module r" + ApVersion;
        }

        protected override Device Successor(string banner, Stream output)
        {
            return banner.Contains("Modbus") ? new MiomDevice(output) { ApVersion = ApVersion } : null;
        }

        protected override void Handle(string text)
        {
            string[] t = text.Trim().ToLowerInvariant().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int[] n = t.Skip(1).Select(s => { int v; return int.TryParse(s, out v) ? v : int.MinValue; }).ToArray();
            switch (t[0])
            {
                case "info":
                    WriteLine("Device Name: MULTI_IO_STICK");
                    WriteLine("Vendor: Fenletec");
                    WriteLine("AP Firmware: r" + ApVersion);
                    WriteLine("Radio Firmware: r" + RadioVersion);
                    return;
                case "program":
                    if (ProgramCommand(text, t, n.Skip(1).ToArray()))
                    {
                        return;
                    }
                    break;
                case "radio":
                    if (RadioCommand(t, text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)))
                    {
                        return;
                    }
                    break;
                case "scale":
                    if (Scale(n))
                    {
                        return;
                    }
                    break;
                case "checkin":
                    if (n.Length == 1 && n[0] >= 1 && n[0] <= 8)
                    {
                        Checkin(n[0] - 1);
                        return;
                    }
                    break;
                default:
                    WriteLine("* invalid command");
                    return;
            }
            WriteLine(InvalidOperand);
        }

        private static bool IsModule(int m)
        {
            return m >= 0 && m < 8;
        }

        /// <summary>"program WHAT [args]"; n holds the numeric arguments after WHAT. False on a bad operand.</summary>
        private bool ProgramCommand(string text, string[] t, int[] n)
        {
            string what = t.Length > 1 ? t[1] : "";
            switch (what)
            {
                case "mode":
                    if (t.Length == 3 && (t[2] == "on" || t[2] == "off"))
                    {
                        programMode = t[2] == "on";
                        WriteLine("PROGRAM MODE " + (programMode ? "ON" : "OFF"));
                        return true;
                    }
                    return false;
                case "list":
                    WriteLine("current node ID " + modbusId);
                    return true;
                case "id":
                    if (n.Length == 1 && n[0] >= 1 && n[0] <= 240)
                    {
                        modbusId = n[0];
                        WriteLine("Modbus ID set to " + modbusId);
                        return true;
                    }
                    return false;
                case "devname":
                    return DevnameCommand(text);
                case "checkin":
                    if (t.Length == 3)
                    {
                        string[] allowed = { "1", "2", "4.5", "10", "30", "60", "5s", "15s" };
                        if (!allowed.Contains(t[2]))
                        {
                            return false;
                        }
                        checkin = t[2];
                    }
                    WriteLine("Checkin Interval set to " + (checkin.EndsWith("s") ? checkin.TrimEnd('s') + "S seconds" : checkin + " minutes"));
                    return true;
                case "commfail":
                    return Failsafe("Comm", ref commFail, n);
                case "mesgfail":
                    return Failsafe("Mesg", ref mesgFail, n);
                case "modfail":
                    return Failsafe("Module", ref modFail, n);
                case "aaichan":
                    return ModuleList("AAIChan", n, m => m.AiChan, 8);
                case "aaithresh":
                    return ModuleList("AAIThresh", n, m => m.AiThresh, 65535);
                case "relayalarm":
                    return ModuleList("RelayAlarm", n, m => m.RelayAlarm, 15);
                case "debounce":
                    // "program debounce m t1 t2 t3 t4 t5 t6" sets the six times (ms) at once
                    if (n.Length == 7 && IsModule(n[0]) && n.Skip(1).All(v => v >= 0 && v <= 1000))
                    {
                        Array.Copy(n, 1, modules[n[0]].Debounce, 0, 6);
                    }
                    else if (n.Length > 1)
                    {
                        return false;
                    }
                    return Show(n, m => "Debounce" + m + ": " + string.Join(",", modules[m].Debounce));
                case "ddichan":
                    if (n.Length == 2 && IsModule(n[0]) && n[1] >= 0 && n[1] <= 6)
                    {
                        modules[n[0]].DiChan = n[1];
                    }
                    else if (n.Length > 1)
                    {
                        return false;
                    }
                    return Show(n, m => "DDIChan" + m + ": " + modules[m].DiChan);
                case "failmask":
                    int mask = 0;
                    if (t.Length == 4 && IsModule(n[0]) && int.TryParse(t[3], NumberStyles.HexNumber, null, out mask) && mask <= 0xFF)
                    {
                        modules[n[0]].FailMask = mask;
                    }
                    else if (t.Length > 3)
                    {
                        return false;
                    }
                    return Show(n, m => "FailMask" + m + ": " + modules[m].FailMask.ToString("X2"));
                case "relay":
                    if (n.Length == 3 && IsModule(n[0] - 1) && n[1] >= 1 && n[1] <= 4 && (n[2] == 0 || n[2] == 1))
                    {
                        Module mod = modules[n[0] - 1];
                        mod.RelayMask = n[2] == 1 ? mod.RelayMask | (1 << (n[1] - 1)) : mod.RelayMask & ~(1 << (n[1] - 1));
                        WriteLine("Setting Relay " + n[1] + " to " + n[2]);
                        return true;
                    }
                    return false;
                case "unlatch":
                    if (n.Length == 2 && IsModule(n[0] - 1) && n[1] >= 1 && n[1] <= 4)
                    {
                        modules[n[0] - 1].Latched &= ~(1 << (n[1] - 1));
                        WriteLine("Unlatching Relay " + n[1]);
                        return true;
                    }
                    return false;
                case "countclr":
                    if (n.Length == 2 && IsModule(n[0] - 1) && n[1] >= 1 && n[1] <= 6)
                    {
                        modules[n[0] - 1].Counter[n[1] - 1] = 0;
                        WriteLine("Clearing Counter " + n[1]);
                        return true;
                    }
                    return false;
            }
            return false;
        }

        /// <summary>"program commfail|mesgfail|modfail [minutes]": 0 turns it off.</summary>
        private bool Failsafe(string name, ref int minutes, int[] n)
        {
            if (n.Length == 1 && n[0] >= 0 && n[0] <= 255)
            {
                minutes = n[0];
            }
            else if (n.Length > 0)
            {
                return false;
            }
            WriteLine(name + " Failsafe " + (minutes == 0 ? "is OFF" : "set to " + minutes + " minutes"));
            return true;
        }

        /// <summary>"program NAME [m [i v]]": sets entry i of module m, then shows module m, or all modules.</summary>
        private bool ModuleList(string name, int[] n, Func<Module, int[]> list, int max)
        {
            if (n.Length == 3)
            {
                if (!IsModule(n[0]) || n[1] < 0 || n[1] >= list(modules[0]).Length || n[2] < 0 || n[2] > max)
                {
                    return false;
                }
                list(modules[n[0]])[n[1]] = n[2];
            }
            else if (n.Length == 2)
            {
                return false;
            }
            return Show(n, m => name + m + ": " + string.Join(",", list(modules[m])));
        }

        /// <summary>Shows the line of module n[0], or of every module when no module is given.</summary>
        private bool Show(int[] n, Func<int, string> line)
        {
            if (n.Length == 0)
            {
                for (int m = 0; m < 8; m++)
                {
                    WriteLine(line(m));
                }
                return true;
            }
            if (!IsModule(n[0]))
            {
                return false;
            }
            WriteLine(line(n[0]));
            return true;
        }

        /// <summary>"scale [m]" shows; "scale m ch low high" sets one channel (0 and 0 disable it).</summary>
        private bool Scale(int[] n)
        {
            if (n.Length == 4)
            {
                if (!IsModule(n[0]) || n[1] < 0 || n[1] > 7 || n[2] < short.MinValue || n[2] > short.MaxValue || n[3] < short.MinValue || n[3] > short.MaxValue)
                {
                    return false;
                }
                modules[n[0]].ScaleLow[n[1]] = (short)n[2];
                modules[n[0]].ScaleHigh[n[1]] = (short)n[3];
                WriteLine(ScaleLine(n[0], n[1]));
                return true;
            }
            if (n.Length > 1 || (n.Length == 1 && !IsModule(n[0])))
            {
                return false;
            }
            for (int m = 0; m < 8; m++)
            {
                if (n.Length == 0 || n[0] == m)
                {
                    for (int ch = 0; ch < 8; ch++)
                    {
                        WriteLine(ScaleLine(m, ch));
                    }
                }
            }
            return true;
        }

        private string ScaleLine(int m, int ch)
        {
            Module mod = modules[m];
            if (mod.ScaleLow[ch] == 0 && mod.ScaleHigh[ch] == 0)
            {
                return "SCALE Mod=" + m + " Ch=" + ch + " Disabled";
            }
            return "SCALE Mod=" + m + " Ch=" + ch + " Low=" + mod.ScaleLow[ch] + " High=" + mod.ScaleHigh[ch];
        }

        /// <summary>"radio WHAT [value]"; t in lower case, words as sent (for the key).</summary>
        private bool RadioCommand(string[] t, string[] words)
        {
            string what = t.Length > 1 ? t[1] : "";
            int v;
            switch (what)
            {
                case "":
                    WriteLine("RSSI=-61");
                    WriteLine("CONNECTED");
                    return true;
                case "corpid":
                    if (t.Length == 3 && int.TryParse(t[2], out v) && v >= 0 && v <= 4095)
                    {
                        corporateId = v;
                        WriteLine("----corporate ID = " + corporateId + "----");
                        return true;
                    }
                    return false;
                case "key":
                    // "radio key" reads; "radio key r<key>" / "w<key>" set a readable / write-only key; "radio key e" erases
                    if (t.Length == 3 && t[2].Length > 1 && (t[2][0] == 'r' || t[2][0] == 'w'))
                    {
                        key = words[2].Substring(1);
                        keyReadable = t[2][0] == 'r';
                    }
                    else if (t.Length == 3 && t[2] == "e")
                    {
                        key = "";
                    }
                    else if (t.Length > 2)
                    {
                        return false;
                    }
                    WriteLine("Key: " + (key == "" ? "Not Set" : keyReadable ? key : "Not Readable"));
                    return true;
                case "cal":
                    WriteLine("key         = 0x2001");
                    return true;
                case "show":
                    WriteLine("Radio group select " + radioGroup);
                    WriteLine("radio_power = " + (ushort)radioPower);
                    WriteLine("node_address = 0x" + (0x1000 + modbusId).ToString("X4"));
                    WriteLine("corporate ID = " + corporateId);
                    WriteLine("network = " + radioNetwork);
                    WriteLine("uart1_baud = 9600");
                    return true;
                case "power":
                    if (t.Length == 3 && (t[2] == "5" || t[2] == "-20"))
                    {
                        radioPower = short.Parse(t[2]);
                        WriteLine("----power = " + radioPower);
                        return true;
                    }
                    return false;
                case "network":
                    if (t.Length == 3 && int.TryParse(t[2], out v) && v >= 16 && v <= 23)
                    {
                        radioNetwork = v;
                        WriteLine("----network group = " + radioNetwork);
                        return true;
                    }
                    return false;
                case "group":
                    if (t.Length == 3 && int.TryParse(t[2], out v) && v >= 0 && v <= 8189)
                    {
                        radioGroup = v;
                        WriteLine("----network group = " + radioGroup);
                        return true;
                    }
                    return false;
            }
            return false;
        }

        /// <summary>The checkin report of module m: the stick's lines, then the module's values in hex.</summary>
        private void Checkin(int m)
        {
            Module mod = modules[m];
            WriteLine("Checkin Started: Module " + (m + 1));
            WriteLine("Module " + (m + 1) + " Connected");
            WriteLine("type=02");
            WriteLine("modules=08");
            WriteLine("mask=FF");
            WriteLine("latched=" + mod.Latched.ToString("X2"));
            for (int i = 0; i < 8; i++)
            {
                WriteLine("ddi" + i + "=" + (i < 6 ? (mod.DiMask >> i) & 1 : 0).ToString("X4"));
            }
            WriteLine("ai_mode_mask=00");
            for (int i = 0; i < 8; i++)
            {
                WriteLine("ai" + i + "=" + mod.Ai[i].ToString("X4"));
            }
            WriteLine("di_mask=" + mod.DiMask.ToString("X2"));
            WriteLine("relay_mask=" + mod.RelayMask.ToString("X2"));
            for (int i = 0; i < 8; i++)
            {
                // 1-5V inputs: 1000 mV is the scale's low end, 5000 mV its high end
                float scaled = mod.ScaleLow[i] == 0 && mod.ScaleHigh[i] == 0 ? mod.Ai[i]
                    : mod.ScaleLow[i] + (mod.ScaleHigh[i] - mod.ScaleLow[i]) * (mod.Ai[i] - 1000) / 4000f;
                WriteLine("scaled" + i + "=" + Bits(scaled));
            }
            for (int i = 0; i < 6; i++)
            {
                WriteLine("counter" + i + "=" + mod.Counter[i].ToString("X8"));
            }
            WriteLine("battery 3.60V (3600mV)");
        }
    }
}
