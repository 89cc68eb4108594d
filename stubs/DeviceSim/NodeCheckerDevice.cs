// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// NodeCheckerDevice: the Node Checker radio (frmNodeChecker) and the nodes it reaches over the air, as
// frmNodeChecker, frmNodeChecker_config and frmGW_HART_provisioning talk to them:
//   "nc info"            -> "NC VERSION <v>", "NC GROUP <g>", "NC NETWORK <n>", "NC KEY <key or corporate ID>", "NC CRYPTO ON|OFF", "OK"
//   "RPUNLOCK <id>"      -> "RPUNLOCK OK <id> <device type> <main ver> <radio ver>" (the node reached) or "RPUNLOCK FAIL"
//   "rpsuppress <n>"     -> "RPSUPPRESS OK"
//   "o<ota frame>"       -> "OTA RSP <ota frame>" lines from the node reached: GET_ALL_PARAMS gives all its tags
//                           (in packets of up to 60 bytes), SET_PARAM stores the tags, CHECKIN and NWK_PROVISION are
//                           done; the reply's command is 0xFF (done) or 0xFE (refused)
//   "hart <frame>"       -> "HART RSP <frame>": the HART transmitters on the node's loop answer from their state
// Nodes (Modbus ID: kind): 1 Modbus RTU node (device type 45, step list 1), 2 MBRTU 3244MV node (110, step list 2),
// 3 HART node (43) whose loop holds a Yokogawa EJA (polling address 0), a Rosemount GWR (1), a VEGAFLEX 81 (2) and a
// Magnetrol 706 (3), 4 Link Scout (48; its check-in interval, Modbus ID and name), 5 4-20 mA Sentinel (42),
// 6 Cortex (100), 7 FloatScout (52); nodes 5-7 start with the settings of their dialogs. Every value written is kept and read back.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace DeviceSim
{
    internal class NodeCheckerDevice : Device
    {
        private class Node
        {
            public int DeviceType;
            public string MainVersion;
            public readonly SortedDictionary<byte, byte[]> Tags = new SortedDictionary<byte, byte[]>();
            public readonly List<HartSensor> Loop = new List<HartSensor>();
            public int Checkins;
            public byte Network = 16, Group = 1;
            public ushort CorpId = 0x1234;
        }

        private readonly Dictionary<int, Node> nodes = new Dictionary<int, Node>();
        private Node reached;
        private int suppress;

        public NodeCheckerDevice(Stream output) : base(output)
        {
            ApVersion = "1.70";
            nodes[1] = NewNode(45, "0.30", 1);
            nodes[2] = NewNode(110, "0.30", 7);
            Node hart = NewNode(43, "0.30", 3);
            hart.Loop.Add(HartSensor.Yokogawa(0));
            hart.Loop.Add(HartSensor.Rosemount(1));
            hart.Loop.Add(HartSensor.Vega(2));
            hart.Loop.Add(HartSensor.Magnetrol(3));
            nodes[3] = hart;
            // the Link Scout keeps its own tags: check-in interval (seconds, little-endian), Modbus ID, node name
            Node scout = new Node { DeviceType = 48, MainVersion = "0.30" };
            scout.Tags[1] = new byte[] { 120, 0 };
            scout.Tags[3] = new byte[] { 4 };
            scout.Tags[4] = Encoding.ASCII.GetBytes("LINKSCOUT4");
            nodes[4] = scout;
            nodes[5] = NewNode(42, "0.30", 5);
            nodes[6] = NewNode(100, "0.30", 6);
            nodes[7] = NewNode(52, "0.30", 7);
            // the settings their dialogs show (little-endian): the Sentinel's specific gravity and adaptive reporting
            // (watched value, duration, threshold), the Cortex's state change latch and debounce, the FloatScout's calibration
            nodes[5].Tags[0x78] = BitConverter.GetBytes(1.1f);
            nodes[5].Tags[0x51] = new byte[] { 1, 0 };
            nodes[5].Tags[0x52] = new byte[] { 60 };
            nodes[5].Tags[0x53] = BitConverter.GetBytes(0.5f);
            nodes[6].Tags[0x40] = new byte[] { 1 };
            nodes[6].Tags[0x41] = new byte[] { 10 };
            nodes[6].Tags[0x42] = new byte[] { 0 };
            nodes[6].Tags[0x43] = new byte[] { 0 };
            nodes[6].Tags[0x44] = new byte[] { 20, 0 };
            nodes[6].Tags[0x45] = new byte[] { 40, 0 };
            nodes[7].Tags[0x4D] = BitConverter.GetBytes(0.25f);
            nodes[7].Tags[0x4E] = BitConverter.GetBytes(10f);
        }

        private static Node NewNode(int type, string version, byte modbusId)
        {
            Node n = new Node { DeviceType = type, MainVersion = version };
            n.Tags[3] = new byte[] { modbusId };        // MODBUS_ID
            n.Tags[20] = new byte[] { 0x08 };           // baud 9600
            n.Tags[21] = new byte[] { 0x00 };           // 8N1
            n.Tags[22] = new byte[] { 2 };              // pause 100 ms
            n.Tags[23] = new byte[] { 20 };             // timeout 1000 ms
            // two program steps: holding registers 40001 x 2 and input registers 30010 x 1
            n.Tags[24] = new byte[] { modbusId, 3, 0x00, 0x00, 0x00, 0x02 };
            n.Tags[25] = new byte[] { modbusId, 4, 0x00, 0x09, 0x00, 0x01 };
            return n;
        }

        protected override string Banner(bool radio)
        {
            return radio ? "Fenletec Radio module r" + RadioVersion : "Fenletec Node Checker r" + ApVersion;
        }

        protected override void Handle(string text)
        {
            string[] a = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string cmd = a[0].ToLowerInvariant();
            int id;
            if (cmd == "nc" && a.Length == 2 && a[1].ToLowerInvariant() == "info")
            {
                WriteLine("NC VERSION " + ApVersion);
                WriteLine("NC GROUP 1");
                WriteLine("NC NETWORK 16");
                WriteLine("NC KEY 1234");        // the corporate ID, while encryption is off
                WriteLine("NC CRYPTO OFF");
                WriteLine("OK");
            }
            else if (cmd == "rpunlock" && a.Length == 2 && int.TryParse(a[1], out id))
            {
                if (nodes.TryGetValue(id, out reached))
                {
                    WriteLine("RPUNLOCK OK " + id + " " + reached.DeviceType + " " + reached.MainVersion + " " + RadioVersion);
                }
                else
                    WriteLine("RPUNLOCK FAIL");
            }
            else if (cmd == "rpsuppress" && a.Length == 2 && int.TryParse(a[1], out suppress))
            {
                WriteLine("RPSUPPRESS OK");
            }
            else if (cmd.StartsWith("o") && cmd.Length >= 9 && reached != null && IsHex(cmd.Substring(1)))
            {
                Ota(Hex(cmd.Substring(1)));
            }
            else if (cmd == "hart" && a.Length == 2 && reached != null && IsHex(a[1]))
            {
                byte[] reply = Hart(Hex(a[1]));
                if (reply != null)
                    WriteLine("HART RSP " + ToHex(reply));
            }
            else
            {
                WriteLine("* unknown command");
            }
        }

        // the value length of each tag, as the toolkit's parsers read it
        private static int TagLength(byte tag)
        {
            if (tag >= 24 && tag <= 57) return 6;           // program step: Modbus ID, function, address, count
            switch (tag)
            {
                case 3: case 20: case 21: case 22: case 23: return 1;
                case 1: return 2;                                       // check-in interval
                case 4: return 10;                                      // node name
                case 0x40: case 0x41: case 0x42: case 0x43: return 1;   // state change latch
                case 0x44: case 0x45: return 2;                         // debounce
                case 0x4D: case 0x4E: case 0x78: return 4;              // calibration, specific gravity
                case 0x51: return 2;                                    // adaptive reporting: watched value,
                case 0x52: return 1;                                    // duration,
                case 0x53: return 4;                                    // threshold
            }
            return 0;
        }

        private void Ota(byte[] f)
        {
            if (f.Length < 4) return;
            byte seq = f[0], module = f[1], command = f[2];
            byte[] p = f.Skip(4).ToArray();
            if (command == 0x00)                        // GET_ALL_PARAMS
            {
                List<byte> all = new List<byte>();
                foreach (KeyValuePair<byte, byte[]> t in reached.Tags)
                {
                    if (t.Key >= 24 && t.Key <= 57 && t.Value.All(b => b == 0)) continue;
                    all.Add(t.Key);
                    all.AddRange(t.Value);
                }
                List<byte[]> packets = new List<byte[]>();
                List<byte> cur = new List<byte>();
                for (int i = 0; i < all.Count;)
                {
                    int len = 1 + TagLength(all[i]);
                    if (cur.Count + len > 60) { packets.Add(cur.ToArray()); cur.Clear(); }
                    cur.AddRange(all.GetRange(i, len));
                    i += len;
                }
                packets.Add(cur.ToArray());
                for (int i = 0; i < packets.Count; i++)
                    Reply(seq, module, 0xFF, (byte)(((i + 1) << 4) | packets.Count), packets[i]);
                return;
            }
            bool ok = true;
            if (command == 0x02)                        // SET_PARAM
            {
                Dictionary<byte, byte[]> set = new Dictionary<byte, byte[]>();
                for (int i = 0; i < p.Length && ok;)
                {
                    int len = TagLength(p[i]);
                    ok = len > 0 && i + 1 + len <= p.Length;
                    if (ok) set[p[i]] = p.Skip(i + 1).Take(len).ToArray();
                    i += 1 + len;
                }
                if (ok)
                    foreach (KeyValuePair<byte, byte[]> t in set)
                        reached.Tags[t.Key] = t.Value;
            }
            else if (command == 0x04)                   // CHECKIN
                reached.Checkins++;
            else if (command == 0x08 && p.Length == 4)  // NWK_PROVISION: network, group, corporate ID
            {
                reached.Network = p[0];
                reached.Group = p[1];
                reached.CorpId = (ushort)((p[2] << 8) | p[3]);
            }
            else
                ok = false;
            Reply(seq, module, (byte)(ok ? 0xFF : 0xFE), 0x11, new byte[0]);
        }

        private void Reply(byte seq, byte module, byte command, byte index, byte[] payload)
        {
            WriteLine("OTA RSP " + ToHex(new byte[] { seq, module, command, index }.Concat(payload).ToArray()));
        }

        // a HART request frame: the transmitter addressed answers, or none
        private byte[] Hart(byte[] f)
        {
            int j = 0;
            while (j < f.Length && f[j] == 0xFF) j++;
            if (f.Length < j + 5) return null;
            bool longFrame = (f[j] & 0x80) != 0;
            byte[] address = f.Skip(j + 1).Take(longFrame ? 5 : 1).ToArray();
            int k = j + 1 + address.Length;
            if (f.Length < k + 3) return null;
            byte cmd = f[k];
            byte[] payload = f.Skip(k + 2).Take(f[k + 1]).ToArray();
            HartSensor s = reached.Loop.FirstOrDefault(x => longFrame ? x.Matches(address) : x.PollingAddress == (address[0] & 0x3F));
            if (s == null) return null;
            byte[] data = s.Answer(cmd, payload);
            if (data == null) return null;
            List<byte> r = new List<byte> { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, (byte)(longFrame ? 0x86 : 0x06) };
            r.AddRange(address);
            r.Add(cmd);
            r.Add((byte)(data.Length + 2));
            r.Add(0);                                   // communication status
            r.Add(0);                                   // device status
            r.AddRange(data);
            byte sum = 0;
            for (int i = 5; i < r.Count; i++) sum ^= r[i];
            r.Add(sum);
            return r.ToArray();
        }

        private static bool IsHex(string s)
        {
            return s.Length % 2 == 0 && s.All(Uri.IsHexDigit);
        }

        private static byte[] Hex(string s)
        {
            byte[] b = new byte[s.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = Convert.ToByte(s.Substring(2 * i, 2), 16);
            return b;
        }

        private static string ToHex(byte[] b)
        {
            return string.Concat(b.Select(x => x.ToString("X2")));
        }

        private static byte[] Be(float v)
        {
            byte[] b = BitConverter.GetBytes(v);
            Array.Reverse(b);
            return b;
        }

        // one HART transmitter on the node's loop; it keeps every value written
        private class HartSensor
        {
            public byte PollingAddress;
            private byte mfg, devType;
            private byte[] id;
            private byte pvUnits, display;
            private float current = 12f, pv, sv, tv, qv, urv, lrv, usl, lsl, minSpan;
            private byte[] longTag = new byte[32];
            private byte[] assignments = { 0, 1, 2, 3 };
            private readonly Dictionary<int, ushort> registers = new Dictionary<int, ushort>();        // Rosemount
            private float atc;
            private readonly Dictionary<int, byte[]> vega = new Dictionary<int, byte[]>();             // VEGA register data
            private readonly Dictionary<byte, byte[]> written = new Dictionary<byte, byte[]>();        // Magnetrol: by write command
            private readonly Dictionary<byte, byte[]> family = new Dictionary<byte, byte[]>();         // Magnetrol 0x1F: by read sub-command

            private HartSensor(byte address, byte mfg, byte devType, byte[] id, byte units, float pv)
            {
                PollingAddress = address;
                this.mfg = mfg;
                this.devType = devType;
                this.id = id;
                pvUnits = units;
                this.pv = pv; sv = pv / 2; tv = 21.5f; qv = 0;
                urv = 100; lrv = 0; usl = 200; lsl = -200; minSpan = 1;
            }

            public static HartSensor Yokogawa(byte address)
            {
                return new HartSensor(address, 0x37, 0x5C, new byte[] { 0x10, 0x20, 0x30 }, 6 /* psi */, 42.5f);
            }

            public static HartSensor Rosemount(byte address)
            {
                HartSensor s = new HartSensor(address, 0x26, 0x51, new byte[] { 0x11, 0x21, 0x31 }, 45 /* m */, 3.2f);
                s.SetU32(282, 1);           // probe type
                s.SetFloat(284, 6.0f);      // probe length (m)
                s.registers[300] = 1; s.registers[301] = 0; s.registers[304] = 45;
                s.SetFloat(1000, 8.0f); s.SetFloat(1004, 0.1f); s.SetFloat(1008, 0.2f); s.SetU32(1016, 0);
                s.SetU32(1220, 0x100); s.SetFloat(1228, 2.0f); s.SetFloat(1236, 10.0f);
                s.SetU32(1254, 2); s.SetFloat(1256, 0.3f); s.SetU32(1258, 1);
                s.registers[50110] = 500;
                return s;
            }

            public static HartSensor Vega(byte address)
            {
                HartSensor s = new HartSensor(address, 0x62, 0xD5, new byte[] { 0x12, 0x22, 0x32 }, 45, 1.7f);
                s.vega[161] = new byte[] { 0x6A }.Concat(Be(4.0f)).ToArray();
                s.vega[132] = new byte[] { 0x0A }.Concat(Be(0.5f)).ToArray();
                s.vega[146] = new byte[] { 0, 45 };
                s.vega[170] = Be(3.5f).Concat(Be(0.5f)).Concat(Be(0f)).Concat(Be(100f)).ToArray();
                s.vega[176] = Be(3.8f).Concat(Be(0.6f)).Concat(Be(0f)).Concat(Be(100f)).ToArray();
                s.vega[158] = new byte[] { 0, 1, 0, 0, 0, 0, 0, 0, 0 }.Concat(Be(80f)).Concat(new byte[] { 0 }).ToArray();
                s.vega[305] = Be(2.5f);
                s.vega[232] = new byte[] { 0, 1, 2, 14 };
                return s;
            }

            public static HartSensor Magnetrol(byte address)
            {
                HartSensor s = new HartSensor(address, 0x56, 0xE0, new byte[] { 0x13, 0x23, 0x33 }, 44 /* ft */, 5.0f);
                s.written[0x82] = new byte[] { 1 };             // 706 probe model code
                s.written[0x84] = Be(1.5f);                     // probe length
                s.written[0x86] = Be(0f);                       // level offset
                s.written[0x88] = new byte[] { 1 };             // dielectric range
                s.written[0x8A] = new byte[] { 0 };             // probe mount
                s.written[0x8C] = Be(0f);                       // level trim
                s.written[0x8E] = new byte[] { 0 };             // measurement type
                s.written[0x94] = new byte[] { 0 };             // probe coating
                s.written[0xA0] = new byte[] { 50 };            // sensitivity
                s.written[0xB6] = new byte[] { 0, 40 };         // level threshold
                s.written[0xBE] = new byte[] { 0 }.Concat(Be(2.0f)).ToArray();   // upper dielectric
                s.family[8] = new byte[] { 0 };                 // 705 adaptor: no
                s.family[10] = new byte[] { 0, 26 };            // 705 probe model
                Encoding.ASCII.GetBytes("MAGNETROL 706").CopyTo(s.longTag, 0);
                return s;
            }

            public bool Matches(byte[] a)
            {
                return (a[0] & 0x3F) == (mfg & 0x3F) && a[1] == devType && a[2] == id[0] && a[3] == id[1] && a[4] == id[2];
            }

            private void SetFloat(int reg, float v) { SetU32(reg, BitConverter.ToUInt32(BitConverter.GetBytes(v), 0)); }

            // a 32-bit value in two registers, the low word first
            private void SetU32(int reg, uint v) { registers[reg] = (ushort)(v & 0xFFFF); registers[reg + 1] = (ushort)(v >> 16); }

            private static float F(byte[] p, int at)
            {
                return BitConverter.ToSingle(new[] { p[at + 3], p[at + 2], p[at + 1], p[at] }, 0);
            }

            // the reply's data after the two status bytes, or null for a command it does not know
            public byte[] Answer(byte cmd, byte[] p)
            {
                switch (cmd)
                {
                    case 0:     // READ_UNIQUE_IDENTIFIER
                        return new byte[] { 254, mfg, devType, 5, 7, 1, 1, 1, 0, id[0], id[1], id[2] };
                    case 3:     // READ_CURRENT_AND_DYNAMIC_VARIABLES
                        return Be(current).Concat(new[] { pvUnits }).Concat(Be(pv)).Concat(new[] { pvUnits }).Concat(Be(sv))
                            .Concat(new byte[] { 32 }).Concat(Be(tv)).Concat(new byte[] { 57 }).Concat(Be(qv)).ToArray();
                    case 6:     // WRITE_POLLING_ADDRESS
                        if (p.Length < 1) return null;
                        PollingAddress = (byte)(p[0] & 0x3F);
                        return new[] { PollingAddress };
                    case 15:    // READ_DEVICE_INFORMATION
                        return new byte[] { 0, 0, pvUnits }.Concat(Be(urv)).Concat(Be(lrv)).Concat(Be(0.5f)).Concat(new byte[] { 251, 250, 0 }).ToArray();
                    case 20:    // READ_LONG_TAG
                        return longTag;
                    case 35:    // WRITE_RANGE_VALUES: unit, URV, LRV
                        if (p.Length < 9) return null;
                        pvUnits = p[0]; urv = F(p, 1); lrv = F(p, 5);
                        return p;
                    case 44:    // WRITE_PV_UNITS
                        if (p.Length < 1) return null;
                        pvUnits = p[0];
                        return p;
                    case 50:    // READ_DYNAMIC_VARIABLE_ASSIGNMENTS
                        return assignments;
                    case 51:    // WRITE_DYNAMIC_VARIABLE_ASSIGNMENTS
                        if (p.Length < 4) return null;
                        assignments = p.Take(4).ToArray();
                        return p;
                    case 54:    // READ_DEVICE_VARIABLE_INFORMATION
                        return new byte[] { 0, 0, 0, 0, pvUnits }.Concat(Be(usl)).Concat(Be(lsl)).Concat(Be(0.5f)).Concat(Be(minSpan)).Concat(new byte[] { 64, 0 }).ToArray();
                    case 152:   // READ_DISPLAY_SELECT
                        return new byte[] { display, 0xFA, 0xFA, 0xFA, 0, 0, 1, 2, 1 };
                    case 153:   // WRITE_DISPLAY_SELECT
                        if (p.Length < 1) return null;
                        display = p[0];
                        return p;
                    case 201:   // READ_ROSEMOUNT_HOLDING_REG: start, count
                    {
                        if (p.Length < 4) return null;
                        int start = (p[0] << 8) | p[1], count = (p[2] << 8) | p[3];
                        List<byte> r = new List<byte>(p.Take(4));
                        for (int i = 0; i < count; i++)
                        {
                            ushort v;
                            registers.TryGetValue(start + i, out v);
                            r.Add((byte)(v >> 8));
                            r.Add((byte)v);
                        }
                        return r.ToArray();
                    }
                    case 202:   // WRITE_ROSEMOUNT_HOLDING_REG: start, count, data
                    {
                        if (p.Length < 4) return null;
                        int start = (p[0] << 8) | p[1], count = (p[2] << 8) | p[3];
                        if (p.Length < 4 + 2 * count) return null;
                        for (int i = 0; i < count; i++)
                            registers[start + i] = (ushort)((p[4 + 2 * i] << 8) | p[5 + 2 * i]);
                        // the surface threshold (ATC): 65000 = 0x53 with the value (a float in 65004-65005) sets it, 0x51 saves it to 50110
                        if (start == 65000 && registers[65000] == 0x53)
                            atc = BitConverter.ToSingle(BitConverter.GetBytes((uint)(registers[65004] | (registers[65005] << 16))), 0);
                        else if (start == 65000 && registers[65000] == 0x51)
                            registers[50110] = (ushort)atc;
                        return p.Take(4).ToArray();
                    }
                    case 128:   // READ_OHMART_VEGA: 01 05 03 FC <register>
                    {
                        if (p.Length < 6) return null;
                        int reg = (p[4] << 8) | p[5];
                        byte[] data;
                        if (!vega.TryGetValue(reg, out data)) return null;
                        return new byte[] { 1, 0, 0, 0x51, (byte)(reg >> 8), (byte)reg }.Concat(data).ToArray();
                    }
                    case 129:   // WRITE_OHMART_VEGA, or the Magnetrol 706's model read (no payload)
                        if (p.Length == 0 && written.ContainsKey(0x82)) return written[0x82];
                        return WriteVega(p) ? p.Take(2).ToArray() : null;
                    case 0x1F:  // Magnetrol device family command: FD <sub> ...
                    {
                        if (p.Length < 2 || p[0] != 0xFD) return null;
                        byte sub = p[1];
                        if (sub == 9 && p.Length >= 3) family[8] = new[] { p[2] };
                        if (sub == 11 && p.Length >= 4) family[10] = new byte[] { 0, p[3] };
                        byte[] value;
                        return new byte[] { 0xFD, sub }.Concat(family.TryGetValue(sub, out value) ? value : new byte[0]).ToArray();
                    }
                    case 0xA1:  // READ_MGNTRL_SN
                        return new byte[] { 0x70, 0x60, 0x12, 0x34, 0x56, 0x78, 0x9A, 0, 0, 0, 1 };
                    case 0xB2:  // READ_MGNTRL_HW_AND_FW_VERSION
                        return new byte[] { 3 }.Concat(Encoding.ASCII.GetBytes("1.2A            ")).ToArray();
                    case 0xFC:  // WRITE_MGNTRL_SETUP_WIZARD_PARAMS: 08, long tag
                        if (p.Length < 2 || p[0] != 8) return null;
                        longTag = new byte[32];
                        Array.Copy(p, 1, longTag, 0, Math.Min(32, p.Length - 1));
                        return new byte[] { 8 };
                    case 0x22: case 0x96: case 0xBA:   // damping, password, setpoints: done
                        return new byte[0];
                }
                // Magnetrol parameters: each read command is answered with what its write command (the next number) stored
                byte[] stored;
                if (mfg == 0x56 && (cmd & 1) == 0 && cmd >= 0x82) { written[cmd] = p; return new byte[0]; }
                if (mfg == 0x56 && written.TryGetValue((byte)(cmd + 1), out stored)) return stored;
                return null;
            }

            // a VEGA parameter write: <01 len 03|04 FC reg>... or, for the HART variables, 04 and four 07 04 FC 00 E8 <n> <value>
            private bool WriteVega(byte[] p)
            {
                if (p.Length == 29 && p[0] == 4)
                {
                    for (int g = 0; g < 4; g++)
                    {
                        int n = p[1 + 7 * g + 5];
                        if (n >= 1 && n <= 4) vega[232][n - 1] = p[1 + 7 * g + 6];
                    }
                    return true;
                }
                if (p.Length < 8 || p[3] != 0xFC) return false;
                int reg = (p[4] << 8) | p[5];
                switch (reg)
                {
                    case 161: case 132:         // mode byte and float
                        if (p.Length < 11) return false;
                        vega[reg] = p.Skip(6).Take(5).ToArray();
                        return true;
                    case 170: case 176:         // distance B, distance A, min, max
                        if (p.Length < 22) return false;
                        vega[reg] = p.Skip(6).Take(16).ToArray();
                        return true;
                    case 305:                   // dielectric constant, solids
                        if (p.Length < 11) return false;
                        vega[reg] = p.Skip(7).Take(4).ToArray();
                        return true;
                    case 158:                   // application: sub-index and value
                    {
                        byte[] d = vega[158];
                        switch (p[6])
                        {
                            case 1: d[0] = p[7]; return true;       // type of medium
                            case 2: d[1] = p[7]; return true;       // liquids application
                            case 3: d[2] = p[7]; return true;       // solids application
                            case 5: d[4] = p[7]; return true;       // properties of medium
                            case 8: d[13] = p[7]; return true;      // gas layer
                            case 7:                                 // dielectric constant, liquids
                                if (p.Length < 11) return false;
                                Array.Copy(p, 7, d, 9, 4);
                                return true;
                        }
                        return false;
                    }
                }
                return false;
            }
        }
    }
}
