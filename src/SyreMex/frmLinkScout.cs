/*
 * Holds the settings-box helpers, apply logic and over-the-air half of frmLinkScout.
 * ApplyAllSettings writes the boxes either directly through the SET_* chain in standalone mode or
 * through RC_ApplyAllSettings otherwise. Each remote request goes through RC_send, which bumps
 * seqnum, clears the packet masks, records curOtaCommand and hands an ota_frame to LS_send. The
 * parent feeds reply lines to ParseConfigResponse, which accepts only matching seqnum successes.
 * For GET_ALL_PARAMS it gathers every packet's tags into the current* fields before clearing
 * curOtaCommand and the parent's curCommand. init_changelog must run before confirmChanges reads
 * changeLog.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SyreMex
{
    // What no fragment of frmLinkScout held: the box helpers, the apply of all settings, the HART details and
    // radio stats menus, the rx/tx lights, and the remote half that frmGW, frmNodeChecker and IRemoteConfig call
    // (over-the-air frames sent through LS_send, as frmChemInjV3's).
    public partial class frmLinkScout
    {
        private void setBackColor(Control control, Color newColor)
        {
            control.BackColor = newColor;
        }

        private CheckBox getCheckBox(int index)
        {
            // Index 0 to 15 maps to hart0 to hart15; any other index throws
            // IndexOutOfRangeException.
            CheckBox[] boxes = { hart0, hart1, hart2, hart3, hart4, hart5, hart6, hart7, hart8, hart9, hart10, hart11, hart12, hart13, hart14, hart15 };
            return boxes[index];
        }

        /// <summary>
        /// The key box shows the passphrase when encryption is on and the corporate ID when it is
        /// off; either is shown empty when it equals its unknown sentinel.
        /// </summary>
        private void updateCryptoSettings()
        {
            cryptoHide.Visible = cryptoOn.Checked;
            if (cryptoOn.Checked)
            {
                // cryptoHide is checked only when the passphrase equals this literal, the same
                // literal ApplyAllSettings tests before writing a key.
                cryptoHide.Checked = currentPassphrase == "<not shown>";
                cryptoDesc.Text = "              Key:";
                cryptoKey.Text = currentPassphrase == unknown_string ? "" : currentPassphrase;
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                cryptoKey.Text = currentCorpID == unknown_uint ? "" : currentCorpID.ToString();
            }
        }

        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            // Only standalone mode rebuilds the boxes on toggle.
            if (PARENT_CONFIG.STANDALONE == parentConfig)
                updateCryptoSettings();
        }

        // writes every setting shown, then reads them back
        private bool ApplyAllSettings()
        {
            if (PARENT_CONFIG.STANDALONE != parentConfig)
                return RC_ApplyAllSettings();

            if (cryptoOn.Checked)
            {
                // A key box still holding that literal is not written; with encryption off the key
                // is erased before the corporate ID is set, and either failure stops the apply.
                if (cryptoKey.Text != "<not shown>" && !SET_radioKey())
                    return false;
            }
            else if (!SET_radioKeyErased() || !SET_radioCorpId())
            {
                return false;
            }
            // && short-circuits, so the first failing SET skips the rest, and RefreshInfo reads
            // values back only after every write succeeded.
            return SET_radioNetwork() && SET_radioGroup() && SET_checkinInterval(getCheckinBox())
                && SET_modbusId() && SET_nodeName() && SET_HARTSelect() && RefreshInfo();
        }

        private void hARTSensorDetailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            hartDetails.Show();
            hartDetails.BringToFront();
        }

        private void radioStatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radioStatsConfig.Show();
            radioStatsConfig.BringToFront();
        }

        // the rx/tx lights go dark again when their timer runs out
        private void rxLightTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping the timer makes each flash one-shot; DarkGreen is the unlit colour against
            // LawnGreen when lit.
            rxLightTimer.Stop();
            rxlight.BackColor = Color.DarkGreen;
        }

        private void txLightTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            txLightTimer.Stop();
            txlight.BackColor = Color.DarkGreen;
        }

        #region remote configuration
        public void init_changelog()
        {
            // A new list discards every recorded change.
            changeLog = new System.Collections.ArrayList();
        }

        public bool confirmChanges()
        {
            // With nothing logged the changes count as confirmed without asking.
            if (changeLog.Count == 0)
                return true;

            string id = PARENT_CONFIG.NODECHECKER == parentConfig ? parentNC.cur_pactware_modbus_id.ToString() : parentGW.configModbusDevice.ToString();
            string message = "The following configuration changes have been made to Modbus ID " + id + ":\n\n";
            foreach (string change in changeLog)
                message += "- " + change + '\n';
            message += "\nWould you like to continue?";
            // Button2 makes No the default; Yes clears the log and returns true, No keeps it and
            // returns false.
            if (DialogResult.Yes == MessageBox.Show(message, "Confirm Configuration Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                init_changelog();
                return true;
            }
            return false;
        }

        // sends one over-the-air request through the parent and waits for ParseConfigResponse to end it
        private bool RC_send(sfConfig.NCConfigCommand cmd, byte[] payload, string doing)
        {
            statuslabel.Text = doing + "...";
            // A fresh seqnum lets ParseConfigResponse drop replies to earlier requests.
            seqnum++;
            // Both masks start at zero, so a GET_ALL_PARAMS reply is incomplete until its packets
            // set the target.
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)cmd, payload);
            // curOtaCommand is set before sending so ParseConfigResponse knows which reply shape
            // to expect, and is cleared afterwards whether or not the send succeeded.
            curOtaCommand = cmd;
            bool bRes = LS_send(CMD_TYPE.OTAREQUEST, frame.ToString(), 5, busyWait);
            curOtaCommand = sfConfig.NCConfigCommand.NONE;
            statuslabel.Text = bRes ? "Success" : "Timed out " + doing.ToLower();
            return bRes;
        }

        private bool RC_set(sfConfig.NCConfigTag tag, byte[] value, string change)
        {
            // The payload is the tag byte followed by the value; MODBUS_ID with value {7} becomes
            // [MODBUS_ID, 7].
            byte[] payload = new byte[value.Length + 1];
            payload[0] = (byte)tag;
            value.CopyTo(payload, 1);
            if (!RC_send(sfConfig.NCConfigCommand.SET_PARAM, payload, change))
                return false;
            // A change is logged only after its request succeeded.
            LS_log(": " + change, true);
            return true;
        }

        public bool RC_getAllParameters()
        {
            return RC_send(sfConfig.NCConfigCommand.GET_ALL_PARAMS, new byte[0], "Getting all parameters");
        }

        public bool RC_RefreshInfo()
        {
            // The FILL_ calls run only when every reply packet arrived.
            if (!RC_getAllParameters())
                return false;
            FILL_modbusId();
            FILL_nodename();
            FILL_checkinInterval();
            return true;
        }

        public bool RC_setRadioStats(byte[] bytes)
        {
            if (!RC_send(sfConfig.NCConfigCommand.SET_PARAM, bytes, "Setting radio stats"))
                return false;
            // bytes[1] is the enable flag and bytes[2] the interval; {tag, 1, 6} logs "enabled,
            // every 6 hours".
            LS_log(": Set Radio Stats to " + (bytes[1] == 1 ? "enabled" : "disabled") + ", every " + bytes[2] + " hours", true);
            return true;
        }

        private bool RC_Checkin()
        {
            return RC_send(sfConfig.NCConfigCommand.CHECKIN, new byte[0], "Forcing device to checkin");
        }

        private bool RC_ApplyAllSettings()
        {
            byte id;
            // The Modbus ID must parse as a byte, 0 to 255, or nothing is sent.
            if (!byte.TryParse(modbusidbox.Text, out id))
            {
                statuslabel.Text = "Failed: invalid Modbus ID";
                return false;
            }
            // The name is always 10 bytes: longer text is cut to 10 characters and shorter text is
            // left zero-padded.
            byte[] name = new byte[10];
            Encoding.Default.GetBytes(nodenamebox.Text, 0, Math.Min(10, nodenamebox.Text.Length), name, 0);
            // The checkin interval is cast to ushort and sent as two bytes in BitConverter order;
            // writes go checkin, Modbus ID, name, each only if the previous succeeded, then a
            // read-back.
            return RC_set(sfConfig.NCConfigTag.CHECKIN_SENT, BitConverter.GetBytes((ushort)getCheckinBox()), "Set Checkin Interval to " + checkinbox.Text)
                && RC_set(sfConfig.NCConfigTag.MODBUS_ID, new byte[] { id }, "Set Modbus ID to " + id)
                && RC_set(sfConfig.NCConfigTag.NAME, name, "Set Node Name to " + nodenamebox.Text)
                && RC_RefreshInfo();
        }

        // the parent hands on each "OTA RSP <frame>" line while an over-the-air request waits
        public void ParseConfigResponse(string response)
        {
            if (!response.StartsWith("OTA RSP "))
                return;
            // In "OTA RSP <frame>" the frame text is the third space-separated part.
            string[] parts = response.Split(' ');
            if (parts.Length < 3)
                return;
            ota_frame frame = new ota_frame(parts[2]);
            // A stale seqnum or non-success status returns early, leaving curOtaCommand set.
            if (frame.seqnum != seqnum || frame.command != (byte)sfConfig.NCConfigStatus.SUCCESS)
                return;

            if (curOtaCommand == sfConfig.NCConfigCommand.GET_ALL_PARAMS)
            {
                // The total sits in the total_mask bits and the 1-based index in the index_mask
                // bits shifted down 4; total 3, index 2 gives packet_mask |= 2 and target 7,
                // complete once bits 1, 2 and 4 are all set.
                packet_total = frame.packet_index & total_mask;
                packet_index = (frame.packet_index & index_mask) >> 4;
                packet_mask |= 1 << (packet_index - 1);
                packet_mask_target = (1 << packet_total) - 1;
                int idx = 0, tagsize;
                // Parsing needs a tag byte plus at least one more, and stops at the first tag
                // parseTag returns 0 for, dropping the rest of that payload.
                while (idx + 1 < frame.payload.Length && 0 != (tagsize = parseTag(frame, idx)))
                    idx += tagsize;
                // Until every packet arrives the request stays pending.
                if (packet_mask != packet_mask_target)
                    return;
            }
            curOtaCommand = sfConfig.NCConfigCommand.NONE;
            if (PARENT_CONFIG.GATEWAY == parentConfig)
                parentGW.curCommand = frmGW.GWCommand.NONE;
            else if (PARENT_CONFIG.NODECHECKER == parentConfig)
                parentNC.curCommand = frmNodeChecker.NCCommand.NONE;
        }

        // reads one tag and its value; returns the bytes used, 0 for a tag of unknown length
        private int parseTag(ota_frame frame, int index)
        {
            sfConfig.NCConfigTag tag = (sfConfig.NCConfigTag)frame.payload[index];
            int length = sfConfig.getLengthfromTag(tag);
            // A tag with no known length, or a value running past the payload, returns 0 to stop
            // the caller's loop.
            if (length == 0 || index + 1 + length > frame.payload.Length)
                return 0;
            int v = index + 1;
            switch (tag)
            {
                case sfConfig.NCConfigTag.CHECKIN_SENT:
                    currentCheckinIntSeconds = BitConverter.ToUInt16(frame.payload, v);
                    break;
                case sfConfig.NCConfigTag.MODBUS_ID:
                    currentModbusId = frame.payload[v];
                    break;
                case sfConfig.NCConfigTag.NAME:
                    // Trailing zero padding from the fixed-size name is removed.
                    currentNodeName = Encoding.Default.GetString(frame.payload, v, length).TrimEnd('\0');
                    break;
                case sfConfig.NCConfigTag.RADIO_STATS:
                    // One byte equal to 1 means enabled; the next byte is the interval shown in
                    // the box.
                    radioStatsConfig.chkRadioStatsEnable.Checked = frame.payload[v] == 1;
                    radioStatsConfig.tbRadioStatsInterval.Text = frame.payload[v + 1].ToString();
                    break;
            }
            // Tags not listed are still stepped over by their known length.
            return 1 + length;
        }

        // the gateway hands on every line it receives; a HART reply of the node lights the rx light
        public void ParseHARTResponse(string response)
        {
            if (response.StartsWith("HART RSP ") && rxLightTimer != null)
            {
                rxlight.BackColor = Color.LawnGreen;
                // Each reply restarts the 200 ms flash; SynchronizingObject makes Elapsed run on
                // the form's thread, so the handler can set BackColor.
                rxLightTimer.Interval = 200;
                rxLightTimer.SynchronizingObject = this;
                rxLightTimer.Start();
            }
        }
        #endregion
    }
}
