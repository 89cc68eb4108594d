using System;
using System.Text;

namespace SyreMex
{
    // An over-the-air configuration frame, sent and received as one token of hex digits
    // ("radio ota pkt <hex>" / "o<hex>" out, "OTA RSP <hex>" back). The bytes: seqnum, module, command,
    // packet_index (high nibble the packet's number 1-15, low nibble the number of packets), then the payload.
    // In a reply, command is 0xFF (accepted) or 0xFE (not accepted).
    public class ota_frame
    {
        public byte seqnum;
        public byte module;
        public byte command;
        public byte packet_index;
        public byte[] payload;

        public ota_frame(byte seqnum, byte module, byte command, byte[] payload)
        {
            this.seqnum = seqnum;
            this.module = module;
            this.command = command;
            this.packet_index = 0x11;   // a request is packet 1 of 1
            this.payload = payload;
        }

        /// <summary>
        /// Expects an even number of hex digits, at least eight. With fewer, the header reads
        /// throw, an odd last digit is dropped, and exactly eight give an empty payload.
        /// </summary>
        public ota_frame(string hex)
        {
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            seqnum = bytes[0];
            module = bytes[1];
            command = bytes[2];
            packet_index = bytes[3];
            payload = new byte[bytes.Length - 4];
            Array.Copy(bytes, 4, payload, 0, payload.Length);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // This is the inverse of the hex constructor: seqnum 5, module 0x11, command 1, one
            // packet and payload {9} give "0511011109".
            sb.Append(seqnum.ToString("X2")).Append(module.ToString("X2")).Append(command.ToString("X2")).Append(packet_index.ToString("X2"));
            foreach (byte b in payload)
                sb.Append(b.ToString("X2"));
            return sb.ToString();
        }
    }
}
