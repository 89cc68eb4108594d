using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmChemInjV3 : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {  
        #region Ver3-specific gets/sets/reads
        /// <summary>
        /// Collects one line per bad field, each starting with "-", and keeps checking after the
        /// first problem. An empty result means every mode field parsed and passed its limit.
        /// Example: POT "200" and POI "abc" give "-Pump On Time: Must not be greater than
        /// 180.0.\n-Pump On Interval\n". Quarts per unit volume and dosing amount are only checked
        /// for being numbers, with no range limit.
        /// </summary>
        public string READ_modeSettings()
        {
            string messages = "";

            DateTime d;
            float f;
            
            // Round-trips the picker value through its string form to obtain a DateTime; if that
            // parse fails, only "-Contract Hour" is reported.
            if (!DateTime.TryParse(contractHour_o.Value.ToString(), out d))
            {
                messages += "-Contract Hour\n";
            }
            else
            {
                UInt16 hour = Convert.ToUInt16(d.Hour);
                UInt16 minute = Convert.ToUInt16(d.Minute);
                if (23 < hour)
                {
                    messages += "-Contract Hour: Must be less than 24.\n";
                }
                if (59 < minute)
                {
                    messages += "-Contract Hour: Must be less than 60.\n";
                }
            }

            // f is reused for each numeric field. Parsing uses the current culture. The limit is
            // inclusive: 180 passes and 180.1 is reported.
            if (!float.TryParse(POT_o.Text, out f))
            {
                messages += "-Pump On Time\n";
            }
            else if (f > 180)
            {
                messages += "-Pump On Time: Must not be greater than 180.0.\n";
            }

            if (!float.TryParse(POI_o.Text, out f))
            {
                messages += "-Pump On Interval\n";
            }
            else if (f > 180)
            {
                messages += "-Pump On Interval: Must not be greater than 180.0.\n";
            }
            
            if (!float.TryParse(tbQtsPerUnitVolume.Text, out f))
            {
                messages += "-Quarts per Unit Volume\n";
            }

            if (!float.TryParse(tbDosingAmount.Text, out f))
            {
                messages += "-Dosing Amount\n";
            }

            return messages;
        }

        #endregion

        #region GET functions
        /// <summary>
        /// bool &amp;= does not short-circuit, so every query still runs after an earlier one
        /// fails, and the result is true only if all of them succeeded. Radio queries run only when
        /// radio_detected is set, and the key query also needs encryption_supported. The controller
        /// query passes false so the status label is updated as well.
        /// </summary>
        private bool GET_AllParameters()
        {
            bool bSuccess = true;
            if (radio_detected)
            {
                bSuccess &= GET_settingsRadio();
                if (encryption_supported)
                {
                    bSuccess &= GET_settingsEncryption();
                }
            }
            bSuccess &= GET_checkinInterval();
            bSuccess &= GET_modbusId();
            bSuccess &= GET_nodeName();
            bSuccess &= GET_clock();
            bSuccess &= GET_settingsController(false);
            return bSuccess;
        }

        private bool GET_settingsRadio()
        {
            statuslabel.Text = "Getting radio settings...";
            return SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5);
        }

        private bool GET_settingsEncryption()
        {
            statuslabel.Text = "Getting encryption key...";
            return SendCommand(SerialCommand.RADIO_KEY, "radio key", 8);
        }

        private bool GET_checkinInterval()
        {
            statuslabel.Text = "Getting checkin interval...";
            return SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin", 5);
        }

        private bool GET_nodeName()
        {
            statuslabel.Text = "Getting node name...";
            return SendCommand(SerialCommand.DEVNAME, "program devname", 5);
        }

        private bool GET_modbusId()
        {
            statuslabel.Text = "Getting Modbus id...";
            return SendCommand(SerialCommand.PROGRAM_LIST, "program list", 5);
        }

        private bool GET_clock()
        {
            statuslabel.Text = "Getting clock...";
            return SendCommand(SerialCommand.CLOCK, "clock", 5);
        }

        /// <summary>
        /// Passing true leaves statuslabel untouched, so a caller that shows its own progress can
        /// reuse this query without overwriting the label.
        /// </summary>
        public bool GET_settingsController(bool bUsingChildForm = false)
        {
            if (!bUsingChildForm)
                statuslabel.Text = "Getting controller settings...";
            return SendCommand(SerialCommand.CIC_SHOW, "cic 0 show", 5);
        }
        #endregion

        #region SET functions
        /// <summary>
        /// Only index 1 sends -20. Every other index, including -1 for no selection, sends 5, e.g.
        /// "radio power 5".
        /// </summary>
        private bool SET_radioRange()
        {
            int dBm = 5;
            if (1 == radiorangebox.SelectedIndex)
                dBm = -20;

            statuslabel.Text = "Setting radio range...";
            return SendCommand(SerialCommand.RADIO_POWER, "radio power " + dBm.ToString(), 10);
        }

        private bool SET_radioNetwork()
        {
            statuslabel.Text = "Setting radio network...";
            // Sends the selected index plus 16, so index 0 becomes "radio network 16". With no
            // selection (-1) the command carries 15.
            return SendCommand(SerialCommand.RADIO_NETWORK, "radio network " + (cbRadioNetwork.SelectedIndex + 16).ToString(), 10);
        }

        private bool SET_radioGroup()
        {
            statuslabel.Text = "Setting radio group...";
            // The group is taken from the combo's text as typed or selected, without any range
            // check here.
            return SendCommand(SerialCommand.RADIO_GROUP, "radio group " + cbRadioGroup.Text, 10);
        }

        public bool SET_baud()
        {
            statuslabel.Text = "Setting baud rate...";
            return SendCommand(SerialCommand.PROGRAM_BAUD, "program baud " + readBaudbox().ToString(), 5);
        }

        public bool SET_uart()
        {
            statuslabel.Text = "Setting uart mode...";
            // readUartbox's value is written as two upper-case hex digits, e.g. 200 becomes "C8".
            // FILL_uartbox maps these same decimal values back to list positions.
            return SendCommand(SerialCommand.PROGRAM_UART, "program uart " + readUartbox().ToString("X2"), 5);
        }

        private bool SET_radioKeyErased()
        {
            statuslabel.Text = "Erasing encryption key...";
            return SendCommand(SerialCommand.RADIO_KEY, "radio key e", 8);
        }

        private bool SET_radioCorpId()
        {
            statuslabel.Text = "Setting corporate ID...";
            // The corporate ID is read from tbCryptoKey, the same box that SET_radioKey sends as
            // the key.
            return SendCommand(SerialCommand.RADIO_CORPID, "radio corpid " + tbCryptoKey.Text, 16);
        }

        private bool SET_radioKey()
        {
            statuslabel.Text = "Setting encryption key...";
            // The prefix "w" (hide checked) or "r" is joined to the key text with no space.
            // Example: hidden key ABC gives "radio key wABC".
            return SendCommand(SerialCommand.RADIO_KEY, "radio key " + (cbCryptoHide.Checked ? "w" : "r") + tbCryptoKey.Text, 8);
        }

        private bool SET_checkinInterval()
        {
            statuslabel.Text = "Setting checkin interval...";
            return SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin " + readCheckinbox().ToString(), 4);
        }

        private bool SET_nodeName()
        {
            bool success = false;
            // Empty or whitespace-only names send "program devname" followed by two spaces. Any
            // other name is sent as typed, untrimmed.
            if ("" == nodenamebox.Text.Trim())
            {
                statuslabel.Text = "Clearing node name...";
                success = SendCommand(SerialCommand.DEVNAME, "program devname  ", 5);
            }
            else
            {
                statuslabel.Text = "Setting node name...";
                success = SendCommand(SerialCommand.DEVNAME, "program devname " + nodenamebox.Text, 5);
            }
            return success;
        }

        private bool SET_modbusId()
        {
            statuslabel.Text = "Setting Modbus ID...";
            // The ID text goes out verbatim; nothing here checks that it is a number.
            return SendCommand(SerialCommand.PROGRAM_ID, "program id " + modbusidbox.Text, 5);
        }

        /// <summary>
        /// Converts the list position into the device's mode number. When the pump is variable
        /// speed, TIMED is missing from the list, so positions above 1 are one lower than the mode
        /// number and are shifted back up. Example: with the four-item list, index 2 sends "cic 0
        /// mode 3". Indexes 0, 1 and -1 pass through unchanged. FILL_modeSettings applies the
        /// reverse shift.
        /// </summary>
        public bool SET_controllerMode()
        {
            statuslabel.Text = "Setting controller mode...";
            int selected_index = mode_o.SelectedIndex;
            if (cic_data.bVariableSpeedPump && (1 < selected_index))
            {
                selected_index++;
            }
            return SendCommand(SerialCommand.CIC_MODE, "cic 0 mode " + selected_index.ToString(), 5);
        }

        public bool SET_contractHour()
        {
            bool success = false;
            DateTime val;
            if (DateTime.TryParse(contractHour_o.Value.ToString(), out val))
            {
                statuslabel.Text = "Setting contract hour...";
                // Hour and minute are written without zero padding: 7:05 is sent as "7:5".
                success = SendCommand(SerialCommand.CIC_CONTRHR, "cic 0 contrhr " + val.Hour.ToString() + ":" + val.Minute.ToString(), 5);
            }

            // Stays false without sending anything when the picker value cannot be parsed.
            return success;
        }

        /// <summary>
        /// Converts seconds to tenths: 2.5 becomes "cic 0 pot 25". Unparseable or negative text
        /// returns false without sending. Convert.ToUInt16 rounds to the nearest integer and throws
        /// OverflowException above 6553.5; READ_modeSettings limits the field to 180.
        /// </summary>
        private bool SET_pumpOnTime()
        {
            bool success = false;
            float val = 0;

            if (float.TryParse(POT_o.Text, out val) && (val >= 0))
            {
                success = SendCommand(SerialCommand.CIC_POT, "cic 0 pot " + Convert.ToUInt16(val * 10).ToString(), 5);
            }

            return success;
        }

        /// <summary>
        /// Same tenths conversion and rejection rules as SET_pumpOnTime, applied to the pump-on
        /// interval field.
        /// </summary>
        private bool SET_pumpInterval()
        {
            bool success = false;
            float val = 0;

            if (float.TryParse(POI_o.Text, out val) && (val >= 0))
            {
                success = SendCommand(SerialCommand.CIC_POI, "cic 0 poi " + Convert.ToUInt16(val * 10).ToString(), 5);
            }

            return success;
        }

        /// <summary>
        /// The qpv, tb and autovol setters send the raw control value and leave statuslabel
        /// unchanged. The timebase is sent as its selected index, so -1 goes out when nothing is
        /// selected.
        /// </summary>
        private bool SET_qtsPerUnitVol()
        {
            return SendCommand(SerialCommand.CIC_QPV, "cic 0 qpv " + tbQtsPerUnitVolume.Text, 5);
        }

        private bool SET_timebase()
        {
            return SendCommand(SerialCommand.CIC_TB, "cic 0 tb " + timebase_o.SelectedIndex.ToString(), 5);
        }

        private bool SET_dosingAmount()
        {
            return SendCommand(SerialCommand.CIC_AUTOVOL, "cic 0 autovol " + tbDosingAmount.Text, 5);
        }

        /// <summary>
        /// Sends, in order: day of week (Sunday is 0 in DayOfWeek), month, day, two-digit year,
        /// hour, minute and second. Every field is unpadded and separated by a single space.
        /// </summary>
        private bool SET_clock(DateTime now)
        {
            int day_of_week = (int)now.DayOfWeek;

            bool success = SendCommand(SerialCommand.CLOCK, "clock set "
                + day_of_week.ToString() + " "
                + now.Month.ToString() + " "
                + now.Day.ToString() + " "
                + now.ToString("yy") + " "
                + now.Hour.ToString() + " "
                + now.Minute.ToString() + " "
                + now.Second.ToString(), 5);

            // After a failure, the status shows the abort message only when curCommand is ABORT.
            // Any other failure leaves the label as it was.
            if (!success && (curCommand == SerialCommand.ABORT))
                statuslabel.Text = "Process was aborted";
            return success;
        }
        #endregion

        #region FILL functions

        /// <summary>
        /// numChangedSettings counts the controls currently shown yellow, meaning edited but not
        /// applied. Only a change into yellow or out of yellow moves the counter, so marking an
        /// already-yellow control again does not count twice. The Apply button turns yellow with
        /// the first change, returns to ControlLight when the count reaches zero, and is enabled
        /// only while it is yellow. The FILL_ methods pass a normal colour to clear the mark after
        /// loading device values.
        /// </summary>
        private void setBackColor(Control control, System.Drawing.Color newColor)
        {
            //If we're changing the color and it's not already yellow
            if ((System.Drawing.Color.Yellow != control.BackColor) && (System.Drawing.Color.Yellow == newColor))
            {
                control.BackColor = System.Drawing.Color.Yellow;
                btnApplyAllSettings.BackColor = System.Drawing.Color.Yellow;
                this.numChangedSettings++;
            }
            //If we're setting it back to the original color and it is yellow, reduce the counter.
            else if ((System.Drawing.Color.Yellow == control.BackColor) && (System.Drawing.Color.Yellow != newColor))
            {
                control.BackColor = newColor;
                this.numChangedSettings--;
                if (this.numChangedSettings == 0)
                    btnApplyAllSettings.BackColor = System.Drawing.SystemColors.ControlLight;
            }
            //Just in case we're changing it to a third color (?)
            else
            {
                // Neither a change into nor out of yellow: the colour is set but the counter and
                // the Apply button's colour stay the same.
                control.BackColor = newColor;
            }
            btnApplyAllSettings.Enabled = ((Color.Yellow == btnApplyAllSettings.BackColor) ? true : false);
        }

        #region Radio settings
        private void FILL_radioRange()
        {
            // unknown_uint marks a value that has not been received. In that case the control and
            // its highlight are left as they are.
            if (unknown_uint != currentRadioRangeIdx)
            {
                radiorangebox.SelectedIndex = (int)currentRadioRangeIdx;
                setBackColor(radiorangebox, System.Drawing.SystemColors.Window);
            }
        }

        private void FILL_radioNetwork()
        {
            if (unknown_uint != currentNetworkIndex)
            {
                cbRadioNetwork.SelectedIndex = (int)currentNetworkIndex;
                setBackColor(cbRadioNetwork, System.Drawing.SystemColors.Window);
            }
        }

        private void FILL_radioGroup()
        {
            if (unknown_uint != currentRadioGroup)
            {
                // A group within the item count is shown as text. A larger value is shown only if
                // the combo is editable (DropDown style); otherwise the text stays the same but
                // the highlight is still cleared.
                if (currentRadioGroup >= 0 && (cbRadioGroup.Items.Count > currentRadioGroup))
                    cbRadioGroup.Text = currentRadioGroup.ToString();
                else if (System.Windows.Forms.ComboBoxStyle.DropDown == cbRadioGroup.DropDownStyle)
                    cbRadioGroup.Text = currentRadioGroup.ToString();
                setBackColor(cbRadioGroup, System.Drawing.SystemColors.Window);
            }
        }

        /// <summary>
        /// Device value 0 unchecks cbCryptoOn and 1 checks it; any other known value leaves the box
        /// alone. updateCryptoSettings is called directly only when the checkbox state did not
        /// change.
        /// </summary>
        private void FILL_encryptionSettings()
        {
            if (unknown_uint != currentCryptoOn)
            {
                bool needCryptoSettingsUpdate = false;
                if (0 == currentCryptoOn)
                {
                    if (cbCryptoOn.Checked)
                    {
                        cbCryptoOn.Checked = false;
                        needCryptoSettingsUpdate = true;
                    }
                }
                else if (1 == currentCryptoOn)
                {
                    if (!cbCryptoOn.Checked)
                    {
                        cbCryptoOn.Checked = true;
                        needCryptoSettingsUpdate = true;
                    }
                }

                if (!needCryptoSettingsUpdate)
                {
                    updateCryptoSettings();
                }

                // The key is masked only when hiding is requested and the box does not hold the
                // literal "<not shown>" text, so that text stays readable.
                tbCryptoKey.UseSystemPasswordChar = ((cbCryptoHide.Checked) && ("<not shown>" != tbCryptoKey.Text));

                setBackColor(cbCryptoOn, System.Drawing.SystemColors.Control);
                setBackColor(tbCryptoKey, System.Drawing.SystemColors.Window);
            }
        }

        /// <summary>
        /// Resets every cached radio value to its unknown sentinel so that later FILL_ calls skip
        /// the radio controls until new values are stored. The hide flag has no sentinel and falls
        /// back to false.
        /// </summary>
        private void CLEAR_radioSettings()
        {
            currentRadioRangeIdx = unknown_uint;
            currentNetworkIndex  = unknown_uint;
            currentRadioGroup    = unknown_uint;
            currentCryptoOn      = unknown_uint;
            currentCryptoHide    = false;
            currentCryptoKey     = unknown_string;
            currentCorpID        = unknown_uint;
            passphrase           = unknown_string;
        }

        private void FILL_radioSettings()
        {
            FILL_radioRange();
            FILL_radioNetwork();
            FILL_radioGroup();
            FILL_encryptionSettings();
        }
        #endregion

        #region Device Settings
        private void FILL_clock()
        {
            // Runs without any sentinel check, so the picker always takes cic_data.curTime.
            clockselect.Value = cic_data.curTime;
            setBackColor(clockselect, System.Drawing.SystemColors.Window);
        }

        /// <summary>
        /// The dropdown order is not numeric. Positions 0 to 6 hold 60 to 3600 seconds, and 5 and
        /// 15 come last at 7 and 8. Any other value, e.g. 300, clears the selection to -1.
        /// </summary>
        private void FILL_checkinbox()
        {
            if (unknown_uint != checkinIntSeconds)
            {
                switch (checkinIntSeconds)
                {
                    case   5: checkinbox.SelectedIndex = 7; break;
                    case  15: checkinbox.SelectedIndex = 8; break;

                    case  60: checkinbox.SelectedIndex = 0; break;
                    case 120: checkinbox.SelectedIndex = 1; break;
                    case 270: checkinbox.SelectedIndex = 2; break;
                    case 600: checkinbox.SelectedIndex = 3; break;
                    case 900: checkinbox.SelectedIndex = 4; break;
                    case 1800: checkinbox.SelectedIndex = 5; break;
                    case 3600: checkinbox.SelectedIndex = 6; break;

                    default: checkinbox.SelectedIndex = -1; break;
                }
                setBackColor(checkinbox, System.Drawing.SystemColors.Window);
            }
        }

        private void FILL_nodename()
        {
            if (unknown_string != nodeName)
            {
                nodenamebox.Text = nodeName;
                setBackColor(nodenamebox, System.Drawing.SystemColors.Window);
            }
        }

        private void FILL_modbusId()
        {
            // 0xFF marks an unknown Modbus ID, and the box is left untouched in that case.
            if (0xFF != modbusId)
            {
                modbusidbox.Text = modbusId.ToString();
                setBackColor(modbusidbox, System.Drawing.SystemColors.Window);
            }
        }

        private void FILL_deviceSettings()
        {
            FILL_checkinbox();
            FILL_nodename();
            FILL_modbusId();
        }

        /// <summary>
        /// An unlisted factor selects index 3, the same entry as factor 8, rather than clearing the
        /// selection as FILL_checkinbox does.
        /// </summary>
        private void FILL_baudbox()
        {
            if (0xFF != baudRateFactor)
            {
                switch (baudRateFactor)
                {
                    case  1: baudbox.SelectedIndex = 0; break;
                    case  2: baudbox.SelectedIndex = 1; break;
                    case  4: baudbox.SelectedIndex = 2; break;
                    case  8: baudbox.SelectedIndex = 3; break;
                    case 16: baudbox.SelectedIndex = 4; break;
                    case 32: baudbox.SelectedIndex = 5; break;
                    case 48: baudbox.SelectedIndex = 6; break;
                    default: baudbox.SelectedIndex = 3; break;
                }
                setBackColor(baudbox, System.Drawing.SystemColors.Window);
            }
        }

        private void FILL_uartbox()
        {
            if (0xFF != uartMode)
            {
                switch (uartMode)
                {
                    case   0: uartbox.SelectedIndex = 0; break;
                    case 192: uartbox.SelectedIndex = 1; break;
                    case 128: uartbox.SelectedIndex = 2; break;
                    case   8: uartbox.SelectedIndex = 3; break;
                    case 200: uartbox.SelectedIndex = 4; break;
                    case 136: uartbox.SelectedIndex = 5; break;
                    // Unlisted UART modes fall back to index 0, the entry for mode 0.
                    default:  uartbox.SelectedIndex = 0; break;
                }
                setBackColor(uartbox, System.Drawing.SystemColors.Window);
            }
        }
        #endregion

        /// <summary>
        /// A mode at or past CIC_OP_MODE_MAX is overwritten in cic_data itself with DISABLED before
        /// display. For a variable-speed pump, modes above 1 move down one position because TIMED
        /// is missing from the list; for example, mode 3 shows at index 2.
        /// </summary>
        private void FILL_modeSettings()
        {
            if (Chem_Inj_Data_V3.CIC_OP_MODE.CIC_OP_MODE_MAX <= cic_data.mode)
                cic_data.mode = Chem_Inj_Data_V3.CIC_OP_MODE.DISABLED;
            int mode_index = (int)cic_data.mode;
            if (cic_data.bVariableSpeedPump && (1 < mode_index))
            {
                mode_index--;
            }

            //Standard Controller Operation modes
            mode_o.SelectedIndex = mode_index;
            setBackColor(mode_o, System.Drawing.SystemColors.Window);

            //Contract Hour
            contractHour_o.Value = new DateTime(2014, 1, 1, cic_data.contractHour, cic_data.contractMinute,0);
            setBackColor(contractHour_o, System.Drawing.SystemColors.Window);

            //Pump On Time
            POT_o.Text = ((float)cic_data.POT / 10).ToString();
            setBackColor(POT_o, System.Drawing.SystemColors.Window);

            //Pump On Interval
            POI_o.Text = ((float)cic_data.POI / 10).ToString();
            setBackColor(POI_o, System.Drawing.SystemColors.Window);

            //Estimated flowrate
            if ((0 != cic_data.POT) && (0 != cic_data.POI) && (0.0f != cic_data.pumpConstant))
            {
                float flow_rate = ((float)cic_data.POT / (float)cic_data.POI);
                if (bDeviceIsManualCal && bPumpConstInQPD)
                {
                    timedestimate.Text = ((flow_rate * (cic_data.pumpConstant))).ToString("0.0");
                }
                else
                {
                    timedestimate.Text = ((flow_rate * 24.0f * (cic_data.pumpConstant))).ToString("0.0");
                }
            }
            else
            {
                timedestimate.Text = "";
            }

            //Quarts per unit volume
            tbQtsPerUnitVolume.Text = cic_data.quartsPerUnitVolume.ToString("0.00000");
            setBackColor(tbQtsPerUnitVolume, SystemColors.Window);

            //Timebase
            if (cic_data.Timebase < timebase_o.Items.Count)
                timebase_o.SelectedIndex = cic_data.Timebase;
            else
                timebase_o.SelectedIndex = -1;
            setBackColor(timebase_o, SystemColors.Window);
            // Timebase 0 scales by 1440, timebase 1 by 24, and any other value by 1. Example: qpv
            // 0.01, timebase 1 and MasterVolume 50 give 0.01 × 24 × 50 = "12.0". A zero qpv blanks
            // the estimate.
            if (0.0f != cic_data.quartsPerUnitVolume)
            {
                float time_scale = 1.0f;
                switch (cic_data.Timebase)
                {
                    case 0: time_scale = 24.0f * 60.0f; break;
                    case 1: time_scale = 24.0f; break;
                    default: break;
                }
                float flow_rate = cic_data.quartsPerUnitVolume * time_scale * cic_data.MasterVolume;

                autotrackestimate.Text = flow_rate.ToString("0.0");
            }
            else
            {
                autotrackestimate.Text = "";
            }

            //Dosing amount
            tbDosingAmount.Text = cic_data.dosingAmount.ToString();
            setBackColor(tbDosingAmount, SystemColors.Window);


            //Indicate which mode is currently selected
            switch (cic_data.mode)
            {
                case Chem_Inj_Data_V3.CIC_OP_MODE.DISABLED:
                    gbManual.Font = new System.Drawing.Font(gbManual.Font, System.Drawing.FontStyle.Regular);
                    gbTimed.Font = new System.Drawing.Font(gbTimed.Font, System.Drawing.FontStyle.Regular);
                    gbAutoVolume.Font = new System.Drawing.Font(gbAutoVolume.Font, System.Drawing.FontStyle.Regular);
                    gbAutoTracking.Font = new System.Drawing.Font(gbAutoTracking.Font, System.Drawing.FontStyle.Regular);
                    break;
                case Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL:
                    gbManual.Font = new System.Drawing.Font(gbManual.Font, System.Drawing.FontStyle.Bold);
                    gbTimed.Font = new System.Drawing.Font(gbTimed.Font, System.Drawing.FontStyle.Regular);
                    gbAutoVolume.Font = new System.Drawing.Font(gbAutoVolume.Font, System.Drawing.FontStyle.Regular);
                    gbAutoTracking.Font = new System.Drawing.Font(gbAutoTracking.Font, System.Drawing.FontStyle.Regular);
                    break;
                case Chem_Inj_Data_V3.CIC_OP_MODE.TIMED:
                    gbManual.Font = new System.Drawing.Font(gbManual.Font, System.Drawing.FontStyle.Regular);
                    gbTimed.Font = new System.Drawing.Font(gbTimed.Font, System.Drawing.FontStyle.Bold);
                    gbAutoVolume.Font = new System.Drawing.Font(gbAutoVolume.Font, System.Drawing.FontStyle.Regular);
                    gbAutoTracking.Font = new System.Drawing.Font(gbAutoTracking.Font, System.Drawing.FontStyle.Regular);
                    break;
                case Chem_Inj_Data_V3.CIC_OP_MODE.AUTO_TRACK:
                    gbManual.Font = new System.Drawing.Font(gbManual.Font, System.Drawing.FontStyle.Regular);
                    gbTimed.Font = new System.Drawing.Font(gbTimed.Font, System.Drawing.FontStyle.Regular);
                    gbAutoVolume.Font = new System.Drawing.Font(gbAutoVolume.Font, System.Drawing.FontStyle.Regular);
                    gbAutoTracking.Font = new System.Drawing.Font(gbAutoTracking.Font, System.Drawing.FontStyle.Bold);
                    break;
                case Chem_Inj_Data_V3.CIC_OP_MODE.AUTO_VOL:
                    gbManual.Font = new System.Drawing.Font(gbManual.Font, System.Drawing.FontStyle.Regular);
                    gbTimed.Font = new System.Drawing.Font(gbTimed.Font, System.Drawing.FontStyle.Regular);
                    gbAutoVolume.Font = new System.Drawing.Font(gbAutoVolume.Font, System.Drawing.FontStyle.Bold);
                    gbAutoTracking.Font = new System.Drawing.Font(gbAutoTracking.Font, System.Drawing.FontStyle.Regular);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Manually calibrated devices show pumpConstantAtCalibration in place of pumpConstant. A
        /// zero value is treated as uncalibrated: the warning is shown, the constant and its label
        /// are hidden, and the calibration time (plus the voltage on manual units) is blanked.
        /// </summary>
        private void FILL_calibrationData()
        {
            //Same status info is displayed regardless of Calibration to Controller or to Device
            float estimatedFlowRate = cic_data.pumpConstant;
            if (bDeviceIsManualCal)
            {
                //In device-side manual calibration, it doesn't make sense to display as calibrated flow rate per day.
                estimatedFlowRate = cic_data.pumpConstantAtCalibration;
            }
            PUMPCONST_o.Text = estimatedFlowRate.ToString("0.000000");
            if (0.0f == estimatedFlowRate)
            {
                lblPumpNotCalWarning.Visible = true;
                PUMPCONST_o.Visible = false;
                lblPumpConstant.Visible = false;
                LASTCALTIME_o.Text = "";

                //This section is specific to the manual calibration units.
                if (bDeviceIsManualCal)
                {
                    tbCalVoltage.Text = "";
                }
            }
            else
            {
                lblPumpNotCalWarning.Visible = false;
                PUMPCONST_o.Visible = true;
                lblPumpConstant.Visible = true;
                DateTime timeTarget = new DateTime(2014, 1, 1, 0, 0, 0);
                // A calibration time equal to midnight of the fixed date built above is shown as
                // "Unknown" instead of being printed.
                if (cic_data.lastCalTime != timeTarget)
                {
                    LASTCALTIME_o.Text = cic_data.lastCalTime.ToString();
                }
                else
                {
                    LASTCALTIME_o.Text = "Unknown";
                }
                
                //This section is specific to the manual calibration units.
                if (bDeviceIsManualCal)
                {
                    // A voltage of 0 mV is shown as "Unknown".
                    if (0 != cic_data.voltageAtCalibration_mV)
                        tbCalVoltage.Text = cic_data.voltageAtCalibration_mV.ToString();
                    else
                        tbCalVoltage.Text = "Unknown";
                }
            }
        }
        #endregion

        /// <summary>
        /// Refreshes pump, rate, valve and calibration status. FILL_calStatus runs last, so its
        /// enabling of the buttons has the final word.
        /// </summary>
        private void FILL_relayStatus()
        {
            FILL_pumpStatus();
            FILL_pumpRateSetpoint();
            FILL_valveStatus();
            FILL_calStatus();
        }

        private void FILL_pumpStatus()
        {
            pumpStatus.Text = cic_data.pumpOn ? "ON" : "OFF";
            pumpStatus.ForeColor = pumpStatus.Text == "ON" ? Color.Green : Color.Black;
        }

        private void FILL_pumpRateSetpoint()
        {
            // MANUAL mode shows the commanded setpoint pumpRate; every other mode shows the
            // measured actualPumpRate.
            if (Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL == cic_data.mode)
            {
                tbPumpRate.Text = cic_data.pumpRate.ToString();
            }
            else
            {
                tbPumpRate.Text = cic_data.actualPumpRate.ToString();
            }
        }

        /// <summary>
        /// Does nothing unless variable-speed pumps are supported. The mode list is changed only
        /// from five items to four (TIMED removed) or from four to five (TIMED put back at index
        /// 2), so repeated calls are idempotent. SET_controllerMode and FILL_modeSettings rely on
        /// this shape for their index shifts. The register list needs at least 13 rows with three
        /// subitems each. Every reading is reset to "Unknown" because the rows have been
        /// relabelled.
        /// </summary>
        public void applyPumpTypeChange()
        {
            if (bVariableSpeedPumpSupported)
            {
                cic_data.bVariableSpeedPump = ((Chem_Inj_Data_V3.CIC_PUMP_TYPE.VAR_SPEED_PUMP == cic_data.pumpType) ? true: false);
                if (cic_data.bVariableSpeedPump && (mode_o.Items.Count == 5))
                {
                    mode_o.Items.Remove("TIMED");
                }
                else if (!cic_data.bVariableSpeedPump && (mode_o.Items.Count == 4))
                {
                    mode_o.Items.Insert(2, "TIMED");
                }
                gbTimed.Enabled = !cic_data.bVariableSpeedPump;
                lblPumpRate.Enabled = cic_data.bVariableSpeedPump;
                tbPumpRate.Enabled = cic_data.bVariableSpeedPump;
                if (Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL == cic_data.mode)
                {
                    // The rate buttons work only in MANUAL mode, with no calibration running, on a
                    // variable-speed pump.
                    btnPumpRateGet.Enabled = !cic_data.calActive && cic_data.bVariableSpeedPump;
                    btnPumpRateSet.Enabled = !cic_data.calActive && cic_data.bVariableSpeedPump;
                }
                else
                {
                    btnPumpRateGet.Enabled = false;
                    btnPumpRateSet.Enabled = false;
                }

                if (cic_data.bVariableSpeedPump)
                {
                    lvRegisterList.Items[1].SubItems[1].Text = "Cal Time Limit (min)";
                    lvRegisterList.Items[2].SubItems[1].Text = "Manual Mode Setpoint (%)";
                    lvRegisterList.Items[6].SubItems[1].Text = "Pump Slope * 1000 (qt/day/V)";
                    lvRegisterList.Items[7].SubItems[1].Text = "Pump Rate Reading (%)";
                    lvRegisterList.Items[10].SubItems[1].Text = "Average Pump Current (mA)";
                    lvRegisterList.Items[11].SubItems[1].Text = "UNUSED";
                    lvRegisterList.Items[12].SubItems[1].Text = "Calibrated Flow Rate (qt/day)";
                }
                else
                {
                    lvRegisterList.Items[1].SubItems[1].Text = "SET Pump On Time (sec * 10)";
                    lvRegisterList.Items[2].SubItems[1].Text = "SET Pump On Interval (sec * 10)";
                    lvRegisterList.Items[6].SubItems[1].Text = "Pump On Time * 10 (sec)";
                    lvRegisterList.Items[7].SubItems[1].Text = "Pump On Interval * 10 (sec)";
                    lvRegisterList.Items[10].SubItems[1].Text = "Pump On Current (mA)";
                    lvRegisterList.Items[11].SubItems[1].Text = "Calc. Avg Pump Current (mA)";
                    lvRegisterList.Items[12].SubItems[1].Text = "Pump Constant (qt/hr)";
                }

                for (int i = 0; i < lvRegisterList.Items.Count; i++)
                {
                    lvRegisterList.Items[i].SubItems[2].Text = "Unknown";
                }

                if (cic_data.bVariableSpeedPump)
                {
                    lblPumpConstant.Text = "Calibrated Flow Rate (qt/day)";
                }
                else
                {
                    lblPumpConstant.Text = "Pump Constant (qt/hr)";
                }

                // The shown constant is reset because its meaning changes with the pump type;
                // FILL_calibrationData writes it again.
                PUMPCONST_o.Text = "Unknown";

                settings.chkbxVariableSpeedPump.Checked = cic_data.bVariableSpeedPump;
            }
        }

        private void FILL_valveStatus()
        {
            valveStatus.Text = cic_data.valveClosed ? "CLOSED" : "OPEN";
            valveStatus.ForeColor = valveStatus.Text == "CLOSED" ? Color.Green : Color.Black;
        }

        /// <summary>
        /// Sets enabled states along three paths. Local configuration keys everything on calActive
        /// and MANUAL mode. Remote configuration with over-the-air forced calibration does the
        /// same, swaps the force and stop controls, and keeps refresh enabled while calibrating.
        /// Remote configuration without that support disables every pump and valve control and
        /// leaves only stop calibration enabled.
        /// </summary>
        private void FILL_calStatus()
        {
            gbManual.Enabled = true;
            gbCalibration.Enabled = true;
            pumpCalStatus.Text = cic_data.calActive ? "ACTIVE" : "IDLE";
            // Each status colour is derived from the text just written: green for ACTIVE,
            // OPEN-or-CLOSED valve as CLOSED, and pump ON, black otherwise.
            pumpCalStatus.ForeColor = pumpCalStatus.Text == "ACTIVE" ? Color.Green : Color.Black;

            if (bRemoteConfig)
            {
                if (bForceCalActiveOTASupported)
                {
                    lblForceCal.Visible = cic_data.calActive;
                    stopCalibration.Enabled = cic_data.calActive;

                    forceCal.Visible = !cic_data.calActive;
                    forceCal.Enabled = !cic_data.calActive;

                    if (cic_data.calActive)
                    {
                        btnRefreshInfo.Enabled = true;
                        btnPumpOff.Enabled = btnPumpOn.Enabled = false;
                        btnPumpRateGet.Enabled = btnPumpRateSet.Enabled = false;
                        valveOpen.Enabled = valveClose.Enabled = false;
                    }
                    else
                    {
                        if (cic_data.mode == Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL)
                        {
                            btnPumpOff.Enabled = btnPumpOn.Enabled = true;
                            // Even when not calibrating, the rate buttons also need a
                            // variable-speed pump and support for that pump type.
                            btnPumpRateGet.Enabled = btnPumpRateSet.Enabled = (cic_data.bVariableSpeedPump && bVariableSpeedPumpSupported);
                            valveOpen.Enabled = valveClose.Enabled = true;
                        }
                        else
                        {
                            btnPumpOff.Enabled = btnPumpOn.Enabled = false;
                            btnPumpRateGet.Enabled = btnPumpRateSet.Enabled = false;
                            valveOpen.Enabled = valveClose.Enabled = false;
                        }
                    }
                }
                else
                {
                    pumpStatus.Enabled = btnPumpOff.Enabled = btnPumpOn.Enabled = false;
                    btnPumpRateGet.Enabled = btnPumpRateSet.Enabled = false;
                    valveStatus.Enabled = valveOpen.Enabled = valveClose.Enabled = false;
                    stopCalibration.Enabled = true;
                }
            }
            else
            {
                stopCalibration.Enabled = cic_data.calActive;
                forceCal.Enabled = !cic_data.calActive;

                if (cic_data.mode == Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL)
                {
                    btnPumpOff.Enabled = btnPumpOn.Enabled = !cic_data.calActive;
                    btnPumpRateGet.Enabled = btnPumpRateSet.Enabled = (!cic_data.calActive && cic_data.bVariableSpeedPump && bVariableSpeedPumpSupported);
                    valveOpen.Enabled = valveClose.Enabled = !cic_data.calActive;
                }
                else
                {
                    btnPumpOff.Enabled  = btnPumpOn.Enabled = false;
                    btnPumpRateGet.Enabled = btnPumpRateSet.Enabled = false;
                    valveOpen.Enabled = valveClose.Enabled = false;

                }
            }
        }
    }
}
