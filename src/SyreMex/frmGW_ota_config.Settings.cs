/*
 * Sends configuration and control requests to a remote device over the air through the parent
 * gateway form, and records the changes that succeed. Most requests share one sequence: build a
 * small byte payload, increment seqnum, wrap the payload in an ota_frame with 0x11 and an
 * operation byte, set curCommand, lock the buttons, zero packet_mask and packet_mask_target, send
 * the frame text through theParent.mbcommand, then unlock the buttons for lastDevType. Only a true
 * result from mbcommand leads to the follow-up work of updating ncconfiglist, appending to
 * GWConfiglog and adding to changeLog. Two setters read curCommand again after the send, and there
 * a NAK value changes the outcome.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Configuration;
using System.Media;
using System.Windows.Forms;
using System.Management;
using System.Diagnostics;

namespace SyreMex
{
    public partial class frmGW_ota_config : Form, IToolkitForm, IRemoteConfig
    {
        /// <summary>
        /// Sends the caller's bytes unchanged as an operation 0x02 (SET_PARAM) payload. After a
        /// successful send, bytes[1] is logged as the enable flag (0 gives false, any other value
        /// gives true) and bytes[2] as the interval in hours. The caller must therefore pass at
        /// least three bytes. For example, {x, 1, 6} logs "Enable to true" and "Interval to 6
        /// hour(s)". bytes[0] is never read here.
        /// </summary>
        public bool RC_setRadioStats(byte[] bytes)
        {
            // The sequence number is bumped before the frame is built, so each request goes out
            // with a new value.
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x02, bytes);
            // curCommand is assigned before the send because the reply can be judged against it;
            // set_modbusid and SET_CheckinInterval compare it with NAK once mbcommand returns.
            curCommand = sfConfig.NCConfigCommand.SET_PARAM;
            LockButtons();

            // The third argument is the wait limit used by most requests here. A false result,
            // reported elsewhere as a time-out, skips all logging below.
            bool bResult = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5);
            // Buttons are unlocked before logging, so they come back whether or not the send
            // succeeded.
            UnlockButtonsForDeviceType(lastDevType);

            if (bResult)
            {
                // Each setting gets two records: a GWConfiglog line prefixed with the current
                // configModbusDevice, and a shorter changeLog entry without the prefix.
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Radio Stats Enable to " + (bytes[1] == 0 ? "false" : "true"), true);
                changeLog.Add("Set Radio Stats Enable to " + (bytes[1] == 0 ? "false" : "true"));
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Radio Stats Interval to " + bytes[2] + " hour(s)", true);
                changeLog.Add("Set Radio Stats Interval to " + bytes[2] + " hour(s)");
            }

            return bResult;
        }

        /*******************************************************************
         *  Read OTA configuration parameters
         * *****************************************************************
         */
        public bool getAllParameters()
        {
            // Existing data is cleared only for device types 45, 53, 0, 16 and 17. For any other
            // type, the current entries stay in place while the full read runs.
            if (45 == theParent.configDeviceType ||
                53 == theParent.configDeviceType ||
                0 == theParent.configDeviceType ||
                            16 == theParent.configDeviceType ||
            17 == theParent.configDeviceType 
            )
            {
                clearCurrentData();
            }

            seqnum++;
            // An empty payload with operation 0x00 is paired with GET_ALL_PARAMS, so the request
            // asks for everything and names no parameter.
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x00, new byte[0]);
            curCommand = sfConfig.NCConfigCommand.GET_ALL_PARAMS;
            LockButtons();
            packet_mask = 0;
            packet_mask_target = 0;
            ncconfiglabel.Text = "Getting all configurable parameters. Please Wait...";
            bool bResult = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5);
            
            // A failed read only changes the label. The list is left as it was and nothing is
            // logged.
            if (!bResult)
            {
                ncconfiglabel.Text = "Failed to get all configurable parameters.";
            }
            else if (changeLog.Count == 0)
            {
                // Only while changeLog is empty, every row of ncconfiglist is logged as "name =
                // value". The rows are read after mbcommand has returned, so the dump reflects the
                // list at that point.
                foreach (ListViewItem item in ncconfiglist.Items)
                {
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + item.SubItems[0].Text + " = " + item.SubItems[1].Text, true);
                }
            }
            UnlockButtonsForDeviceType(lastDevType);
            return bResult;
        }

        /// <summary>
        /// Sets the units label from whichever zero-type radio button is checked. If none is
        /// checked, the label keeps its previous text.
        /// </summary>
        private void type_Checked(object sender, EventArgs e)
        {
            if (btn420zero.Checked)
            {
                units.Text = "mA";
            }
            else if (btn15zero.Checked)
            {
                units.Text = "V";
            }
            else if (btnScaledzero.Checked)
            {
                units.Text = "units";
            }
        }

        /// <summary>
        /// Zeroes a sensor channel at a value the user typed. Channel A is sent as 0 and anything
        /// else as 1. btn420zero sends type 0x04 and btn15zero sends 0x01. In scaled mode the typed
        /// value is first converted through Scaling into a raw signal value, using that channel's
        /// low and high boxes, and the type byte is chosen from the channel's scale type text.
        /// Every failed check returns before LockButtons, so nothing is sent and nothing needs
        /// unlocking.
        /// </summary>
        private void setzero_Click(object sender, EventArgs e)
        {

            byte channel, type;
            float zero;
            float low, high;
            // Payload layout: [0] channel, [1] type, [2..5] the four bytes of the float zero
            // value.
            byte[] zerovals = new byte[6];

            // Text that does not parse skips the whole request and ends in the error label at the
            // bottom.
            if (float.TryParse(zeroval.Text, out zero))
            {
                if (chAzero.Checked)
                    channel = 0;
                else
                    channel = 1;

                if (btn420zero.Checked)
                    type = 0x04;
                else if (btn15zero.Checked)
                    type = 0x01;
                else if (btnScaledzero.Checked)
                {
                    if (chAzero.Checked)
                    {
                        // Scaled zeroing needs a scale type other than "None" and parsable low and
                        // high values. Missing any of these stops with an error.
                        if (scaletypeboxA.Text != "None" && float.TryParse(scalelowboxA.Text, out low) && float.TryParse(scalehighboxA.Text, out high))
                        {
                            if (scaletypeboxA.Text == "4-20mA")
                            {
                                type = 0x04;
                                // zero is overwritten with the converted value, so both the sent
                                // bytes and the later log use the converted number rather than the
                                // typed one.
                                zero = (float)Scaling.scale_units_to_4to20mA((decimal)zero, (decimal)low, (decimal)high);
                            }
                            else
                            {
                                type = 0x01;
                                zero = (float)Scaling.scale_units_to_1to5V((decimal)zero, (decimal)low, (decimal)high);
                            }
                        }
                        else
                        {
                            setZeroLabelText(FontColor.RED, "FAIL: Scaling must be enabled");
                            return;
                        }
                    }
                    else
                    {
                        if (scaletypeboxB.Text != "None" && float.TryParse(scalelowboxB.Text, out low) && float.TryParse(scalehighboxB.Text, out high))
                        {
                            if (scaletypeboxB.Text == "4-20mA")
                            {
                                type = 0x04;
                                zero = (float)Scaling.scale_units_to_4to20mA((decimal)zero, (decimal)low, (decimal)high);
                            }
                            else
                            {
                                type = 0x01;
                                zero = (float)Scaling.scale_units_to_1to5V((decimal)zero, (decimal)low, (decimal)high);
                            }
                        }
                        else
                        {
                            setZeroLabelText(FontColor.RED, "FAIL: Scaling must be enabled");
                            return;
                        }
                    }

                }
                else
                {
                    // With no type button checked there is nothing to encode, so the request is
                    // refused.
                    setZeroLabelText(FontColor.RED, "FAIL: Type must be selected");
                    return;
                }

                zerovals[0] = channel;
                zerovals[1] = type;
                // BitConverter uses the machine's byte order. On a little-endian PC, 1.0f becomes
                // 00 00 80 3F, and those bytes fill positions 2 to 5 in that order.
                byte[] bytes = BitConverter.GetBytes(zero);
                zerovals[2] = bytes[0];
                zerovals[3] = bytes[1];
                zerovals[4] = bytes[2];
                zerovals[5] = bytes[3];

                seqnum++;
                ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x03, zerovals);
                curCommand = sfConfig.NCConfigCommand.ZERO;
                LockButtons();
                packet_mask = packet_mask_target = 0;
                setZeroLabelText(FontColor.BLACK, "Zeroing Sensor. Please Wait...");
                ncconfiglabel.Text = "Zeroing Sensor. Please Wait...";
                // Zeroing waits longer than other requests: (int)(sensorOnTime + sensorOnTimeB) +
                // 5. For example, on-times of 10 and 3 give a limit of 18, against the fixed 5
                // used elsewhere.
                if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), ((int)(sensorOnTime + sensorOnTimeB) + 5)))
                {
                    setZeroLabelText(FontColor.RED, "FAIL: Zeroing Sensor Failed");
                    ncconfiglabel.Text = "Zeroing Sensor Failed";
                }
                else
                {
                    // The log uses zero as sent, which in scaled mode is the converted value,
                    // followed by the current text of the units label.
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Zeroed Sensor " + (chAzero.Checked ? "A" : "B") + " at " + zero + " " + units.Text, true);
                    changeLog.Add("Zeroed Sensor " + (chAzero.Checked ? "A" : "B") + " at " + zero + " " + units.Text);
                }
                UnlockButtonsForDeviceType(lastDevType);
            }
            else
            {
                setZeroLabelText(FontColor.RED, "FAIL: Zero Value must be a decimal value");
            }
        }

        /// <summary>
        /// Asks for a channel's zero offset using the same operation 0x03 and ZERO command as
        /// setzero_Click. The type bytes are 0x84 and 0x81, which are the set values 0x04 and 0x01
        /// with the 0x80 bit added, and bytes 2 to 5 stay zero. In scaled mode, low and high are
        /// parsed only to confirm that scaling is set up; their values are not used.
        /// </summary>
        private void readzero_Click(object sender, EventArgs e)
        {
            byte channel, type;
            float low, high;
            byte[] zerovals = new byte[6];

            if (chAzero.Checked)
                channel = 0;
            else
                channel = 1;

            if (btn420zero.Checked)
                type = 0x84;
            else if (btn15zero.Checked)
                type = 0x81;
            else if (btnScaledzero.Checked)
            {
                if (chAzero.Checked)
                {
                    if (scaletypeboxA.Text != "None" && float.TryParse(scalelowboxA.Text, out low) && float.TryParse(scalehighboxA.Text, out high))
                    {
                        if (scaletypeboxA.Text == "4-20mA")
                            type = 0x84;
                        else
                            type = 0x81;
                    }
                    else
                    {
                        setZeroLabelText(FontColor.RED, "FAIL: Scaling must be enabled");
                        return;
                    }
                }
                else
                {
                    if (scaletypeboxB.Text != "None" && float.TryParse(scalelowboxB.Text, out low) && float.TryParse(scalehighboxB.Text, out high))
                    {
                        if (scaletypeboxB.Text == "4-20mA")
                            type = 0x84;
                        else
                            type = 0x81;
                    }
                    else
                    {
                        setZeroLabelText(FontColor.RED, "FAIL: Scaling must be enabled");
                        return;
                    }
                }
            }
            else
            {
                // With no type button checked this returns silently, with no error label, unlike
                // setzero_Click.
                return;
            }

            zerovals[0] = channel;
            zerovals[1] = type;

            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x03, zerovals);
            curCommand = sfConfig.NCConfigCommand.ZERO;
            LockButtons();
            packet_mask = packet_mask_target = 0;
            setZeroLabelText(FontColor.BLACK, "Reading zero offset...");
            ncconfiglabel.Text = "Reading zero offset...";
            // A successful read adds nothing to GWConfiglog or changeLog, since it changes nothing
            // on the device.
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
            {
                setZeroLabelText(FontColor.RED, "FAIL: Reading Zero Offset Failed");
                ncconfiglabel.Text = "Reading Zero Offset Failed";
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        /// <summary>
        /// Erases a channel's zero offset by sending type 0x00 on operation 0x03. No type selection
        /// or value is needed, and bytes 2 to 5 are zero.
        /// </summary>
        private void resetzero_Click(object sender, EventArgs e)
        {
            byte channel;
            byte[] zerovals = new byte[6];

            if (chAzero.Checked)
                channel = 0;
            else
                channel = 1;

            zerovals[0] = channel;
            zerovals[1] = 0x00;
            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x03, zerovals);
            curCommand = sfConfig.NCConfigCommand.ZERO;
            LockButtons();
            // The masks are assigned in the reverse order of the other handlers, but both end at
            // zero all the same.
            packet_mask_target = packet_mask = 0;
            setZeroLabelText(FontColor.BLACK, "Erasing Zero Offset...");
            ncconfiglabel.Text = "Erasing Zero Offset...";
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
            {
                setZeroLabelText(FontColor.RED, "FAIL: Erasing Zero Offset Failed");
                ncconfiglabel.Text = "Erasing Zero Offset Failed";
            }
            else
            {
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Erased Zero Offset " + (chAzero.Checked ? "A" : "B"), true);
                changeLog.Add("Erased Zero Offset " + (chAzero.Checked ? "A" : "B"));
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        private void sensorpower_Click(object sender, EventArgs e)
        {
            // The click only forwards, so the calibration window can trigger the same toggle
            // through the public method.
            do_sensorpower_click();    
        }

        // allow calibration window to access this member
        public void do_sensorpower_click()
        {
            byte[] sensorp = new byte[1];
            byte command;

            if (!sensorpowerpanel.Enabled || chApower.Checked)
            {
                chApower.Checked = true;
                curCommand = sfConfig.NCConfigCommand.SENSOR_A_POWER;
                command = 0x05;
            }
            else
            {
                curCommand = sfConfig.NCConfigCommand.SENSOR_B_POWER;
                command = 0x06;
            }

            if (sensorOn)
            {
                #region Turn off power

                sensorp[0] = 0x00;
                seqnum++;
                ota_frame ota_f = new ota_frame(seqnum, 0x11, command, sensorp);
                LockButtons();
                packet_mask = packet_mask_target = 0;
                ncconfiglabel.Text = "Turning sensor power off...";
                if (theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
                {
                    ncconfiglabel.Text = "Success";
                    // Power changes go to GWConfiglog only. Unlike settings, they are not added to
                    // changeLog.
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Turned Sensor Power Off", true);
                }
                else
                {
                    ncconfiglabel.Text = "Timed out turning sensor power off";
                }
                #endregion
            }
            else
            {
                #region Turn on power

                sensorp[0] = 0x01;
                seqnum++;
                ota_frame ota_f = new ota_frame(seqnum, 0x11, command, sensorp);
                LockButtons();
                packet_mask = packet_mask_target = 0;
                ncconfiglabel.Text = "Turning sensor power on...";
                if (theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
                {
                    ncconfiglabel.Text = "Success";
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Turned Sensor Power On", true);
                }
                else
                {
                    ncconfiglabel.Text = "Timed out turning sensor power on";
                }
                #endregion
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        /// <summary>
        /// Keeps the power button caption the same on this form and, when the calibration window
        /// exists (cal not null), on its button too.
        /// </summary>
        private void set_sensorpower(string caption)
        {
            sensorpower.Text = caption;
            if (cal != null)
                cal.sensorpower.Text = caption;
        }


        private void setmodbusidBtn_Click(object sender, EventArgs e)
        {
            set_modbusid();
        }

        /// <summary>
        /// Sets the device's Modbus ID and returns whether the request went through. byte.TryParse
        /// rejects text that is not a number or is above 255, and the extra checks narrow the range
        /// to 1..240 (0xF0). Device type 45 goes through WriteSteps, with bSettingModbusId raised
        /// for the duration of the call. Every other type sends a SET_PARAM frame whose payload
        /// depends on lastDevType.
        /// </summary>
        public Boolean set_modbusid()
        {
            Boolean status_ok = false;

            byte newModbusid;

            if (byte.TryParse(modbusidbox.Text, out newModbusid) && newModbusid > 0 && newModbusid <= 0xF0)
            {
                if (lastDevType == 45)
                {
                    // The flag is set just before WriteSteps and cleared right after, whether the
                    // write succeeded or not.
                    bSettingModbusId = true;
                    status_ok = WriteSteps();
                    if (status_ok)
                    {
                        AddOrUpdateListViewItem("Modbus ID", newModbusid.ToString());
                        theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Modbus ID to " + newModbusid, true);
                        changeLog.Add("Set Modbus ID to " + newModbusid);
                        // configModbusDevice is changed only after logging, so the log line names
                        // the old ID and later requests use the new one.
                        theParent.configModbusDevice = newModbusid;
                    }
                    bSettingModbusId = false;
                }
                else
                {
                    byte[] modbusidbytes;
                    if (lastDevType == 50)
                    {
                        // only way to support setting modbus id over the air is to write it with the modbus command
                        modbusidbytes = new byte[7];
                        modbusidbytes[0] = 0x18;
                        modbusidbytes[1] = newModbusid;
                        modbusidbytes[2] = 0x03;
                        modbusidbytes[3] = 0x03;
                        modbusidbytes[4] = 0xE8;
                        modbusidbytes[5] = 0x00;
                        modbusidbytes[6] = 0x08;
                    }
                    else if (lastDevType == 51)
                    {
                        // only way to support setting modbus id over the air is to write it with the modbus command
                        modbusidbytes = new byte[7];
                        modbusidbytes[0] = 0x18;
                        modbusidbytes[1] = newModbusid;
                        modbusidbytes[2] = 0x03;
                        modbusidbytes[3] = 0x03;
                        modbusidbytes[4] = 0xE8;
                        modbusidbytes[5] = 0x00;
                        modbusidbytes[6] = 0x06;
                    }
                    else if (lastDevType == 52)
                    {
                        // only way to support setting modbus id over the air is to write it with the modbus command
                        modbusidbytes = new byte[7];
                        modbusidbytes[0] = 0x18;
                        modbusidbytes[1] = newModbusid;
                    }
                    else
                    {
                        // The default payload is two bytes: 0x03 followed by the new ID.
                        modbusidbytes = new byte[2];
                        modbusidbytes[0] = 0x03;
                        modbusidbytes[1] = newModbusid;
                    }

                    LockButtons();
                    packet_mask = packet_mask_target = 0;
                    ncconfiglabel.Text = "Setting Modbus ID...";
                    seqnum++;
                    ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x02, modbusidbytes);
                    curCommand = sfConfig.NCConfigCommand.SET_PARAM;
                    status_ok = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5);
                    if (!status_ok)
                    {
                        ncconfiglabel.Text = "Timed out setting Modbus ID";
                    }
                    else if (curCommand != sfConfig.NCConfigCommand.NAK)
                    {
                        AddOrUpdateListViewItem("Modbus ID", newModbusid.ToString());
                        theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Modbus ID to " + newModbusid, true);
                        changeLog.Add("Set Modbus ID to " + newModbusid);
                        theParent.configModbusDevice = newModbusid;
                    }
                    else if (curCommand == sfConfig.NCConfigCommand.NAK)
                    {
                        // On a NAK the ID is left as it was and only a notice is shown. status_ok
                        // is still true, because it reflects only the result of mbcommand.
                        MessageBox.Show("Modbus ID is set by the DIP switch on the device.", "Modbus ID Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    UnlockButtonsForDeviceType(lastDevType);
                }
            }
            else
            {
                // An invalid ID sends nothing and returns false.
                ncconfiglabel.Text = "Invalid Modbus ID";
            }

            return status_ok;
        }

        private void setcheckininterval_Click(object sender, EventArgs e)
        {
            SET_CheckinInterval();
        }

        /// <summary>
        /// Sets how often the device checks in, using the combo box. Sentinel devices get three
        /// bytes: 0x01 followed by a little-endian ushort of seconds. Other devices get two bytes:
        /// 0x00 followed by the list index. A NAK reply means the device keeps a value set on the
        /// device itself, and the box is reset to the value in the list.
        /// </summary>
        private void SET_CheckinInterval()
        {
            bool special_case = false;

            if (checkinbox.Text == "")
            {
                ncconfiglabel.Text = "No checkin interval selected";
                return;
            }

            byte[] checkinbytes;

            if (frmMain.isSentinel((frmMain.DevType)lastDevType))
            {
                checkinbytes = new byte[3];

                ushort seconds;
                // Indexes 0 to 7 map to 60, 120, 270, 600, 1800, 3600, 5 and 15 seconds. For
                // example, index 2 gives 270 = 0x010E, so the payload is 01 0E 01.
                switch (checkinbox.SelectedIndex)
                {
                    case 0:
                        seconds = 60;
                        break;
                    case 1:
                        seconds = 120;
                        break;
                    case 2:
                        seconds = 270;
                        break;
                    case 3:
                        seconds = 600;
                        break;
                    case 4:
                        seconds = 1800;
                        break;
                    case 5:
                        seconds = 3600;
                        break;
                    case 6:
                        seconds = 5;
                        break;
                    case 7:
                        seconds = 15;
                        break;
                    default:
                        ushort val;
                        // Typed text, which has no list index, must be a whole number from 5 to
                        // 7200. For example, "90" gives the payload 01 5A 00, and special_case
                        // adds " seconds" to every displayed and logged value.
                        if (ushort.TryParse(checkinbox.Text, out val) && val >= 5 && val <= 7200)
                        {
                            special_case = true;
                            seconds = val;
                        }
                        else
                        {
                            // An out-of-range entry clears the box and returns before any lock or
                            // send.
                            checkinbox.Text = "";
                            ncconfiglabel.Text = "Enter checkin interval in seconds (5sec - 7200sec)";
                            return;
                        }
                        break;
                }
                checkinbytes[0] = 0x01;
                byte[] secbytes = BitConverter.GetBytes(seconds);
                checkinbytes[1] = secbytes[0];
                checkinbytes[2] = secbytes[1];
            }
            else
            {
                checkinbytes = new byte[2];

                // Non-Sentinel devices accept only listed choices. Any other index is reset to 0,
                // which also changes the box text that is logged later.
                if (checkinbox.SelectedIndex < 0 || checkinbox.SelectedIndex > 7)
                    checkinbox.SelectedIndex = 0;

                checkinbytes[0] = 0x00;
                checkinbytes[1] = (byte)checkinbox.SelectedIndex;
            }
            
            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x02, checkinbytes);
            curCommand = sfConfig.NCConfigCommand.SET_PARAM;
            LockButtons();
            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = "Setting checkin inteval...";
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
            {
                ncconfiglabel.Text = "Setting Checkin Interval Failed";
            }
            else if (curCommand != sfConfig.NCConfigCommand.NAK)
            {
                // Row 5 of ncconfiglist is taken to be the checkin interval row, so the list must
                // hold at least six rows by now. Its name is reused for the update.
                AddOrUpdateListViewItem(ncconfiglist.Items[5].SubItems[0].Text, checkinbox.Text + (special_case ? " seconds" : ""));
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Checkin Interval to " + checkinbox.Text + (special_case ? " seconds" : ""), true);
                changeLog.Add("Set Checkin Interval to " + checkinbox.Text + (special_case ? " seconds" : ""));
            }
            else if (curCommand == sfConfig.NCConfigCommand.NAK)
            {
                MessageBox.Show("Checkin Interval is set to " + ncconfiglist.Items[5].SubItems[1].Text + " using Rotary Switch", "Checkin Interval Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // The box is reset to the value the list shows, so it does not display a value the
                // device refused.
                checkinbox.Text = ncconfiglist.Items[5].SubItems[1].Text;
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        /// <summary>
        /// Reads relay 1's state with operation 0x01 (GET_PARAM) and the one-byte register value
        /// 0x3C; relay 2 uses 0x3D. Nothing is written to the list view or the logs here.
        /// </summary>
        private void getrelay1status()
        {
            byte[] datareg = new byte[1];
            datareg[0] = 0x3C;

            LockButtons();
            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = "Getting Relay 1 State...";
            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x01, datareg);
            curCommand = sfConfig.NCConfigCommand.GET_PARAM;
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
            {
                ncconfiglabel.Text = "Timed out getting relay 1 state";
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        private void getrelay2status()
        {
            byte[] datareg = new byte[1];
            datareg[0] = 0x3D;

            LockButtons();
            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = "Getting Relay 2 State...";
            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x01, datareg);
            curCommand = sfConfig.NCConfigCommand.GET_PARAM;
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
            {
                ncconfiglabel.Text = "Timed out getting relay 2 state";
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        /// <summary>
        /// Sets channel 1's mode by writing index 0 or 1 after register value 0x3A with SET_PARAM;
        /// channel 2 uses 0x3B. An index outside 0..1 is first reset to 0.
        /// </summary>
        private void relay1setmode_Click(object sender, EventArgs e)
        {
            byte[] datareg_mode = new byte[2];
            datareg_mode[0] = 0x3A;
            if (relay1mode.SelectedIndex < 0 || relay1mode.SelectedIndex > 1)
                relay1mode.SelectedIndex = 0;

            datareg_mode[1] = (byte)relay1mode.SelectedIndex;

            LockButtons();
            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = "Setting Channel 1 mode...";
            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x02, datareg_mode);
            curCommand = sfConfig.NCConfigCommand.SET_PARAM;
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
            {
                ncconfiglabel.Text = "Timed out setting channel 1 mode";
            }
            else
            {
                // In "Input" mode the energize buttons are disabled and the relay state row is
                // removed. Any other mode enables the buttons and makes sure a state row exists
                // before reading it.
                if (relay1mode.Text == "Input")
                {
                    btnrelay1high.Enabled = btnrelay1low.Enabled = false;
                    RemoveListViewItem("Relay 1 State");
                }
                else
                {
                    btnrelay1high.Enabled = btnrelay1low.Enabled = true;
                    if (GetListViewSubItem("Relay 1 State") == string.Empty)
                        AddOrUpdateListViewItem("Relay 1 State", "Unknown");
                    // This nested request increments seqnum again, changes curCommand to
                    // GET_PARAM, and locks and unlocks the buttons itself. All of that happens
                    // before the mode row and log entries below are written.
                    getrelay1status(); // must get the state because a report of an input never happens
                }
                // The mode row uses the combo box text, so it shows "Input" or the name of the
                // other choice.
                AddOrUpdateListViewItem("Channel 1 Mode", relay1mode.Text);
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Relay Channel 1 Mode to " + relay1mode.Text, true);
                changeLog.Add("Set Relay Channel 1 Mode to " + relay1mode.Text);
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        private void relay2setmode_Click(object sender, EventArgs e)
        {
            byte[] datareg_mode = new byte[2];
            datareg_mode[0] = 0x3B;
            if (relay2mode.SelectedIndex < 0 || relay2mode.SelectedIndex > 1)
                relay2mode.SelectedIndex = 0;

            datareg_mode[1] = (byte)relay2mode.SelectedIndex;

            LockButtons();
            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = "Setting Channel 2 mode...";
            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x02, datareg_mode);
            curCommand = sfConfig.NCConfigCommand.SET_PARAM;
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
            {
                ncconfiglabel.Text = "Timed out setting channel 2 mode";
            }
            else
            {
                if (relay2mode.Text == "Input")
                {
                    btnrelay2high.Enabled = btnrelay2low.Enabled = false;
                    RemoveListViewItem("Relay 2 State");
                }
                else
                {
                    btnrelay2high.Enabled = btnrelay2low.Enabled = true;
                    if (GetListViewSubItem("Relay 2 State") == string.Empty)
                        AddOrUpdateListViewItem("Relay 2 State", "Unknown");
                    getrelay2status(); // must get the state because a report of an input never happens
                }
                AddOrUpdateListViewItem("Channel 2 Mode", relay2mode.Text);
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Relay Channel 2 Mode to " + relay2mode.Text, true);
                changeLog.Add("Set Relay Channel 2 Mode to " + relay2mode.Text);
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        /// <summary>
        /// Relay 1 is controlled with operation 0x0A and relay 2 with 0x0B. A payload of 0x0 is
        /// logged as de-energized and 0x1 as energized.
        /// </summary>
        private void btnrelay1low_Click(object sender, EventArgs e)
        {
            byte[] data = new byte[1];
            data[0] = 0x0;

            LockButtons();
            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = "Setting Relay 1 State...";
            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x0A, data);
            curCommand = sfConfig.NCConfigCommand.RELAY1_CTRL;
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
            {
                ncconfiglabel.Text = "Timed out setting relay 1 state";
            }
            else
            {
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Relay 1 De-Energized", true);
                changeLog.Add("Set Relay 1 De-Energized");
                // The state row shows the state that was requested, written only after a
                // successful send. The state is not read back from the device.
                AddOrUpdateListViewItem("Relay 1 State", "DE-ENERGIZED");
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        private void btnrelay1high_Click(object sender, EventArgs e)
        {
            byte[] data = new byte[1];
            data[0] = 0x1;


            LockButtons();
            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = "Setting Relay 1 State...";
            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x0A, data);
            curCommand = sfConfig.NCConfigCommand.RELAY1_CTRL;
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
            {
                ncconfiglabel.Text = "Timed out setting relay 1 state";
            }
            else
            {
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Relay 1 Energized", true);
                changeLog.Add("Set Relay 1 Energized");
                // Same flow as the de-energize handler, with payload 0x1 and the row set to
                // ENERGIZED.
                AddOrUpdateListViewItem("Relay 1 State", "ENERGIZED");
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        private void btnrelay2low_Click(object sender, EventArgs e)
        {
            byte[] data = new byte[1];
            data[0] = 0x0;

            LockButtons();
            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = "Setting Relay 2 State...";
            seqnum++;
            // Relay 2 mirrors relay 1 with operation 0x0B and curCommand RELAY2_CTRL.
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x0B, data);
            curCommand = sfConfig.NCConfigCommand.RELAY2_CTRL;
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
            {
                ncconfiglabel.Text = "Timed out setting relay 2 state";
            }
            else
            {
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Relay 2 De-Energized", true);
                changeLog.Add("Set Relay 2 De-Energized");
                AddOrUpdateListViewItem("Relay 2 State", "DE-ENERGIZED");
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        private void btnrelay2high_Click(object sender, EventArgs e)
        {
            byte[] data = new byte[1];
            data[0] = 0x1;

            LockButtons();
            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = "Setting Relay 2 State...";
            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, 0x0B, data);
            curCommand = sfConfig.NCConfigCommand.RELAY2_CTRL;
            if (!theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5))
            {
                ncconfiglabel.Text = "Timed out setting relay 2 state";
            }
            else
            {
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set Relay 2 Energized", true);
                changeLog.Add("Set Relay 2 Energized");
                // As with relay 1, the row records the requested state once the send succeeds.
                AddOrUpdateListViewItem("Relay 2 State", "ENERGIZED");
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

    }

}
