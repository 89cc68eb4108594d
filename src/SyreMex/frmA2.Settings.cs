/*
 * Handles the settings actions of the node form. Each setter checks that the serial port is open
 * and that any needed feature flag is set. It then validates text from its control, sends one or
 * more text commands through SendCommand while the buttons are locked, and reports the outcome in
 * a2statuslabel. The wording of those status messages matters, because a2statuslabel_TextChanged
 * scans them for keywords to set the Passed, Failed or Active indicator. Actions that hand the
 * serial port to another modal form first clear serialReaderEnabled, and afterwards start a new
 * background SerialReader thread with the flag set again.
 */
namespace SyreMex
{
    using Microsoft.VisualBasic;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO.Ports;
    using System.Threading;
    using System.Windows.Forms;
    using System.Drawing.Drawing2D;
    using System.Runtime.InteropServices;

    public partial class frmA2 : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {
        /////////////////////////////////////////
        //         frm_A2 Subroutines          //
        /////////////////////////////////////////
        #region frm_A2 Subroutines

        /// <summary>
        /// Tells the node how long to wait while the analog sensor is stabilizing.
        /// </summary>
        private bool setSensorOnTime()
        {
            // isSet stays false on every path that does not finish both the write exchange and the
            // read-back exchange.
            bool isSet = false;

            // A closed port only sets the status text and returns false; every setter in this file
            // starts with the same check.
            if (serialPort.IsOpen)
            {
                // temp is the wait in 50 ms units that goes into the program wait command; both
                // validation flags start true and are cleared by failed checks.
                uint temp;
                bool parseSuccess = true;
                bool validTime = true;

                // A typed time is used when the always-on box is cleared, or when the firmware
                // lacks always-on support, so a ticked box is ignored on firmware where
                // bSensorAlwaysOnSupported is false.
                if (alwaysonsensor.Checked == false || bSensorAlwaysOnSupported == false)
                {
                    decimal timeEntered;

                    // decimal.TryParse with no culture argument reads the text using the current
                    // culture's decimal separator.
                    if (!decimal.TryParse(sensoronbox.Text, out timeEntered))
                    {
                        // temp is also given a value here so that it is assigned on every path;
                        // the parse message below takes precedence over the range message.
                        parseSuccess = false;
                        temp = 0;
                        validTime = false;
                    }
                    else
                    {
                        //Round up to the next 0.05 second
                        timeEntered = decimal.Round(timeEntered, 2);
                        // Rounding to two places comes first, then any remainder against 0.05 adds
                        // one step, and the later cast to uint drops the fraction, so together
                        // this rounds up to the next 50 ms. For example, 1.23 leaves 0.03, becomes
                        // 1.28, and times 20 gives 25.6, truncated to 25, which is 1.25 s; 1.25
                        // leaves no remainder and gives 25 exactly.
                        if (decimal.Remainder(timeEntered, 0.05M) != 0)
                        {
                            timeEntered += 0.05M;
                        }

                        //Convert time entered to 50 ms units
                        temp = (timeEntered < 0 || timeEntered > 120) ? uint.MaxValue : (uint)(timeEntered * 20);

                        //Error Checking
                        if (temp < 0 || temp > 2400)
                        {
                            // Input outside 0 to 120 was mapped to uint.MaxValue above, so it
                            // fails here. The test sees the rounded-up value: 119.95 gives 2399
                            // and 120 gives 2400, but 119.96 becomes 120.01 and is rejected.
                            validTime = false;
                        }

                        // sensorOn is cleared whenever the text parses, even if the range check
                        // then fails; the always-on path leaves it untouched.
                        sensorOn = false;
                    }
                }
                else
                {
                    // Always-on mode sends the fixed SENSOR_ALWAYS_ON_WAIT_TIME value instead of a
                    // typed time.
                    temp = SENSOR_ALWAYS_ON_WAIT_TIME;
                }

                // Both error messages contain the word Invalid, which blanks the status indicator
                // instead of showing Failed.
                if (parseSuccess == false)
                {
                    a2statuslabel.Text = "Invalid sensor on time";
                }
                else if (validTime == false)
                {
                    a2statuslabel.Text = "Invalid sensor on time: On times are 0 to 120 seconds";
                }
                else
                {
                    // lockButtons and unlockButtons bracket the serial exchanges, and every branch
                    // after the lock reaches the unlock below.
                    lockButtons();
                    
                    a2statuslabel.Text = "Setting sensor on time...";
                    // The write is followed by a program list request. Success needs both calls to
                    // return true, and a failed write skips the read.
                    if (SendCommand(SerialCommand.PROGRAM_WAIT, "program wait " + temp, 5))
                    {
                        a2statuslabel.Text = "Getting sensor on time...";
                        if (SendCommand(SerialCommand.LIST, "program list", 5))
                        {
                            a2statuslabel.Text = "Success";
                            isSet = true;
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out getting sensor on time";
                            // After a failed exchange, the shared curCommand field is set back to
                            // NONE; every setter in this file does the same on failure.
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting sensor on time";
                        curCommand = SerialCommand.NONE;
                    }

                    unlockButtons();
                }
            }
            else
            {
                a2statuslabel.Text = "Serial port is not open.";
            }

            return isSet;
        }

        //Sets the scaling values for 4-20mA and 1-5V analog sensors
        private void setscalevaluesA_Click(object sender, EventArgs e)
        {
            // The click handler discards the bool result, which serves other callers of
            // setScaleValuesA.
            setScaleValuesA();
        }
        /// <summary>
        /// Sends the scaling range for channel A. Index 0 of scaletypeboxA disables scaling, index
        /// 1 selects 4-20 mA (type code 4 in the command) and index 2 selects 1-5 V (type code 1).
        /// The low and high boxes are read only when the index is not 0.
        /// </summary>
        private bool setScaleValuesA()
        {
            bool setSuccess = false;

            if (serialPort.IsOpen)
            {
                if (scale_supported)
                {
                    
                    // Both an int pair and a float pair are kept; ScaleFloatSupported decides
                    // which pair gets filled, and the other pair stays at zero.
                    int scaletemphigh = 0;
                    int scaletemplow = 0;

                    float scaletempfloathigh = 0f;
                    float scaletempfloatlow = 0f;

                    bool parseSuccess = true;
                    bool rangeSuccess = true;

                    //Warning: Wrapping single line conditionals breaks parseSuccess or rangeSuccess
                    if(scaletypeboxA.SelectedIndex != 0)
                    {
                        // With float scaling the values are parsed with the current culture and
                        // get no range limit. Without it they must be integers in the signed
                        // 16-bit range.
                        if (ScaleFloatSupported)
                        {
                            // The || short-circuits, so a bad low value leaves the high box
                            // unparsed; a failure in either box gives the same message.
                            if (!float.TryParse(scalelowboxA.Text, out scaletempfloatlow) || !float.TryParse(scalehighboxA.Text, out scaletempfloathigh))
                            {
                                parseSuccess = false;
                            }
                        }
                        else
                        {
                            if (!int.TryParse(scalelowboxA.Text, out scaletemplow) || !int.TryParse(scalehighboxA.Text, out scaletemphigh))
                            {
                                parseSuccess = false;
                            }

                            // For example, "-40" and "40000" both parse as int, but 40000 exceeds
                            // 32767, so rangeSuccess is cleared. This test also runs after a
                            // failed parse, but the parse message is reported first.
                            if (scaletemphigh > 32767 || scaletemplow > 32767 || scaletemphigh < -32768 || scaletemplow < -32768)
                            {
                                rangeSuccess = false;
                            }
                        }
                    }

                    if (parseSuccess == false)
                    {
                        a2statuslabel.Text = "Invalid scale values";
                    }
                    else if (rangeSuccess == false)
                    {
                        a2statuslabel.Text = "Invalid scale values: Scale values are -32768 to 32767";
                    }
                    else
                    {
                        lockButtons();
                        
                        bool ret = false;
                        // An index outside 0 to 2, such as -1 with nothing selected, has already
                        // been parsed above, because -1 is not 0. It reaches "Invalid scale type"
                        // only after the buttons are locked.
                        if (scaletypeboxA.SelectedIndex == 0)
                        {
                            a2statuslabel.Text = "Disabling sensor scaling...";
                            // Disabling sends zero for the type code, the low value and the high
                            // value.
                            ret = SendCommand(SerialCommand.SCALE, "scale A,0,0,0", 5);
                            if (ret == true)
                            {
                                a2statuslabel.Text = "Success";
                                setSuccess = true;
                            }
                            else
                            {
                                a2statuslabel.Text = "Timed out disabling scaling";
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else if (scaletypeboxA.SelectedIndex == 1)
                        {
                            a2statuslabel.Text = "Setting 4-20mA sensor scaling...";

                            if (ScaleFloatSupported)
                            {
                                // Float values are written with InvariantCulture, so the device
                                // always gets a period as the decimal separator. For example, low
                                // 0 and high 15.5 give "scale A,4,0,15.5" in any locale.
                                ret = SendCommand(SerialCommand.SCALE, "scale A,4," + scaletempfloatlow.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + scaletempfloathigh.ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
                            }
                            else
                            {
                                // The integer form appends the values directly, for example "scale
                                // A,4,0,100" for low 0 and high 100.
                                ret = SendCommand(SerialCommand.SCALE, "scale A,4," + scaletemplow + "," + scaletemphigh, 5);
                            }

                            if (ret == true)
                            {
                                a2statuslabel.Text = "Success";
                                setSuccess = true;
                            }
                            else
                            {
                                a2statuslabel.Text = "Timed out setting 4-20mA sensor scaling";
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else if (scaletypeboxA.SelectedIndex == 2)
                        {
                            a2statuslabel.Text = "Setting 1-5V sensor scaling...";

                            if(ScaleFloatSupported)
                            {
                                // Type code 1 marks a 1-5 V sensor; for example, low 0 and high 50
                                // give "scale A,1,0,50".
                                ret = SendCommand(SerialCommand.SCALE, "scale A,1," + scaletempfloatlow.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + scaletempfloathigh.ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
                            }
                            else
                            {
                                ret = SendCommand(SerialCommand.SCALE, "scale A,1," + scaletemplow + "," + scaletemphigh, 5);
                            }

                            if (ret == true)
                            {
                                a2statuslabel.Text = "Success";
                                setSuccess = true;
                            }
                            else
                            {
                                a2statuslabel.Text = "Timed out setting 1-5V sensor scaling";
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else
                        {
                            a2statuslabel.Text = "Invalid scale type";
                        }

                        unlockButtons();
                    }
                }
                else
                {
                    a2statuslabel.Text = "Scaling is not supported. Upgrade to version 0.37 or later.";
                }
            }
            else
            {
                a2statuslabel.Text = "Serial port is not open.";
            }

            return setSuccess;
        }
        private void setscalevaluesB_Click(object sender, EventArgs e)
        {
            setScaleValuesB();
        }
        /// <summary>
        /// Uses the same validation, index meanings and command layout as setScaleValuesA, but
        /// reads the channel B controls and sends commands prefixed "scale B,". A change to either
        /// method needs the matching change in the other.
        /// </summary>
        private bool setScaleValuesB()
        {
            bool setSuccess = false;

            if (serialPort.IsOpen)
            {
                if (scale_supported)
                {

                    int scaletemphigh = 0;
                    int scaletemplow = 0;

                    float scaletempfloathigh = 0f;
                    float scaletempfloatlow = 0f;

                    bool parseSuccess = true;
                    bool rangeSuccess = true;

                    //Warning: Wrapping single line conditionals breaks parseSuccess or rangeSuccess
                    if (scaletypeboxB.SelectedIndex != 0)
                    {
                        if (ScaleFloatSupported)
                        {
                            if (!float.TryParse(scalelowboxB.Text, out scaletempfloatlow) || !float.TryParse(scalehighboxB.Text, out scaletempfloathigh))
                            {
                                parseSuccess = false;
                            }
                        }
                        else
                        {
                            if (!int.TryParse(scalelowboxB.Text, out scaletemplow) || !int.TryParse(scalehighboxB.Text, out scaletemphigh))
                            {
                                parseSuccess = false;
                            }

                            if (scaletemphigh > 32767 || scaletemplow > 32767 || scaletemphigh < -32768 || scaletemplow < -32768)
                            {
                                rangeSuccess = false;
                            }
                        }
                    }

                    if (parseSuccess == false)
                    {
                        a2statuslabel.Text = "Invalid scale values";
                    }
                    else if (rangeSuccess == false)
                    {
                        a2statuslabel.Text = "Invalid scale values: Scale values are -32768 to 32767";
                    }
                    else
                    {
                        lockButtons();
                        
                        bool ret = false;
                        if (scaletypeboxB.SelectedIndex == 0)
                        {
                            a2statuslabel.Text = "Disabling sensor scaling...";
                            // Disables channel B scaling by sending zero for the type code and
                            // both values.
                            ret = SendCommand(SerialCommand.SCALE, "scale B,0,0,0", 5);
                            if (ret == true)
                            {
                                a2statuslabel.Text = "Success";
                                setSuccess = true;
                            }
                            else
                            {
                                a2statuslabel.Text = "Timed out disabling scaling";
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else if (scaletypeboxB.SelectedIndex == 1)
                        {
                            a2statuslabel.Text = "Setting 4-20mA sensor scaling...";

                            if (ScaleFloatSupported)
                            {
                                ret = SendCommand(SerialCommand.SCALE, "scale B,4," + scaletempfloatlow.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + scaletempfloathigh.ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
                            }
                            else
                            {
                                ret = SendCommand(SerialCommand.SCALE, "scale B,4," + scaletemplow + "," + scaletemphigh, 5);
                            }

                            if (ret == true)
                            {
                                a2statuslabel.Text = "Success";
                                setSuccess = true;
                            }
                            else
                            {
                                a2statuslabel.Text = "Timed out setting 4-20mA sensor scaling";
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else if (scaletypeboxB.SelectedIndex == 2)
                        {
                            a2statuslabel.Text = "Setting 1-5V sensor scaling...";

                            if (ScaleFloatSupported)
                            {
                                ret = SendCommand(SerialCommand.SCALE, "scale B,1," + scaletempfloatlow.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + scaletempfloathigh.ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
                            }
                            else
                            {
                                ret = SendCommand(SerialCommand.SCALE, "scale B,1," + scaletemplow + "," + scaletemphigh, 5);
                            }

                            if (ret == true)
                            {
                                a2statuslabel.Text = "Success";
                                setSuccess = true;
                            }
                            else
                            {
                                a2statuslabel.Text = "Timed out setting 1-5V sensor scaling";
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else
                        {
                            a2statuslabel.Text = "Invalid scale type";
                        }

                        unlockButtons();
                    }
                }
                else
                {
                    a2statuslabel.Text = "Scaling is not supported. Upgrade to version 0.37 or later.";
                }
            }
            else
            {
                a2statuslabel.Text = "Serial port is not open.";
            }

            return setSuccess;
        }

        //Changes whether the A2 state changes (IIII Door Pin pulse period) cause the node to check in or not.
        private void setstatechange_Click(object sender, EventArgs e)
        {
            setStateChange();
        }
        /// <summary>
        /// Sends the state change check-in mode chosen in a combo box; firmware without
        /// state_change_checkin_supported gets only a "not supported" message, which blanks the
        /// indicator.
        /// </summary>
        private bool setStateChange()
        {
            bool setSuccess = false;

            if (serialPort.IsOpen)
            {
                if (state_change_checkin_supported)
                {
                    ComboBox statechange;

                    // isCathodicProtection picks which of two parallel sets of controls is read;
                    // setModbusID and setNodeName make the same choice.
                    if (isCathodicProtection)
                    {
                        statechange = statechangebox2;
                    }
                    else
                    {
                        statechange = statechangebox;
                    }

                    // With no selection, index 0 is forced, so the command carries the first
                    // item's text rather than an empty string.
                    if (statechange.SelectedIndex < 0)
                    {
                        statechange.SelectedIndex = 0;
                    }
                    lockButtons();
                    
                    a2statuslabel.Text = "Setting state change checkin mode";
                    // The combo box text is appended to "program statechange " unchanged.
                    if (SendCommand(SerialCommand.STATECHANGE, "program statechange " + statechange.Text, 5))
                    {
                        a2statuslabel.Text = "Success";
                        setSuccess = true;
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting state change checkin mode";
                        curCommand = SerialCommand.NONE;
                    }

                    unlockButtons();
                }
                else
                {
                    a2statuslabel.Text = "State change checkins are not supported. Upgrade to mainboard version 0.54 or later.";
                }
            }
            else
            {
                a2statuslabel.Text = "Serial port is not open.";
            }

            return setSuccess;
        }

        //Sets the Modbus Bus ID for the device to use
        private void setmodbusid_Click(object sender, EventArgs e)
        {
            setModbusID();
        }
        /// <summary>
        /// Validates and writes the Modbus ID, then reads the settings back to see whether the
        /// device kept it.
        /// </summary>
        private bool setModbusID()
        {
            bool setSuccess = false;

            if (serialPort.IsOpen)
            {
                TextBox modbusid;

                if(isCathodicProtection)
                {
                    modbusid = modbusidbox2;
                }
                else
                {
                    modbusid = modbusidbox;
                }

                int argument;
                
                // A non-numeric entry gives the parse message; 0 or 241 parse but get the range
                // message, since only 1 to 240 are accepted.
                if (!int.TryParse(modbusid.Text, out argument))
                {
                    a2statuslabel.Text = "Invalid Modbus ID";
                }
                else if (argument < 1 || argument > 240)
                {
                    a2statuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                }
                else
                {
                    lockButtons();
                    
                    a2statuslabel.Text = "Setting Modbus ID...";
                    if (SendCommand(SerialCommand.ID, "program id " + argument, 5))
                    {
                        a2statuslabel.Text = "Getting Modbus ID...";
                        if (SendCommand(SerialCommand.LIST, "program list", 5))
                        {
                            // After the list exchange, the box text is compared with the ID that
                            // was sent. A mismatch is reported as the DIP switch setting the ID,
                            // and the method returns false; "Failed setting Modbus ID" turns the
                            // indicator red.
                            if (modbusid.Text != argument.ToString())
                            {
                                MessageBox.Show("Modbus ID is set by the DIP switch on the device.", "Modbus ID Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                a2statuslabel.Text = "Failed setting Modbus ID";
                            }
                            else
                            {
                                setSuccess = true;
                                a2statuslabel.Text = "Success";
                            }
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out getting Modbus ID";
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting Modbus ID";
                        curCommand = SerialCommand.NONE;
                    }

                    unlockButtons();
                }
            }
            else
            {
                a2statuslabel.Text = "Serial port is not open.";
            }

            return setSuccess;
        }

        //Sets the device to program mode. This prevents an infinite deep sleep cycle while programming.
        private bool changeProgramMode(bool on)
        {
            // Returns the SendCommand result. When on is true it sends "program mode on",
            // otherwise "program mode off", both under PROGRAM_MODE; a closed port returns false
            // without sending.
            bool success = false;

            if (serialPort.IsOpen)
            {
                lockButtons();
                
                if (on)
                {
                    a2statuslabel.Text = "Setting program Mode...";
                    success = SendCommand(SerialCommand.PROGRAM_MODE, "program mode on", 5);
                    if (success)
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting program mode";
                        curCommand = SerialCommand.NONE;
                    }
                }
                else
                {
                    a2statuslabel.Text = "Setting run Mode...";
                    success = SendCommand(SerialCommand.PROGRAM_MODE, "program mode off", 5);
                    if (success)
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting run mode";
                        curCommand = SerialCommand.NONE;
                    }
                }

                unlockButtons();
            }
            else
            {
                a2statuslabel.Text = "Serial port is not open.";
            }

            return success;
        }

        //Takes the value in the shunt textbox and sends it to the device.
        //This value has no bearing on measurements in this toolkit, it is used
        //by the cathodic protection node toolkit.
        private void setshunt_Click(object sender, EventArgs e)
        {
            setShunt();
        }
        /// <summary>
        /// Accepts any text that parses as a float, with no range check, and sends it as the shunt
        /// resistance.
        /// </summary>
        private bool setShunt()
        {
            bool setSuccess = false;

            if (serialPort.IsOpen)
            {
                float shunt;
                
                if (!float.TryParse(shuntbox.Text, out shunt))
                {
                    a2statuslabel.Text = "Invalid shunt resistance";
                }
                else
                {
                    lockButtons();

                    a2statuslabel.Text = "Setting shunt resistance...";
                    // The "0.00000" format always writes five decimal places, so 0.1 becomes
                    // "program shunt 0.10000"; this format call uses the current culture.
                    if (SendCommand(SerialCommand.PROGRAM_SHUNT, "program shunt " + shunt.ToString("0.00000"), 5))
                    {
                        a2statuslabel.Text = "Success";
                        setSuccess = true;
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting shunt resistance";
                        curCommand = SerialCommand.NONE;
                    }

                    unlockButtons();
                }
            }
            else
            {
                a2statuslabel.Text = "Serial port is not open.";
            }

            return setSuccess;
        }

        #endregion frm_A2 Subroutines


        ////////////////////////////////////////
        //        Event Handlers              //
        ////////////////////////////////////////
        #region Event Handlers

        //Opens the Debug Terminal
        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // debug is an existing form that is reused; Show followed by Focus brings it forward
            // even when it is already open.
            debug.Show();
            debug.Focus();
        }

        //Closes the application when the Exits button is clicked
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        //Opens Windows Device manager
        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start hands the name to the shell, which opens the Device Manager console.
            Process.Start("devmgmt.msc");
        }

        //Opens the website to download the latest firmware
        private void firmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The address comes from ToolkitLocale rather than being written here.
            Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        //Opens the company website
        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(ToolkitLocale.Website);
        }

        /// <summary>
        /// Fires when frmA2 is closing. Also called by the Disconnect button. 
        /// Closes all the child forms and port when it's open.
        /// </summary>
        private void frmA2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The log is closed and serialReaderEnabled is cleared before the port closes, so the
            // reader's enable flag is already off when the port goes away.
            A2log.Close();
            serialReaderEnabled = false;

            if (serialPort.IsOpen)
            {
                // Application.DoEvents lets pending window messages run before the port is closed.
                Application.DoEvents();
                serialPort.Close();
            }

            // Each child tool form is closed and then disposed. Only rebootWarning is
            // null-checked, so it is the only one that may be null here.
            debug.Close();

            debug.Dispose();
            stateLatch.Close();

            stateLatch.Dispose();
            debounce.Close();

            debounce.Dispose();
            cal.Close();

            cal.Dispose();
            zero.Close();
            zero.Dispose();

            if (rebootWarning != null)
            {
                rebootWarning.Close();
                rebootWarning.Dispose();
            }
        }

        //Opens the firmware upgrader for the mainboard
        private void upgradeMainboardFimrwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nodes with sffs_supported and a bootloader version of 2 or higher upgrade through
            // the file manager dialog. This path returns before the open-port check below, and
            // ConnectUpdate runs after the dialog closes.
            if (sffs_supported && bootloader_version >= 2)
            {
                nfm.SetUploadFile("sensor2", frmNodeFileManager.TYPE_MAINBOARD, false);
                nfm.ShowDialog();
                ConnectUpdate();
                return;
            }

            if (serialPort.IsOpen)
            {
                if (bootload_supported)
                {
                    // On the older path the reader flag is cleared before frmNodeLoad takes the
                    // port. After the modal dialog returns, a new SerialReader thread is started
                    // with the flag set again; IsBackground keeps that thread from holding the
                    // process open at exit.
                    serialReaderEnabled = false;
                    frmNodeLoad node_form = new frmNodeLoad(serialPort, "sensor2", frmMain.FirmwareDir);
                    node_form.ShowDialog();

                    //Restart Reader
                    serialReaderEnabled = true;
                    reader = new Thread(SerialReader);
                    reader.IsBackground = true;
                    reader.Start();

                    ConnectUpdate();
                }
                else
                {
                    a2statuslabel.Text = "Mainboard firmware upgrade is not supported";
                }
            }
            else
            {
                a2statuslabel.Text = "Open a COM port before upgrading firmware.";
            }
        }

        //Opens the firmware upgrader for the Radio
        private void upgradeRadioFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The radio upgrade uses the file manager whenever sffs_supported is set, without the
            // bootloader version test used for the mainboard.
            if (sffs_supported)
            {
                nfm.SetUploadFile("spiNode_sleep_300mw", frmNodeFileManager.TYPE_RADIO, false);
                nfm.ShowDialog();
                ConnectUpdate();
                return;
            }

            if (serialPort.IsOpen)
            {
                // The older radio path needs both bootloader flags, and then follows the same
                // stop-and-restart reader pattern as the mainboard upgrade. Otherwise the refusal
                // is reported in both the status text and a message box.
                if (bootload_supported && radio_bootload_supported)
                {
                    serialReaderEnabled = false;
                    frmRadioLoad radio_form = new frmRadioLoad(serialPort, "spiNode_sleep_300mw", frmMain.FirmwareDir, "spiNode_300mw");
                    radio_form.ShowDialog();
                    
                    //Restart Reader
                    serialReaderEnabled = true;
                    reader = new Thread(SerialReader);
                    reader.IsBackground = true;
                    reader.Start();

                    ConnectUpdate();
                }
                else
                {
                    a2statuslabel.Text = "Radio firmware upgrade is not supported";
                    MessageBox.Show("Radio firmware upgrade is not supported.\nFlash the radio module with version 2.00 or later.", "Radio Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                a2statuslabel.Text = "Open a COM port before upgrading firmware.";
            }
        }

        //When the status text changes we try to match a key word and change the status LED
        private void a2statuslabel_TextChanged(object sender, EventArgs e)
        {
            // Nothing changes while the port is closed. The tests run in order, so text with
            // Success shows Passed even if it also contains Failed. "Failed: Invalid ..." shows
            // Failed, because the failure words are tested before Invalid. Text containing Invalid
            // or not supported blanks the indicator, and logging messages leave it as it is.
            // Anything else, such as "Setting node name...", shows Active in blue.
            if (serialPort.IsOpen)
            {
                if (a2statuslabel.Text.Contains("Success"))
                {
                    status.ForeColor = Color.ForestGreen;
                    status.Text = "Passed";
                }
                else if (a2statuslabel.Text.Contains("timed out") ||
                        a2statuslabel.Text.Contains("Timed out") ||
                        a2statuslabel.Text.Contains("Cancelled") ||
                        a2statuslabel.Text.Contains("cancelled") ||
                        a2statuslabel.Text.Contains("Aborted") ||
                        a2statuslabel.Text.Contains("aborted") ||
                        a2statuslabel.Text.Contains("Failed") ||
                        a2statuslabel.Text.Contains("failed"))
                {
                    status.ForeColor = Color.Red;
                    status.Text = "Failed";
                }
                else if (a2statuslabel.Text.Contains("Invalid") ||
                        a2statuslabel.Text.Contains("invalid") ||
                        a2statuslabel.Text.Contains("Not supported") ||
                        a2statuslabel.Text.Contains("not supported") ||
                        a2statuslabel.Text.Contains("Serial port is not open."))
                {
                    status.Text = "";
                }
                else
                {
                    // Logging messages are excluded here so that they do not replace the result of
                    // the last command with Active.
                    if (a2statuslabel.Text.Contains("Logging to") || a2statuslabel.Text.Contains("Logging Disabled"))
                    {
                        //Do not change status
                    }
                    else
                    {
                        status.ForeColor = Color.Blue;
                        status.Text = "Active";
                    }
                }
            }
        }

        //Opens the sensor calibration tool
        private void analogSensorCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // cal is an existing form that is reused; it is shown without a BringToFront call.
            cal.Show();
        }

        //When the form first shows and an open serial port exists, it calls the connect button.
        private void frmA2_Shown(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                // Calling the connect handler directly with this and null runs it only when the
                // port is already open as the form first appears.
                a2connect_Click(this, null);
            }
        }

        private void updateAvailable_Click(object sender, EventArgs e)
        {
            // Routes to the menu handler, so the same version checks and the same port handling
            // apply.
            upgradeMainboardFimrwareToolStripMenuItem_Click(this, e);
        }

        private void radioupdateAvailable_Click(object sender, EventArgs e)
        {
            // Routes to the radio menu handler, with the same sffs_supported and bootloader
            // checks.
            upgradeRadioFirmwareToolStripMenuItem_Click(this, e);
        }

        private void manualSensorPowerControlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The port is handed to the modal frmSensorPower with the reader flag cleared, and a
            // new background reader thread starts after it closes. Unlike the upgrade handlers,
            // there is no open-port check here.
            serialReaderEnabled = false;
            frmSensorPower sensorpower = new frmSensorPower(serialPort, debug, A2log, alwaysOn, false);

            sensorpower.ShowDialog();

            serialReaderEnabled = true;
            reader = new Thread(SerialReader);
            reader.IsBackground = true;
            reader.Start();
        }

        private void stateChangeLatchSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show followed by BringToFront reuses the existing stateLatch form and raises it
            // above other windows.
            stateLatch.Show();
            stateLatch.BringToFront();
        }

        private void digitalInputDebounceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debounce.Show();
            debounce.BringToFront();
        }

        private void alwaysonsensor_CheckedChanged(object sender, EventArgs e)
        {
            // Checking always-on disables and empties the time box. Unchecking re-enables it with
            // "2", which setSensorOnTime reads as seconds. updateBatteryLife is recomputed after
            // either change.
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
            updateBatteryLife();
        }

        private void analogSensorZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zero.Show();
            zero.BringToFront();
        }
        #endregion Event Handlers


        ////////////////////////////////
        //        Form Functions      //
        ////////////////////////////////
        #region Form Functions

        //Sets the node name
        private void setnodename_Click(object sender, EventArgs e)
        {
            setNodeName();
        }
        /// <summary>
        /// Writes the node name from whichever box isCathodicProtection selects, clearing the name
        /// on the device when that box is blank.
        /// </summary>
        private bool setNodeName()
        {
            bool setSuccess = false;

            if (serialPort.IsOpen)
            {
                TextBox box;

                if (isCathodicProtection)
                {
                    box = nodenamebox2;
                }
                else
                {
                    box = nodenamebox;
                }

                // Blank or whitespace-only text clears the name by sending "program devname"
                // followed by two spaces.
                if (box.Text.Trim() == "")
                {
                    lockButtons();
                    
                    a2statuslabel.Text = "Clearing node name...";
                    if (SendCommand(SerialCommand.DEVNAME, "program devname  ", 5))
                    {
                        a2statuslabel.Text = "Success";
                        setSuccess = true;
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out clearing node name";
                        curCommand = SerialCommand.NONE;
                    }

                    unlockButtons();
                }
                else
                {
                    string devname = box.Text.Trim();
                    // The name is trimmed first, so only inner spaces are rejected; "Tank 1" fails
                    // while "Tank_1" passes. Names over 10 characters also fail, and an empty
                    // trimmed name cannot reach this point.
                    if (devname.Contains(" ") || devname.Length > 10)
                    {
                        a2statuslabel.Text = "Invalid Node Name. Name must be 1 - 10 characters and cannot include spaces.";
                    }
                    else
                    {
                        lockButtons();
                        
                        a2statuslabel.Text = "Setting node name...";
                        if (SendCommand(SerialCommand.DEVNAME, "program devname " + devname, 5))
                        {
                            a2statuslabel.Text = "Success";
                            setSuccess = true;
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out setting node name";
                            curCommand = SerialCommand.NONE;
                        }

                        unlockButtons();
                    }
                }
            }
            else
            {
                a2statuslabel.Text = "Serial port is not open.";
            }

            return setSuccess;
        }

        //Prevents the user from typing spaces in the node name box. (There is a 'fix on change' for right click paste)
        private void nodenamebox_KeyDown(object sender, KeyEventArgs e)
        {
            //Catch up to 10 char limit since we're handling space manually
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true; //Clear key flag
                e.SuppressKeyPress = true; //Dont send the key stroke to the control

                // An underscore is inserted only while the text is under 10 characters, so a space
                // typed at the limit is simply dropped. The caret position is saved first and put
                // back one place past the inserted underscore.
                if (nodenamebox.Text.Length < 10)
                {
                    int temp = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = temp + 1;
                }
            }
        }
        private void nodenamebox_TextChanged(object sender, EventArgs e)
        {
            // Spaces that arrive without a key press, such as pasted text, are turned into
            // underscores; only nodenamebox has these two handlers.
            nodenamebox.Text = nodenamebox.Text.Replace(' ', '_');
        }

        //Counter clear function. Shouldn't do much unless counter is supported on device.
        private void zeroCounterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sends "countclr" without locking the buttons; the handler returns nothing, and its
            // result shows only in the status text.
            if (serialPort.IsOpen)
            {
                a2statuslabel.Text = "Zeroing counter...";
                if (SendCommand(SerialCommand.COUNTCLR, "countclr", 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out zeroing counter";
                    curCommand = SerialCommand.NONE;
                }
            }
            else
            {
                a2statuslabel.Text = "Serial port is not open.";
            }
        }
        #endregion Form Functions



        #region Radio Encryption Functions
        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            // Switches the shared text box between encryption key mode and corporate ID mode.
            // cryptoAP is shown only in key mode and is unchecked on every switch. It is checked
            // again when the stored passphrase is the "<not shown>" marker, so a write-only key
            // appears as write-only. Corporate ID mode puts corporateID into the same box.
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

        private void cryptoSet_Click(object sender, EventArgs e)
        {
            // The button stays disabled for the whole handler, and every branch falls through to
            // the re-enable at the end.
            cryptoSet.Enabled = false;
            // The key path needs both cryptoOn and encryption_supported. Otherwise the box text is
            // handled as a corporate ID, even with cryptoOn checked on firmware without
            // encryption.
            if (cryptoOn.Checked && encryption_supported)
            {
                // Rejecting angle brackets also rejects the "<not shown>" marker, so it can never
                // be sent as a key. With write-only checked, a rejected key box is cleared.
                if (cryptoKey.Text.Contains("<") || cryptoKey.Text.Contains(">") || cryptoKey.Text.Contains(" "))
                {
                    MessageBox.Show("Encryption keys may not contain angle brackets or spaces.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (cryptoAP.Checked)
                        cryptoKey.Text = "";
                }
                else if (cryptoKey.TextLength < 6 || cryptoKey.TextLength > 16)
                {
                    // Key length must be between 6 and 16 characters inclusive; a 5-character key
                    // is rejected here.
                    MessageBox.Show("Encryption keys must be between 6 and 16 characters.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (cryptoAP.Checked)
                        cryptoKey.Text = "";
                }
                else if (cryptoAP.Checked && MessageBox.Show("Are you sure you want to set your encryption key write-only? It will be unrecoverable!", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes || !cryptoAP.Checked)
                {
                    //Don't send if same as current unless switching to write only mode.
                    a2statuslabel.Text = "Setting encryption key...";
                    // In the test above, && binds tighter than ||, so the confirmation dialog
                    // appears only with write-only checked. The send is skipped when the key
                    // equals the current passphrase and write-only is off. Otherwise it sends
                    // "radio key " followed by w or r and the key with no space between them, for
                    // example "radio key rabc123".
                    if ((cryptoKey.Text == passphrase && !(cryptoAP.Checked)) || SendCommand(SerialCommand.RADIO_KEY, "radio key " + (cryptoAP.Checked?"w":"r") + cryptoKey.Text, 8))
                        a2statuslabel.Text = "Success";
                    else
                        a2statuslabel.Text = "Timed out setting encryption key";
                }
            }
            else
            {
                ushort corpid;
                // The text must parse as a ushort and then be 4095 or less. "5000" parses but
                // fails, while "-1" and "abc" fail to parse.
                if (!ushort.TryParse(cryptoKey.Text, out corpid) || corpid > 4095)
                    MessageBox.Show("This Corporate ID is invalid. Make sure it's a number between 0 and 4095.", "Invalid Corporate ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                {
                    if (encryption_supported)
                    {
                        a2statuslabel.Text = "Erasing encryption key...";
                        // On encryption firmware, choosing a corporate ID first erases the key
                        // with "radio key e", unless the passphrase is already empty. The
                        // corporate ID step runs whether or not the erase succeeds.
                        if ("" == passphrase || SendCommand(SerialCommand.RADIO_KEY, "radio key e", 8))
                            a2statuslabel.Text = "Success";
                        else
                            a2statuslabel.Text = "Timed out setting encryption key";
                    }
                    // The box is rewritten with the parsed number, so "0042" becomes "42". The
                    // corpid command is skipped when the value already equals corporateID.
                    cryptoKey.Text = corpid.ToString();
                    a2statuslabel.Text = "Setting corporate ID...";
                    if (corpid == corporateID || SendCommand(SerialCommand.RADIO_CORPID, "radio corpid " + corpid.ToString(), 16))
                        a2statuslabel.Text = "Success";
                    else
                        a2statuslabel.Text = "Timed out setting corporate ID";
                }
            }
            cryptoSet.Enabled = true;
        }

        private void crypto_hidePWField(object sender, EventArgs e)
        {
            // The box is masked only while write-only is checked and the text is not the "<not
            // shown>" marker, so the marker itself stays readable.
            bool writeonly = cryptoAP.Checked && cryptoKey.Text != "<not shown>";
            cryptoKey.UseSystemPasswordChar = writeonly;
        }

        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            // A new help form is created for each click and shown modally.
            frmCryptoHelp cryptoHelp = new frmCryptoHelp();
            cryptoHelp.ShowDialog();
        }
        #endregion Radio Encryption Functions

        //Mainboard(Bootloader) firmware upgrade button
        private void bootloaderUpdateAvailable_Click(object sender, EventArgs e)
        {
            // Passes "node_bootloader", 3 and true to the file manager, then calls ConnectUpdate
            // after the dialog closes, as the other file manager upgrades do.
            nfm.SetUploadFile("node_bootloader", 3, true);
            nfm.ShowDialog();
            ConnectUpdate();
        }

        private void btnSetAlarmSettings_Click(object sender, EventArgs e)
        {
            setAlarmSettings();
        }
        /// <summary>
        /// Public entry that validates the four analog alarm thresholds and sends all of them. It
        /// returns true only when all four commands succeed.
        /// </summary>
        public bool setAlarmSettings()
        {
            bool success = false;

            if (serialPort.IsOpen)
            {
                if (alarms_supported)
                {
                    // Each value starts at 0 and keeps it when its checkbox is cleared or
                    // disabled, so an alarm that is turned off is sent as 0.
                    float AHiVal = 0;
                    float ALoVal = 0;
                    float BHiVal = 0;
                    float BLoVal = 0;

                    a2statuslabel.Text = "Setting alarm parameters";

                    // A parse failure returns false at once, before lockButtons, so nothing needs
                    // unlocking. The "Failed:" prefix turns the indicator red.
                    if (chkbxAlarmALo.Checked == true && chkbxAlarmALo.Enabled == true)
                    {
                        if (float.TryParse(alarmALoVal.Text, out ALoVal) == false)
                        {
                            a2statuslabel.Text = "Failed: Invalid low alarm A value.";
                            return false;
                        }
                    }
                    if (chkbxAlarmAHi.Checked == true && chkbxAlarmAHi.Enabled == true)
                    {
                        if (float.TryParse(alarmAHiVal.Text, out AHiVal) == false)
                        {
                            a2statuslabel.Text = "Failed: Invalid high alarm A value.";
                            return false;
                        }
                    }
                    if (chkbxAlarmBLo.Checked == true && chkbxAlarmBLo.Enabled == true)
                    {
                        if (float.TryParse(alarmBLoVal.Text, out BLoVal) == false)
                        {
                            a2statuslabel.Text = "Failed: Invalid low alarm B value.";
                            return false;
                        }
                    }
                    if (chkbxAlarmBHi.Checked == true && chkbxAlarmBHi.Enabled == true)
                    {
                        if (float.TryParse(alarmBHiVal.Text, out BHiVal) == false)
                        {
                            a2statuslabel.Text = "Failed: Invalid high alarm B value.";
                            return false;
                        }
                    }

                    // Ordering is checked only when both values are non-zero, since 0 also marks
                    // an alarm that is not set. Low 10 with high 5 is rejected, while low 0 with
                    // high 5 or low 10 with high 0 passes.
                    if (AHiVal != 0 && ALoVal != 0 && ALoVal >= AHiVal)
                    {
                        System.Windows.Forms.MessageBox.Show("Low alarm A value must be less than high alarm A value.", "Invalid Alarm A Value", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        a2statuslabel.Text = "Failed: Low alarm A must be less than high alarm A.";
                        return false;
                    }

                    // Channel B follows the same rule: a low of 8 with a high of 8 is rejected,
                    // because equal values also fail.
                    if (BHiVal != 0 && BLoVal != 0 && BLoVal >= BHiVal)
                    {
                        System.Windows.Forms.MessageBox.Show("Low alarm B value must be less than high alarm B value.", "Invalid Alarm B Value", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        a2statuslabel.Text = "Failed: Low alarm B must be less than high alarm B.";
                        return false;
                    }

                    lockButtons();

                    // Commands go in a fixed order: high A, low A, high B, low B. The else-if
                    // chain stops at the first failure, so earlier thresholds may already be
                    // applied. Values are appended with the default float text, so 12.5 gives
                    // "sensor alarmA high 12.5".
                    if (SendCommand(SerialCommand.SENSOR_ALARM1, "sensor alarmA high " + AHiVal, 4) == false)
                    {
                        a2statuslabel.Text = "Timed out setting high alarm A.";
                        curCommand = SerialCommand.NONE;

                    }
                    else if (SendCommand(SerialCommand.SENSOR_ALARM1, "sensor alarmA low " + ALoVal, 4) == false)
                    {
                        a2statuslabel.Text = "Timed out setting low alarm A.";
                        curCommand = SerialCommand.NONE;

                    }
                    else if (SendCommand(SerialCommand.SENSOR_ALARM2, "sensor alarmB high " + BHiVal, 4) == false)
                    {
                        a2statuslabel.Text = "Timed out setting high alarm B.";
                        curCommand = SerialCommand.NONE;

                    }
                    else if (SendCommand(SerialCommand.SENSOR_ALARM2, "sensor alarmB low " + BLoVal, 4) == false)
                    {
                        a2statuslabel.Text = "Timed out setting low alarm B.";
                        curCommand = SerialCommand.NONE;

                    }
                    else
                    {
                        // Success is reported only after all four exchanges return true.
                        a2statuslabel.Text = "Success";
                        success = true;
                    }

                    unlockButtons();
                }
                else
                {
                    a2statuslabel.Text = "Alarms are not supported. Upgrade to version 0.78 or later.";
                }
            }
            else
            {
                a2statuslabel.Text = "Serial port is not open.";
            }

            return success;
        }

        private void chkbxAlarmAHi_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box clears and re-enables the value box only if it still reads
            // "Disabled", so earlier text is kept. Unchecking writes "Disabled" and disables the
            // box, which makes setAlarmSettings skip parsing it.
            if (chkbxAlarmAHi.Checked == true)
            {
                if (alarmAHiVal.Text == "Disabled")
                {
                    alarmAHiVal.Text = "";
                    alarmAHiVal.Enabled = true;
                }
            }
            else
            {
                alarmAHiVal.Text = "Disabled";
                alarmAHiVal.Enabled = false;
            }
        }

        private void chkbxAlarmALo_CheckedChanged(object sender, EventArgs e)
        {
            // Same behaviour as the high A checkbox, applied to the low alarm A value box.
            if (chkbxAlarmALo.Checked == true)
            {
                if (alarmALoVal.Text == "Disabled")
                {
                    alarmALoVal.Text = "";
                    alarmALoVal.Enabled = true;
                }
            }
            else
            {
                alarmALoVal.Text = "Disabled";
                alarmALoVal.Enabled = false;
            }
        }

        private void chkbxAlarmBHi_CheckedChanged(object sender, EventArgs e)
        {
            // Same behaviour as the high A checkbox, applied to the high alarm B value box.
            if (chkbxAlarmBHi.Checked == true)
            {
                if (alarmBHiVal.Text == "Disabled")
                {
                    alarmBHiVal.Text = "";
                    alarmBHiVal.Enabled = true;
                }
            }
            else
            {
                alarmBHiVal.Text = "Disabled";
                alarmBHiVal.Enabled = false;
            }
        }
    }
}
