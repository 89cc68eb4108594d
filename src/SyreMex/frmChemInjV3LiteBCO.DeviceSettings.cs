/*
 * Validates, requests, sends and displays the settings of a chemical injection controller and its
 * optional radio through the form's serial command path. READ_ methods check the form's input
 * controls and return a newline-separated list of bad fields, where an empty string means
 * everything passed. GET_ and SET_ methods each update the status label and issue one text command
 * through SendCommand, returning its success flag. FILL_ methods copy cached device values (the
 * current* fields, nodeName, modbusId, cic_data and others) into the controls, skipping values
 * still holding their unknown sentinel. Each FILL_ ends by calling setBackColor, which also tracks
 * how many controls are marked yellow as changed and enables the apply-all button while any
 * remain.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmChemInjV3LiteBCO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        #region Read Methods
        /// <summary>
        /// Checks radio group, key and corporate ID entries, and only when the radio is configured
        /// locally (bRemoteConfig false) and a radio was detected; otherwise it returns an empty
        /// string and nothing is checked.
        /// </summary>
        public string READ_radioSettings()
        {
            string settingsValidation = "";
            if (!bRemoteConfig && radio_detected)
            {
                //Validate radio settings;
                UInt16 tmpRadioGroup;
                // A group that fails to parse as UInt16 adds only the bare field name; a parsed
                // value above 8189 adds the range message instead, so each field reports at most
                // one line.
                if (!UInt16.TryParse(cbRadioGroup.Text, out tmpRadioGroup)) { settingsValidation += "-Radio Group\n"; }
                else if (tmpRadioGroup < 0 || 8189 < tmpRadioGroup) { settingsValidation += "-Radio Group: Groups are numbered 0 to 8189\n"; }

                // The same text box tbCryptoKey holds either a passphrase or a corporate ID
                // depending on cbCryptoOn, and SET_radioKey and SET_radioCorpId read it the same
                // way.
                if (cbCryptoOn.Checked)
                {
                    // Forbidden characters are checked before length, so a key such as "a b"
                    // reports only the character rule, not both.
                    if (tbCryptoKey.Text.Contains("<") || tbCryptoKey.Text.Contains(">") || tbCryptoKey.Text.Contains(" "))
                        settingsValidation += "-Encryption Key: May not contain angle brackets or spaces\n";
                    else
                        if (tbCryptoKey.Text.Length < 6 || 16 < tbCryptoKey.Text.Length) settingsValidation += "-Encryption Key: Must be between 6 and 16 characterss\n";
                }
                else
                {
                    UInt16 tmpCorpID;
                    // With encryption off the text must parse as an unsigned 16-bit number, so
                    // "-1" or "abc" add "-Corp ID" and "5000" adds the 0 to 4095 message.
                    if (!UInt16.TryParse(tbCryptoKey.Text, out tmpCorpID)) { settingsValidation += "-Corporate ID\n"; }
                    else if (4095 < tmpCorpID) { settingsValidation += "-Corp ID: Must be a number between 0 and 4095\n"; }
                }
            }
            return settingsValidation;
        }
        /// <summary>
        /// Validates the check-in interval, node name and Modbus ID and returns their error lines;
        /// all three checks run, so several lines can be returned together.
        /// </summary>
        public string READ_deviceSettings()
        {
            string settingsValidation = "";
            //Validate device settings
            if (checkinbox.Text == "") { settingsValidation += "-Checkin Interval\n"; }
            else if (readCheckinbox() < 5 || 7200 < readCheckinbox()) settingsValidation += "-Checkin Interval: Must be in the range (5sec - 7200sec)\n";
            // An empty node name passes here; SET_nodeName treats empty or all-space text as a
            // request to clear the name.
            if (nodenamebox.Text.Contains(" ") || 10 < nodenamebox.Text.Length) { settingsValidation += "-Node Name: Must be 1 - 10 characters and cannot include spaces\n"; }
            byte tmpModbusId = 0;
            // Parsing as byte rejects anything outside 0 to 255, so "300" gives the bare "-Modbus
            // ID" line, while 0 or a value above index_mask gives the range message.
            if (!byte.TryParse(modbusidbox.Text, out tmpModbusId)) { settingsValidation += "-Modbus ID\n"; }
            else if (tmpModbusId < 1 || index_mask < tmpModbusId) { settingsValidation += "-Modbus ID: Valid IDs are 1 to 240\n"; }
            return settingsValidation;
        }
        /// <summary>
        /// Collects error lines for the contract hour and for every mode's batch parameters,
        /// whatever mode is selected, so a bad value in an inactive mode still blocks the result.
        /// </summary>
        public string READ_modeSettings()
        {
            //Validate mode settings
            string settingsValidation = "";

            //Validate contract hour
            DateTime tmpContractHour;
            // The picker value is turned into text and parsed back; only a failed round trip
            // reports the bare "-Contract Hour" line.
            if (!DateTime.TryParse(dtpContractHour.Value.ToString(), out tmpContractHour))
            {
                settingsValidation += "-Contract Hour\n";
            }
            else
            {
                // Any exception from the hour and minute checks is swallowed, so such a failure
                // adds no line.
                try
                {
                    UInt16 hourOfDay = (UInt16)tmpContractHour.Hour;
                    UInt16 minuteOfDay = (UInt16)tmpContractHour.Minute;
                    if (23 < hourOfDay) { settingsValidation += "-Contract Hour: Must be less than 24.\n"; }
                    if (59 < minuteOfDay) { settingsValidation += "-Contract Hour: Must be less than 60.\n"; }
                }
                catch { }
            }
            //Validate bav bct
            string invalidFields;
            // bavBctIsValid supplies its own error text through invalidFields; it is appended only
            // when non-empty, while the BATT check below appends without that test, which adds
            // nothing for a null string.
            if (!bavBctIsValid(out invalidFields) && !string.IsNullOrEmpty(invalidFields)) settingsValidation += invalidFields;
            //Validate bav volume
            if (!bavVolumeIsValid()) if (MAX_VOL_QTS < tmpBavVol) { settingsValidation += "-BAV Qts Chemical / Batch: Must be a <= 4000.\n"; } else { settingsValidation += "-BAV Qts Chemical / Batch\n"; }
            //Validate batt bct
            if (!battBctIsValid(out invalidFields)) settingsValidation += invalidFields;
            //Validate batt ratio
            if (!battRatioIsValid()) if (MAX_BATT_RATIO < tmpBattRatio) { settingsValidation += "-BATT Chemical Ratio: Must be a <= 1.68.\n"; } else { settingsValidation += "-BATT Chemical Ratio\n"; }
            //Validate batv volume
            if (!batvMasterVolumeIsValid()) { settingsValidation += "-BATV Flow Units / Batch\n"; }
            // In these one-line nested ifs the else binds to the inner if, so an invalid volume
            // above MAX_VOL_QTS gets the range message and any other invalid volume gets the bare
            // field name; a valid volume adds nothing.
            if (!batvVolumeIsValid()) if (MAX_VOL_QTS < tmpBatvVol) { settingsValidation += "-BATV Qts Chemical / Batch: Must be a <= 4000.\n"; } else { settingsValidation += "-BATV Qts Chemical / Batch\n"; }
            //Validate bod volume
            if (!bodVolumeIsValid()) if (MAX_VOL_QTS < tmpBodVol) { settingsValidation += "-BOD Qts Chemical / Batch: Must be a <= 4000.\n"; } else { settingsValidation += "-BOD Qts Chemical / Batch\n"; }

            return settingsValidation;
        }
        #endregion Read Methods

        #region GET Methods
        //get all parameters
        bool GET_AllParameters()
        {
            // Starts true and is ANDed with each request's result, so it ends true only when every
            // command succeeded.
            bool aReturn = true;

            // Radio and encryption queries are sent only when a radio was detected; the device,
            // clock and controller queries are always sent.
            if (radio_detected)
            {
                // The compound &= always evaluates its right side, so every later request is still
                // sent after an earlier one fails.
                aReturn &= GET_settingsRadio();
                aReturn &= GET_settingsEncryption();
            }
            aReturn &= GET_checkinInterval();
            aReturn &= GET_modbusId();
            aReturn &= GET_nodeName();

            aReturn &= GET_clock();
            aReturn &= GET_settingsController();

            return aReturn;
        }

        bool GET_settingsRadio()
        {
            statuslabel.Text = "Getting radio settings...";
            // Each GET_ method only sends its query and reports whether SendCommand succeeded; the
            // reply is handled outside this file and later shown through the matching FILL_
            // method.
            return SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5);
        }
        bool GET_settingsEncryption()
        {
            statuslabel.Text = "Getting encryption key...";
            return SendCommand(SerialCommand.RADIO_KEY, "radio key", 8);
        }
        bool GET_checkinInterval()
        {
            statuslabel.Text = "Getting checkin interval...";
            return SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin", 5);
        }
        bool GET_nodeName()
        {
            statuslabel.Text = "Getting node name...";
            return SendCommand(SerialCommand.DEVNAME, "program devname", 5);
        }
        bool GET_modbusId()
        {
            statuslabel.Text = "Getting Modbus id...";
            // The Modbus ID is requested with the "program list" command rather than a dedicated
            // ID query.
            return SendCommand(SerialCommand.PROGRAM_LIST, "program list", 5);
        }
        bool GET_clock()
        {
            statuslabel.Text = "Getting clock...";
            return SendCommand(SerialCommand.CLOCK, "clock", 5);
        }
        /// <summary>
        /// When bUsingChildForm is true the status label is left alone and only the "cic 0 show"
        /// query is sent.
        /// </summary>
        public bool GET_settingsController(bool bUsingChildForm = false)
        {
            if (!bUsingChildForm)
            {
                statuslabel.Text = "Getting controller settings...";
            }
            return SendCommand(SerialCommand.CIC_SHOW, "cic 0 show", 5);
        }
        #endregion GET Methods

        #region SET Methods
        bool SET_radioRange()
        {
            // List index 1 sends -20 and every other index, including -1 for no selection, sends
            // 5; index 0 builds "radio power 5".
            int selectedRange = 5;
            if (1 == radiorangebox.SelectedIndex) { selectedRange = -20; }
            statuslabel.Text = "Setting radio range...";
            return SendCommand(SerialCommand.RADIO_POWER, "radio power " + selectedRange.ToString(), 10);
        }
        bool SET_radioNetwork()
        {
            statuslabel.Text = "Setting radio network...";
            // The list index is offset by 16 to form the network number, so index 2 sends "radio
            // network 18".
            return SendCommand(SerialCommand.RADIO_NETWORK, "radio network " + (cbRadioNetwork.SelectedIndex + 16).ToString(), 10);
        }
        bool SET_radioGroup()
        {
            statuslabel.Text = "Setting radio group...";
            // The group text is sent as typed, so READ_radioSettings should pass before this runs.
            return SendCommand(SerialCommand.RADIO_GROUP, "radio group " + cbRadioGroup.Text, 10);
        }
        public bool SET_baud()
        {
            statuslabel.Text = "Setting baud rate...";
            return SendCommand(SerialCommand.PROGRAM_BAUD, "program baud " + readBaudbox(), 5);
        }
        public bool SET_uart()
        {
            statuslabel.Text = "Setting uart mode...";
            // The UART value is sent as two uppercase hex digits, so 0xC8 becomes "program uart
            // C8" and 0x08 becomes "08"; these are the same byte values FILL_uartbox maps back to
            // list indexes.
            return SendCommand(SerialCommand.PROGRAM_UART, "program uart " + readUartbox().ToString("X2"), 5);
        }
        bool SET_radioKeyErased()
        {
            statuslabel.Text = "Erasing encryption key...";
            // Sends the fixed argument "e" to the key command with no key text.
            return SendCommand(SerialCommand.RADIO_KEY, "radio key e", 8);
        }
        bool SET_radioCorpId()
        {
            statuslabel.Text = "Setting corporate ID...";
            // The corporate ID comes from the shared tbCryptoKey box, the same text
            // READ_radioSettings checks against 0 to 4095 when encryption is off.
            return SendCommand(SerialCommand.RADIO_CORPID, "radio corpid " + tbCryptoKey.Text, 16);
        }
        bool SET_radioKey()
        {
            statuslabel.Text = "Setting encryption key...";
            // The key is prefixed with "w" when cbCryptoHide is checked and "r" otherwise, with no
            // separator, so a hidden key "abcdef" is sent as "radio key wabcdef".
            return SendCommand(SerialCommand.RADIO_KEY, "radio key " + (cbCryptoHide.Checked ? "w" : "r") + tbCryptoKey.Text, 8);
        }
        bool SET_checkinInterval()
        {
            statuslabel.Text = "Setting checkin interval...";
            // Sends the parsed interval from readCheckinbox rather than the raw combo text.
            return SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin " + readCheckinbox().ToString(), 4);
        }
        bool SET_nodeName()
        {
            bool aReturn = false;
            // Trim makes all-space text count as empty; the raw text, untrimmed, is sent
            // otherwise.
            if ("" == nodenamebox.Text.Trim())
            {
                statuslabel.Text = "Clearing node name...";
                // Sends the devname command followed only by spaces, with no name.
                aReturn = SendCommand(SerialCommand.DEVNAME, "program devname  ", 5);
            }
            else
            {
                statuslabel.Text = "Setting node name...";
                aReturn = SendCommand(SerialCommand.DEVNAME, "program devname " + nodenamebox.Text, 5);
            }
            return aReturn;
        }
        bool SET_modbusId()
        {
            statuslabel.Text = "Setting Modbus ID...";
            return SendCommand(SerialCommand.PROGRAM_ID, "program id " + modbusidbox.Text, 5);
        }
        public bool SET_controllerMode()
        {
            statuslabel.Text = "Setting controller mode...";
            int modeToSend;
            // Newer firmware numbers modes differently from the list order, so the selected index
            // is converted through getModeIntFromIndex; otherwise the index itself is the mode
            // number.
            if (bModeEnumChangeSupported)
            {
                modeToSend = getModeIntFromIndex(cbMode.SelectedIndex);
            }
            else
            {
                modeToSend = cbMode.SelectedIndex;
            }
            return SendCommand(SerialCommand.CIC_MODE, "cic 0 mode " + modeToSend, 5);
        }
        public bool SET_contractHour()
        {
            bool aReturn = false;
            DateTime contractHour;
            // The contract hour takes the same round trip through text as in READ_modeSettings; if
            // parsing fails nothing is sent and false is returned with the status label unchanged.
            if (DateTime.TryParse(dtpContractHour.Value.ToString(), out contractHour))
            {
                statuslabel.Text = "Setting contract hour...";
                // Hour and minute are sent unpadded, so 6:05 becomes "cic 0 contrhr 6:5".
                aReturn = SendCommand(SerialCommand.CIC_CONTRHR, "cic 0 contrhr " + contractHour.Hour + ":" + contractHour.Minute, 5);
            }
            return aReturn;
        }

        bool setBavCycleUnits()
        {
            statuslabel.Text = "Setting BAV Batch Cycle Time Units...";
            // The units are sent as the raw list index, so a list with no selection sends -1.
            return SendCommand(SerialCommand.CIC_BAV_BCT_UNITS, "cic 0 BAVBCTUNITS " + cbBavBctUnits.SelectedIndex, 5);
        }
        bool setBavCycleTime()
        {
            statuslabel.Text = "Setting BAV Batch Cycle Time...";
            float newBavBct;

            // Each float setter parses the box with the current culture but formats with the
            // invariant culture, so the device always receives a dot decimal point, for example
            // "1,5" typed under a comma locale is sent as 1.5.
            if (float.TryParse(tbBavBct.Text, out newBavBct))
            {
                return SendCommand(SerialCommand.CIC_BAV_BCT, "cic 0 BAVBCT " + newBavBct.ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
            }

            // A failed parse returns false without sending, leaving the status label showing the
            // setting it was about to send.
            return false;
        }
        bool setBavVolume()
        {
            statuslabel.Text = "Setting BAV Qts Chemical / Batch...";
            float newBavVol;

            if (float.TryParse(tbBavVolume.Text, out newBavVol))
            {
                return SendCommand(SerialCommand.CIC_BAV_VOLUME, "cic 0 BAVVOL " + newBavVol.ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
            }

            return false;
        }

        bool setBattCycleUnits()
        {
            statuslabel.Text = "Setting BATT Batch Cycle Time Units...";
            // As with the BAV units, the BATT units are sent as the list index.
            return SendCommand(SerialCommand.CIC_BATT_BCT_UNITS, "cic 0 BATTBCTUNITS " + cbBattBctUnits.SelectedIndex, 5);
        }
        bool setBattCycleTime()
        {
            statuslabel.Text = "Setting BATT Batch Cycle Time...";
            float newBattBct;

            if (float.TryParse(tbBattBct.Text, out newBattBct))
            {
                return SendCommand(SerialCommand.CIC_BATT_BCT, "cic 0 BATTBCT " + newBattBct.ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
            }

            return false;
        }
        bool setBattRatio()
        {
            statuslabel.Text = "Setting BATT Chemical Ratio...";
            float newBattRatio;

            if (float.TryParse(tbBattRatio.Text, out newBattRatio))
            {
                // Validation caps the ratio at MAX_BATT_RATIO in READ_modeSettings; this method
                // sends whatever parses.
                return SendCommand(SerialCommand.CIC_BATT_RATIO, "cic 0 BATTRATIO " + newBattRatio.ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
            }

            return false;
        }

        bool setBatvMasterVolume()
        {
            statuslabel.Text = "Setting BATV Flow Units / Batch...";
            float newBatvMasterVol;

            if (float.TryParse(tbBatvMasterVolume.Text, out newBatvMasterVol))
            {
                return SendCommand(SerialCommand.CIC_BATV_MASTER_VOLUME, "cic 0 BATVMASTERVOL " + newBatvMasterVol.ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
            }

            return false;
        }
        bool setBatvVolume()
        {
            statuslabel.Text = "Setting BATV Qts Chemical / Batch...";
            float newBatvVol;

            if (float.TryParse(tbBatvVolume.Text, out newBatvVol))
            {
                return SendCommand(SerialCommand.CIC_BATV_VOLUME, "cic 0 BATVVOL " + newBatvVol.ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
            }

            return false;
        }

        bool setBodVolume()
        {
            statuslabel.Text = "Setting BOD Qts Chemical / Batch...";
            float newBodVol;

            if (float.TryParse(tbBodVolume.Text, out newBodVol))
            {
                return SendCommand(SerialCommand.CIC_BOD_VOLUME, "cic 0 BODVOL " + newBodVol.ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
            }

            return false;
        }

        bool SET_clock(DateTime now)
        {
            int dayOfWeek = (int)now.DayOfWeek;
            // The fields are the weekday number with Sunday as 0, then month, day, two-digit year,
            // hour, minute and second, all unpadded except the year.
            bool b = SendCommand(SerialCommand.CLOCK, "clock set " + dayOfWeek.ToString() + " " + now.Month + " " + now.Day + " " + now.ToString("yy") + " " + now.Hour + " " + now.Minute + " " + now.Second, 5);
            // A failed send while curCommand is ABORT is reported as an abort; other failures
            // leave the status label unchanged here.
            if (b == false && curCommand == SerialCommand.ABORT)
            {
                statuslabel.Text = "Process was aborted";
            }
            return b;
        }
        #endregion SET Methods

        #region Helper Methods
        /// <summary>
        /// Yellow marks a control whose value differs from the device; numChangedSettings counts
        /// yellow controls, and the apply button is yellow and enabled exactly while that count is
        /// above zero through this method.
        /// </summary>
        private void setBackColor(Control control, Color newColor)
        {
            // Only a change into or out of yellow moves the counter, so repainting an already
            // yellow control yellow does not count it twice; two controls marked yellow give 2,
            // and clearing both brings it back to 0.
            if ((Color.Yellow != control.BackColor) && (Color.Yellow == newColor))
            {
                control.BackColor = Color.Yellow;
                btnApplyAllSettings.BackColor = Color.Yellow;
                numChangedSettings++;
            }
            else if ((Color.Yellow == control.BackColor) && (Color.Yellow != newColor))
            {
                control.BackColor = newColor;
                numChangedSettings--;
                // When the last yellow control is cleared the apply button returns to
                // ControlLight, which the line below then turns into a disabled button.
                if (0 == numChangedSettings)
                {
                    btnApplyAllSettings.BackColor = System.Drawing.SystemColors.ControlLight;
                }
            }
            else
            {
                control.BackColor = newColor;
            }
            // Button enablement follows its color, so anything else that paints the button yellow
            // also enables it.
            btnApplyAllSettings.Enabled = (System.Drawing.Color.Yellow == btnApplyAllSettings.BackColor) ? true : false;
        }

        void FILL_radioRange()
        {
            // unknown_uint marks a value not yet read from the device; the control and its color
            // stay as they are until a reply fills it.
            if (unknown_uint != currentRadioRangeIdx)
            {
                radiorangebox.SelectedIndex = (int)currentRadioRangeIdx;
                setBackColor(radiorangebox, System.Drawing.SystemColors.Window);
            }
        }
        void FILL_radioNetwork()
        {
            if (unknown_uint != currentNetworkIndex)
            {
                cbRadioNetwork.SelectedIndex = (int)currentNetworkIndex;
                setBackColor(cbRadioNetwork, System.Drawing.SystemColors.Window);
            }
        }
        void FILL_radioGroup()
        {
            if (unknown_uint != currentRadioGroup)
            {
                // Groups inside the list range are shown as text; larger groups are written only
                // when the combo box is editable (DropDown style), while the color is reset either
                // way.
                if ((currentRadioGroup >= 0) && (currentRadioGroup < cbRadioGroup.Items.Count))
                {
                    cbRadioGroup.Text = currentRadioGroup.ToString();
                }
                else
                {
                    if (System.Windows.Forms.ComboBoxStyle.DropDown == cbRadioGroup.DropDownStyle)
                    {
                        cbRadioGroup.Text = currentRadioGroup.ToString();
                    }
                }
                setBackColor(cbRadioGroup, System.Drawing.SystemColors.Window);
            }
        }
        /// <summary>
        /// Syncs the encryption checkbox and key box to the cached state: 0 means off, 1 means on,
        /// and any other known value leaves the checkbox as is.
        /// </summary>
        void FILL_encryptionSettings()
        {
            if (unknown_uint != currentCryptoOn)
            {
                bool bAlreadyUpdatedCryptoSettings = false;
                // update check box
                if (0 == currentCryptoOn)
                {
                    if (cbCryptoOn.Checked)
                    {
                        cbCryptoOn.Checked = false;
                        bAlreadyUpdatedCryptoSettings = true;
                    }
                }
                else if (1 == currentCryptoOn)
                {
                    if (!cbCryptoOn.Checked)
                    {
                        cbCryptoOn.Checked = true;
                        bAlreadyUpdatedCryptoSettings = true;
                    }
                }

                // updateCryptoSettings is called directly only when the checkbox was left
                // unchanged; when Checked was flipped above, the flag skips this call.
                if (!bAlreadyUpdatedCryptoSettings)
                {
                    updateCryptoSettings();
                }

                // The key is masked only when hiding is on and the box does not hold the "<not
                // shown>" placeholder, so the placeholder stays readable.
                tbCryptoKey.UseSystemPasswordChar = (cbCryptoHide.Checked && tbCryptoKey.Text != "<not shown>");
                setBackColor(cbCryptoOn, System.Drawing.SystemColors.Control);
                setBackColor(tbCryptoKey, System.Drawing.SystemColors.Window);
            }
        }
        /// <summary>
        /// Resets every cached radio value to its unknown sentinel, so the FILL_ radio methods
        /// leave the controls untouched until new replies arrive.
        /// </summary>
        void CLEAR_radioSettings()
        {
            currentRadioRangeIdx = unknown_uint;
            currentNetworkIndex = unknown_uint;
            currentRadioGroup = unknown_uint;
            currentCryptoOn = unknown_uint;
            currentCryptoHide = false;
            currentCryptoKey = unknown_string;
            currentCorpID = unknown_uint;
            passphrase = unknown_string;
        }
        /// <summary>
        /// Fills range, network, group and then encryption; each step skips itself when its value
        /// is still unknown.
        /// </summary>
        void FILL_radioSettings()
        {
            FILL_radioRange();
            FILL_radioNetwork();
            FILL_radioGroup();
            FILL_encryptionSettings();
        }
        void FILL_clock()
        {
            // Unlike the other fillers the clock has no unknown check and is always copied from
            // cic_data.
            clockselect.Value = cic_data.curTime;
            setBackColor(clockselect, System.Drawing.SystemColors.Window);
        }
        void FILL_checkinbox()
        {
            if (unknown_uint != checkinIntSeconds)
            {
                // The list order is 60, 120, 270, 600, 900, 1800, 3600 seconds, then 5 and 15, so
                // 5 maps to index 7 and 15 to index 8.
                switch (checkinIntSeconds)
                {
                    case 5:
                        checkinbox.SelectedIndex = 7;
                        break;
                    case 15:
                        checkinbox.SelectedIndex = 8;
                        break;
                    case 60:
                        checkinbox.SelectedIndex = 0;
                        break;
                    case 120:
                        checkinbox.SelectedIndex = 1;
                        break;
                    case 270:
                        checkinbox.SelectedIndex = 2;
                        break;
                    case 600:
                        checkinbox.SelectedIndex = 3;
                        break;
                    case 900:
                        checkinbox.SelectedIndex = 4;
                        break;
                    case 1800:
                        checkinbox.SelectedIndex = 5;
                        break;
                    case 3600:
                        checkinbox.SelectedIndex = 6;
                        break;
                    default:
                        // An interval not in the list clears the selection, leaving the combo box
                        // empty, which READ_deviceSettings then reports as a missing check-in
                        // interval.
                        checkinbox.SelectedIndex = -1;
                        break;
                }
                setBackColor(checkinbox, System.Drawing.SystemColors.Window);
            }
        }
        void FILL_nodename()
        {
            // unknown_string marks a name not yet read; an empty name from the device is still
            // shown.
            if (unknown_string != nodeName)
            {
                nodenamebox.Text = nodeName;
                setBackColor(nodenamebox, System.Drawing.SystemColors.Window);
            }
        }
        void FILL_modbusId()
        {
            // 255 is used as the not-yet-read value for the Modbus ID.
            if (255 != modbusId)
            {
                modbusidbox.Text = modbusId.ToString();
                setBackColor(modbusidbox, System.Drawing.SystemColors.Window);
            }
        }
        void FILL_deviceSettings()
        {
            FILL_checkinbox();
            FILL_nodename();
            FILL_modbusId();
        }
        void FILL_baudbox()
        {
            if (255 != baudRateFactor)
            {
                // Factors 1, 2, 4, 8, 16, 32 and 48 map to indexes 0 to 6 in order.
                switch (baudRateFactor)
                {
                    case 1:
                        baudbox.SelectedIndex = 0;
                        break;
                    case 2:
                        baudbox.SelectedIndex = 1;
                        break;
                    case 4:
                        baudbox.SelectedIndex = 2;
                        break;
                    // default shares the case 8 branch, so any unlisted factor selects index 3.
                    default:
                    case 8:
                        baudbox.SelectedIndex = 3;
                        break;
                    case 16:
                        baudbox.SelectedIndex = 4;
                        break;
                    case 32:
                        baudbox.SelectedIndex = 5;
                        break;
                    case 48:
                        baudbox.SelectedIndex = 6;
                        break;
                }
                setBackColor(baudbox, System.Drawing.SystemColors.Window);
            }
        }
        void FILL_uartbox()
        {
            if (255 != uartMode)
            {
                // Known UART bytes map to indexes 0 to 5 in the order 0x00, 0xC0, 0x80, 0x08,
                // 0xC8, 0x88; any other byte selects index 0.
                switch (uartMode)
                {
                    case 0x00:
                        uartbox.SelectedIndex = 0;
                        break;
                    case 0xC0:
                        uartbox.SelectedIndex = 1;
                        break;
                    case 0x80:
                        uartbox.SelectedIndex = 2;
                        break;
                    case 0x08:
                        uartbox.SelectedIndex = 3;
                        break;
                    case 0xC8:
                        uartbox.SelectedIndex = 4;
                        break;
                    case 0x88:
                        uartbox.SelectedIndex = 5;
                        break;
                    default:
                        uartbox.SelectedIndex = 0;
                        break;
                }
                setBackColor(uartbox, System.Drawing.SystemColors.Window);
            }
        }

        /// <summary>
        /// Maps a device mode to its list index: MANUAL 1, BAV 2, BAT_T 3, BAT_V 4, BOD 5, and
        /// every other mode, including TIMED, AUTO_TRACKING and AUTO_VOLUME, 0.
        /// </summary>
        int getIndexFromMode(Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE mode)
        {
            switch (mode)
            {
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.MANUAL:
                    return 1;
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.TIMED:
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.AUTO_TRACKING:
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.AUTO_VOLUME:
                    // these modes are no longer supported, so just return zero.
                    return 0;
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BAV:
                    return 2;
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BAT_T:
                    return 3;
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BAT_V:
                    return 4;
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BOD:
                    return 5;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Inverse direction of getIndexFromMode for sending: indexes 0 to 5 give mode numbers 0,
        /// 1, 5, 6, 7 and 8, and any other index gives 0, so index 3 sends "cic 0 mode 6".
        /// </summary>
        int getModeIntFromIndex(int index)
        {
            // index corresponds to the combo box selected item, we want to return the int value used in the command
            switch (index)
            {
                case 0:
                    return 0;
                case 1:
                    return 1;
                case 2:
                    return 5;
                case 3:
                    return 6;
                case 4:
                    return 7;
                case 5:
                    return 8;
                default:
                    return 0;
            }
        }
        void FILL_modeSettings()
        {
            // set the mode to disabled if the firmware is newer than this program
            if (9 <= (int)cic_data.mode)
            {
                cic_data.mode = Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.DISABLED;
            }

            if (bModeEnumChangeSupported)
            {
                cbMode.SelectedIndex = getIndexFromMode(cic_data.mode);
            }
            else
            {
                // Without the mode mapping the raw enum value is used as the list index.
                cbMode.SelectedIndex = (int)cic_data.mode;
            }
            setBackColor(cbMode, System.Drawing.SystemColors.Window);

            // Only the hour and minute matter; a fixed placeholder date carries them in the
            // picker.
            dtpContractHour.Value = new DateTime(2014, 1, 1, (int)cic_data.contractHour, (int)cic_data.contractMinute, 0);
            setBackColor(dtpContractHour, System.Drawing.SystemColors.Window);

            // Unit values beyond the list length clear the selection instead of raising an
            // out-of-range error; SET methods would then send -1.
            if (cic_data.bavBctUnits < (UInt16)cbBavBctUnits.Items.Count)
            {
                cbBavBctUnits.SelectedIndex = (int)cic_data.bavBctUnits;
            }
            else
            {
                cbBavBctUnits.SelectedIndex = -1;
            }
            setBackColor(cbBavBctUnits, System.Drawing.SystemColors.Window);

            // Numbers are shown with the current culture's format, matching the culture the
            // setters parse with.
            tbBavBct.Text = cic_data.bavBct.ToString();
            setBackColor(tbBavBct, System.Drawing.SystemColors.Window);

            tbBavVolume.Text = cic_data.bavVolume.ToString();
            setBackColor(tbBavVolume, System.Drawing.SystemColors.Window);

            if (cic_data.battBctUnits < (UInt16)cbBattBctUnits.Items.Count)
            {
                cbBattBctUnits.SelectedIndex = (int)cic_data.battBctUnits;
            }
            else
            {
                cbBattBctUnits.SelectedIndex = -1;
            }
            setBackColor(cbBattBctUnits, System.Drawing.SystemColors.Window);

            tbBattBct.Text = cic_data.battBct.ToString();
            setBackColor(tbBattBct, System.Drawing.SystemColors.Window);

            tbBattRatio.Text = cic_data.battRatio.ToString();
            setBackColor(tbBattRatio, System.Drawing.SystemColors.Window);

            tbBatvMasterVolume.Text = cic_data.batvMasterVolume.ToString();
            setBackColor(tbBatvMasterVolume, System.Drawing.SystemColors.Window);

            tbBatvVolume.Text = cic_data.batvVolume.ToString();
            setBackColor(tbBatvVolume, System.Drawing.SystemColors.Window);

            tbBodVolume.Text = cic_data.bodVolume.ToString();
            setBackColor(tbBodVolume, System.Drawing.SystemColors.Window);

            // The group box for the active mode is shown in bold and the others in regular;
            // DISABLED makes all of them regular, and the unsupported modes leave the fonts as
            // they were.
            switch (cic_data.mode)
            {
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.DISABLED:
                    gbManual.Font = new Font(gbManual.Font, FontStyle.Regular);
                    gbBAV.Font = new Font(gbBAV.Font, FontStyle.Regular);
                    gbBATT.Font = new Font(gbBATT.Font, FontStyle.Regular);
                    gbBATV.Font = new Font(gbBATV.Font, FontStyle.Regular);
                    gbBOD.Font = new Font(gbBOD.Font, FontStyle.Regular);
                    break;
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.MANUAL:
                    gbManual.Font = new Font(gbManual.Font, FontStyle.Bold);
                    gbBAV.Font = new Font(gbBAV.Font, FontStyle.Regular);
                    gbBATT.Font = new Font(gbBATT.Font, FontStyle.Regular);
                    gbBATV.Font = new Font(gbBATV.Font, FontStyle.Regular);
                    gbBOD.Font = new Font(gbBOD.Font, FontStyle.Regular);
                    break;
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BAV:
                    gbManual.Font = new Font(gbManual.Font, FontStyle.Regular);
                    gbBAV.Font = new Font(gbBAV.Font, FontStyle.Bold);
                    gbBATT.Font = new Font(gbBATT.Font, FontStyle.Regular);
                    gbBATV.Font = new Font(gbBATV.Font, FontStyle.Regular);
                    gbBOD.Font = new Font(gbBOD.Font, FontStyle.Regular);
                    break;
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BAT_T:
                    gbManual.Font = new Font(gbManual.Font, FontStyle.Regular);
                    gbBAV.Font = new Font(gbBAV.Font, FontStyle.Regular);
                    gbBATT.Font = new Font(gbBATT.Font, FontStyle.Bold);
                    gbBATV.Font = new Font(gbBATV.Font, FontStyle.Regular);
                    gbBOD.Font = new Font(gbBOD.Font, FontStyle.Regular);
                    break;
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BAT_V:
                    gbManual.Font = new Font(gbManual.Font, FontStyle.Regular);
                    gbBAV.Font = new Font(gbBAV.Font, FontStyle.Regular);
                    gbBATT.Font = new Font(gbBATT.Font, FontStyle.Regular);
                    gbBATV.Font = new Font(gbBATV.Font, FontStyle.Bold);
                    gbBOD.Font = new Font(gbBOD.Font, FontStyle.Regular);
                    break;
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BOD:
                    gbManual.Font = new Font(gbManual.Font, FontStyle.Regular);
                    gbBAV.Font = new Font(gbBAV.Font, FontStyle.Regular);
                    gbBATT.Font = new Font(gbBATT.Font, FontStyle.Regular);
                    gbBATV.Font = new Font(gbBATV.Font, FontStyle.Regular);
                    gbBOD.Font = new Font(gbBOD.Font, FontStyle.Bold);
                    break;
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.TIMED:
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.AUTO_TRACKING:
                case Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.AUTO_VOLUME:
                default:
                    break;
            }
        }
        void FILL_calibrationData()
        {
            bool bPumpNotCalWarning = false;
            // A fixed placeholder date means no calibration has been recorded, which is shown as
            // "Unknown".
            if (cic_data.lastCalTime != new DateTime(2014, 1, 1, 0, 0, 0))
            {
                LASTCALTIME_o.Text = cic_data.lastCalTime.ToString();
            }
            else
            {
                LASTCALTIME_o.Text = "Unknown";
            }

            // A pump constant of zero means not calibrated, which shows "Unknown" and the warning
            // label.
            if (0 == cic_data.pumpConstant)
            {
                bPumpNotCalWarning = true;
            }

            // The constant is shown with six decimals, so 1.5 appears as "1.500000".
            PUMPCONST_o.Text = (0 != cic_data.pumpConstant) ? cic_data.pumpConstant.ToString("F6") : "Unknown";
            // A calibration voltage of zero is also shown as "Unknown", without the warning.
            tbCalVoltage.Text = (0 != cic_data.voltageAtCalibration_mV) ? cic_data.voltageAtCalibration_mV.ToString() : "Unknown";

            if (bPumpNotCalWarning)
            {
                lblPumpNotCalWarning.Visible = true;
            }
            else
            {
                lblPumpNotCalWarning.Visible = false;
            }
        }
        void FILL_manualControls()
        {
            FILL_relayStatus();
        }
        void FILL_relayStatus()
        {
            FILL_pumpStatus();
            FILL_valveStatus();
            FILL_calStatus();
        }
        void FILL_pumpStatus()
        {
            pumpStatus.Text = (cic_data.pumpOn) ? "ON" : "OFF";
            // Color follows the shown text, so green means ON and black means OFF.
            pumpStatus.ForeColor = (pumpStatus.Text == "ON") ? System.Drawing.Color.Green : System.Drawing.Color.Black;
        }
        void FILL_valveStatus()
        {
            valveStatus.Text = (cic_data.valveClosed) ? "CLOSED" : "OPEN";
            // Here green means OPEN, that is cic_data.valveClosed false.
            valveStatus.ForeColor = (valveStatus.Text == "OPEN") ? System.Drawing.Color.Green : System.Drawing.Color.Black;
        }
        void FILL_calStatus()
        {
            // Green shows an active calibration; the control enablers below run after every status
            // refresh, so buttons track the latest relay and calibration state.
            pumpCalStatus.Text = (true == cic_data.calActive) ? "ACTIVE" : "IDLE";
            pumpCalStatus.ForeColor = (pumpCalStatus.Text == "ACTIVE") ? System.Drawing.Color.Green : System.Drawing.Color.Black;

            enablePumpControls();
            enableValveControls();
            enableCalibrationControls();
        }
        #endregion Helper Methods
    }
}
