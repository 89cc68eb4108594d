// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// GatewayDevice, its firmware part: the gateway's flash file system (SFFS) and its queue of wireless node firmware
// updates, as frmGW_file and frmGW_ota_file use them (their files list the commands and replies).
//   sffs show | create <name> <size> <type> <dev> <maj>.<min> | write <id> <offset> <hex> | close <id> <crc> | delete <id>
//   sffs appupgrade | bootupgrade | radioupgrade <id>: the new version is the one in the image's banner
//   "Fenletec ... module r<major>.<minor>"; after an application upgrade the gateway restarts.
//   otafw add <node> <id> | show | status | pause | run | save | report: while running, the queued updates are sent
//   one after the other, 20 packets of 64 bytes a second; a finished update gives the node the file's version.
// The serial loaders ("bootload", "radio bootload") are Device's.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DeviceSim
{
    internal partial class GatewayDevice
    {
        private const int FileSlots = 12;
        private const int FileMaxSize = 262144;
        private const int PacketSize = 64;
        private const double PacketsPerSecond = 20;

        private class SffsFile
        {
            public int Id;
            public string Name;
            public int Type;
            public int Dev;
            public int Maj;
            public int Min;
            public byte[] Data;
            public bool Valid;          // closed with the right CRC
        }

        private class OtaEntry
        {
            public uint Node;
            public SffsFile File;
            public int Sts;             // 0 queued, 1 sending, 2 done
            public int Sent;
            public int Total;
        }

        private readonly SffsFile[] files = new SffsFile[FileSlots];
        private int nextFileId = 1;
        private readonly List<OtaEntry> otaQueue = new List<OtaEntry>();
        private bool otaRunning = true;
        private bool otaSaved;
        private DateTime otaTick = DateTime.Now;
        private double otaCredit;

        private void Firmware(string text)
        {
            string[] a = text.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string cmd = a.Length > 1 ? a[0].ToLowerInvariant() + " " + a[1].ToLowerInvariant() : "";
            SffsFile file = a.Length > 2 ? FindFile(a[2]) : null;
            int n, offset;
            uint node;
            OtaAdvance();

            if (cmd == "sffs show")
            {
                int used = 0;
                for (int i = 0; i < FileSlots; i++)
                {
                    SffsFile f = files[i];
                    if (f == null)
                    {
                        WriteLine("File " + i + ": empty max=" + FileMaxSize);
                        continue;
                    }
                    used++;
                    WriteLine("File " + i + ": id=" + f.Id + " size=" + f.Data.Length + " max=" + FileMaxSize + " crc=" + Crc16(f.Data).ToString("X4") +
                        " flags=" + (f.Valid ? 0xC000 : 0x8000).ToString("X4") + " type=" + f.Type + " dev=" + f.Dev + " ver=" + f.Maj + "." + f.Min + " name=" + f.Name);
                }
                WriteLine("Files: " + used + " of " + FileSlots);
            }
            else if (cmd == "sffs create" && a.Length == 7 && int.TryParse(a[3], out n) && n > 0 && n <= FileMaxSize)
            {
                int slot = Array.IndexOf(files, null);
                Match ver = Regex.Match(a[6], @"^(\d+)\.(\d+)$");
                if (slot < 0 || !ver.Success)
                {
                    WriteLine("ERROR: no free file slot or bad version");
                    return;
                }
                files[slot] = new SffsFile { Id = nextFileId++, Name = a[2], Type = int.Parse(a[4]), Dev = int.Parse(a[5]), Maj = int.Parse(ver.Groups[1].Value), Min = int.Parse(ver.Groups[2].Value), Data = new byte[n] };
                WriteLine("OK id=" + files[slot].Id);
            }
            else if (cmd == "sffs write" && file != null && a.Length == 5 && int.TryParse(a[3], out offset) && offset >= 0 &&
                a[4].Length % 2 == 0 && offset + a[4].Length / 2 <= file.Data.Length)
            {
                byte[] data = new byte[a[4].Length / 2];
                for (int i = 0; i < data.Length; i++)
                {
                    if (!byte.TryParse(a[4].Substring(2 * i, 2), NumberStyles.HexNumber, null, out data[i]))
                    {
                        WriteLine("ERROR: bad data");
                        return;
                    }
                }
                data.CopyTo(file.Data, offset);
                file.Valid = false;
                WriteLine("OK");
            }
            else if (cmd == "sffs close" && file != null && a.Length == 4 && Crc16(file.Data).ToString("X4") == a[3].ToUpperInvariant())
            {
                file.Valid = true;
                WriteLine("OK crc=" + a[3].ToUpperInvariant());
            }
            else if (cmd == "sffs delete" && file != null)
            {
                files[Array.IndexOf(files, file)] = null;
                otaQueue.RemoveAll(e => e.File == file);
                WriteLine("OK");
            }
            else if ((cmd == "sffs appupgrade" || cmd == "sffs bootupgrade" || cmd == "sffs radioupgrade") && file != null && file.Valid &&
                Bootloader.BannerIn(file.Data).Success)
            {
                Match banner = Bootloader.BannerIn(file.Data);
                string version = banner.Groups[1].Value + "." + banner.Groups[2].Value;
                if (cmd == "sffs appupgrade")
                {
                    ApVersion = version;
                    WriteLine("OK");
                    WriteLine("Fenletec armGateway restart");
                    WriteLine(InfoLine());
                }
                else if (cmd == "sffs bootupgrade")
                {
                    bootloaderVersion = version;
                    WriteLine("OK");
                }
                else
                {
                    RadioVersion = version;
                    WriteLine("Radio: V" + RadioVersion);
                    WriteLine("OK");
                }
            }
            else if (cmd == "otafw add" && a.Length == 4 && uint.TryParse(a[2], out node) && slaves.Exists(s => s.Node == node) &&
                (file = FindFile(a[3])) != null && file.Valid && file.Dev >= 3)
            {
                otaQueue.Add(new OtaEntry { Node = node, File = file, Total = (file.Data.Length + PacketSize - 1) / PacketSize });
                WriteLine("OK");
            }
            else if (cmd == "otafw show" && a.Length == 2)
            {
                for (int i = 0; i < otaQueue.Count; i++)
                {
                    OtaEntry e = otaQueue[i];
                    WriteLine("OTAFW " + i + ": node=" + e.Node + " file=" + e.File.Id + " ver=" + OtaVersion(e.File) + " sts=" + e.Sts + " sent=" + e.Sent + "/" + e.Total);
                }
                WriteLine("OTAFW queue: " + otaQueue.Count + " entries");
            }
            else if ((cmd == "otafw status" || cmd == "otafw pause" || cmd == "otafw run") && a.Length == 2)
            {
                if (cmd != "otafw status")
                {
                    otaRunning = cmd == "otafw run";
                }
                WriteLine("OTAFW " + (otaRunning ? "running" : "paused") + (otaSaved ? " (saved)" : ""));
            }
            else if (cmd == "otafw save" && a.Length == 2)
            {
                otaSaved = true;
                WriteLine("OK");
            }
            else if (cmd == "otafw report" && a.Length == 2)
            {
                foreach (OtaEntry e in otaQueue)
                {
                    if (e.Sts == 2)
                    {
                        Slave s = slaves.Find(x => x.Node == e.Node);
                        WriteLine("node=" + e.Node + " name=" + s.Name + " file=" + e.File.Name + " ver=" + OtaVersion(e.File) + " result=Done");
                    }
                }
                WriteLine("OTAFW report end");
            }
            else
            {
                WriteLine("ERROR: invalid " + (cmd == "" ? text.Trim() : cmd) + " command");
            }
        }

        private SffsFile FindFile(string id)
        {
            int n;
            return int.TryParse(id, out n) ? Array.Find(files, f => f != null && f.Id == n) : null;
        }

        private static string OtaVersion(SffsFile f)
        {
            return f.Maj + "." + f.Min.ToString("00");
        }

        // sends what the time since the last command allows, while running
        private void OtaAdvance()
        {
            DateTime now = DateTime.Now;
            if (otaRunning)
            {
                otaCredit += (now - otaTick).TotalSeconds * PacketsPerSecond;
            }
            otaTick = now;
            foreach (OtaEntry e in otaQueue)
            {
                if (e.Sts == 2)
                {
                    continue;
                }
                int take = Math.Min((int)otaCredit, e.Total - e.Sent);
                otaCredit -= take;
                e.Sent += take;
                e.Sts = e.Sent < e.Total ? (e.Sent > 0 ? 1 : 0) : 2;
                if (e.Sts != 2)
                {
                    break;
                }
                Slave s = slaves.Find(x => x.Node == e.Node);
                if (e.File.Dev == 3 || e.File.Dev == 4)     // radio firmware (awake / sleeping)
                {
                    s.RadioVer = OtaVersion(e.File);
                }
                else
                {
                    s.NodeVer = OtaVersion(e.File);
                }
            }
            if (otaQueue.TrueForAll(e => e.Sts == 2))
            {
                otaCredit = 0;
            }
        }

        // CRC-16/CCITT (start 0xFFFF, polynomial 0x1021), as frmGW_file computes it
        private static ushort Crc16(byte[] data)
        {
            int crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= b << 8;
                for (int i = 0; i < 8; i++)
                {
                    crc = ((crc & 0x8000) != 0 ? (crc << 1) ^ 0x1021 : crc << 1) & 0xFFFF;
                }
            }
            return (ushort)crc;
        }
    }
}
