// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// GatewayDevice, the remote session: frmGW's remote configuration of a slave node through the gateway.
// "radio ota wake <node> <minutes>" arms a sleeper's wake-up ("WAKEUP ARMED:<node>"; 0 minutes disarms:
// "WAKEUP DISARMED:<node>"); "radio ota connect <node>" connects ("AWAKE NOTIFICATION:<node>", for an armed
// sleeper 2 seconds later, at its "check-in"); "radio ota sleep <node>" ends the session ("SLEEP NOTIFICATION:<node>").
// "radio ota pkt <frame>" hands an ota_frame (hex: seqnum, module, command, packet index, payload) to the
// connected node, which answers "OTA RSP <frame>" (the frame the third token, as the forms read it) with the same seqnum and command 0xFF (accepted) or
// 0xFE (not accepted). The Mirador / Vista nodes (types 28 / 98) keep their configuration as tag + value pairs
// (values little-endian, lengths as sfConfig.getLengthfromTag): get all parameters (packets of at most
// 48 bytes, the packet index's high nibble the packet, low nibble the count), get / set parameters (setting the clock
// tag sets the node's clock, which runs on from there), check-in, pump / valve relay (answered with the relay and its
// new state), force calibration (the calibration runs 5 seconds, output status bit 2), clear volume (the node's Modbus
// register 1103, the master volume, goes to 0) and the Modbus TCP server (0: read, 1 and twelve octets: write the IP
// address, gateway and netmask; answered with the request's first byte and the addresses).

using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace DeviceSim
{
    internal partial class GatewayDevice
    {
        private const int OtaPacketSize = 48;
        private const int CalSeconds = 5;
        private const int MasterVolumeRegister = 1103;

        // the tags (sfConfig.NCConfigTag) the node answers
        private const byte CHECKIN_SENT = 0x01, MODBUS_ID = 0x03, NAME = 0x04, MODBUS_BAUD = 0x05, MODBUS_UART = 0x06;
        private const byte CHEM_INJ_MODE = 0x70, CONTR_HR = 0x71, CONTR_MIN = 0x72, POT = 0x73, CUR_TIME = 0x74, POI = 0x75, PR = 0x76;
        private const byte PUMP_CONST = 0x77, SPEC_GRAV = 0x78, SENSOR_OFFS = 0x79, SIGHT_TUBE_DIAM = 0x7A, SCALE_LOW = 0x7B, SCALE_HIGH = 0x7C;
        private const byte LAST_CAL_TIME = 0x7D, DR = 0x7E, ERROR_BITS = 0x7F, OUTPUT_STATUS = 0x80;
        private const byte MIN_TANK_LEVEL = 0xC8, HIGH_TEMP_SHUTOFF = 0xC9, TEMP_SENSOR_BITS = 0xCA, SIGHT_TUBE_TOP = 0xCB;
        private const byte MIN_CHANGE_FLC = 0xCD, INTERVAL_FLC = 0xCE, SIGHT_TUBE_BOTTOM = 0xCF;
        private const byte PUMPTYPE = 0xD5, PUMPRATE = 0xD6, CALTIMELIMIT = 0xD7, MIN_COLUMN_LEVEL = 0xD8, PUMPRANGE_MV = 0xD9, VOLTAGE_ADJUST = 0xDA, TIMEBASE_UNITS = 0xDB;
        // the commands (sfConfig.NCConfigCommand)
        private const byte GET_ALL_PARAMS = 0x00, GET_PARAM = 0x01, SET_PARAM = 0x02, CHECKIN = 0x04, RELAY_CTRL = 0x09;
        private const byte FORCE_CAL = 0x0D, CLEAR_VOL = 0x0E, ABORT_CAL = 0x0F, MB_TCP_SERVER = 0x10;

        private class OtaNode
        {
            public SortedDictionary<byte, byte[]> Tags = new SortedDictionary<byte, byte[]>();
            public DateTime CalEnd = DateTime.MinValue;
            public TimeSpan Clock;          // the node's clock less the PC's
            public byte[] MbTcp = { 192, 168, 0, 60, 192, 168, 0, 1, 255, 255, 255, 0 };
        }

        private readonly Dictionary<uint, OtaNode> otaNodes = new Dictionary<uint, OtaNode>();
        private readonly HashSet<uint> armed = new HashSet<uint>();
        private uint connected;             // the node of the open session, 0: none
        private Timer wakeup;

        private OtaNode Node(Slave s)
        {
            OtaNode n;
            if (!otaNodes.TryGetValue(s.Node, out n))
            {
                n = new OtaNode();
                n.Tags[CHECKIN_SENT] = BitConverter.GetBytes((ushort)s.Checkin);
                n.Tags[MODBUS_ID] = new[] { (byte)s.Id };
                byte[] name = new byte[10];
                Encoding.ASCII.GetBytes(s.Name, 0, Math.Min(10, s.Name.Length), name, 0);
                n.Tags[NAME] = name;
                n.Tags[MODBUS_BAUD] = new byte[] { 4 };
                n.Tags[MODBUS_UART] = new byte[] { 0 };
                n.Tags[CHEM_INJ_MODE] = new byte[] { 1 };
                n.Tags[CONTR_HR] = new byte[] { 8 };
                n.Tags[CONTR_MIN] = new byte[] { 0 };
                n.Tags[POT] = BitConverter.GetBytes((ushort)300);
                n.Tags[POI] = BitConverter.GetBytes((ushort)600);
                n.Tags[PR] = BitConverter.GetBytes(1.0f);
                n.Tags[TIMEBASE_UNITS] = BitConverter.GetBytes((ushort)0);
                n.Tags[DR] = BitConverter.GetBytes(2.5f);
                n.Tags[ERROR_BITS] = BitConverter.GetBytes((ushort)0);
                n.Tags[PUMP_CONST] = BitConverter.GetBytes(0.0125f);
                n.Tags[LAST_CAL_TIME] = new byte[14];
                Array.Copy(TimeBytes(new DateTime(2026, 1, 5, 9, 30, 0)), n.Tags[LAST_CAL_TIME], 7);
                n.Tags[SPEC_GRAV] = BitConverter.GetBytes(1.0f);
                n.Tags[SCALE_LOW] = BitConverter.GetBytes(0.0f);
                n.Tags[SCALE_HIGH] = BitConverter.GetBytes(100.0f);
                n.Tags[SENSOR_OFFS] = BitConverter.GetBytes(0.0f);
                n.Tags[MIN_TANK_LEVEL] = BitConverter.GetBytes((ushort)10);
                n.Tags[MIN_COLUMN_LEVEL] = BitConverter.GetBytes((ushort)5);
                n.Tags[VOLTAGE_ADJUST] = BitConverter.GetBytes((ushort)0);
                n.Tags[TEMP_SENSOR_BITS] = new byte[] { 0 };
                n.Tags[HIGH_TEMP_SHUTOFF] = BitConverter.GetBytes(60.0f);
                n.Tags[SIGHT_TUBE_TOP] = BitConverter.GetBytes(20.0f);
                n.Tags[SIGHT_TUBE_BOTTOM] = BitConverter.GetBytes(2.0f);
                n.Tags[SIGHT_TUBE_DIAM] = BitConverter.GetBytes(0.804f);
                n.Tags[INTERVAL_FLC] = BitConverter.GetBytes((uint)3600);
                n.Tags[MIN_CHANGE_FLC] = BitConverter.GetBytes(0.5f);
                n.Tags[OUTPUT_STATUS] = new byte[] { 0 };
                n.Tags[PUMPTYPE] = BitConverter.GetBytes((ushort)0);
                n.Tags[CALTIMELIMIT] = BitConverter.GetBytes((ushort)10);
                n.Tags[PUMPRATE] = BitConverter.GetBytes((ushort)50);
                n.Tags[PUMPRANGE_MV] = BitConverter.GetBytes((ushort)5000);
                otaNodes[s.Node] = n;
            }
            return n;
        }

        // month, day, year - 2000, day of week, hour, minute, second
        private static byte[] TimeBytes(DateTime t)
        {
            return new[] { (byte)t.Month, (byte)t.Day, (byte)(t.Year - 2000), (byte)t.DayOfWeek, (byte)t.Hour, (byte)t.Minute, (byte)t.Second };
        }

        // the radio ota commands of a remote session; false for any other command
        private bool HandleRemote(string[] a, string cmd)
        {
            uint node;
            int minutes;
            if (!cmd.StartsWith("radio ota ") || a.Length < 4)
            {
                return false;
            }
            if (a[2].ToLowerInvariant() == "pkt")
            {
                OtaPacket(a[3]);
                return true;
            }
            if (!uint.TryParse(a[3], out node))
            {
                return false;
            }
            Slave s = slaves.Find(x => x.Node == node);
            string what = a[2].ToLowerInvariant();
            if (s == null && (what == "wake" || what == "connect" || what == "sleep"))
            {
                WriteLine("ERROR: unknown node " + node);
            }
            else if (what == "wake" && a.Length == 5 && int.TryParse(a[4], out minutes))
            {
                if (minutes == 0)
                {
                    armed.Remove(node);
                    WriteLine("WAKEUP DISARMED:" + node);
                }
                else
                {
                    armed.Add(node);
                    WriteLine("WAKEUP ARMED:" + node);
                }
            }
            else if (what == "connect")
            {
                if (!s.Sleeping)
                {
                    connected = node;
                    WriteLine("AWAKE NOTIFICATION:" + node);
                }
                else if (armed.Contains(node))
                {
                    WriteLine("Connecting to " + node + " at its next check-in");
                    wakeup = new Timer(Awake, node, 2000, Timeout.Infinite);
                }
                else
                {
                    WriteLine("ERROR: wakeup not armed for " + node);
                }
            }
            else if (what == "sleep")
            {
                if (connected == node)
                {
                    connected = 0;
                }
                WriteLine("SLEEP NOTIFICATION:" + node);
            }
            else
            {
                return false;
            }
            return true;
        }

        private void Awake(object state)
        {
            uint node = (uint)state;
            if (armed.Remove(node))
            {
                connected = node;
                WriteLine("AWAKE NOTIFICATION:" + node);
            }
        }

        private void OtaPacket(string hex)
        {
            Slave s = slaves.Find(x => x.Node == connected);
            byte[] f;
            try
            {
                f = new byte[hex.Length / 2];
                for (int i = 0; i < f.Length; i++)
                {
                    f[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
                }
            }
            catch (FormatException)
            {
                f = new byte[0];
            }
            if (s == null || f.Length < 4)
            {
                WriteLine("ERROR: no remote session");
                return;
            }
            byte seq = f[0], module = f[1], command = f[2];
            List<byte> req = new List<byte>(f);
            req.RemoveRange(0, 4);
            if (s.Type != 28 && s.Type != 98)
            {
                OtaReply(seq, module, 0xFE, 0x11, new List<byte>());
                return;
            }
            OtaNode n = Node(s);
            n.Tags[CUR_TIME] = TimeBytes(DateTime.Now + n.Clock);
            n.Tags[OUTPUT_STATUS][0] = (byte)((n.Tags[OUTPUT_STATUS][0] & 0x03) | (DateTime.Now < n.CalEnd ? 0x04 : 0));
            List<byte> data = new List<byte>();
            bool ok = true;
            switch (command)
            {
                case GET_ALL_PARAMS:
                    List<List<byte>> packets = new List<List<byte>> { new List<byte>() };
                    foreach (KeyValuePair<byte, byte[]> t in n.Tags)
                    {
                        if (packets[packets.Count - 1].Count + 1 + t.Value.Length > OtaPacketSize)
                        {
                            packets.Add(new List<byte>());
                        }
                        packets[packets.Count - 1].Add(t.Key);
                        packets[packets.Count - 1].AddRange(t.Value);
                    }
                    for (int i = 0; i < packets.Count; i++)
                    {
                        OtaReply(seq, module, 0xFF, (byte)(((i + 1) << 4) | packets.Count), packets[i]);
                    }
                    return;
                case GET_PARAM:
                    foreach (byte tag in req)
                    {
                        ok &= n.Tags.ContainsKey(tag);
                        if (ok)
                        {
                            data.Add(tag);
                            data.AddRange(n.Tags[tag]);
                        }
                    }
                    break;
                case SET_PARAM:
                    Dictionary<byte, byte[]> values = new Dictionary<byte, byte[]>();
                    for (int i = 0; ok && i < req.Count; )
                    {
                        byte tag = req[i++];
                        ok = n.Tags.ContainsKey(tag) && tag != OUTPUT_STATUS && i + n.Tags[tag].Length <= req.Count;
                        if (ok)
                        {
                            values[tag] = req.GetRange(i, n.Tags[tag].Length).ToArray();
                            i += n.Tags[tag].Length;
                        }
                    }
                    if (ok)
                    {
                        foreach (KeyValuePair<byte, byte[]> v in values)
                        {
                            n.Tags[v.Key] = v.Value;
                        }
                        byte[] t;
                        if (values.TryGetValue(CUR_TIME, out t))
                        {
                            n.Clock = new DateTime(2000 + t[2], t[0], t[1], t[4], t[5], t[6]) - DateTime.Now;
                        }
                    }
                    break;
                case CHECKIN:
                    break;
                case RELAY_CTRL:            // relay 0 the pump (bit 0: on), relay 1 the valve (bit 1: closed)
                    ok = req.Count == 2 && req[0] <= 1;
                    if (ok)
                    {
                        byte bit = (byte)(1 << req[0]);
                        n.Tags[OUTPUT_STATUS][0] = (byte)(req[1] != 0 ? n.Tags[OUTPUT_STATUS][0] | bit : n.Tags[OUTPUT_STATUS][0] & ~bit);
                        data.Add(req[0]);
                        data.Add((byte)((n.Tags[OUTPUT_STATUS][0] & bit) != 0 ? 1 : 0));
                    }
                    break;
                case FORCE_CAL:
                    n.CalEnd = DateTime.Now.AddSeconds(CalSeconds);
                    n.Tags[OUTPUT_STATUS][0] |= 0x04;
                    Array.Copy(TimeBytes(DateTime.Now), n.Tags[LAST_CAL_TIME], 7);
                    break;
                case ABORT_CAL:
                    n.CalEnd = DateTime.MinValue;
                    n.Tags[OUTPUT_STATUS][0] &= 0x03;
                    break;
                case CLEAR_VOL:
                    s.Registers[MasterVolumeRegister] = 0;
                    break;
                case MB_TCP_SERVER:
                    ok = req.Count == 13 && req[0] <= 1;
                    if (ok)
                    {
                        if (req[0] == 1)
                        {
                            n.MbTcp = req.GetRange(1, 12).ToArray();
                        }
                        data.Add(req[0]);
                        data.AddRange(n.MbTcp);
                    }
                    break;
                default:
                    ok = false;
                    break;
            }
            OtaReply(seq, module, (byte)(ok ? 0xFF : 0xFE), 0x11, ok ? data : new List<byte>());
        }

        private void OtaReply(byte seq, byte module, byte status, byte packetIndex, List<byte> payload)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in new[] { seq, module, status, packetIndex })
            {
                sb.Append(b.ToString("X2"));
            }
            foreach (byte b in payload)
            {
                sb.Append(b.ToString("X2"));
            }
            WriteLine("OTA RSP " + sb);
        }
    }
}
