/*
 * Exchanges configuration and control data with a remote chemical injection controller over the
 * radio, using the parent gateway form's blocking mbcommand call. Requests are tag-led byte arrays
 * wrapped in an ota_frame and sent as text prefixed "radio ota pkt ". Each request method bumps
 * the shared seqnum, zeroes packet_mask and packet_mask_target, records the command in
 * curOtaCommand, and locks the buttons only for the duration of the send. Successful changes go to
 * both the gateway configuration log and the form's changeLog. parseTag decodes one tag/value
 * record from a reply payload into the form's fields and cic_data, firing UI refreshes for a few
 * tags. The calFinished timer handler later re-reads every parameter on the UI thread.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmChemInjV3 : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Decodes the single record at index (one tag byte followed by that tag's value) and
        /// returns the bytes consumed, tag included, so a caller can step through a payload record
        /// by record. A return of 0 means nothing usable was consumed: index already past the end,
        /// a value that would run past the payload, or a tag with no case below. Example: a
        /// CHECKIN_SENT tag at index 5 reads the UInt16 at 6 and 7, leaves index at 8, and returns
        /// 3.
        /// </summary>
        public int parseTag(ota_frame frame, int index)
        {
            // Kept so the consumed count can be computed as the distance index moved.
            int startindex = index;

            if (index < frame.payload.Length)
            {
                int datalength;
                // The tag byte is consumed here, so every case below starts with index pointing at
                // the value's first byte.
                sfConfig.NCConfigTag tag = (sfConfig.NCConfigTag)frame.payload[index++];
                // The bounds check below relies on this length agreeing with what the matching
                // case actually reads; a case that reads more than this could run off the end of
                // the payload.
                datalength = sfConfig.getLengthfromTag(tag);
                // bounds check against message length
                if (index + datalength > frame.payload.Length)
                    return 0;
                // Multi-byte values are read with BitConverter, which uses the host's byte order,
                // matching how the RC_SET methods build their requests.
                switch (tag)
                {
                    case sfConfig.NCConfigTag.CHECKIN_SENT:
                        checkinIntSeconds = BitConverter.ToUInt16(frame.payload, index);
                        index += sizeof(UInt16);
                        break;
                    case sfConfig.NCConfigTag.MODBUS_ID:
                        // Only IDs 1 to 240 are accepted; 0 or 241 and above leave modbusId and
                        // the gateway target unchanged, but the byte is still consumed.
                        if ((frame.payload[index] > 0) && (frame.payload[index] < 241))
                        {
                            modbusId = frame.payload[index];
                            theParent.configModbusDevice = modbusId;        // needed to make all successive requests hit the right Modbus device ID
                        }
                        index++;
                        break;
                    case sfConfig.NCConfigTag.NAME:
                        // The name field is a fixed 10 bytes. A shorter name arrives padded with
                        // zero bytes, which the trim removes, so "PUMP1" plus five zeros becomes
                        // "PUMP1".
                        string temp = System.Text.Encoding.Default.GetString(frame.payload, index, 10).TrimEnd(new char[] { '\0' });  // trim off trailing nulls during string conversion
                        nodeName = temp;
                        // Steps over the full 10 bytes regardless of how long the trimmed name is.
                        index += 10;
                        break;
                    case sfConfig.NCConfigTag.MODBUS_BAUD:
                        baudRateFactor = frame.payload[index++];
                        break;
                    case sfConfig.NCConfigTag.MODBUS_UART:
                        uartMode = frame.payload[index++];
                        break;

                    case sfConfig.NCConfigTag.CHEM_INJ_MODE:
                        // The raw byte is cast straight to the mode enum with no range check.
                        cic_data.mode = (Chem_Inj_Data_V3.CIC_OP_MODE) frame.payload[index++];
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_CONTR_HR:
                        saveContractHour(frame.payload[index++]);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_CONTR_MIN:
                        saveContractMinute(frame.payload[index++]);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_POT:
                        // The value is stored as received, in tenths, since RC_SET_pumpOnTime
                        // multiplies by 10 before sending.
                        cic_data.POT = (UInt16)BitConverter.ToUInt16(frame.payload, index);
                        index += sizeof(UInt16);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_POI:
                        // Same tenths encoding as the pump on time.
                        cic_data.POI = (UInt16)BitConverter.ToUInt16(frame.payload, index);
                        index += sizeof(UInt16);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_PR:
                        cic_data.quartsPerUnitVolume = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.TOTALIZER_TIMEBASE_UNITS:
                        // This reads the two bytes RC_SET_timebase sends, its selected index and
                        // the gallons unit, as one UInt16.
                        cic_data.Timebase = (UInt16)BitConverter.ToUInt16(frame.payload, index);
                        index += sizeof(UInt16);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_DR:
                        cic_data.dosingAmount = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_ERROR_BITS:
                        cic_data.ErrorStatus = (UInt16)BitConverter.ToUInt16(frame.payload, index);
                        // Refreshes the error display as soon as the new bits are stored.
                        FILL_errorStatus();
                        index += sizeof(UInt16);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_CUR_TIME:
                        {
                            // Seven bytes in the order RC_SET_clock writes them: month, day, year
                            // offset from 2000, day of week, hour, minute, second.
                            byte cur_month = (byte)frame.payload[index++];
                            byte cur_day = (byte)frame.payload[index++];
                            byte cur_year = (byte)frame.payload[index++];
                            byte cur_dayofweek = (byte)frame.payload[index++];                  // unused
                            byte cur_hour = (byte)frame.payload[index++];
                            byte cur_min = (byte)frame.payload[index++];
                            byte cur_sec = (byte)frame.payload[index++];
                            // An impossible date, such as a zero month, throws, and the catch
                            // leaves the previous curTime in place instead of failing the whole
                            // parse.
                            try { cic_data.curTime = new DateTime( 2000 + cur_year, cur_month, cur_day, cur_hour, cur_min, cur_sec); } catch (ArgumentOutOfRangeException) { }
                        }
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_PUMP_CONST:
                        cic_data.pumpConstant = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_LAST_CAL_TIME:
                        // Uses the same seven-byte date layout as the current-time tag.
                        byte lcal_month, lcal_day, lcal_year, lcal_dayofweek, lcal_hour, lcal_min, lcal_sec;
                        lcal_month = frame.payload[index++];
                        lcal_day = frame.payload[index++];
                        lcal_year = frame.payload[index++];
                        lcal_dayofweek = frame.payload[index++];                                // unused
                        lcal_hour = frame.payload[index++];
                        lcal_min = frame.payload[index++];
                        lcal_sec = frame.payload[index++];
                        try
                        {
                            // A year byte of n becomes year 2000 + n; any exception leaves
                            // lastCalTime unchanged.
                            cic_data.lastCalTime = new DateTime(2000 + lcal_year, lcal_month, lcal_day,
                                lcal_hour, lcal_min, lcal_sec);
                        }
                        catch { }
                        // Together with the seven reads above, this consumes 14 value bytes for
                        // this tag.
                        index += 7;         // ignore the rest of last cal time
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_SPEC_GRAV:
                        cic_data.specificGravity = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_SCALE_HIGH:
                        cic_data.scaleHigh = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_SCALE_LOW:
                        cic_data.scaleLow = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_SENSOR_OFFS:
                        cic_data.sensorOffset = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.MIN_TANK_LEVEL:
                        cic_data.MinTankLevel = (UInt16)BitConverter.ToUInt16(frame.payload, index);
                        index += sizeof(UInt16);
                        break;
                    case sfConfig.NCConfigTag.CIC_V3_MIN_COLUMN_LEVEL:
                        cic_data.MinColumnLevel = (UInt16)BitConverter.ToUInt16(frame.payload, index);
                        index += sizeof(UInt16);
                        break;
                    case sfConfig.NCConfigTag.CIC_V3_VOLTAGE_ADJUST:
                        cic_data.VoltageAdjust = (UInt16)BitConverter.ToUInt16(frame.payload, index);
                        index += sizeof(UInt16);
                        break;
                    case sfConfig.NCConfigTag.TEMP_SENSOR_BITS:
                        cic_data.tempSensorBits = (byte)frame.payload[index++];
                        break;
                    case sfConfig.NCConfigTag.HIGH_TEMP_SHUTOFF:
                        cic_data.hightempShutoff = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.SIGHT_TUBE_TOP:
                        cic_data.sightTubeTop = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.SIGHT_TUBE_BOTTOM:
                        cic_data.sightTubeBottom = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_SIGHT_TUBE_DIAM:
                        cic_data.sightTubeDiam = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.INTERVAL_FLC:
                        cic_data.intervalFLC = (UInt32)BitConverter.ToUInt32(frame.payload, index);
                        index += sizeof(UInt32);
                        break;
                    case sfConfig.NCConfigTag.MIN_CHANGE_FLC:
                        cic_data.minChangeFLC = (float)BitConverter.ToSingle(frame.payload, index);
                        index += sizeof(float);
                        break;
                    case sfConfig.NCConfigTag.CHEM_INJ_OUTPUT_STATUS:
                        // Bit 0 is the pump, bit 1 the valve, bit 2 calibration. For example, 0x05
                        // gives pumpOn true and valveClosed false, and gives calActive true only
                        // when bForceCalActiveOTASupported is set.
                        byte ostatus = frame.payload[index++];
                        cic_data.pumpOn = (ostatus & 0x01) > 0 ? true : false;
                        cic_data.valveClosed = (ostatus & 0x02) > 0 ? true : false;
                        if (this.bForceCalActiveOTASupported)
                        {
                            cic_data.calActive = (ostatus & 0x04) > 0 ? true : false;
                        }
                        // else: calActive bit is not supported by incoming device; leave calActive as it was to prevent being stomped on

                        FILL_relayStatus();
                        break;
                    case sfConfig.NCConfigTag.CIC_V3_PUMPTYPE:
                        UInt16 tempPumpType = (UInt16) BitConverter.ToUInt16(frame.payload, index);
                        // applyPumpTypeChange runs only when the type actually differs, so
                        // repeated reads of the same type cause no extra work.
                        if (tempPumpType != (UInt16)cic_data.pumpType)
                        {
                            cic_data.pumpType = (Chem_Inj_Data_V3.CIC_PUMP_TYPE)tempPumpType;
                            applyPumpTypeChange();
                        }
                        index += sizeof(UInt16);
                        break;
                    case sfConfig.NCConfigTag.CIC_V3_CALTIMELIMIT:
                        cic_data.calTimeLimitMinutes = BitConverter.ToUInt16(frame.payload, index);
                        index += sizeof(UInt16);
                        break;
                    case sfConfig.NCConfigTag.CIC_V3_PUMPRATE:
                        cic_data.pumpRate = BitConverter.ToUInt16(frame.payload, index);
                        index += sizeof(UInt16);
                        break;
                    case sfConfig.NCConfigTag.CIC_V3_PUMPRANGE_MV:
                        cic_data.pumpRangemV = BitConverter.ToUInt16(frame.payload, index);
                        index += sizeof(UInt16);
                        break;
                    // An unknown tag has no known length, so the parse stops here rather than
                    // guessing how far to skip.
                    default:
                        return 0;
                }
                return (index - startindex);
            }
            return 0;
        }

        // Refresh info by bulk-downloading all params from the Modbus registers
        public bool RC_RefreshInfo()
        {
            // Version-dependent flags are set before the read so the parse sees them current.
            setVersionDependentFlags();
            // isSynced stays false unless the full read succeeds; a failed refresh leaves it false
            // and the displayed values untouched.
            this.cic_data.isSynced = false;
            bool bRefreshSucceeded = RC_GET_AllParameters(false);
            if (bRefreshSucceeded)
            {
                this.cic_data.isSynced = true;
                // The display is rebuilt only after a successful read, so it never shows a partial
                // download.
                this.FILL_AllParameters();                // Refresh the displayed info with what we just read off the modbus
                this.FILL_modbusSettings();               // Refresh node name, checkin interval and modbus ID too
            }
            return bRefreshSucceeded;
        }

        // FORCE DEVICE TO CHECK IN WITHOUT WAITING FOR ITS SCHEDULE
        public bool RC_forceCheckin()
        {
            // Like each request method below, this moves to a new sequence number, clears both
            // packet masks, records the outstanding command, and keeps the buttons locked only
            // while mbcommand blocks.
            statuslabel.Text = "Forcing device to checkin.";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            // A checkin request carries no tag or value, so the payload is empty.
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.CHECKIN, new byte[0]);
            curOtaCommand = sfConfig.NCConfigCommand.CHECKIN;
            lockButtons();

            // The call blocks until a response arrives or it gives up; false means nothing came
            // back.
            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            if (bResponseReceived == false)
            {
                statuslabel.Text = "Failed to force device to checkin";
            }
            return bResponseReceived;
        }

        public bool RC_SET_checkinInterval()
        {
            // The payload is the CHECKIN_SENT tag plus two value bytes, the same layout parseTag
            // reads back.
            byte[] data = new byte[3];
            data[0] = (byte)sfConfig.NCConfigTag.CHECKIN_SENT;
            // Only the first two bytes of the BitConverter encoding are sent.
            byte[] interval = BitConverter.GetBytes(readCheckinbox());
            data[1] = interval[0];
            data[2] = interval[1];

            statuslabel.Text = "Setting checkin inteval...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
            curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();
            
            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            if (bResponseReceived == true)
            {
                statuslabel.Text = "Success";
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Checkin Interval to "
                    + checkinbox.Text, true);
                // changeLog gets the same text as the gateway log, without the Modbus ID prefix.
                changeLog.Add("Set Checkin Interval to " + checkinbox.Text);
            }
            else
            {
                statuslabel.Text = "Timed out setting checkin inteval";
            }
            return bResponseReceived;
        }

        private bool RC_SET_nodeName()
        {
            // Tag byte plus a fixed 10-byte name field; a new array is zero-filled, so any name
            // shorter than 10 bytes is padded with zeros.
            byte[] data = new byte[11];
            data[0] = (byte)sfConfig.NCConfigTag.NAME;

            byte[] name = new byte[10];
            // The array is already zero-filled, so this write changes nothing.
            Buffer.SetByte(name, 0, (byte)0);           // the default name is all nulls

            if (nodenamebox.Text == String.Empty)       // clear out the nodename, as requested
            {
                // An empty box sends all 10 bytes as zeros, which parseTag's null trim turns back
                // into an empty name.
                Buffer.BlockCopy(name, 0, data, 1, 10);
                statuslabel.Text = "Clearing node name...";
            }
            else                                // otherwise take the string out of the box
            {
                name = System.Text.Encoding.Default.GetBytes((string)nodenamebox.Text);     // getting bytes from string using default encoding strips off trailing nulls
                // Only name.Length bytes are copied; the rest of the 10-byte field keeps its
                // zeros.
                Buffer.BlockCopy(name, 0, data, 1, name.Length);
                statuslabel.Text = "Setting node name...";
            }
            
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
            curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();
            
            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            if (bResponseReceived == true)
            {
                statuslabel.Text = "Success";
                // The same empty-box test chooses between the clear and set wording in the log and
                // status.
                if (String.Empty == nodenamebox.Text)
                {
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Cleared Node Name", true);
                    changeLog.Add("Cleared Node Name");
                }
                else
                {
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Node Name to " + nodenamebox.Text, true);
                    changeLog.Add("Set Node Name to " + nodenamebox.Text);
                }
            }
            else
            {
                if (String.Empty == nodenamebox.Text)
                {
                    statuslabel.Text = "Timed out clearing node name";
                }
                else
                {
                    statuslabel.Text = "Timed out setting node name";
                }
            }
            return bResponseReceived;
        }

        private bool RC_SET_modbusId()
        {
            // Starts false so that text that is not a number 0 to 255 returns false without
            // sending anything or changing the status label.
            bool bResponseReceived = false;
            byte new_id = 0;
            // byte.TryParse accepts 0 to 255; no further range check is made before sending.
            if (byte.TryParse(modbusidbox.Text, out new_id))
            {
                byte[] data = new byte[2];
                data[0] = (byte)sfConfig.NCConfigTag.MODBUS_ID;
                data[1] = new_id;

                statuslabel.Text = "Setting Modbus ID...";
                seqnum++;
                packet_mask = 0;
                packet_mask_target = 0;
                ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
                curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
                lockButtons();

                // The gateway log below still uses theParent.configModbusDevice, which is not
                // updated here.
                bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);

                unlockButtons();
                if (bResponseReceived == true)
                {
                    statuslabel.Text = "Success";
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Modbus ID to "
                        + new_id, true);
                    changeLog.Add("Set Modbus ID to " + new_id);
                }
                else
                {
                    statuslabel.Text = "Timed out setting Modbus ID";
                }
            }
            return bResponseReceived;
        }

        public bool RC_SET_baud()
        {
            byte[] data = new byte[2];
            // This tag comes from the ModbusSettings enum, not NCConfigTag.
            data[0] = (byte)sfConfig.ModbusSettings.MBSET_BAUD;
            // The box's encoded factor is sent, while the logs below record the displayed baud
            // rate from readBaudbox.
            data[1] = this.readBaudboxFactor();

            statuslabel.Text = "Setting baud rate...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
            curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();
            
            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);

            unlockButtons();
            if (bResponseReceived == true)
            {
                statuslabel.Text = "Success";
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set baud rate=" + this.readBaudbox(), true);
                changeLog.Add("Set baud rate=" + this.readBaudbox());
            }
            else
            {
                statuslabel.Text = "Timed out setting baud rate";
            }
            return bResponseReceived;
        }

        public bool RC_SET_uart()
        {
            byte[] data = new byte[2];
            data[0] = (byte)sfConfig.ModbusSettings.MBSET_UART_MODE;
            // The uart value is read from the box once for the payload, and read again for each
            // log line below.
            data[1] = this.readUartbox();
            statuslabel.Text = "Setting uart mode...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
            curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();
            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            if (bResponseReceived == true)
            {
                statuslabel.Text = "Success";
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set uart mode=" + this.readUartbox(), true);
                changeLog.Add("Set uart mode=" + this.readUartbox());
            }
            else
            {
                statuslabel.Text = "Timed out setting uart mode";
            }
            return bResponseReceived;
        }

        public bool RC_SET_controllerMode()
        {
            byte[] data = new byte[2];
            data[0] = (byte)sfConfig.NCConfigTag.CHEM_INJ_MODE;
            // The combo box index is mapped to the controller's mode value before sending.
            int combobox_index = this.mode_o.SelectedIndex;
            // With a variable speed pump, indices above 1 move up by one. For example, index 2
            // sends mode 3, while 0 and 1 pass unchanged. Without that pump type, every index is
            // sent as is.
            if (this.cic_data.bVariableSpeedPump && (1 < combobox_index))           // only variable speed pumps have this other mode
            {
                combobox_index++;
            }
            data[1] = (byte) combobox_index;
            
            statuslabel.Text = "Setting operation mode...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
            curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();
            
            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            if (bResponseReceived == true)
            {
                statuslabel.Text = "Success";
                // The logs record the adjusted mode value, not the combo box index.
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set controller mode=" + combobox_index, true);
                changeLog.Add("Set controller mode=" + combobox_index);
            }
            else
            {
                statuslabel.Text = "Timed out setting operation mode";
            }
            return bResponseReceived;
        }

        public bool RC_SET_contractHour()
        {
            bool bResponseReceived = false;
            DateTime contractTime;
            // The control's value is turned into a string and parsed back; if that parse fails,
            // nothing is sent and false is returned.
            if (DateTime.TryParse(contractHour_o.Value.ToString(), out contractTime))
            {
                // Two tag/value pairs go in one SET_PARAM frame. For 14:30 the payload is
                // CONTR_HR, 14, CONTR_MIN, 30.
                byte[] data = new byte[4];
                data[0] = (byte)sfConfig.NCConfigTag.CHEM_INJ_CONTR_HR;
                data[1] = (byte)contractTime.Hour;
                data[2] = (byte)sfConfig.NCConfigTag.CHEM_INJ_CONTR_MIN;
                data[3] = (byte)contractTime.Minute;

                statuslabel.Text = "Setting contract hour...";
                seqnum++;
                packet_mask = 0;
                packet_mask_target = 0;
                ota_frame frame = new ota_frame( seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
                curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
                lockButtons();
                
                bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
                unlockButtons();
                if (bResponseReceived == true)
                {
                    statuslabel.Text = "Success";
                    // The two-digit formats make the log read as hh:mm, for example 09:05.
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Contract Period="
                        + contractTime.Hour.ToString("00") + ":" + contractTime.Minute.ToString("00"), true);
                    changeLog.Add("Set Contract Period=" + contractTime.Hour.ToString("00") + ":" + contractTime.Minute.ToString("00"));
                }
                else
                {
                    statuslabel.Text = "Timed out setting contract hour";
                }
            }
            return bResponseReceived;
        }

        public bool RC_SET_pumpOnTime()
        {
            bool bResponseReceived = false;
            float pump_on_time;
            // Text that is not a number, or is negative, sends nothing and returns false.
            if (float.TryParse(POT_o.Text, out pump_on_time) && (pump_on_time >= 0))
            {
                // The time is sent in tenths and any finer part is truncated, so 2.5 becomes 25
                // and 2.57 also becomes 25.
                UInt16 pump_on_time_i = (UInt16) (pump_on_time * 10);
                // Tag byte followed by the two bytes of the tenths value.
                byte[] data = new byte[3];
                byte[] pump_on_time_bytes = BitConverter.GetBytes(pump_on_time_i);
                data[0] = (byte)sfConfig.NCConfigTag.CHEM_INJ_POT;
                data[1] = pump_on_time_bytes[0];
                data[2] = pump_on_time_bytes[1];

                statuslabel.Text = "Setting pump on time...";
                seqnum++;
                packet_mask = 0;
                packet_mask_target = 0;
                ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
                curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
                lockButtons();
                
                bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
                unlockButtons();
                if (bResponseReceived == true)
                {
                    statuslabel.Text = "Success";
                    // The logs show the value as typed, not the tenths sent.
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Pump On Time=" + pump_on_time, true);
                    changeLog.Add("Set Pump On Time=" + pump_on_time);
                }
                else
                {
                    statuslabel.Text = "Timed out setting pump on time";
                }
            }
            return bResponseReceived;
        }

        public bool RC_SET_pumpInterval()
        {
            bool bResponseReceived = false;
            float pump_interval;
            // Same checks as pump on time: the value must parse and must not be negative.
            if (float.TryParse(POI_o.Text, out pump_interval) && (pump_interval >= 0))
            {
                // Tenths again; an interval of 0.5 is sent as 5.
                UInt16 pump_interval_i = (UInt16)(pump_interval * 10);
                byte[] data = new byte[3];
                byte[] pump_interval_bytes = BitConverter.GetBytes(pump_interval_i);
                data[0] = (byte)sfConfig.NCConfigTag.CHEM_INJ_POI;
                data[1] = pump_interval_bytes[0];
                data[2] = pump_interval_bytes[1];

                statuslabel.Text = "Setting pump interval...";
                seqnum++;
                packet_mask = 0;
                packet_mask_target = 0;
                ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
                curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
                lockButtons();
                
                bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
                unlockButtons();
                if (bResponseReceived == true)
                {
                    statuslabel.Text = "Success";
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Pump Interval=" + pump_interval, true);
                    changeLog.Add("Set Pump Interval=" + pump_interval);
                }
                else
                {
                    statuslabel.Text = "Timed out setting pump interval";
                }
            }
            return bResponseReceived;
        }

        public bool RC_SET_qtsPerUnitVol()
        {
            bool bResponseReceived = false;
            float qts_per_unitvol;
            // Only parsability is checked here; any float, including a negative one, is sent.
            if (float.TryParse(tbQtsPerUnitVolume.Text, out qts_per_unitvol))
            {
                // Tag byte followed by the four bytes of the float.
                byte[] data = new byte[5];
                byte[] qts_bytes = BitConverter.GetBytes((float)qts_per_unitvol);            // convert to bytes for write to Modbus reg

                data[0] = (byte)sfConfig.NCConfigTag.CHEM_INJ_PR;
                data[1] = qts_bytes[0];
                data[2] = qts_bytes[1];
                data[3] = qts_bytes[2];           
                data[4] = qts_bytes[3];

                statuslabel.Text = "Setting quarts per Unit volume...";
                seqnum++;
                packet_mask = 0;
                packet_mask_target = 0;
                ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
                curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
                lockButtons();
                
                bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
                unlockButtons();
                if (bResponseReceived == true)
                {
                    statuslabel.Text = "Success";
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Quarts per Unit Volume=" + qts_per_unitvol, true);
                    changeLog.Add("Set Quarts per Unit Volume=" + qts_per_unitvol);
                }
                else
                {
                    statuslabel.Text = "Timed out setting quarts per Unit volume";
                }
            }
            return bResponseReceived;
        }

        public bool RC_SET_timebase()
        {
            // Two value bytes follow the tag: the selected timebase index, then the fixed unit.
            byte[] data = new byte[3];
            data[0] = (byte)sfConfig.NCConfigTag.TOTALIZER_TIMEBASE_UNITS;
            data[1] = (byte)timebase_o.SelectedIndex;
            data[2] = (byte)sfConfig.TotalizerTimebase.TIMEBASE_GAL;       // required for calculation but no speed setting to pull from. Only option is gal.
            
            statuslabel.Text = "Setting timebase...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
            curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();
            
            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            if (bResponseReceived == true)
            {
                statuslabel.Text = "Success";
                // The logs record the selected index, not a unit name.
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set Timebase=" + timebase_o.SelectedIndex, true);
                changeLog.Add("Set Timebase=" + timebase_o.SelectedIndex);
            }
            else
            {
                statuslabel.Text = "Timed out setting timebase";
            }
            return bResponseReceived;
        }

        public bool RC_SET_dosingAmount()
        {
            bool bResponseReceived = false;
            float dosing_amount;
            // As with quarts per unit volume, any value that parses is sent with no range check.
            if (float.TryParse(tbDosingAmount.Text, out dosing_amount))
            {
                byte[] data = new byte[5];
                data[0] = (byte)sfConfig.NCConfigTag.CHEM_INJ_DR;
                // The float's four bytes follow the tag in the order BitConverter produces them.
                byte[] dr_bytes = BitConverter.GetBytes(dosing_amount);            // convert to bytes for write to Modbus reg
                data[1] = dr_bytes[0];
                data[2] = dr_bytes[1];
                data[3] = dr_bytes[2];
                data[4] = dr_bytes[3];

                statuslabel.Text = "Setting dosing amount...";
                seqnum++;
                packet_mask = 0;
                packet_mask_target = 0;
                ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
                curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
                lockButtons();
                
                bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
                unlockButtons();
                if (bResponseReceived == true)
                {
                    statuslabel.Text = "Success";
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + "Set dosing amount=" + dosing_amount, true);
                    changeLog.Add("Set dosing amount=" + dosing_amount);
                }
                else
                {
                    statuslabel.Text = "Timed out setting dosing amount";
                }
            }
            return bResponseReceived;
        }

        public bool RC_GET_clock()
        {
            // A GET_PARAM request carries only the tag whose value is wanted.
            byte[] data = new byte[1];
            data[0] = (byte)sfConfig.NCConfigTag.CHEM_INJ_CUR_TIME;

            statuslabel.Text = "Reading Clock...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.GET_PARAM, data);
            curOtaCommand = sfConfig.NCConfigCommand.GET_PARAM;
            lockButtons();
            
            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            if (bResponseReceived == true)
            {
                // Success here only means a reply arrived; this method does not store the clock
                // value itself.
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out reading clock";
            }
            return bResponseReceived;
        }

        public bool RC_SET_clock(DateTime set_time)
        {
            // The tag is followed by the same seven-byte date layout parseTag decodes for the
            // current time.
            byte[] data = new byte[8];
            data[0] = (byte)sfConfig.NCConfigTag.CHEM_INJ_CUR_TIME;
            data[1] = (byte)set_time.Month;
            data[2] = (byte)set_time.Day;
            // The year is sent as its offset from 2000, the inverse of parseTag adding 2000.
            data[3] = (byte)(set_time.Year - 2000);
            // The DayOfWeek enum numbers Sunday as 0.
            data[4] = (byte)(set_time.DayOfWeek);
            data[5] = (byte)set_time.Hour;
            data[6] = (byte)set_time.Minute;
            data[7] = (byte)set_time.Second;

            statuslabel.Text = "Setting controller clock...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
            curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();
            
            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            if (bResponseReceived == true)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out setting controller clock";
            }
            return bResponseReceived;
        }

        public bool RC_SET_relay(int relayIndex, int relayState)
        {
            // This command has no tag byte; the payload is just the relay index and the state to
            // set it to.
            byte[] data = new byte[2];
            data[0] = (byte)relayIndex;
            data[1] = (byte) relayState;

            statuslabel.Text = "Setting pump control...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.MIOM_RELAY_CTRL, data);
            // Unlike the parameter writes, relay changes are not written to the gateway log or to
            // changeLog.
            curOtaCommand = sfConfig.NCConfigCommand.MIOM_RELAY_CTRL;
            lockButtons();
            
            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            if (bResponseReceived == true)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out setting pump control";
            }
            return bResponseReceived;
        }

        public bool RC_GET_pumprate()
        {
            byte[] data = new byte[1];
            // The pump rate is requested with GET_PARAM; parseTag has a CIC_V3_PUMPRATE case that
            // stores it in cic_data.pumpRate.
            data[0] = (byte)sfConfig.NCConfigTag.CIC_V3_PUMPRATE;

            statuslabel.Text = "Getting pump rate...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.GET_PARAM, data);
            curOtaCommand = sfConfig.NCConfigCommand.GET_PARAM;
            lockButtons();

            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            if (bResponseReceived == true)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out getting pump rate";
            }
            return bResponseReceived;
        }

        public bool RC_SET_pumprate(int rate)
        {
            byte[] data = new byte[3];
            data[0] = (byte)sfConfig.NCConfigTag.CIC_V3_PUMPRATE;
            // An int gives four bytes, and only the first two are sent. On a little-endian host
            // these are the low 16 bits, so 300 goes out as 0x2C then 0x01.
            byte[] rateInBytes = BitConverter.GetBytes(rate);
            data[1] = rateInBytes[0];
            data[2] = rateInBytes[1];

            statuslabel.Text = "Setting pump rate...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.SET_PARAM, data);
            curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();

            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            // Pump rate writes update only the status label and are not logged.
            if (bResponseReceived == true)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out setting pump rate";
            }
            return bResponseReceived;
        }

        public bool RC_ForceCalibration()
        {
            // The payload is one zero byte; the command itself selects the action.
            byte[] data = new byte[1];

            statuslabel.Text = "Starting Calibration: Pump...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.CHEM_INJ_FORCE_CAL, data);
            curOtaCommand = sfConfig.NCConfigCommand.CHEM_INJ_FORCE_CAL;
            lockButtons();

            bool bResponseReceived = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5);
            unlockButtons();
            // Only failure changes the status label, so after a successful start it still reads
            // "Starting Calibration: Pump...".
            if (!bResponseReceived)
            {
                statuslabel.Text = "Timed out calibrating pump";
            }
            return bResponseReceived;
        }

        // called a couple of seconds after we see calActive go away, unless a new action has restarted the cal
        // now let's ask for our params and update our UI elements
        void calFinishedElapsed(object source, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first keeps the timer from firing again while the slower reload below runs.
            this.calFinished.Stop();
            // calActive is cleared locally before the reload, since parseTag only updates it when
            // bForceCalActiveOTASupported is set.
            this.cic_data.calActive = false;
            // A System.Timers.Timer raises Elapsed off the UI thread, so each step is marshalled
            // with Invoke. Invoke blocks until each step finishes, so the parameter read completes
            // before the refresh calls below run. The read's success result is discarded.
            this.Invoke(new BoolBoolDelegate(RC_GET_AllParameters), new object[] { true });
            this.Invoke(new IntDelegate(FILL_modeSettings));
            this.Invoke(new IntDelegate(FILL_relayStatus));
            this.Invoke(new IntDelegate(FILL_errorStatus));           
            // The settings and specific gravity parts are refreshed after the main form's own
            // status displays.
            this.Invoke(new IntDelegate(this.settings.FILL_systemSettings));
            this.Invoke(new IntDelegate(this.specGrav.FILL_specGravitySettings));
            return;
        }
    }
}
