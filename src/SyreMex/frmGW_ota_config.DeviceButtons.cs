/*
 * Keeps this configuration form in step with the connected device. It estimates battery life from
 * the check-in interval, the sensor-on time and two sensor currents, and shows a power-source
 * warning instead when the radio or sensor mode rules out a battery. It enables only the group
 * boxes and menu items that apply to the reported device type. It always locks everything first,
 * then unlocks per type, and records the type in lastDevType, which the battery estimate reads. It
 * also has small helpers that add, update, read and remove two-column rows of ncconfiglist, and
 * that colour the zero-status label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;


namespace SyreMex {
    public partial class frmGW_ota_config : Form, IToolkitForm, IRemoteConfig {

        /// <summary>
        /// Builds a battery-life figure in three stages: gather and parse the inputs, pick a
        /// warning or "Unknown" text where one applies, otherwise compute capacity and pass it to
        /// displayBatteryLifeA2. The warning checks come before the parse check, so a repeater or
        /// always-on warning shows even when the text boxes hold unparseable values.
        /// </summary>
        private void updateBatteryLifeA2() {
            // allSet acts as a gate chain: each later parse runs only if every earlier input
            // succeeded. It ends true only when the interval is non-zero and all three text boxes
            // parse as decimals.
            bool allSet = false;
            decimal whourTimeOn = new decimal(0);  //sensor on (hours)
            decimal currentSensor1 = new decimal(0);  //sensor 1 current draw (mAmps)
            decimal currentSensor2 = new decimal(0);  //sensor 2 current draw (mAmps)
            //Device types bypass checkin setting logic on config form, need device checkin interval
            decimal xSeconds = (decimal)getCheckinIntSeconds();  //checkinInterval in seconds         

            // This check keeps the division further down safe: any path that reaches the
            // calculation has allSet true, which needs a non-zero xSeconds.
            if (0 != xSeconds) { //have a checkin interval
                allSet = true;
            }
            if (allSet) {
                allSet = false;
                // When TryParse fails the out value is zero, but allSet stays false, so that zero
                // never reaches the calculation.
                if (decimal.TryParse(sensoronbox.Text, out whourTimeOn)) { //convert to get sensor on time
                    allSet = true;
                }
            }
            if (allSet) {
                allSet = false;
                if (decimal.TryParse(tbCurrentSensor1.Text, out currentSensor1)) { //convert to get sensor current
                    allSet = true;
                }
            }
            if (allSet) {
                allSet = false;
                if (decimal.TryParse(tbCurrentSensor2.Text, out currentSensor2)) { //convert to get sensor current

                    allSet = true;
                }
            }

            // This only sets a starting text and alignment for types other than AW3D_STD; the
            // warning branches and the calculation below still run for every type and can replace
            // it. The red warning branches change colour and text but not TextAlign, so alignment
            // stays whatever was last set.
            if ((int)renvoVik.DeviceType.DEV_TYPE_AW3D_STD != lastDevType) {
                lblBattLifeBox.ForeColor = SystemColors.ControlText;
                lblBattLifeBox.TextAlign = ContentAlignment.MiddleCenter;
                lblBattLifeBox.Text = "Unknown";
            }
            // The branches are ordered from most to least specific: repeater radio together with
            // always-on must be tested before either one alone, or its longer message would never
            // be shown.
            if (radiomodebox.Text == renvoVik.strRadioMode[0] && this.alwaysonsensor.Checked) { //repeater radio and sensor always on
                lblBattLifeBox.ForeColor = Color.Red;
                lblBattLifeBox.Text = "Use Solar or DC power. (High power draw with Sensor Always On and Repeater radio results in reduced solar capacity. Use only when absolutely necessary.)";
                return;
            }
            else if (radiomodebox.Text == renvoVik.strRadioMode[0]) { //repeater radio
                lblBattLifeBox.ForeColor = Color.Red;
                lblBattLifeBox.Text = "Use Solar or DC power with Repeater radio.";
                return;
            }
            else if (this.alwaysonsensor.Checked) { //sensor always on (and not repeater radio)
                lblBattLifeBox.ForeColor = Color.Red;
                lblBattLifeBox.Text = "Use Solar or DC power with Sensor Always On.";
                return;
            }
            else if (!allSet) { //some required variable not set (should not occur with new logic)
                lblBattLifeBox.ForeColor = SystemColors.ControlText;
                lblBattLifeBox.TextAlign = ContentAlignment.MiddleCenter;
                lblBattLifeBox.Text = "Unknown";
                return;
            }

            //calculations
            decimal avgCurrentSensor;
            decimal mAmpsBus = new decimal(1270);  //amp-hours baseline
            decimal mAmpHoursSensor;
            // Worked example: sensor currents 2 and 0, sensor-on time 1, interval 3600 s gives
            // avgCurrentSensor = 2 * 3.8 / 0.65 ≈ 11.692.
            avgCurrentSensor = ((currentSensor1 + currentSensor2) * 3.8m / 0.65m);
            // Continuing the example: (422232 + 11.692 * 8760 * 1) / 3600 ≈ 524656.6 / 3600 ≈
            // 145.74. A longer check-in interval shrinks this term, because the whole sum is
            // divided by xSeconds.
            mAmpHoursSensor = ((new decimal(422232)) + (avgCurrentSensor * (new decimal(8760)) * whourTimeOn)) / xSeconds;
            mAmpsBus += mAmpHoursSensor;
            decimal capacity;
            // Continuing the example: mAmpsBus = 1270 + 145.74 ≈ 1415.74, so capacity ≈ 28800 /
            // 1415.74 ≈ 20.34. A larger draw gives a smaller capacity.
            capacity = 28800.0m / mAmpsBus;
            displayBatteryLifeA2(capacity);
        }

        /// <summary>
        /// Every input that feeds the estimate routes to updateBatteryLife. The TextChanged
        /// handlers fire on each keystroke, so the figure is recomputed as the user types.
        /// checkinbox is wired for both selection and text changes, so picking from the list and
        /// typing both refresh it.
        /// </summary>
        private void checkinbox_SelectedIndexChanged(object sender, EventArgs e) {
            updateBatteryLife();
        }

        private void checkinbox_TextChanged(object sender, EventArgs e) {
            updateBatteryLife();
        }

        private void sensoronbox_TextChanged(object sender, EventArgs e) {
            updateBatteryLife();
        }

        private void tbCurrentSensor1_TextChanged(object sender, EventArgs e) {
            updateBatteryLife();
        }

        private void tbCurrentSensor2_TextChanged(object sender, EventArgs e) {
            updateBatteryLife();
        }

        private void radiomodebox_SelectedIndexChanged(object sender, EventArgs e) {
            updateBatteryLife();
        }

        private void sensormodebox_SelectedIndexChanged(object sender, EventArgs e) {
            updateBatteryLife();
        }
        /// <summary>
        /// Gives each device type its own set of usable controls. Types not matched by any branch
        /// fall through to UnlockAllButtons. Controls that LockButtons does not touch, such as
        /// battlifeboxA2, the radio-mode row and zeroCountersToolStripMenuItem, keep the state a
        /// previous call left unless the chosen branch sets them.
        /// </summary>
        public void UnlockButtonsForDeviceType(int type) {
            // Stored before anything else so that updateBatteryLifeA2 can compare against this
            // type.
            lastDevType = type;
            // Must run before the per-type branches: they only switch controls on, relying on this
            // reset to turn off anything the previous device type enabled.
            LockButtons();
            // Force check-in, refresh and network provisioning are re-enabled for every type,
            // including types handled by UnlockAllButtons.
            btnForceCheckin.Enabled = true;
            refreshbtn.Enabled = true;
            networkProvisioningToolStripMenuItem.Enabled = true;

            if (type == (int)renvoVik.DeviceType.DEV_TYPE_AW3_SERIES
                  || type == (int)renvoVik.DeviceType.DEV_TYPE_AW3D_STD
                  || type == (int)renvoVik.DeviceType.DEV_TYPE_AW3AD_CIP
                  || type == (int)renvoVik.DeviceType.DEV_TYPE_AW3A_CIP) {
                stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                digitalInputDebounceToolStripMenuItem.Enabled = true;
                zeroCounter1ToolStripMenuItem.Enabled = true;

                generalbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = gbDigital.Enabled = true;
                // In the AW3 family the radio-mode, channel-B sensor-on-time and sensor power-mode
                // rows are disabled, and sensor power is fixed to channel A with channel B cleared
                // and locked.
                lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
                lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;
                lblpowermode.Enabled = sensormodebox.Enabled = setsensormode.Enabled = false;
                sensorpowerpanel.Enabled = false;
                chApower.Checked = true;
                chBpower.Enabled = chBpower.Checked = false;

                lblchan1.Enabled = lblchan2.Enabled = relay1mode.Enabled = relay2mode.Enabled = relay1setmode.Enabled = relay2setmode.Enabled = false;
                // AW3_SERIES also loses the channel-B scaling row and has analog zero pinned to
                // channel A.
                if ((int)renvoVik.DeviceType.DEV_TYPE_AW3_SERIES == type) { //A2 series
                    lblscalingtypeB.Enabled = scaletypeboxB.Enabled = lblscalehighB.Enabled = scalehighboxB.Enabled = lblscalelowB.Enabled = scalelowboxB.Enabled = false;
                    chAzero.Checked = true;
                    chBzero.Enabled = chBzero.Checked = false;
                }
                else if ((int)renvoVik.DeviceType.DEV_TYPE_AW3A_CIP == type || (int)renvoVik.DeviceType.DEV_TYPE_AW3AD_CIP == type) {
                    // The two CIP variants lose the sensor power and analog boxes that were
                    // enabled just above. Only AW3A_CIP has the extra branch below; AW3AD_CIP gets
                    // no battery-life box here.
                    sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = false;
                    if ((int)renvoVik.DeviceType.DEV_TYPE_AW3A_CIP == type) {
                        // These assignments override the true values set at the start of this
                        // branch, so the digital-input menu items for AW3A_CIP follow
                        // bA2Thermocouple2DISupported instead.
                        stateChangeLatchSettingsToolStripMenuItem.Enabled = bA2Thermocouple2DISupported;
                        digitalInputDebounceToolStripMenuItem.Enabled = bA2Thermocouple2DISupported;
                        zeroCountersToolStripMenuItem.Enabled = bA2Thermocouple2DISupported;
                        zeroBothCountersToolStripMenuItem.Enabled = bA2Thermocouple2DISupported;
                        zeroCounter1ToolStripMenuItem.Enabled = bA2Thermocouple2DISupported;
                        zeroCounter2ToolStripMenuItem.Enabled = bA2Thermocouple2DISupported;
                        thermoCoupleZeroToolStripMenuItem.Enabled = bA2Thermocouple2DISupported;
                        setstatechange.Enabled = bA2Thermocouple2DISupported;
                        statechangebox.Enabled = bA2Thermocouple2DISupported;

                        lblchan1.Enabled = lblchan2.Enabled = false;
                        relay1mode.Text = "";
                        relay2mode.Text = "";
                        relay1mode.Enabled = relay2mode.Enabled = relay1setmode.Enabled = relay2setmode.Enabled = false;
                        battlifeboxA2.Enabled = true;

                    }
                }
                else {
                    // Reached only by DEV_TYPE_AW3D_STD, since the other three types of this
                    // branch are handled above.
                    battlifeboxA2.Enabled = true;
                }
                // Three sensor-power states: always-on locks the on-time box and shows "Always
                // On"; otherwise the button text offers the opposite of the current sensorOn
                // state.
                if (alwaysOn) {
                    sensoronbox.Enabled = false;
                    set_sensorpower("Always On");
                }
                else {
                    sensoronbox.Enabled = true;
                    if (sensorOn) {
                        set_sensorpower("Turn Off");
                    }
                    else {
                        set_sensorpower("Turn On");
                    }
                }
                // Alarms are never disabled here; LockButtons has already turned them off, so they
                // stay off when bAlarmsSupported is false.
                if (bAlarmsSupported) {
                    gbAlarms.Enabled = true;
                }
            }
            else if (type == (int)renvoVik.DeviceType.DEV_TYPE_BT100) {
                // BT100 has no always-on mode: the checkbox is cleared and disabled, and the
                // sensor power panel can be used only while the sensor is off.
                stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                digitalInputDebounceToolStripMenuItem.Enabled = true;
                zeroCounter1ToolStripMenuItem.Enabled = true;

                generalbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = gbDigital.Enabled = true;
                lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
                lblpowermode.Enabled = sensormodebox.Enabled = setsensormode.Enabled = false;

                lblchan1.Enabled = relay1mode.Enabled = relay1setmode.Enabled = lblchan2.Enabled = relay2mode.Enabled = relay2setmode.Enabled = false;
                alwaysonsensor.Enabled = alwaysonsensor.Checked = false;
                if (sensorOn) {
                    sensorpowerpanel.Enabled = false;
                    set_sensorpower("Turn Off");
                }
                else {
                    sensorpowerpanel.Enabled = true;
                    set_sensorpower("Turn On");
                }

            }
            else if (type == (int)renvoVik.DeviceType.DEV_TYPE_2CHDIN) {
                stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                digitalInputDebounceToolStripMenuItem.Enabled = true;
                zeroBothCountersToolStripMenuItem.Enabled = true;
                zeroCounter1ToolStripMenuItem.Enabled = true;
                zeroCounter2ToolStripMenuItem.Enabled = true;

                generalbox.Enabled = relaybox.Enabled = gbDigital.Enabled = true;
                lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
            }
            else if (type == (int)renvoVik.DeviceType.DEV_TYPE_2R) {
                generalbox.Enabled = relaybox.Enabled = gbDigital.Enabled = true;
                lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
                lblchan1.Enabled = relay1mode.Enabled = relay1setmode.Enabled = lblchan2.Enabled = relay2mode.Enabled = relay2setmode.Enabled = false;
            }
            else if (type == (int)renvoVik.DeviceType.DEV_TYPE_MODBUS
                  || type == (int)renvoVik.DeviceType.DEV_TYPE_MODBUS_2
                  || type == (int)renvoVik.DeviceType.DEV_TYPE_MODBUS_3) {
                // Modbus types get the steps box but not the Modbus ID row.
                generalbox.Enabled = modbusstepsbox.Enabled = true;
                lblmodbusid.Enabled = modbusidbox.Enabled = setmodbusidBtn.Enabled = false;
                lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
                modbusRegistersToolStripMenuItem.Enabled = true;
            }
            else if (type == (int)renvoVik.DeviceType.DEV_TYPE_2RSDI) {
                // For 2RSDI the general box is enabled, but its check-in row is disabled.
                generalbox.Enabled = true;
                lblcheckin.Enabled = checkinbox.Enabled = setcheckininterval.Enabled = false;
                lblradiomode.Enabled = radiomodebox.Enabled = setradiomode.Enabled = false;
            }
            else if (type == (int)renvoVik.DeviceType.DEV_TYPE_AW3F_CIP) {
                // AW3F_CIP mirrors the AW3 family's channel-A-only setup. It also disables the
                // analog zero panel and enables deadband when bDeadbandSupported is set.
                editAdaptiveReportingSettingsToolStripMenuItem.Enabled = true;
                specificGravityToolStripMenuItem.Enabled = true;
                analogSensorCalibrationToolStripMenuItem.Enabled = true;
                setSensorPowerModeHIGHToolStripMenuItem.Enabled = true;
                configureForNAMURToolStripMenuItem.Enabled = true;
                radioStatsToolStripMenuItem.Enabled = bConfigRadioStatsSupported;

                generalbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = true;

                lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;
                sensorpowerpanel.Enabled = false;
                chApower.Checked = true;
                chBpower.Enabled = chBpower.Checked = false;

                lblscalingtypeB.Enabled = scaletypeboxB.Enabled = lblscalehighB.Enabled = scalehighboxB.Enabled = lblscalelowB.Enabled = scalelowboxB.Enabled = false;
                analogzeropanel.Enabled = false;
                chAzero.Checked = true;
                chBzero.Enabled = chBzero.Checked = false;
                if (alwaysOn) {
                    sensoronbox.Enabled = false;
                    set_sensorpower("Always On");
                }
                else {
                    sensoronbox.Enabled = true;
                    if (sensorOn) {
                        set_sensorpower("Turn Off");
                    }
                    else {
                        set_sensorpower("Turn On");
                    }
                }
                if (bAlarmsSupported) {
                    gbAlarms.Enabled = true;
                }
                if (bDeadbandSupported) {
                    gbZeroDeadband.Enabled = true;
                }
                battlifeboxA2.Enabled = true;
            }
            else if (type == (int)renvoVik.DeviceType.DEV_TYPE_2C2R) {
                stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                digitalInputDebounceToolStripMenuItem.Enabled = true;
                zeroBothCountersToolStripMenuItem.Enabled = true;
                zeroCounter1ToolStripMenuItem.Enabled = true;
                zeroCounter2ToolStripMenuItem.Enabled = true;
                radioStatsToolStripMenuItem.Enabled = bConfigRadioStatsSupported;

                generalbox.Enabled = gbDigital.Enabled = true;
                lblchan1.Enabled = relay1mode.Enabled = relay1setmode.Enabled = lblchan2.Enabled = relay2mode.Enabled = relay2setmode.Enabled = false;
                battlifeboxA2.Enabled = true;
            }
            else if (type == (int)renvoVik.DeviceType.DEV_TYPE_MODBUS_XM) {
                // The DLS2100 configuration and register menus need OTA PDU support and a config
                // version of at least 0.65. The decimal constructor (65, 0, 0, false, 2) means 65
                // with two decimal places.
                radioStatsToolStripMenuItem.Enabled = bConfigRadioStatsSupported;

                generalbox.Enabled = sensorpowerbox.Enabled = modbusstepsbox.Enabled = true;
                lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;
                sensorpowerpanel.Enabled = false;
                chApower.Checked = true;
                chBpower.Enabled = chBpower.Checked = false;
                if (alwaysOn) {
                    sensoronbox.Enabled = false;
                    set_sensorpower("Always On");
                }
                else {
                    sensoronbox.Enabled = true;
                    if (sensorOn) {
                        set_sensorpower("Turn Off");
                    }
                    else {
                        set_sensorpower("Turn On");
                    }
                }
                configureForElectrolabDLS2100ToolStripMenuItem.Enabled = true;
                electrolabDLS2100ConfigurationToolStripMenuItem.Enabled = theParent.ota_pdu_supported && (theParent.configMainVerNum >= (new decimal(65, 0, 0, false, 2)));
                modbusRegistersToolStripMenuItem.Enabled = theParent.ota_pdu_supported && (theParent.configMainVerNum >= (new decimal(65, 0, 0, false, 2)));
            }
            else if (type == (int)renvoVik.DeviceType.DEV_TYPE_2C2R_XM) {
                // Same layout as MODBUS_XM plus the digital inputs, but its version gate is 0.58,
                // that is 58 with scale 2.
                stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                digitalInputDebounceToolStripMenuItem.Enabled = true;
                zeroBothCountersToolStripMenuItem.Enabled = true;
                zeroCounter1ToolStripMenuItem.Enabled = true;
                zeroCounter2ToolStripMenuItem.Enabled = true;
                radioStatsToolStripMenuItem.Enabled = bConfigRadioStatsSupported;

                generalbox.Enabled = sensorpowerbox.Enabled = gbDigital.Enabled = modbusstepsbox.Enabled = true;
                lblsensorontimeB.Enabled = sensoronboxB.Enabled = setsensorontimeB.Enabled = false;
                sensorpowerpanel.Enabled = false;
                chApower.Checked = true;
                chBpower.Enabled = chBpower.Checked = false;
                lblchan1.Enabled = relay1mode.Enabled = relay1setmode.Enabled = lblchan2.Enabled = relay2mode.Enabled = relay2setmode.Enabled = false;
                if (alwaysOn) {
                    sensoronbox.Enabled = false;
                    set_sensorpower("Always On");
                }
                else {
                    sensoronbox.Enabled = true;
                    if (sensorOn) {
                        set_sensorpower("Turn Off");
                    }
                    else {
                        set_sensorpower("Turn On");
                    }
                }
                configureForElectrolabDLS2100ToolStripMenuItem.Enabled = true;
                electrolabDLS2100ConfigurationToolStripMenuItem.Enabled = theParent.ota_pdu_supported && (theParent.configMainVerNum >= (new decimal(58, 0, 0, false, 2)));
                modbusRegistersToolStripMenuItem.Enabled = theParent.ota_pdu_supported && (theParent.configMainVerNum >= (new decimal(58, 0, 0, false, 2)));
            }
            else if (type == (int)renvoVik.DeviceType.DEV_TYPE_TURBINE) {
                // Turbine devices get only the general and turbine boxes, the volume-zero item and
                // battery life.
                zeroTotalVolumeToolStripMenuItem.Enabled = true;
                radioStatsToolStripMenuItem.Enabled = bConfigRadioStatsSupported;
                generalbox.Enabled = gbTurbine.Enabled = true;
                battlifeboxA2.Enabled = true;
            }
            else if (type == (int)renvoVik.DeviceType.DEV_TYPE_AW3A_LOW_ONLY
                  || type == (int)renvoVik.DeviceType.DEV_TYPE_AW3A_LOW_ONLY_High_Imp
                  || type == (int)renvoVik.DeviceType.DEV_TYPE_AW3F_LOW_IMP) {
                // Float calibration is for AW3F_LOW_IMP only, while thermocouple zero is for the
                // two AW3A low-only types. The battery-life box is enabled for the AW3A types but
                // not for AW3F_LOW_IMP.
                if (type == (int)renvoVik.DeviceType.DEV_TYPE_AW3F_LOW_IMP) {
                    floatScoutCalibrationToolStripMenuItem.Enabled = true;
                }
                thermoCoupleZeroToolStripMenuItem.Enabled = (type == (int)renvoVik.DeviceType.DEV_TYPE_AW3A_LOW_ONLY)
                   || (type == (int)renvoVik.DeviceType.DEV_TYPE_AW3A_LOW_ONLY_High_Imp);
                radioStatsToolStripMenuItem.Enabled = bConfigRadioStatsSupported;
                generalbox.Enabled = true;
                battlifeboxA2.Enabled = !(type == (int)renvoVik.DeviceType.DEV_TYPE_AW3F_LOW_IMP);
            }
            else {
                // Fallback for unrecognised types: everything is enabled.
                UnlockAllButtons();
            }
        }

        /// <summary>
        /// Resets every group box and menu item that a device-type branch may enable. Child
        /// controls inside these boxes keep their own Enabled values, but they cannot be used while
        /// their box is disabled.
        /// </summary>
        public void LockButtons() {
            generalbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = gbDigital.Enabled = gbTurbine.Enabled = false;
            modbusstepsbox.Enabled = false;
            btnForceCheckin.Enabled = false;
            refreshbtn.Enabled = false;
            gbAlarms.Enabled = gbZeroDeadband.Enabled = false;
            editAdaptiveReportingSettingsToolStripMenuItem.Enabled = false;
            stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
            networkProvisioningToolStripMenuItem.Enabled = false;
            digitalInputDebounceToolStripMenuItem.Enabled = false;
            specificGravityToolStripMenuItem.Enabled = false;
            setSensorPowerModeHIGHToolStripMenuItem.Enabled = false;
            configureForNAMURToolStripMenuItem.Enabled = false;
            radioStatsToolStripMenuItem.Enabled = false;
            zeroTotalVolumeToolStripMenuItem.Enabled = false;
            floatScoutCalibrationToolStripMenuItem.Enabled = false;
            analogSensorCalibrationToolStripMenuItem.Enabled = false;
            thermoCoupleZeroToolStripMenuItem.Enabled = false;
            configureForElectrolabDLS2100ToolStripMenuItem.Enabled = false;
            electrolabDLS2100ConfigurationToolStripMenuItem.Enabled = false;
            modbusRegistersToolStripMenuItem.Enabled = false;
            zeroBothCountersToolStripMenuItem.Enabled = false;
            zeroCounter1ToolStripMenuItem.Enabled = false;
            zeroCounter2ToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Enables the same set that LockButtons disables. Alarms, deadband, radio stats and the
        /// OTA PDU menus still follow their feature flags, and the PDU menus get no config-version
        /// check here.
        /// </summary>
        public void UnlockAllButtons() {
            generalbox.Enabled = sensorpowerbox.Enabled = analogbox.Enabled = analogzerobox.Enabled = relaybox.Enabled = gbDigital.Enabled = gbTurbine.Enabled = true;
            modbusstepsbox.Enabled = true;
            btnForceCheckin.Enabled = true;
            refreshbtn.Enabled = true;
            gbAlarms.Enabled = bAlarmsSupported;
            gbZeroDeadband.Enabled = bDeadbandSupported;
            editAdaptiveReportingSettingsToolStripMenuItem.Enabled = true;
            stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
            networkProvisioningToolStripMenuItem.Enabled = true;
            digitalInputDebounceToolStripMenuItem.Enabled = true;
            specificGravityToolStripMenuItem.Enabled = true;
            setSensorPowerModeHIGHToolStripMenuItem.Enabled = true;
            configureForNAMURToolStripMenuItem.Enabled = true;
            radioStatsToolStripMenuItem.Enabled = bConfigRadioStatsSupported;
            zeroTotalVolumeToolStripMenuItem.Enabled = true;
            floatScoutCalibrationToolStripMenuItem.Enabled = true;
            analogSensorCalibrationToolStripMenuItem.Enabled = true;
            thermoCoupleZeroToolStripMenuItem.Enabled = true;
            configureForElectrolabDLS2100ToolStripMenuItem.Enabled = true;
            electrolabDLS2100ConfigurationToolStripMenuItem.Enabled = theParent.ota_pdu_supported;
            modbusRegistersToolStripMenuItem.Enabled = theParent.ota_pdu_supported;
            zeroBothCountersToolStripMenuItem.Enabled = true;
            zeroCounter1ToolStripMenuItem.Enabled = true;
            zeroCounter2ToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Keeps one row per key: adds a new two-column row, or overwrites column 1 of an existing
        /// one. The lookup matches by leading text, so keys that are prefixes of one another can
        /// resolve to the same row.
        /// </summary>
        public void AddOrUpdateListViewItem(string item, string sub_item) {
            ListViewItem id_item = ncconfiglist.FindItemWithText(item);

            if (id_item == null) {
                ncconfiglist.Items.Add(item).SubItems.Add(sub_item);
            }
            else {
                // Expects the found row to have a second column, as rows created just above do.
                id_item.SubItems[1].Text = sub_item;
            }
        }

        public void RemoveListViewItem(string item) {
            ListViewItem id_item = ncconfiglist.FindItemWithText(item);

            // Does nothing when no row matches.
            if (id_item != null) {
                ncconfiglist.Items.Remove(id_item);
            }
        }

        public string GetListViewSubItem(string item) {
            ListViewItem id_item = ncconfiglist.FindItemWithText(item);

            // An empty string is returned both for a missing row and for a row whose value is
            // empty, so callers cannot tell the two apart.
            if (id_item == null) {
                return String.Empty;
            }
            else {
                return id_item.SubItems[1].Text;
            }
        }
        private void setZeroLabelText(FontColor color, string message) {
            // Only RED gives red text; every other FontColor value shows black.
            if (FontColor.RED == color) {
                zerolabel.ForeColor = Color.Red;
                zerolabel.Text = message;
            }
            else {
                zerolabel.ForeColor = Color.Black;
                zerolabel.Text = message;
            }
        }
    }
}
