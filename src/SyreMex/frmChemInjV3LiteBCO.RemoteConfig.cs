/*
 * Sends configuration reads and writes to a remote device by wrapping a small payload in an
 * ota_frame and passing its text form to the parent gateway form's mbcommand as an OTA request.
 * Each sender follows the same order: build the payload, advance seqnum, clear packet_mask and
 * packet_mask_target, record curOtaCommand, lock the buttons, make the blocking call, unlock, then
 * report on statuslabel. Setters that read a text box or combo box also write each accepted value
 * to the gateway configuration log and to changeLog. RC_GET_AllParameters reads changeLog to
 * decide whether to log the full parameter list. calFinishedElapsed ends calibration by refreshing
 * every view from a fresh read.
 */
using System;
using System.IO.Compression;
using System.Management;
using System.Windows.Forms;
using static SyreMex.sfConfig;

namespace SyreMex
{
    public partial class frmChemInjV3LiteBCO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Sends the selected index of cbBattBctUnits as the single value byte after the 0xE4 tag,
        /// so the order of entries in that combo box is the value the device receives. Returns
        /// mbcommand's result unchanged; on success the value goes to the gateway log and to
        /// changeLog, and a non-empty changeLog later stops RC_GET_AllParameters from logging the
        /// full list.
        /// </summary>
        public bool RC_setBattCycleUnits()
        {
            byte[] payload = new byte[2];
            payload[0] = 0xE4;
            int battUnits = cbBattBctUnits.SelectedIndex;
            payload[1] = (byte)battUnits;

            statuslabel.Text = "Setting BATT Batch Cycle Time Units...";
            // Every request takes the next sequence number and zeroes both packet masks before the
            // frame is built, so the frame carries the new number and the masks start fresh for
            // this request; the senders below repeat these steps in the same order.
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.SET_PARAM, payload);
            // Recorded before mbcommand runs, so the command in flight is already named while the
            // call waits.
            curOtaCommand = NCConfigCommand.SET_PARAM;
            // The buttons stay disabled only for the blocking call and are released right after it
            // returns.
            lockButtons();
            // A false result is reported as a time-out; no other failure case is told apart here.
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (result)
            {
                statuslabel.Text = "Success";
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set BATT Batch Cycle Time Units=" + battUnits, true);
                changeLog.Add("Set BATT Batch Cycle Time Units=" + battUnits);
            }
            else
            {
                statuslabel.Text = "Timed out setting BATT Batch Cycle Time Units";
            }
            return result;
        }

        /// <summary>
        /// Parses tbBattBct and sends it as a 4-byte float after the 0xE5 tag. If the text does not
        /// parse, nothing is sent, the status label is left as it was and false is returned, but
        /// TryParse still writes 0 into the shared field tmpBattBct.
        /// </summary>
        public bool RC_setBattCycleTime()
        {
            bool result = false;
            // float.TryParse uses the current culture, so the decimal separator the text box
            // accepts follows the machine's regional settings.
            if (float.TryParse(tbBattBct.Text, out tmpBattBct))
            {
                byte[] payload = new byte[5];
                payload[0] = 0xE5;
                // BitConverter gives the bytes in machine order, which is little-endian on x86 and
                // x64; for example 1.5f is 0x3FC00000 and is copied as 00 00 C0 3F.
                byte[] flt = BitConverter.GetBytes(tmpBattBct);
                payload[1] = flt[0]; payload[2] = flt[1]; payload[3] = flt[2]; payload[4] = flt[3];

                statuslabel.Text = "Setting BATT Batch Cycle Time...";
                seqnum++;
                packet_mask = 0;
                packet_mask_target = 0;
                var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.SET_PARAM, payload);
                curOtaCommand = NCConfigCommand.SET_PARAM;
                lockButtons();
                result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
                unlockButtons();
                if (result)
                {
                    statuslabel.Text = "Success";
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set BATT Batch Cycle Time=" + tmpBattBct, true);
                    changeLog.Add("Set BATT Batch Cycle Time=" + tmpBattBct);
                }
                else
                {
                    statuslabel.Text = "Timed out setting BATT Batch Cycle Time";
                }
            }
            return result;
        }

        /// <summary>
        /// Same float-setter flow as the cycle time, with tag 0xE6 and the value taken from
        /// tbBattRatio into the field tmpBattRatio.
        /// </summary>
        public bool RC_setBattRatio()
        {
            bool result = false;
            if (float.TryParse(tbBattRatio.Text, out tmpBattRatio))
            {
                byte[] payload = new byte[5];
                payload[0] = 0xE6;
                byte[] flt = BitConverter.GetBytes(tmpBattRatio);
                payload[1] = flt[0]; payload[2] = flt[1]; payload[3] = flt[2]; payload[4] = flt[3];

                statuslabel.Text = "Setting BATT Chemical Ratio...";
                seqnum++;
                packet_mask = 0;
                packet_mask_target = 0;
                var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.SET_PARAM, payload);
                curOtaCommand = NCConfigCommand.SET_PARAM;
                lockButtons();
                result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
                unlockButtons();
                if (result)
                {
                    statuslabel.Text = "Success";
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set BATT Chemical Ratio=" + tmpBattRatio, true);
                    changeLog.Add("Set BATT Chemical Ratio=" + tmpBattRatio);
                }
                else
                {
                    statuslabel.Text = "Timed out setting BATT Chemical Ratio";
                }
            }
            return result;
        }

        /// <summary>
        /// Same float-setter flow with tag 0xE7.
        /// </summary>
        public bool RC_setBatvMasterVolume()
        {
            bool result = false;
            // The parsed value goes into a local variable rather than a form field, so a failed
            // parse leaves no shared field changed.
            if (float.TryParse(tbBatvMasterVolume.Text, out float tmpBatvMaster))
            {
                byte[] payload = new byte[5];
                payload[0] = 0xE7;
                byte[] flt = BitConverter.GetBytes(tmpBatvMaster);
                payload[1] = flt[0]; payload[2] = flt[1]; payload[3] = flt[2]; payload[4] = flt[3];

                statuslabel.Text = "Setting BATV Flow Units / Batch...";
                seqnum++;
                packet_mask = 0;
                packet_mask_target = 0;
                var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.SET_PARAM, payload);
                curOtaCommand = NCConfigCommand.SET_PARAM;
                lockButtons();
                result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
                unlockButtons();
                if (result)
                {
                    statuslabel.Text = "Success";
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set BATV Master Volume=" + tmpBatvMaster, true);
                    changeLog.Add("Set BATV Master Volume=" + tmpBatvMaster);
                }
                else
                {
                    statuslabel.Text = "Timed out setting BATV Flow Units / Batch";
                }
            }
            return result;
        }

        /// <summary>
        /// Same float-setter flow with tag 0xE8; the value is kept in the field tmpBatvVol.
        /// </summary>
        public bool RC_setBatvVolume()
        {
            bool result = false;
            if (float.TryParse(tbBatvVolume.Text, out tmpBatvVol))
            {
                byte[] payload = new byte[5];
                payload[0] = 0xE8;
                byte[] flt = BitConverter.GetBytes(tmpBatvVol);
                payload[1] = flt[0]; payload[2] = flt[1]; payload[3] = flt[2]; payload[4] = flt[3];

                statuslabel.Text = "Setting BATV Qts Chemical / Batch...";
                seqnum++;
                packet_mask = 0;
                packet_mask_target = 0;
                var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.SET_PARAM, payload);
                curOtaCommand = NCConfigCommand.SET_PARAM;
                lockButtons();
                result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
                unlockButtons();
                if (result)
                {
                    statuslabel.Text = "Success";
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set BATV Volume=" + tmpBatvVol, true);
                    changeLog.Add("Set BATV Volume=" + tmpBatvVol);
                }
                else
                {
                    statuslabel.Text = "Timed out setting BATV Qts Chemical / Batch";
                }
            }
            return result;
        }

        /// <summary>
        /// Same float-setter flow with tag 0xE9; the value is kept in the field tmpBodVol.
        /// </summary>
        public bool RC_setBodVolume()
        {
            bool result = false;
            if (float.TryParse(tbBodVolume.Text, out tmpBodVol))
            {
                byte[] payload = new byte[5];
                payload[0] = 0xE9;
                byte[] flt = BitConverter.GetBytes(tmpBodVol);
                payload[1] = flt[0]; payload[2] = flt[1]; payload[3] = flt[2]; payload[4] = flt[3];

                statuslabel.Text = "Setting BOD Qts Chemical / Batch...";
                seqnum++;
                packet_mask = 0;
                packet_mask_target = 0;
                var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.SET_PARAM, payload);
                curOtaCommand = NCConfigCommand.SET_PARAM;
                lockButtons();
                result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
                unlockButtons();
                if (result)
                {
                    statuslabel.Text = "Success";
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Set BOD Volume=" + tmpBodVol, true);
                    changeLog.Add("Set BOD Volume=" + tmpBodVol);
                }
                else
                {
                    statuslabel.Text = "Timed out setting BOD Qts Chemical / Batch";
                }
            }
            return result;
        }

        /// <summary>
        /// Requests the clock with a GET_PARAM frame whose only byte is the 0x74 tag, the same tag
        /// RC_SET_clock writes. The result only reports whether the request completed; no clock
        /// value is read back in this method.
        /// </summary>
        public bool RC_GET_clock()
        {
            byte[] payload = new byte[1];
            payload[0] = 0x74;
            statuslabel.Text = "Reading Clock...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.GET_PARAM, payload);
            curOtaCommand = NCConfigCommand.GET_PARAM;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (result)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out reading clock";
            }
            return result;
        }

        /// <summary>
        /// Builds an 8-byte payload: the 0x74 tag, then month, day, year offset, day of week, hour,
        /// minute and second, one byte each in that order.
        /// </summary>
        public bool RC_SET_clock(DateTime set_time)
        {
            byte[] payload = new byte[8];
            payload[0] = 0x74;
            payload[1] = (byte)set_time.Month;
            payload[2] = (byte)set_time.Day;
            // The year is sent as its offset from 2000, so it fits in the byte only for years 2000
            // through 2255.
            payload[3] = (byte)(set_time.Year - 2000);
            // DayOfWeek counts from Sunday as 0 to Saturday as 6, so that is the numbering the
            // device gets.
            payload[4] = (byte)set_time.DayOfWeek;
            payload[5] = (byte)set_time.Hour;
            payload[6] = (byte)set_time.Minute;
            payload[7] = (byte)set_time.Second;

            statuslabel.Text = "Setting controller clock...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.SET_PARAM, payload);
            curOtaCommand = NCConfigCommand.SET_PARAM;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (result)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out setting controller clock";
            }
            return result;
        }

        /// <summary>
        /// Sends a MIOM_RELAY_CTRL frame whose two bytes are the relay index and its state, with no
        /// tag byte. Only the low byte of each int argument is kept.
        /// </summary>
        public bool RC_SET_relay(int relayIndex, int relayState)
        {
            byte[] payload = new byte[2];
            payload[0] = (byte)relayIndex;
            payload[1] = (byte)relayState;

            statuslabel.Text = "Setting pump control...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.MIOM_RELAY_CTRL, payload);
            curOtaCommand = NCConfigCommand.MIOM_RELAY_CTRL;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (result)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out setting pump control";
            }
            return result;
        }

        /// <summary>
        /// Requests the pump rate with a GET_PARAM frame holding only the 0xd6 tag, the same tag
        /// RC_SET_pumprate writes.
        /// </summary>
        public bool RC_GET_pumprate()
        {
            byte[] payload = new byte[1];
            payload[0] = 0xd6;
            statuslabel.Text = "Getting pump rate...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.GET_PARAM, payload);
            curOtaCommand = NCConfigCommand.GET_PARAM;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (result)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out getting pump rate";
            }
            return result;
        }

        /// <summary>
        /// Sends the rate as two bytes after the 0xd6 tag, low byte first, so only values 0 to
        /// 65535 go through intact and any higher bytes are dropped.
        /// </summary>
        public bool RC_SET_pumprate(int rate)
        {
            byte[] payload = new byte[3];
            payload[0] = 0xd6;
            // Worked example: a rate of 300 is 0x012C, so payload[1] is 0x2C and payload[2] is
            // 0x01.
            byte[] rough = BitConverter.GetBytes(rate);
            payload[1] = rough[0];
            payload[2] = rough[1];
            statuslabel.Text = "Setting pump rate...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.SET_PARAM, payload);
            curOtaCommand = NCConfigCommand.SET_PARAM;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (result)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out setting pump rate";
            }
            return result;
        }

        /// <summary>
        /// Timer handler that ends a calibration run. It clears the calibration flag, then reads
        /// all parameters again and refreshes each panel with the new values.
        /// </summary>
        void calFinishedElapsed(System.Object source, System.Timers.ElapsedEventArgs e)
        {
            // The timer is stopped first so it does not fire again while the slow refresh below is
            // still running.
            calFinished.Stop();
            cic_data.calActive = false;
            //now show the user the calibration data received
            this.Invoke(new BoolBoolDelegate(RC_GET_AllParameters), new object[] { true });
            // Invoke runs each call on the form's thread and waits for it to finish, so the
            // parameters are fetched before any FILL method draws from them, and the panels are
            // filled in this order.
            this.Invoke(new IntDelegate(FILL_modeSettings));
            this.Invoke(new IntDelegate(FILL_manualControls));
            this.Invoke(new IntDelegate(FILL_errorStatus));
            this.Invoke(new IntDelegate(settings.FILL_systemSettings));
            this.Invoke(new IntDelegate(specGrav.FILL_specGravitySettings));
        }

        /// <summary>
        /// Sends CMD_CHEM_INJ_ABORT_CAL with a single zero byte. Only failure updates the status
        /// label; on success it keeps the "Aborting" text.
        /// </summary>
        public bool RC_StopCalibration()
        {
            byte[] payload = new byte[1];

            statuslabel.Text = "Aborting Calibration: Pump...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.CMD_CHEM_INJ_ABORT_CAL, payload);
            curOtaCommand = NCConfigCommand.CMD_CHEM_INJ_ABORT_CAL;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (!result)
            {
                statuslabel.Text = "Timed out aborting calibration";
            }
            return result;
        }

        /// <summary>
        /// Packs only the settings whose HasChanged check reports a change into one SET_PARAM
        /// frame. Each entry is a tag byte followed by its value, in the fixed order below. When
        /// bUsingChildForm is true the status label is left untouched, so the caller can show its
        /// own progress.
        /// </summary>
        public bool RC_SET_systemSettings(bool bUsingChildForm = false)
        {
            // If all nineteen entries are present they fill exactly 78 bytes (eleven of 5 bytes,
            // seven of 3 and one of 2). A new entry needs this size raised, or the index runs past
            // the end of the array.
            byte[] payload = new byte[78];
            byte[] conv;
            UInt32 idx = 0;
            // Low
            if (settings.PRESSURE_lowHasChanged())
            {
                // Each 4-byte entry is laid out as the tag followed by the value's bytes in
                // machine order, with idx moving on one position per byte.
                payload[idx++] = 0x7B;
                conv = BitConverter.GetBytes(settings.tmpScaleLow);
                payload[idx++] = conv[0]; payload[idx++] = conv[1]; payload[idx++] = conv[2]; payload[idx++] = conv[3];
            }
            // PSI High
            if (settings.PRESSURE_highHasChanged())
            {
                payload[idx++] = 0x7C;
                conv = BitConverter.GetBytes(settings.tmpScaleHigh);
                payload[idx++] = conv[0]; payload[idx++] = conv[1]; payload[idx++] = conv[2]; payload[idx++] = conv[3];
            }
            // High Temp Enable
            if (settings.enableHighTempHasChanged() || settings.tempSensorHasChanged())
            {
                // This entry carries one byte: the low byte of the sensor bits after the cast to
                // Int16. It is sent when either the high-temperature enable or the sensor
                // selection has changed.
                payload[idx++] = 0xCA;
                conv = BitConverter.GetBytes((Int16)settings.tmpTempSensorBits);
                payload[idx++] = conv[0];
            }
            // high temp shutoff
            if (settings.HIGHTEMPHasChanged())
            {
                payload[idx++] = 0xC9;
                conv = BitConverter.GetBytes(settings.tmpHightempShutoff);
                payload[idx++] = conv[0]; payload[idx++] = conv[1]; payload[idx++] = conv[2]; payload[idx++] = conv[3];
            }
            // Sensor offset PSI
            if (settings.OFFSHasChanged())
            {
                payload[idx++] = 0x79;
                conv = BitConverter.GetBytes(settings.tmpSensorOffset);
                payload[idx++] = conv[0]; payload[idx++] = conv[1]; payload[idx++] = conv[2]; payload[idx++] = conv[3];
            }

            // Simulate Minimum Level
            if (settings.MINLEVELHasChanged())
            {
                payload[idx++] = 0xC8;
                // The level is scaled by 100 and truncated to a whole number; for example 12.34
                // becomes 1234 (0x04D2), sent as D2 04.
                conv = BitConverter.GetBytes((UInt16)(settings.tmpMinTankLevel * 100));
                payload[idx++] = conv[0]; payload[idx++] = conv[1];
            }

            // sight tube top
            if (settings.tbSightTubeTopHasChanged())
            {
                payload[idx++] = 0xCB;
                conv = BitConverter.GetBytes(settings.tmpSightTubeTop);
                payload[idx++] = conv[0]; payload[idx++] = conv[1]; payload[idx++] = conv[2]; payload[idx++] = conv[3];
            }
            // sight tube bottom
            if (settings.tbSightTubeBottomHasChanged())
            {
                payload[idx++] = 0xCF;
                conv = BitConverter.GetBytes(settings.tmpSightTubeBottom);
                payload[idx++] = conv[0]; payload[idx++] = conv[1]; payload[idx++] = conv[2]; payload[idx++] = conv[3];
            }
            // sight tube diameter
            if (settings.TDIAMHasChanged())
            {
                payload[idx++] = 0x7A;
                conv = BitConverter.GetBytes(settings.tmpSightTubeDiam);
                payload[idx++] = conv[0]; payload[idx++] = conv[1]; payload[idx++] = conv[2]; payload[idx++] = conv[3];
            }
            // flc interval
            if (settings.tbFlcIntervalHasChanged())
            {
                payload[idx++] = 0xCE;
                conv = BitConverter.GetBytes(settings.tmpIntervalFLC);
                payload[idx++] = conv[0]; payload[idx++] = conv[1]; payload[idx++] = conv[2]; payload[idx++] = conv[3];
            }
            // flc min change
            if (settings.tbFlcMinChangeHasChanged())
            {
                payload[idx++] = 0xCD;
                conv = BitConverter.GetBytes(settings.tmpMinChangeFLC);
                payload[idx++] = conv[0]; payload[idx++] = conv[1]; payload[idx++] = conv[2]; payload[idx++] = conv[3];
            }
            // Simulate Minimum Column Level
            if (settings.MINCOLUMNLEVELHasChanged())
            {
                payload[idx++] = 0xD8;
                // Same scaling as the minimum tank level: the value times 100, truncated to UInt16
                // and sent as two bytes.
                conv = BitConverter.GetBytes((UInt16)(settings.tmpMinColumnLevel * 100));
                payload[idx++] = conv[0]; payload[idx++] = conv[1];
            }
            // Pump Rate Const Voltage Adjust
            if (settings.VOLTAGEADJUSTHasChanged())
            {
                // Only the first two bytes of the converted value are sent, whatever the field's
                // type is.
                payload[idx++] = 0xDA;
                conv = BitConverter.GetBytes(settings.tmpPumpConstVoltageAdjust);
                payload[idx++] = conv[0]; payload[idx++] = conv[1];
            }
            // Preflush Units
            if (settings.PreFlushUnitsHasChanged())
            {
                payload[idx++] = 0xEA;
                // SelectedIndex is an int, and only its low two bytes are sent.
                conv = BitConverter.GetBytes(settings.cbPreFlushUnits.SelectedIndex);
                payload[idx++] = conv[0]; payload[idx++] = conv[1];
            }
            // Preflush Time
            if (settings.PreFlushTimeHasChanged() && float.TryParse(settings.tbPreFlushTime.Text, out float tmpPreFlushTime))
            {
                // An entry is added only when the text has changed and also parses, so a changed
                // but unparsable value is left out without any message.
                payload[idx++] = 0xEB;
                conv = BitConverter.GetBytes(tmpPreFlushTime);
                payload[idx++] = conv[0]; payload[idx++] = conv[1]; payload[idx++] = conv[2]; payload[idx++] = conv[3];
            }
            // Sync Flush
            if (settings.SyncFlushHasChanged() && UInt32.TryParse(settings.tbSyncFlush.Text, out UInt32 tmpSyncFlush))
            {
                payload[idx++] = 0xEC;
                // The parsed UInt32 is cut down to its low two bytes, so only values up to 65535
                // reach the device unchanged.
                conv = BitConverter.GetBytes(tmpSyncFlush);
                payload[idx++] = conv[0]; payload[idx++] = conv[1];
            }
            // Overflush Units
            if (settings.OverFlushUnitsHasChanged())
            {
                payload[idx++] = 0xED;
                conv = BitConverter.GetBytes(settings.cbOverFlushUnits.SelectedIndex);
                payload[idx++] = conv[0]; payload[idx++] = conv[1];
            }
            // Overflush Time
            if (settings.OverFlushTimeHasChanged() && float.TryParse(settings.tbOverFlushTime.Text, out float tmpOverFlushTime))
            {
                payload[idx++] = 0xEE;
                conv = BitConverter.GetBytes(tmpOverFlushTime);
                payload[idx++] = conv[0]; payload[idx++] = conv[1]; payload[idx++] = conv[2]; payload[idx++] = conv[3];
            }
            // Pump Timebase
            if (settings.timebaseHasChanged())
            {
                payload[idx++] = 0xEF;
                // Like the flush units, the timebase is sent as the low two bytes of the combo
                // box's selected index.
                conv = BitConverter.GetBytes(settings.cbTimebase.SelectedIndex);
                payload[idx++] = conv[0]; payload[idx++] = conv[1];
            }

            if (!bUsingChildForm)
            {
                statuslabel.Text = "Setting all system settings...";
            }
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            // The whole 78-byte array is passed, not only the first idx bytes, so any unused tail
            // is zeros, and a frame with no changed settings is all zeros.
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.SET_PARAM, payload);
            curOtaCommand = NCConfigCommand.SET_PARAM;
            lockButtons();
            // This call and RC_GET_AllParameters pass busyWait as an extra argument that the
            // single-value senders do not pass.
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5, busyWait);
            unlockButtons();
            if (!bUsingChildForm)
            {
                if (result)
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting all system settings";
                }
            }
            return result;
        }

        /// <summary>
        /// Sends GET_ALL_PARAMS with an empty payload. bUsingChildForm suppresses the status text,
        /// and calFinishedElapsed calls this method with true.
        /// </summary>
        public bool RC_GET_AllParameters(bool bUsingChildForm = false)
        {
            if (!bUsingChildForm)
            {
                statuslabel.Text = "Getting all configurable parameters.";
            }
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.GET_ALL_PARAMS, new byte[0]);
            curOtaCommand = NCConfigCommand.GET_ALL_PARAMS;
            lockButtons();
            // A value of 10 is passed here where the other senders pass 5.
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 10, busyWait);
            unlockButtons();
            if (result)
            {
                if (!bUsingChildForm)
                {
                    statuslabel.Text = "Success";
                }

                // The full parameter list is logged only while changeLog is empty, so once any
                // setter in this form has succeeded the bulk dump is skipped.
                if (changeLog.Count == 0)
                {
                    foreach (ListViewItem item in lvConfigList.Items)
                    {
                        // Each list row is logged as the text of its first column, " = ", then the
                        // text of its second column, so every row is expected to have at least two
                        // subitems.
                        theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + item.SubItems[0].Text + " = " + item.SubItems[1].Text, true);
                    }
                }
            }
            else
            {
                if (!bUsingChildForm)
                {
                    statuslabel.Text = "Timed out getting all parameters.";
                }
            }
            return result;
        }

        /// <summary>
        /// Sends the ZERO command with the SET_ZERO_ACTV_ADC action byte and four zero bytes.
        /// Unlike the other senders it does not change the status label.
        /// </summary>
        public bool RC_SET_zeroOffset()
        {
            byte[] payload = new byte[5];
            payload[0] = (byte)NCZeroModeAction.SET_ZERO_ACTV_ADC;
            payload[1] = (byte)0;
            payload[2] = (byte)0;
            payload[3] = (byte)0;
            payload[4] = (byte)0;
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.ZERO, payload);
            curOtaCommand = NCConfigCommand.ZERO;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            return result;
        }

        /// <summary>
        /// Same five-byte ZERO frame with the CLR_ACTV_ZERO_ADC action. Its status texts still say
        /// "Setting zero offset".
        /// </summary>
        public bool RC_SET_zeroOffsetErase()
        {
            byte[] payload = new byte[5];
            payload[0] = (byte)NCZeroModeAction.CLR_ACTV_ZERO_ADC;//SET ZERO ERASE
            payload[1] = (byte)0;
            payload[2] = (byte)0;
            payload[3] = (byte)0;
            payload[4] = (byte)0;
            statuslabel.Text = "Setting zero offset...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.ZERO, payload);
            curOtaCommand = NCConfigCommand.ZERO;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (result)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out setting zero offset";
            }
            return result;
        }

        /// <summary>
        /// Same five-byte ZERO frame with the GET_ACTV_ZERO_ADC action byte.
        /// </summary>
        public bool RC_GET_zeroOffset()
        {
            byte[] payload = new byte[5];
            payload[0] = (byte)NCZeroModeAction.GET_ACTV_ZERO_ADC;
            payload[1] = 0;
            payload[2] = 0;
            payload[3] = 0;
            payload[4] = 0;
            statuslabel.Text = "Getting zero offset...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.ZERO, payload);
            curOtaCommand = NCConfigCommand.ZERO;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (result)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out getting zero offset";
            }
            return result;
        }

        /// <summary>
        /// Sends CMD_MB_TCP_SERVER with byte 0 set to 0, marking a read, followed by twelve zero
        /// bytes where RC_SET_modbusSettings places the address octets.
        /// </summary>
        public bool RC_GET_modbusSettings()
        {
            byte[] payload = new byte[13];
            int idx = 0;
            payload[idx++] = 0;// get
            payload[idx++] = 0;
            payload[idx++] = 0;
            payload[idx++] = 0;
            payload[idx++] = 0;
            payload[idx++] = 0;
            payload[idx++] = 0;
            payload[idx++] = 0;
            payload[idx++] = 0;
            payload[idx++] = 0;
            payload[idx++] = 0;
            payload[idx++] = 0;
            payload[idx++] = 0;

            statuslabel.Text = "Getting modbus settings...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.CMD_MB_TCP_SERVER, payload);
            curOtaCommand = NCConfigCommand.CMD_MB_TCP_SERVER;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (result)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out getting modbus settings";
            }
            return result;
        }
        /// <summary>
        /// Builds the same 13-byte layout with 1 in byte 0, followed by four octets each for the IP
        /// address, the gateway and the netmask, in that order.
        /// </summary>
        public bool RC_SET_modbusSettings()
        {
            byte[] payload = new byte[13];
            int idx = 0;
            payload[idx++] = 1;// set

            bool octetsOk = true;
            // &= does not short-circuit, so every box is parsed even after one fails. Each octet
            // must be 0 to 255, and a failed parse writes 0 into its slot.
            octetsOk &= byte.TryParse(mbSettings.tbOctet1_IP.Text, out payload[idx++]);
            octetsOk &= byte.TryParse(mbSettings.tbOctet2_IP.Text, out payload[idx++]);
            octetsOk &= byte.TryParse(mbSettings.tbOctet3_IP.Text, out payload[idx++]);
            octetsOk &= byte.TryParse(mbSettings.tbOctet4_IP.Text, out payload[idx++]);
            octetsOk &= byte.TryParse(mbSettings.tbOctet1_GW.Text, out payload[idx++]);
            octetsOk &= byte.TryParse(mbSettings.tbOctet2_GW.Text, out payload[idx++]);
            octetsOk &= byte.TryParse(mbSettings.tbOctet3_GW.Text, out payload[idx++]);
            octetsOk &= byte.TryParse(mbSettings.tbOctet4_GW.Text, out payload[idx++]);
            octetsOk &= byte.TryParse(mbSettings.tbOctet1_Net.Text, out payload[idx++]);
            octetsOk &= byte.TryParse(mbSettings.tbOctet2_Net.Text, out payload[idx++]);
            octetsOk &= byte.TryParse(mbSettings.tbOctet3_Net.Text, out payload[idx++]);
            octetsOk &= byte.TryParse(mbSettings.tbOctet4_Net.Text, out payload[idx++]);
            // Returning here comes before seqnum is advanced, so rejected input uses no sequence
            // number and sends nothing.
            if (!octetsOk)
            {
                statuslabel.Text = "Invalid IP, gateway or netmask value";
                return false;
            }

            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.CMD_MB_TCP_SERVER, payload);
            curOtaCommand = NCConfigCommand.CMD_MB_TCP_SERVER;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            // On both success and failure the status label is left as it was; only the returned
            // value reports the outcome.
            return result;
        }

        /// <summary>
        /// Sends the depth as a 4-byte float after the 0xD0 tag, with the bytes in machine order.
        /// </summary>
        public bool RC_SET_measuredDepth(float newDepth)
        {
            byte[] payload = new byte[5];
            payload[0] = 0xD0;
            byte[] pickle = BitConverter.GetBytes(newDepth);
            payload[1] = pickle[0];
            payload[2] = pickle[1];
            payload[3] = pickle[2];
            payload[4] = pickle[3];
            statuslabel.Text = "Setting measured depth...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.SET_PARAM, payload);
            curOtaCommand = NCConfigCommand.SET_PARAM;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (result)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out setting measured depth";
            }
            return result;
        }

        /// <summary>
        /// Same single-tag GET_PARAM read pattern as the clock and pump-rate reads.
        /// </summary>
        public bool RC_GET_specificGravity()
        {
            byte[] payload = new byte[1];
            payload[0] = 0x78; //GET_SPECIFIC_GRAVITY
            statuslabel.Text = "Getting specific gravity...";
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            var pkt = new ota_frame(seqnum, (byte)ROUTING_EP.ROUTING_INTERNAL, (byte)NCConfigCommand.GET_PARAM, payload);
            //issue the command to the GW;
            curOtaCommand = NCConfigCommand.GET_PARAM;
            lockButtons();
            bool result = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + pkt.ToString(), 5);
            unlockButtons();
            if (result)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out getting specific gravity";
            }
            return result;
        }
    }
}
