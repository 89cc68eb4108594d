/*
 * Adds the Multi-IO module form's settings file import and export, its relay, counter and check-in
 * commands, and its firmware transfer. Settings go to and from XML files stamped with one type
 * string, and each import checks that type. Online, each device command runs through mbcommand,
 * and after a timeout curCommand is set back to NONE. A firmware load enters the bootloader, opens
 * the image, and sends framed commands through sendFrame. sendFrame keeps the last frame and
 * starts a retry timer, RetryRequest resends that frame up to a limit, and loadDone stops the
 * timer, closes the file and unlocks the buttons.
 */
using System;
using System.IO;
using System.Timers;
using System.Windows.Forms;

namespace SyreMex
{
    // The Multi-IO module form's missing parts: its command and loader enums, the handlers the designer wires,
    // the firmware loader's frames and the settings import/export
    public partial class frmMultiIO_Module
    {
        /// <summary>
        /// Each command names what is passed to mbcommand along with its text; a timed-out command
        /// leaves curCommand at NONE.
        /// </summary>
        public enum MIOMCommand
        {
            NONE, ABORT, RETURN, CHECKIN, INFO,
            PROGRAM_MODE, PROGRAM_LIST, PROGRAM_ID, PROGRAM_BAUD, PROGRAM_UART, PROGRAM_DEBOUNCE, PROGRAM_RELAY, PROGRAM_COUNTCLR, PROGRAM_MESGFAIL, PROGRAM_FAILMASK,
            SCALE, SCALE_SHOW_ALL, SCALE_ADJ, SCALE_ADJ_SHOW_ALL,
            RSD_ERASE, RSD_SET, RSD_SAVE, RSD_LIST,
            SENSOR_ZERO, SENSOR_ZERO_SHOW, SENSOR_ZERO_RESET
        }

        /// <summary>
        /// The transfer starts in LOAD, and once it reaches PROMPT the retry handler stops
        /// resending.
        /// </summary>
        private enum NodeLoadState { LOAD, ERASE, WRITE, START, PROMPT }

        // the bootloader's commands, byte 11 of a frame (as frmNodeLoad and the stand-in use them)
        private enum CMD : byte { CMN_LOAD = 0x07, FUP_ERASE = 0x08, FUP_WRITE = 0x09, CMN_START = 0x0A, FUP_START = 0x0B }

        private class msgbufr
        {
        }

        /// <summary>
        /// Export writes this string as the type attribute of the settings element, and both
        /// imports refuse a file whose attribute differs.
        /// </summary>
        private const string SETTINGS_TYPE = "MULTI_IO_MODULE";
        /// <summary>
        /// sendFrame resets the count to 0 and RetryRequest increments it before comparing, so one
        /// frame is sent at most 1 + 3 = 4 times.
        /// </summary>
        private const int LOAD_RETRIES = 3;
        /// <summary>
        /// This holds the exact bytes RetryRequest resends. send_ACK does not replace it, so a
        /// retry after an ACK repeats the last command frame.
        /// </summary>
        private byte[] last_frame;

        #region Settings files
        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With the port closed and the button reading "Offline", the offline handler runs
            // first. The dialog then gets the port's open state as its offline flag.
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            // Both setting groups are offered and all items start checked, so a save covers
            // everything unless the user unticks items.
            saveSettings = new frmSettingsSave(SETTINGS_TYPE, !serialPort.IsOpen);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.EnableMIOMSettings(this);
            saveSettings.SetAvailableSettings(new string[] { "Primary Settings", "Module Settings" });
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            // This matches the save path, but items are not pre-checked here.
            loadSettings = new frmSettingsLoad(SETTINGS_TYPE, !serialPort.IsOpen);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.EnableMIOMSettings(this);
            loadSettings.SetAvailableSettings(new string[] { "Primary Settings", "Module Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
        }

        // the Modbus settings: ID, RS485 baud rate and UART mode, and the message failsafe timer
        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Four settings each add a quarter of step. For step 40 that is 10 each; for step 10
            // it is 2 each, and the 2 lost to integer division never reaches the bar.
            int histep = step / 4;
            XMLSettings xml = new XMLSettings();
            if (!xml.loadFromFile(path) || xml.findElementGetAttribute("settings", "type") != SETTINGS_TYPE)
                return false;
            // Each value goes into its box before its set call. A failed call ends the import with
            // false, and the boxes filled so far keep the file's values.
            modbusidbox.Text = xml.findElementGetChildText("modbusid");
            if (offline || setModbusID())
            {
                bar.Value += histep;
                baudbox.Text = xml.findElementGetChildText("baud");
                if (offline || setBaud())
                {
                    bar.Value += histep;
                    uartbox.Text = xml.findElementGetChildText("uart");
                    if (offline || setUART())
                    {
                        bar.Value += histep;
                        mesgfailsafetimer.Text = xml.findElementGetChildText("mesgtimeout");
                        if (offline || setMesgFailsafe())
                        {
                            bar.Value += histep;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // The bar moves in three thirds: before the connection, after it, and after the XML is
            // built.
            int histep = step / 3;
            bar.Value += histep;
            // Online, ConnectUpdate must succeed before the boxes are read; offline, the boxes are
            // written as they stand.
            if (offline || ConnectUpdate())
            {
                bar.Value += histep;
                XMLSettings xml = new XMLSettings();
                xml.addElement("settings", "type", SETTINGS_TYPE);
                xml.addElementwithChildText("modbusid", modbusidbox.Text);
                xml.addElementwithChildText("baud", baudbox.Text);
                xml.addElementwithChildText("uart", uartbox.Text);
                xml.addElementwithChildText("mesgtimeout", mesgfailsafetimer.Text);
                bar.Value += histep;
                return xml.saveToFile(path);
            }
            return false;
        }

        // the module settings: analog scaling and adjustment, relay failsafes and input debounce, written with setAllSettings
        public bool importMultiIOModuleSettings(string path, int step, ProgressBar bar, bool offline)
        {
            XMLSettings xml = new XMLSettings();
            if (!xml.loadFromFile(path) || xml.findElementGetAttribute("settings", "type") != SETTINGS_TYPE)
                return false;
            // The loop counts are 8 analog channels, 4 relays and 6 debounce inputs, and they must
            // match the export below.
            for (int i = 0; i < 8; i++)
            {
                analog_scaleLowValues[i].Text = xml.findElementGetChildText("scalelow" + i);
                analog_scaleHighValues[i].Text = xml.findElementGetChildText("scalehigh" + i);
                analog_adjustValues[i].Text = xml.findElementGetChildText("scaleadjust" + i);
            }
            for (int i = 0; i < 4; i++)
                relay_failsafeButtons[i].Checked = xml.findElementGetChildText("relayfailsafe" + i) == "True";
            for (int i = 0; i < 6; i++)
                debounce.debounce_Values[i].Text = xml.findElementGetChildText("debounce" + i);
            // Half of step is added once the boxes are filled, and the other half only after
            // setAllSettings succeeds or when offline.
            bar.Value += step / 2;
            // These three calls run even offline, after the boxes hold the file's values and
            // before setAllSettings.
            readScaleData();
            readRelayFailsafeData();
            readDebounceData();
            if (offline || setAllSettings())
            {
                bar.Value += step / 2;
                return true;
            }
            return false;
        }

        public bool exportMultiIOModuleSettings(string path, int step, ProgressBar bar, bool offline)
        {
            int histep = step / 3;
            bar.Value += histep;
            if (offline || ConnectUpdate())
            {
                bar.Value += histep;
                // The element names and counts mirror importMultiIOModuleSettings, so an exported
                // file loads back field for field.
                XMLSettings xml = new XMLSettings();
                xml.addElement("settings", "type", SETTINGS_TYPE);
                for (int i = 0; i < 8; i++)
                {
                    xml.addElementwithChildText("scalelow" + i, analog_scaleLowValues[i].Text);
                    xml.addElementwithChildText("scalehigh" + i, analog_scaleHighValues[i].Text);
                    xml.addElementwithChildText("scaleadjust" + i, analog_adjustValues[i].Text);
                }
                for (int i = 0; i < 4; i++)
                    xml.addElementwithChildText("relayfailsafe" + i, relay_failsafeButtons[i].Checked.ToString());
                for (int i = 0; i < 6; i++)
                    xml.addElementwithChildText("debounce" + i, debounce.debounce_Values[i].Text);
                bar.Value += histep;
                return xml.saveToFile(path);
            }
            return false;
        }
        #endregion

        #region Dialogs
        private void remoteShutdownSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The remote shutdown window hides rather than closes when the user closes it, so Show
            // brings back the same instance with its rows.
            rsd.Show();
            rsd.BringToFront();
        }

        private void analogSensorZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zero.Show();
            zero.BringToFront();
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }
        #endregion

        #region Relays, counters and reported values
        private void setRelay(int relay, bool high)
        {
            if (serialPort.IsOpen)
            {
                // For example, relay 2 energized sends "program relay 2 1", and relay 2
                // de-energized sends "program relay 2 0".
                mbstatuslabel.Text = "Setting relay " + relay + (high ? " energized..." : " de-energized...");
                // The status label always ends with either the success or the timeout text. When
                // the port is closed nothing is sent and the label is left unchanged.
                if (mbcommand(MIOMCommand.PROGRAM_RELAY, "program relay " + relay + (high ? " 1" : " 0"), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = MIOMCommand.NONE;
                }
            }
        }

        private void btnrelay1high_Click(object sender, EventArgs e) { setRelay(1, true); }
        private void btnrelay1low_Click(object sender, EventArgs e) { setRelay(1, false); }
        private void btnrelay2high_Click(object sender, EventArgs e) { setRelay(2, true); }
        private void btnrelay2low_Click(object sender, EventArgs e) { setRelay(2, false); }
        private void btnrelay3high_Click(object sender, EventArgs e) { setRelay(3, true); }
        private void btnrelay3low_Click(object sender, EventArgs e) { setRelay(3, false); }
        private void btnrelay4high_Click(object sender, EventArgs e) { setRelay(4, true); }
        private void btnrelay4low_Click(object sender, EventArgs e) { setRelay(4, false); }

        private bool clearCounter(int counter)
        {
            // For example, counter 3 sends "program countclr 3".
            if (mbcommand(MIOMCommand.PROGRAM_COUNTCLR, "program countclr " + counter, 5))
                return true;
            curCommand = MIOMCommand.NONE;
            return false;
        }

        private void clearAllCountersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing all counters...";
                // Counters are cleared 1 to 6 in turn, and the first timeout stops the run.
                // Counters cleared before it stay cleared.
                for (int i = 1; i <= 6; i++)
                {
                    if (!clearCounter(i))
                    {
                        mbstatuslabel.Text = "Timed out zeroing all counters";
                        return;
                    }
                }
                mbstatuslabel.Text = "Success";
            }
        }

        private void clearOneCounter(int counter)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing counter " + counter + "...";
                mbstatuslabel.Text = clearCounter(counter) ? "Success" : "Timed out zeroing counter " + counter;
            }
        }

        private void clearCounter1ToolStripMenuItem_Click(object sender, EventArgs e) { clearOneCounter(1); }
        private void clearCounter2ToolStripMenuItem_Click(object sender, EventArgs e) { clearOneCounter(2); }
        private void clearCounter3ToolStripMenuItem_Click(object sender, EventArgs e) { clearOneCounter(3); }
        private void clearCounter4ToolStripMenuItem_Click(object sender, EventArgs e) { clearOneCounter(4); }
        private void clearCounter5ToolStripMenuItem_Click(object sender, EventArgs e) { clearOneCounter(5); }
        private void clearCounter6ToolStripMenuItem_Click(object sender, EventArgs e) { clearOneCounter(6); }

        private void updateButton_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                // The shown values are cleared before the check-in is sent.
                clearModuleDataDisplayed();
                mbstatuslabel.Text = "Updating reported values...";
                if (mbcommand(MIOMCommand.CHECKIN, "checkin", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out updating reported values";
                    curCommand = MIOMCommand.NONE;
                }
            }
        }
        #endregion

        #region Firmware upgrade
        // the newest image of the chosen firmware: for use with a Multi-IO stick, or standalone Modbus
        private void fwmultiio_CheckedChanged(object sender, EventArgs e)
        {
            // Switching radio buttons raises CheckedChanged on both; only the newly checked one
            // picks a file.
            if (fwmultiio.Checked)
                chooseFirmware("Multi_IO_Control_Module");
        }

        private void fwmodbus_CheckedChanged(object sender, EventArgs e)
        {
            if (fwmodbus.Checked)
                chooseFirmware("Multi_IO_Control_Module_Modbus");
        }

        private void chooseFirmware(string fwname)
        {
            openNodeFileRoot = findNewestFirmware(fwname);
            nodeloadfile.Text = openNodeFileRoot;
            // Moving the caret to the end keeps the file name visible when a long path overflows
            // the box.
            nodeloadfile.SelectionStart = nodeloadfile.Text.Length;
        }

        // enters the module's bootloader and sends the image (an .fwi: records of address u32, length u16, bytes);
        // NodeLoadParser and NodeLoadMachine carry the transfer on, PromptParser ends it at the new banner
        private void btnstartNodeLoad_Click(object sender, EventArgs e)
        {
            // This guard keeps a second transfer from starting while one is running, since both
            // would share the file, buffer and retry state.
            if (!serialPort.IsOpen || loadStarted)
                return;
            if (string.IsNullOrEmpty(openNodeFileRoot) || !File.Exists(openNodeFileRoot))
            {
                nodeloadstatus.Text = "Choose a firmware file";
                return;
            }
            lockButtons();
            nodeloadprogress.Value = 0;
            nodeloadstatus.Text = "Starting bootloader";
            // A timeout here returns before the image file is opened, so there is nothing to
            // close.
            if (!mbcommand(MIOMCommand.RETURN, "bootload", 5))
            {
                curCommand = MIOMCommand.NONE;
                nodeloadstatus.Text = "Timed out starting bootloader";
                unlockButtons();
                return;
            }
            // From here on the reader is closed only by loadDone.
            NodeFile = new FileStream(openNodeFileRoot, FileMode.Open, FileAccess.Read);
            NodeFileReader = new BinaryReader(NodeFile);
            total_file_size = (int)NodeFile.Length;
            file_offset = 0;
            // end_of_record starts true, so the first getFWIsegment reads a record header.
            end_of_record = true;
            end_of_bank = end_of_file = false;
            // A fresh receive buffer and an empty fill index come with each load.
            recv_buffer = new byte[2048];
            recv_in = 0;
            // A frame left without a reply is resent every 2000 ms.
            req_retry.Interval = 2000;
            nodeloadstatus.Text = "Loading";
            // The state and the started flag are set before the first frame goes out, because the
            // retry handler and the reply handling both check them.
            state = NodeLoadState.LOAD;
            loadStarted = true;
            sendCMN_LOAD(BANK0);
        }

        // no reply in time: the last frame goes again, up to LOAD_RETRIES times
        private void RetryRequest(object sender, ElapsedEventArgs e)
        {
            // The timer raises Elapsed off the UI thread, so the work is marshalled with
            // BeginInvoke, which needs a window handle to exist.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(delegate
                {
                    // The load may have ended between the timer firing and this delegate running,
                    // and a late retry must not resend.
                    if (!loadStarted || state == NodeLoadState.PROMPT)
                        return;
                    // With LOAD_RETRIES 3, the first three expiries resend and the fourth fails
                    // the load.
                    if (++curNumRetries > LOAD_RETRIES)
                    {
                        nodeloadstatus.Text = "Timed out";
                        loadDone(false);
                        return;
                    }
                    SendData(last_frame);
                }));
        }

        private void loadDone(bool success)
        {
            // The timer is stopped first so that no retry fires on the closed file.
            req_retry.Stop();
            loadStarted = false;
            // Closing the reader also closes its stream. The null checks let loadDone run on a
            // transfer whose file was never opened.
            if (NodeFileReader != null)
                NodeFileReader.Close();
            NodeFileReader = null;
            NodeFile = null;
            if (success)
                nodeloadprogress.Value = 100;
            else
                nodeloadstatus.Text = "Module Upgrade Failed: " + nodeloadstatus.Text;
            unlockButtons();
        }

        // the next segment of the image, at most writeSize bytes of one record, at cur_record_base_addr
        private byte[] getFWIsegment(BinaryReader reader)
        {
            // A record is a 6-byte header, a little-endian u32 address and a u16 length, followed
            // by that many bytes.
            Stream s = reader.BaseStream;
            if (end_of_record)
            {
                // A header cut short ends the load and returns null, so callers must test for null
                // before sending.
                if (s.Length - s.Position < 6)
                {
                    nodeloadstatus.Text = "Invalid firmware file";
                    loadDone(false);
                    return null;
                }
                cur_record_base_addr = (int)reader.ReadUInt32();
                cur_record_size = reader.ReadUInt16();
                cur_record_offset = 0;
                file_offset += 6;
            }
            else
            {
                // Every segment before the last in a record is exactly writeSize bytes, so the
                // next one starts writeSize further on. For example, with writeSize 128 a 300-byte
                // record at A goes out as 128 bytes at A, 128 at A+128 and 44 at A+256.
                cur_record_base_addr += writeSize;
            }
            // ReadBytes can return fewer bytes when the file ends early, so the offsets advance by
            // what was actually read.
            byte[] bytes = reader.ReadBytes(Math.Min(writeSize, cur_record_size - cur_record_offset));
            cur_record_offset += bytes.Length;
            file_offset += bytes.Length;
            end_of_record = cur_record_offset >= cur_record_size;
            // The file counts as ended when a record finishes with fewer than 6 bytes left, so
            // trailing bytes too short for a header are ignored.
            end_of_file = end_of_record && s.Length - s.Position < 6;
            return bytes;
        }

        private void send_ACK()
        {
            // These bytes go straight to SendData, so an ACK neither replaces last_frame nor
            // restarts the retry timer.
            SendData(new byte[] { 0xca, 0xf1, 0x0e });
        }

        private void sendCMN_LOAD(int bank)
        {
            sendFrame(CMD.CMN_LOAD, new byte[] { (byte)bank });
        }

        private void sendFUP_ERASE(ushort firstEraseBlock, ushort count)
        {
            // Both values are sent low byte first; for example, block 0x0102 becomes 0x02, 0x01.
            sendFrame(CMD.FUP_ERASE, new byte[] { (byte)firstEraseBlock, (byte)(firstEraseBlock >> 8), (byte)count, (byte)(count >> 8) });
        }

        private void sendFUP_WRITE(ushort writeBlockIndex, byte[] bytes)
        {
            byte[] data = new byte[bytes.Length + 2];
            // The block index leads the data, low byte first, and the segment bytes follow from
            // byte 2.
            data[0] = (byte)writeBlockIndex;
            data[1] = (byte)(writeBlockIndex >> 8);
            Buffer.BlockCopy(bytes, 0, data, 2, bytes.Length);
            sendFrame(CMD.FUP_WRITE, data);
        }

        private void sendCMN_START()
        {
            // With no data, len is 8 and the frame is 14 bytes long.
            sendFrame(CMD.CMN_START, new byte[0]);
        }

        // 0xCA, LEN, ~LEN, LEN+2 payload bytes (8 header bytes, command, status, data), checksum: the shape NodeLoadParser reads
        private void sendFrame(CMD cmd, byte[] data)
        {
            // For example, CMN_LOAD with one data byte gives len 9 and a 15-byte frame: 0xCA, 9,
            // 0xF6, then eight zero bytes, the command at byte 11, a zero status at byte 12, the
            // bank at byte 13 and the checksum at byte 14.
            int len = 8 + data.Length;
            byte[] frame = new byte[len + 6];
            frame[0] = 0xca;
            frame[1] = (byte)len;
            frame[2] = (byte)~len;
            frame[11] = (byte)cmd;
            Buffer.BlockCopy(data, 0, frame, 13, data.Length);
            int csum = 0;
            // The sum covers bytes 3 through len+4, which is everything between the length
            // complement and the checksum.
            for (int k = 0; k < len + 2; k++)
                csum += frame[k + 3];
            // The low and high bytes of the sum are added and the result is truncated to a byte.
            // For example, a sum of 0x1A3 gives 0xA3 + 0x01 = 0xA4.
            frame[len + 5] = (byte)((csum & 0xff) + ((csum & 0xff00) >> 8));
            // The frame and a zero retry count are recorded before sending, so a timer expiry
            // always resends this frame with its full allowance of retries.
            last_frame = frame;
            ack_recv = false;
            curNumRetries = 0;
            SendData(frame);
            req_retry.Start();
        }
        #endregion
    }
}
