/*
 * Event handlers for a form that reads and changes a remote node's configuration over the air,
 * plus menu items that open helper dialogs. Each setter validates text fields, packs a parameter
 * payload, wraps it in an ota_frame with a freshly incremented seqnum, and sends it through the
 * parent's mbcommand as a "radio ota pkt" request. On success it updates the config list view,
 * appends to the parent's configuration log and adds to changeLog. Senders share seqnum,
 * packet_mask, packet_mask_target, curCommand and lastDevType, and most follow the same order:
 * lock buttons, zero the masks, bump seqnum, build the frame, set curCommand, send, report,
 * unlock. ncconfiglabel_TextChanged turns the status text written along the way into a Passed,
 * Failed or Active indicator.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Management;
using System.Collections.Generic;
using System.Linq;



namespace SyreMex
{
    /// <summary>
    /// A GUI module for showing and setting the remote configuration of a node.
    /// </summary>
    public partial class frmGW_ota_config : Form, IToolkitForm, IRemoteConfig
    {
        #region Config Event Handlers

        /// <summary>
        /// Set sensor scale B button click event handler.
        /// </summary>
        /// <param name="sender">The object that caused the event.</param>
        /// <param name="e">Additional event arugments not used here.</param>
        private void setscalevaluesB_Click(object sender, EventArgs e)
        {
            // Both stay zero unless parsed below; on the disable path they are never parsed, and
            // the disable payload does not carry them.
            short scaleHigh = 0;
            short scaleLow = 0;

            //handle legacy API support
            if (!bScaleFloatSupported)
            {
                // Index 0 of the scale type box means disable, so the value boxes are ignored and
                // may hold anything, even empty text.
                if (scaletypeboxB.SelectedIndex != 0) //make sure not disabling sensor scaling
                {
                    //make sure scale values are valid integers.
                    if (!Int16.TryParse(scalelowboxB.Text, out scaleLow) || !Int16.TryParse(scalehighboxB.Text, out scaleHigh))
                    {
                        // Returning here, before LockButtons, leaves the buttons as they were and
                        // sends nothing.
                        ncconfiglabel.Text = "Invalid scale values";
                        return;
                    }

                    if (scaleHigh > 32767 || scaleHigh < -32768 || scaleLow > 32767 || scaleLow < -32768)
                    {
                        ncconfiglabel.Text = "Invalid scale values: Scale values are -32768 to 32767";
                        return;
                    }
                }

                // Legacy 8-byte layout: byte 0 is the parameter id, byte 1 the scale type code,
                // then two groups of one marker byte followed by a 16-bit value.
                byte[] OTAPayloadData = new byte[8];

                OTAPayloadData[0] = (byte)ota_param_id_type.paramChangeRegister;

                LockButtons();
                // Both masks are zeroed before every request built in this file, ahead of the call
                // to mbcommand.
                packet_mask = packet_mask_target = 0;

                //check scale type
                if (scaletypeboxB.SelectedIndex == 0)           //disable sensor scaling
                {
                    // Disable layout: type code 0, then total_mask with a zero value, then 14 with
                    // a zero value.
                    OTAPayloadData[1] = 0;
                    OTAPayloadData[2] = total_mask;
                    OTAPayloadData[3] = 0;
                    OTAPayloadData[4] = 0;
                    OTAPayloadData[5] = 14;
                    OTAPayloadData[6] = 0;
                    OTAPayloadData[7] = 0;


                    ncconfiglabel.Text = "Disabling sensor scaling...";
                    
                    // Every frame takes the next sequence number from the shared counter, so the
                    // increment must come before the frame is built.
                    seqnum++;

                    // The payload rides in a Control frame with the ParamSetRequest code; its
                    // ToString form is appended to the command text sent below.
                    ota_frame configOutFrame = new ota_frame(seqnum, (byte)ota_frame_type.Control, (byte)ota_control_code.ParamSetRequest, OTAPayloadData);
                    // curCommand is set before the request goes out so it names the command in
                    // flight while mbcommand runs.
                    curCommand = sfConfig.NCConfigCommand.SET_PARAM;
                    // mbcommand returns false when the request does not complete, which is
                    // reported as a time-out; nothing in the UI or logs changes in that case.
                    if (theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + configOutFrame.ToString(), 5, null))
                    {
                        // The value boxes are cleared only after the device accepted the change,
                        // so a failed send keeps the user's input.
                        scalehighboxB.Text = "";
                        scalelowboxB.Text = "";
                        AddOrUpdateListViewItem("Scale B Type", "None");
                        AddOrUpdateListViewItem("Scale B Low Value", "N/A");
                        AddOrUpdateListViewItem("Scale B High Value", "N/A");

                        // Each accepted change goes both to the parent's persistent log (tagged
                        // with the Modbus device id) and to this form's changeLog list.
                        theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Disabled Sensor B Scaling", true);
                        changeLog.Add("Disabled Sensor B Scaling");
                    }
                    else
                        ncconfiglabel.Text = "Timed out disabling scaling";

                }
                else if (scaletypeboxB.SelectedIndex == 1 || scaletypeboxB.SelectedIndex == 2)  //4-20mA or 1-5V scale
                {
                    // Index 1 sends type code 4 and index 2 sends type code 1.
                    if (scaletypeboxB.SelectedIndex == 1){
                        OTAPayloadData[1] = 4;
                        ncconfiglabel.Text = "Setting 4-20mA sensor scaling...";
                    }
                    else{
                        OTAPayloadData[1] = 1;
                        ncconfiglabel.Text = "Setting 1-5V sensor scaling...";
                    }

                    // Scale layout: 14 followed by the low value, then total_mask followed by the
                    // high value, the reverse of the marker order used when disabling.
                    OTAPayloadData[2] = 14;
                    // BitConverter uses the host byte order; on a little-endian host a low value
                    // of 1000 (0x03E8) gives bytes 0xE8 then 0x03.
                    byte[] lowValue = BitConverter.GetBytes(scaleLow);
                    OTAPayloadData[3] = lowValue[0];
                    OTAPayloadData[4] = lowValue[1];
                    OTAPayloadData[5] = total_mask;
                    byte[] highValue = BitConverter.GetBytes(scaleHigh);
                    OTAPayloadData[6] = highValue[0];
                    OTAPayloadData[7] = highValue[1];

                    seqnum++;
                    ota_frame configOutFrame = new ota_frame(seqnum, (byte)ota_frame_type.Control, (byte)ota_control_code.ParamSetRequest, OTAPayloadData);
                    curCommand = sfConfig.NCConfigCommand.SET_PARAM;

                    if (theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + configOutFrame.ToString(), 5, null))
                    {
                        AddOrUpdateListViewItem("Scale B Type", scaletypeboxB.Text);
                        AddOrUpdateListViewItem("Scale B Low Value", scalelowboxB.Text);
                        AddOrUpdateListViewItem("Scale B High Value", scalehighboxB.Text);

                        theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Sensor B Scaling Type=" + scaletypeboxB.Text + ", High=" + scalehighboxB.Text +
                        ", Low=" + scalelowboxB.Text, true);
                        changeLog.Add("Set Sensor B Scaling Type=" + scaletypeboxB.Text + ", High=" + scalehighboxB.Text + ", Low=" + scalelowboxB.Text);
                    }
                    else
                        ncconfiglabel.Text = "Timed out setting sensor scaling";
                }
                
                // Reached for every index; if the selection is outside 0 to 2 the buttons are
                // still locked and unlocked but no frame is sent.
                UnlockButtonsForDeviceType(lastDevType);
                // Returning keeps the legacy path from falling through into the float path below.
                return;
            }


            //*****using float scaling*****

            float scaleHigh1 = 0;
            float scaleLow1 = 0;

            // Float devices skip the 16-bit range limits and accept any value Single.TryParse
            // accepts, including fractions.
            if (scaletypeboxB.SelectedIndex != 0) //make sure not disabling sensor scaling
            {
                //make sure scale values are valid numbers.
                if (!Single.TryParse(scalelowboxB.Text, out scaleLow1) || !Single.TryParse(scalehighboxB.Text, out scaleHigh1))
                {
                    ncconfiglabel.Text = "Invalid scale values";
                    return;
                }
            }


            // Float 12-byte layout: byte 0 parameter id, byte 1 scale type code, then two groups
            // of one marker byte followed by a 4-byte float.
            byte[] OTAPayloadData1 = new byte[12];

            OTAPayloadData1[0] = (byte)ota_param_id_type.paramChangeRegister;

            LockButtons();
            packet_mask = packet_mask_target = 0;

            //check scale type
            if (scaletypeboxB.SelectedIndex == 0)           //disable sensor scaling
            {
                OTAPayloadData1[1] = 0;
                // Disable layout: type code 0, marker 138 with four zero bytes, then marker 139
                // with four zero bytes.
                OTAPayloadData1[2] = 138;
                OTAPayloadData1[3] = 0;
                OTAPayloadData1[4] = 0;
                OTAPayloadData1[5] = 0;
                OTAPayloadData1[6] = 0;
                OTAPayloadData1[7] = 139;
                OTAPayloadData1[8] = 0;
                OTAPayloadData1[9] = 0;
                OTAPayloadData1[10] = 0;
                OTAPayloadData1[11] = 0;

                ncconfiglabel.Text = "Disabling sensor scaling...";

                seqnum++;

                ota_frame configOutFrame1 = new ota_frame(seqnum, (byte)ota_frame_type.Control, (byte)ota_control_code.ParamSetRequest, OTAPayloadData1);
                curCommand = sfConfig.NCConfigCommand.SET_PARAM;
                if (theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + configOutFrame1.ToString(), 5, null))
                {
                    scalehighboxB.Text = "";
                    scalelowboxB.Text = "";
                    AddOrUpdateListViewItem("Scale B Type", "None");
                    AddOrUpdateListViewItem("Scale B Low Value", "N/A");
                    AddOrUpdateListViewItem("Scale B High Value", "N/A");

                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Disabled Sensor B Scaling", true);
                    changeLog.Add("Disabled Sensor B Scaling");
                }
                else
                    ncconfiglabel.Text = "Timed out disabling scaling";

            }
            else if (scaletypeboxB.SelectedIndex == 1 || scaletypeboxB.SelectedIndex == 2)  //4-20mA or 1-5V scale
            {
                if (scaletypeboxB.SelectedIndex == 1){
                    OTAPayloadData1[1] = 4;
                    ncconfiglabel.Text = "Setting 4-20mA sensor scaling...";
                }
                else{
                    OTAPayloadData1[1] = 1;
                    ncconfiglabel.Text = "Setting 1-5V sensor scaling...";
                }

                // Marker 139 is followed by the low float and marker 138 by the high float, the
                // opposite order from the disable payload above.
                OTAPayloadData1[2] = 139;


                // On a little-endian host a low value of 4.0 becomes bytes 00 00 80 40, copied in
                // that order.
                byte[] bytes8 = BitConverter.GetBytes(scaleLow1); //low

                OTAPayloadData1[3] = bytes8[0];
                OTAPayloadData1[4] = bytes8[1];
                OTAPayloadData1[5] = bytes8[2];
                OTAPayloadData1[6] = bytes8[3];

                OTAPayloadData1[7] = 138;


                byte[] bytes9 = BitConverter.GetBytes(scaleHigh1);  //high

                OTAPayloadData1[8] = bytes9[0];
                OTAPayloadData1[9] = bytes9[1];
                OTAPayloadData1[10] = bytes9[2];
                OTAPayloadData1[11] = bytes9[3];

                seqnum++;
                ota_frame configOutFrame1 = new ota_frame(seqnum, (byte)ota_frame_type.Control, (byte)ota_control_code.ParamSetRequest, OTAPayloadData1);
                curCommand = sfConfig.NCConfigCommand.SET_PARAM;

                if (theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + configOutFrame1.ToString(), 5, null))
                {
                    AddOrUpdateListViewItem("Scale B Type", scaletypeboxB.Text);
                    AddOrUpdateListViewItem("Scale B Low Value", scalelowboxB.Text);
                    AddOrUpdateListViewItem("Scale B High Value", scalehighboxB.Text);

                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Sensor B Scaling Type=" + scaletypeboxB.Text + ", High=" + scalehighboxB.Text +
                    ", Low=" + scalelowboxB.Text, true);
                    changeLog.Add("Set Sensor B Scaling Type=" + scaletypeboxB.Text + ", High=" + scalehighboxB.Text + ", Low=" + scalelowboxB.Text);
                }
                else
                   ncconfiglabel.Text = "Timed out setting sensor scaling";
            }
            
            // Unlock runs whether the send succeeded, failed or was skipped because the selection
            // was outside 0 to 2.
            UnlockButtonsForDeviceType(lastDevType);
        }

        /// <summary>
        /// Set state change onMove button click event handler.
        /// </summary>
        /// <param name="sender">The object that caused the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void setstatechange_Click(object sender, EventArgs e)
        {
            SET_StateChange();
        }

        /// <summary>
        /// Sends a two-byte payload: the state change checkin parameter id and a 0 or 1 flag.
        /// </summary>
        private void SET_StateChange()
        {
            //setup for sending via OTA
            byte[] OTAPayloadData = new byte[2];

            OTAPayloadData[0] = (byte)ota_param_id_type.stateChangeCheckinEnable;

            // Only index 0 sends 0; any other index, including -1 when nothing is selected, sends
            // 1.
            if (statechangebox.SelectedIndex == 0)
                OTAPayloadData[1] = 0;
            else
                OTAPayloadData[1] = 1;

            LockButtons();
            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = "Setting state change checkin...";
            seqnum++;
            ota_frame configOutFrame = new ota_frame(seqnum, (byte)ota_frame_type.Control, (byte)ota_control_code.ParamSetRequest, OTAPayloadData);
            curCommand = sfConfig.NCConfigCommand.SET_PARAM;
            if (theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + configOutFrame.ToString(), 5, null))
            {
                // The list shows the combo box text, not the byte that was sent.
                AddOrUpdateListViewItem("State Change Checkin", statechangebox.Text); //update config list
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set State Change Checkin " + statechangebox.Text, true);
                changeLog.Add("Set State Change Checkin " + statechangebox.Text);
            }
            else
                ncconfiglabel.Text = "Timed out setting state change checkin";
            
            UnlockButtonsForDeviceType(lastDevType);
        }

        /// <summary>
        /// PRF K factor set button click event handler.
        /// </summary>
        /// <param name="sender">The object that caused the event.</param>
        /// <param name="e">Additonal event arguments not used here.</param>
        private void setkfactor_Click(object sender, EventArgs e)
        {
            float val;
            // The val > 0 test rejects zero, negative numbers and NaN, since any comparison with
            // NaN is false.
            if (Single.TryParse(kfactor.Text, out val) && val > 0)
            {
                // Five bytes: the parameter id followed by the four bytes of the float in host
                // byte order.
                byte[] OTAPayloadData = new byte[5];

                OTAPayloadData[0] = (byte)ota_param_id_type.prfk;

                byte[] kf = BitConverter.GetBytes(val);

                OTAPayloadData[1] = kf[0];
                OTAPayloadData[2] = kf[1];
                OTAPayloadData[3] = kf[2];
                OTAPayloadData[4] = kf[3];


                LockButtons();
                packet_mask = packet_mask_target = 0;
                ncconfiglabel.Text = "Setting K factor...";
                seqnum++;
                ota_frame configOutFrame = new ota_frame(seqnum, (byte)ota_frame_type.Control, (byte)ota_control_code.ParamSetRequest, OTAPayloadData);
                curCommand = sfConfig.NCConfigCommand.SET_PARAM;
                if (theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + configOutFrame.ToString(), 5, null))
                {
                    AddOrUpdateListViewItem("K Factor", val.ToString()); //update config list
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set K Factor=" + val.ToString(), true);
                    changeLog.Add("Set K Factor=" + val.ToString());
                }
                else
                    ncconfiglabel.Text = "Timed out setting K factor";

                // Unlock sits inside the valid branch because the buttons are only locked there;
                // an invalid entry never touches them.
                UnlockButtonsForDeviceType(lastDevType);
            }
            else
                ncconfiglabel.Text = "Invalid K Factor";
        }

        /// <summary>
        /// Issues a OTA clear counter command
        /// </summary>
        /// <param name="counterIndex">Which counter to clear.</param>
        /// <param name="turbine">
        /// false will change the ncconfiglabel to show which counter is being cleared.
        /// true will change the ncconfiglabel to show that the total counter is being cleared.
        /// </param>
        /// <returns>true on success, false on error</returns>
        public bool clearCounter(int counterIndex, bool turbine)
        {
            // Only the low byte of counterIndex is sent; callers in this file pass 0 or 1.
            byte[] OTAPayloadData = new byte[1];
            OTAPayloadData[0] = (byte) counterIndex;

            // This method does not lock or unlock buttons itself, so each caller brackets it with
            // LockButtons and UnlockButtonsForDeviceType.
            seqnum++;
            packet_mask = packet_mask_target = 0;
            ota_frame configOutFrame = new ota_frame(seqnum, (byte)ota_frame_type.Control, (byte)ota_control_code.ClearCounter, OTAPayloadData);
            curCommand = sfConfig.NCConfigCommand.CLEAR_COUNTER;

            // The label is one-based: counterIndex 0 shows "Clearing Counter 1".
            if (turbine)
                ncconfiglabel.Text = "Clearing Total Volume";
            else
                ncconfiglabel.Text = "Clearing Counter " + (counterIndex + 1);

            // On failure the label gets a "Failed" message, which ncconfiglabel_TextChanged turns
            // into a red Failed status.
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + configOutFrame.ToString(), 5, null))
            {
                if (turbine)
                    ncconfiglabel.Text = "Failed clearing total volume";
                else
                    ncconfiglabel.Text = "Failed clearing counter " + (counterIndex + 1);

                // The result lets callers chain clears, as the zero-both handler does.
                return false;
            }
            return true;
        }

        /// <summary>
        /// "Zero Total Volume" menu click event handler
        /// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void zeroTotalVolumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The total volume clear reuses counter index 0 with the turbine wording.
            LockButtons();
            clearCounter(0, true);
            UnlockButtonsForDeviceType(lastDevType);
            return;
        }

        /// <summary>
        /// "Zero Both Counters" menu item click event handler
        /// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Addition event arguments not used here.</param>

        private void zeroBothCountersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LockButtons();
            // Counter 2 is cleared only when counter 1 succeeded, so a failure on the first stops
            // the pair and keeps its failure message on the label.
            if (clearCounter(0, false))
                clearCounter(1, false);

            UnlockButtonsForDeviceType(lastDevType);
            return;
        }

        /// <summary>
        /// "Zero Counter 1" menu item click event handler
        /// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void zeroCounter1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LockButtons();
            clearCounter(0, false);
            UnlockButtonsForDeviceType(lastDevType);
            return;
        }

        /// <summary>
        /// "Zero Counter 2" menu item click event handler
        /// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void zeroCounter2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LockButtons();
            clearCounter(1, false);
            UnlockButtonsForDeviceType(lastDevType);
            return;
        }

        /// <summary>
        /// Ctrl+D opens the parent's debug terminal by calling its menu handler directly with null
        /// event arguments.
        /// </summary>
        private void frmGW_ota_config_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.D)
                theParent.debugTerminalToolStripMenuItem_Click(this, null);
        }

        /// <summary>
        /// The "State Change Latch Settings" menu item click event handler.
        /// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>

        private void stateChangeLatchSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Centers the dialog over this form; with this form at X 100 and 800 wide and a
            // 300-wide dialog, X becomes 100 + 250 = 350.
            stateLatch.Location = new System.Drawing.Point(Location.X + (this.Width - stateLatch.Width) / 2, Location.Y + (this.Height - stateLatch.Height) / 2);

            stateLatch.Show();
            stateLatch.BringToFront();
        }

        /// <summary>
        /// The "Digital Input Debounce" menu item click event handler.
        /// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void digitalInputDebounceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debounce.Location = new System.Drawing.Point(Location.X + (this.Width - debounce.Width) / 2, Location.Y + (this.Height - debounce.Height) / 2);
            
            debounce.Show();
            debounce.BringToFront();
        }

        /// <summary>
        /// The "Specific Gravity" menu item click event handler.
        /// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void specificGravityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike the latch and debounce dialogs, this one is shown without being moved over
            // this form.
            specGravity.Show();
            specGravity.BringToFront();
        }


        /// <summary>
        /// The "Float Scout Calibration" menu item click event handler.
        /// </summary>
        /// <param name="sender">The object that caused the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void floatScoutCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            floatScoutCal.Show();
            floatScoutCal.BringToFront();
        }


        /// <summary>
        /// The "Edit Adaptive Reporting Settings" menu item click event handler.
        /// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void editAdaptiveReportingSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fastpoll.Show();
            fastpoll.BringToFront();
        }

        /// <summary>
        /// The "Thermocouple Zero" or "RTD Zero" menu item click event handler.
        /// </summary>
        /// <param name="sender">Object that triggered the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void thermoCoupleZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Device types 50 and 51 share one zero dialog whose title is set per type; 46 uses a
            // separate centered dialog; any other type does nothing.
            if ((50 == theParent.configDeviceType) || (51 == theParent.configDeviceType))  //thermocouple or RTD
            {
                // When zero is null the click is ignored; zeroA2 is used without a null test.
                if (zero != null)
                {
                    if (50 == theParent.configDeviceType)
                        zero.Text = "Thermocouple Zero";
                    else if (51 == theParent.configDeviceType)
                        zero.Text = "RTD Zero";

                    zero.Show();
                    zero.BringToFront();
                }
            }
            else if (46 == theParent.configDeviceType)  //A2 kit
            {
                zeroA2.Location = new System.Drawing.Point(Location.X + (this.Width - zeroA2.Width) / 2, Location.Y + (this.Height - zeroA2.Height) / 2);

                zeroA2.Show();
                zeroA2.BringToFront();
            }
        }

        private void networkProvisioningToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rows 3 and 4 of the config list hold the values copied into the provisioning dialog;
            // while either still reads "Unknown" the menu item does nothing.
            if (ncconfiglist.Items[3].SubItems[1].Text != "Unknown" &&
                ncconfiglist.Items[4].SubItems[1].Text != "Unknown")
            {
                // A new dialog is built on each click; ShowDialog blocks until it closes, after
                // which it is closed and disposed.
                networkProvisioning = new frmGW_ota_nwk_provisioning(this);

                networkProvisioning.radionetwork.Text = ncconfiglist.Items[3].SubItems[1].Text;
                networkProvisioning.radionetworkgroup.Text = ncconfiglist.Items[4].SubItems[1].Text;

                networkProvisioning.ShowDialog();
                networkProvisioning.Close();
                networkProvisioning.Dispose();
            }
        }
        
        /// <summary>
        /// The "Force Checkin" button click event handler.
        /// </summary>
        /// <param name="sender">The object the cuased the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void forceCheckin_Click(object sender, EventArgs e)
        {
            forceCheckin();
        }

        /// <summary>
        /// Asks the node to check in; the frame carries an empty payload and uses the ForceCheckin
        /// control code.
        /// </summary>
        private void forceCheckin()
        {
            seqnum++;
            packet_mask = packet_mask_target = 0;
            // Here the masks and sequence number are set before LockButtons, the reverse of most
            // setters, which makes no difference as nothing is sent until mbcommand.
            ota_frame configOutFrame = new ota_frame(seqnum, (byte)ota_frame_type.Control, (byte)ota_control_code.ForceCheckin, new byte[0]);
            curCommand = sfConfig.NCConfigCommand.CHECKIN;
            LockButtons();
            ncconfiglabel.Text = "Forcing device to checkin";

            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + configOutFrame.ToString(), 5, null))
                ncconfiglabel.Text = "Failed to force device to checkin";

            UnlockButtonsForDeviceType(lastDevType);
        }

        /// <summary>
        /// The "Get all parameters" button event handler.
        /// </summary>
        /// <param name="sender">The object that caused the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        public void refreshbtn_Click(object sender, EventArgs e)
        {
            // Rows 5 to 7 are reset by their own first-column text, so their labels stay and only
            // their values become "Unknown"; the list must already hold at least eight rows.
            AddOrUpdateListViewItem(ncconfiglist.Items[5].SubItems[0].Text, "Unknown");
            AddOrUpdateListViewItem(ncconfiglist.Items[6].SubItems[0].Text, "Unknown");
            AddOrUpdateListViewItem(ncconfiglist.Items[7].SubItems[0].Text, "Unknown");

            // Every row past the first eight is removed, clearing rows added for earlier results
            // before they are read again.
            while (ncconfiglist.Items.Count > 8)
                ncconfiglist.Items.Remove(ncconfiglist.Items[8]);

            
            // The list is cleared first so rows that getAllParameters does not fill show as
            // unknown or absent rather than stale.
            getAllParameters();
        }

        /// <summary>
        /// Maps the status text to a status indicator; when neither the serial port nor the TCP
        /// socket is open the indicator is left untouched.
        /// </summary>
        private void ncconfiglabel_TextChanged(object sender, EventArgs e)
        {
            //set status label if radio or serial port is open
            if (theParent.serialPort.IsOpen || theParent.tcpSocketOpened)
            {
                // Status -> Passed if configLabelStatus contains "Success"
                // Status -> Failed if configLabelStatus contains "timed out" or "Aborted" or "Failed"
                // Status -> Active for all other statuses
                
                // Passed Condition
                if (ncconfiglabel.Text.Contains("Success"))
                {
                    status.ForeColor = System.Drawing.Color.ForestGreen;
                    status.Text = "Passed";
                } 

                // Failed Condition
                else if (ncconfiglabel.Text.Contains("timed out") || ncconfiglabel.Text.Contains("Timed out") ||
                         ncconfiglabel.Text.Contains("Aborted") || ncconfiglabel.Text.Contains("aborted") ||
                         ncconfiglabel.Text.Contains("Failed") || ncconfiglabel.Text.Contains("failed") || 
                         ncconfiglabel.Text.Contains("Request was not accepted"))
                {
                    status.ForeColor = System.Drawing.Color.Red;
                    status.Text = "Failed";
                }

                // Neither Condition
                else if (ncconfiglabel.Text.Contains("Invalid") || ncconfiglabel.Text.Contains("invalid") ||
                         ncconfiglabel.Text.Contains("Not supported") || ncconfiglabel.Text.Contains("not supported"))
                {
                    status.Text = "";
                }

                // Active Condition - Ignores the two scan logging termination messages
                else if (!ncconfiglabel.Text.Contains("Logging to") && !ncconfiglabel.Text.Contains("Logging Disabled"))
                {
                    status.ForeColor = System.Drawing.Color.Blue;
                    status.Text = "Active";
                }
                return;
            }
        }

        /// <summary>
        /// The "Sensor B Calibration" menu item click event handler.
        /// </summary>
        /// <param name="sender">The object that caused the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void analogSensorCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The calibration dialog may be null, in which case the click does nothing.
            if (cal != null)
            {
                cal.Show();
                cal.BringToFront();
            }
        }

        /// <summary>
        /// Set alarm button click event handler.
        /// </summary>
        /// <param name="sender">The object that caused the event.</param>
        /// <param name="e">Additional event arguments not used here.</param>
        private void btnSetAlarmSettings_Click(object sender, EventArgs e)
        {
            setAlarmSettings();
        }

        /// <summary>
        /// Sets alarm thresholds.  All four values are sent.  A value of 0 will disable a threshold.
        /// </summary>
        public void setAlarmSettings()
        {
            // Zero means disabled: any threshold whose checkbox is unchecked or disabled is sent
            // as 0, and a typed value of 0 disables it too.
            float alrmAHi = 0;
            float alrmALo = 0;
            float alrmBHi = 0;
            float alrmBLo = 0;

            ncconfiglabel.Text = "Setting alarm parameters";

            //Only parse enabled thresholds.  Unchecked thresholds are sent as zero.
            if (chkbxAlarmALo.Checked && chkbxAlarmALo.Enabled)
            {
                if (!Single.TryParse(alarmALoVal.Text, out alrmALo))
                {
                    ncconfiglabel.Text = "Failed: Invalid low alarm A value.";
                    return;
                }
            }

            if (chkbxAlarmAHi.Checked && chkbxAlarmAHi.Enabled)
            {
                if (!Single.TryParse(alarmAHiVal.Text, out alrmAHi))
                {
                    ncconfiglabel.Text = "Failed: Invalid high alarm A value.";
                    return;
                }
            }

            //If both values are non-zero, make sure that lo < hi.  If not, error.
            if (alrmAHi != 0 && alrmALo != 0 && alrmALo >= alrmAHi)
            {
                MessageBox.Show("Low alarm A value must be less than high alarm A value.",
                    "Invalid Alarm A Value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ncconfiglabel.Text = "Failed: Low alarm A must be less than high alarm A.";
                return;
            }

            //if using the multi-input kit (A6), skip checking temp limits
            if (42 != theParent.configDeviceType)
            {
                // Catch invalid inputs
                if (chkbxAlarmBLo.Checked && chkbxAlarmBLo.Enabled)
                {
                    if (!Single.TryParse(alarmBLoVal.Text, out alrmBLo))
                    {
                        ncconfiglabel.Text = "Failed: Invalid low alarm B value.";
                        return;
                    }
                }

                if (chkbxAlarmBHi.Checked && chkbxAlarmBHi.Enabled)
                {
                    if (!Single.TryParse(alarmBHiVal.Text, out alrmBHi))
                    {
                        ncconfiglabel.Text = "Failed: Invalid high alarm B value.";
                        return;
                    }
                } 

                //If both values are non-zero, make sure that lo < hi.  If not, error.
                if (alrmBHi != 0 && alrmBLo != 0 && alrmBLo >= alrmBHi)
                {
                    MessageBox.Show("Low alarm B value must be less than high alarm B value.",
                        "Invalid Alarm B Value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    ncconfiglabel.Text = "Failed: Low alarm B must be less than high alarm B.";
                    return;
                }

                //setup for sending via OTA (AD-T and AD-I kits)
                byte[] OTAPayloadData2 = new byte[20];

                OTAPayloadData2[0] = (byte)ota_param_id_type.alarmAHiReg;

                byte[] hib = BitConverter.GetBytes(alrmAHi);

                OTAPayloadData2[1] = hib[0];
                OTAPayloadData2[2] = hib[1];
                OTAPayloadData2[3] = hib[2];
                OTAPayloadData2[4] = hib[3];

                OTAPayloadData2[5] = (byte)ota_param_id_type.alarmALoReg;

                byte[] lob = BitConverter.GetBytes(alrmALo);

                OTAPayloadData2[6] = lob[0];
                OTAPayloadData2[7] = lob[1];
                OTAPayloadData2[8] = lob[2];
                OTAPayloadData2[9] = lob[3];

                OTAPayloadData2[10] = (byte)ota_param_id_type.alarmBHiReg;

                byte[] hibh = BitConverter.GetBytes(alrmBHi);

                OTAPayloadData2[11] = hibh[0];
                OTAPayloadData2[12] = hibh[1];
                OTAPayloadData2[13] = hibh[2];
                OTAPayloadData2[14] = hibh[3];

                OTAPayloadData2[15] = (byte)ota_param_id_type.alarmBLoReg;

                byte[] lobh = BitConverter.GetBytes(alrmBLo);

                OTAPayloadData2[16] = lobh[0];
                OTAPayloadData2[17] = lobh[1];
                OTAPayloadData2[18] = lobh[2];
                OTAPayloadData2[19] = lobh[3];

 
                // Validation above runs without locking; the buttons are locked only around the
                // send itself.
                ncconfiglabel.Text = "Setting alarm values. Please Wait...";
                seqnum++;
                ota_frame configOutFrame2 = new ota_frame(seqnum, (byte)ota_frame_type.Control, (byte)ota_control_code.ParamSetRequest, OTAPayloadData2);

                curCommand = sfConfig.NCConfigCommand.SET_PARAM;
                LockButtons();
                bool bSetAlarmSettings = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + configOutFrame2.ToString(), 5, null);
                UnlockButtonsForDeviceType(lastDevType);
                if (!bSetAlarmSettings)
                {
                    ncconfiglabel.Text = "Timed out setting alarm values.";
                    return;
                }

                // This method sets "Success" itself, which makes the status indicator show Passed.
                ncconfiglabel.Text = "Success";
                // The list shows the parsed float while the logs use the raw box text, so typing
                // "5.50" lists 5.5 but logs 5.50.
                if (alrmAHi == 0)
                {
                    AddOrUpdateListViewItem("Alarm A High Threshold", "Disabled");
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Disabled Sensor Alarm A High", true);
                    changeLog.Add("Disabled Sensor Alarm A High");
                }
                else
                {
                    AddOrUpdateListViewItem("Alarm A High Threshold", alrmAHi.ToString());
                     theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Sensor Alarm A High to " + alarmAHiVal.Text, true);
                    changeLog.Add("Set Sensor Alarm A High to " + alarmAHiVal.Text);
                }

                if (alrmALo == 0)
                {
                    AddOrUpdateListViewItem("Alarm A Low Threshold", "Disabled");
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Disabled Sensor Alarm A Low", true);
                    changeLog.Add("Disabled Sensor Alarm A Low");
                }
                else
                {
                    AddOrUpdateListViewItem("Alarm A Low Threshold", alrmALo.ToString());
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Sensor Alarm A Low to " + alarmALoVal.Text, true);
                    changeLog.Add("Set Sensor Alarm A Low to " + alarmALoVal.Text);
                }

                if (alrmBHi == 0)
                {
                    AddOrUpdateListViewItem("Alarm B High Threshold", "Disabled");
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Disabled Sensor Alarm B High", true);
                    changeLog.Add("Disabled Sensor Alarm B High");
                }
                else
                {
                    AddOrUpdateListViewItem("Alarm B High Threshold", alrmBHi.ToString());
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Sensor Alarm B High to " + alarmBHiVal.Text, true);
                    changeLog.Add("Set Sensor Alarm B High to " + alarmBHiVal.Text);
                }

                if (alrmBLo == 0)
                {
                    AddOrUpdateListViewItem("Alarm B Low Threshold", "Disabled");
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Disabled Sensor Alarm B Low", true);
                    changeLog.Add("Disabled Sensor Alarm B Low");
                }
                else
                {
                    AddOrUpdateListViewItem("Alarm B Low Threshold", alrmBLo.ToString());
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Sensor Alarm B Low to " + alarmBLoVal.Text, true);
                    changeLog.Add("Set Sensor Alarm B Low to " + alarmBLoVal.Text);
                }
                // Returning keeps the device-42 payload below from also being sent.
                return;
            }
        

            //setup for sending via OTA (AD-M kit)
            byte[] OTAPayloadData = new byte[6];   
            
            OTAPayloadData[0] = (byte)ota_param_id_type.mkitALoReg;
            // Casting to UInt16 drops the fraction, so a low alarm of 12.7 is sent as 12, bytes
            // 0x0C 0x00 on a little-endian host.
            byte[] lob1 = BitConverter.GetBytes((UInt16)alrmALo);
            OTAPayloadData[1] = lob1[0];
            OTAPayloadData[2] = lob1[1];
            OTAPayloadData[3] = (byte)ota_param_id_type.mkitAHiReg;
            byte[] hib1 = BitConverter.GetBytes((UInt16)alrmAHi);
            OTAPayloadData[4] = hib1[0];
            OTAPayloadData[5] = hib1[1];

            ncconfiglabel.Text = "Setting alarm values. Please Wait...";
            seqnum++;
            ota_frame configOutFrame = new ota_frame(seqnum, (byte)ota_frame_type.Control, (byte)ota_control_code.ParamSetRequest, OTAPayloadData);

            curCommand = sfConfig.NCConfigCommand.SET_PARAM;
            LockButtons();
            bool bSetAlarmSettings1 = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + configOutFrame.ToString(), 5, null);
            UnlockButtonsForDeviceType(lastDevType);
            if (!bSetAlarmSettings1)
            {
                ncconfiglabel.Text = "Timed out setting alarm values.";
                return;
            }

            ncconfiglabel.Text = "Success";
            // The list and log use the parsed float, so they can show 12.7 while the device
            // received 12.
            if (alrmALo == 0)
            {
                AddOrUpdateListViewItem("Alarm Low Threshold", "Disabled");
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Disabled Sensor Alarm Low", true);
                changeLog.Add("Disabled Sensor Alarm Low");
            }
            else
            {
                AddOrUpdateListViewItem("Alarm Low Threshold", alrmALo.ToString());
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Sensor Alarm Low to " + alarmALoVal.Text, true);
                changeLog.Add("Set Sensor Alarm Low to " + alarmALoVal.Text);
            }

            if (alrmAHi == 0)
            {
                AddOrUpdateListViewItem("Alarm High Threshold", "Disabled");
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Disabled Sensor Alarm High", true);
                changeLog.Add("Disabled Sensor Alarm High");
            }
            else
            {
                AddOrUpdateListViewItem("Alarm High Threshold", alrmAHi.ToString());
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Sensor Alarm High to " + alarmAHiVal.Text, true);
                changeLog.Add("Set Sensor Alarm High to " + alarmAHiVal.Text);
            }
        }

        /// <summary>
        /// Hi A alarm enable/disable checkbox event handler.
        /// </summary>
        /// <param name="sender">The object that caused the event.</param>
        /// <param name="e">Additional arguments not used here.</param>
        private void chkbxAlarmAHi_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking writes "Disabled" into the box and disables it; checking clears the box
            // only when it still reads "Disabled", so a value already typed there is kept.
            if (chkbxAlarmAHi.Checked)
            {
                if (alarmAHiVal.Text == "Disabled")
                {
                    alarmAHiVal.Text = "";
                    alarmAHiVal.Enabled = true;
                }
            }
            else
            {
                alarmAHiVal.Text = "Disabled";
                alarmAHiVal.Enabled = false;
            }

        }

        /// <summary>
        /// Lo A alarm enable/disable checkbox event handler.
        /// </summary>
        /// <param name="sender">The object that caused the event.</param>
        /// <param name="e">Additional arguments not used here.</param>
        private void chkbxAlarmALo_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the A low threshold; its box text is ignored by setAlarmSettings
            // while the checkbox is unchecked.
            if (chkbxAlarmALo.Checked)
            {
                if (alarmALoVal.Text == "Disabled")
                {
                    alarmALoVal.Text = "";
                    alarmALoVal.Enabled = true;
                }
            }
            else
            {
                alarmALoVal.Text = "Disabled";
                alarmALoVal.Enabled = false;
            }
        }

        /// <summary>
        /// Hi B alarm enable/disable checkbox event handler.
        /// </summary>
        /// <param name="sender">The object that caused the event.</param>
        /// <param name="e">Additional arguments not used here.</param>
        private void chkbxAlarmBHi_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the B high threshold, whose value is sent only when both this
            // checkbox and its box stay enabled.
            if (chkbxAlarmBHi.Checked)
            {
                if (alarmBHiVal.Text == "Disabled")
                {
                    alarmBHiVal.Text = "";
                    alarmBHiVal.Enabled = true;
                }
            }
            else
            {
                alarmBHiVal.Text = "Disabled";
                alarmBHiVal.Enabled = false;
            }
        }

        /// <summary>
        /// Lo B alarm enable/disable checkbox event handler.
        /// </summary>
        /// <param name="sender">The object that caused the event.</param>
        /// <param name="e">Additional arguments not used here.</param>
        private void chkbxAlarmBLo_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern for the B low threshold; re-checking it leaves an earlier typed value
            // in place.
            if (chkbxAlarmBLo.Checked)
            {
                if (alarmBLoVal.Text == "Disabled")
                {
                    alarmBLoVal.Text = "";
                    alarmBLoVal.Enabled = true;
                }
            }
            else
            {
                alarmBLoVal.Text = "Disabled";
                alarmBLoVal.Enabled = false;
            }
        }

        /// <summary>
        /// Sends a one-byte get request naming the zero deadband parameter; this method reads no
        /// value back and only reports whether the request completed.
        /// </summary>
        private void btnZeroDeadbandGet_Click(object sender, EventArgs e)
        {
            byte[] OTAPayloadData = new byte[1];

            OTAPayloadData[0] = (byte)ota_param_id_type.zeroDeadband;

            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = "Getting zero deadband...";
            seqnum++;
            ota_frame configOutFrame = new ota_frame(seqnum, (byte)ota_frame_type.Control, (byte)ota_control_code.ParamGetRequest, OTAPayloadData);
            // GET_PARAM, not SET_PARAM, is recorded as the command in flight, matching the
            // ParamGetRequest control code in the frame.
            curCommand = sfConfig.NCConfigCommand.GET_PARAM;
            LockButtons();
            bool bGetZeroDeadband = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + configOutFrame.ToString(), 5, null);
            UnlockButtonsForDeviceType(lastDevType);
            if (!bGetZeroDeadband)
            {
                ncconfiglabel.Text = "Timed out getting zero deadband";
                return;
            }

            // "Success" here means only that mbcommand returned true; the status indicator then
            // shows Passed.
            ncconfiglabel.Text = "Success";
        }
        #endregion
    }
}
