// Device stand-in (stubs/): a stand-in for the hardware devices, for running the forms without one.
// Bootloader: the firmware-loading side of a device, entered by "bootload" or "radio bootload".
// Frames both ways: 0xCA, LEN, ~LEN, LEN+2 payload bytes, checksum. Payload: 8 header bytes,
// command, status, data (little-endian). ACK is CA F1 0E, NAK is CA F2 0D.
// The host's frames are acknowledged, then answered by a frame with the same command
// (FUP_START for CMN_START). Written blocks are kept as flash bytes; CMN_START looks in them
// for the banner "Fenletec <anything> module r<major>.<minor>".

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;

namespace DeviceSim
{
    internal class Bootloader
    {
        private const byte Sync = 0xCA;
        private const byte CmnLoad = 0x07;
        private const byte FupErase = 0x08;
        private const byte FupWrite = 0x09;
        private const byte CmnStart = 0x0A;
        private const byte FupStart = 0x0B;

        private const int WriteSize = 64;     // bytes in a write block
        private const int EraseSize = 16;     // write blocks in an erase block
        private const int FirstBlk = 16;      // first write block of the application
        private const int TopBlk = 4096;      // write blocks in the flash

        private static readonly byte[] Ack = { 0xCA, 0xF1, 0x0E };
        private static readonly byte[] Nak = { 0xCA, 0xF2, 0x0D };

        private readonly Stream output;
        private readonly byte[] flash = new byte[TopBlk * WriteSize];
        private readonly bool[] erased = new bool[TopBlk];
        private readonly List<byte> frame = new List<byte>();

        /// <summary>Set once CMN_START has been answered.</summary>
        public bool Started;
        /// <summary>After the start: the banner found in the image and its version, or null.</summary>
        public string Banner;
        public string Version;

        public Bootloader(Stream output)
        {
            this.output = output;
            for (int i = 0; i < flash.Length; i++)
            {
                flash[i] = 0xFF;
            }
        }

        public void Receive(byte b)
        {
            if (frame.Count == 0 && b != Sync)
            {
                return;
            }
            frame.Add(b);
            if (frame.Count < 3)
            {
                return;
            }

            int len = frame[1];
            if ((byte)~len != frame[2] || len == 0xF1 || len == 0xF2)
            {
                // a bad header, or the host's ACK/NAK: dropped
                frame.Clear();
                return;
            }
            if (frame.Count < len + 6)
            {
                return;
            }

            byte[] f = frame.ToArray();
            frame.Clear();
            if (len < 8 || Checksum(f, 3, len + 2) != f[len + 5])
            {
                Send(Nak);
                return;
            }
            Send(Ack);
            Handle(f[11], f, 13, len - 8);
        }

        private void Handle(byte command, byte[] f, int data, int count)
        {
            switch (command)
            {
                case CmnLoad:
                    Array.Clear(erased, 0, erased.Length);
                    Reply(CmnLoad, 0, U16(WriteSize), U16(EraseSize), U16(FirstBlk), U16(TopBlk));
                    break;
                case FupErase:
                    Reply(FupErase, Erase(f, data, count) ? (byte)0 : (byte)1);
                    break;
                case FupWrite:
                    Reply(FupWrite, Write(f, data, count) ? (byte)0 : (byte)1);
                    break;
                case CmnStart:
                    Reply(FupStart, 0);
                    FindBanner();
                    Thread.Sleep(500);      // the module restarts before it prints its banner
                    Started = true;
                    break;
                default:
                    Reply(command, 1);
                    break;
            }
        }

        /// <summary>FUP_ERASE: firstEraseBlock u16 (in erase blocks), count u16.</summary>
        private bool Erase(byte[] f, int data, int count)
        {
            if (count < 4)
            {
                return false;
            }
            int first = (f[data] | f[data + 1] << 8) * EraseSize;
            int end = first + (f[data + 2] | f[data + 3] << 8) * EraseSize;
            if (first < FirstBlk || end > TopBlk)
            {
                return false;
            }
            for (int block = first; block < end; block++)
            {
                erased[block] = true;
                for (int i = 0; i < WriteSize; i++)
                {
                    flash[block * WriteSize + i] = 0xFF;
                }
            }
            return true;
        }

        /// <summary>FUP_WRITE: writeBlockIndex u16, then at most WriteSize bytes.</summary>
        private bool Write(byte[] f, int data, int count)
        {
            if (count < 2 || count - 2 > WriteSize)
            {
                return false;
            }
            int block = f[data] | f[data + 1] << 8;
            if (block < FirstBlk || block >= TopBlk || !erased[block])
            {
                return false;
            }
            Array.Copy(f, data + 2, flash, block * WriteSize, count - 2);
            return true;
        }

        private void FindBanner()
        {
            Match m = BannerIn(flash);
            if (m.Success)
            {
                Banner = m.Value;
                Version = m.Groups[1].Value + "." + m.Groups[2].Value;
            }
        }

        /// <summary>The banner "Fenletec ... module r&lt;major&gt;.&lt;minor&gt;" in an image (also used for the SFFS upgrades in Device).</summary>
        public static Match BannerIn(byte[] image)
        {
            char[] text = new char[image.Length];
            for (int i = 0; i < image.Length; i++)
            {
                text[i] = (char)image[i];
            }
            return Regex.Match(new string(text), @"Fenletec [\x20-\x7E]*? module r(\d+)\.(\d+)[\x20-\x7E]*(?=[\0\r\n])");
        }

        private void Reply(byte command, byte status, params byte[][] data)
        {
            List<byte> f = new List<byte> { Sync, 0, 0 };
            f.AddRange(new byte[8]);
            f.Add(command);
            f.Add(status);
            foreach (byte[] d in data)
            {
                f.AddRange(d);
            }
            int len = f.Count - 5;
            f[1] = (byte)len;
            f[2] = (byte)~len;
            f.Add(Checksum(f.ToArray(), 3, len + 2));
            Send(f.ToArray());
        }

        private static byte Checksum(byte[] f, int start, int count)
        {
            int sum = 0;
            for (int i = start; i < start + count; i++)
            {
                sum += f[i];
            }
            return (byte)((sum & 0xFF) + ((sum >> 8) & 0xFF));
        }

        private static byte[] U16(int value)
        {
            return new[] { (byte)value, (byte)(value >> 8) };
        }

        private void Send(byte[] bytes)
        {
            output.Write(bytes, 0, bytes.Length);
            output.Flush();
        }
    }
}
