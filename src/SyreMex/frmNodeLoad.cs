/*
 * Loads an .fwi image through the device's serial bootloader on the UI thread. NodeLoad writes the
 * bootload command until the ready line arrives, then sends CMN_LOAD and loops on receive. Each
 * good reply is acknowledged and passed to NodeLoadMachine, which moves through erase, one write
 * per segment from getFWIsegment, and start. All incoming bytes gather in recv_buffer, which
 * parseFrame and readLine both consume from the front. The last frame sent is kept, so a timeout,
 * NAK or damaged reply causes a resend.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace SyreMex
{
    // Loads a firmware image (.fwi) into a device through its serial bootloader, on the caller's open port.
    // The caller has stopped its own reader; the dialog reads the port only while loading and leaves it open.
    // An .fwi file is a sequence of records: address u32, length u16, length bytes (little-endian).
    public partial class frmNodeLoad : Form
    {
        /// <summary>
        /// Command codes go at frame offset 11. CMN_START is answered with FUP_START; the others
        /// are answered with their own code.
        /// </summary>
        protected enum CMD : byte { CMN_LOAD = 0x07, FUP_ERASE = 0x08, FUP_WRITE = 0x09, CMN_START = 0x0A, FUP_START = 0x0B }
        /// <summary>
        /// NodeLoadMachine steps through LOAD, ERASE, WRITE (once per segment), START and PROMPT.
        /// PROMPT ends the loop in NodeLoad.
        /// </summary>
        protected enum NodeLoadState { LOAD, ERASE, WRITE, START, PROMPT }

        private const int REPLY_TIMEOUT = 2000;     // ms to wait for each reply
        /// <summary>
        /// Limits both the bootload command attempts and the consecutive resends of one frame.
        /// </summary>
        private const int RETRIES = 3;

        private const int RX_NONE = 0;              // nothing complete yet
        private const int RX_ACK = 1;
        private const int RX_NAK = 2;
        private const int RX_FRAME = 3;             // a good frame, now in msg
        private const int RX_BAD = 4;               // a frame with a bad checksum

        protected string bootloadCommand = "bootload\r";
        protected string openNodeFileRoot = "";

        private SerialPort serialPort;
        private string firmwareDir;
        private string key;                         // the radio encryption key; this protocol does not send it

        /// <summary>
        /// Set for the whole of a load and cleared in its finally block; FormClosing refuses to
        /// close while it is set.
        /// </summary>
        private bool loadStarted;
        private NodeLoadState state;
        /// <summary>
        /// Cleared by sendFrame and set by an ACK. A reply frame that arrives before the ACK is
        /// acknowledged but not acted on.
        /// </summary>
        private bool ack_recv;
        /// <summary>
        /// Set by NodeLoadMachine or getFWIsegment when the load cannot continue; NodeLoad then
        /// returns it as the status.
        /// </summary>
        private string load_error;
        private List<byte> recv_buffer = new List<byte>();
        /// <summary>
        /// The last good frame, starting at its 0xCA byte: the command is at 11, the status at 12
        /// and the data from 13.
        /// </summary>
        private byte[] msg = new byte[256];
        private byte[] last_frame;

        /// <summary>
        /// From the CMN_LOAD reply: the most data bytes one FUP_WRITE carries, and the unit of its
        /// block index.
        /// </summary>
        private ushort writeSize;
        private ushort eraseSize;
        /// <summary>
        /// Start and end of the range to erase, both multiples of eraseSize. With firstBlk 4096,
        /// topBlk 32768 and eraseSize 1024, the erase covers 28 blocks starting at block 4.
        /// </summary>
        private ushort firstBlk;
        private ushort topBlk;

        private FileStream NodeFile;
        private BinaryReader NodeFileReader;
        private long total_file_size;
        /// <summary>
        /// Counts the bytes consumed, record headers included, so measured against total_file_size
        /// it reaches 100 percent at the end.
        /// </summary>
        private long file_offset;
        private uint cur_record_base_addr;          // address of the segment being written
        private uint record_addr;                   // address of the next segment of the current record
        private int record_left;                    // bytes of the current record not yet read
        /// <summary>
        /// True once the segment just read is the last one; its write reply then leads to CMN_START
        /// instead of another write.
        /// </summary>
        private bool end_of_file;

        public frmNodeLoad(SerialPort port, string fwName, string firmwareDir)
        {
            InitializeComponent();
            this.serialPort = port;
            this.firmwareDir = firmwareDir;
            pickFirmware(fwName);
        }

        public frmNodeLoad(SerialPort port, string fwName, string firmwareDir, string key)
            : this(port, fwName, firmwareDir)
        {
            this.key = key;
        }

        // shows the newest file for fwName in the firmware folder; false when there is none
        protected bool pickFirmware(string fwName)
        {
            decimal version;
            // An empty result, as when the folder is missing, leaves the earlier file choice
            // unchanged.
            string file = Directory.Exists(firmwareDir) ? frmMain.findNewestFirmware(firmwareDir, fwName, out version) : "";
            if (file == "")
            {
                nodeloadstatus.Text = "No " + fwName + " firmware file in " + firmwareDir;
                return false;
            }
            openNodeFileRoot = file;
            nodeloadfile.Text = file;
            nodeloadfile.SelectionStart = nodeloadfile.Text.Length;
            nodeloadstatus.Text = "Idle";
            return true;
        }

        protected void btnopenNodefile_Click(object sender, EventArgs e)
        {
            this.openNodeFileDialog.FileName = "";
            this.openNodeFileDialog.InitialDirectory = firmwareDir;
            this.openNodeFileDialog.Filter = "Firmware Image File (*.fwi)|*.fwi";
            if (this.openNodeFileDialog.ShowDialog() == DialogResult.OK)
            {
                openNodeFileRoot = this.openNodeFileDialog.FileName;
                nodeloadfile.Text = openNodeFileRoot;
                nodeloadfile.SelectionStart = nodeloadfile.Text.Length;
                nodeloadstatus.Text = "Idle";
            }
        }

        protected void btnclose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmNodeLoad_FormClosing(object sender, FormClosingEventArgs e)
        {
            // the device is half loaded until the transfer ends (it ends by itself, at the latest by timing out)
            if (loadStarted)
                e.Cancel = true;
        }

        protected void btnstartNodeLoad_Click(object sender, EventArgs e)
        {
            if (!File.Exists(openNodeFileRoot))
            {
                nodeloadstatus.Text = "Choose a firmware file";
                return;
            }
            // The caller owns the port and must have opened it; the dialog never opens or closes
            // it.
            if (serialPort == null || !serialPort.IsOpen)
            {
                nodeloadstatus.Text = "The port is not open";
                return;
            }
            // Set before the load because waiting pumps window messages, which could otherwise
            // close the form mid-transfer.
            loadStarted = true;
            btnstartLoad.Enabled = btnopenfile.Enabled = btnclose.Enabled = false;
            nodeloadprogress.Value = 0;
            nodeloadversion.Text = "";
            try
            {
                NodeFile = File.OpenRead(openNodeFileRoot);
                NodeFileReader = new BinaryReader(NodeFile);
                nodeloadstatus.Text = NodeLoad();
            }
            catch (Exception ex)
            {
                nodeloadstatus.Text = "Failed: " + ex.Message;
            }
            finally
            {
                // Closing the reader also closes NodeFile. This runs on success, failure and
                // exception alike.
                if (NodeFileReader != null)
                    NodeFileReader.Close();
                NodeFileReader = null;
                NodeFile = null;
                loadStarted = false;
                btnstartLoad.Enabled = btnopenfile.Enabled = btnclose.Enabled = true;
            }
        }

        // the whole transfer; returns the final status text
        private string NodeLoad()
        {
            total_file_size = NodeFile.Length;
            file_offset = 0;
            record_left = 0;
            end_of_file = false;
            load_error = null;
            recv_buffer.Clear();
            // Clears what an earlier load left behind and drops unread port bytes, so old text
            // cannot satisfy the ready check.
            serialPort.DiscardInBuffer();

            nodeloadstatus.Text = "Starting bootloader";
            string ready = null;
            // At most RETRIES attempts, each waiting REPLY_TIMEOUT, so about 6 seconds pass before
            // "Timed out".
            for (int tries = 0; tries < RETRIES && ready == null; tries++)
            {
                serialPort.Write(bootloadCommand);
                ready = readLine("BOOTLOADER READY", REPLY_TIMEOUT);
            }
            if (ready == null)
                return "Timed out";

            nodeloadstatus.Text = "Loading";
            state = NodeLoadState.LOAD;
            sendCMN_LOAD(0);
            int retries = 0;
            while (state != NodeLoadState.PROMPT)
            {
                switch (receive(REPLY_TIMEOUT))
                {
                    case RX_ACK:
                        ack_recv = true;
                        break;
                    // Every good frame is acknowledged at once, whether or not the state machine
                    // expects it.
                    case RX_FRAME:
                        send_ACK();
                        // A nonzero status byte in any reply ends the load.
                        if (msg[12] != 0)
                            return "Failed";
                        // The resend count restarts only when the machine accepts the reply and
                        // sends its next frame.
                        if (NodeLoadMachine((CMD)msg[11]))
                            retries = 0;
                        // Checked after every frame because a rejected flash layout or a bad image
                        // is reported here, not through the return value.
                        if (load_error != null)
                            return load_error;
                        break;
                    default:    // nothing in time, a NAK or a damaged reply: send the frame again
                        if (++retries > RETRIES)
                            return "Timed out";
                        ack_recv = false;
                        serialPort.Write(last_frame, 0, last_frame.Length);
                        break;
                }
            }

            // the started application prints its banner, e.g. "Fenletec Counter module r0.80"
            string banner = readLine(null, REPLY_TIMEOUT);
            if (banner == null)
                return "Started, no banner received";
            // Takes the first "r" followed by digits, a dot and digits, so a banner ending in
            // r1.25 shows version 1.25.
            Match m = Regex.Match(banner, @"r(\d+\.\d+)");
            nodeloadversion.Text = "Loaded: " + banner + (m.Success ? "  (version " + m.Groups[1].Value + ")" : "");
            return "Success";
        }

        // acts on a good reply; true when it was the awaited one and the next frame has been sent
        private bool NodeLoadMachine(CMD rsp)
        {
            if (!ack_recv)
                return false;
            switch (state)
            {
                case NodeLoadState.LOAD:
                    if (rsp == CMD.CMN_LOAD)
                    {
                        // Four little-endian 16-bit values from data bytes 13 to 20; for example,
                        // bytes 0x80, 0x00 give a writeSize of 128.
                        writeSize = (ushort)(((uint)msg[14] << 8) | msg[13]);
                        eraseSize = (ushort)(((uint)msg[16] << 8) | msg[15]);
                        firstBlk = (ushort)(((uint)msg[18] << 8) | msg[17]);
                        topBlk = (ushort)(((uint)msg[20] << 8) | msg[19]);
                        // The 245 limit keeps a write frame's length byte in range: 8 header bytes
                        // + 2 index bytes + 245 data bytes = 255. A zero eraseSize would divide by
                        // zero, and topBlk below firstBlk would make the block count wrap.
                        if (writeSize == 0 || writeSize > 245 || eraseSize == 0 || firstBlk % eraseSize != 0 || topBlk % eraseSize != 0 || topBlk < firstBlk)
                        {
                            load_error = "Failed: the bootloader reports an unusable flash layout";
                            return false;
                        }
                        this.nodeloadstatus.Text = "Erasing bank of flash";
                        state = NodeLoadState.ERASE;
                        // Sends the erase block index of firstBlk and the number of erase blocks
                        // up to topBlk.
                        sendFUP_ERASE((ushort)(firstBlk / eraseSize), (ushort)((topBlk - firstBlk) / eraseSize));
                        return true;
                    }
                    break;

                case NodeLoadState.ERASE:
                    if (rsp == CMD.FUP_ERASE)
                    {
                        // The first segment is read only after the erase is confirmed; null means
                        // load_error has been set.
                        byte[] bytes = getFWIsegment(NodeFileReader);
                        if (bytes == null)
                            return false;
                        nodeloadstatus.Text = "Writing firmware";
                        state = NodeLoadState.WRITE;
                        // Segments start on writeSize boundaries, so the address divides exactly:
                        // address 2048 with writeSize 128 is block 16.
                        sendFUP_WRITE((ushort)(cur_record_base_addr / writeSize), bytes);
                        return true;
                    }
                    break;

                case NodeLoadState.WRITE:
                    if (rsp == CMD.FUP_WRITE)
                    {
                        // Progress follows the file bytes consumed: 3000 of 12000 gives 25.
                        decimal percentage = 100 * ((decimal)file_offset / (decimal)total_file_size);
                        this.nodeloadprogress.ForeColor = Color.Navy;
                        this.nodeloadprogress.Value = Math.Min(100, (int)percentage);
                        if (end_of_file == false)
                        {
                            byte[] bytes = getFWIsegment(NodeFileReader);
                            if (bytes == null)
                                return false;
                            this.sendFUP_WRITE((ushort)(cur_record_base_addr / writeSize), bytes);
                        }
                        else
                        {
                            this.nodeloadstatus.Text = "Starting application";
                            end_of_file = false;
                            state = NodeLoadState.START;
                            this.sendCMN_START();
                        }
                        return true;
                    }
                    break;

                case NodeLoadState.START:
                    // PROMPT ends the NodeLoad loop, which then reads the application's banner.
                    if (rsp == CMD.FUP_START)
                    {
                        state = NodeLoadState.PROMPT;
                        return true;
                    }
                    break;
            }
            return false;
        }

        // the next segment of the image (at most writeSize bytes of one record), at cur_record_base_addr;
        // sets end_of_file after the last one; null (and load_error) when the file is not a valid image
        private byte[] getFWIsegment(BinaryReader reader)
        {
            Stream s = reader.BaseStream;
            // Loops past zero-length records until it finds one with data.
            while (record_left == 0)
            {
                if (s.Length - s.Position < 6)
                {
                    load_error = "Failed: no firmware data in the file";
                    return null;
                }
                record_addr = reader.ReadUInt32();
                record_left = reader.ReadUInt16();
                file_offset += 6;
                // A record must start on a writeSize boundary and fit in what remains of the file.
                if (record_addr % writeSize != 0 || record_left > s.Length - s.Position)
                {
                    load_error = "Failed: invalid firmware file";
                    return null;
                }
            }
            // A 300-byte record with writeSize 128 comes out as 128, 128 and 44 bytes, at the
            // record's address plus 0, 128 and 256.
            byte[] bytes = reader.ReadBytes(Math.Min(record_left, (int)writeSize));
            cur_record_base_addr = record_addr;
            record_addr += (uint)bytes.Length;
            record_left -= bytes.Length;
            file_offset += bytes.Length;
            // Fewer than 6 trailing bytes cannot hold another header, so they count as the end of
            // the image.
            end_of_file = record_left == 0 && s.Length - s.Position < 6;
            return bytes;
        }

        #region Frames
        private void send_ACK()
        {
            // An ACK is the sync byte, 0xF1 and its complement 0x0E, the same shape parseFrame
            // recognizes.
            serialPort.Write(new byte[] { 0xca, 0xf1, 0x0e }, 0, 3);
        }

        private void sendCMN_LOAD(byte bank)
        {
            sendFrame(CMD.CMN_LOAD, new byte[] { bank });
        }

        private void sendFUP_ERASE(ushort firstEraseBlock, ushort count)
        {
            sendFrame(CMD.FUP_ERASE, new byte[] { (byte)firstEraseBlock, (byte)(firstEraseBlock >> 8), (byte)count, (byte)(count >> 8) });
        }

        private void sendFUP_WRITE(ushort writeBlockIndex, byte[] bytes)
        {
            // The 2-byte block index, low byte first, comes before the data.
            byte[] data = new byte[bytes.Length + 2];
            data[0] = (byte)writeBlockIndex;
            data[1] = (byte)(writeBlockIndex >> 8);
            Buffer.BlockCopy(bytes, 0, data, 2, bytes.Length);
            sendFrame(CMD.FUP_WRITE, data);
        }

        private void sendCMN_START()
        {
            sendFrame(CMD.CMN_START, new byte[0]);
        }

        // 0xCA, LEN, ~LEN, LEN+2 payload bytes (8 header bytes, command, status, data), checksum
        private void sendFrame(CMD cmd, byte[] data)
        {
            // len covers the 8 header bytes and the data. The frame adds 3 lead bytes, the
            // command, the status and a checksum, so CMN_START with no data is 14 bytes. Header
            // bytes 3 to 10 and the status byte stay zero.
            int len = 8 + data.Length;
            byte[] frame = new byte[len + 6];
            frame[0] = 0xca;
            frame[1] = (byte)len;
            frame[2] = (byte)~len;
            frame[11] = (byte)cmd;
            Buffer.BlockCopy(data, 0, frame, 13, data.Length);
            int csum = 0;
            for (int k = 0; k < len + 2; k++)
                csum += frame[k + 3];
            // The checksum covers the len+2 payload bytes: the low byte of the sum plus its second
            // byte, kept to one byte. A sum of 0x1F3 gives 0xF3 + 0x01 = 0xF4.
            frame[len + 5] = (byte)((csum & 0xff) + ((csum & 0xff00) >> 8));
            last_frame = frame;
            ack_recv = false;
            serialPort.Write(frame, 0, frame.Length);
        }

        // waits up to timeout ms for an ACK, a NAK or a frame
        private int receive(int timeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (true)
            {
                int rx = parseFrame();
                if (rx != RX_NONE)
                    return rx;
                if (DateTime.Now > end)
                    return RX_NONE;
                readPort();
            }
        }

        private int parseFrame()
        {
            while (true)
            {
                // Drops everything before the next 0xCA sync byte.
                while (recv_buffer.Count > 0 && recv_buffer[0] != 0xca)
                    recv_buffer.RemoveAt(0);
                if (recv_buffer.Count < 3)
                    return RX_NONE;
                // A length byte that does not match its complement means a false sync; dropping
                // one byte resyncs on the next 0xCA.
                if (recv_buffer[1] != (byte)~recv_buffer[2])
                {
                    recv_buffer.RemoveAt(0);
                    continue;
                }
                if (recv_buffer[1] == 0xf1 || recv_buffer[1] == 0xf2)
                {
                    int rx = recv_buffer[1] == 0xf1 ? RX_ACK : RX_NAK;
                    recv_buffer.RemoveRange(0, 3);
                    return rx;
                }
                // A full frame is the len+2 payload bytes plus the 3 lead bytes and the checksum.
                int pktsize = recv_buffer[1] + 2;
                if (pktsize + 4 > recv_buffer.Count)    // we don't have a complete packet yet
                    return RX_NONE;
                int csum = 0;
                for (int k = 0; k < pktsize; k++)
                    csum += recv_buffer[k + 3];
                bool good = recv_buffer[pktsize + 3] == (byte)((csum & 0xff) + ((csum & 0xff00) >> 8));
                if (good)
                {
                    msg = new byte[256];
                    recv_buffer.CopyTo(0, msg, 0, pktsize + 4);
                }
                recv_buffer.RemoveRange(0, pktsize + 4);
                return good ? RX_FRAME : RX_BAD;
            }
        }

        // waits up to timeout ms for a text line containing want (or, for null, any line but a prompt)
        private string readLine(string want, int timeout)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (true)
            {
                int eol;
                // Lines end at CR or LF. Lines that do not match are discarded, and the empty
                // pieces between CRLF pairs never match.
                while ((eol = recv_buffer.FindIndex(b => b == '\r' || b == '\n')) >= 0)
                {
                    string line = Encoding.ASCII.GetString(recv_buffer.GetRange(0, eol).ToArray()).Trim();
                    recv_buffer.RemoveRange(0, eol + 1);
                    // When want is null, a line made only of ">" prompt characters is skipped, and
                    // any other line is returned without them.
                    if (want != null ? line.Contains(want) : line.TrimStart('>').Trim() != "")
                        return want != null ? line : line.TrimStart('>').Trim();
                }
                if (DateTime.Now > end)
                    return null;
                readPort();
            }
        }

        // takes what the port has into recv_buffer, keeping the window live meanwhile
        private void readPort()
        {
            // Reads only what is already waiting, so Read does not block. When nothing is there,
            // it pumps messages and sleeps 1 ms rather than spinning.
            int n = serialPort.BytesToRead;
            if (n > 0)
            {
                byte[] data = new byte[n];
                n = serialPort.Read(data, 0, n);
                for (int i = 0; i < n; i++)
                    recv_buffer.Add(data[i]);
            }
            else
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
        }
        #endregion
    }
}
