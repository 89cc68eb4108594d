/*
 * Sends configuration requests for the node checker's configuration window and reads the answers.
 * getAllParameters clears the step lists, takes a new sequence number and sends a GET_ALL_PARAMS
 * OTA frame through the node checker's sendreceive. The node checker then passes each "OTA RSP"
 * line to ParseConfigResponse, which fills the Modbus step lists, the RS-485 boxes and the
 * settings dialogs. ParseConfigResponse returns true only once every packet of the reply has
 * arrived, and only then does the node checker end its wait. setParameters writes tags the same
 * way. The sender and the parser share seqnum, curCommand and the packet masks, so a request must
 * set them before it sends.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SyreMex
{
    // the members of frmNodeChecker_config that its other files call and no file holds
    public partial class frmNodeChecker_config
    {
        public delegate void BoolDelegate(bool b);
        public delegate void StringDelegate(string s);

        /// <summary>
        /// Disables every group box and menu entry, so no second request can start while
        /// getAllParameters waits.
        /// </summary>
        public void LockButtons()
        {
            generalbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = digitalbox.Enabled = turbinebox.Enabled = false;
            modbusstepsbox.Enabled = modbusstepsbox2.Enabled = hartbox.Enabled = false;
            forceCheckin.Enabled = false;
            refreshbtn.Enabled = false;
            editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;
            stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
            networkProvisioningToolStripMenuItem.Enabled = false;
            digitalInputDebounceToolStripMenuItem.Enabled = false;
            specificGravityToolStripMenuItem.Enabled = false;
            zeroTotalVolumeToolStripMenuItem.Enabled = false;
            floatScoutCalibrationToolStripMenuItem.Enabled = false;
            zeroCountersToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Enables everything whatever the device type, unlike UnlockButtonsForDeviceType, which
        /// getAllParameters uses.
        /// </summary>
        public void UnlockAllButtons()
        {
            generalbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = digitalbox.Enabled = turbinebox.Enabled = true;
            modbusstepsbox.Enabled = modbusstepsbox2.Enabled = hartbox.Enabled = true;
            forceCheckin.Enabled = true;
            refreshbtn.Enabled = true;
            editAdaptiveReportingSettingsToolStripMenuItem.Enabled = true;
            stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
            networkProvisioningToolStripMenuItem.Enabled = true;
            digitalInputDebounceToolStripMenuItem.Enabled = true;
            specificGravityToolStripMenuItem.Enabled = true;
            zeroTotalVolumeToolStripMenuItem.Enabled = true;
            floatScoutCalibrationToolStripMenuItem.Enabled = true;
            zeroCountersToolStripMenuItem.Enabled = true;
        }

        private ListView steplist
        {
            // Modbus RTU and UF210 nodes use list 1, which has no device id column; every other
            // type uses list 2. Each step helper picks its list through this property, so it
            // follows lastDevType.
            get { return (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? modbussteps : modbussteps2; }
        }

        // the number of rows of the active step list that hold a step
        private int count_programsteps()
        {
            int n = 0;
            // Empty rows between filled rows are skipped, not counted, so the result is not the
            // index of the last step.
            for (int i = 0; i < steplist.Items.Count; i++)
                if (is_program_step_valid(i)) n++;
            return n;
        }

        // a row holds a step when its function, address and count (and device id in list 2) are filled
        private bool is_program_step_valid(int row)
        {
            if (row >= steplist.Items.Count) return false;
            ListViewItem item = steplist.Items[row];
            // List 1 checks columns 2-4 (function, address, count). List 2 checks columns 2-5,
            // with the device id first.
            int last = (steplist == modbussteps) ? 4 : 5;
            for (int i = 2; i <= last; i++)
                if (item.SubItems[i].Text == "") return false;
            return true;
        }

        // puts a step into the first empty row of list 1; status 2 marks it "Not Saved"
        private void add_step(int opcode, ushort addr, int count, int status)
        {
            // Writes into the first row whose function column is empty. If no row is empty, the
            // step is not placed.
            for (int i = 0; i < modbussteps.Items.Count; i++)
            {
                if (modbussteps.Items[i].SubItems[2].Text == "")
                {
                    modbussteps.Items[i].SubItems[2].Text = opcode.ToString();
                    modbussteps.Items[i].SubItems[3].Text = addr.ToString();
                    modbussteps.Items[i].SubItems[4].Text = count.ToString();
                    set_step_status(modbussteps.Items[i].SubItems[5], status);
                    return;
                }
            }
        }

        /// <summary>
        /// Works like add_step for list 2: the device id goes in column 2, and the status goes in
        /// column 6.
        /// </summary>
        private void add_step2(int mbid, int opcode, ushort addr, int count, int status)
        {
            for (int i = 0; i < modbussteps2.Items.Count; i++)
            {
                if (modbussteps2.Items[i].SubItems[2].Text == "")
                {
                    modbussteps2.Items[i].SubItems[2].Text = mbid.ToString();
                    modbussteps2.Items[i].SubItems[3].Text = opcode.ToString();
                    modbussteps2.Items[i].SubItems[4].Text = addr.ToString();
                    modbussteps2.Items[i].SubItems[5].Text = count.ToString();
                    set_step_status(modbussteps2.Items[i].SubItems[6], status);
                    return;
                }
            }
        }

        // 1 = read from the device, 2 = changed here
        private void set_step_status(ListViewItem.ListViewSubItem sub, int status)
        {
            // Every status other than 2 shows as "Saved", in black.
            sub.Text = (status == 2) ? "Not Saved" : "Saved";
            sub.ForeColor = (status == 2) ? Color.Blue : Color.Black;
        }

        public bool getAllParameters()
        {
            // Rows are written only for steps with a non-zero function, so clearing first keeps
            // steps from an earlier read from staying in the list.
            clear_programsteps();
            // ParseConfigResponse drops any frame whose sequence number differs, so answers to
            // earlier requests are ignored.
            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x00, new byte[0]);
            // This must be set before sending, because ParseConfigResponse chooses the
            // multi-packet path from it.
            curCommand = sfConfig.NCConfigCommand.GET_ALL_PARAMS;
            LockButtons();
            // Both masks start at 0. Each packet sets the target again, and no reply is complete
            // until one packet has set it.
            packet_mask = 0;
            packet_mask_target = 0;
            ncconfiglabel.Text = "Getting all configurable parameters. Please Wait...";
            // The node checker clears its pending command only when ParseConfigResponse returns
            // true, so this 5000 ms wait covers every packet of the reply.
            bool bResult = theParent.sendreceive(frmNodeChecker.NCCommand.OTA_REQUEST, "o" + ota_f.ToString(), 5000);
            if (!bResult)
            {
                ncconfiglabel.Text = "Failed to get all configurable parameters.";
            }
            // Runs whether or not the read succeeded, so a failed read does not leave the window
            // locked.
            UnlockButtonsForDeviceType(lastDevType);
            return bResult;
        }

        // an "OTA RSP <hexframe>" line that the node checker received; true once the pending command is answered
        public bool ParseConfigResponse(string line)
        {
            string[] parts = line.Trim().Split(' ');
            // parts[2] is the hex frame; a shorter line is not an answer.
            if (parts.Length < 3) return false;
            ota_frame frame = new ota_frame(parts[2]);
            if (frame.seqnum != seqnum) return false;
            // For other commands, such as SET_PARAM, the frame's command byte carries the status.
            // A failed status returns false, so the node checker keeps waiting until its timeout,
            // and setParameters then returns false.
            if (curCommand != sfConfig.NCConfigCommand.GET_ALL_PARAMS)
            {
                ncconfiglabel.Text = (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS) ? "Success" : "Failed";
                return frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS;
            }
            // The packet byte holds both the total and the index; the index is the masked field
            // shifted down four bits.
            packet_total = frame.packet_index & total_mask;
            packet_index = (frame.packet_index & index_mask) >> 4;
            // With 3 packets the target is 0b111 = 7, and packet 2 sets bit 1 (value 2). Packets
            // may arrive in any order, and a repeated packet changes nothing.
            packet_mask_target = (1 << packet_total) - 1;
            packet_mask |= 1 << (packet_index - 1);
            byte[] p = frame.payload;
            int i = 0;
            while (i < p.Length)
            {
                // The payload is a run of tag, value pairs; each branch moves i past the value it
                // reads.
                byte tag = p[i++];
                // Tags 24-57 are the 34 step rows, so tag 26 goes to row 2. A step needs 6 value
                // bytes; with fewer left, the tag falls through to the general branch.
                if (tag >= 24 && tag <= 57 && i + 6 <= p.Length)
                {
                    // a Modbus program step: device id, function, address (protocol), count
                    int row = tag - 24;
                    int opcode = p[i + 1];
                    // Address and count are big-endian. Bytes 0x00 0x10 give 16, and the settings
                    // column shows ConvertMBAddrtoSetting of 17.
                    ushort addr = (ushort)((p[i + 2] << 8) | p[i + 3]);
                    int count = (p[i + 4] << 8) | p[i + 5];
                    // A step with function 0 leaves its row as the clear left it.
                    if (opcode != 0)
                    {
                        string setting = frmMain.ConvertMBAddrtoSetting((ushort)(addr + 1), (frmMain.Opcode)opcode).ToString();
                        if (steplist == modbussteps)
                        {
                            // List 1 has no device id column, so the id goes to changedevicebox;
                            // the last step read decides its value.
                            changedevicebox.Text = p[i].ToString();
                            string[] v = { opcode.ToString(), setting, count.ToString() };
                            for (int k = 0; k < 3; k++) modbussteps.Items[row].SubItems[2 + k].Text = v[k];
                            set_step_status(modbussteps.Items[row].SubItems[5], 1);
                        }
                        else
                        {
                            string[] v = { p[i].ToString(), opcode.ToString(), setting, count.ToString() };
                            for (int k = 0; k < 4; k++) modbussteps2.Items[row].SubItems[2 + k].Text = v[k];
                            set_step_status(modbussteps2.Items[row].SubItems[6], 1);
                        }
                    }
                    // Moves past the step even when its function is 0.
                    i += 6;
                }
                else if (tag >= 20 && tag <= 23 && i < p.Length)
                {
                    // the RS-485 settings, as writenewsteps_Click writes them
                    if (tag == 20) set_baudbox(p[i]);
                    else if (tag == 21) set_uartbox(p[i]);
                    else if (tag == 22) set_cmdpause(p[i] * 50);
                    else set_cmdtimeout(p[i] * 50);
                    i++;
                }
                else if (tag == (byte)sfConfig.NCConfigTag.MODBUS_ID && i < p.Length)
                {
                    ncconfiglist.Items[7].SubItems[1].Text = modbusidbox.Text = p[i].ToString();
                    i++;
                }
                else
                {
                    // An unknown tag has length 0, so its value cannot be skipped and the rest of
                    // the payload is dropped. A value cut short by the payload's end is skipped
                    // without being shown.
                    int len = sfConfig.getLengthfromTag((sfConfig.NCConfigTag)tag);
                    if (len == 0) break;
                    if (i + len <= p.Length) showSetting((sfConfig.NCConfigTag)tag, p, i);
                    i += len;
                }
            }
            // Until the last packet arrives, this returns false so the node checker keeps waiting.
            if (packet_mask != packet_mask_target) return false;
            ncconfiglabel.Text = "Success";
            return true;
        }

        // a setting that the dialogs show, read as the gateway's configuration window (frmGW_ota_config) reads it
        private void showSetting(sfConfig.NCConfigTag tag, byte[] p, int i)
        {
            // BitConverter reads these values in the machine's byte order, while the step fields
            // above are read big-endian.
            switch (tag)
            {
                case sfConfig.NCConfigTag.CHANNEL1_LATCH_STATE: stateLatch.setChannelLatch(1, p[i]); break;
                case sfConfig.NCConfigTag.CHANNEL1_LATCH_DURATION: stateLatch.setChannelLatchDuration(1, p[i]); break;
                case sfConfig.NCConfigTag.CHANNEL2_LATCH_STATE: stateLatch.setChannelLatch(2, p[i]); break;
                case sfConfig.NCConfigTag.CHANNEL2_LATCH_DURATION: stateLatch.setChannelLatchDuration(2, p[i]); break;
                case sfConfig.NCConfigTag.DEBOUNCE1: debounce.debounce_Values[0].Text = BitConverter.ToUInt16(p, i).ToString(); break;
                case sfConfig.NCConfigTag.DEBOUNCE2: debounce.debounce_Values[1].Text = BitConverter.ToUInt16(p, i).ToString(); break;
                case sfConfig.NCConfigTag.CHEM_INJ_SPEC_GRAV:
                    float sg = BitConverter.ToSingle(p, i);
                    // A specific gravity outside 0.1-2.0 is not shown, so the box keeps its
                    // earlier text.
                    if (sg >= 0.1f && sg <= 2.0f) specGravity.specgravity.Text = sg.ToString("0.000");
                    break;
                case sfConfig.NCConfigTag.MONITOR_DURATION: fastpoll.setDuration(p[i]); break;
                case sfConfig.NCConfigTag.MONITOR_ADDRESS: fastpoll.setAddress(BitConverter.ToUInt16(p, i)); break;
                case sfConfig.NCConfigTag.MONITOR_THRESHOLD: fastpoll.setThreshold(BitConverter.ToSingle(p, i)); break;
                case sfConfig.NCConfigTag.SENSOR_CAL_LOW: floatScoutcal.callow.Text = BitConverter.ToSingle(p, i).ToString(); break;
                case sfConfig.NCConfigTag.SENSOR_CAL_HIGH: floatScoutcal.calhigh.Text = BitConverter.ToSingle(p, i).ToString(); break;
            }
        }

        // writes tags to the node (SET_PARAM), for the settings dialogs; logs the change
        public bool setParameters(byte[] payload, string change)
        {
            // A new sequence number makes ParseConfigResponse ignore any late answer to an earlier
            // request.
            ++seqnum;
            ota_frame message = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, payload);
            curCommand = sfConfig.NCConfigCommand.SET_PARAM;
            bool success = theParent.sendreceive(frmNodeChecker.NCCommand.OTA_REQUEST, "o" + message.ToString(), 5000);
            if (success)
            {
                // Only a write that succeeded is logged, and the log line carries the reached
                // node's Modbus ID. changeLog collects the same texts for the window's session.
                theParent.Configlog.AppendToLog("Configuration Modbus ID " + theParent.cur_pactware_modbus_id + ": " + change);
                changeLog.Add(change);
            }
            return success;
        }

        private void set_sensorpower(string caption)
        {
            sensorpower.Text = caption;
        }

        // creates the virtual COM port through which a PC program (PACTware, Radar Master) talks HART to the sensor
        private bool createVirtualCOM(bool pactware_mode)
        {
            try
            {
                // The port is created once and kept on the node checker, so later clicks reuse it;
                // the node checker deletes it when it closes.
                if (theParent.vsport == null)
                {
                    theParent.vsport = new VSPortLib.VSPortAx(theParent.vsportCOM);
                }
                // The reader thread starts only while the flag is clear. As a background thread,
                // it does not keep the program running after the forms close.
                if (!vsportReaderEnabled)
                {
                    vsportReaderEnabled = true;
                    vsport_reader = new Thread(VSPortReader);
                    vsport_reader.IsBackground = true;
                    vsport_reader.Start();
                }
                VSPortOpenClose(theParent.vsport.IsOpened);
                return true;
            }
            catch (Exception ex)
            {
                // On failure the method returns false, and pactware_Click leaves its button text
                // as it was.
                MessageBox.Show("Failed to create the virtual COM port " + theParent.vsportCOM + ": " + ex.Message, "Virtual COM Port", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void pactware_Click(object sender, EventArgs e)
        {
            // The button text holds the mode. Ending clears the reader flag, so the next start
            // creates a new reader thread, and the port is kept for reuse.
            if (pactware.Text.Contains("End"))
            {
                vsportReaderEnabled = false;
                pactware.Text = "PACTware";
                vsportstatus.Text = "";
            }
            else if (createVirtualCOM(true))
            {
                if (theParent.IsPacketSuppressionSupported)
                {
                    // Sent only when the node checker's version is 1.7 or higher; the result of
                    // the request is not checked.
                    theParent.sendreceive(frmNodeChecker.NCCommand.RPSUPPRESS, "rpsuppress 5", 2000);
                }
                pactware.Text = "End PACTware";
            }
        }

        private void hARTSensorConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the existing HART window and brings it to the front; no new window is created
            // here.
            HARTprovisioning.Show();
            HARTprovisioning.BringToFront();
        }
    }
}
