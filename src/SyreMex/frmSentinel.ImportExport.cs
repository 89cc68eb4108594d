/*
 * Estimates battery life from the form's check-in, sensor and radio settings, runs menu items that
 * open helper dialogs or send clear commands over the serial port, and moves the primary settings
 * between the form's controls, an XML settings file and the device. The form's controls are the
 * shared state. importSettings fills the controls first and then, when online, calls the matching
 * set method to write them. exportSettings reads the controls into XML. Serial writes go through
 * SendCommand, and a failed command resets curCommand. The encryption, corporate ID and alarm
 * handlers check the user's text before anything is sent.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO.Ports;


namespace SyreMex
{  
    //Sentinel
    
    public partial class frmSentinel : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {
        /// <summary>
        /// Picks either a message or a numeric estimate from the form's controls. It first rules
        /// out radio and sensor combinations that need external power, then parses the check-in
        /// period, then applies the analog/HART model or the digital/turbine model. Every failure
        /// path leaves validPowerDemand false, and displayUnknownBattLife then shows pmLife. pmLife
        /// stays "Unknown" when no specific advice was chosen, for example when the check-in box is
        /// empty.
        /// </summary>
        private void updateBatteryLife(object sender, System.EventArgs e) // where the sender := Hourly/Continuous register read timer
        {
            bool validPowerDemand  = true; // power demand is calculatable; battery life will definitely return a value to the user
            bool canUseSolar = false;      // is(not) a node type suitable for charging the battery
            bool isApplicable = true;      // is(not) this battery life model proper for a PM
            string pmLife = "Unknown";     // text for showing something is wrong with the settings

            // Per-cycle sensor charge used by the analog/HART formula below; only that branch sets
            // it.
            decimal mAh = 0m;


            decimal batteryLife = 0m;
            decimal checkin = 0m;
            decimal avgPower = 543m;  // physical draw of the PM when processing includes MON10 + always on sensors
            decimal stateChangeFactor = 0m;


            decimal sensorInterval = 0m;
            decimal sensorCurrent = 0m;

            // Only HART and the two analog types are marked solar capable, and the 4-20 mA type is
            // also marked not applicable, so it gets the DC-only messages below. Digital and
            // turbine types keep canUseSolar false, so for them only the repeater radio check can
            // stop the estimate.
            if (sent_type == SentinelType.HART || sent_type == SentinelType.ANALOG_1_5V || sent_type == SentinelType.ANALOG_4_20mA)
            {
                canUseSolar = true;
                if (sent_type == SentinelType.ANALOG_4_20mA)
                {
                    isApplicable = false;
                }
            }

            if (isApplicable)
            {
                // The radio mode is compared by text with the first entry of
                // renvoVik.strRadioMode, which the messages call the repeater radio. The combined
                // test must come first, because the plain repeater test would also match it and
                // hide the more specific message.
                if (radiomodebox.Text == renvoVik.strRadioMode[0] && alwaysonsensor.Checked)
                {
                    pmLife = "Use Solar or DC power. (High power draw with Sensor Always On and Repeater radio results in reduced solar capacity. Use only when absolutely necessary.)";
                    validPowerDemand = false;
                }
                else if (radiomodebox.Text == renvoVik.strRadioMode[0])
                {
                    pmLife = "Use Solar or DC power with Repeater radio.";
                    validPowerDemand = false;
                }
                else if (canUseSolar)
                {
                    if (alwaysonsensor.Checked)
                    {
                        pmLife = "Use Solar or DC power with Sensor Always On.";
                        validPowerDemand = false;
                    }
                }
            }
            else
            {
                // Only ANALOG_4_20mA reaches this branch, so canUseSolar is always true here. The
                // messages mirror the branch above but offer only DC power.
                if (radiomodebox.Text == renvoVik.strRadioMode[0] && alwaysonsensor.Checked)
                {
                    pmLife = "Use DC power with Sensor Always On and Repeater radio.";
                    validPowerDemand = false;
                }
                else if (radiomodebox.Text == renvoVik.strRadioMode[0])
                {
                    pmLife = "Use DC power with Repeater radio.";
                    validPowerDemand = false;
                }
                else if (canUseSolar)
                {
                    if (alwaysonsensor.Checked)
                    {
                        pmLife = "Use DC power with Sensor Always On.";
                        validPowerDemand = false;
                    }
                }
            }

            //Do the math for the model
            if (validPowerDemand)
            {
                // The check-in text is read as a number followed by an optional unit word.
                // Example: "5 minutes" splits into "5" and "minutes", parses to 5 and is
                // multiplied to 300. "2 hours" stays 2, because only a word containing "minute"
                // scales the value. "abc" fails to parse and the estimate is abandoned.
                if (checkinbox.Text == "")
                {
                    validPowerDemand = false;
                }
                else
                {
                    char[] delimiterChars = { ' ' };
                    string[] words = checkinbox.Text.Split(delimiterChars);
                    if (words.Length >= 1)
                    {
                        if (decimal.TryParse(words[0], out checkin))
                        {
                            if (words.Length > 1)
                            {
                                if (words[1].Contains("minute"))
                                {
                                    checkin = checkin * 60m;
                                }
                            }
                        }
                        else
                        {
                            validPowerDemand = false;
                        }
                    }
                    else
                    {
                        validPowerDemand = false;
                    }
                }
            }

            if (validPowerDemand)
            {
                // Power used by the PM
                // industrial PMs have 'always on' sensors which draw power whether the PM is using it or not in processing.
                // all PMs will spend a quantum of time to do their processing job, each hour. The MON10 is in this class of
                // non-sensor energy debits.

                if (sent_type == SentinelType.ANALOG_1_5V || sent_type == SentinelType.ANALOG_4_20mA || sent_type == SentinelType.HART)
                { // Analog PMs
                    // Both the sensor on-time and the power mode must be filled in. The mode also
                    // sets a default sensor current: 35 for HIGH, 25 for LOW. Any other mode text
                    // stops the estimate.
                    if (sensoronbox.Text == "" || sensormodebox.Text == "")
                    {
                        validPowerDemand = false;
                    }
                    
                    if (validPowerDemand)
                    {
                        if (sensormodebox.Text == "HIGH")
                        {
                            sensorCurrent = 35m;
                        }
                        else if (sensormodebox.Text == "LOW")
                        {
                            sensorCurrent = 25m;
                        }
                        else
                        {
                            validPowerDemand = false;
                        }
                    }
                    if (validPowerDemand)
                    {
                        if (decimal.TryParse(sensoronbox.Text, out sensorInterval) == false)
                        {
                            validPowerDemand = false;
                        }
                    }
                    if (validPowerDemand)
                    {
                        //Analog types
                        if (sent_type == SentinelType.ANALOG_4_20mA || sent_type == SentinelType.ANALOG_1_5V)
                        {
                            // For the analog types, the default current from the mode is replaced
                            // by the value typed in sensorcurrent. That value is scaled by
                            // 18.7/2.1 in HIGH mode or 12.5/2.1 in LOW mode, so 10 in HIGH mode
                            // becomes about 89.05. HART skips this step and keeps 35 or 25.
                            if (decimal.TryParse(sensorcurrent.Text, out sensorCurrent) == false)
                            {
                                validPowerDemand = false;
                            }
                            
                            else
                            {
                                // compute sensor current
                                sensorCurrent = sensorCurrent * ((sensormodebox.Text == "HIGH") ? (18.7m / 2.1m) : (12.5m / 2.1m));
                            }
                            if (validPowerDemand)
                            {
                                //sensor sampling, options save, and all that
                                mAh =  (sensorCurrent * (sensorInterval + 0.6m) + 5 * (sensorInterval + 2.6m) + 30) / 3600;
                                // 31536000 (seconds in a 365-day year) is divided by checkin +
                                // sensorInterval to give a count of cycles. The per-cycle charge
                                // is scaled by that count and added to the 543 base before the
                                // 50000 capacity is divided by the total.
                                stateChangeFactor = 31536000 / (checkin + sensorInterval);
                                avgPower = 543 + (mAh * stateChangeFactor);// mA-second/hour
                                batteryLife = 50000 / avgPower; // mA-hours max capacity / mAhour  = hours of power
                                displayBattLifeSentinel(batteryLife);
                            }
                        }
                        //HART type
                        else
                        {
                            //sensor sampling, options save, and all that
                            mAh = (sensorCurrent * (sensorInterval + 0.6m) + 5 * (sensorInterval + 2.6m) + 30) / 3600;
                            // Worked example: HART in HIGH mode (35), sensor on-time 2, check-in
                            // "60 minutes" (3600). mAh = (35*2.6 + 5*4.6 + 30)/3600 = 144/3600 =
                            // 0.04. stateChangeFactor = 31536000/3602, about 8755.1. avgPower =
                            // 543 + 0.04*8755.1, about 893.2. batteryLife = 50000/893.2, about
                            // 56.0, which is passed to displayBattLifeSentinel.
                            stateChangeFactor = 31536000 / (checkin + sensorInterval);
                            avgPower = 543 + (mAh * stateChangeFactor);// mA-second/hour
                            batteryLife = 50000 / avgPower; // mA-hours / mAhour  = hours of power
                            displayBattLifeSentinel(batteryLife);
                        }
                    }
                }
                else if (sent_type == SentinelType.DIGITAL || sent_type == SentinelType.TURBINE_METER)
                { // Digital PMs

                    //The Digital UPM implementation avoids referencing the sensor power mode enum, which, after the
                    //addition of HART models, does not apply to all digital PM types.

                    avgPower = 0.1m + 13.5m / checkin;
                    // Digital and turbine types use a separate model with no sensor term and no
                    // check of the sensor boxes. Example: check-in "30 minutes" gives 1800, so
                    // avgPower = 0.1 + 13.5/1800 = 0.1075, and 45000/0.1075/8760 is about 47.8.
                    // The extra division by 8760 (hours in a 365-day year) is a step the analog
                    // branch does not take.
                    batteryLife = 45000 / avgPower / 8760;
                    //sensor sampling, options save, and all that
                    displayBattLifeSentinel(batteryLife);
                }
                else
                {
                    // Any other type, such as MODBUS_2DI, has no model here and falls through to
                    // the unknown display.
                    validPowerDemand = false;
                }
            }

            if (validPowerDemand == false)
            {
                // pmLife holds either the power-source advice chosen above or "Unknown" when only
                // the input parsing failed.
                displayUnknownBattLife(pmLife);
            }                    
        }

        /// <summary>
        /// Hands the serial port to a modal sensor power dialog. serialReaderEnabled is cleared
        /// before the dialog opens. After ShowDialog returns, the flag is set again and a new
        /// SerialReader thread is started, so reading resumes only once the dialog is closed. The
        /// thread is marked background, so it does not keep the process alive on exit. HART units
        /// get frmSensorPowerHART; every other type uses frmSensorPower.
        /// </summary>
        private void manualSensorPowerControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            serialReaderEnabled = false;

            if (sent_type == SentinelType.HART)
            {
                frmSensorPowerHART pwrHART = new frmSensorPowerHART(serialPort, debug, SENTINELlog, alwaysOn, false, false);
                pwrHART.ShowDialog();
            }
            else
            {
                frmSensorPower pwr = new frmSensorPower(serialPort, debug, SENTINELlog, alwaysOn, false);
                pwr.ShowDialog();
            }

            serialReaderEnabled = true;
            reader = new Thread(SerialReader);
            reader.IsBackground = true;
            reader.Start();
        }

        /// <summary>
        /// The latch, debounce, zero and specific gravity forms are instances held by this form.
        /// These menu handlers show and raise the same objects each time rather than creating new
        /// ones.
        /// </summary>
        private void stateChangeLatchSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stateLatch.Show();
            stateLatch.BringToFront();
        }

        private void digitalInputDebounceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debounce.Show();
            debounce.BringToFront();
        }

        private void analogSensorZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // updateForm is called before Show on every open, so the zero form refreshes its
            // contents each time the item is chosen.
            zero.updateForm();
            zero.Show();
            zero.BringToFront();
        }

        private void specificGravityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            specGravity.Show();
            specGravity.BringToFront();
        }

        /// <summary>
        /// Selects HIGH sensor power mode. Online, setSensorMode writes it to the device at once.
        /// Offline, the handler hides setSensorPowerModeHighToolStripMenuItem and shows the NAMUR
        /// item, the reverse of what the NAMUR handler does.
        /// </summary>
        private void configureFor420MAToolStripMenuItem_Click(object sender, EventArgs e)
        {
                sensormodebox.Text = "HIGH";

                if (serialPort.IsOpen)
                {
                    setSensorMode();
                }
                else
                {
                    setSensorPowerModeHighToolStripMenuItem.Visible = false;
                    configureForNAMURToolStripMenuItem.Visible = true;
                }
        }

        /// <summary>
        /// Applies a fixed preset: LOW mode, sensor not always on, on-time 1, high alarm enabled at
        /// 1400, low alarm disabled. Order matters: if alwaysonsensor was checked, clearing it
        /// raises its handler, which sets sensoronbox to "2", so the on-time must be written
        /// afterwards for "1" to stay. Online, the changed groups are then sent in turn, with the
        /// low alarm going out as 0 through setAlarmThresholds.
        /// </summary>
        private void configureForNAMURToolStripMenuItem_Click(object sender, EventArgs e)
        {
                sensormodebox.Text = "LOW";// Do not set from combo box selection event...
                alwaysonsensor.Checked = false; //WARNING: this calls for a sensor reconfiguration
                sensoronbox.Text = "1";
                chkbxAlarmHi.Checked = true;
                alarmHiVal.Text = "1400";
                chkbxAlarmLo.Checked = false;

                if (serialPort.IsOpen) //So set all of the changed components...
                {
                    setSensorMode();
                    setSensorOnTime();
                    setAlarmThresholds();
                }
                else //online configuration hides this option 
                {
                    setSensorPowerModeHighToolStripMenuItem.Visible = true;
                    configureForNAMURToolStripMenuItem.Visible = false;
                }
        }

        /// <summary>
        /// An always-on sensor has no on-time, so the box is emptied and locked; unchecking
        /// restores a default of 2. This runs whenever Checked changes, so any code that sets the
        /// checkbox must set sensoronbox after it.
        /// </summary>
        private void alwaysonsensor_CheckedChanged(object sender, EventArgs e)
        {
            if (alwaysonsensor.Checked)
            {
                sensoronbox.Enabled = false;
                sensoronbox.Text = "";
            }
            else
            {
                sensoronbox.Enabled = true;
                sensoronbox.Text = "2";
            }
        }

        /// <summary>
        /// A typed space is swallowed and an underscore is inserted at the caret instead, with the
        /// caret moved just past it. With 10 or more characters already present, the space is
        /// simply dropped, so a space key press never takes the name past 10 characters.
        /// </summary>
        private void nodenamebox_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (nodenamebox.Text.Length < 10)
                {
                    //Insert an underscore instead because Sentinel doesn't support spaces
                    int idx = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = idx + 1;
                }
            }
        }

        /// <summary>
        /// Catches spaces that arrive without a key press, such as pasted text. Assigning Text
        /// raises TextChanged again, but that second pass finds no spaces left to replace.
        /// </summary>
        private void nodenamebox_TextChanged(object sender, EventArgs e)
        {
            nodenamebox.Text = nodenamebox.Text.Replace(' ', '_');
        }

        /// <summary>
        /// Acts only while the port is open, and only after the user confirms with Yes. The clear
        /// is sent without a counter number, unlike the per-counter items below. A false return
        /// from SendCommand is reported as a timeout, and curCommand is reset to NONE.
        /// </summary>
        private void zeroVolumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
                return;

            DialogResult result = MessageBox.Show("This will zero the total volume recorded to date.\n\n"
                + "Are you sure that you want to proceed?", "Zero Total Volume", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button1);

            if (result != DialogResult.Yes)
                return;

            a2statuslabel.Text = "Zeroing total volume...";

            if (SendCommand(SerialCommand.COUNTCLR, "countclr", 5))
            {
                a2statuslabel.Text = "Success";
            }
            else
            {
                a2statuslabel.Text = "Timed out zeroing total volume";
                curCommand = SerialCommand.NONE;
            }
        }

        /// <summary>
        /// Clears counter 1 and then counter 2 as two separate commands. If the first fails,
        /// counter 2 is not attempted and the status shows the all-counters timeout. No
        /// confirmation is asked here, unlike zeroing the total volume.
        /// </summary>
        private void zeroBothCountersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
                return;

            a2statuslabel.Text = "Zeroing counter 1...";

            if (!SendCommand(SerialCommand.COUNTCLR, "countclr 1", 5))
            {
                a2statuslabel.Text = "Timed out zeroing all counters";
                curCommand = SerialCommand.NONE;
                return;
            }

            a2statuslabel.Text = "Zeroing counter 2...";

            if (!SendCommand(SerialCommand.COUNTCLR, "countclr 2", 5))
            {
                a2statuslabel.Text = "Timed out zeroing all counters";
                curCommand = SerialCommand.NONE;
                return;
            }

            a2statuslabel.Text = "Success";
        }

        /// <summary>
        /// Same send-and-report pattern as above, for counter 1 alone.
        /// </summary>
        private void zeroCounter1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
                return;

            a2statuslabel.Text = "Zeroing counter 1...";
            if (SendCommand(SerialCommand.COUNTCLR, "countclr 1", 5))
            {
                a2statuslabel.Text = "Success";
            }
            else
            {
                a2statuslabel.Text = "Timed out zeroing counter 1";
                curCommand = SerialCommand.NONE;
            }
        }

        /// <summary>
        /// Same send-and-report pattern as above, for counter 2 alone.
        /// </summary>
        private void zeroCounter2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
                return;

            a2statuslabel.Text = "Zeroing counter 2...";
            if (SendCommand(SerialCommand.COUNTCLR, "countclr 2", 5))
            {
                a2statuslabel.Text = "Success";
            }
            else
            {
                a2statuslabel.Text = "Timed out zeroing counter 2";
                curCommand = SerialCommand.NONE;
            }
        }

        /// <summary>
        /// Loads an XML settings file into the form and, unless offline, writes each group to the
        /// device while the unit is in program mode. The do/while(false) works as a breakable
        /// block: a type mismatch or a failed write breaks out, program mode is left and false is
        /// returned. Each group is put into its controls before its set method runs, because those
        /// methods send what the controls hold. Offline, every "offline ||" test short-circuits, so
        /// only the controls change.
        /// </summary>
        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // The bar advances in twelfths of step; step 120 gives 10 per increment. The analog
            // and non-analog paths add twelve increments and HART adds eleven. Integer division
            // can leave the bar short of the full step: step 100 gives 8 per increment and 96 in
            // total.
            int barStep = step / 12;

            XMLSettings xml = new XMLSettings();
            xml.loadFromFile(path);

            do
            {
                //exit if wrong Sentinel type
                if (xml.findElementGetAttribute("settings", "type") != getSentTypeName())
                {
                    // Both analog variants map to "SENTINEL_ANALOG", so a file saved from one
                    // analog type loads into the other. Any other mismatch ends the import with
                    // false before any setting is touched.
                    break;
                }

                //go into programming mode if done online
                if (!offline)
                {
                    if (!changeProgramMode(true))
                    {
                        break;
                    }
                }

                //write each setting
                string modbusID = xml.findElementGetChildText("modbusid");
                // Files that store the ID under "slaveid" rather than "modbusid" are still read
                // through this fallback.
                if (String.IsNullOrEmpty(modbusID))
                {
                    modbusID = xml.findElementGetChildText("slaveid"); //backwards compatible
                }
                modbusidbox.Text = modbusID;
                // Each nested level runs only when the write before it succeeded (or when
                // offline), so a failure at any step skips every later group.
                if (offline || setModbusID())
                {
                    bar.Value += barStep;
                    nodenamebox.Text = xml.findElementGetChildText("name");
                    if (offline || setNodeName())
                    {
                        bar.Value += barStep;
                        radiomodebox.Text = xml.findElementGetChildText("mode");
                        if (offline || setRadioMode())
                        {
                            bar.Value += barStep;
                            radionetworkbox.Text = xml.findElementGetChildText("network");
                            radiogroupbox.Text = xml.findElementGetChildText("group");
                            if (offline || setRadioNetworkandGroup())
                            {
                                // The network and group write counts as two increments of the bar.
                                bar.Value += barStep;
                                bar.Value += barStep;
                                checkinbox.Text = xml.findElementGetChildText("checkin");
                                if (offline || setCheckin())
                                {
                                    bar.Value += barStep;
                                    // State change, latch and debounce groups exist only for the
                                    // digital type.
                                    if (sent_type == SentinelType.DIGITAL)
                                    {
                                        statechangebox.Text = xml.findElementGetChildText("statechange");
                                        if (offline || setStateChange())
                                        {
                                            // Latch and debounce values are optional in a file. An
                                            // exception while filling them is caught and ignored,
                                            // and the import goes on. A failed device write is not
                                            // an exception, so its break still leaves the do block
                                            // and fails the import.
                                            try
                                            {
                                                stateLatch.latch1.Text = xml.findElementGetChildText("latch1state");
                                                stateLatch.duration1.Text = xml.findElementGetChildText("latch1duration");
                                                stateLatch.latch2.Text = xml.findElementGetChildText("latch2state");
                                                stateLatch.duration2.Text = xml.findElementGetChildText("latch2duration");
                                                if (!offline && !stateLatch.WriteLatch())
                                                {
                                                    break;
                                                }
                                            }
                                            catch
                                            { }//latches not in this xml
                                            try
                                            {
                                                debounce.debounce_Values[0].Text = xml.findElementGetChildText("debounce1");
                                                debounce.debounce_Values[1].Text = xml.findElementGetChildText("debounce2");
                                                if (!offline && !debounce.writeDebounce())
                                                {
                                                    break;
                                                }
                                            }
                                            catch
                                            { }//debounce not in this xml
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    bar.Value += barStep;
                                    if (sent_type == SentinelType.ANALOG_1_5V || sent_type == SentinelType.HART || sent_type == SentinelType.ANALOG_4_20mA)
                                    {
                                        // The checkbox is set before sensoronbox because its
                                        // CheckedChanged handler rewrites that box. The text is
                                        // expected in the "True"/"False" form that exportSettings
                                        // writes with bool.ToString.
                                        alwaysonsensor.Checked = Convert.ToBoolean(xml.findElementGetChildText("alwaysonsensor"));
                                        sensoronbox.Text = xml.findElementGetChildText("sensorontime");
                                        if (offline || setSensorOnTime())
                                        {
                                            bar.Value += barStep;
                                            sensormodebox.Text = xml.findElementGetChildText("sensorpowermode");
                                            if (offline || setSensorMode())
                                            {
                                                bar.Value += barStep;
                                                if (sent_type == SentinelType.ANALOG_1_5V || sent_type == SentinelType.ANALOG_4_20mA)
                                                {
                                                    scaletypeboxA.Text = xml.findElementGetChildText("scaleatype");
                                                    float scaleLow, scaleHigh;
                                                    // Scale bounds are passed through float parsing and
                                                    // formatting in the current culture. If either bound
                                                    // does not parse, the scale controls and the device
                                                    // write are skipped and the import continues.
                                                    if (float.TryParse(xml.findElementGetChildText("scalealow"), out scaleLow) &&
                                                        float.TryParse(xml.findElementGetChildText("scaleahigh"), out scaleHigh))
                                                    {
                                                        scalelowboxA.Text = scaleLow.ToString();
                                                        scalehighboxA.Text = scaleHigh.ToString();
                                                        if (!offline && !setScaleValues())
                                                        {
                                                            break;
                                                        }
                                                    }
                                                    specGravity.specGravbox.Text = xml.findElementGetChildText("specificgravity");
                                                    if (!offline && !specGravity.setSpecificGravity())
                                                    {
                                                        break;
                                                    }
                                                    bar.Value += barStep;
                                                    // An unchecked alarm was exported as "Disabled",
                                                    // because the checkbox handler puts that text in the
                                                    // box, and it maps back to an unchecked box here.
                                                    // Checking the box first lets its handler clear a
                                                    // "Disabled" text before the value is written in.
                                                    if (xml.findElementGetChildText("alarmhigh") == "Disabled")
                                                    {
                                                        chkbxAlarmHi.Checked = false;
                                                    }
                                                    else
                                                    {
                                                        chkbxAlarmHi.Checked = true;
                                                        alarmHiVal.Text = xml.findElementGetChildText("alarmhigh");
                                                    }
                                                    if (xml.findElementGetChildText("alarmlow") == "Disabled")
                                                    {
                                                        chkbxAlarmLo.Checked = false;
                                                    }
                                                    else
                                                    {
                                                        chkbxAlarmLo.Checked = true;
                                                        alarmLoVal.Text = xml.findElementGetChildText("alarmlow");
                                                    }
                                                    // Analog alarms are sent only when alarms_supported
                                                    // is true; otherwise the controls are filled but
                                                    // nothing is written.
                                                    if (!offline && alarms_supported && !setAlarmThresholds())
                                                        break;
                                                }
                                                else if (sent_type == SentinelType.HART)
                                                {
                                                    // HART uses its own alarm controls plus the alarm
                                                    // source and interval, which setHARTAlarmSettings
                                                    // writes together.
                                                    if (xml.findElementGetChildText("alarmhigh") == "Disabled")
                                                    {
                                                        chkbxAlarmHi2.Checked = false;
                                                    }
                                                    else
                                                    {
                                                        chkbxAlarmHi2.Checked = true;
                                                        alarmHiVal2.Text = xml.findElementGetChildText("alarmhigh");
                                                    }
                                                    if (xml.findElementGetChildText("alarmlow") == "Disabled")
                                                    {
                                                        chkbxAlarmLo2.Checked = false;
                                                    }
                                                    else
                                                    {
                                                        chkbxAlarmLo2.Checked = true;
                                                        alarmLoVal2.Text = xml.findElementGetChildText("alarmlow");
                                                    }
                                                    cbHartSource.Text = xml.findElementGetChildText("alarmsource");
                                                    cbAlarmInterval.Text = xml.findElementGetChildText("alarminterval");
                                                    if (!offline && alarms_supported && !setHARTAlarmSettings())
                                                        break;
                                                }
                                                // Fast-poll settings apply to all three sensor
                                                // types. They are put into the fastpoll form before
                                                // WriteTrigger sends them.
                                                fastpoll.setMode(xml.findElementGetChildText("fpollmode"));
                                                fastpoll.setCheckedIndex(Int32.Parse(xml.findElementGetChildText("fpollregister")));
                                                fastpoll.changethreshold.Text = xml.findElementGetChildText("fpollchangethreshold");
                                                fastpoll.fpollduration.Text = xml.findElementGetChildText("fpollduration");
                                                if (!offline && !fastpoll.WriteTrigger())
                                                {
                                                    break;
                                                }
                                                bar.Value += barStep;
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Types without sensor settings skip the four sensor-path
                                        // increments in one step, keeping their total at twelve.
                                        bar.Value += (barStep * 4);
                                    }
                                    // Turbine meters add only the K-factor on top of the common
                                    // settings.
                                    if (sent_type == SentinelType.TURBINE_METER)
                                    {
                                        kfactor.Text = xml.findElementGetChildText("kfactor");
                                        if (!offline && !setKFactor())
                                        {
                                            break;
                                        }
                                    }
                                    bar.Value += barStep;

                                    //write was a success
                                    if (!offline)
                                    {
                                        changeProgramMode(false);
                                    }
                                    // Success is the only path that returns true. It leaves
                                    // program mode itself because it returns before the shared
                                    // exit below.
                                    return true;
                                }
                            }
                        }
                    }
                }
            } while (false);

            // Every break lands here, so an online import always calls changeProgramMode(false)
            // before returning false.
            if (!offline)
            {
                changeProgramMode(false);
            }
            return false;
        }

        /// <summary>
        /// Writes the form's current controls to an XML file, using the element names
        /// importSettings reads, and advances the bar by three steps of step/3. Online,
        /// ConnectUpdate must return true before anything is built; offline, the controls are saved
        /// as they stand. The result is whatever saveToFile returns.
        /// </summary>
        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            int barStep = (step / 3);

            bar.Value += barStep;

            if (offline || ConnectUpdate())
            {
                bar.Value += barStep;

                XMLSettings xml = new XMLSettings();

                // The type attribute is the value importSettings compares, so a file loads back
                // only into a type with the same name.
                xml.addElement("settings", "type", getSentTypeName());
                xml.addElementwithChildText("modbusid", modbusidbox.Text);
                xml.addElementwithChildText("name", nodenamebox.Text);
                xml.addElementwithChildText("mode", radiomodebox.Text);
                xml.addElementwithChildText("network", radionetworkbox.Text);
                xml.addElementwithChildText("group", radiogroupbox.Text);
                xml.addElementwithChildText("checkin", checkinbox.Text);
                if (sent_type == SentinelType.DIGITAL)
                {
                    xml.addElementwithChildText("statechange", statechangebox.Text);
                    xml.addElementwithChildText("latch1state", stateLatch.latch1.Text);
                    xml.addElementwithChildText("latch1duration", stateLatch.duration1.Text);
                    xml.addElementwithChildText("latch2state", stateLatch.latch2.Text);
                    xml.addElementwithChildText("latch2duration", stateLatch.duration2.Text);
                    xml.addElementwithChildText("debounce1", debounce.debounce_Values[0].Text);
                    xml.addElementwithChildText("debounce2", debounce.debounce_Values[1].Text);
                }
                if (sent_type == SentinelType.ANALOG_1_5V || sent_type == SentinelType.HART || sent_type == SentinelType.ANALOG_4_20mA)
                {
                    xml.addElementwithChildText("sensorontime", sensoronbox.Text);
                    // Stored as "True" or "False" so Convert.ToBoolean can read it on import.
                    xml.addElementwithChildText("alwaysonsensor", alwaysonsensor.Checked.ToString());
                    xml.addElementwithChildText("sensorpowermode", sensormodebox.Text);
                    if (sent_type == SentinelType.ANALOG_1_5V || sent_type == SentinelType.ANALOG_4_20mA)
                    {
                        xml.addElementwithChildText("scaleatype", scaletypeboxA.Text);
                        xml.addElementwithChildText("scalealow", scalelowboxA.Text);
                        xml.addElementwithChildText("scaleahigh", scalehighboxA.Text);
                        xml.addElementwithChildText("specificgravity", specGravity.specGravbox.Text);
                        // Analog alarm values are stored only when alarms_supported is true. A
                        // disabled alarm is saved as its "Disabled" box text. The HART alarm
                        // values below are written whatever that flag is.
                        if (alarms_supported)
                        {
                            xml.addElementwithChildText("alarmhigh", alarmHiVal.Text);
                            xml.addElementwithChildText("alarmlow", alarmLoVal.Text);
                        }
                    }
                    else if (sent_type == SentinelType.HART)
                    {
                        xml.addElementwithChildText("alarmhigh", alarmHiVal2.Text);
                        xml.addElementwithChildText("alarmlow", alarmLoVal2.Text);
                        xml.addElementwithChildText("alarmsource", cbHartSource.Text);
                        xml.addElementwithChildText("alarminterval", cbAlarmInterval.Text);
                    }
                    xml.addElementwithChildText("fpollmode", fastpoll.getMode());
                    // The checked index is stored as a decimal string, which importSettings reads
                    // back with Int32.Parse.
                    xml.addElementwithChildText("fpollregister", fastpoll.getCheckedIndex().ToString());
                    xml.addElementwithChildText("fpollchangethreshold", fastpoll.changethreshold.Text);
                    xml.addElementwithChildText("fpollduration", fastpoll.fpollduration.Text);
                }
                if (sent_type == SentinelType.TURBINE_METER)
                {
                    xml.addElementwithChildText("kfactor", kfactor.Text);
                }

                bar.Value += barStep;
                return xml.saveToFile(path);
            }
            return false;
        }

        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With the port closed and offlineButton still showing "Offline", offlineButton_Click
            // runs first with a null EventArgs. The dialog then gets this form as its primary
            // settings source, a single entry, all items checked, and a flag that is true when the
            // port is closed.
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            saveSettings = new frmSettingsSave(getSentTypeName(), !serialPort.IsOpen);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.SetAvailableSettings(new string[1] { "Primary Setting" });
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        /// <summary>
        /// Mirrors the save handler but opens frmSettingsLoad, and leaves the choice of items to
        /// the dialog.
        /// </summary>
        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            loadSettings = new frmSettingsLoad(getSentTypeName(), !serialPort.IsOpen);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.SetAvailableSettings(new string[1] { "Primary Settings" });            
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
        }

        /// <summary>
        /// Maps the type to the name stored in settings files and compared on import. Both analog
        /// variants share one name, and any unlisted value falls back to "SENTINEL_ANALOG".
        /// </summary>
        private string getSentTypeName()
        {
            switch (sent_type)
            {
                case SentinelType.ANALOG_4_20mA: return "SENTINEL_ANALOG";
                case SentinelType.ANALOG_1_5V: return "SENTINEL_ANALOG";
                case SentinelType.HART: return "SENTINEL_HART";
                case SentinelType.DIGITAL: return "SENTINEL_DIGITAL";
                case SentinelType.TURBINE_METER: return "SENTINEL_TURBINE";
                case SentinelType.MODBUS_2DI: return "SENTINEL_MB2DI";
            }
            return "SENTINEL_ANALOG";
        }

        /// <summary>
        /// cryptoKey serves two modes: with encryption on it holds the passphrase, otherwise the
        /// corporate ID. Each toggle unchecks cryptoAP. cryptoAP is then checked again when
        /// passphrase equals the "&lt;not shown&gt;" text, so that value starts with the write-only
        /// option selected.
        /// </summary>
        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            cryptoAP.Visible = cryptoOn.Checked;
            cryptoAP.Checked = false;
            if (cryptoOn.Checked)
            {
                cryptoDesc.Text = "              Key:";
                cryptoBox.Text = "Set Encryption Key";
                cryptoKey.Text = passphrase;
                if (passphrase == "<not shown>")
                {
                    cryptoAP.Checked = true;
                }
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                cryptoBox.Text = "Set Corporate ID";
                cryptoKey.Text = corporateID.ToString();
            }
        }

        /// <summary>
        /// The button is disabled for the whole handler and re-enabled at the end. Encryption mode
        /// applies only when encryption_supported is true. Otherwise the text is handled as a
        /// corporate ID, even with cryptoOn checked.
        /// </summary>
        private void cryptoSet_Click(object sender, EventArgs e)
        {
            cryptoSet.Enabled = false;

            if (cryptoOn.Checked && encryption_supported)
            {
                // Angle brackets and spaces are refused, which also rejects the "<not shown>" text
                // itself. A rejected key is cleared from the box only in write-only mode, here and
                // in the length check below.
                if ((cryptoKey.Text.Contains("<")) || (cryptoKey.Text.Contains(">")) || (cryptoKey.Text.Contains(" ")))
                {
                    MessageBox.Show("Encryption keys may not contain angle brackets or spaces.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (cryptoAP.Checked)
                    {
                        cryptoKey.Text = "";
                    }
                }
                else if (cryptoKey.TextLength < 6 || cryptoKey.TextLength > 16)
                {
                    MessageBox.Show("Encryption keys must be between 6 and 16 characters.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (cryptoAP.Checked)
                    {
                        cryptoKey.Text = "";
                    }
                }
                else if ((cryptoAP.Checked && (MessageBox.Show("Are you sure you want to set your encryption key write-only? It will be unrecoverable!", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)) ||
                    !cryptoAP.Checked)
                {
                    // Reached when write-only is unchecked, or when it is checked and the user
                    // confirms. An unchanged readable key counts as success without sending
                    // anything. Otherwise the command carries 'w' or 'r' followed by the key, so
                    // the readable key "abcdef" is sent as "radio key rabcdef".
                    a2statuslabel.Text = "Setting encryption key...";
                    if ((cryptoKey.Text == passphrase && !cryptoAP.Checked) || SendCommand(SerialCommand.RADIO_KEY, "radio key " + (cryptoAP.Checked ? 'w' : 'r') + cryptoKey.Text, 8))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting encryption key";
                    }
                }
            }
            else //set corpid
            {
                UInt16 val;
                // Accepts 0 to 4095. UInt16.TryParse already rejects negatives and values above
                // 65535, and the second test lowers the upper limit.
                if (!UInt16.TryParse(cryptoKey.Text, out val) || val > 4095)
                {
                    MessageBox.Show("This Corporate ID is invalid. Make sure it's a number between 0 and 4095.", "Invalid Corporate ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (encryption_supported)
                    {
                        // Where encryption is supported, the key is erased before the ID is set.
                        // The erase command is sent only when passphrase is non-empty. Its result
                        // changes only the status text, so the ID write below goes ahead either
                        // way.
                        a2statuslabel.Text = "Erasing encryption key...";
                        if (passphrase == "" || SendCommand(SerialCommand.RADIO_KEY, "radio key e", 8))
                        {
                            a2statuslabel.Text = "Success";                                              
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out setting encryption key";
                        }
                    }
                    // Writing the parsed value back drops leading zeros, so "007" becomes "7". No
                    // command is sent when the value equals corporateID.
                    cryptoKey.Text = val.ToString();
                    a2statuslabel.Text = "Setting corporate ID...";
                    if (val == corporateID || SendCommand(SerialCommand.RADIO_CORPID, "radio corpid " + (val).ToString(), 16))
                    {
                        a2statuslabel.Text = "Success";                        
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting corporate ID";
                    }
                }
            }

            cryptoSet.Enabled = true;
        }

        /// <summary>
        /// Masks the key only in write-only mode, and not while the box shows the "&lt;not
        /// shown&gt;" text, so that text stays readable.
        /// </summary>
        private void crypto_hidePWField(object sender, EventArgs e)
        {
            cryptoKey.UseSystemPasswordChar = cryptoAP.Checked && cryptoKey.Text != "<not shown>";
        }

        private void blUpdateAvailable_Click(object sender, EventArgs e)
        {
            // ConnectUpdate is called again once the modal upload dialog closes.
            nfm.SetUploadFile("sentinel_bootloader", 3, true);
            nfm.ShowDialog();
            ConnectUpdate();
        }

        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            frmCryptoHelp crypto = new frmCryptoHelp();
            crypto.ShowDialog();
        }

        /// <summary>
        /// Unchecking stores "Disabled" in the value box; exportSettings saves that text and
        /// importSettings maps it back to unchecked. Checking clears the box only when it still
        /// holds that text, so any other text already in the box is kept.
        /// </summary>
        private void alarmLo_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbxAlarmLo.Checked)//add checked value into alarm
            {
                if (alarmLoVal.Text == "Disabled")
                {
                    alarmLoVal.Text = "";
                    alarmLoVal.Enabled = true;
                }    
            }
            else//remove checked value from alarm
            {
                alarmLoVal.Text = "Disabled";
                alarmLoVal.Enabled = false;
            }
        }

        /// <summary>
        /// Same behaviour as the low alarm handler, applied to the high alarm box.
        /// </summary>
        private void alarmHi_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbxAlarmHi.Checked)//add checked value into alarm
            {
                if (alarmHiVal.Text == "Disabled")
                {
                    alarmHiVal.Text = "";
                    alarmHiVal.Enabled = true;
                }
            }
            else//remove checked value from alarm
            {
                alarmHiVal.Text = "Disabled";
                alarmHiVal.Enabled = false;
            }
        }

        private void btnSetAlarmThresholds_Click(object sender, EventArgs e)
        {
            setAlarmThresholds();
        }

        //returns true if write successful, false otherwise
        public bool setAlarmThresholds()
        {
            float alarmLow, alarmHigh;
            bool lowValid = false;
            bool highValid = false;

            //parse threshold entry
            lowValid = float.TryParse(alarmLoVal.Text, out alarmLow) || !chkbxAlarmLo.Checked || alarmLoVal.Text == String.Empty;
            highValid = float.TryParse(alarmHiVal.Text, out alarmHigh) || !chkbxAlarmHi.Checked || alarmHiVal.Text == String.Empty;
            // The order test uses the TryParse results, which are 0 for text that does not parse.
            // Low 50 with high 50 is rejected, and so is low 60 with high 40. Two empty boxes
            // pass, because equal values are allowed when high is 0. Text such as low "abc" passes
            // here as 0 and is caught by the validity check below.
            if (chkbxAlarmLo.Checked && chkbxAlarmHi.Checked)
            {
                if ((alarmLow == alarmHigh && alarmHigh != 0) || alarmLow > alarmHigh)
                {
                    MessageBox.Show("Low alarm value must be less than high alarm value.", "Invalid Alarm Value", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    a2statuslabel.Text = "Failed: Low alarm must be less than high alarm.";
                    return false;
                }
            }

            if (!lowValid || !highValid)
            {
                a2statuslabel.Text = "Failed: invalid alarm parameters";
                return false;
            }
            if (!chkbxAlarmLo.Checked || alarmLoVal.Text == String.Empty)
            {
                alarmLow = 0f;
            }
            if (!chkbxAlarmHi.Checked || alarmHiVal.Text == String.Empty)
            {
                alarmHigh = 0f;
            }

            // Every return after this point calls unlockButtons first, keeping the lock paired.
            lockButtons();
            //write options
            a2statuslabel.Text = "Setting high alarm";
            // The value is formatted with float.ToString, so 1400 is sent as "sensor alarm1 1400".
            // alarm1 carries the high threshold and alarm2 the low one.
            if (SendCommand(SerialCommand.SENSOR_ALARM1, "sensor alarm1 " + alarmHigh.ToString(), 5))
            {
                a2statuslabel.Text = "Success";
            }
            else
            {
                a2statuslabel.Text = "Timed out setting high alarm";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }

            //write options
            a2statuslabel.Text = "Setting low alarm";
            if (SendCommand(SerialCommand.SENSOR_ALARM2, "sensor alarm2 " + alarmLow.ToString(), 5))
            {
                a2statuslabel.Text = "Success";
            }
            else
            {
                a2statuslabel.Text = "Timed out setting low alarm";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }

            unlockButtons();
            return true;
        }

        /// <summary>
        /// HART variant. Along with its value box, it controls the alarm source and interval: they
        /// are enabled while either HART alarm is checked and disabled only when both are
        /// unchecked. The interval controls are enabled only when alwaysOn is true or offlineButton
        /// is enabled.
        /// </summary>
        private void chkbxAlarmLo2_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbxAlarmLo2.Checked)//add checked value into alarm
            {
                if (alarmLoVal2.Text == "Disabled")
                {
                    alarmLoVal2.Text = "";
                    alarmLoVal2.Enabled = true;
                    lblHartSource.Enabled = true;
                    cbHartSource.Enabled = true;
                    lblAlarmInterval.Enabled = (alwaysOn || offlineButton.Enabled);
                    cbAlarmInterval.Enabled = (alwaysOn || offlineButton.Enabled);
                }
            }
            else//remove checked value from alarm
            {
                alarmLoVal2.Text = "Disabled";
                alarmLoVal2.Enabled = false;
                if (!chkbxAlarmHi2.Checked)
                {
                    lblHartSource.Enabled = false;
                    cbHartSource.Enabled = false;
                    lblAlarmInterval.Enabled = false;
                    cbAlarmInterval.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Mirror of the low HART alarm handler. The shared source and interval controls stay
        /// enabled while the low alarm is still checked.
        /// </summary>
        private void chkbxAlarmHi2_CheckedChanged(object sender, EventArgs e)
        {
            if (chkbxAlarmHi2.Checked)//add checked value into alarm
            {
                if (alarmHiVal2.Text == "Disabled")
                {
                    alarmHiVal2.Text = "";
                    alarmHiVal2.Enabled = true;
                    lblHartSource.Enabled = true;
                    cbHartSource.Enabled = true;
                    lblAlarmInterval.Enabled = (alwaysOn || offlineButton.Enabled);
                    cbAlarmInterval.Enabled = (alwaysOn || offlineButton.Enabled);
                }
            }
            else//remove checked value from alarm
            {
                alarmHiVal2.Text = "Disabled";
                alarmHiVal2.Enabled = false;
                if (!chkbxAlarmLo2.Checked)
                {
                    lblHartSource.Enabled = false;
                    cbHartSource.Enabled = false;
                    lblAlarmInterval.Enabled = false;
                    cbAlarmInterval.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Calls the same setHARTAlarmSettings that importSettings uses; its result is not used
        /// here.
        /// </summary>
        private void btnSetHartAlarmSettings_Click(object sender, EventArgs e)
        {
            setHARTAlarmSettings();
        }
    }

}
