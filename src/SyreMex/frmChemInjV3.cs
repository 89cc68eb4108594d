/*
 * Turns the chemical injection controller's data in cic_data into form controls, imports and
 * exports its settings as XML files, and handles the over-the-air responses that answer
 * configuration commands. The FILL_ methods read cic_data and write text into the controls;
 * FILL_settingsController and FILL_AllParameters call them in a fixed order. Import writes file
 * values into controls and then applies them to the device unless offline; export first refreshes
 * from the device unless offline, then saves the controls. ParseConfigResponse matches each
 * reply's sequence number to seqnum and updates cic_data according to curOtaCommand. On success or
 * rejection it resets the pending-command state it shares with theParent.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmChemInjV3 : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Splits the ErrorStatus bit field into two text lists: errorBits for runtime faults and
        /// calerrorBits for calibration faults. Each set bit appends its own sentence, so several
        /// faults show together, such as "Low Tank Level. Under target. ". While a calibration is
        /// active, the runtime fault bits are listed under calibration instead.
        /// </summary>
        private void FILL_errorStatus()
        {
            if (cic_data.ErrorStatus != 0)
            {
                // WinForms child controls take an ambient ForeColor from their parent unless they
                // set their own, so the loop below sets each child back to ControlText. Only the
                // group box caption turns red.
                gbErrors.ForeColor = System.Drawing.Color.Red;
                foreach (object label in gbErrors.Controls)
                    ((System.Windows.Forms.Control)label).ForeColor = System.Drawing.SystemColors.ControlText;
                errorBits.Text = "";

                // The low tank bit is listed whatever calActive is, so it always appears under
                // runtime errors.
                if ((cic_data.ErrorStatus & 0x00020) != 0)
                    errorBits.Text += "Low Tank Level. ";
                    
                // 0x00BE1 is the OR of the six bits tested below plus the low tank bit 0x00020. A
                // status with only 0x00020 set therefore enters this block but adds nothing more
                // here.
                if (!cic_data.calActive && (cic_data.ErrorStatus & 0x00BE1) != 0)
                {
                    if ((cic_data.ErrorStatus & 0x00001) != 0)
                        errorBits.Text += "Inj setpoint below min. ";
                    if ((cic_data.ErrorStatus & 0x00040) != 0)
                        errorBits.Text += "Under target. ";
                    if ((cic_data.ErrorStatus & 0x00080) != 0)
                        errorBits.Text += "High temperature invalid. ";
                    if ((cic_data.ErrorStatus & 0x00100) != 0)
                        errorBits.Text += "Invalid parameter.  ";
                    if ((cic_data.ErrorStatus & 0x00200) != 0)
                    {
                        errorBits.Text += "Pump Not Calibrated. ";
                        // Clearing pumpConstantAtCalibration here means the FILL_calibrationData
                        // call at the end of this branch sees zero for an uncalibrated pump.
                        cic_data.pumpConstantAtCalibration = 0;
                    }
                    if ((cic_data.ErrorStatus & 0x00800) != 0)
                        errorBits.Text += "High Temperature Shutoff. ";
                }

                // An empty string means no runtime bit matched, for example when only calibration
                // bits are set. "None" is then shown instead of a blank field.
                if ("" == errorBits.Text)
                    errorBits.Text = "None";

                calerrorBits.Text = "";
                
                // 0x0F41E is exactly the OR of the nine calibration bits tested inside: 0x0001E,
                // 0x00400 and 0x0F000.
                if ((cic_data.ErrorStatus & 0x0F41E) != 0)
                {
                    if ((cic_data.ErrorStatus & 0x00002) != 0)
                        calerrorBits.Text += "Cal Failed: Below Sight Tube w/o initial reading. ";
                    if ((cic_data.ErrorStatus & 0x00004) != 0)
                        calerrorBits.Text += "Cal Failed: Fluid not below sight tube in 60 min. ";
                    if ((cic_data.ErrorStatus & 0x00008) != 0)
                        calerrorBits.Text += "Invalid sight tube param. ";
                    if ((cic_data.ErrorStatus & 0x00010) != 0)
                        calerrorBits.Text += "Start level in column too low. ";
                    if ((cic_data.ErrorStatus & 0x04000) != 0)
                        calerrorBits.Text += "Invalid pump constant. ";
                    if ((cic_data.ErrorStatus & 0x00400) != 0)
                        calerrorBits.Text += "Failed to move >2\" of fluid in sight tube during calibration. ";
                    if ((cic_data.ErrorStatus & 0x01000) != 0)
                        calerrorBits.Text += "Auto Cal Failed: No initial and/or final reading. ";
                    if ((cic_data.ErrorStatus & 0x02000) != 0)
                        calerrorBits.Text += "Auto Cal Failed to Pump. ";
                    if ((cic_data.ErrorStatus & 0x08000) != 0)
                        calerrorBits.Text += "Low Tube Level. ";
                }

                // This mirrors the runtime block above, but only while calActive is true. The two
                // blocks never both run, so each bit is reported under one heading only. The
                // temperature bit here reads "Invalid temperature." rather than "High temperature
                // invalid.".
                if (cic_data.calActive && (cic_data.ErrorStatus & 0x00BE1) != 0)
                {
                    if ((cic_data.ErrorStatus & 0x00001) != 0)
                        calerrorBits.Text += "Inj setpoint below min. ";
                    if ((cic_data.ErrorStatus & 0x00040) != 0)
                        calerrorBits.Text += "Under target. ";
                    if ((cic_data.ErrorStatus & 0x00080) != 0)
                        calerrorBits.Text += "Invalid temperature. ";
                    if ((cic_data.ErrorStatus & 0x00100) != 0)
                        calerrorBits.Text += "Invalid parameter.  ";
                    if ((cic_data.ErrorStatus & 0x00200) != 0)
                    {
                        calerrorBits.Text += "Pump Not Calibrated. ";
                        cic_data.pumpConstantAtCalibration = 0;
                    }
                    if ((cic_data.ErrorStatus & 0x00800) != 0)
                        calerrorBits.Text += "High Temperature Shutoff. ";
                }
                if ("" == calerrorBits.Text)
                    calerrorBits.Text = "None";

                // Calibration data is refreshed only when some error bit is set. In the
                // zero-status branch below it is left to the other callers.
                FILL_calibrationData();
            }
            else
            {
                // With ErrorStatus zero, both lists show "None" and the caption colour returns to
                // normal, which undoes the red set above.
                errorBits.Text = "None";
                calerrorBits.Text = "None";
                gbErrors.ForeColor = System.Drawing.SystemColors.ControlText;
            }
        }
        /// <summary>
        /// Refreshes every settings control from cic_data. FILL_errorStatus runs after
        /// FILL_calibrationData, so a pump-not-calibrated bit clears pumpConstantAtCalibration
        /// after the first calibration fill; FILL_errorStatus then calls FILL_calibrationData again
        /// itself.
        /// </summary>
        private void FILL_settingsController()
        {
            FILL_baudbox();
            FILL_uartbox();
            FILL_modeSettings();
            FILL_calibrationData();
            FILL_relayStatus();
            FILL_errorStatus();
            // sometimes this is null, so don't
            // crash if form hasn't loaded
            settings?.FILL_systemSettings();
            // Unlike settings above, specGrav is used without a null check, so it must exist by
            // the time this runs.
            specGrav.FILL_specGravitySettings();
        }
        /// <summary>
        /// Fills radio, device and clock controls first, then the settings controller and
        /// everything it calls.
        /// </summary>
        private void FILL_AllParameters()
        {
            FILL_radioSettings();
            FILL_deviceSettings();
            FILL_clock();
            FILL_settingsController();
        }
        /// <summary>
        /// Writes register values into column 2 of lvRegisterList by fixed row position, so the
        /// list must have at least 22 rows, each with at least three subitems. Rows 1, 2, 6 and 7
        /// show different registers depending on the pump type.
        /// </summary>
        private void FILL_registerList()
        {
            if (cic_data.isSynced)
            {
                // Rows 1 and 2 show calTimeLimitMinutes and pumpRate for a variable-speed pump,
                // and POT and POI otherwise. The row meaning shifts with bVariableSpeedPump.
                lvRegisterList.Items[0].SubItems[2].Text = (cic_data.mode).ToString();
                if (cic_data.bVariableSpeedPump)
                    lvRegisterList.Items[1].SubItems[2].Text = (cic_data.calTimeLimitMinutes).ToString();
                else
                    lvRegisterList.Items[1].SubItems[2].Text = (cic_data.POT).ToString();
                
                if(cic_data.bVariableSpeedPump)
                    lvRegisterList.Items[2].SubItems[2].Text = (cic_data.pumpRate).ToString();
                else
                    lvRegisterList.Items[2].SubItems[2].Text = (cic_data.POI).ToString();
                
                lvRegisterList.Items[3].SubItems[2].Text = (cic_data.MasterVolume).ToString();
                lvRegisterList.Items[4].SubItems[2].Text = (cic_data.Timebase).ToString();
                lvRegisterList.Items[5].SubItems[2].Text = (cic_data.ErrorStatus).ToString();

                if(cic_data.bVariableSpeedPump)
                    lvRegisterList.Items[6].SubItems[2].Text = (cic_data.pumpSlope).ToString();
                else
                    lvRegisterList.Items[6].SubItems[2].Text = (cic_data.calcPOT).ToString();
                if(cic_data.bVariableSpeedPump)
                    lvRegisterList.Items[7].SubItems[2].Text = (cic_data.actualPumpRate).ToString();
                else
                    lvRegisterList.Items[7].SubItems[2].Text = (cic_data.calcPOI).ToString();

                lvRegisterList.Items[8].SubItems[2].Text = (cic_data.internalTemp).ToString();
                // "0.00" rounds to two decimals, so 12.345 mV would show as "12.35"; rows 12, 15,
                // 20 and 21 use their own fixed precisions in the same way.
                lvRegisterList.Items[9].SubItems[2].Text = (cic_data.analog_mV).ToString("0.00");
                lvRegisterList.Items[10].SubItems[2].Text = (cic_data.pump_current).ToString();
                // When the firmware does not report average current, "n/a" is shown rather than a
                // stale or default value.
                if (bAvgPumpCurrentSupported)
                    lvRegisterList.Items[11].SubItems[2].Text = (cic_data.avg_current).ToString();
                else
                    lvRegisterList.Items[11].SubItems[2].Text = "n/a";

                lvRegisterList.Items[12].SubItems[2].Text = (cic_data.pumpConstant).ToString("0.000000");
                lvRegisterList.Items[13].SubItems[2].Text = (cic_data.dosingAmount).ToString();
                lvRegisterList.Items[14].SubItems[2].Text = (cic_data.analog_scaled).ToString();
                lvRegisterList.Items[15].SubItems[2].Text = (cic_data.tankLevel).ToString("0.00");
                lvRegisterList.Items[16].SubItems[2].Text = (cic_data.volPumpedThisPeriod).ToString();
                lvRegisterList.Items[17].SubItems[2].Text = (cic_data.volPumpedLastPeriod).ToString();
                if(bPumpDailyQuartsSupported)
                    lvRegisterList.Items[18].SubItems[2].Text = (cic_data.pumpDailyQuarts).ToString();
                else
                    lvRegisterList.Items[18].SubItems[2].Text = "n/a";

                lvRegisterList.Items[19].SubItems[2].Text = (cic_data.calcDailyQuarts).ToString();
                lvRegisterList.Items[20].SubItems[2].Text = (cic_data.quartsPerUnitVolume).ToString("0.00000");
                lvRegisterList.Items[21].SubItems[2].Text = (cic_data.hightempShutoff).ToString("0.0");
            }
            else
            {
                // Until the device is synced, every row shows "Unknown", so no value from a
                // previous device stays on screen.
                for (int i = 0; i < lvRegisterList.Items.Count; ++i)
                {
                    lvRegisterList.Items[i].SubItems[2].Text = "Unknown";
                }
            }
        }
        /// <summary>
        /// Copies the Modbus TCP address, gateway and netmask into the twelve octet boxes. Index 0
        /// is the first octet, so each array needs four elements. The three methods below fill one
        /// group each and are what ParseConfigResponse calls.
        /// </summary>
        public void FILL_modbusSettings()
        {
            mbSettings.tbOctet1_IP.Text = cic_data.mbIPaddress[0].ToString();
            mbSettings.tbOctet2_IP.Text = cic_data.mbIPaddress[1].ToString();
            mbSettings.tbOctet3_IP.Text = cic_data.mbIPaddress[2].ToString();
            mbSettings.tbOctet4_IP.Text = cic_data.mbIPaddress[3].ToString();

            mbSettings.tbOctet1_GW.Text = cic_data.mbGWaddress[0].ToString();
            mbSettings.tbOctet2_GW.Text = cic_data.mbGWaddress[1].ToString();
            mbSettings.tbOctet3_GW.Text = cic_data.mbGWaddress[2].ToString();
            mbSettings.tbOctet4_GW.Text = cic_data.mbGWaddress[3].ToString();

            mbSettings.tbOctet1_Net.Text = cic_data.mbNetmask[0].ToString();
            mbSettings.tbOctet2_Net.Text = cic_data.mbNetmask[1].ToString();
            mbSettings.tbOctet3_Net.Text = cic_data.mbNetmask[2].ToString();
            mbSettings.tbOctet4_Net.Text = cic_data.mbNetmask[3].ToString();
        }
        public void FILL_modbusSettingsIP()
        {
            mbSettings.tbOctet1_IP.Text = cic_data.mbIPaddress[0].ToString();
            mbSettings.tbOctet2_IP.Text = cic_data.mbIPaddress[1].ToString();
            mbSettings.tbOctet3_IP.Text = cic_data.mbIPaddress[2].ToString();
            mbSettings.tbOctet4_IP.Text = cic_data.mbIPaddress[3].ToString();
        }
        public void FILL_modbusSettingsGW()
        {
            mbSettings.tbOctet1_GW.Text = cic_data.mbGWaddress[0].ToString();
            mbSettings.tbOctet2_GW.Text = cic_data.mbGWaddress[1].ToString();
            mbSettings.tbOctet3_GW.Text = cic_data.mbGWaddress[2].ToString();
            mbSettings.tbOctet4_GW.Text = cic_data.mbGWaddress[3].ToString();
        }
        public void FILL_modbusSettingsNET()
        {
            mbSettings.tbOctet1_Net.Text = cic_data.mbNetmask[0].ToString();
            mbSettings.tbOctet2_Net.Text = cic_data.mbNetmask[1].ToString();
            mbSettings.tbOctet3_Net.Text = cic_data.mbNetmask[2].ToString();
            mbSettings.tbOctet4_Net.Text = cic_data.mbNetmask[3].ToString();
        }
        /// <summary>
        /// An hour outside 0–23, such as 24, is ignored without error and the stored contract hour
        /// stays the same.
        /// </summary>
        private void saveContractHour(ushort hour)
        {
            if (hour <= 23)
                cic_data.contractHour = hour;
        }
        /// <summary>
        /// A minute above 59 is dropped the same way, so 60 leaves contractMinute unchanged.
        /// </summary>
        private void saveContractMinute(ushort minute)
        {
            if (minute <= 59)
                cic_data.contractMinute = minute;
        }

        /// <summary>
        /// Loads a controller settings file into the radio, serial and mode controls, then applies
        /// them to the device. Integer division splits the progress step into thirds; with step 10
        /// each advance is 3, so the bar moves 9 and the remainder is never added.
        /// </summary>
        public bool importSettings(String path, int step, ProgressBar bar, bool offline)//IMPORT CLASS
        {
            int vsteps = step / 3;

            XMLSettings set = new XMLSettings();
            set.loadFromFile(path);
            // Only a file whose settings element has type CHEM_INJ_CONTROLLER is accepted. Any
            // other file returns false without touching a control or the progress bar.
            if (set.findElementGetAttribute("settings", "type") == "CHEM_INJ_CONTROLLER")
            {
                radiorangebox.Text = set.findElementGetChildText("range");
                cbRadioNetwork.Text = set.findElementGetChildText("network");
                cbRadioGroup.Text = set.findElementGetChildText("group");
                checkinbox.Text = set.findElementGetChildText("checkin");
                baudbox.Text = set.findElementGetChildText("baud");
                uartbox.Text = set.findElementGetChildText("uart");
                nodenamebox.Text = set.findElementGetChildText("name");
                // The ID is read from "modbusid" and, if that is missing or empty, from "slaveid",
                // so files that carry either tag load the same box.
                String tempStr = set.findElementGetChildText("modbusid");
                if (String.IsNullOrEmpty(tempStr))
                    tempStr = set.findElementGetChildText("slaveid");
                modbusidbox.Text = tempStr;

                bar.Value += vsteps;

                mode_o.Text = set.findElementGetChildText("Mode");

                contractHour_o.Text = set.findElementGetChildText("ContractHour");
                POT_o.Text = set.findElementGetChildText("POT");
                POI_o.Text = set.findElementGetChildText("POI");
                tbQtsPerUnitVolume.Text = set.findElementGetChildText("QVP");
                timebase_o.Text = set.findElementGetChildText("Timebase");
                tbDosingAmount.Text = set.findElementGetChildText("DosingAmount");
                bar.Value += vsteps;


                // Offline, the values stay only in the controls and the method reports success.
                // Online, a failed ApplyAllSettings returns false after the controls have already
                // been changed and the bar has moved two thirds.
                if (offline || ApplyAllSettings())
                {
                    bar.Value += vsteps;

                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes the same element names that importSettings reads, so a renamed tag on one side
        /// breaks the round trip. Only "modbusid" is written, never "slaveid".
        /// </summary>
        public bool exportSettings(String path, int step, ProgressBar bar, bool offline)//EXPORT CLASS
        {
            bool retVal = true;
            int vsteps = step / 3;
            bar.Value += vsteps;

            // Online, the controls are first refreshed from the device, through the remote path
            // when bRemoteConfig is set, so the file holds the device's current values rather than
            // unsaved edits.
            if (!offline)
            {
                if (bRemoteConfig)
                    retVal = RC_RefreshInfo();
                else
                    retVal = RefreshInfo();
            }
            bar.Value += vsteps;

            // If the refresh failed, no file is written and false is returned, with the bar
            // already advanced two thirds.
            if (retVal)
            {
                XMLSettings set = new XMLSettings();
                set.addElement("settings", "type", "CHEM_INJ_CONTROLLER");


                set.addElementwithChildText("range", radiorangebox.Text);
                set.addElementwithChildText("network", cbRadioNetwork.Text);
                set.addElementwithChildText("group", cbRadioGroup.Text);
                set.addElementwithChildText("checkin", checkinbox.Text);
                set.addElementwithChildText("name", nodenamebox.Text);
                set.addElementwithChildText("modbusid", modbusidbox.Text);
                set.addElementwithChildText("baud", baudbox.Text);
                set.addElementwithChildText("uart", uartbox.Text);

                set.addElementwithChildText("Mode", mode_o.Text);

                set.addElementwithChildText("ContractHour", contractHour_o.Text);

                set.addElementwithChildText("POT", POT_o.Text);
                set.addElementwithChildText("POI", POI_o.Text);

                set.addElementwithChildText("QVP", tbQtsPerUnitVolume.Text);

                set.addElementwithChildText("Timebase", timebase_o.Text);

                set.addElementwithChildText("DosingAmount", tbDosingAmount.Text);


                // The final third of progress is added only when saveToFile succeeds.
                if (set.saveToFile(path))
                {
                    bar.Value += vsteps;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Loads system settings from a CHEM_INJ_SETTINGS file into the settings form and then
        /// writes them to the device. The step is divided by four but the bar is advanced three
        /// times, so with step 12 it moves 9 in total on success.
        /// </summary>
        public bool importChemInjSettings(String path, int step, ProgressBar bar, bool offline)
        {
            int vsteps = step / 4;
            bar.Value += vsteps;

            XMLSettings set = new XMLSettings();
            set.loadFromFile(path);
            if (set.findElementGetAttribute("settings", "type") == "CHEM_INJ_SETTINGS")
            {
                // The values are read only when a System element is present; otherwise the method
                // returns false after the first progress advance.
                if (set.findElement("System"))
                {
                    settings.PRESSURE_high.Text = set.findElementGetChildText("PressRangeHigh");
                    settings.PRESSURE_low.Text = set.findElementGetChildText("PressRangeLow");
                    // Convert.ToBoolean accepts "True" or "False" in any case, as export writes
                    // with bool.ToString(), and returns false for a null string. Any other text
                    // throws FormatException.
                    settings.rbTempSensor.Checked = Convert.ToBoolean(set.findElementGetChildText("PressSource"));
                    // The two radio buttons are set as opposites, so exactly one source is
                    // selected whatever the file holds.
                    settings.rbTempMbRegister.Checked = !settings.rbTempSensor.Checked;

                    settings.enableHighTemp.Checked = Convert.ToBoolean(set.findElementGetChildText("TempSensor"));

                    settings.HIGHTEMP.Text = set.findElementGetChildText("HighTemp");

                    settings.OFFS.Text = set.findElementGetChildText("SensorOffs");

                    settings.MINLEVEL.Text = set.findElementGetChildText("MinLevel");

                    settings.tbSightTubeBottom.Text = set.findElementGetChildText("SightTubeBottom");
                    settings.tbSightTubeTop.Text = set.findElementGetChildText("SightTubeTop");
                    settings.TDIAM.Text = set.findElementGetChildText("SightTubeDiam");
                    settings.tbFlcMinChange.Text = set.findElementGetChildText("FLCminChange");
                    settings.tbFlcInterval.Text = set.findElementGetChildText("FLCinterval");
                    settings.chkbxVariableSpeedPump.Checked = Convert.ToBoolean(set.findElementGetChildText("VSP"));
                    settings.tbCalTimeLimitVSP.Text = set.findElementGetChildText("CalTimeLimit");
                    settings.tbPumpRange.Text = set.findElementGetChildText("PumpRange");
                    settings.tbMinColumnLevel.Text = set.findElementGetChildText("MinColumnLevel");
                    settings.tbPumpConstVoltageAdjust.Text = set.findElementGetChildText("PumpConstAdjust");

                    bar.Value += vsteps;

                    // read existing settings
                    String resp = settings.READ_systemSettings();

                    // READ_systemSettings must return an empty string, or the import fails. After
                    // that, short-circuit evaluation picks at most one write. Offline skips both.
                    // A direct connection calls SET_systemSettings. With bRemoteConfig, the second
                    // clause passes at once and RC_SET_systemSettings(false) does the write.
                    if ((resp == String.Empty) &&
                        (offline || bRemoteConfig || settings.SET_systemSettings()) &&
                        (offline || !bRemoteConfig || RC_SET_systemSettings(false)))
                    {
                        bar.Value += vsteps;
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Mirrors exportSettings for the settings form: refresh unless offline, then save a
        /// CHEM_INJ_SETTINGS file whose System element holds the tags importChemInjSettings reads.
        /// </summary>
        public bool exportChemInjSettings(String path, int step, ProgressBar bar, bool offline)
        {
            bool retVal = true;
            int vsteps = step / 3;
            bar.Value += vsteps;

            if (!offline)
            {
                if (bRemoteConfig)
                    retVal = RC_RefreshInfo();
                else
                    retVal = RefreshInfo();
            }
            bar.Value += vsteps;

            if (retVal)
            {
                XMLSettings set = new XMLSettings();
                set.addElement("settings", "type", "CHEM_INJ_SETTINGS");
                set.addElement("System");
                set.addElementwithChildText("PressRangeHigh", settings.PRESSURE_high.Text);
                set.addElementwithChildText("PressRangeLow", settings.PRESSURE_low.Text);
                // Checked.ToString() writes "True" or "False", the form Convert.ToBoolean parses
                // on import.
                set.addElementwithChildText("PressSource", settings.rbTempSensor.Checked.ToString());

                set.addElementwithChildText("TempSensor", settings.enableHighTemp.Checked.ToString());
                set.addElementwithChildText("HighTemp", settings.HIGHTEMP.Text);
                set.addElementwithChildText("SensorOffs", settings.OFFS.Text);
                set.addElementwithChildText("MinLevel", settings.MINLEVEL.Text);
                set.addElementwithChildText("SightTubeBottom", settings.tbSightTubeBottom.Text);
                set.addElementwithChildText("SightTubeTop", settings.tbSightTubeTop.Text);
                set.addElementwithChildText("SightTubeDiam", settings.TDIAM.Text);
                set.addElementwithChildText("FLCminChange", settings.tbFlcMinChange.Text);
                set.addElementwithChildText("FLCinterval", settings.tbFlcInterval.Text);

                set.addElementwithChildText("VSP", settings.chkbxVariableSpeedPump.Checked.ToString());
                set.addElementwithChildText("CalTimeLimit", settings.tbCalTimeLimitVSP.Text);
                set.addElementwithChildText("PumpRange", settings.tbPumpRange.Text);
                set.addElementwithChildText("MinColumnLevel", settings.tbMinColumnLevel.Text);
                set.addElementwithChildText("PumpConstAdjust", settings.tbPumpConstVoltageAdjust.Text);
                if (set.saveToFile(path))
                {
                    bar.Value += vsteps;
                    return true;
                }
            }
            return false;
        }

        public SerialCommand GetCurrentSerialCommand()
        {
            return curCommand;
        }

        public void SetCurrentSerialCommand(SerialCommand cmd)
        {
            curCommand = cmd;
        }
        
        /// <summary>
        /// Replaces the log with a new empty list. confirmChanges reads changeLog.Count, so this
        /// must run before the first confirmation.
        /// </summary>
        public void init_changelog()
        {
            changeLog = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Returns true at once when nothing was logged. Otherwise it lists each change for the
        /// configured Modbus device and asks the user to continue.
        /// </summary>
        public bool confirmChanges()
        {
            if (changeLog.Count > 0)
            {
                String message =
                    "The following configuration changes have been made to Modbus ID " + (int)theParent.configModbusDevice + ":\n\n";

                foreach (String change in changeLog)
                {
                    message += "- " + change + '\n';
                }

                message += "\nWould you like to continue?";

                String caption = "Confirm Configuration Changes";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                MessageBoxIcon icon = MessageBoxIcon.Question;
                // Button2 is No, so pressing Enter without choosing declines the changes.
                MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2;

                // display the messagebox
                if (DialogResult.Yes == MessageBox.Show(message, caption, buttons, icon, defaultButton))
                {
                    // The log is cleared only on Yes. After No, the same entries are listed again
                    // at the next confirmation.
                    init_changelog();
                    return true;
                }
                else
                    return false;
            }
            else
            {
                // no changes to confirm.  Just return true
                return true;
            }
        }
        
        /// <summary>
        /// Only strings starting with "OTA RSP " and having at least three space-separated parts
        /// are parsed; the third part is decoded as the frame. A frame whose seqnum differs from
        /// the pending seqnum is ignored silently. Command byte 255 accepts the request and 254
        /// rejects it. Accepting cases reset both pending-command fields to NONE.
        /// </summary>
        public void ParseConfigResponse(string response)
        {
            if (response.StartsWith("OTA RSP "))
            {
                string[] parts = response.Split(' ');
                // idx is the read offset into frame.payload and starts at byte 0 for every case
                // below.
                int idx = 0;
                if (parts.Length >= 3)
                {
                    ota_frame frame = new ota_frame(parts[2]);

                    if (frame.seqnum == seqnum)
                    {
                        switch (curOtaCommand)
                        {
                            // refresh
                            case sfConfig.NCConfigCommand.GET_ALL_PARAMS:
                                // A full refresh can span several packets. The total sits in the
                                // bits selected by total_mask, and the index sits in the bits of
                                // index_mask shifted down by 4.
                                packet_total = frame.packet_index & total_mask;
                                packet_index = (frame.packet_index & index_mask) >> 4;
                                // Indexes are 1-based: packet 1 sets bit 0 and packet 3 sets bit
                                // 2. A repeated packet sets the same bit again, so duplicates
                                // change nothing. packet_mask is not cleared in this method.
                                packet_mask |= 1 << (packet_index - 1);
                                // All-ones over packet_total bits: a total of 3 gives 2^3 − 1 = 7,
                                // binary 111. That value is reached once packets 1, 2 and 3 have
                                // all arrived, in any order.
                                packet_mask_target = (int)Math.Pow(2, packet_total) - 1;
                                if (frame.command == 255)
                                {
                                    int tagsize;
                                    // parseTag returns the number of bytes it consumed. The loop
                                    // stops when it returns 0 or fewer than two bytes remain,
                                    // which keeps idx + 1 inside the payload.
                                    while ((idx + 1 < frame.payload.Length) && (0 != (tagsize = parseTag(frame, idx))))
                                    {
                                        idx += tagsize;
                                    }
                                    // Success is reported only after the last missing packet
                                    // arrives. Until then curOtaCommand stays GET_ALL_PARAMS, so
                                    // further packets keep being accepted here.
                                    if ((packet_mask == packet_mask_target))
                                    {
                                        statuslabel.Text = "Success";
                                        theParent.curCommand = frmGW.GWCommand.NONE;
                                        curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                    }
                                }
                                break;

                            // setting
                            case sfConfig.NCConfigCommand.GET_PARAM:
                                if (frame.command == 255)
                                {
                                    // A single-parameter reply carries one tag, parsed from offset
                                    // 0.
                                    parseTag(frame, idx);
                                    statuslabel.Text = "Success";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                }
                                break;

                            // write
                            case sfConfig.NCConfigCommand.SET_PARAM:
                                if (frame.command == 255)
                                {
                                    statuslabel.Text = "Success";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                }
                                break;

                            // zero
                            case sfConfig.NCConfigCommand.ZERO:
                                if (frame.command == 255)
                                {
                                    // Byte 0 is skipped and bytes 1 to 4 are read as a float in
                                    // the machine's byte order, so the payload needs at least five
                                    // bytes.
                                    cic_data.zeroOffset = BitConverter.ToSingle(frame.payload, 1);
                                    zeroForm.FILL_zeroOffset();
                                    statuslabel.Text = "Success";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                }
                                break;

                            // checkin
                            case sfConfig.NCConfigCommand.CHECKIN:
                                if (frame.command == 255)
                                {
                                    statuslabel.Text = "Success";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                }
                                break;

                            // test mode
                            case sfConfig.NCConfigCommand.MIOM_RELAY_CTRL:
                                if (frame.command == 255)
                                {
                                    // Byte 0 is the relay index and byte 1 the state. Only the
                                    // value 1 means on or closed; any other byte gives false.
                                    byte relayIndex = frame.payload[idx++];
                                    byte booleanSetting = frame.payload[idx++];
                                    bool setting = (1 == booleanSetting ? true : false);

                                    // Relay 0 is the pump and relay 1 the valve. Any other index
                                    // updates no data but is still reported as a success.
                                    if (0 == relayIndex)
                                    {
                                        cic_data.pumpOn = setting;
                                        FILL_pumpStatus();
                                    }
                                    else if (1 == relayIndex)
                                    {
                                        cic_data.valveClosed = setting;
                                        FILL_valveStatus();
                                    }

                                    statuslabel.Text = "Success";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                }
                                break;

                            // nwk provision
                            case sfConfig.NCConfigCommand.NWK_PROVISION:
                                if (frame.command == 255)
                                {
                                    statuslabel.Text = "Success";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                }
                                break;

                            case sfConfig.NCConfigCommand.CHEM_INJ_FORCE_CAL:
                                if (frame.command == 255)
                                {
                                    cic_data.calActive = true;
                                    FILL_calStatus();
                                    statuslabel.Text = "Calibrating Pump... Please wait...";
                                    // In manual mode a timer marks the end of calibration.
                                    // Restarting it discards any earlier countdown, so only the
                                    // newest calibration is timed.
                                    if (Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL == cic_data.mode)
                                    {
                                        // stop it if it is already going because that means another cal is in progress
                                        calFinished.Stop();
                                        // set the interval to half an hour in milliseconds
                                        calFinished.Interval = 1000.0 * 60.0 * 30.0;
                                        // The interval is 1000 × 60 × 30 = 1,800,000 ms, thirty
                                        // minutes from this reply.
                                        calFinished.Start();
                                    }
                                    // This overwrites the calibrating message set a few lines
                                    // above in the same call, so "Success" is what the user sees.
                                    statuslabel.Text = "Success";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                }
                                break;

                            case sfConfig.NCConfigCommand.CMD_CHEM_INJ_ABORT_CAL:
                                if (frame.command == 255)
                                {
                                    cic_data.calActive = false;
                                    FILL_calStatus();
                                    statuslabel.Text = "Success";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                }
                                break;

                            case sfConfig.NCConfigCommand.CMD_MB_TCP_SERVER:
                                if (frame.command == 255)
                                {
                                    // A first byte of 254 means no Modbus TCP device. Otherwise
                                    // that byte is only consumed, and bytes 1–4, 5–8 and 9–12 hold
                                    // the IP address, gateway and netmask, so the payload needs at
                                    // least 13 bytes.
                                    if (254 == frame.payload[idx++])
                                    {
                                        mbSettings.deviceDetected(false);
                                    }
                                    else
                                    {
                                        mbSettings.deviceDetected(true);

                                        cic_data.mbIPaddress[0] = frame.payload[idx++];
                                        cic_data.mbIPaddress[1] = frame.payload[idx++];
                                        cic_data.mbIPaddress[2] = frame.payload[idx++];
                                        cic_data.mbIPaddress[3] = frame.payload[idx++];

                                        cic_data.mbGWaddress[0] = frame.payload[idx++];
                                        cic_data.mbGWaddress[1] = frame.payload[idx++];
                                        cic_data.mbGWaddress[2] = frame.payload[idx++];
                                        cic_data.mbGWaddress[3] = frame.payload[idx++];

                                        cic_data.mbNetmask[0] = frame.payload[idx++];
                                        cic_data.mbNetmask[1] = frame.payload[idx++];
                                        cic_data.mbNetmask[2] = frame.payload[idx++];
                                        cic_data.mbNetmask[3] = frame.payload[idx++];

                                        // The three partial fills together update all twelve octet
                                        // boxes, the same result as FILL_modbusSettings.
                                        FILL_modbusSettingsIP();
                                        FILL_modbusSettingsGW();
                                        FILL_modbusSettingsNET();
                                    }
                                    statuslabel.Text = "Success";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                }
                                break;
                            case sfConfig.NCConfigCommand.CHEM_INJ_CLEAR_VOL:
                                if (frame.command == 255)
                                {
                                    statuslabel.Text = "Success";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                }
                                break;
                            // generic
                            default:
                                // An accepted reply to any command without its own case still
                                // clears the pending state, with a distinct status text.
                                if (frame.command == 255)
                                {
                                    statuslabel.Text = "Unknown request accepted";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
                                }
                                break;
                        }

                        // Checked after the switch for every command type. A rejection leaves
                        // curOtaCommand at NAK rather than NONE, so the refusal stays visible to
                        // code that checks the pending command.
                        if (frame.command == 254)
                        {
                            statuslabel.Text = "Request was not accepted";
                            theParent.curCommand = frmGW.GWCommand.NONE;
                            curOtaCommand = sfConfig.NCConfigCommand.NAK;
                        }
                    }
                }
            }
        }
    }
}
