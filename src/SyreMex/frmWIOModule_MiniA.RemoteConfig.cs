using System;
using System.Text;
using System.Data;
using System.Windows.Forms;


namespace SyreMex
{
    public partial class frmWIOModule_MiniA : Form, IToolkitForm, ImportExport_PrimarySettings
    {
        /// <summary>
        /// Drives relay 2 through whichever link is active, with the remote radio path checked
        /// before the serial port. Returns true only when the chosen command reports success; with
        /// neither link available nothing is sent and false is returned.
        /// </summary>
        public bool setRelay2(int relayState)
        {
            bool success = false;
            // The default text covers two cases: a serial command that fails, and the case where
            // no link is available at all. The remote branch replaces it with its own failure
            // text.
            string failMsg = "Timed out setting relay";

            mbstatuslabel.Text = "Setting relay 2.";
            if (bRemoteConfig)
            {
                // The relay state travels as a single byte, so the cast keeps only the low eight
                // bits of relayState.
                byte[] bytes = new byte[1];
                bytes[0] = (byte)relayState;
                // A fresh sequence number lets ParseConfigResponse drop any late reply that
                // belongs to an earlier request. Clearing both packet masks makes the multi-packet
                // tracker start from zero for this request.
                seqnum++;
                packet_mask = packet_mask_target = 0;
                ota_frame frame = new ota_frame(seqnum, 0x11, 11, bytes);
                // This must be set before the request goes out, because ParseConfigResponse
                // switches on curCommandOTA to decide how to read the reply.
                curCommandOTA = sfConfig.NCConfigCommand.RELAY2_CTRL;
                success = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);
                failMsg = "Failed setting relay 2";
            }
            else if (serialPort?.IsOpen == true)
            {
                success = mbcommand(WIOMCommand.PROGRAM_RELAY, "program relay 2 " + relayState.ToString(), 5);
            }
            if (success)
            {
                mbstatuslabel.Text = "Success";
                // Only the remote path mirrors the new state into curCheckinData (relay index 1 is
                // relay 2) and redraws the buttons. After a serial write the local copy is left as
                // it was.
                if (bRemoteConfig)
                {
                    curCheckinData.setRelayOutput(1, (ushort)relayState);
                   updateRelayControlButtons();
                }
            }
            else
            {
                mbstatuslabel.Text = failMsg;
                // The serial command tracker is reset on every failure, including remote ones.
                curCommand = WIOMCommand.NONE;
            }
            return (success);
        }

        private void clearAllCountersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Buttons stay locked for the whole clear sequence so the user cannot start a second
            // command while this one runs.
            lockButtons();
            if (bRemoteConfig)
            {
                RC_clearAllCounters();
            }
            else if (serialPort?.IsOpen == true)
                clearAllCounters();
            unlockButtons();
        }

        /// <summary>
        /// Zeroes both counters over serial, in order. Counter index 1 is tried only if counter
        /// index 0 succeeded, so a failure on the first counter leaves the second untouched.
        /// </summary>
        public void clearAllCounters()
        {
            bool success = false;

            mbstatuslabel.Text = "Zeroing all counters...";
            success = clearCounter(0);
            if (success)
            {
                success = clearCounter(1);
            }
            if (!success)
            {
                mbstatuslabel.Text = "Timed out zeroing all counters";
                curCommand = WIOMCommand.NONE;
            }
            else
                mbstatuslabel.Text = "Success";
        }

        private void clearCounter1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Stays false when neither link is available, and the handler then reports a timeout
            // even though nothing was sent.
            bool success = false;

            mbstatuslabel.Text = "Zeroing Counter 1";
            lockButtons();
            if (bRemoteConfig)
            {
                // The remote path uses the zero-based counter index directly as the payload byte.
                success = RC_clearCounter(0);
            }
            else if (serialPort?.IsOpen == true)
                success = clearCounter(0);
            unlockButtons();
            if (success)
                mbstatuslabel.Text = "Success";
            else
                mbstatuslabel.Text = "Timed out zeroing counter 1";
        }

        private void clearCounter2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool success = false;
            
            mbstatuslabel.Text = "Zeroing Counter 2";
            lockButtons();
            if (bRemoteConfig)
            {
                success = RC_clearCounter(1);
            }
            else if (serialPort?.IsOpen == true)
                success = clearCounter(1);
            unlockButtons();
            if (success)
                mbstatuslabel.Text = "Success";
            else
                mbstatuslabel.Text = "Timed out zeroing counter 2";
        }

        /// <summary>
        /// Takes a zero-based index and sends a one-based number in the serial text. For example,
        /// index 1 becomes "program countclr 2".
        /// </summary>
        public bool clearCounter(int counterIndex)
        {
            bool success = mbcommand(WIOMCommand.PROGRAM_COUNTCLR, "program countclr " + (counterIndex + 1).ToString(), 5);
            if (!success)
            {
                // A failure resets the command tracker so the next serial command is not treated
                // as a reply to this one.
                curCommand = WIOMCommand.NONE;
            }
            return (success);
        }

        /// <summary>
        /// Sends one OTA request carrying the zero-based counter index. Only a successful request
        /// is written to the gateway log and to changeLog, and both record the zero-based index, so
        /// index 0 appears as "Zeroed Counter 0".
        /// </summary>
        public bool RC_clearCounter(int counterIndex)
        {
            byte[] byteBuffer = new byte[1];
            byteBuffer[0] = (byte)counterIndex;
            seqnum++;
            packet_mask = packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, 0x11, 12, byteBuffer);
            curCommandOTA = sfConfig.NCConfigCommand.CLEAR_COUNTER;
            bool success = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);
            if (success)
            {
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Zeroed Counter " + counterIndex, true);
                changeLog.Add("Zeroed Counter " + counterIndex);
            }
            return (success);
        }

        /// <summary>
        /// Clears the remote counters one after the other and pumps the UI message queue between
        /// requests. The second request is sent only when the first returned true. The result is
        /// not reported back to the caller.
        /// </summary>
        private void RC_clearAllCounters()
        {
            if (RC_clearCounter(0))
            {
                System.Windows.Forms.Application.DoEvents();
                if (RC_clearCounter(1))
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        private void stateChangeLatchSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog is modal and returns only once the user closes the dialog, so
            // BringToFront runs afterwards. Both calls are skipped if the form reference is null.
            stateLatchfrm?.ShowDialog();
            stateLatchfrm?.BringToFront();
        }

        private void analogSensorZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zerofrm?.ShowDialog();
            zerofrm?.BringToFront();
        }

        /// <summary>
        /// Reads a saved settings file and applies its values field by field in a fixed order. In
        /// online mode each SET_ call writes one field to the device, and the first failure ends
        /// the chain, unlocks the buttons and returns false. When offline is true, the ||
        /// short-circuits every write, so the file only fills the UI controls.
        /// </summary>
        public bool importSettings(String path, int step, ProgressBar bar, bool offline)
        {
            // Integer division sets the amount added per completed stage, and any remainder is
            // dropped. A step of 25 gives 2 per stage.
            int secondStep = step / 10;
            XMLSettings xml = new XMLSettings();

            xml.loadFromFile(path);
            // A file whose settings type does not match is refused at once, and the buttons are
            // never locked in that case.
            if (xml.findElementGetAttribute("settings", "type") == "WIRELESS_RSD_MODULE")
            {
                lockButtons();
                cbRadioNetwork.Text = xml.findElementGetChildText("network");
                // Each UI control is filled before its SET_ call, because the SET_ routines are
                // called without arguments and so take their values from the controls.
                if (offline || SET_RadioNetwork())
                {
                    bar.Value += secondStep;
                    cbRadioGroup.Text = xml.findElementGetChildText("group");
                    if (offline || SET_RadioGroup())
                    {
                        bar.Value += secondStep;
                        cbRadioMode.Text = xml.findElementGetChildText("mode");
                        if (offline || SET_Radiomode())
                        {
                            bar.Value += secondStep;
                            cbRadioRange.Text = xml.findElementGetChildText("range");
                            if (offline || SET_RadioRange())
                            {
                                bar.Value += secondStep;
                                string ModbusId = xml.findElementGetChildText("modbusid");
                                // Files that have no "modbusid" element fall back to the "slaveid"
                                // element.
                                if (String.IsNullOrEmpty(ModbusId))
                                {
                                    ModbusId = xml.findElementGetChildText("slaveid");
                                }
                                modbusidbox.Text = ModbusId;
                                if (offline || SET_ModbusId())
                                {
                                    bar.Value += secondStep;
                                    tbNodeName.Text = xml.findElementGetChildText("name");
                                    if (offline || SET_NodeName())
                                    {
                                        bar.Value += secondStep;
                                        cbCheckin.Text = xml.findElementGetChildText("checkin");
                                        if (offline || SET_CheckinInterval())
                                        {
                                            bar.Value += secondStep;
                                            cbStateChange.Text = xml.findElementGetChildText("statechange");
                                            if (offline || SET_StateChangeCheckin())
                                            {
                                                bar.Value += secondStep;
                                                tbScaleLow.Text = xml.findElementGetChildText("scalelow");
                                                tbScaleHigh.Text = xml.findElementGetChildText("scalehigh");
                                                if (offline || SET_ScaleSettings())
                                                {
                                                    bar.Value += secondStep;
                                                    tbScaleAdj.Text = xml.findElementGetChildText("scaleadj");
                                                    if (offline || SET_ScaleAdjust())
                                                    {
                                                        bar.Value += secondStep;
                                                        // Only the exact text "true" checks the box. A
                                                        // missing element or any other value clears it.
                                                        relay_failsafeButtons[0].Checked = xml.findElementGetChildText("failsafe1") == "true" ? true : false;
                                                        relay_failsafeButtons[1].Checked = xml.findElementGetChildText("failsafe2") == "true" ? true : false;
                                                        if (offline || SET_FailsafeRelays())
                                                        {
                                                            bar.Value += secondStep;
                                                            cbCommFailSafeTime.Text = xml.findElementGetChildText("commtimeout");
                                                            if (offline || SET_FailsafeComm())
                                                            {
                                                                bar.Value += secondStep;
                                                                cbMsgFailSafeTime.Text = xml.findElementGetChildText("mesgtimeout");
                                                                if (offline || SET_FailSafeMsg())
                                                                {
                                                                    bar.Value += secondStep;

                                                                    // The latch and debounce values go into the child
                                                                    // forms' controls, and each form then writes them
                                                                    // with its own method.
                                                                    stateLatchfrm.latch1.Text = xml.findElementGetChildText("latch1state");
                                                                    stateLatchfrm.duration1.Text = xml.findElementGetChildText("latch1duration");
                                                                    stateLatchfrm.latch2.Text = xml.findElementGetChildText("latch2state");
                                                                    stateLatchfrm.duration2.Text = xml.findElementGetChildText("latch2duration");
                                                                    if (offline || stateLatchfrm.WriteLatch())
                                                                    {
                                                                        bar.Value += secondStep;

                                                                        debouncefrm.debounce0.Text = xml.findElementGetChildText("debounce1time");
                                                                        debouncefrm.debounce1.Text = xml.findElementGetChildText("debounce2time");
                                                                        if (offline || debouncefrm.writeDebounce())
                                                                        {
                                                                            bar.Value += secondStep;
                                                                            // The success path must unlock the buttons itself,
                                                                            // because it returns before the shared unlock below.
                                                                            unlockButtons();
                                                                            return true;
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Every failed stage in the nested chain arrives here, so the buttons are always
                // unlocked before false is returned.
                unlockButtons();
            }
            return false;
        }

        /// <summary>
        /// Refreshes the settings from the device and then writes the controls' current text to an
        /// XML file. The same element names are read back by importSettings. The progress bar moves
        /// in three equal parts: before the refresh, after the refresh and after the save.
        /// </summary>
        public bool exportSettings(String path, int step, ProgressBar bar, bool offline)
        {
            int stepValue = step / 3;           //get step value (total progress bar steps divided by 3, to account for different static/ location data steps)
            bar.Value += stepValue;
            // A remote session refreshes over the radio. A serial session refreshes over the port
            // unless offline is set, and when offline is set no refresh is tried, so the file
            // holds whatever the controls currently show.
            if ((bRemoteConfig && !RC_RefreshInfo()) || (!bRemoteConfig && !offline && !RefreshInfo()))
            {
                return false;
            }
            else
            {
                bar.Value += stepValue;
                XMLSettings xml = new XMLSettings();
                xml.addElement("settings", "type", "WIRELESS_RSD_MODULE");
                xml.addElementwithChildText("network", cbRadioNetwork.Text);
                xml.addElementwithChildText("group", cbRadioGroup.Text);
                xml.addElementwithChildText("mode", cbRadioMode.Text);
                xml.addElementwithChildText("range", cbRadioRange.Text);
                xml.addElementwithChildText("checkin", cbCheckin.Text);
                xml.addElementwithChildText("name", tbNodeName.Text);
                // Only the "modbusid" name is written, so importSettings never needs its "slaveid"
                // fallback for files produced here.
                xml.addElementwithChildText("modbusid", modbusidbox.Text);
                xml.addElementwithChildText("statechange", cbStateChange.Text);
                xml.addElementwithChildText("scalelow", tbScaleLow.Text);
                xml.addElementwithChildText("scalehigh", tbScaleHigh.Text);
                xml.addElementwithChildText("scaleadj", tbScaleAdj.Text);
                xml.addElementwithChildText("failsafe1", relay_failsafeButtons[0].Checked ? "true" : "false");
                xml.addElementwithChildText("failsafe2", relay_failsafeButtons[1].Checked ? "true" : "false");
                xml.addElementwithChildText("commtimeout", cbCommFailSafeTime.Text);
                xml.addElementwithChildText("mesgtimeout", cbMsgFailSafeTime.Text);
                xml.addElementwithChildText("latch1state", stateLatchfrm.latch1.Text);
                xml.addElementwithChildText("latch1duration", stateLatchfrm.duration1.Text);
                xml.addElementwithChildText("latch2state", stateLatchfrm.latch2.Text);
                xml.addElementwithChildText("latch2duration", stateLatchfrm.duration2.Text);
                // The debounce values come from curCheckinData after readDebounceData runs, not
                // from the debounce form's text boxes that importSettings fills.
                readDebounceData();
                xml.addElementwithChildText("debounce1time", curCheckinData.getDebounce(0).ToString());
                xml.addElementwithChildText("debounce2time", curCheckinData.getDebounce(1).ToString());

                // The last third of the progress is added only when the file was actually written.
                if (xml.saveToFile(path))
                {
                    bar.Value += stepValue;
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }


        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no serial link, no remote session and the button still reading "Offline", the
            // offline button handler runs before the dialog opens.
            if (!serialPort.IsOpen && !bRemoteConfig && btnOffline.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            // The second argument is true when neither a serial link nor a remote session exists,
            // and the same condition is given to the load dialog.
            saveSettings = new frmSettingsSave("WIRELESS_RSD_MODULE", ((!serialPort.IsOpen && !bRemoteConfig)));
            saveSettings.EnablePrimarySettings(this);

            String[] availableSettings = {"Primary Settings", "Wireless RSD Settings"};
            saveSettings.SetAvailableSettings(availableSettings);
            saveSettings.EnableAllAvailableSettings();
            // Every listed section starts out checked, so a save with the defaults includes both
            // sections.
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !bRemoteConfig && btnOffline.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            loadSettings = new frmSettingsLoad(new string[] { "WIRELESS_RSD_MODULE", "" }, !serialPort.IsOpen && !bRemoteConfig);
            loadSettings.EnablePrimarySettings(this);

            String[] availableSettings = { "Primary Settings", "Wireless RSD Settings" };
            loadSettings.SetAvailableSettings(availableSettings);
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
            // Without a live link the FILL_ routines are skipped and the controls keep whatever
            // the load put into them.
            if (!serialPort.IsOpen && !bRemoteConfig)
                return;
            FILL_ScaleValues();
            FILL_ScaleAdjust();
            FILL_FailsafeRelays();
            FILL_DebounceData();
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }

        /// <summary>
        /// Starts a new, empty change list. Any entries not yet confirmed are thrown away.
        /// </summary>
        public void init_changelog()
        {
            changeLog = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Asks the user to confirm the logged changes. With nothing logged, it returns true
        /// without showing a prompt.
        /// </summary>
        public bool confirmChanges()
        {
            // if there have been changes, make the user confirm before saving to serial
            // otherwise break to save the serial write
            if (changeLog.Count != 0)
            {
                string message = "The following configuration changes have been made to Modbus ID " + theParent.configModbusDevice + ":\n\n";

                foreach (var change in changeLog)
                {
                    message += "- " + change + "\n";
                }
                message += "\nWould you like to continue?";

                string title = "Confirm Configuration Changes";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                MessageBoxIcon icon = MessageBoxIcon.Question;
                // The default button is No, so pressing Enter does not confirm the changes.
                MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2;
                DialogResult result = System.Windows.Forms.MessageBox.Show(message, title, buttons, icon, defaultButton);
                if (result == DialogResult.Yes)
                {
                    // Confirming clears the log so the same changes are not listed again.
                    // Declining returns false and keeps every entry.
                    init_changelog();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles a gateway text line of the form "OTA RSP &lt;frame&gt;", where the third
        /// space-separated token is decoded as an ota_frame. A reply is acted on only when its
        /// sequence number matches the latest request, and curCommandOTA then selects how the
        /// payload is read. A command byte of 0xFF is handled as accepted and ends the pending
        /// command; 0xFE is handled after the switch.
        /// </summary>
        public void ParseConfigResponse(string response)
        {
            ota_frame frame;
            int index = 0;
            int i;
            string[] split;
            
            if (response.StartsWith("OTA RSP "))
            {
                split = response.Split(' ');
                // A line with fewer than three tokens carries no frame and is ignored.
                if (split.Length >= 3)
                {
                    frame = new ota_frame(split[2]);			//get OTA pkt response
                    // Replies whose sequence number differs from the current seqnum are ignored,
                    // because each new request increments seqnum.
                    if (frame.seqnum == seqnum)
                    { //now, take the response frame and grab the tags out of it until we run out of bytes
                        switch (curCommandOTA)
                        {
                            case sfConfig.NCConfigCommand.ZERO:
                                {
                                    if (frame.command == 0xFF)
                                    {
                                        // The zero offset is read as a four-byte float starting at
                                        // payload offset 2.
                                        float zeroOffset = BitConverter.ToSingle(frame.payload, 2);
                                        mbstatuslabel.Text = "Success";
                                        zerofrm.lbloffset.Text = "Zero Offset: " + zeroOffset.ToString() + " " + zerofrm.unitslow.Text;
                                        theParent.curCommand = frmGW.GWCommand.NONE;
                                        curCommandOTA = sfConfig.NCConfigCommand.NONE;
                                    }
                                    break;
                                }

                            case sfConfig.NCConfigCommand.GET_PARAM:
                                {
                                    if (frame.command == 0xFF)
                                    {
                                        // A single-parameter reply holds one tag, which is read
                                        // from the start of the payload.
                                        parseTag(frame, index);
                                        mbstatuslabel.Text = "Success";
                                        theParent.curCommand = frmGW.GWCommand.NONE;
                                        curCommandOTA = sfConfig.NCConfigCommand.NONE;
                                    }
                                    break;
                                }

                            case sfConfig.NCConfigCommand.GET_ALL_PARAMS:
                                {
                                    // The low bits of packet_index give the total packet count and
                                    // the upper nibble gives this packet's one-based position. A
                                    // frame with total 3 and position 2 sets bit 1 of packet_mask.
                                    packet_total = frame.packet_index & total_mask;					//total packets is from 0-15
                                    packet_index = (frame.packet_index & index_mask) >> 4;			//packet index is from 1-15

                                    packet_mask |= (1 << (packet_index - 1));		// indicate which packets we have received (packet_index starts at 1)
                                    // The target has one bit set per expected packet. A total of 3
                                    // gives 2^3 - 1 = 7, meaning bits 0, 1 and 2.
                                    packet_mask_target = (int)Math.Pow(2, packet_total) - 1;
                                    if (frame.command == 0xFF)
                                    {
                                        // The loop needs at least two bytes left, a tag and at
                                        // least one value byte, before it tries another tag.
                                        while ((index + 1) < frame.payload.Length)
                                        {
                                            i = parseTag(frame, index);
                                            // parseTag returns 0 for an unknown tag, a truncated
                                            // value or an index out of range, and the rest of this
                                            // packet is then skipped because its tag boundaries
                                            // can no longer be found.
                                            if (i == 0) break;					//stop if we get an error
                                            index += i;
                                        }
                                        // Success is reported only after every expected packet has
                                        // arrived, whatever order they came in. Until then the
                                        // pending command stays active for the next packet.
                                        if (packet_mask == packet_mask_target)
                                        {
                                            mbstatuslabel.Text = "Success";
                                            theParent.curCommand = frmGW.GWCommand.NONE;
                                            curCommandOTA = sfConfig.NCConfigCommand.NONE;
                                        }
                                    }
                                    break;
                                }

                            case sfConfig.NCConfigCommand.SET_PARAM:
                                {
                                    if (frame.command == 0xFF)
                                    {
                                        mbstatuslabel.Text = "Success";
                                        theParent.curCommand = frmGW.GWCommand.NONE;
                                        curCommandOTA = sfConfig.NCConfigCommand.NONE;
                                    }
                                    break;
                                }

                            case sfConfig.NCConfigCommand.CHECKIN:
                                {
                                    if (frame.command == 0xFF)
                                    {
                                        mbstatuslabel.Text = "Success";
                                        theParent.curCommand = frmGW.GWCommand.NONE;
                                        curCommandOTA = sfConfig.NCConfigCommand.NONE;
                                    }
                                    break;
                                }

                            case sfConfig.NCConfigCommand.CLEAR_COUNTER:
                                {
                                    if (frame.command == 0xFF)
                                    {
                                        mbstatuslabel.Text = "Success";
                                        theParent.curCommand = frmGW.GWCommand.NONE;
                                        curCommandOTA = sfConfig.NCConfigCommand.NONE;
                                    }
                                    break;
                                }

                            case sfConfig.NCConfigCommand.RELAY1_CTRL:
                            case sfConfig.NCConfigCommand.RELAY2_CTRL:
                                {
                                    if (frame.command == 0xFF)
                                    {
                                        mbstatuslabel.Text = "Success";
                                        theParent.curCommand = frmGW.GWCommand.NONE;
                                        curCommandOTA = sfConfig.NCConfigCommand.NONE;
                                    }
                                    break;
                                }

                            case sfConfig.NCConfigCommand.NWK_PROVISION:
                                {
                                    if (frame.command == 0xFF)
                                    {
                                        mbstatuslabel.Text = "Success";
                                        theParent.curCommand = frmGW.GWCommand.NONE;
                                        curCommandOTA = sfConfig.NCConfigCommand.NONE;
                                    }
                                    break;
                                }

                            // A reply to a command that has no case of its own still ends the
                            // pending command, but it shows a different status text.
                            default:
                                {
                                    if (frame.command == 0xFF)
                                    {
                                        mbstatuslabel.Text = "Unknown request accepted";
                                        theParent.curCommand = frmGW.GWCommand.NONE;
                                        curCommandOTA = sfConfig.NCConfigCommand.NONE;
                                    }
                                    break;
                                }
                        }

                        //if nvram message is NAK'ed
                        if (frame.command == 0xFE)
                        {
                            mbstatuslabel.Text = "Request was not accepted";
                            theParent.curCommand = frmGW.GWCommand.NONE;
                            curCommandOTA = sfConfig.NCConfigCommand.NAK;
                        }
                    }
                }
            }
        }

        //call this after receiving an OTA config packet, we can parse the payload looking for the tags we recognize
        //this will switch on the tag type and return the amount of bytes the tag used
        public int parseTag(ota_frame frame, int index)
        {
            // returnIndex holds the starting offset, so each return gives the bytes used, tag byte
            // included. For MODBUS_ID at offset 10, the tag moves index to 11, the value to 12,
            // and 2 is returned.
            int returnIndex = index;
            if (index < frame.payload.Length)				//if index is OOB, skip the loop
            {
                uint tempCheckin;
                string tempName;
                float tempFloat;
                sfConfig.NCConfigTag tag = (sfConfig.NCConfigTag)frame.payload[index++];
                // The length comes from sfConfig's per-tag table, and a value that would run past
                // the payload end makes this call return 0 without reading.
                int length = sfConfig.getLengthfromTag(tag);

                if ((index + length) <= frame.payload.Length)
                {
                    switch (tag)
                    {
                        //General Tags
                        case sfConfig.NCConfigTag.CHECKIN_SENT:
                            {                              
                                // The interval is stored only when it lies between 5 and 7200
                                // seconds. Out-of-range values are still consumed so that parsing
                                // stays aligned.
                                tempCheckin = BitConverter.ToUInt16(frame.payload, index);
                                index += 2;
                                if (tempCheckin >= 5 && tempCheckin <= 7200)
                                {
                                    curCheckinIntSeconds = (ushort)tempCheckin;
                                }
                                return index - returnIndex;
                            }


                        case sfConfig.NCConfigTag.MODBUS_ID:
                            {
                                // Only IDs from 1 to 240 are taken. The byte is skipped either
                                // way.
                                if ((frame.payload[index] > 0) && (frame.payload[index] < 241))
                                {
                                    curModbusId = frame.payload[index];
                                }
                                index++;
                                return index - returnIndex;
                            }

                        case sfConfig.NCConfigTag.NAME:
                            {
                                // The name has a fixed width of 10 bytes. Trailing NUL padding
                                // from SET_RC_NodeName is trimmed, so a zero-filled field becomes
                                // an empty string.
                                tempName = Encoding.Default.GetString(frame.payload, index, 10).TrimEnd('\0');
                                index += 10;
                                curNodeName = tempName;
                                return index - returnIndex;
                            }

                        case sfConfig.NCConfigTag.STATE_CHANGE_CHECKIN:
                            {
                                // Any nonzero byte reads as "ON".
                                curStateChangeCheckin = frame.payload[index++] == 0 ? "OFF" : "ON";                               
                                return index - returnIndex;
                            }

                        case sfConfig.NCConfigTag.MIOM_COMM_TIMEOUT:
                            {

                                byte tempCommitTimeout = frame.payload[index++];
                                // A timeout is kept only if it matches an entry in the combo box
                                // or is 0. Other values are consumed but ignored.
                                if (cbCommFailSafeTime.Items.Contains(tempCommitTimeout.ToString()) || tempCommitTimeout == 0)
                                {
                                    curCommFSTime = tempCommitTimeout;
                                }
                                return index - returnIndex;
                            }

                        case sfConfig.NCConfigTag.MIOM_MESG_TIMEOUT:
                            {

                                byte tempCommitTimeout = frame.payload[index++];
                                if (cbMsgFailSafeTime.Items.Contains(tempCommitTimeout.ToString()) || tempCommitTimeout == 0)
                                    curMsgFSTime = tempCommitTimeout;
                                return index - returnIndex;
                            }

                        case sfConfig.NCConfigTag.MIOM_FAILSAFE_ENABLE:
                            {
                                // The raw byte is handed over unchanged as the relay failsafe
                                // mask.
                                curCheckinData.set_RLY_failmask(frame.payload[index++]);
                                return (index - returnIndex);
                            }
                        case sfConfig.NCConfigTag.DEBOUNCE1:
                        case sfConfig.NCConfigTag.DEBOUNCE2:
                            {
                                ushort debounce = BitConverter.ToUInt16(frame.payload, index);
                                index += 2;
                                // The enum offset from DEBOUNCE1 picks the channel, so DEBOUNCE1
                                // maps to channel 0.
                                byte tempTag = (byte)((byte)tag - (byte)sfConfig.NCConfigTag.DEBOUNCE1);
                                curCheckinData.setDebounce(tempTag, debounce);
                                return (index - returnIndex);
                            }

                        case sfConfig.NCConfigTag.MIOM_SCALE1_FLOAT_HIGH:
                            {
                                tempFloat = BitConverter.ToSingle(frame.payload, index);
                                index += 4;
                                // Only MIOM_SCALE1_FLOAT_HIGH reaches this case, so the offset is
                                // 0 and the value goes to channel 0.
                                byte tempTag = (byte)(((byte)tag - (byte)sfConfig.NCConfigTag.MIOM_SCALE1_FLOAT_HIGH) / 2);
                                curCheckinData.setAnalog_Scale_High_Float(tempTag, tempFloat);
                                return (index - returnIndex);
                            }

                        case sfConfig.NCConfigTag.MIOM_SCALE1_FLOAT_LOW:
                            {
                                tempFloat = BitConverter.ToSingle(frame.payload, index);
                                index += 4;
                                // As with the high scale, the only tag here is
                                // MIOM_SCALE1_FLOAT_LOW, so the channel is 0.
                                byte tempTag = (byte)(((byte)tag - (byte)sfConfig.NCConfigTag.MIOM_SCALE1_FLOAT_LOW) / 2);
                                curCheckinData.setAnalog_Scale_Low_Float(tempTag, tempFloat);
                                return index - returnIndex;
                            }

                        case sfConfig.NCConfigTag.MIOM_ADJUST1_FLOAT:
                            {
                                tempFloat = BitConverter.ToSingle(frame.payload, index);
                                index += 4;
                                byte tempTag = (byte)((byte)tag - (byte)sfConfig.NCConfigTag.MIOM_ADJUST1_FLOAT);
                                curCheckinData.setAnalog_Adjust_Float(tempTag, tempFloat);
                                return index - returnIndex;
                            }

                        case sfConfig.NCConfigTag.RELAY1_STATUS:
                            {
                                // Relay status tags update the cached output and redraw the
                                // control buttons at once, while the remaining tags in the packet
                                // are still being parsed.
                                ushort tempState = (ushort)frame.payload[index++];
                                curCheckinData.setRelayOutput(0, tempState);
                                updateRelayControlButtons();
                                return (index - returnIndex);
                            }

                        case sfConfig.NCConfigTag.RELAY2_STATUS:
                            {
                                ushort tempState = (ushort)frame.payload[index++];
                                curCheckinData.setRelayOutput(1, tempState);
                                updateRelayControlButtons();
                                return (index - returnIndex);
                            }

                        default:
                            {
                                // Unknown tags return 0 so that the GET_ALL_PARAMS loop stops.
                                return 0;
                            }
                    }
                }
            }
            return 0;          //if the tag length is bad, return 0
        }

        /// <summary>
        /// Sends one SET_PARAM request for the checkin interval and records it in the gateway log
        /// and changeLog only on success. It does not update curCheckinIntSeconds itself.
        /// </summary>
        private bool SET_RC_CheckinInterval(uint setCheckinIntSeconds)
        {
            //build our command
            byte[] payload = new byte[3];			        //checkin time param 1 byte + two byte value
            payload[0] = (byte)sfConfig.NCConfigTag.CHECKIN_SENT;					//checkin time tag = 1
            // BitConverter produces four bytes in the machine's byte order, and only the first two
            // are sent. On a little-endian machine, 300 gives 0x2C then 0x01, which matches the
            // ToUInt16 read in parseTag. Values above 65535 lose their upper bytes.
            byte[] temp = BitConverter.GetBytes(setCheckinIntSeconds);						//turn value into two bytes
            payload[1] = temp[0];
            payload[2] = temp[1];

            seqnum++;															//increment seqnum, we always increment on a new command
            packet_mask = packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, 0x11, 2, payload);
            curCommandOTA = sfConfig.NCConfigCommand.SET_PARAM;
            bool success = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);
            if (success)
            {
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Checkin Interval (s) to " + setCheckinIntSeconds, true);
                changeLog.Add("Set Checkin Interval (s) to " + setCheckinIntSeconds);
            }
            return success;
        }

        /// <summary>
        /// Writes the Modbus ID over the radio. When the request succeeds and the reply was not a
        /// NAK, the gateway's configModbusDevice is switched to the new ID, so later log lines name
        /// the new address.
        /// </summary>
        private bool SET_RC_ModbusId(byte ModbusId)
        {
            //build our command
            byte[] payload = new byte[2];			        //modbus id param 1 byte + one byte value
            payload[0] = (byte)sfConfig.NCConfigTag.MODBUS_ID;					//modbus id tag = 3
            payload[1] = ModbusId;

            seqnum++;															//increment seqnum, we always increment on a new command
            packet_mask = packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, 0x11, 2, payload);
            curCommandOTA = sfConfig.NCConfigCommand.SET_PARAM;

            bool success = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);

            if (success)
            {
                // ParseConfigResponse sets NAK when the device refuses the write. In that case the
                // user is told that the ID comes from the DIP switch, nothing is logged, and true
                // is still returned.
                if (curCommandOTA != sfConfig.NCConfigCommand.NAK)
                {
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Modbus ID to " + ModbusId, true);
                    changeLog.Add("Set Modbus ID to " + ModbusId);
                    theParent.configModbusDevice = ModbusId;
                    return success;
                }
                else if(curCommandOTA == sfConfig.NCConfigCommand.NAK)
                    MessageBox.Show("Modbus ID is set by the DIP switch on the device.", "Modbus ID Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return success;
        }

        /// <summary>
        /// Sends the node name as a fixed 11-byte payload: the tag byte followed by 10 name bytes.
        /// An empty name is sent as 10 zero bytes, and its log entry says the name was cleared.
        /// </summary>
        private bool SET_RC_NodeName(string name)
        {
            bool success = false;

            byte[] payload = new byte[11];
            payload[0] = (byte)sfConfig.NCConfigTag.NAME;
            byte[] tag = new byte[10];
            if (name == "")			//send empty name
            {
                Buffer.SetByte(tag, 0, 0);
                Buffer.BlockCopy(tag, 0, payload, 1, 10);					//add tag to message
                seqnum++;
                packet_mask = packet_mask_target = 0;
                ota_frame frame = new ota_frame(seqnum, 0x11, 2, payload);
                curCommandOTA = sfConfig.NCConfigCommand.SET_PARAM;
                success = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);
                if (success)
                {
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Cleared Node Name", true);
                    changeLog.Add("Cleared Node Name");
                }
            }
            else
            {
                Buffer.SetByte(tag, 0, 0);
                //width limit is done by the textbox limiter
                tag = (Encoding.Default.GetBytes(name));
                // The new payload array starts zero-filled, so a shorter name is padded with NULs
                // that parseTag later trims. The copy assumes the textbox has already capped the
                // encoded name at 10 bytes.
                Buffer.BlockCopy(tag, 0, payload, 1, tag.Length);					//add tag to message
                seqnum++;
                packet_mask = packet_mask_target = 0;
                ota_frame frame = new ota_frame(seqnum, 0x11, 2, payload);
                curCommandOTA = sfConfig.NCConfigCommand.SET_PARAM;
                success = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);
                if (success)
                {
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Node Name to " + name, true);
                    changeLog.Add("Set Node Name to " + name);
                }
            }
            return success;
        }

        /// <summary>
        /// Sends the state-change checkin flag as one byte. On success it logs 0 as "OFF" and any
        /// other value as "ON", and it updates curStateChangeCheckin to match.
        /// </summary>
        private bool SET_RC_StateChangeCheckin(byte mode)
        {
            //build our command
            byte[] payload = new byte[2];
            payload[0] = (byte)sfConfig.NCConfigTag.STATE_CHANGE_CHECKIN;                    //state change checkin tag = 9
            payload[1] = mode;

            seqnum++;	//increment seqnum, we always increment on a new command
            packet_mask = packet_mask_target = 0;

            ota_frame frame = new ota_frame(seqnum, 0x11, 2, payload);
            curCommandOTA = sfConfig.NCConfigCommand.SET_PARAM;
            bool success = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);	//send request, wait for event
            if (success)
            {
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set state change checkin mode to " + (mode == 0 ? "OFF" : "ON"), true);
                changeLog.Add("Set state change checkin mode to " + (mode == 0 ? "OFF" : "ON"));
                curStateChangeCheckin = (mode == 0 ? "OFF" : "ON"); 
            }
            return success;
        }

        /// <summary>
        /// Both text boxes must parse as floats, or nothing is sent and false is returned. The
        /// single request carries two tag and value pairs, low first, each with a four-byte float,
        /// for 10 bytes in total.
        /// </summary>
        private bool SET_RC_ScaleValues()
        {
            bool success = false;
            float tempLow = 0;
            float tempHigh = 0;
            if (float.TryParse(tbScaleLow.Text, out tempLow) && float.TryParse(tbScaleHigh.Text, out tempHigh))
            {
                int index = 0;
                byte[] payload = new byte[10];										//two tags and 2 float sizes

                byte[] scaleLow = BitConverter.GetBytes(tempLow);
                payload[index++] = (byte)sfConfig.NCConfigTag.MIOM_SCALE1_FLOAT_LOW;
                payload[index++] = scaleLow[0];
                payload[index++] = scaleLow[1];
                payload[index++] = scaleLow[2];
                payload[index++] = scaleLow[3];

                byte[] scaleHigh = BitConverter.GetBytes(tempHigh);
                payload[index++] = (byte)sfConfig.NCConfigTag.MIOM_SCALE1_FLOAT_HIGH;
                payload[index++] = scaleHigh[0];
                payload[index++] = scaleHigh[1];
                payload[index++] = scaleHigh[2];
                payload[index++] = scaleHigh[3];

                seqnum++;
                ota_frame frame = new ota_frame(seqnum, 0x11, 2, payload);
                curCommandOTA = sfConfig.NCConfigCommand.SET_PARAM;
                packet_mask = packet_mask_target = 0;
                success = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);	//send request, wait for event
                if (success)
                {
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Scale Low to " + tempLow, true);
                    changeLog.Add("Set Scale Low to " + tempLow);
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Scale High to " + tempHigh, true);
                    changeLog.Add("Set Scale High to " + tempHigh);
                }
            }
            return success;
        }

        /// <summary>
        /// Sends the scale adjustment as one tag followed by a four-byte float. Text that does not
        /// parse sends nothing and returns false.
        /// </summary>
        private bool SET_RC_ScaleAdjust()
        {
            bool success = false;
            float tempFloat = 0;
            if (float.TryParse(tbScaleAdj.Text, out tempFloat))
            {
                int index = 0;
                byte[] payload = new byte[5];										//tag and 1 float size

                byte[] bytes = BitConverter.GetBytes(tempFloat);
                payload[index++] = (byte)sfConfig.NCConfigTag.MIOM_ADJUST1_FLOAT;
                payload[index++] = bytes[0];
                payload[index++] = bytes[1];
                payload[index++] = bytes[2];
                payload[index++] = bytes[3];

                seqnum++;
                ota_frame frame = new ota_frame(seqnum, 0x11, 2, payload);
                curCommandOTA = sfConfig.NCConfigCommand.SET_PARAM;
                packet_mask = packet_mask_target = 0;
                success = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);	//send request, wait for event
                if (success)
                {
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Scale Adjust to " + tempFloat, true);
                    changeLog.Add("Set Scale Adjust to " + tempFloat);
                }
            }
            return success;
        }

        /// <summary>
        /// Sends the comm failsafe timeout as a two-byte tag and value payload. The value is not
        /// checked here; on read-back, parseTag accepts only values that are listed in the combo
        /// box or are 0.
        /// </summary>
        private bool SET_RC_CommFailsafeTimeout(byte timeoutValue)
        {
            int index = 0;
            byte[] payload = new byte[2];           //tag and 1 byte

            payload[index++] = (byte)sfConfig.NCConfigTag.MIOM_COMM_TIMEOUT;
            payload[index++] = timeoutValue;

            seqnum++;
            ota_frame frame = new ota_frame(seqnum, 0x11, 2, payload);
            curCommandOTA = sfConfig.NCConfigCommand.SET_PARAM;
            packet_mask = packet_mask_target = 0;
            bool success = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);	//send request, wait for event
            if (success)
            {
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Comm Failsafe Timer to " + timeoutValue, true);
                changeLog.Add("Set Comm Failsafe Timer to " + timeoutValue);
            }
            return success;
        }
    }
}
