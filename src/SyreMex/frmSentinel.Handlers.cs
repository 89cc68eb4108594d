/*
 * Holds the handlers of the sensor-node configuration form. Each public setter returns false at
 * once when serialPort is closed. Most setters check a form field first, then lock the buttons,
 * send one or more commands through SendCommand with the same last argument of 5, and report
 * progress in a2statuslabel. The label's TextChanged handler turns words such as "Success" or
 * "Timed out" into the Passed, Failed or Active indicator. When a send fails, the setter resets
 * curCommand to NONE and unlocks the buttons before it returns false. switchConfig and
 * switchBatteryLifeConfig reshape the form for sent_type, fillCheckinBox maps a reported interval
 * onto checkinbox, and the remaining handlers open tools, load firmware and dispose child forms on
 * close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Net.Sockets;
using System.Security.Permissions;
using System.Security;

namespace SyreMex
{
    public partial class frmSentinel : System.Windows.Forms.Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {
        // This method updates the sensor on time by: 
        // 1. Checking status
        // 2. Setting the sensor on time
        // 3. Getting radio settings again
        public bool setSensorOnTime()
        {
            // Writes the on time and then reads the settings back with "program list", so true
            // needs both sends to succeed; a closed port gives false with no message.
            if (serialPort.IsOpen)
            {
                // newSensorOnTime counts 0.05 second steps, e.g. 2.5 s becomes 50, and is sent as
                // the argument of "program wait".
                decimal newValue;
                uint newSensorOnTime;

                // Only a typed on time is parsed and range-checked; the always-on branch below
                // skips all validation.
                if (alwaysonsensor.Checked == false)
                {
                    // A parse failure returns before lockButtons, so nothing needs unlocking; the
                    // "Invalid" text blanks the status indicator rather than marking a failure.
                    if (!decimal.TryParse(sensoronbox.Text, out newValue))
                    {
                        a2statuslabel.Text = "Invalid sensor on time";
                        return false;
                    }

                    //Round the value to two places, then round UP to the nearest increment
                    //of 0.05, then multiply it by 20 to get the number of intervals of 0.05
                    newValue = decimal.Round(newValue, 2);
                    // decimal.Round rounds half to even by default, so 1.225 becomes 1.22 and
                    // 1.235 becomes 1.24 before this test; the test sees the two-place value, so
                    // 120.004 passes as 120.
                    if ((newValue < 0) || (newValue > 120))
                    {
                        a2statuslabel.Text = "Invalid sensor on time: On times are 0 to 120 seconds";
                        return false;
                    }
                    //find closest 0.05
                    if (decimal.Remainder(newValue, 0.05M) != 0)
                    {
                        // Adding a whole 0.05 overshoots, but the truncating uint cast below drops
                        // the excess: 1.23 becomes 1.28, times 20 is 25.6, cast to 25, which is
                        // 1.25 s; an exact multiple such as 1.25 skips this step and gives 25
                        // directly.
                        newValue += 0.05M;
                    }
                    // The cast truncates toward zero, which yields the 0.05 step at or above the
                    // rounded input; 120 gives 2400, and 119.99 becomes 120.04, times 20 is
                    // 2400.8, cast to 2400.
                    newSensorOnTime = (uint)(newValue * 20);

                    // Puts the value that will actually be sent back into the box, so a user who
                    // typed 1.23 sees 1.25.
                    sensoronbox.Text = (((decimal)newSensorOnTime) / 20).ToString();

                    if ((newSensorOnTime < 0) || (newSensorOnTime > 2400))
                    {
                        a2statuslabel.Text = "Invalid sensor on time: On times are 0 to 120 seconds";
                        return false;
                    }

                    // sensorOn is cleared only when a finite on time is chosen; the always-on
                    // branch leaves it as it was.
                    sensorOn = false;
                }
                else
                {
                    // Always on is sent as the count 65535, a value no typed time can produce
                    // since typed times stop at 2400, so the command becomes "program wait 65535".
                    newSensorOnTime = UInt16.MaxValue;
                }

                // The buttons stay locked across both serial exchanges, and each exit after this
                // point calls unlockButtons.
                lockButtons();

                a2statuslabel.Text = "Setting sensor on time...";
                // On failure curCommand is reset to NONE before unlocking, so no command stays
                // recorded as pending when the method gives up.
                if (SendCommand(SerialCommand.PROGRAM_WAIT, "program wait " + newSensorOnTime.ToString(), 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    // The "Timed out" wording is what makes a2statuslabel_TextChanged show the red
                    // Failed indicator.
                    a2statuslabel.Text = "Timed out setting sensor on time";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                a2statuslabel.Text = "Getting sensor on time...";
                // The readback runs only after the write succeeded; only its success is checked
                // here, not its content.
                if (SendCommand(SerialCommand.LIST, "program list", 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out getting sensor on time";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                unlockButtons();
                return true;
            }

            return false;
        }

        //Sets the scaling of the voltage output
        private void setscalevaluesA_Click(object sender, EventArgs e)
        {
            // The returned bool is dropped, so the user learns the outcome only from
            // a2statuslabel.
            setScaleValues();
        }

        public bool setScaleValues()
        {
            // Both the int and the float pairs exist so that each format call can use whichever
            // pair ScaleFloatSupported selects; the unused pair stays zero.
            int scaleHigh = 0;
            int scaleLow = 0;
            float scaleHighFloat = 0.0f;
            float scaleLowFloat = 0.0f;

            // The command has the form "scale A,<type>,<low>,<high>", where type 0 turns scaling
            // off, 4 is 4-20mA and 1 is 1-5V, chosen from the text of scaletypeboxA.
            if (serialPort.IsOpen)
            {
                // The limit boxes are parsed only when a type other than "None" is chosen; "None"
                // sends fixed zeros and ignores them.
                if (scaletypeboxA.Text != "None")
                {
                    if (!ScaleFloatSupported)
                    {
                        // Without float support the limits must be whole numbers in the 16-bit
                        // signed range, so "12.5" fails int.TryParse and 40000 fails the range
                        // test.
                        if (!int.TryParse(scalelowboxA.Text, out scaleLow) || !int.TryParse(scalehighboxA.Text, out scaleHigh))
                        {
                            a2statuslabel.Text = "Invalid scale values";
                            return false;
                        }
                        else if (scaleHigh > 32767 || scaleHigh < -32768 || scaleLow > 32767 || scaleLow < -32768)
                        {
                            a2statuslabel.Text = "Invalid scale values: Scale values are -32768 to 32767";
                            return false;
                        }
                    }
                    else
                    {
                        // With float support any value that float.TryParse accepts is allowed; no
                        // range test applies.
                        if (!float.TryParse(scalelowboxA.Text, out scaleLowFloat) || !float.TryParse(scalehighboxA.Text, out scaleHighFloat))
                        {
                            a2statuslabel.Text = "Invalid scale values";
                            return false;
                        }
                    }
                }

                // Every validation failure above returns before this lock, so only the send
                // failures below need to unlock.
                lockButtons();

                bool success = false;
                // These comparisons must match the DataSource strings that switchConfig sets
                // exactly; text that matches none of the three skips every branch, sends nothing,
                // and still returns true.
                if (scaletypeboxA.Text == "None")
                {
                    a2statuslabel.Text = "Disabling sensor scaling...";
                    // Disabling sends type 0 with zero limits whatever the boxes hold.
                    success = SendCommand(SerialCommand.SCALE, "scale A,0,0,0", 5);
                    if (success)
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out disabling scaling";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                else if (scaletypeboxA.Text == "4-20mA")
                {
                    a2statuslabel.Text = "Setting 4-20mA sensor scaling...";
                    if (!ScaleFloatSupported)
                    {
                        // Integer limits format as plain numbers, so a low of -100 and a high of
                        // 500 give "scale A,4,-100,500".
                        success = SendCommand(SerialCommand.SCALE, String.Format("scale A,4,{0},{1}", scaleLow, scaleHigh), 5);
                    }
                    else
                    {
                        // Float limits pass through String.Format, so 0.5 and 10 give "scale
                        // A,4,0.5,10".
                        success = SendCommand(SerialCommand.SCALE, String.Format("scale A,4,{0},{1}", scaleLowFloat, scaleHighFloat), 5);
                    }
                    if (success)
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting 4-20mA sensor scaling";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                else if (scaletypeboxA.Text == "1-5V")
                {
                    a2statuslabel.Text = "Setting 1-5V sensor scaling...";
                    if (!ScaleFloatSupported)
                    {
                        // This mirrors the 4-20mA branch but uses type code 1.
                        success = SendCommand(SerialCommand.SCALE, String.Format("scale A,1,{0},{1}", scaleLow, scaleHigh), 5);
                    }
                    else
                    {
                        success = SendCommand(SerialCommand.SCALE, String.Format("scale A,1,{0},{1}", scaleLowFloat, scaleHighFloat), 5);
                    }
                    if (success)
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting 1-5V sensor scaling";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                // Reached after a successful send, or when no type string matched.
                unlockButtons();
                return true;
            }
            return false;
        }

        // Added support for 15 second checkin because 2 minute checkin doesn't work in Digital state monitoring mode
        private void fillCheckinBox(decimal checkin, bool minutes)
        {
            // Maps an interval read from the device onto checkinbox and onto row 12 of
            // a2configlist. When minutes is true, checkin is read on the minute scale that
            // setCheckin sends when checkin_seconds_supported is false.
            if (minutes)
            {
                // The int cast truncates, so a reported 4.5 minutes lands in case 4; a value with
                // no case, such as 15, leaves both the box and the list row unchanged.
                switch ((int)checkin)
                {
                    case 1:
                        checkinbox.SelectedIndex = 0;
                        a2configlist.Items[12].SubItems[1].Text = "1 minute";
                        break;
                    case 2:
                        checkinbox.SelectedIndex = 1;
                        a2configlist.Items[12].SubItems[1].Text = "2 minutes";
                        break;
                    case 4:
                        checkinbox.SelectedIndex = 2;
                        a2configlist.Items[12].SubItems[1].Text = "4.5 minutes";
                        break;
                    case 10:
                        checkinbox.SelectedIndex = 3;
                        a2configlist.Items[12].SubItems[1].Text = "10 minutes";
                        break;
                    case 30:
                        // Index 4, which is 15 minutes, is skipped on the minute scale, in line
                        // with setCheckin, which turns index 4 into 10 minutes there.
                        checkinbox.SelectedIndex = 5;
                        a2configlist.Items[12].SubItems[1].Text = "30 minutes";
                        break;
                    case 60:
                        checkinbox.SelectedIndex = 6;
                        a2configlist.Items[12].SubItems[1].Text = "60 minutes";
                        break;
                }
            }
            else
            {
                // Only the seconds path records the raw value in checkin_int_seconds; the minute
                // path leaves it as it was.
                checkin_int_seconds = (uint)checkin;
                switch ((int)checkin)
                {
                    // Indexes 0 to 6 hold the minute-length intervals and 7 and 8 the short ones,
                    // so 60 seconds and 1 minute select the same item; setCheckin uses the same
                    // index order.
                    case 5:
                        checkinbox.SelectedIndex = 7;
                        a2configlist.Items[12].SubItems[1].Text = "5 seconds";
                        break;
                    case 15:
                        checkinbox.SelectedIndex = 8;
                        a2configlist.Items[12].SubItems[1].Text = "15 seconds";
                        break;
                    case 60:
                        checkinbox.SelectedIndex = 0;
                        a2configlist.Items[12].SubItems[1].Text = "1 minute";
                        break;
                    case 120:
                        checkinbox.SelectedIndex = 1;
                        a2configlist.Items[12].SubItems[1].Text = "2 minutes";
                        break;
                    case 270:
                        checkinbox.SelectedIndex = 2;
                        a2configlist.Items[12].SubItems[1].Text = "4.5 minutes";
                        break;
                    case 600:
                        checkinbox.SelectedIndex = 3;
                        a2configlist.Items[12].SubItems[1].Text = "10 minutes";
                        break;
                    case 900:
                        checkinbox.SelectedIndex = 4;
                        a2configlist.Items[12].SubItems[1].Text = "15 minutes";
                        break;
                    case 1800:
                        checkinbox.SelectedIndex = 5;
                        a2configlist.Items[12].SubItems[1].Text = "30 minutes";
                        break;
                    case 3600:
                        checkinbox.SelectedIndex = 6;
                        a2configlist.Items[12].SubItems[1].Text = "60 minutes";
                        break;
                    default:
                        // An interval outside the list, e.g. 45, is shown as the free text "45
                        // seconds" both in the box and in the config list.
                        checkinbox.Text = checkin.ToString() + " seconds";
                        a2configlist.Items[12].SubItems[1].Text = checkin.ToString() + " seconds";
                        break;
                }
            }
        }

        //Sets the configuration checkin interval of the device
        private void setcheckin_Click(object sender, EventArgs e)
        {
            // As with the other click handlers, the bool result is ignored.
            setCheckin();
        }

        public bool setCheckin()
        {
            if (serialPort.IsOpen)
            {
                // An empty box is rejected before lockButtons, so this return needs no unlock.
                if (checkinbox.Text == "")
                {
                    a2statuslabel.Text = "No checkin interval selected";
                    return false;
                }

                lockButtons();

                bool success = false;
                a2statuslabel.Text = "Setting checkin inteval...";

                // checkin_seconds_supported selects the unit of the command: plain seconds here,
                // or minutes and "S"-suffixed seconds in the else branch.
                if (checkin_seconds_supported)
                {
                    // This index-to-seconds map is the inverse of fillCheckinBox's seconds path,
                    // e.g. index 2 sends 270, which reads back as "4.5 minutes".
                    switch (checkinbox.SelectedIndex)
                    {
                        case (0):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 60", 5);
                            break;
                        case (1):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 120", 5);
                            break;
                        case (2):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 270", 5);
                            break;
                        case (3):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 600", 5);
                            break;
                        case (4):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 900", 5);
                            break;
                        case (5):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 1800", 5);
                            break;
                        case (6):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 3600", 5);
                            break;
                        case (7):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 5", 5);
                            break;
                        case (8):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 15", 5);
                            break;
                        default:
                            // Any index outside 0 to 8, including -1 for typed text, is parsed as
                            // a custom number of seconds from the box text: "45" sends "program
                            // checkin 45", while "4" or non-numeric text clears the box and fails.
                            ushort checkin_custom;
                            // Custom checkin
                            if (ushort.TryParse(checkinbox.Text, out checkin_custom) &&
                                    checkin_custom >= 5 && checkin_custom <= 7200)
                            {
                                success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin " + checkin_custom.ToString(), 5);
                            }
                            else
                            {
                                // This failure comes after lockButtons, so the path unlocks the
                                // buttons itself before returning.
                                checkinbox.Text = "";
                                a2statuslabel.Text = "Enter checkin interval in seconds (5sec - 3600sec)";
                                unlockButtons();
                                return false;
                            }
                            break;
                    }
                }
                else
                {
                    // On the minute scale 4.5 minutes is sent as "4.5", and the two short
                    // intervals carry an "S" suffix to mark seconds.
                    switch (checkinbox.SelectedIndex)
                    {
                        case (0):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 1", 5);
                            break;
                        case (1):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 2", 5);
                            break;
                        case (2):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 4.5", 5);
                            break;
                        case (3):
                        case (4): //We don't support 15-minute checkin.
                            // The selection moves to the 10-minute item so the box shows the
                            // interval that was actually sent.
                            checkinbox.SelectedIndex = 3;
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 10", 5);
                            break;
                        case (5):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 30", 5);
                            break;
                        case (6):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 60", 5);
                            break;
                        case (7):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 5S", 5);
                            break;
                        case (8):
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 15S", 5);
                            break;
                    }
                }

                // Result handling is shared by every branch above; a false result shows the "Timed
                // out" text, which marks the indicator as Failed.
                if (success)
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out setting checkin interval";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                unlockButtons();
                return true;
            }
            return false;
        }

        //Sets the voltage sensor power mode to low or high
        private void setsensormode_Click(object sender, EventArgs e)
        {
            setSensorMode();
        }

        public bool setSensorMode()
        {
            if (serialPort.IsOpen)
            {
                // The text of sensormodebox is sent unchecked, e.g. "sensor mode LOW";
                // switchConfig reads the same text to decide which power-mode menu items appear.
                lockButtons();

                a2statuslabel.Text = "Getting sensor voltage mode...";
                if (SendCommand(SerialCommand.SENSOR_MODE, "sensor mode " + sensormodebox.Text, 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out getting sensor voltage mode";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                unlockButtons();
                return true;
            }

            return false;
        }

        //Sets state change checkin mode for the Digital device from companion board version 9 or later
        private void setstatechange_Click(object sender, EventArgs e)
        {
            setStateChange();
        }

        public bool setStateChange()
        {
            if (serialPort.IsOpen)
            {
                // When this flag is off, the method only writes a "not supported" message, which
                // blanks the indicator, and returns false without locking anything.
                if (state_change_checkin_supported)
                {
                    // With nothing selected, the first item is chosen so the command never ends in
                    // empty text.
                    if (statechangebox.SelectedIndex < 0)
                    {
                        statechangebox.SelectedIndex = 0;
                    }

                    lockButtons();

                    a2statuslabel.Text = "Setting state change checkin mode";
                    if (SendCommand(SerialCommand.STATECHANGE, "program statechange " + statechangebox.Text, 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting state change checkin mode";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    unlockButtons();
                    return true;
                }
                else
                {
                    a2statuslabel.Text = "State change checkins are not supported. Upgrade to mainboard version 0.05 or later.";
                }
            }
            return false;
        }

        private void setkfactor_Click(object sender, EventArgs e)
        {
            setKFactor();
        }

        public bool setKFactor()
        {
            if (serialPort.IsOpen)
            {

                float newk;
                // The parsed float is sent through newk.ToString(), so the entry is reformatted,
                // e.g. "12.50" is sent as "program kfactor 12.5"; a failed parse sends nothing and
                // returns false.
                if (float.TryParse(kfactor.Text, out newk))
                {
                    lockButtons();

                    a2statuslabel.Text = "Setting turbine meter K factor";
                    if (SendCommand(SerialCommand.PROGRAM_KFACTOR, "program kfactor " + newk.ToString(), 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting turbine meter K factor";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    a2statuslabel.Text = "Invalid K Factor. Must be a decimal number.";
                }
            }
            return false;
        }

        private bool changeProgramMode(bool on)
        {
            // Sends "program mode on" or "program mode off". It neither locks nor unlocks on
            // success, but a failed send resets curCommand and calls unlockButtons, as the public
            // setters do after their own lockButtons.
            bool success = false;
            if (serialPort.IsOpen)
            {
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
                        unlockButtons();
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
                        unlockButtons();
                    }
                }
            }
            return success;
        }

        //Open the debug terminal
        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same debug form instance is shown and focused each time rather than created
            // anew; FormClosing disposes it.
            debug.Show();
            debug.Focus();
        }

        //Exit the application
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which releases the log, the port and the child forms.
            Close();
        }

        //Opens the device manager
        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start hands the console name to the shell, which opens the Windows Device
            // Manager.
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        private void firmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the address held in ToolkitLocale.WebsiteCustomerLogin with the shell's
            // default handler.
            System.Diagnostics.Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        //Opens the company website
        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ToolkitLocale.Website);
        }

        //Closes remaining connections when the application has been closed
        private void frmSentinel_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The log is closed first. serialReaderEnabled is then cleared before the port closes;
            // the upgrade handler also clears this flag while another form uses the port.
            if (SENTINELlog != null)
                SENTINELlog.Close();

            serialReaderEnabled = false;

            if (serialPort.IsOpen)
            {
                // Application.DoEvents processes pending window messages before serialPort.Close
                // runs.
                Application.DoEvents();
                serialPort.Close();
            }

            // Each child form is closed and disposed only if it exists, so closing still works
            // when some were never created.
            if (debug != null)
            {
                debug.Close();
                debug.Dispose();
            }

            if (debounce != null)
            {
                debounce.Close();
                debounce.Dispose();
            }

            if (fastpoll != null)
            {
                fastpoll.Close();
                fastpoll.Dispose();
            }

            if (stateLatch != null)
            {
                stateLatch.Close();
                stateLatch.Dispose();
            }

            if (cal != null)
            {
                cal.Close();
                cal.Dispose();
            }

            if (zero != null)
            {
                zero.Close();
                zero.Dispose();
            }

            if (specGravity != null)
            {
                specGravity.Close();
                specGravity.Dispose();
            }

            if (rebootWarning != null)
            {
                rebootWarning.Close();
                rebootWarning.Dispose();
            }

            if (radioStatsConfig != null)
            {
                radioStatsConfig.Close();
                radioStatsConfig.Dispose();
            }
        }

        //Opened the node file manager if supported, otherwise upgrades the Mainboard
        private void upgradeMainboardFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Devices with sffs_supported and a bootloader version of at least 2 upload through
            // the node file manager, preset with the mainboard firmware name for sent_type; this
            // branch does not check serialPort.IsOpen.
            if (sffs_supported && bootloader_version >= 2)
            {
                nfm.SetUploadFile(ToolkitLocale.GetSentinelFirmwareName(sent_type), frmNodeFileManager.TYPE_MAINBOARD, false);
                nfm.ShowDialog();

                // Update connection state just in case we've written to the non-running partition
                ConnectUpdate();
            }
            else if (serialPort.IsOpen)
            {
                // The reader flag is cleared so that frmNodeLoad works with serialPort on its own
                // while its modal dialog is open.
                serialReaderEnabled = false;
                frmNodeLoad nl = new frmNodeLoad(serialPort, ToolkitLocale.GetSentinelFirmwareName(sent_type), frmMain.FirmwareDir);
                nl.ShowDialog();
                serialReaderEnabled = true;
                // A fresh SerialReader thread starts after the dialog closes; IsBackground lets
                // the process exit without waiting for it.
                reader = new Thread(new ThreadStart(SerialReader));
                reader.IsBackground = true;
                reader.Start();

                // Update connection state just in case we've written to the non-running partition
                ConnectUpdate();
            }
            else
            {
                a2statuslabel.Text = "Open a COM port before Upgrading Firmware";
            }
        }

        //Updates the status text
        private void a2statuslabel_TextChanged(object sender, EventArgs e)
        {
            // The indicator changes only while the port is open. The tests run in order, so a text
            // containing "Success" shows Passed even if it also holds a failure word. Logging
            // messages leave the indicator as it was, and any other text counts as Active.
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
                          a2statuslabel.Text.Contains("Modbus ID forced to")) //Unlisted device, custom modbus listing
                {
                    // Validation and "not supported" messages, such as "Invalid scale values",
                    // clear the indicator instead of marking a failure.
                    status.Text = "";
                }
                else if (!a2statuslabel.Text.Contains("Logging to") && !a2statuslabel.Text.Contains("Logging Disabled"))
                {
                    status.ForeColor = Color.Blue;
                    status.Text = "Active";
                }
            }
        }

        //Sets the scaling values
        private void analogSensorCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.cal.Show();
            this.cal.BringToFront();
        }

        //Sets the fast reporting thresholds and mechanic
        private void editAdaptiveReportingSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.fastpoll.Show();
            this.fastpoll.BringToFront();
        }

        //Connects to the device immediately upon form load
        private void frmSentinel_Shown(object sender, EventArgs e)
        {
            // If the port is already open when the form first appears, connecting starts at once
            // through the connect handler, with null event args.
            if (serialPort.IsOpen)
            {
                a2connect_Click(this, null);
            }
        }

        private void switchBatteryLifeConfig(SentinelType sent_type)
        {
            // Resizes the form, the battery-life box and its label from the stored full sizes.
            // Both analog types keep the full form height and show the sensor current. HART,
            // digital and turbine scale the heights by the *_scale factors through decimal math
            // and truncate them to int. Any other type changes nothing.
            if (SentinelType.ANALOG_4_20mA == sent_type)
            {
                this.Size = new System.Drawing.Size(fullSizeForm.Width, fullSizeForm.Height);
                battlifebox.Size = new System.Drawing.Size(fullSizeBattLifeBox.Width, fullSizeBattLifeBox.Height);
                lblbattlife.Size = new System.Drawing.Size(fullSizeBattLifeLabel.Width, fullSizeBattLifeLabel.Height);
                this.lblsensorcurrent.Visible = this.sensorcurrent.Visible = true;
                // For 4-20mA the sensor-current label and value move to the fixed heights 63 and
                // 59, and the solar warning shows.
                this.lblsensorcurrent.Location = new System.Drawing.Point(lblsensorcurrent.Location.X, 63);
                this.sensorcurrent.Location = new System.Drawing.Point(sensorcurrent.Location.X, 59);
                this.lblSolarWarning.Visible = true;
            }
            else if (SentinelType.ANALOG_1_5V == sent_type)
            {
                this.Size = new System.Drawing.Size(fullSizeForm.Width, fullSizeForm.Height);
                battlifebox.Size = new System.Drawing.Size(fullSizeBattLifeBox.Width, fullSizeBattLifeBox.Height);
                lblbattlife.Size = new System.Drawing.Size(fullSizeBattLifeLabel.Width, (int)((decimal)fullSizeBattLifeLabel.Height * BATTLIFELABEL_scale));
                this.lblsensorcurrent.Visible = this.sensorcurrent.Visible = true;
                // For 1-5V the sensor-current display takes the place of the solar warning, which
                // is hidden.
                lblsensorcurrent.Top = lblSolarWarning.Top;
                this.sensorcurrent.Top = lblSolarWarning.Top;
                this.lblSolarWarning.Visible = false;
            }
            else if (SentinelType.HART == sent_type ||
                SentinelType.DIGITAL == sent_type ||
                SentinelType.TURBINE_METER == sent_type)
            {
                this.Size = new System.Drawing.Size(fullSizeForm.Width, (int)((decimal)fullSizeForm.Height * FORM_scale));
                battlifebox.Size = new System.Drawing.Size(fullSizeBattLifeBox.Width, (int)((decimal)fullSizeBattLifeBox.Height * BATTLIFEBOX_scale));
                lblbattlife.Size = new System.Drawing.Size(fullSizeBattLifeLabel.Width, (int)((decimal)fullSizeBattLifeLabel.Height * BATTLIFELABEL_scale));
                this.lblsensorcurrent.Visible = this.sensorcurrent.Visible = false;
                this.lblSolarWarning.Visible = false;
            }

            return;
        }

        private void switchConfig()
        {
            // Sets deviceName, the window title and logName for sent_type, shows exactly one
            // reported-values group, and toggles the menu items, the K-factor box and the alarm
            // groups. Each branch ends with switchBatteryLifeConfig. A type outside the four
            // handled leaves the form unchanged.
            if (SentinelType.ANALOG_4_20mA == sent_type || SentinelType.ANALOG_1_5V == sent_type)
            {
                logName = "SENTINEL_ANALOG";

                this.reportedhartbox.Visible = false;
                this.reportedhartbox.SendToBack();
                this.reportedhart2box.Visible = false;
                this.reportedhart2box.SendToBack();
                this.reporteddigitalbox.Visible = false;
                this.reporteddigitalbox.SendToBack();
                this.reportedturbinebox.Visible = false;
                this.reportedturbinebox.SendToBack();
                this.reportedvaluesbox.Visible = true;
                this.reportedvaluesbox.BringToFront();
                this.stateChangeLatchSettingsToolStripMenuItem.Visible = false;
                this.editAdaptiveReportingSettingsToolStripMenuItem.Visible = true;
                this.manualSensorPowerControlToolStripMenuItem.Visible = true;
                this.manualSensorPowerControlToolStripMenuItem.Text = "Manual Sensor Power Control";
                this.analogSensorCalibrationToolStripMenuItem.Visible = true;
                this.analogSensorZeroToolStripMenuItem.Visible = true;
                this.specificGravityToolStripMenuItem.Visible = true;
                // These items follow the text of sensormodebox at the time switchConfig runs: a
                // 4-20mA device in LOW offers the high power mode, a 4-20mA device in any other
                // mode offers NAMUR setup, and 1-5V offers neither.
                this.setSensorPowerModeHighToolStripMenuItem.Visible = ((sent_type == SentinelType.ANALOG_4_20mA) && (sensormodebox.Text == "LOW"));
                this.configureForNAMURToolStripMenuItem.Visible = ((sent_type == SentinelType.ANALOG_4_20mA) && (sensormodebox.Text != "LOW"));
                this.zeroCountersToolStripMenuItem.Visible = false;
                this.zeroVolumeToolStripMenuItem.Visible = false;

                if (SentinelType.ANALOG_4_20mA == sent_type)
                {
                    deviceName = ToolkitLocale.ProductNames[(int)ProductNames.ProductNamesSentinel.ANALOG_4_20MA];
                    this.Text = deviceName;
                    // These lists supply the exact strings that setScaleValues compares against,
                    // so "None" maps to type 0 and the second item maps to type 4 or 1.
                    this.scaletypeboxA.DataSource = new string[] { "None", "4-20mA" };
                    switchBatteryLifeConfig(sent_type);
                }
                else
                {
                    deviceName = ToolkitLocale.ProductNames[(int)ProductNames.ProductNamesSentinel.ANALOG_1_5V];
                    this.Text = deviceName;
                    this.scaletypeboxA.DataSource = new string[] { "None", "1-5V" };
                    switchBatteryLifeConfig(sent_type);
                }

                this.kfactorbox.Visible = false;

                gbAlarmThresholds.Visible = true;

                gbHartAlarmSettings.Visible = false;
                // The HART alarm rows are removed here and in the digital and turbine branches,
                // and added with "N/A" only in the HART branch, so the config list holds them only
                // for HART.
                this.RemoveListViewItem("HART Alarm Interval");
                this.RemoveListViewItem("HART Alarm Source");
            }
            else if (SentinelType.HART == sent_type)
            {
                deviceName = ToolkitLocale.ProductNames[(int)ProductNames.ProductNamesSentinel.HART];
                this.Text = deviceName;
                logName = "SENTINEL_HART";

                this.reportedvaluesbox.Visible = false;
                this.reportedvaluesbox.SendToBack();
                this.reporteddigitalbox.Visible = false;
                this.reporteddigitalbox.SendToBack();
                this.reportedturbinebox.Visible = false;
                this.reportedturbinebox.SendToBack();

                // bIsThermopointSensor selects the second HART display group in place of the
                // first.
                if (bIsThermopointSensor)
                {
                    this.reportedhart2box.Visible = true;
                    this.reportedhart2box.BringToFront();
                    this.reportedhartbox.Visible = false;
                    this.reportedhartbox.SendToBack();
                }
                else
                {
                    this.reportedhartbox.Visible = true;
                    this.reportedhartbox.BringToFront();
                    this.reportedhart2box.Visible = false;
                    this.reportedhart2box.SendToBack();
                }

                this.stateChangeLatchSettingsToolStripMenuItem.Visible = false;
                this.editAdaptiveReportingSettingsToolStripMenuItem.Visible = true;
                this.manualSensorPowerControlToolStripMenuItem.Visible = true;
                // The same menu item is reused for HART and relabelled, while the analog branch
                // gives it the manual power text.
                this.manualSensorPowerControlToolStripMenuItem.Text = "HART Sensor Configuration";
                this.analogSensorCalibrationToolStripMenuItem.Visible = false;
                this.analogSensorZeroToolStripMenuItem.Visible = false;
                this.specificGravityToolStripMenuItem.Visible = false;
                this.setSensorPowerModeHighToolStripMenuItem.Visible = false;
                this.configureForNAMURToolStripMenuItem.Visible = false;
                this.zeroCountersToolStripMenuItem.Visible = false;
                this.zeroVolumeToolStripMenuItem.Visible = false;

                this.kfactorbox.Visible = false;
                gbAlarmThresholds.Visible = false;
                gbHartAlarmSettings.Visible = true;
                this.AddOrUpdateListViewItem("HART Alarm Interval", "N/A");
                this.AddOrUpdateListViewItem("HART Alarm Source", "N/A");

                switchBatteryLifeConfig(sent_type);
            }
            else if (SentinelType.DIGITAL == sent_type)
            {
                deviceName = ToolkitLocale.ProductNames[(int)ProductNames.ProductNamesSentinel.DIGITAL];
                this.Text = deviceName;
                logName = "SENTINEL_DIGITAL";

                this.reportedvaluesbox.Visible = false;
                this.reportedvaluesbox.SendToBack();
                this.reportedhartbox.Visible = false;
                this.reportedhartbox.SendToBack();
                this.reportedhart2box.Visible = false;
                this.reportedhart2box.SendToBack();
                this.reportedturbinebox.Visible = false;
                this.reportedturbinebox.SendToBack();
                this.reporteddigitalbox.Visible = true;
                this.reporteddigitalbox.BringToFront();
                // Only the digital type exposes the state-change latch and counter zeroing; only
                // turbine exposes volume zeroing and the K-factor box.
                this.stateChangeLatchSettingsToolStripMenuItem.Visible = true;
                this.editAdaptiveReportingSettingsToolStripMenuItem.Visible = false;
                this.manualSensorPowerControlToolStripMenuItem.Visible = false;
                this.analogSensorCalibrationToolStripMenuItem.Visible = false;
                this.analogSensorZeroToolStripMenuItem.Visible = false;
                this.specificGravityToolStripMenuItem.Visible = false;
                this.setSensorPowerModeHighToolStripMenuItem.Visible = false;
                this.configureForNAMURToolStripMenuItem.Visible = false;
                this.zeroCountersToolStripMenuItem.Visible = true;
                this.zeroVolumeToolStripMenuItem.Visible = false;

                this.kfactorbox.Visible = false;
                this.gbAlarmThresholds.Visible = false;
                this.gbHartAlarmSettings.Visible = false;
                this.RemoveListViewItem("HART Alarm Interval");
                this.RemoveListViewItem("HART Alarm Source");

                switchBatteryLifeConfig(sent_type);
            }
            else if (SentinelType.TURBINE_METER == sent_type)
            {
                deviceName = ToolkitLocale.ProductNames[(int)ProductNames.ProductNamesSentinel.TURBINE];
                this.Text = deviceName;
                logName = "SENTINEL_TURBINE";

                this.reportedvaluesbox.Visible = false;
                this.reportedvaluesbox.SendToBack();
                this.reportedhartbox.Visible = false;
                this.reportedhartbox.SendToBack();
                this.reportedhart2box.Visible = false;
                this.reportedhart2box.SendToBack();
                this.reporteddigitalbox.Visible = false;
                this.reporteddigitalbox.SendToBack();
                this.reportedturbinebox.Visible = true;
                this.reportedturbinebox.BringToFront();
                this.stateChangeLatchSettingsToolStripMenuItem.Visible = false;
                this.editAdaptiveReportingSettingsToolStripMenuItem.Visible = false;
                this.manualSensorPowerControlToolStripMenuItem.Visible = false;
                this.analogSensorCalibrationToolStripMenuItem.Visible = false;
                this.analogSensorZeroToolStripMenuItem.Visible = false;
                this.specificGravityToolStripMenuItem.Visible = false;
                this.setSensorPowerModeHighToolStripMenuItem.Visible = false;
                this.configureForNAMURToolStripMenuItem.Visible = false;
                this.zeroCountersToolStripMenuItem.Visible = false;
                this.zeroVolumeToolStripMenuItem.Visible = true;
                this.kfactorbox.Visible = true;
                this.gbAlarmThresholds.Visible = false;
                this.gbHartAlarmSettings.Visible = false;
                this.RemoveListViewItem("HART Alarm Interval");
                this.RemoveListViewItem("HART Alarm Source");

                switchBatteryLifeConfig(sent_type);
            }
        }

        //Attempts to upgrade firmware
        private void updateAvailable_Click(object sender, EventArgs e)
        {
            // The update-available control runs the same upgrade path as the menu item, passing
            // its own event args.
            upgradeMainboardFirmwareToolStripMenuItem_Click(this, e);
        }

        //Goes to the radio mode text box when clicked
        private void radioWarning_Click(object sender, EventArgs e)
        {
            radiomodebox.Focus();
        }

        /**
     * \brief Displays Sentinel Battery Life to the Configuration tab of the Toolkit.
     *\param[in]: decimal battLife.
     */
        private void displayBattLifeSentinel(decimal battLife)
        {
            // The colour and alignment are reset first, because displayUnknownBattLife may have
            // left the label red or left-aligned.
            this.lblbattlife.ForeColor = SystemColors.ControlText;
            this.lblbattlife.TextAlign = ContentAlignment.MiddleCenter;

            // Estimates above 10 are capped in the text, and others show one decimal place, e.g.
            // 3.46 shows "3.5 years" and exactly 10 shows "10.0 years".
            if (battLife > 10)
            {
                lblbattlife.Text = "10+ years";
            }
            else
            {
                lblbattlife.Text = String.Format("{0:0.0}", battLife) + " years";
            }
        }
        private void displayUnknownBattLife(string warningMsg)
        {
            // "Unknown" keeps normal styling, the long solar warning is red and left-aligned, and
            // any other message is red and centred; the text itself is set last in every case.
            if ("Unknown" == warningMsg)
            {
                this.lblbattlife.ForeColor = SystemColors.ControlText;
                this.lblbattlife.TextAlign = ContentAlignment.MiddleCenter;
            }
            else if ("Use Solar or DC power. (High power draw with Sensor Always On and Repeater radio results in reduced solar capacity. Use only when absolutely necessary.)" == warningMsg)
            {
                this.lblbattlife.ForeColor = Color.Red;
                this.lblbattlife.TextAlign = ContentAlignment.MiddleLeft;
            }
            else
            {
                this.lblbattlife.ForeColor = Color.Red;
                this.lblbattlife.TextAlign = ContentAlignment.MiddleCenter;
            }

            lblbattlife.Text = warningMsg;
        }
    }
}
