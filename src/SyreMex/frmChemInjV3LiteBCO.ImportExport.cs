/*
 * Moves controller settings between the device data object cic_data, the form's controls and XML
 * settings files. The fill methods copy cic_data values into labels, list rows and the Modbus and
 * settings sub-forms, and the save helpers write range-checked clock values back. Import reads an
 * XML file into the form's controls and then, unless offline, pushes the values to the device.
 * Export first refreshes from the device, unless offline, and then writes the controls to XML.
 * Each import and export advances a shared progress bar in equal integer shares of the step it is
 * given. A change log collects edits that confirmChanges shows to the user before they are
 * accepted.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmChemInjV3LiteBCO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        #region Settings To Form FILLS

        /// <summary>
        /// Builds two status texts from the 16-bit ErrorStatus word: general faults go to errorBits
        /// and calibration faults go to calerrorBits. Together the two groups test all 16 bits.
        /// Messages are appended with no separator, so a status of 0x0021 shows "Inj setpoint below
        /// min.Low Tank Level.".
        /// </summary>
        private void FILL_errorStatus()
        {
            // A zero status takes the else branch, which shows "None" in both fields and skips the
            // calibration refill.
            if (cic_data.ErrorStatus != 0x0000)
            {
                // Child controls inherit ForeColor from their container in WinForms, so each child
                // is set back to ControlText after the group turns red. This leaves only the group
                // caption red.
                gbErrors.ForeColor = System.Drawing.Color.Red;
                foreach (Control dg in this.gbErrors.Controls)
                    dg.ForeColor = System.Drawing.SystemColors.ControlText;

                // Cleared before appending so that messages from an earlier call do not pile up.
                errorBits.Text = "";
                if ((cic_data.ErrorStatus & 0x0001) != 0)
                {
                    errorBits.Text  += "Inj setpoint below min.";
                }
                if ((cic_data.ErrorStatus & 0x0020) != 0)
                {
                    errorBits.Text  += "Low Tank Level.";
                }
                if ((cic_data.ErrorStatus & 0x0040) != 0)
                {
                    errorBits.Text  += "Under target.";
                }
                if ((cic_data.ErrorStatus & 0x0080) != 0)
                {
                    errorBits.Text  += "High temperature invalid.";
                }
                if ((cic_data.ErrorStatus & 0x0100) != 0)
                {
                    errorBits.Text  += "Invalid parameter.";
                }
                if ((cic_data.ErrorStatus & 0x0200) != 0)
                {
                    errorBits.Text  += "Pump Not Calibrated.";
                }
                if ((cic_data.ErrorStatus & 0x0800) != 0)
                {
                    errorBits.Text += "High Temperature Shutoff.";
                }

                // Reached when only calibration bits are set, so the general field still shows
                // "None".
                if (string.Empty == errorBits.Text )
                {
                    errorBits.Text = "None";
                }
                
                calerrorBits.Text = "";
                // 0xF41E is the union of the nine calibration bits tested below (0x001E, 0x0400
                // and 0xF000). This skips every test at once when none of them is set.
                if ((cic_data.ErrorStatus & 0xF41E) != 0)
                {
                    if ((cic_data.ErrorStatus & 0x0002) != 0)
                    {
                        calerrorBits.Text += "Cal Failed: Below Sight Tube w/o initial reading.";
                    }
                    if ((cic_data.ErrorStatus & 0x0004) != 0)
                    {
                        calerrorBits.Text += "Cal Failed: Timed out after 5 min.";
                    }
                    if ((cic_data.ErrorStatus & 0x0008) != 0)
                    {
                        calerrorBits.Text += "Invalid sight tube param.";
                    }
                    if ((cic_data.ErrorStatus & 0x0010) != 0)
                    {
                        calerrorBits.Text += "Start level in column too low.";
                    }
                    if ((cic_data.ErrorStatus & 0x0400) !=0)
                    {
                        // Example: a status of 0x0402 yields "Cal Failed: Below Sight Tube w/o
                        // initial reading." followed directly by this message.
                        calerrorBits.Text += "Failed to move >2\" of fluid in sight tube during calibration.";
                    }
                    if ((cic_data.ErrorStatus & 0x1000) != 0)
                    {
                        calerrorBits.Text += "Auto Cal Failed: No initial and/or final reading.";
                    }
                    if ((cic_data.ErrorStatus & 0x2000) != 0)
                    {
                        calerrorBits.Text += "Cal Failed: Fluid level change failed.";
                    }
                    if ((cic_data.ErrorStatus & 0x4000) != 0)
                    {
                        calerrorBits.Text += "Invalid pump constant.";
                    }
                    if ((cic_data.ErrorStatus & 0x8000) != 0)
                    {
                        calerrorBits.Text += "Low Tube Level.";
                    }
                }

                if (string.Empty == calerrorBits.Text)
                {
                    calerrorBits.Text = "None";
                }

                // Calibration data is refreshed whenever any error bit is set. When
                // FILL_errorStatus is called from FILL_settingsController, the calibration data
                // has therefore been filled twice.
                FILL_calibrationData();
            }
            else
            {
                errorBits.Text = "None";
                calerrorBits.Text = "None";
                gbErrors.ForeColor = System.Drawing.SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Refreshes every controller-related part of the form from cic_data. FILL_errorStatus runs
        /// after FILL_calibrationData, so a non-zero status refills the calibration data a second
        /// time.
        /// </summary>
        private void FILL_settingsController()
        {
            FILL_baudbox();
            FILL_uartbox();
            FILL_modeSettings();

            FILL_calibrationData();
            FILL_manualControls();
            FILL_errorStatus();

            // The system settings sub-form may not exist, so it is only filled when that object
            // has been created.
            if (settings != null)
                settings.FILL_systemSettings();

            specGrav.FILL_specGravitySettings();
        }

        /// <summary>
        /// Full refresh: the radio, device and clock sections first, then everything that
        /// FILL_settingsController covers.
        /// </summary>
        private void FILL_AllParameters()
        {
            FILL_radioSettings();
            FILL_deviceSettings();
            FILL_clock();

            FILL_settingsController();     
        }

        /// <summary>
        /// Writes each register value into column 2 of a fixed row, so the list must already hold
        /// at least 32 rows with at least three subitems each. Row order must match the order of
        /// the assignments below.
        /// </summary>
        private void FILL_registerList()
        {
            // Values are only shown once cic_data reports that it is synced. Otherwise every row
            // reads "Unknown" rather than showing stale or default numbers.
            if (cic_data.isSynced)
            {
                lvRegisterList.Items[0].SubItems[2].Text = cic_data.mode.ToString();
                lvRegisterList.Items[1].SubItems[2].Text = cic_data.bavBctUnits.ToString();
                lvRegisterList.Items[2].SubItems[2].Text = cic_data.battBctUnits.ToString();
                lvRegisterList.Items[3].SubItems[2].Text = cic_data.MasterVolume.ToString();
                lvRegisterList.Items[4].SubItems[2].Text = cic_data.Timebase.ToString();
                lvRegisterList.Items[5].SubItems[2].Text = cic_data.ErrorStatus.ToString();
                lvRegisterList.Items[6].SubItems[2].Text = cic_data.preflushUnits.ToString();
                lvRegisterList.Items[7].SubItems[2].Text = cic_data.overflushUnits.ToString();
                lvRegisterList.Items[8].SubItems[2].Text = cic_data.internalTemp.ToString();
                // Format strings set the decimal places per register. For example, F2 turns a
                // tankLevel of 12.3456 into "12.35", and F6 keeps six places for the pump
                // constant.
                lvRegisterList.Items[9].SubItems[2].Text = cic_data.analog_mV.ToString("F2");
                lvRegisterList.Items[10].SubItems[2].Text = cic_data.pump_current.ToString();
                lvRegisterList.Items[11].SubItems[2].Text = cic_data.avg_current.ToString();
                lvRegisterList.Items[12].SubItems[2].Text = cic_data.pumpConstantCurrent.ToString("F6");
                lvRegisterList.Items[13].SubItems[2].Text = cic_data.bavBct.ToString();
                lvRegisterList.Items[14].SubItems[2].Text = cic_data.analog_scaled.ToString();
                // The row index here comes from total_mask instead of a literal, so this row
                // depends on that member's value.
                lvRegisterList.Items[total_mask].SubItems[2].Text = cic_data.tankLevel.ToString("F2");
                lvRegisterList.Items[16].SubItems[2].Text = cic_data.volPumpedThisPeriod.ToString("F5");
                lvRegisterList.Items[17].SubItems[2].Text = cic_data.volPumpedLastPeriod.ToString("F5");
                lvRegisterList.Items[18].SubItems[2].Text = cic_data.pumpDailyQuarts.ToString("F2");
                lvRegisterList.Items[19].SubItems[2].Text = cic_data.calcDailyQuarts.ToString("F2");
                lvRegisterList.Items[20].SubItems[2].Text = cic_data.bavVolume.ToString("F2");
                lvRegisterList.Items[21].SubItems[2].Text = cic_data.hightempShutoff.ToString("F1");
                lvRegisterList.Items[22].SubItems[2].Text = cic_data.battBct.ToString("F2");
                lvRegisterList.Items[23].SubItems[2].Text = cic_data.battRatio.ToString("F2");
                lvRegisterList.Items[24].SubItems[2].Text = cic_data.batvVolume.ToString("F2");
                lvRegisterList.Items[25].SubItems[2].Text = cic_data.bodVolume.ToString("F2");
                lvRegisterList.Items[26].SubItems[2].Text = cic_data.preflushTime.ToString("F2");
                lvRegisterList.Items[27].SubItems[2].Text = cic_data.overflushTime.ToString("F2");
                lvRegisterList.Items[28].SubItems[2].Text = cic_data.accumMasterVolume.ToString("F2");        
                lvRegisterList.Items[29].SubItems[2].Text = cic_data.batvMasterVolume.ToString("F2");
                lvRegisterList.Items[30].SubItems[2].Text = cic_data.syncflush.ToString("F2");
                lvRegisterList.Items[31].SubItems[2].Text = cic_data.batchActive.ToString("F2");

            }
            else
            {
                for (int a = 0; a < lvRegisterList.Items.Count; a++)
                {
                    lvRegisterList.Items[a].SubItems[2].Text = "Unknown";
                }
            }
        }

        /// <summary>
        /// Copies the Modbus IP, gateway and netmask into the twelve octet boxes of the Modbus
        /// settings sub-form. Each of the three arrays must hold at least four elements.
        /// </summary>
        public void FILL_modbusSettings()
        {
            /// MODBUSADDRESS
            mbSettings.tbOctet1_IP.Text = cic_data.mbIPaddress[0].ToString();
            mbSettings.tbOctet2_IP.Text = cic_data.mbIPaddress[1].ToString();
            mbSettings.tbOctet3_IP.Text = cic_data.mbIPaddress[2].ToString();
            mbSettings.tbOctet4_IP.Text = cic_data.mbIPaddress[3].ToString();

            /// MODBUSGWADDRESS
            mbSettings.tbOctet1_GW.Text = cic_data.mbGWaddress[0].ToString();
            mbSettings.tbOctet2_GW.Text = cic_data.mbGWaddress[1].ToString();
            mbSettings.tbOctet3_GW.Text = cic_data.mbGWaddress[2].ToString();
            mbSettings.tbOctet4_GW.Text = cic_data.mbGWaddress[3].ToString();

            /// MODBUSNETMASK
            mbSettings.tbOctet1_Net.Text = cic_data.mbNetmask[0].ToString();
            mbSettings.tbOctet2_Net.Text = cic_data.mbNetmask[1].ToString();
            mbSettings.tbOctet3_Net.Text = cic_data.mbNetmask[2].ToString();
            mbSettings.tbOctet4_Net.Text = cic_data.mbNetmask[3].ToString();
        }

        /// <summary>
        /// Refreshes only the four IP octet boxes, leaving the gateway and netmask boxes as they
        /// are.
        /// </summary>
        public void FILL_modbusSettingsIP()
        {
            /// MODBUSADDRESS
            mbSettings.tbOctet1_IP.Text = cic_data.mbIPaddress[0].ToString();
            mbSettings.tbOctet2_IP.Text = cic_data.mbIPaddress[1].ToString();
            mbSettings.tbOctet3_IP.Text = cic_data.mbIPaddress[2].ToString();
            mbSettings.tbOctet4_IP.Text = cic_data.mbIPaddress[3].ToString();
        }

        /// <summary>
        /// Refreshes only the four gateway octet boxes.
        /// </summary>
        public void FILL_modbusSettingsGW()
        {
            /// MODBUSGWADDRESS
            mbSettings.tbOctet1_GW.Text = cic_data.mbGWaddress[0].ToString();
            mbSettings.tbOctet2_GW.Text = cic_data.mbGWaddress[1].ToString();
            mbSettings.tbOctet3_GW.Text = cic_data.mbGWaddress[2].ToString();
            mbSettings.tbOctet4_GW.Text = cic_data.mbGWaddress[3].ToString();
        }

        /// <summary>
        /// Refreshes only the four netmask octet boxes.
        /// </summary>
        public void FILL_modbusSettingsNET()
        {
            /// MODBUSNETMASK
            mbSettings.tbOctet1_Net.Text = cic_data.mbNetmask[0].ToString();
            mbSettings.tbOctet2_Net.Text = cic_data.mbNetmask[1].ToString();
            mbSettings.tbOctet3_Net.Text = cic_data.mbNetmask[2].ToString();
            mbSettings.tbOctet4_Net.Text = cic_data.mbNetmask[3].ToString();
        }

        #endregion

        #region Settings From Form SAVES

        /// <summary>
        /// Accepts hours 0 through 23. A larger value is silently ignored and the previous
        /// contractHour is kept, so 24 leaves the stored hour unchanged. The unsigned type rules
        /// out negative input.
        /// </summary>
        private void saveContractHour(UInt16 hour)
        {
            if (hour <= 23)
            {
                cic_data.contractHour = hour;
            }
        }

        /// <summary>
        /// Accepts minutes 0 through 59. Anything larger is ignored and leaves contractMinute as it
        /// was.
        /// </summary>
        private void saveContractMinute(UInt16 minute)
        {
            if (minute <= 59)
            {
                cic_data.contractMinute = minute;
            }
        }

        #endregion

        #region Import/Export Controller Control

        /// Import primary settings and set them all
        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Integer division spreads step over three increments. With step 100, each share is
            // 33, and a full success adds 99. The bar's Value must stay within its Maximum,
            // because ProgressBar throws when Value is set past it.
            int share = step / 3;

            XMLSettings xXML = new XMLSettings();
            xXML.loadFromFile(path);

            // Only a file whose root type is CHEM_INJ_CONTROLLER is applied. Any other file
            // returns false without touching the form or the bar.
            if (xXML.findElementGetAttribute("settings", "type") == "CHEM_INJ_CONTROLLER")
            {
                radiorangebox.Text      = xXML.findElementGetChildText("range");
                cbRadioNetwork.Text     = xXML.findElementGetChildText("network");
                cbRadioGroup.Text       = xXML.findElementGetChildText("group");

                int iCheckin;
                // The numeric checkinSelectedIndex is preferred. When it is missing or not an
                // integer, the checkin element's text is put into the combo box instead.
                if (int.TryParse(xXML.findElementGetChildText("checkinSelectedIndex"), out iCheckin))
                    checkinbox.SelectedIndex = iCheckin;
                else
                    checkinbox.Text = xXML.findElementGetChildText("checkin");

                baudbox.Text            = xXML.findElementGetChildText("baud");
                uartbox.Text            = xXML.findElementGetChildText("uart");
                nodenamebox.Text        = xXML.findElementGetChildText("name");

                // Falls back to the slaveid element when modbusid is absent or empty, so files
                // using either element name fill the same box.
                string value = xXML.findElementGetChildText("modbusid");
                if (string.IsNullOrEmpty(value))
                {
                    value = xXML.findElementGetChildText("slaveid");
                }
                modbusidbox.Text        = value;

                bar.Value += share;

                UInt16 temp;
                // A failed parse leaves temp at 0, so a missing or non-numeric Mode selects the
                // first entry. The same variable is reused for the unit indexes below.
                UInt16.TryParse(xXML.findElementGetChildText("Mode"), out temp);
                cbMode.SelectedIndex = temp;

                dtpContractHour.Text = xXML.findElementGetChildText("ContractHour");

                UInt16.TryParse(xXML.findElementGetChildText("bav_units"), out temp);
                cbBavBctUnits.SelectedIndex = temp;

                float tempf;
                // Numbers are read with the invariant culture, matching what export writes, and
                // shown with the current culture. When parsing fails, the text box keeps its
                // previous content.
                if (float.TryParse(xXML.findElementGetChildText("bav_bct"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempf))
                {
                    tbBavBct.Text = tempf.ToString();
                }

                if (float.TryParse(xXML.findElementGetChildText("bav_vol"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempf))
                {
                    tbBavVolume.Text = tempf.ToString();
                }
                               
                UInt16.TryParse(xXML.findElementGetChildText("batt_units"), out temp);
                cbBattBctUnits.SelectedIndex = temp;

                if (float.TryParse(xXML.findElementGetChildText("batt_bct"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempf))
                {
                    tbBattBct.Text = tempf.ToString();
                }

                if (float.TryParse(xXML.findElementGetChildText("batt_vol"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempf))
                {
                    // The batt_vol element fills the ratio box. This mirrors export, which writes
                    // tbBattRatio under batt_vol.
                    tbBattRatio.Text = tempf.ToString();
                }

                if (float.TryParse(xXML.findElementGetChildText("batv_mstr_vol"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempf))
                {
                    tbBatvMasterVolume.Text = tempf.ToString();
                }
       
                if (float.TryParse(xXML.findElementGetChildText("batv_vol"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempf))
                {
                    tbBatvVolume.Text = tempf.ToString();
                }

                if (float.TryParse(xXML.findElementGetChildText("bod_vol"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempf))
                {
                    tbBodVolume.Text = tempf.ToString();
                }

                bar.Value += share;

                // Offline import stops after filling the controls. Online, ApplyAllSettings must
                // succeed for a true result. On failure, the form stays filled and two shares have
                // already been added to the bar.
                if (offline || ApplyAllSettings())
                {
                    bar.Value += share;
                    return true;
                }
            }

            return false;
        }


        /// Export primary settings
        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Starts as true, so an offline export, which skips the device refresh, goes straight
            // to writing the file.
            bool bResult = true;
            int share = step / 3;

            bar.Value += share;

            // Online exports first reread the device, through the remote path when bRemoteConfig
            // is set, so the file reflects the device rather than unsaved edits on the form.
            if (!offline)
            {
                if (bRemoteConfig)
                    bResult = RC_RefreshInfo();
                else
                    bResult = RefreshInfo();
            }
            // The second share is added even if the refresh failed, so a failed export still
            // advances the bar by two shares.
            bar.Value += share;

            if (bResult)
            {
                XMLSettings xXML = new XMLSettings();
                xXML.addElement("settings", "type", "CHEM_INJ_CONTROLLER");

                xXML.addElementwithChildText("range", radiorangebox.Text);
                xXML.addElementwithChildText("network", cbRadioNetwork.Text);
                xXML.addElementwithChildText("group", cbRadioGroup.Text);
                // The checkin choice is stored only as an index, which import prefers over the
                // checkin text.
                xXML.addElementwithChildText("checkinSelectedIndex", checkinbox.SelectedIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
                xXML.addElementwithChildText("name", nodenamebox.Text);
                xXML.addElementwithChildText("modbusid", modbusidbox.Text);
                xXML.addElementwithChildText("baud", baudbox.Text);
                xXML.addElementwithChildText("uart", uartbox.Text);

                xXML.addElementwithChildText("Mode", cbMode.SelectedIndex.ToString());
                xXML.addElementwithChildText("ContractHour", dtpContractHour.Text);

                xXML.addElementwithChildText("bav_units", cbBavBctUnits.SelectedIndex.ToString());

                float tempf;
                // Text boxes are parsed in the current culture and written in invariant form. A
                // box that does not parse is left out of the file, and import then leaves the
                // matching box unchanged.
                if (float.TryParse(tbBavBct.Text, out tempf))
                {
                    xXML.addElementwithChildText("bav_bct", tempf.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                if (float.TryParse(tbBavVolume.Text, out tempf))
                {
                    xXML.addElementwithChildText("bav_vol", tempf.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                xXML.addElementwithChildText("batt_units", cbBattBctUnits.SelectedIndex.ToString());

                if (float.TryParse(tbBattBct.Text, out tempf))
                {
                    xXML.addElementwithChildText("batt_bct", tempf.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                if (float.TryParse(tbBattRatio.Text, out tempf))
                {
                    xXML.addElementwithChildText("batt_vol", tempf.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                if (float.TryParse(tbBatvMasterVolume.Text, out tempf))
                {
                    xXML.addElementwithChildText("batv_mstr_vol", tempf.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                if (float.TryParse(tbBatvVolume.Text, out tempf))
                {
                    xXML.addElementwithChildText("batv_vol", tempf.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                if (float.TryParse(tbBodVolume.Text, out tempf))
                {
                    xXML.addElementwithChildText("bod_vol", tempf.ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                // The save result becomes the return value, and the last share is only added when
                // the file was written.
                bResult = xXML.saveToFile(path);
                if (bResult)
                {
                    bar.Value += share;
                }
            }

            return bResult;
        }

        /// Import chemical injection settings and set them all
        public bool importChemInjSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Uses quarter shares and adds the first one before loading. A full success adds three
            // quarters of step; with step 100, that is 75.
            int share = step / 4;
            bar.Value += share;

            XMLSettings xXML = new XMLSettings();
            xXML.loadFromFile(path);

            // Requires both the CHEM_INJ_SETTINGS type and a System element. Otherwise the method
            // returns false with only the first share added.
            if (xXML.findElementGetAttribute("settings", "type") == "CHEM_INJ_SETTINGS")
            {
                if (xXML.findElement("System"))
                {
                    float temp;
                    if (float.TryParse(xXML.findElementGetChildText("PressRangeHigh"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.PRESSURE_high.Text = temp.ToString();
                    }

                    if (float.TryParse(xXML.findElementGetChildText("PressRangeLow"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.PRESSURE_low.Text = temp.ToString();
                    }

                    bool bSource;
                    // A missing or invalid value parses as false, which selects the register
                    // source. The second radio button is always set as the opposite of the first.
                    Boolean.TryParse(xXML.findElementGetChildText("PressSource"), out bSource);
                    settings.rbTempSensor.Checked = bSource;
                    settings.rbTempMbRegister.Checked = !settings.rbTempSensor.Checked;

                    bool bTemp;
                    Boolean.TryParse(xXML.findElementGetChildText("TempSensor"), out bTemp);
                    settings.enableHighTemp.Checked = bTemp;

                    if (float.TryParse(xXML.findElementGetChildText("HighTemp"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.HIGHTEMP.Text = temp.ToString();
                    }
                    if (float.TryParse(xXML.findElementGetChildText("SensorOffs"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.OFFS.Text = temp.ToString();
                    }
                    if (float.TryParse(xXML.findElementGetChildText("MinLevel"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.MINLEVEL.Text = temp.ToString();
                    }
                    if (float.TryParse(xXML.findElementGetChildText("SightTubeBottom"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.tbSightTubeBottom.Text = temp.ToString();
                    }
                    if (float.TryParse(xXML.findElementGetChildText("SightTubeTop"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.tbSightTubeTop.Text = temp.ToString();
                    }
                    if (float.TryParse(xXML.findElementGetChildText("SightTubeDiam"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.TDIAM.Text = temp.ToString();
                    }
                    if (float.TryParse(xXML.findElementGetChildText("FLCminChange"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.tbFlcMinChange.Text = temp.ToString();
                    }

                    // Interval text is copied as is, without numeric parsing. Range checks for it
                    // happen when the sub-form reads its settings back.
                    settings.tbFlcInterval.Text = xXML.findElementGetChildText("FLCinterval");

                    if (float.TryParse(xXML.findElementGetChildText("MinColumnLevel"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.tbMinColumnLevel.Text = temp.ToString();
                    }

                    settings.tbPumpConstVoltageAdjust.Text = xXML.findElementGetChildText("PumpConstAdjust");

                    bar.Value += share;

                    UInt16 u16temp;
                    UInt16.TryParse(xXML.findElementGetChildText("PreFlushUnits"), out u16temp);
                    // A missing or unparsable unit index becomes 0. This is also what happens to a
                    // -1 written by export when nothing was selected.
                    settings.cbPreFlushUnits.SelectedIndex = u16temp;

                    if (float.TryParse(xXML.findElementGetChildText("PreFlushTime"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.tbPreFlushTime.Text = temp.ToString();
                    }

                    // Copied raw like the interval and the pump constant adjustment.
                    settings.tbSyncFlush.Text = xXML.findElementGetChildText("SyncFlush");

                    UInt16.TryParse(xXML.findElementGetChildText("OverFlushUnits"), out u16temp);
                    settings.cbOverFlushUnits.SelectedIndex = u16temp;

                    if (float.TryParse(xXML.findElementGetChildText("OverFlushTime"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp))
                    {
                        settings.tbOverFlushTime.Text = temp.ToString();
                    }

                    UInt16.TryParse(xXML.findElementGetChildText("Timebase"), out u16temp);
                    settings.cbTimebase.SelectedIndex = u16temp;


                    // The sub-form validates its own controls and returns an empty string when all
                    // of them are acceptable. Any text means a failed import, with nothing sent to
                    // the device.
                    string sError = settings.READ_systemSettings();

                    // Online, exactly one write is made: a local connection calls
                    // SET_systemSettings, and a remote one calls RC_SET_systemSettings. Offline,
                    // both are skipped by short-circuiting, and a valid import returns true.
                    if (sError == string.Empty &&
                        ((offline || bRemoteConfig || settings.SET_systemSettings())
                          && (offline || !bRemoteConfig || RC_SET_systemSettings(false))))
                    {
                        bar.Value += share;
                        return true;
                    }
                }
            }

            return false;
        }

        /// Export chemical injection settings
        public bool exportChemInjSettings(string path, int step, ProgressBar bar, bool offline)
        {
            bool bResult = true;
            // Same three-share pattern as the primary export: a refresh share, a build share and a
            // share added only once the file is saved.
            int share = step / 3;

            bar.Value += share;

            if (!offline)
            {
                if (bRemoteConfig)
                    bResult = RC_RefreshInfo();
                else
                    bResult = RefreshInfo();
            }

            bar.Value += share;
            if (bResult)
            {
                XMLSettings xXML = new XMLSettings();
                xXML.addElement("settings", "type", "CHEM_INJ_SETTINGS");

                // Adds the System element that importChemInjSettings checks for before reading any
                // value.
                xXML.addElement("System");

                float temp;

                if (float.TryParse(settings.PRESSURE_high.Text, out temp))
                    xXML.addElementwithChildText("PressRangeHigh", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (float.TryParse(settings.PRESSURE_low.Text, out temp))
                    xXML.addElementwithChildText("PressRangeLow", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // bool.ToString writes "True" or "False", which Boolean.TryParse reads back on
                // import.
                xXML.addElementwithChildText("PressSource", settings.rbTempSensor.Checked.ToString());
                xXML.addElementwithChildText("TempSensor", settings.enableHighTemp.Checked.ToString());

                if (float.TryParse(settings.HIGHTEMP.Text, out temp))
                    xXML.addElementwithChildText("HighTemp", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (float.TryParse(settings.OFFS.Text, out temp))
                    xXML.addElementwithChildText("SensorOffs", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (float.TryParse(settings.MINLEVEL.Text, out temp))
                    xXML.addElementwithChildText("MinLevel", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (float.TryParse(settings.tbSightTubeBottom.Text, out temp))
                    xXML.addElementwithChildText("SightTubeBottom", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (float.TryParse(settings.tbSightTubeTop.Text, out temp))
                    xXML.addElementwithChildText("SightTubeTop", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // Only the text after the last space is parsed, so "Dia 0.5" stores 0.5. With no
                // space, LastIndexOf gives -1, the substring starts at 0 and the whole text is
                // parsed.
                if (float.TryParse(settings.TDIAM.Text.Substring(settings.TDIAM.Text.LastIndexOf(' ') + 1), out temp))
                    xXML.addElementwithChildText("SightTubeDiam", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (float.TryParse(settings.tbFlcMinChange.Text, out temp))
                    xXML.addElementwithChildText("FLCminChange", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));

                xXML.addElementwithChildText("FLCinterval", settings.tbFlcInterval.Text);

                if (float.TryParse(settings.tbMinColumnLevel.Text, out temp))
                    xXML.addElementwithChildText("MinColumnLevel", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));
                xXML.addElementwithChildText("PumpConstAdjust", settings.tbPumpConstVoltageAdjust.Text);

                // SelectedIndex is -1 when no item is chosen. Import cannot parse that as UInt16
                // and falls back to index 0.
                xXML.addElementwithChildText("PreFlushUnits", settings.cbPreFlushUnits.SelectedIndex.ToString());
                if (float.TryParse(settings.tbPreFlushTime.Text, out temp))
                    xXML.addElementwithChildText("PreFlushTime", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));
                xXML.addElementwithChildText("SyncFlush", settings.tbSyncFlush.Text);                
                xXML.addElementwithChildText("OverFlushUnits", settings.cbOverFlushUnits.SelectedIndex.ToString());
                if (float.TryParse(settings.tbOverFlushTime.Text, out temp))
                    xXML.addElementwithChildText("OverFlushTime", temp.ToString(System.Globalization.CultureInfo.InvariantCulture));
                xXML.addElementwithChildText("Timebase", settings.cbTimebase.SelectedIndex.ToString());

                // Returns true only when the file is saved. A refresh or save failure returns
                // false.
                if (xXML.saveToFile(path))
                {
                    bar.Value += share;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Serial Command

        /// <summary>
        /// Exposes the shared curCommand field so that serial port code outside the form can read
        /// the command in progress.
        /// </summary>
        public SerialCommand GetCurrentSerialCommand()
        {
            return curCommand;
        }

        /// <summary>
        /// Replaces the current command. Later calls to GetCurrentSerialCommand return this value.
        /// </summary>
        public void SetCurrentSerialCommand(SerialCommand cmd)
        {
            curCommand = cmd;
        }

        #endregion

        #region Config Change Confirmation Control
        /// <summary>
        /// Replaces the log with a new empty list, discarding any changes recorded so far.
        /// </summary>
        public void init_changelog()
        {
            changeLog = new ArrayList();
        }

        /// <summary>
        /// Returns true at once when nothing has been logged. Otherwise it lists every logged
        /// change and asks the user to confirm. The foreach casts each entry to string, so the log
        /// must only hold strings.
        /// </summary>
        public bool confirmChanges()
        {
            if (changeLog.Count > 0)
            {
                string message = "The following configuration changes have been made to Modbus ID " + theParent.configModbusDevice + ":\n\n";
                foreach (string change in changeLog)
                    message += "- " + change + "\n";
                message += "\nWould you like to continue?";

                // The second button is the default, so pressing Enter answers No.
                var confirmResult = MessageBox.Show(message,
                    "Confirm Configuration Changes",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);
                if (confirmResult == DialogResult.Yes)
                {
                    // The log is cleared only on Yes. After No, the same entries stay and are
                    // shown again on the next call.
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
        #endregion
    }
}
