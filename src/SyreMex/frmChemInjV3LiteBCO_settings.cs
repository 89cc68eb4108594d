/*
 * Implements a settings dialog that shows the values held in the parent form's cic_data, lets the
 * user edit them, checks each entry and writes the changed ones back. Each editable setting has an
 * IsValid method that parses the control's text into a matching tmp field, a HasChanged method
 * that compares that parsed value with cic_data once cic_data.isSynced is set, and a change
 * handler that colours the control red, yellow or normal through setBackColor. setBackColor counts
 * yellow controls, and Apply is enabled only while that count is above zero. Apply runs
 * READ_systemSettings, then either the parent's remote-config calls or SET_systemSettings, which
 * sends one serial command per changed setting and stops at the first failure. After a successful
 * send or Refresh, FILL_systemSettings copies cic_data back into the controls and clears all
 * highlighting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using System.Runtime.CompilerServices;

namespace SyreMex
{
    public partial class frmChemInjV3LiteBCO_settings : Form, IToolkitForm
    {
        /// <summary>
        /// Keeps a reference to the owning form, whose cic_data, serial port and command methods
        /// every later step uses; the dialog cannot work without it.
        /// </summary>
        public frmChemInjV3LiteBCO_settings(frmChemInjV3LiteBCO theParent)
        {
            InitializeComponent();
            ToolkitLocale.setup(this);
            parentForm = theParent;
            // In remote configuration mode the whole Manual Calibration Device group, including
            // the voltage adjust calculator button, is disabled so those two values cannot be
            // edited from here.
            if (parentForm.bRemoteConfig)
            {
                gbManualCalDevice.Enabled = false;
            }
        }

        /******************************************************
         * locks buttons when its doing stuff
         * **************************************************/
        public void LockButtons()
        {
            // Disabling the form disables every child control at once, so the user cannot press
            // Apply or Refresh again, or edit fields, while a blocking exchange with the
            // controller is running.
            this.Enabled = false;
        }

        /******************************************************
         * unlocks buttons when its done doing stuff
         * **************************************************/
        public void UnlockButtons()
        {
            this.Enabled = true;
            // Apply is re-enabled only if its back colour is still yellow, which setBackColor sets
            // while at least one field holds a valid, changed value; after FILL_systemSettings
            // clears every field, Apply therefore stays disabled.
            this.applyButton.Enabled = (Color.Yellow == applyButton.BackColor) ? true : false;
        }

        /******************************************************
         * When the user closes the settings dialog
        * ****************************************************/

        private void frmChemInjSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close is cancelled and the form only hidden, so the same instance, its entered
            // text and its change counter survive and are shown again the next time the parent
            // displays it.
            this.Hide();
            e.Cancel = true;
        }

        /*********************************************************
         * When the user clicks on Apply, this function will send 
         * all the settings that have changed
         * ******************************************************/

        private void applyButton_Click(object sender, EventArgs e)
        {
            // bIsOK starts true, so validation always runs first; any error text from
            // READ_systemSettings is shown in a message box and nothing is sent.
            bool bIsOK = true;
            if (bIsOK)
            {
                // READ_systemSettings also computes tmpTempSensorBits, which SET_systemSettings
                // reads but never computes itself, so it has to run before any send.
                string errMsg = READ_systemSettings();
                if (string.Empty != errMsg)
                {
                    bIsOK = false;
                    MessageBox.Show(errMsg,
                                    "Invalid Entries",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }

            if (bIsOK)
            {
                LockButtons();

                bool bGotSystem;
                // In remote mode the parent sends everything and then reads back all parameters;
                // the read-back is only attempted if the set succeeded, and a failure of either
                // leaves bGotSystem false.
                if (parentForm.bRemoteConfig)
                {
                    statusLabel.Text = "Setting all system settings...";
                    bGotSystem = parentForm.RC_SET_systemSettings(true);
                    if (bGotSystem)
                    {
                        statusLabel.Text = "Getting all configurable parameters.";
                        bGotSystem = parentForm.RC_GET_AllParameters(true);
                    }
                }
                else
                {
                    // In direct mode only the settings whose HasChanged method reports a
                    // difference are sent, one serial command each.
                    bGotSystem = SET_systemSettings();
                }

                // On success the controls are refilled from cic_data, which also resets every
                // highlight and the changed-settings count; on failure the user's edits and yellow
                // fields stay as they were so Apply can be tried again.
                if (bGotSystem)
                {
                    FILL_systemSettings();
                    statusLabel.Text = "Success";
                }
                else
                    statusLabel.Text = "Timed out setting system settings";


                UnlockButtons();
            }//if(bIsOK)
        }

        /*********************************************************
         * When the user clicks on Refresh, this function will read 
         * the system data and then fill it.
         * ******************************************************/

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Refresh discards no text until the read succeeds; if it times out, the fields keep
            // whatever the user had typed.
            bool bGotSystem = false;
            LockButtons();

            // bRefreshing makes every change handler skip its colouring while the parent fetches
            // data. It is cleared again before FILL_systemSettings runs, so the handlers do fire
            // during the refill and compare each field against the freshly read cic_data.
            bRefreshing = true;

            if (parentForm.bRemoteConfig)
            {
                statusLabel.Text = "Getting all configurable parameters.";
                bGotSystem = parentForm.RC_GET_AllParameters(true);
            }
            else
            {
                statusLabel.Text = "Getting controller settings...";
                bGotSystem = parentForm.GET_settingsController(true);
            }

            bRefreshing = false;

            if (bGotSystem)
            {
                FILL_systemSettings();
                statusLabel.Text = "Success";
            }
            else
                statusLabel.Text = "Timed out getting system settings";
            UnlockButtons();
        }
        /********************************************************
         * Check settings
         * ****************************************************/
        public string READ_systemSettings()
        {
            // Collects one line per invalid field into a single message; an empty string means
            // every field parsed and passed its range checks. Each IsValid call also leaves its
            // parsed value in the matching tmp field.
            string errMsg = "";

            // High and low scales are done together. This is not load/save friendly.
            if (!PRESSURE_lowIsValid())
            {
                errMsg += "-Pressure Range Low\n";
            }

            // The low check above compares against tmpScaleHigh as left by the previous high
            // parse, and this high check then reparses and compares against the low just parsed,
            // so both must be checked together for the pair rule low < high to mean the current
            // text. Example: low 5 and high 200 passes both; low 200 and high 5 fails both.
            if (!PRESSURE_highIsValid())
            {
                errMsg += "-Pressure Range High\n";
            }

            // Bit 0 is set when the Sensor radio button is selected and bit 1 when the high
            // temperature shutoff is enabled, giving a value from 0 to 3. Example: Sensor selected
            // and shutoff enabled gives 1 | 2 = 3; Modbus Register selected with shutoff off gives
            // 0.
            tmpTempSensorBits = 0;
            if (rbTempSensor.Checked)
                tmpTempSensorBits |= 1;

            if (enableHighTemp.Checked)
                tmpTempSensorBits |= 2;


            if (!HIGHTEMPIsValid())
            {
                errMsg += "-High Temp. Shutoff\n";
            }

            // A failed TryParse leaves tmpSensorOffset at 0, which lies inside -36.0 to 120.0, so
            // text that cannot be parsed gets the short message and only a parsed number outside
            // the range gets the range message. Example: 150 reports the range, abc reports only
            // the field name.
            if (!OFFSIsValid())
            {
                if (tmpSensorOffset < MIN_SENSOR_OFFS ||
                    tmpSensorOffset > MAX_SENSOR_OFFS)
                {
                    errMsg += "-Sensor Physical Offset: Must be in the range -36.0 and 120.0 inches.\n";
                }
                else
                {
                    errMsg += "-Sensor Physical Offset\n";
                }
            }

            // A failed parse leaves tmpMinTankLevel at 0, which is below MIN_LEVEL, so unparsable
            // text also produces the 1-inch minimum message. There is no upper limit on this
            // field.
            if (!MINLEVELIsValid())
            {
                if (MIN_LEVEL > tmpMinTankLevel)
                {
                    errMsg += "-Minimum Fluid Level: Must be a minimum of 1-inch.\n";
                }
                else
                {
                    errMsg += "-Minimum Fluid Level\n";
                }
            }


            bool bAreSightTubeDimensionsValid = true;
            if (!tbSightTubeBottomIsValid())
            {
                bAreSightTubeDimensionsValid = false;
                errMsg += "-To Bottom of Sight Glass\n";
            }

            if (!tbSightTubeTopIsValid())
            {
                bAreSightTubeDimensionsValid = false;
                errMsg += "-To Top of Sight Glass\n";
            }

            // The ordering check runs only when both sight glass values parsed, so a bad entry is
            // not reported twice. Example: bottom 12 and top 10, or both 10, add the below-the-top
            // error; bottom 2 and top 10 pass.
            if (bAreSightTubeDimensionsValid &&
                tmpSightTubeBottom >= tmpSightTubeTop)
            {
                errMsg += "-Bottom of sight glass must be below the top\n";
            }


            // For the two preset entries TDIAMIsValid always succeeds; for typed text, a failed
            // parse leaves tmpSightTubeDiam at 0, below MIN_SIGHT_TUBE_DIAM, so unparsable text
            // gets the range message.
            if (!TDIAMIsValid())
            {
                if (tmpSightTubeDiam < MIN_SIGHT_TUBE_DIAM ||
                    tmpSightTubeDiam > MAX_SIGHT_TUBE_DIAM)
                {
                    errMsg += "-Sight Glass/Tube ID: Must be in the range 0.125 and 10.00\n";
                }
                else
                {
                    errMsg += "-Sight Glass/Tube ID\n";
                }
            }

            if (!tbFlcMinChangeIsValid())
            {
                errMsg += "-Min Level Change\n";
            }

            if (!tbFlcIntervalIsValid())
            {
                errMsg += "-Max Pump On Time\n";
            }

            // Only a value below MIN_COLUMN_LEVEL, or unparsable text that leaves 0, gets the
            // 3-inch message; a parsed value above MAX_COLUMN_LEVEL, for example 12, gets the
            // short message.
            if (!MINCOLUMNLEVELIsValid())
            {
                if (MIN_COLUMN_LEVEL > tmpMinColumnLevel)
                {
                    errMsg += "-Minimum Column Level: Must be a minimum of 3-inches.\n";
                }
                else
                {
                    errMsg += "-Minimum Column Level\n";
                }
            }

            // The field parses as an unsigned integer, so negative or decimal text fails to parse,
            // leaves 0 and gets the short message; only a parsed whole number above 40 gets the
            // range message.
            if (!VOLTAGEADJUSTIsValid())
            {
                if (MAX_VOLTAGE_ADJUST < tmpPumpConstVoltageAdjust)
                {
                    errMsg += "-Pump Const Voltage Adjust: Must be in the range 0% and 40%.\n";
                }
                else
                {
                    errMsg += "-Pump Const Voltage Adjust\n";
                }
            }


            string s;

            // The flush validators build their own message lines, including the unit-specific
            // limits, and pass them back through s.
            if (!this.PreFlushTimeIsValid(out s))
                if (!string.IsNullOrEmpty(s))
                    errMsg += s;

            if (!this.SyncFlushIsValid(out s))
                if (!string.IsNullOrEmpty(s))
                    errMsg += s;

            if (!this.OverFlushTimeIsValid(out s))
                if (!string.IsNullOrEmpty(s))
                    errMsg += s;

            return errMsg;
        }
        
        /// <summary>
        /// Sends one command per changed setting, in a fixed order, each waiting with the argument
        /// 5 passed to SendCommand. The first command that fails sets a timeout message and returns
        /// false at once, so later settings are not sent while earlier ones already reached the
        /// controller. Each HasChanged call reparses its field, so the tmp values sent come from
        /// the current text.
        /// </summary>
        public bool SET_systemSettings()
        {
            bool bGotSystem = false;

            // If the serial port is closed nothing is sent and the method returns false, which the
            // caller reports as a timeout.
            if (parentForm.serialPort.IsOpen)
            {
                // Low and high are sent together in one scale command whenever either differs,
                // because the controller takes both limits at once. Example: with the controller
                // at 0 to 200, changing only high to 250 still sends both values, as 0 and 250.
                if (this.PRESSURE_highHasChanged() ||
                    this.PRESSURE_lowHasChanged())
                {
                    statusLabel.Text = "Setting pressure range...";
                    // CIC [0] Scale [0 lo] [1 hi]
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_SCALE, "cic 0 scale " +
                                                        tmpScaleLow.ToString(CultureInfo.InvariantCulture) +
                                                        " " +
                                                        tmpScaleHigh.ToString(CultureInfo.InvariantCulture),
                                                        5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting pressure range";
                        return bGotSystem;
                    }
                }

                // The temperature sensor bits carry both the sensor source and the shutoff enable,
                // so a change to either control resends the whole 0 to 3 value computed in
                // READ_systemSettings.
                if (this.enableHighTempHasChanged() ||
                    this.tempSensorHasChanged())
                {
                    statusLabel.Text = "Setting temperature sensor enable...";
                    // CIC [0] Temp.Sensor [0..3]
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_TEMP_SENSOR, "cic 0 temp.sensor " + tmpTempSensorBits.ToString(CultureInfo.InvariantCulture),
                                                        5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting temperature sensor enable";
                        return bGotSystem;
                    }
                }

                if (this.HIGHTEMPHasChanged())
                {
                    statusLabel.Text = "Setting high temperature shutoff...";
                    // CIC [0] HighTemp [shutoff]
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_HIGHTEMP,
                                        "cic 0 hightemp " + tmpHightempShutoff.ToString(CultureInfo.InvariantCulture),
                                        5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting high temperature shutoff";
                        return bGotSystem;
                    }
                }

                if (this.OFFSHasChanged())
                {
                    statusLabel.Text = "Setting controller sensor offset...";
                    // [0] OFFS [offset]
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_OFFS,
                                              "cic 0 offs " + tmpSensorOffset.ToString(CultureInfo.InvariantCulture),
                                              5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting controller sensor offset";
                        return bGotSystem;
                    }
                }

                if (this.MINLEVELHasChanged())
                {
                    statusLabel.Text = "Setting controller minimum tank level...";
                    // The controller takes the minimum tank level in hundredths of an inch; the
                    // cast truncates toward zero. Example: 2.5 becomes 250, and 2.555 becomes 255
                    // rather than 256. FILL_systemSettings divides by 100 to show inches again.
                    UInt16 temp = (UInt16)(tmpMinTankLevel * 100.0f);
                    // CIC [0] MinLevel [level]
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_MINLEVEL,
                                                        "cic 0 minlevel " + temp.ToString(CultureInfo.InvariantCulture),
                                                        5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting controller minimum tank level";
                        return bGotSystem;
                    }
                }

                // Values are formatted with the invariant culture so the decimal separator sent on
                // the serial line is always a period, whatever the Windows regional settings are.
                if (this.tbSightTubeBottomHasChanged())
                {
                    statusLabel.Text = "Setting inches to bottom of sight glass...";
                    //CCIC 0 TOFFSET [inch d.ddd]
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_TOFFSET,
                                                        "cic 0 toffset " + tmpSightTubeBottom.ToString(CultureInfo.InvariantCulture),
                                                        5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting inches to bottom of sight glass";
                        return bGotSystem;
                    }
                }

                if (this.tbSightTubeTopHasChanged())
                {
                    statusLabel.Text = "Setting inches to top of sight glass...";
                    //CCIC 0 THEIGHT [inch d.ddd]
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_THEIGHT,
                                                        "cic 0 theight " + tmpSightTubeTop.ToString(CultureInfo.InvariantCulture),
                                                        5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting inches to top of sight glass";
                        return bGotSystem;
                    }
                }

                if (this.TDIAMHasChanged())
                {
                    statusLabel.Text = "Setting controller sight tube diameter...";
                    // [0] TDIAM [diameter]
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_TDIAM,
                                              "cic 0 tdiam " + tmpSightTubeDiam.ToString(CultureInfo.InvariantCulture),
                                              5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting sight tube diameter";
                        return bGotSystem;
                    }
                }


                if (this.tbFlcMinChangeHasChanged())
                {
                    //CCIC 0 FLC.MINCHANGE [inches]
                    statusLabel.Text = "Setting controller FLC Min Change...";
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_FLC_MINCHANGE,
                                              "cic 0 FLC.MINCHANGE " + tmpMinChangeFLC.ToString(CultureInfo.InvariantCulture),
                                              5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting FLC Min Change";
                        return bGotSystem;
                    }
                }

                if (tbFlcIntervalHasChanged())
                {
                    statusLabel.Text = "Setting controller FLC Interval...";
                    //CCIC 0 FLC.INTERVAL {seconds}
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_FLC_INTERVAL,
                                              "cic 0 FLC.INTERVAL " + tmpIntervalFLC.ToString(CultureInfo.InvariantCulture),
                                              5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting FLC Interval";
                        return bGotSystem;
                    }
                }//FLC Interval

                if (MINCOLUMNLEVELHasChanged())
                {
                    statusLabel.Text = "Setting controller minimum column level...";
                    // Sent in hundredths like the tank level; MINCOLUMNLEVELIsValid limits the
                    // value to 3.0 to 10.0, so the number sent lies between 300 and 1000.
                    UInt16 temp = (UInt16)(tmpMinColumnLevel * 100.0f);
                    // CIC [0] Minimum Column Level [mincollevel]
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_MIN_COLUMN_LEVEL,
                                                        "cic 0 mincollevel " + temp.ToString(CultureInfo.InvariantCulture),
                                                        5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting controller minimum column level";
                        return bGotSystem;
                    }
                }

                if (this.VOLTAGEADJUSTHasChanged())
                {
                    statusLabel.Text = "Setting controller voltage adjustment...";
                    // CIC [0] Voltage Adjust [0...40]
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_VOLTAGE_ADJUST,
                                "cic 0 voltageadjust " + tmpPumpConstVoltageAdjust.ToString(CultureInfo.InvariantCulture),
                                5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting controller voltage adjustment";
                        return bGotSystem;
                    }
                }

                // The units are sent as the list index: 0 for Minutes and 1 for Hours, matching
                // the order of items in the combo box.
                if (PreFlushUnitsHasChanged())
                {
                    statusLabel.Text = "Setting pre-flush units...";
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_PREFLUSH_UNITS,
                                "cic 0 PREFLUSHUNITS " + cbPreFlushUnits.SelectedIndex.ToString(),
                                5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting pre-flush units";
                        return bGotSystem;
                    }
                }

                // The units command above is sent before the time, so when both change the time is
                // sent after the units it is expressed in.
                if (this.PreFlushTimeHasChanged())
                {
                    statusLabel.Text = "Setting pre-flush time...";
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_PREFLUSH_TIME,
                                "cic 0 PREFLUSHTIME " + tmpPreFlushTime.ToString(CultureInfo.InvariantCulture),
                                5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting pre-flush time";
                        return bGotSystem;
                    }
                }
                else  // Always send a GET regardless of whether or not we should actually
                {     // change the value. Finish the SET with a GET.
                    // With no argument the command only reads the value back, so it is sent
                    // whenever the time is unchanged, including when cic_data is not yet synced;
                    // its result alone decides whether this step counts as a timeout.
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_PREFLUSH_TIME,
                                "cic 0 PREFLUSHTIME",
                                5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out getting pre-flush units";
                        return bGotSystem;
                    }
                }

                if (this.SyncFlushHasChanged())
                {
                    statusLabel.Text = "Setting sync-flush time...";
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_SYNCFLUSH_PERCENT,
                                "cic 0 SYNCFLUSH " + tmpSyncFlush.ToString(CultureInfo.InvariantCulture),
                                5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting sync-flush time";
                        return bGotSystem;
                    }
                }

                if (OverFlushUnitsHasChanged())
                {
                    statusLabel.Text = "Setting over-flush units...";
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_OVERFLUSH_UNITS,
                                "cic 0 OVERFLUSHUNITS " + cbOverFlushUnits.SelectedIndex.ToString(), 
                                5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting over-flush units";
                        return bGotSystem;
                    }
                }

                if (this.OverFlushTimeHasChanged())
                {
                    statusLabel.Text = "Setting over-flush time...";
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_OVERFLUSH_TIME,
                                "cic 0 OVERFLUSHTIME " + tmpOverFlushTime.ToString(CultureInfo.InvariantCulture),
                                5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting over-flush time";
                        return bGotSystem;
                    }
                }
                else  // Always send a GET regardless of whether or not we should actually
                {     // change the value. Finish the SET with a GET.
                    // As with pre-flush, a read of the over-flush time goes out whenever no new
                    // value is sent, so every run with an open port reaches the controller at
                    // least with these two reads.
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_OVERFLUSH_TIME,
                                "cic 0 OVERFLUSHTIME",
                                5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out getting over-flush units";
                        return bGotSystem;
                    }
                }

                // The timebase index is 0 for Minutes, 1 for Hours and 2 for Days, matching the
                // combo box items.
                if (this.timebaseHasChanged())
                {
                    statusLabel.Text = "Setting time base...";
                    bGotSystem = parentForm.SendCommand(SerialCommand.CIC_TB,
                                "cic 0 tb " + cbTimebase.SelectedIndex.ToString(),
                                5);

                    if (!bGotSystem)
                    {
                        statusLabel.Text = "Timed out setting time base";
                        return bGotSystem;
                    }
                }
            }

            // When the timebase is unchanged, the value returned is the result of the over-flush
            // time step, because every earlier failure has already returned.
            return bGotSystem;
        }
        /// <summary>
        /// Copies every cic_data value into its control, converting stored units back to display
        /// units, then resets every control's colour. Setting the text raises each change handler,
        /// which compares against the same cic_data; the explicit resets at the end then clear any
        /// yellow left from earlier editing and bring the changed-settings count down accordingly.
        /// </summary>
        public void FILL_systemSettings()
        {
            PRESSURE_low.Text = parentForm.cic_data.scaleLow.ToString("F3");
            PRESSURE_high.Text = parentForm.cic_data.scaleHigh.ToString("F3");

            // Bit 0 selects between the two temperature source radio buttons; because they share a
            // group box, checking one unchecks the other.
            if (0 != (parentForm.cic_data.tempSensorBits & 0x01))
            {
                rbTempSensor.Checked = true;
            }
            else
            {
                rbTempMbRegister.Checked = true;
            }

            enableHighTemp.Checked = (0 != (parentForm.cic_data.tempSensorBits & 0x02));

            HIGHTEMP.Text = parentForm.cic_data.hightempShutoff.ToString("F1");
            OFFS.Text = parentForm.cic_data.sensorOffset.ToString("F3");
            // The stored level is in hundredths of an inch, so 250 displays as 2.5.
            MINLEVEL.Text = (parentForm.cic_data.MinTankLevel / 100.0f).ToString();
            tbSightTubeBottom.Text = parentForm.cic_data.sightTubeBottom.ToString("F2");
            tbSightTubeTop.Text = parentForm.cic_data.sightTubeTop.ToString("F2");

            // Check if it is K929 or 3/4".
            if (0.453f == parentForm.cic_data.sightTubeDiam)
            {
                TDIAM.SelectedIndex = (int)sightTubeIndex.K929_index;
            }
            else if (0.804f == parentForm.cic_data.sightTubeDiam)
            {
                TDIAM.SelectedIndex = (int)sightTubeIndex.DN3_4_index;
            }
            else  // custom
            {
                // A diameter that matches neither preset exactly is shown as typed text with three
                // decimals, and TDIAMIsValid then reads it through its default branch.
                TDIAM.Text = parentForm.cic_data.sightTubeDiam.ToString("F3");
            }

            tbFlcMinChange.Text = parentForm.cic_data.minChangeFLC.ToString("F2");
            tbFlcInterval.Text = parentForm.cic_data.intervalFLC.ToString();

            tbMinColumnLevel.Text = (parentForm.cic_data.MinColumnLevel / 100.0f).ToString();
            tbPumpConstVoltageAdjust.Text = (parentForm.cic_data.VoltageAdjust).ToString();

            // A unit index beyond the number of list items leaves nothing selected (-1) rather
            // than selecting a wrong unit; PreFlushTimeIsValid treats any index other than 0,
            // including -1, as hours.
            this.cbPreFlushUnits.SelectedIndex = 
                (parentForm.cic_data.preflushUnits < cbPreFlushUnits.Items.Count) ?
                (int)parentForm.cic_data.preflushUnits : -1;
            this.tbPreFlushTime.Text = parentForm.cic_data.preflushTime.ToString();

            this.tbSyncFlush.Text = parentForm.cic_data.syncflush.ToString();

            this.cbOverFlushUnits.SelectedIndex = 
                (parentForm.cic_data.overflushUnits < cbOverFlushUnits.Items.Count) ?
                (int)parentForm.cic_data.overflushUnits : -1;
            this.tbOverFlushTime.Text = parentForm.cic_data.overflushTime.ToString();

            // Unlike the flush units, the timebase index is copied straight into SelectedIndex
            // with no range guard.
            this.cbTimebase.SelectedIndex = (int)parentForm.cic_data.Timebase;

            //Nominal Back Color is White, changed back to white in case data was refreshed during editing           
            setBackColor(PRESSURE_high, SystemColors.Window);
            // Each field that was yellow is turned back to the window colour here, and
            // setBackColor decrements the counter for it, so after these calls Apply is disabled
            // and its back colour no longer yellow.
            setBackColor(PRESSURE_low, SystemColors.Window);
            setBackColor(HIGHTEMP, SystemColors.Window);
            setBackColor(OFFS, SystemColors.Window);
            setBackColor(MINLEVEL, SystemColors.Window);
            setBackColor(tbSightTubeBottom, SystemColors.Window);
            setBackColor(tbSightTubeTop, SystemColors.Window);
            setBackColor(TDIAM, SystemColors.Window);
            setBackColor(tbFlcMinChange, SystemColors.Window);
            setBackColor(tbFlcInterval, SystemColors.Window);
            setBackColor(this.tbMinColumnLevel, SystemColors.Window);
            setBackColor(this.tbPumpConstVoltageAdjust, SystemColors.Window);
            setBackColor(this.cbPreFlushUnits, SystemColors.Window);
            setBackColor(this.tbPreFlushTime, SystemColors.Window);
            setBackColor(this.tbSyncFlush, SystemColors.Window);
            setBackColor(this.cbOverFlushUnits, SystemColors.Window);
            setBackColor(this.tbOverFlushTime, SystemColors.Window);
            setBackColor(this.cbTimebase, SystemColors.Window);

            // Nominal Back Color was Control, changed back in case the user had a yellow field.
            setBackColor(enableHighTemp, SystemColors.Control);
            setBackColor(rbTempSensor, SystemColors.Control);
            setBackColor(rbTempMbRegister, SystemColors.Control);
        }
        /****************************************************************
         * Sets the Background Color of the Control to the given value
         * and sets the state of the numChangedSettings variable
         * for the given control.
         * 
         * Requires: the control,
         *           the new color
         * ************************************************************/
        private void setBackColor(Control control, Color newColor)
        {
            // The counter changes only on a transition into or out of yellow, so repeated yellow
            // or repeated non-yellow calls on the same control do not double-count. Example: two
            // fields turn yellow, count 2; one returns to the window colour, count 1, and Apply
            // stays highlighted; the second turns red, count 0, and Apply goes back to
            // ControlLight.
            if ((Color.Yellow != control.BackColor) &&
                 (Color.Yellow == newColor))
            {
                control.BackColor = Color.Yellow;
                applyButton.BackColor = Color.Yellow;
                ++numChangedSettings;
            }
            else if ((Color.Yellow == control.BackColor) &&
                     (Color.Yellow != newColor))
            {
                control.BackColor = newColor;
                // A yellow field that becomes red is decremented as well, so an invalid entry
                // never keeps Apply active on its own.
                --numChangedSettings;
                if (0 == numChangedSettings)
                {
                    applyButton.BackColor = SystemColors.ControlLight;
                }
            }
            else
            {
                control.BackColor = newColor;
            }

            // The Apply button's own colour is the single flag for pending changes; UnlockButtons
            // reads the same flag.
            this.applyButton.Enabled = (Color.Yellow == applyButton.BackColor) ? true : false;
        }

        /***************************************************
         * returns true if the entry is a valid reading
         * *************************************************/
        private bool PRESSURE_highIsValid()
        {
            // Parses the text into tmpScaleHigh; the value must be above 0 and above tmpScaleLow
            // as last parsed. A failed parse leaves tmpScaleHigh at 0, which also affects the next
            // low check.
            bool retValue = false;
            if (float.TryParse(PRESSURE_high.Text, out this.tmpScaleHigh))
            {
                if ((0.0f < tmpScaleHigh) &&
                    (tmpScaleLow < tmpScaleHigh))
                {
                    retValue = true;
                }
            }
            return retValue;
        }

        /********************************************************
        * if this setting differs from the controller
        * and it is a valid number
        * ******************************************************/
        public bool PRESSURE_highHasChanged()
        {
            // Returns false until cic_data.isSynced is set, so before the first successful read no
            // field turns yellow and nothing is sent for it; the same guard appears in every
            // HasChanged method.
            if (parentForm.cic_data.isSynced &&
                PRESSURE_highIsValid() &&
                tmpScaleHigh != parentForm.cic_data.scaleHigh)
            {
                return true;
            }
            return false;
        }

        /***********************************************************************************
         * Called when the user changes one of the calibration values.
         * it tests if the values are valid then tests if the setting has changed
         * from the controller. If it has and is a valid number it turns yellow,
         * if it is valid and unchanged it turns Window color, otherwise red.
         * Sets the applyButton and the numChangedSettings
         *******************************************************************************/
        private void PRESSURE_high_TextChanged(object sender, EventArgs e)
        {
            // Each edit re-evaluates the field: invalid text turns red, a valid value different
            // from the controller turns yellow, and a valid value equal to it returns to the
            // window colour. Example: with the controller at 200, typing 250 turns yellow and
            // typing 200 again clears it.
            if (!bRefreshing)
            {
                if (!PRESSURE_highIsValid())
                {
                    setBackColor(PRESSURE_high, Color.Red);
                }
                else if (PRESSURE_highHasChanged())
                {
                    setBackColor(PRESSURE_high, Color.Yellow);
                }
                else
                {
                    setBackColor(PRESSURE_high, SystemColors.Window);
                }
            }
        }

        private bool PRESSURE_lowIsValid()
        {
            // Low may be 0 but must be below the high value last parsed into tmpScaleHigh.
            // Example: with high 200, low 0 is valid and low 200 is not.
            bool retValue = false;
            if (float.TryParse(PRESSURE_low.Text, out this.tmpScaleLow))
            {
                if ((0.0f <= this.tmpScaleLow) &&
                    (this.tmpScaleLow < tmpScaleHigh))
                {
                    retValue = true;
                }
            }
            return retValue;
        }
        public bool PRESSURE_lowHasChanged()
        {
            if (parentForm.cic_data.isSynced &&
                PRESSURE_lowIsValid() &&
                tmpScaleLow != parentForm.cic_data.scaleLow)
            {
                return true;
            }
            return false;
        }
        private void PRESSURE_low_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!PRESSURE_lowIsValid())
                {
                    setBackColor(PRESSURE_low, Color.Red);
                }
                else if (PRESSURE_lowHasChanged())
                {
                    setBackColor(PRESSURE_low, Color.Yellow);
                }
                else
                {
                    setBackColor(PRESSURE_low, SystemColors.Window);
                }
            }
        }

        private bool OFFSIsValid()
        {
            bool retValue = false;
            // Accepts -36.0 to 120.0 inches inclusive.
            if (float.TryParse(OFFS.Text, out this.tmpSensorOffset))
            {
                if ((tmpSensorOffset >= MIN_SENSOR_OFFS) &&
                    (tmpSensorOffset <= MAX_SENSOR_OFFS))
                {
                    retValue = true;
                }
            }
            return retValue;
        }
        public bool OFFSHasChanged()
        {
            if (parentForm.cic_data.isSynced &&
                OFFSIsValid() &&
                tmpSensorOffset != parentForm.cic_data.sensorOffset)
            {
                return true;
            }
            return false;
        }
        private void OFFS_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!OFFSIsValid())
                {
                    setBackColor(OFFS, Color.Red);
                }
                else if (OFFSHasChanged())
                {
                    setBackColor(OFFS, Color.Yellow);
                }
                else
                {
                    setBackColor(OFFS, SystemColors.Window);
                }
            }
        }

        private bool MINLEVELIsValid()
        {
            bool retValue = false;
            // Only a lower bound of MIN_LEVEL (1 inch) applies.
            if (float.TryParse(MINLEVEL.Text, out this.tmpMinTankLevel))
            {
                if (MIN_LEVEL <= this.tmpMinTankLevel)
                {
                    retValue = true;
                }
            }
            return retValue;
        }
        public bool MINLEVELHasChanged()
        {
            // The entry is compared in hundredths against the stored value. Example: 2.5 gives
            // 250, which matches a stored 250, so the field is not marked as changed.
            if (parentForm.cic_data.isSynced &&
                MINLEVELIsValid() &&
                (tmpMinTankLevel * 100.0f) != parentForm.cic_data.MinTankLevel)
            {
                return true;
            }
            return false;
        }
        private void MINLEVEL_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!MINLEVELIsValid())
                {
                    setBackColor(MINLEVEL, Color.Red);
                }
                else if (MINLEVELHasChanged())
                {
                    setBackColor(MINLEVEL, Color.Yellow);
                }
                else
                {
                    setBackColor(MINLEVEL, SystemColors.Window);
                }
            }
        }

        private bool MINCOLUMNLEVELIsValid()
        {
            bool retValue = false;
            // Accepts 3.0 to 10.0 inches inclusive.
            if ((float.TryParse(tbMinColumnLevel.Text, out this.tmpMinColumnLevel)) &&
                (MIN_COLUMN_LEVEL <= this.tmpMinColumnLevel) &&
                (MAX_COLUMN_LEVEL >= this.tmpMinColumnLevel))
            {
                retValue = true;
            }
            return retValue;
        }
        public bool MINCOLUMNLEVELHasChanged()
        {
            if (parentForm.cic_data.isSynced &&
                MINCOLUMNLEVELIsValid() &&
                (tmpMinColumnLevel * 100.0f) != parentForm.cic_data.MinColumnLevel)
            {
                return true;
            }
            return false;
        }
        private void MINCOLUMNLEVEL_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!MINCOLUMNLEVELIsValid())
                {
                    setBackColor(tbMinColumnLevel, Color.Red);
                }
                else if (MINCOLUMNLEVELHasChanged())
                {
                    setBackColor(tbMinColumnLevel, Color.Yellow);
                }
                else
                {
                    setBackColor(tbMinColumnLevel, SystemColors.Window);
                }
            }
        }

        private bool VOLTAGEADJUSTIsValid()
        {
            bool retValue = false;
            // Accepts whole percentages from 0 to 40.
            if ((UInt32.TryParse(tbPumpConstVoltageAdjust.Text, out this.tmpPumpConstVoltageAdjust)) &&
                (MAX_VOLTAGE_ADJUST >= this.tmpPumpConstVoltageAdjust))
            {
                retValue = true;
            }
            return retValue;
        }
        public bool VOLTAGEADJUSTHasChanged()
        {
            if (parentForm.cic_data.isSynced &&
                VOLTAGEADJUSTIsValid() &&
                tmpPumpConstVoltageAdjust != parentForm.cic_data.VoltageAdjust)
            {
                return true;
            }
            return false;
        }
        private void VOLTAGEADJUST_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!VOLTAGEADJUSTIsValid())
                {
                    setBackColor(tbPumpConstVoltageAdjust, Color.Red);
                }
                else if (VOLTAGEADJUSTHasChanged())
                {
                    setBackColor(tbPumpConstVoltageAdjust, Color.Yellow);
                }
                else
                {
                    setBackColor(tbPumpConstVoltageAdjust, SystemColors.Window);
                }
            }
        }

        private bool tbSightTubeBottomIsValid()
        {
            bool retValue = false;
            // Any non-negative distance passes here; the rule that bottom lies below top is only
            // checked in READ_systemSettings, so each field can show normal or yellow while the
            // pair is still out of order.
            if (float.TryParse(tbSightTubeBottom.Text, out this.tmpSightTubeBottom))
            {
                if (0.0f <= tmpSightTubeBottom)
                {
                    retValue = true;
                }
            }
            return retValue;
        }
        public bool tbSightTubeBottomHasChanged()
        {
            if (parentForm.cic_data.isSynced &&
                tbSightTubeBottomIsValid() &&
                tmpSightTubeBottom != parentForm.cic_data.sightTubeBottom)
            {
                return true;
            }
            return false;
        }
        private void tbSightTubeBottom_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!tbSightTubeBottomIsValid())
                {
                    setBackColor(tbSightTubeBottom, Color.Red);
                }
                else if (tbSightTubeBottomHasChanged())
                {
                    setBackColor(tbSightTubeBottom, Color.Yellow);
                }
                else
                {
                    setBackColor(tbSightTubeBottom, SystemColors.Window);
                }
            }
        }

        private bool tbSightTubeTopIsValid()
        {
            bool retValue = false;
            if (float.TryParse(tbSightTubeTop.Text, out this.tmpSightTubeTop))
            {
                if (0.0f <= this.tmpSightTubeTop)
                {
                    retValue = true;
                }
            }
            return retValue;
        }
        public bool tbSightTubeTopHasChanged()
        {
            if (parentForm.cic_data.isSynced &&
                tbSightTubeTopIsValid() &&
                tmpSightTubeTop != parentForm.cic_data.sightTubeTop)
            {
                return true;
            }
            return false;
        }
        private void tbSightTubeTop_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!tbSightTubeTopIsValid())
                {
                    setBackColor(tbSightTubeTop, Color.Red);
                }
                else if (tbSightTubeTopHasChanged())
                {
                    setBackColor(tbSightTubeTop, Color.Yellow);
                }
                else
                {
                    setBackColor(tbSightTubeTop, SystemColors.Window);
                }
            }
        }
        
        private bool TDIAMIsValid()
        {
            bool retValue = false;

            // The two preset entries are matched by selected index and carry fixed diameters;
            // anything else, including text typed into the combo box, falls to the default branch
            // and must parse within 0.125 to 10.0.
            switch (TDIAM.SelectedIndex)
            {
                case (int)sightTubeIndex.K929_index:
                    tmpSightTubeDiam = 0.453f;
                    retValue = true;
                    break;

                case (int)sightTubeIndex.DN3_4_index:
                    tmpSightTubeDiam = 0.804f;
                    retValue = true;
                    break;

                default:
                    if (float.TryParse(TDIAM.Text, out this.tmpSightTubeDiam))
                    {
                        if ((MIN_SIGHT_TUBE_DIAM <= this.tmpSightTubeDiam) &&
                            (MAX_SIGHT_TUBE_DIAM >= this.tmpSightTubeDiam))
                        {
                            retValue = true;
                        }
                    }
                    break;
            }
            return retValue;
        }
        public bool TDIAMHasChanged()
        {
            if (parentForm.cic_data.isSynced &&
                TDIAMIsValid() &&
                tmpSightTubeDiam != parentForm.cic_data.sightTubeDiam)
            {
                return true;
            }
            return false;
        }
        private void TDIAM_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!TDIAMIsValid())
                {
                    setBackColor(TDIAM, Color.Red);
                }
                else if (TDIAMHasChanged())
                {
                    setBackColor(TDIAM, Color.Yellow);
                }
                else
                {
                    setBackColor(TDIAM, SystemColors.Window);
                }
            }
        }

        private bool tbFlcMinChangeIsValid()
        {
            bool retValue = false;
            if (float.TryParse(tbFlcMinChange.Text, out this.tmpMinChangeFLC))
            {
                if (0.0f <= tmpMinChangeFLC)
                {
                    retValue = true;
                }
            }
            return retValue;
        }
        public bool tbFlcMinChangeHasChanged()
        {
            if (parentForm.cic_data.isSynced &&
                tbFlcMinChangeIsValid() &&
                tmpMinChangeFLC != parentForm.cic_data.minChangeFLC)
            {
                return true;
            }
            return false;
        }
        private void tbFlcMinChange_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!tbFlcMinChangeIsValid())
                {
                    setBackColor(tbFlcMinChange, Color.Red);
                }
                else if (tbFlcMinChangeHasChanged())
                {
                    setBackColor(tbFlcMinChange, Color.Yellow);
                }
                else
                {
                    setBackColor(tbFlcMinChange, SystemColors.Window);
                }
            }
        }

        private bool tbFlcIntervalIsValid()
        {
            bool retValue = false;
            // Any whole number of seconds that fits in UInt32 passes, including 0; negative or
            // decimal text fails.
            if (UInt32.TryParse(tbFlcInterval.Text, out this.tmpIntervalFLC))
            {
                retValue = true;
            }
            return retValue;
        }
        public bool tbFlcIntervalHasChanged()
        {
            if (parentForm.cic_data.isSynced &&
                tbFlcIntervalIsValid() &&
                tmpIntervalFLC != parentForm.cic_data.intervalFLC)
            {
                return true;
            }
            return false;
        }
        private void tbFlcInterval_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!tbFlcIntervalIsValid())
                {
                    setBackColor(tbFlcInterval, Color.Red);
                }
                else if (tbFlcIntervalHasChanged())
                {
                    setBackColor(tbFlcInterval, Color.Yellow);
                }
                else
                {
                    setBackColor(tbFlcInterval, SystemColors.Window);
                }
            }
        }

        
        private bool HIGHTEMPIsValid()
        {
            bool retValue = false;
            // Any parsable number is accepted, and the field is checked even while it is disabled
            // because the shutoff is off.
            if (float.TryParse(HIGHTEMP.Text, out this.tmpHightempShutoff))
            {
                retValue = true;
            }
            return retValue;
        }
        public bool HIGHTEMPHasChanged()
        {
            if (parentForm.cic_data.isSynced &&
                HIGHTEMPIsValid() &&
                tmpHightempShutoff != parentForm.cic_data.hightempShutoff)
            {
                return true;
            }
            return false;
        }
        private void HIGHTEMP_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!HIGHTEMPIsValid())
                {
                    setBackColor(HIGHTEMP, Color.Red);
                }
                else if (HIGHTEMPHasChanged())
                {
                    setBackColor(HIGHTEMP, Color.Yellow);
                }
                else
                {
                    setBackColor(HIGHTEMP, SystemColors.Window);
                }
            }
        }

        public bool enableHighTempHasChanged()
        {
            // Compares the checkbox with bit 1 of the stored sensor bits; as with the text fields,
            // no change is reported before the first sync.
            bool bEnableHighTempControllerChecked = (0x02 == (parentForm.cic_data.tempSensorBits & 0x02));

            if ((enableHighTemp.Checked != bEnableHighTempControllerChecked) &&
                parentForm.cic_data.isSynced)
            {
                return true;
            }
            return false;
        }
        private void enableHighTemp_CheckedChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (enableHighTempHasChanged())
                {
                    setBackColor(enableHighTemp, Color.Yellow);
                }
                else
                {
                    setBackColor(enableHighTemp, SystemColors.Control);
                }
            }

            // The shutoff field is enabled or disabled to follow the checkbox even during a
            // refresh, so a refill from the controller also sets its state.
            if (enableHighTemp.Checked)
            {
                HIGHTEMP.Enabled = true;
            }
            else
            {
                HIGHTEMP.Enabled = false;
            }
        }

        public bool tempSensorHasChanged()
        {
            // Compares the Sensor radio button with bit 0 of the stored sensor bits.
            bool bTempSensorControllerChecked = (0x01 == (parentForm.cic_data.tempSensorBits & 0x01));

            if ((rbTempSensor.Checked != bTempSensorControllerChecked) &&
                parentForm.cic_data.isSynced)
            {
                return true;
            }
            return false;
        }
        private void rbTempSensor_CheckedChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (tempSensorHasChanged())
                {
                    // Both radio buttons are marked yellow together so the pair reads as one
                    // setting; each counts separately in setBackColor, adding 2 to the count and
                    // removing 2 when they are cleared. Only the Sensor button's event is wired,
                    // which suffices because selecting either button changes its checked state.
                    setBackColor(rbTempSensor, Color.Yellow);
                    setBackColor(rbTempMbRegister, Color.Yellow);
                }
                else
                {
                    setBackColor(rbTempSensor, SystemColors.Control);
                    setBackColor(rbTempMbRegister, SystemColors.Control);
                }
            }
        }

        public bool PreFlushUnitsHasChanged()
        {
            // The selected index is compared directly with the stored units code, so a cleared
            // selection (-1) always differs from any stored code once synced.
            if (parentForm.cic_data.isSynced &&
                (this.cbPreFlushUnits.SelectedIndex != parentForm.cic_data.preflushUnits))
            {
                return true;
            }

            return false;
        }
        private void cbPreFlushUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (this.PreFlushUnitsHasChanged())
                {
                    setBackColor(this.cbPreFlushUnits, Color.Yellow);
                }
                else
                {
                    setBackColor(this.cbPreFlushUnits, SystemColors.Window);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoOptimization)]
        private bool PreFlushTimeIsValid(out string errMsg)
        {
            bool retValue = false;
            errMsg = "";

            // Parses the time into tmpPreFlushTime, then applies the limits for the selected unit.
            // In minutes: at most 60, and the value times 60 seconds must be a multiple of 6; 1.5
            // min is 90 s and passes, 1.55 min is 93 s and fails. In hours: at most 1, and the
            // value times 60 minutes must be a multiple of 6; 0.1 h is 6 min and passes, 0.25 h is
            // 15 min and fails.
            if (float.TryParse(tbPreFlushTime.Text, out this.tmpPreFlushTime))
            {
                if (0 == this.cbPreFlushUnits.SelectedIndex)
                {// minutes
                    float minutes = this.tmpPreFlushTime;
                    float secs = this.tmpPreFlushTime * MAX_PREFLUSH_MINUTES;

                    if (MAX_PREFLUSH_MINUTES < minutes)
                    {
                        errMsg = "-Pre-Flush Time: Must be <= 60 minutes.\n";
                    }
                    else if (0.0f != (secs % MIN_PREFLUSH_INCREMENT_SECS))
                    {
                        errMsg = "-Pre-Flush Time: Must be in 6 second increments.\n";
                    }
                    else
                    {
                        retValue = true;
                    }
                }
                else
                {// hours
                    float hours = this.tmpPreFlushTime;
                    float mins = this.tmpPreFlushTime * MAX_PREFLUSH_MINUTES;

                    if (MAX_PREFLUSH_HOURS < hours)
                    {
                        errMsg = "-Pre-Flush Time: Must be <= 1 hour.\n";
                    }
                    else if (0.0f != (mins % MIN_PREFLUSH_INCREMENT_MINS))
                    {
                        errMsg = "-Pre-Flush Time: Must be in 6 minute increments.\n";
                    }
                    else
                    {
                        retValue = true;
                    }
                }

            }
            else
            {
                // Text that cannot be parsed gets its own message, whatever unit is selected.
                errMsg = "-Pre-Flush Time: Unable to parse.\n";
            }

            return retValue;
        }
        public bool PreFlushTimeHasChanged()
        {
            string s;
            // The change test compares the raw text with the stored value's string form rather
            // than numbers, so text that differs only in format counts as changed. Example: stored
            // 5 and typed 5.0 turns the field yellow and is sent.
            if (parentForm.cic_data.isSynced &&
                this.PreFlushTimeIsValid(out s) &&
                (this.tbPreFlushTime.Text != parentForm.cic_data.preflushTime.ToString()))
            {
                return true;
            }

            return false;
        }
        private void tbPreFlushTime_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                string s;
                if (!this.PreFlushTimeIsValid(out s))
                {
                    setBackColor(this.tbPreFlushTime, Color.Red);
                }
                else if (this.PreFlushTimeHasChanged())
                {
                    setBackColor(this.tbPreFlushTime, Color.Yellow);
                }
                else
                {
                    setBackColor(this.tbPreFlushTime, SystemColors.Window);
                }
            }
        }

        private bool SyncFlushIsValid(out string errMsg)
        {
            bool retValue = false;
            errMsg = "";

            // Parsed as an unsigned whole percentage from 0 to 100; negative or decimal text fails
            // to parse and gets the parse message.
            if (UInt32.TryParse(tbSyncFlush.Text, out this.tmpSyncFlush))
            {
                if (MAX_SYNCFLUSH < this.tmpSyncFlush)
                {
                    errMsg = "-Sync-Flush Percent: Must be in the range 0% and 100%.\n";
                }
                else
                {
                    retValue = true;
                }
            }
            else
            {
                errMsg = "-Sync-Flush Percent: Unable to parse.\n";
            }

            return retValue;
        }
        public bool SyncFlushHasChanged()
        {
            string s = "";
            // Like pre-flush time, this compares text rather than numbers, so 050 against a stored
            // 50 counts as a change.
            if (parentForm.cic_data.isSynced &&
                this.SyncFlushIsValid(out s) &&
                (this.tbSyncFlush.Text != parentForm.cic_data.syncflush.ToString()))
            {
                return true;
            }

            return false;
        }
        private void tbSyncFlush_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                string s = "";
                if (!this.SyncFlushIsValid(out s))
                {
                    setBackColor(this.tbSyncFlush, Color.Red);
                }
                else if (this.SyncFlushHasChanged())
                {
                    setBackColor(this.tbSyncFlush, Color.Yellow);
                }
                else
                {
                    setBackColor(this.tbSyncFlush, SystemColors.Window);
                }
            }
        }

        public bool OverFlushUnitsHasChanged()
        {
            if (parentForm.cic_data.isSynced &&
                (this.cbOverFlushUnits.SelectedIndex != parentForm.cic_data.overflushUnits))
            {
                return true;
            }

            return false;
        }
        private void cbOverFlushUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (this.OverFlushUnitsHasChanged())
                {
                    setBackColor(this.cbOverFlushUnits, Color.Yellow);
                }
                else
                {
                    setBackColor(this.cbOverFlushUnits, SystemColors.Window);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoOptimization)]
        private bool OverFlushTimeIsValid(out string errMsg)
        {
            bool retValue = false;
            errMsg = "";

            // Same scheme as pre-flush time with wider limits, again multiplying by 60. In
            // minutes: at most 1440, in whole 6-second steps; 2.5 min is 150 s and passes. In
            // hours: at most 24, in whole 6-minute steps; 2.5 h is 150 min and passes, 0.05 h is 3
            // min and fails.
            if (float.TryParse(tbOverFlushTime.Text, out this.tmpOverFlushTime))
            {
                if (0 == this.cbOverFlushUnits.SelectedIndex)
                {// minutes
                    float minutes = this.tmpOverFlushTime;
                    float secs = this.tmpOverFlushTime * MAX_PREFLUSH_MINUTES;

                    if (MAX_OVERFLUSH_MINUTES < minutes)
                    {
                        errMsg = "-Over-Flush Time: Must be <= 1440 minutes.\n";
                    }
                    else if (0.0f != (secs % MIN_OVERFLUSH_INCREMENT_SECS))
                    {
                        errMsg = "-Over-Flush Time: Must be in 6 second increments.\n";
                    }
                    else
                    {
                        retValue = true;
                    }
                }
                else
                {// hours
                    float hours = this.tmpOverFlushTime;
                    float mins = this.tmpOverFlushTime * MAX_PREFLUSH_MINUTES;

                    if (MAX_OVERFLUSH_HOURS < hours)
                    {
                        errMsg = "-Over-Flush Time: Must be <= 24 hours.\n";
                    }
                    else if (0.0f != (mins % MIN_OVERFLUSH_INCREMENT_MINS))
                    {
                        errMsg = "-Over-Flush Time: Must be in 6 minute increments.\n";
                    }
                    else
                    {
                        retValue = true;
                    }
                }

            }
            else
            {
                errMsg = "-Over-Flush Time: Unable to parse.\n";
            }

            return retValue;
        }
        public bool OverFlushTimeHasChanged()
        {
            string s;
            // Compares text with the stored value's string form, as for pre-flush time.
            if (parentForm.cic_data.isSynced &&
                this.OverFlushTimeIsValid(out s) &&
                (this.tbOverFlushTime.Text != parentForm.cic_data.overflushTime.ToString()))
            {
                return true;
            }

            return false;
        }
        private void tbOverFlushTime_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                string s;
                if (!this.OverFlushTimeIsValid(out s))
                {
                    setBackColor(this.tbOverFlushTime, Color.Red);
                }
                else if (this.OverFlushTimeHasChanged())
                {
                    setBackColor(this.tbOverFlushTime, Color.Yellow);
                }
                else
                {
                    setBackColor(this.tbOverFlushTime, SystemColors.Window);
                }
            }
        }

        public bool timebaseHasChanged()
        {
            // Compares the selected timebase index with the stored code; the combo box is a
            // drop-down list, so the user can only pick one of its three entries.
            if (parentForm.cic_data.isSynced &&
                (this.cbTimebase.SelectedIndex != parentForm.cic_data.Timebase))
            {
                return true;
            }

            return false;
        }
        private void cbTimebase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (this.timebaseHasChanged())
                {
                    setBackColor(this.cbTimebase, Color.Yellow);
                }
                else
                {
                    setBackColor(this.cbTimebase, SystemColors.Window);
                }
            }
        }

        private void btnCalculator_Click(object sender, EventArgs e)
        {
            // The calculator window is created on first use and the same instance is reused
            // afterwards, then shown and raised above other windows.
            if (null == this.calculator)
            {
                calculator = new frmChemInjV3_gainCalculator();
            }

            this.calculator.Show();
            this.calculator.BringToFront();
        }
        /// <summary>
        /// Set once in the constructor; every HasChanged method, FILL_systemSettings and every send
        /// goes through it.
        /// </summary>
        private frmChemInjV3LiteBCO parentForm;

        /// <summary>
        /// These tmp fields are written by the IsValid methods through their out arguments and read
        /// by the send code, so each holds the value from the most recent parse of its control, not
        /// necessarily from the current text if the control changed since.
        /// </summary>
        public float tmpScaleHigh;
        public float tmpScaleLow;
        /// <summary>
        /// Written only in READ_systemSettings; holds the 0 to 3 sensor bit value described there.
        /// </summary>
        public byte tmpTempSensorBits;

        public float tmpHightempShutoff;

        public float tmpSensorOffset;
        public float tmpMinTankLevel;

        public float tmpSightTubeBottom;
        public float tmpSightTubeTop;
        public float tmpSightTubeDiam;

        public float tmpMinChangeFLC;
        public UInt32 tmpIntervalFLC;

        public float tmpMinColumnLevel;
        public UInt32 tmpPumpConstVoltageAdjust;

        public float tmpPreFlushTime;
        public UInt32 tmpSyncFlush;
        public float tmpOverFlushTime;

        /// <summary>
        /// Range limits used both by the IsValid checks and to pick which error message
        /// READ_systemSettings shows.
        /// </summary>
        public const float MIN_SIGHT_TUBE_DIAM = 0.125f;
        public const float MAX_SIGHT_TUBE_DIAM = 10.0f;

        public const float MIN_SENSOR_OFFS = -36.0f;
        public const float MAX_SENSOR_OFFS = 120.0f;

        /// <summary>
        /// Lower bound in inches for the minimum fluid level; a failed parse falls below it.
        /// </summary>
        public const float MIN_LEVEL = 1.0f;

        public const UInt32 MIN_CAL_TIME_LIMIT = 1;
        public const UInt32 MAX_CAL_TIME_LIMIT = 9;

        public const float MIN_PUMP_VOLTS = 0.0f;
        public const float MAX_PUMP_VOLTS = 5.0f;

        /// <summary>
        /// Column level limits in inches; MIN_COLUMN_LEVEL alone decides whether
        /// READ_systemSettings reports the 3-inch message.
        /// </summary>
        public const float MIN_COLUMN_LEVEL = 3.0f;
        public const float MAX_COLUMN_LEVEL = 10.0f;

        public const UInt32 MAX_VOLTAGE_ADJUST = 40;

        public const float MIN_FLOW_RATE_GAIN = 0.0f;
        public const float MAX_FLOW_RATE_GAIN = 75.0f;

        public const UInt32 MIN_VOLTAGE_ADJ_DEADBAND = 0;
        public const UInt32 MAX_VOLTAGE_ADJ_DEADBAND = 20;


        /// <summary>
        /// MAX_PREFLUSH_MINUTES also serves as the 60 used to convert minutes to seconds and hours
        /// to minutes in both flush validators.
        /// </summary>
        private const float MAX_PREFLUSH_MINUTES = 60.0f;
        private const float MAX_PREFLUSH_HOURS = 1.0f;
        private const float MIN_PREFLUSH_INCREMENT_SECS = 6.0f;
        private const float MIN_PREFLUSH_INCREMENT_MINS = 6.0f;
        private const UInt32 MAX_SYNCFLUSH = 100;
        private const float MAX_OVERFLUSH_MINUTES = 1440.0f;
        private const float MAX_OVERFLUSH_HOURS = 24.0f;
        private const float MIN_OVERFLUSH_INCREMENT_SECS = 6.0f;
        private const float MIN_OVERFLUSH_INCREMENT_MINS = 6.0f;

        //start false because labels in construction cause the txt box to change various colors
        private bool bRefreshing = false;
        /// <summary>
        /// Number of controls currently marked yellow; it rises and falls only in setBackColor, and
        /// Apply stays enabled while it is above zero.
        /// </summary>
        private UInt32 numChangedSettings = 0;
        private frmChemInjV3_gainCalculator calculator = null;
        /// <summary>
        /// These two members satisfy IToolkitForm; this form has neither control, so both return
        /// null.
        /// </summary>
        public CheckBox encryptionCheckBox { get { return null; } }
        public ToolStripMenuItem websiteMenuStrip { get { return null; } }
    }
}
