// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// GatewayDevice: the wireless Modbus gateway's console as frmGW talks to it (over the RS-485 port or TCP):
// info, sffs info, flash bootinfo/appinfo, status, radio show/set/key/cal/ota unlock/survey, cell show/set/save,
// mb info/info2 and mb show/show2 with their pager, route show; "dbgon" + "cell set debug 0x207F" turns on the
// RS-485 debug lines of a Modbus master polling the gateway. It holds three wireless slave devices (one of
// them reached through another); every setting written is kept and read back.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace DeviceSim
{
    internal partial class GatewayDevice : Device
    {
        private const int PageSize = 2;     // slaves (mb info) or registers (mb show) between two pager prompts
        private const int RegisterPool = 2000;
        private const int SlaveEntries = 240;
        private const int SurveyChannels = 16;     // "radio survey": the channel of the gateway's network carries its slaves
        private new const uint NodeAddress = 1000;

        private class Slave
        {
            public int Id;
            public uint Node;
            public int Checkin;
            public int Rssi;
            public int Batt;
            public string Name;
            public string NodeVer;
            public string RadioVer;
            public bool Sleeping;
            public int Type;
            public uint Parent;                 // 0: talks to the gateway directly
            public SortedDictionary<int, int> Registers = new SortedDictionary<int, int>();
        }

        private readonly List<Slave> slaves = new List<Slave>();
        private readonly DateTime start = DateTime.Now;
        private string bootloaderVersion = "2.10";

        // radio
        private int network = 16;
        private int group;
        private int rfPower = 1;
        private int corpId;
        private string key = "";            // "" = not set
        private bool keyReadable = true;
        private bool pactwareUnlocked;
        // RS-485 (cell)
        private int baud = 9600;
        private int uart = 0x23;            // 8N1
        private int rspDelay;
        private int extendedId = 0;     // 0: off (the remapping dialog sets it)
        private int slaveId = 247;
        private string password = "";
        // debug output
        private bool dbg;
        private int cellDebug = 0x7F;
        private Timer poll;

        // pager: the lines still to come, and the lines that end the listing
        private readonly Queue<string> pending = new Queue<string>();
        private readonly List<string> tail = new List<string>();

        public GatewayDevice(Stream output)
            : base(output)
        {
            ApVersion = "8.31";
            Add(1, 20001, 60, -62, 3600, "Mirador_1", "1.41", "2.60", false, 28, 0,
                new[] { 1000, 0, 1100, 1, 1101, 30, 1102, 600, 1103, 50, 1104, 100 });
            Add(2, 20002, 300, -80, 3550, "Tank_A2", "0.90", "2.60", true, 32, 0,
                new[] { 1, 12000, 2, 8000 });
            Add(3, 20003, 60, -71, 3580, "Sentinel_3", "0.75", "2.60", false, 42, 20002,
                new[] { 1, 4000, 2, 0, 3, 1250 });
            poll = new Timer(Poll, null, 2000, 2000);
            StartModules();
        }

        private void Add(int id, uint node, int checkin, int rssi, int batt, string name, string nodeVer, string radioVer, bool sleeping, int type, uint parent, int[] regs)
        {
            Slave s = new Slave { Id = id, Node = node, Checkin = checkin, Rssi = rssi, Batt = batt, Name = name, NodeVer = nodeVer, RadioVer = radioVer, Sleeping = sleeping, Type = type, Parent = parent };
            for (int i = 0; i + 1 < regs.Length; i += 2)
            {
                s.Registers[regs[i]] = regs[i + 1];
            }
            slaves.Add(s);
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Radio: V" + RadioVersion : InfoLine();
        }

        private string InfoLine()
        {
            return "Fenletec GATEWAY X" + ApVersion + " " + start.ToString("MMM-dd-yyyy", CultureInfo.InvariantCulture) + " MODBUS GATEWAY";
        }

        protected override void Command(string text)
        {
            string command = text.Trim().ToLowerInvariant();
            if (pending.Count > 0 && (command == "" || command == "q"))
            {
                if (command == "q")
                {
                    pending.Clear();
                }
                NextPage();
                Write("> ");
            }
            else if (command == "sffs info")
            {
                WriteLine("SFFS SUPPORTED");
                Write("> ");
            }
            else if (command.StartsWith("sffs ") || command.StartsWith("otafw "))
            {
                Firmware(text);     // GatewayDevice.Firmware.cs
                Write("> ");
            }
            else
            {
                pending.Clear();
                base.Command(text);
            }
        }

        protected override void Handle(string text)
        {
            string[] a = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string cmd = string.Join(" ", a).ToLowerInvariant();
            int n;

            if (cmd == "info")
            {
                WriteLine(InfoLine());
            }
            else if (cmd == "flash bootinfo")
            {
                FlashInfo("0x00178000", "mbLoader X" + bootloaderVersion);
            }
            else if (cmd == "flash appinfo")
            {
                FlashInfo("0x00104000", "modbusGW X" + ApVersion);
            }
            else if (cmd == "status")
            {
                WriteLine("Battery Voltage 12.05V");
                WriteLine("HW Version 1");
                WriteLine("HW Type 1");
                StatusEthernet();
                WriteLine("PacketsPerMinute: " + PacketsPerMinute());
                WriteLine("Debug Output: " + (dbg ? "On" : "Off"));
            }
            else if (cmd == "radio show")
            {
                WriteLine("Radio Firmware: V" + RadioVersion);
                WriteLine("Node Address: " + NodeAddress);
                WriteLine("Net Group: " + group);
                WriteLine("Network: " + network);
                WriteLine("RF Power: " + rfPower);
                WriteLine("Corp. ID: " + corpId);
                WriteLine("Node Type: Gateway");
            }
            else if (a.Length == 4 && cmd.StartsWith("radio set network ") && int.TryParse(a[3], out n))
            {
                network = n;
                WriteLine("-Radio network set to " + n + ".");
            }
            else if (a.Length == 4 && cmd.StartsWith("radio set group ") && int.TryParse(a[3], out n))
            {
                group = n;
                WriteLine("-Radio netgroup set to " + n + ".");
            }
            else if (a.Length == 4 && cmd.StartsWith("radio set corpid ") && int.TryParse(a[3], out n) && n >= 0 && n <= 4095)
            {
                corpId = n;
                key = "";               // a corporate ID replaces the encryption key
                WriteLine("-Radio corporate ID set to " + n + ".");
            }
            else if (a.Length == 4 && cmd.StartsWith("radio set power ") && int.TryParse(a[3], out n))
            {
                rfPower = n;
                WriteLine("RF Power set to " + n);
            }
            else if (cmd == "radio key")
            {
                WriteLine("Key: " + (key == "" ? "Not Set" : keyReadable ? key : "Not Readable"));
            }
            else if (a.Length == 3 && a[0].ToLowerInvariant() == "radio" && a[1].ToLowerInvariant() == "key")
            {
                // e: erase; r<key>: readable key; w<key>: write-only key
                char mode = char.ToLowerInvariant(a[2][0]);
                string newKey = a[2].Substring(1);
                if (mode == 'e' && newKey == "")
                {
                    key = "";
                }
                else if ((mode == 'r' || mode == 'w') && newKey.Length >= 6 && newKey.Length <= 16)
                {
                    key = newKey;
                    keyReadable = mode == 'r';
                }
                else
                {
                    WriteLine("ERROR: invalid key");
                    return;
                }
                WriteLine("Key: " + (key == "" ? "Not Set" : keyReadable ? key : "Not Readable"));
            }
            else if (cmd == "radio cal")
            {
                WriteLine("Key         : 0x2001");
            }
            else if (cmd == "radio survey")
            {
                // the channel of the gateway's network is heard at its strongest slave's signal, the others at the noise floor
                int heard = -100;
                foreach (Slave s in slaves)
                {
                    heard = Math.Max(heard, s.Rssi);
                }
                for (int c = 0; c < SurveyChannels; c++)
                {
                    WriteLine("Channel Scan: " + c + " " + (c == network % SurveyChannels ? heard : -100) + " dBm");
                }
                WriteLine("Radio Channel Survey Complete");
            }
            else if (cmd == "radio ota unlock")
            {
                WriteLine("PACTWARE " + (pactwareUnlocked ? "UNLOCKED" : "LOCKED"));
            }
            else if (a.Length == 4 && cmd.StartsWith("radio ota unlock 0x"))
            {
                uint value;
                if (uint.TryParse(a[3].Substring(2), NumberStyles.HexNumber, null, out value) && value == UnlockCode())
                {
                    pactwareUnlocked = true;
                }
                WriteLine("PACTWARE " + (pactwareUnlocked ? "UNLOCKED" : "LOCKED"));
            }
            else if (cmd == "cell show")
            {
                WriteLine("485 Baud: " + baud);
                WriteLine("485 UART: " + uart);
                WriteLine("Rsp Delay: " + rspDelay);
                WriteLine("Extended ID: " + extendedId);
                WriteLine("Slave ID: " + slaveId);
                WriteLine("Password: " + password);
            }
            else if (cmd.StartsWith("cell set "))
            {
                CellSet(a);
            }
            else if (cmd == "cell save")
            {
                LogEvent("SETTINGS");
                WriteLine("Cell save ok");
            }
            else if (cmd == "dbgon" || cmd == "dbgoff")
            {
                dbg = cmd == "dbgon";
                WriteLine("Debug Output " + (dbg ? "On" : "Off"));
            }
            else if (cmd == "mb info" || cmd == "mb info2")
            {
                string entries = "Using " + slaves.Count + " of " + SlaveEntries + " Slave Entries";
                WriteLine("Using " + RegistersUsed() + " of " + RegisterPool + " Modbus Registers");
                WriteLine(entries);
                foreach (Slave s in slaves)
                {
                    pending.Enqueue(SlaveLine(s));
                }
                tail.Add(entries);
                NextPage();
            }
            else if (a.Length == 3 && (cmd.StartsWith("mb show ") || cmd.StartsWith("mb show2 ")) && int.TryParse(a[2], out n))
            {
                MbShow(n);
            }
            else if (cmd == "route show")
            {
                foreach (Slave s in slaves)
                {
                    string route = s.Node + "(" + s.Rssi + ")";
                    Slave parent = slaves.Find(p => p.Node == s.Parent);
                    if (parent != null)
                    {
                        route += ":" + parent.Node + "(" + parent.Rssi + ")";
                    }
                    WriteLine("Addr " + s.Node + " hops=" + (parent == null ? 1 : 2) + " age=" + ((int)(DateTime.Now - start).TotalSeconds % s.Checkin) + " seq=1 route=" + route);
                }
                WriteLine("Total of " + slaves.Count + " routes.");
            }
            else if (HandleRemote(a, cmd))
            {
            }
            else if (ModulesCommand(a, cmd))
            {
            }
            else
            {
                WriteLine("ERROR: unknown command");
            }
        }

        private void FlashInfo(string address, string name)
        {
            WriteLine("Start: " + address);
            WriteLine("Name: " + name + " " + start.ToString("MMM-dd-yyyy", CultureInfo.InvariantCulture));
            WriteLine("Finish: " + address);
        }

        private void CellSet(string[] a)
        {
            int n;
            string what = a.Length > 2 ? a[2].ToLowerInvariant() : "";
            if (what == "password")
            {
                password = a.Length > 3 ? a[3] : "";
                WriteLine("-Password set");
                return;
            }
            if (a.Length != 4 ||
                !(what == "debug" ? int.TryParse(a[3].Replace("0x", ""), NumberStyles.HexNumber, null, out n) : int.TryParse(a[3], out n)))
            {
                WriteLine("ERROR: invalid operand");
                return;
            }
            switch (what)
            {
                case "baud":
                    baud = n;
                    break;
                case "uart":
                    uart = n;
                    break;
                case "slaveid":
                    slaveId = n;
                    break;
                case "rspdelay":
                    rspDelay = n;
                    break;
                case "extid":
                    extendedId = n;
                    break;
                case "debug":
                    cellDebug = n;
                    break;
                default:
                    WriteLine("ERROR: invalid operand");
                    return;
            }
            WriteLine("-485 " + what + " set to " + a[3]);
        }

        private void MbShow(int id)
        {
            string using_ = "Using " + RegistersUsed() + " of " + RegisterPool + " Modbus Registers";
            if (id == slaveId)
            {
                WriteLine("Slave " + id + " Gateway");
                pending.Enqueue(RegLine(0, 65530, slaveId));
                pending.Enqueue(RegLine(1, 65534, 2));
                pending.Enqueue(RegLine(2, 65535, 247));
            }
            else
            {
                Slave s = slaves.Find(x => x.Id == id);
                if (s == null)
                {
                    WriteLine("Slave " + id + " is not Initialized");
                    WriteLine(using_);
                    return;
                }
                WriteLine(SlaveLine(s));
                int i = 0;
                foreach (KeyValuePair<int, int> r in Registers(s))
                {
                    pending.Enqueue(RegLine(i++, r.Key, r.Value));
                }
            }
            tail.Add(using_);
            NextPage();
        }

        // a node's registers; register 1000 of a node that has it counts the seconds since the stand-in started,
        // so that a refresh of the register view shows a change
        private SortedDictionary<int, int> Registers(Slave s)
        {
            SortedDictionary<int, int> regs = new SortedDictionary<int, int>(s.Registers);
            if (regs.ContainsKey(1000))
            {
                regs[1000] = (int)(DateTime.Now - start).TotalSeconds & 0xFFFF;
            }
            return regs;
        }

        private static string RegLine(int index, int address, int value)
        {
            return "Reg[" + index + "] " + address + " = " + value;
        }

        private void NextPage()
        {
            for (int i = 0; i < PageSize && pending.Count > 0; i++)
            {
                WriteLine(pending.Dequeue());
            }
            if (pending.Count > 0)
            {
                WriteLine("<ENTER> for more, <Q> to quit");
                return;
            }
            foreach (string line in tail)
            {
                WriteLine(line);
            }
            tail.Clear();
        }

        private string SlaveLine(Slave s)
        {
            int ttl = s.Checkin * 5 / 60 + 2;
            return "Slave " + s.Id + " node=" + s.Node + " checkin=" + s.Checkin + " ttl=" + ttl + " RSSI=" + s.Rssi + " Batt=" + s.Batt +
                " NumRegs=" + s.Registers.Count + " Name=" + s.Name + " NodeVer=r" + s.NodeVer +
                " RadioVer=v" + (s.Sleeping ? (decimal.Parse(s.RadioVer, CultureInfo.InvariantCulture) + 128m).ToString("0.00", CultureInfo.InvariantCulture) : s.RadioVer) +
                " Type=" + s.Type;
        }

        private int RegistersUsed()
        {
            int used = 0;
            foreach (Slave s in slaves)
            {
                used += s.Registers.Count;
            }
            return used;
        }

        private int PacketsPerMinute()
        {
            double ppm = 0;
            foreach (Slave s in slaves)
            {
                ppm += 60.0 / s.Checkin;
            }
            return (int)Math.Round(ppm);
        }

        // the code that unlocks remote sensor configuration, as frmGW computes it from the gateway's node address
        private static uint UnlockCode()
        {
            uint value = 0;
            for (int i = 0; i < 8; i++)
            {
                value += NodeAddress;
                value <<= 3;
            }
            return value;
        }

        // with debug output and Modbus debugging (cell debug 0x2000) on: a Modbus master reads the gateway's
        // Modbus ID and register count every 2 seconds
        private void Poll(object state)
        {
            if (!dbg || (cellDebug & 0x2000) == 0)
            {
                return;
            }
            string request = slaveId.ToString("X2") + "03FFFA0002";
            string response = slaveId.ToString("X2") + "0304" + slaveId.ToString("X4") + RegistersUsed().ToString("X4");
            WriteLine("MB.recv crc=0x" + Crc(request) + ",data=" + request);
            WriteLine("MB.ReadRegs id=" + slaveId.ToString("X2") + " addr=FFFA len=2");
            WriteLine("MB.send crc=0x" + Crc(response) + ",data=" + response);
        }

        private static string Crc(string hex)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i + 1 < hex.Length; i += 2)
            {
                crc ^= byte.Parse(hex.Substring(i, 2), NumberStyles.HexNumber);
                for (int b = 0; b < 8; b++)
                {
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
                }
            }
            return crc.ToString("X4");
        }
    }
}
