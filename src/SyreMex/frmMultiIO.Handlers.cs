/*
 * Sends configuration and control commands to a device over an open serial port and keeps the
 * form's controls and status bar in step with the results. The set methods check their input, call
 * lockButtons, then send one or more commands through mbcommand and act on its boolean result. On
 * failure they reset curCommand to NONE and call unlockButtons before returning false.
 * setRadioGroup wraps its commands between changeProgramMode(true) and changeProgramMode(false),
 * and changeProgramMode unlocks the buttons itself when it fails. The firmware menu items clear
 * the reader flag, lend the port to a modal loader dialog, then start a new reader thread.
 * mbstatuslabel_TextChanged turns the status texts written here into a Passed, Failed or Active
 * marker.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmMultiIO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
    {
        /// <summary>
        ///  Apply radio group setting.
        /// </summary>
        /// <returns></returns>
        public bool setRadioGroup()
        {
            // Returns false with no message when the port is closed. With expanded network groups
            // the text must parse to 0 to 8189, otherwise to 0 to 7. For example 12 passes only
            // with the expanded range, and "abc" fails the parse.
            if (serialPort.IsOpen)
            {
                int val = 0;
                if (!int.TryParse(radiogroupbox.Text, out val))
                {
                    mbstatuslabel.Text = "Invalid radio group";
                    return false;
                }
                //Check the group number range
                if (Expanded_Network_Groups_supported)
                {
                    // Every check here returns before lockButtons, so a rejected value needs no
                    // unlock and leaves the device untouched.
                    if (0 > val || 8189 < val)
                    {
                        mbstatuslabel.Text = "Invalid radio group: Groups are numbered 0 to 8189";
                        return false;
                    }
                }
                else if (val < 0 || val > 7)
                {
                    mbstatuslabel.Text = "Invalid radio group: Groups are numbered 0 to 7";
                    return false;
                }

                // From here every exit must leave the buttons unlocked. The timeout branches below
                // call unlockButtons directly. A failed changeProgramMode call unlocks them
                // itself, which is why the early returns after it don't.
                lockButtons();
                //Activate program mode
                if (!changeProgramMode(true)) { return false; }

                //Send the radio group command and wait for response
                mbstatuslabel.Text = "Setting radio group...";
                // The group command is sent only after program mode is on, and it passes 10 where
                // every other command here passes 5. A failure leads to cleanup.
                if (mbcommand(MIOCommand.RADIO_GROUP, "radio group " + val.ToString(), 10))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting radio group";
                    // Clearing curCommand and asking for run mode before unlocking keeps the
                    // device from being left in program mode after a timeout.
                    curCommand = MIOCommand.NONE;
                    changeProgramMode(false);
                    unlockButtons();
                    return false;
                }

                mbstatuslabel.Text = "Getting radio settings...";
                // The radio show command follows the group change inside the same program-mode
                // session, and its failure takes the same cleanup path. The group already sent is
                // not undone.
                if (mbcommand(MIOCommand.RADIO_SHOW, "radio show", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting radio settings";
                    curCommand = MIOCommand.NONE;
                    changeProgramMode(false);
                    unlockButtons();
                    return false;
                }

                // Run mode is requested only after both commands succeed. If that request fails,
                // changeProgramMode has already set the timeout text and unlocked the buttons.
                if (!changeProgramMode(false)) { return false; }

                unlockButtons();
                return true;
            }
            return false;
        }

        private void setnodename_Click(object sender, EventArgs e)
        {
            setNodeName();
        }

        public bool setNodeName()
        {
            string nodename = "";

            // Returns false when the port is closed. A box that is empty after trimming clears the
            // device name. Any other text is checked and then sent as the new name.
            if (serialPort.IsOpen)
            {
                //Clear node name string
                if (nodenamebox.Text.Trim() == "")
                {
                    lockButtons();
                    //Clear the station id and wait for reply
                    mbstatuslabel.Text = "Clearing node name...";
                    // The clear path sends the devname keyword followed only by spaces, so no name
                    // follows it. No length or character check applies on this path.
                    if (mbcommand(MIOCommand.DEVNAME, "program devname  ", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out clearing node name";
                        curCommand = MIOCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    // Trim removes only leading and trailing spaces. An inner space still fails
                    // the check below, as does a name over 10 characters: "PUMP 1" and the
                    // 11-character "STATION_ONE" are both rejected.
                    nodename = nodenamebox.Text.Trim();

                    if (nodename.Contains(" ") || nodename.Length > 10)
                    {
                        mbstatuslabel.Text = "Invalid Node Name. Name must be 1 - 10 characters and cannot include spaces.";
                        return false;
                    }

                    // Unlike setRadioGroup, naming the device does not enter program mode. The
                    // single devname command's success or timeout decides the result.
                    lockButtons();
                    //Send the program devname command and wait for response
                    mbstatuslabel.Text = "Setting node name...";
                    if (mbcommand(MIOCommand.DEVNAME, "program devname " + nodename, 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting node name";
                        curCommand = MIOCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
            }
            return false;
        }

        private void setmodbusidBtn_Click(object sender, EventArgs e)
        {
            setModbusID();
        }

        public bool setModbusID()
        {
            // Returns false when the port is closed. Otherwise only integers 1 to 240 are
            // accepted. For example 0, 241 or "abc" set an invalid message and return before the
            // buttons are locked.
            if (serialPort.IsOpen)
            {
                int id = 0;
                if (!int.TryParse(modbusidbox.Text,out id))
                {
                    mbstatuslabel.Text = "Invalid Modbus ID";
                    return false;
                }

                if(id < 1 || id > 240) {
                    mbstatuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                    return false;
                }

                lockButtons();
                //Send the program id command and wait for response
                mbstatuslabel.Text = "Setting Modbus ID...";
                // program id changes the ID and program list is then sent as a second command. A
                // timeout on either resets curCommand and unlocks before returning false. A
                // timeout on the second does not undo the first.
                if (mbcommand(MIOCommand.PROGRAM_ID, "program id " + id.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting Modbus ID";
                    curCommand = MIOCommand.NONE;
                    unlockButtons();
                    return false;
                }

                mbstatuslabel.Text = "Getting Modbus ID...";
                if (mbcommand(MIOCommand.LIST, "program list", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting Modbus ID";
                    curCommand = MIOCommand.NONE;
                    unlockButtons();
                    return false;
                }

                unlockButtons();
                return true;
            }
            return false;
        }

        private void setcommfailsafetimer_Click(object sender, EventArgs e)
        {
            // The timer is sent first, and updateFailsafeEnable runs whatever that returned. This
            // way, setting the last timer to Disabled still clears the module fail masks.
            setCommFailsafe();
            updateFailsafeEnable();
        }

        public bool setCommFailsafe()
        {
            // Returns true, not false, when the port is closed or failsafe is not supported, so a
            // caller sees a skipped write as success. The value sent comes from
            // get_commfailsafetimer, which gives 0 for Disabled or unparseable text.
            if (serialPort.IsOpen && failsafe_supported)
            {
                lockButtons();
                mbstatuslabel.Text = "Setting relay comm failsafe timer";
                // The timer value is appended to the command text as a plain integer. A Disabled
                // box therefore sends program commfail 0.
                if (mbcommand(MIOCommand.PROGRAM_COMMFAIL, "program commfail " + get_commfailsafetimer(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay comm failsafe timer";
                    curCommand = MIOCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return true;
        }

        private void setmesgfailsafetimer_Click(object sender, EventArgs e)
        {
            setMesgFailsafe();
            updateFailsafeEnable();
        }

        public bool setMesgFailsafe()
        {
            // Same flow and return rules as setCommFailsafe. Here get_mesgfailsafetimer cuts the
            // parsed value to a byte, so a typed 300 is sent as 44.
            if (serialPort.IsOpen && failsafe_supported)
            {
                lockButtons();
                mbstatuslabel.Text = "Setting relay mesg failsafe timer";
                if (mbcommand(MIOCommand.PROGRAM_MESGFAIL, "program mesgfail " + get_mesgfailsafetimer(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay mesg failsafe timer";
                    curCommand = MIOCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return true;
        }

        private void setmodfailsafetimer_Click(object sender, EventArgs e)
        {
            setModuleFailsafe();
            updateFailsafeEnable();
        }

        public bool setModuleFailsafe()
        {
            // Same flow and return rules as setCommFailsafe, using get_modfailsafetimer for the
            // value.
            if (serialPort.IsOpen && failsafe_supported)
            {
                lockButtons();
                mbstatuslabel.Text = "Setting module failsafe timer...";
                if (mbcommand(MIOCommand.PROGRAM_MODFAIL, "program modfail " + get_modfailsafetimer(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting failsafe timer";
                    curCommand = MIOCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return true;
        }

        /// <summary>
        /// Check to see if failsafe counter is set to Disabled, and remove failsafe settings on the unit by disabling
        /// all modules.
        /// </summary>
        public bool updateFailsafeEnable()
        {
            // Acts only when all three timer boxes read exactly Disabled. If any one holds a
            // number, nothing is sent and true is returned.
            if (commfailsafetimer.Text == "Disabled" && mesgfailsafetimer.Text == "Disabled" && modfailsafetimer.Text == "Disabled")
            {
                lockButtons();

                //Disable all modules
                for (int i = 0; i < 8; i++)
                {
                    // The fail masks of all eight entries in curCheckinData are zeroed in memory
                    // first. Then the selected module's relay failsafe display is refreshed, and
                    // only then is setFailsafeOptions called for indexes 0 to 7.
                    curCheckinData[i].set_RLY_failmask(0);
                }
                fillRelayFailsafeData(curModuleSelected); //Update the curterminalselected module

                for (int i = 0; i < 8; i++)
                {
                    // Stops at the first index for which setFailsafeOptions returns false, so
                    // later modules are not tried. The buttons are unlocked before returning
                    // false.
                    if (!setFailsafeOptions(i))
                    {
                        unlockButtons();
                        return false;
                    }
                }

                unlockButtons();
            }
            return true;
        }

        private void digitalInputDebounceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // debounce is a window held by the form and closed only in FormClosing, so Show reuses
            // the same instance and BringToFront raises it if it is already open.
            debounce.Show();
            debounce.BringToFront();
        }

        public bool changeProgramMode(bool on)
        {
            bool success = false;
            // Returns false without any message when the port is closed. On a failed send it
            // resets curCommand and unlocks the buttons itself, and setRadioGroup relies on that
            // when it returns straight after a failed call.
            if (serialPort.IsOpen)
            {
                if(on)
                {
                    //Send the program mode on command and wait for response
                    mbstatuslabel.Text = "Setting program mode...";
                    success = mbcommand(MIOCommand.PROGRAM_MODE, "program mode on", 5);
                    if (!success)
                    {
                        mbstatuslabel.Text = "Timed out setting program mode";
                        curCommand = MIOCommand.NONE;
                        unlockButtons();
                    }
                    else mbstatuslabel.Text = "Success";
                }
                else
                {
                    //Send the program mode off command and wait for response
                    mbstatuslabel.Text = "Setting run mode...";
                    // Run mode uses the same PROGRAM_MODE command kind as entering program mode;
                    // only the on or off text differs.
                    success = mbcommand(MIOCommand.PROGRAM_MODE, "program mode off", 5);
                    if (!success)
                    {
                        mbstatuslabel.Text = "Timed out setting run mode";
                        curCommand = MIOCommand.NONE;
                        unlockButtons();
                    }
                    else mbstatuslabel.Text = "Success";
                }
            }
            return success;
        }

        private int get_commfailsafetimer()
        {
            // Disabled maps to 0. Other text is parsed as a byte, so anything non-numeric or
            // outside 0 to 255 also gives 0: for example 300 gives 0 here.
            if (commfailsafetimer.Text == "Disabled") { return 0; }
            else
            {
                byte val = 0;
                if (byte.TryParse(commfailsafetimer.Text, out val)) return val;
                else return 0;
            }
        }

        private int get_mesgfailsafetimer()
        {
            if (mesgfailsafetimer.Text == "Disabled") { return 0; }
            else
            {
                int val = 0;
                // Parses as int and casts to byte, which keeps the low eight bits in an unchecked
                // context. So 300 becomes 44 and -1 becomes 255, while non-numeric text gives 0.
                if (int.TryParse(mesgfailsafetimer.Text, out val)) return (byte)val;
                else return 0;
            }
        }

        private int get_modfailsafetimer()
        {
            if (modfailsafetimer.Text == "Disabled") { return 0; }
            else
            {
                int val = 0;
                // Same conversion as get_mesgfailsafetimer: 256 becomes 0 and 100 stays 100.
                if (int.TryParse(modfailsafetimer.Text, out val)) return (byte)val;
                else return 0;
            }
        }



        //Relay Editor
        public void btnrelay1high_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                //Send the program relay high command and wait for response
                mbstatuslabel.Text = "Setting relay 1 energized...";
                // The module number sent is curModuleSelected plus one. With the first module
                // selected, this sends program relay 1 1 1: module, relay, then 1 to energize or 0
                // to de-energize. Unlike the set methods, these relay handlers neither lock the
                // buttons nor return a result.
                if (mbcommand(MIOCommand.PROGRAM_RELAY, "program relay " + (curModuleSelected + 1) + " 1 1", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        public void btnrelay1low_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                //Send the program relay low command and wait for response
                mbstatuslabel.Text = "Setting relay 1 de-energized...";
                // Same command as the energize handler with 0 as the last field.
                if (mbcommand(MIOCommand.PROGRAM_RELAY, "program relay " + (curModuleSelected + 1) + " 1 0", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        public void btnrelay2high_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                //Send the program relay high command and wait for response
                mbstatuslabel.Text = "Setting relay 2 energized...";
                if (mbcommand(MIOCommand.PROGRAM_RELAY, "program relay " + (curModuleSelected + 1) + " 2 1", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        public void btnrelay2low_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting relay 2 de-energized...";
                // Relay 2 de-energize: with module index 3 selected, this sends program relay 4 2
                // 0.
                if (mbcommand(MIOCommand.PROGRAM_RELAY, "program relay " + (curModuleSelected + 1) + " 2 0", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        public void btnrelay3high_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting relay 3 energized...";
                if (mbcommand(MIOCommand.PROGRAM_RELAY, "program relay " + (curModuleSelected + 1) + " 3 1", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        public void btnrelay3low_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting relay 3 de-energized...";
                if (mbcommand(MIOCommand.PROGRAM_RELAY, "program relay " + (curModuleSelected + 1) + " 3 0", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        public void btnrelay4high_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting relay 4 energized...";
                // Relay 4 energize follows the same pattern; only the relay field changes between
                // these handlers.
                if (mbcommand(MIOCommand.PROGRAM_RELAY, "program relay " + (curModuleSelected + 1) + " 4 1", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        public void btnrelay4low_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting relay 4 de-energized...";
                if (mbcommand(MIOCommand.PROGRAM_RELAY, "program relay " + (curModuleSelected + 1) + " 4 0", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        private void relay1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Unlatching relay 1...";
                // Unlatch takes only module and relay: with module index 2 selected, this sends
                // program unlatch 3 1.
                if (mbcommand(MIOCommand.PROGRAM_UNLATCH, "program unlatch " + (curModuleSelected + 1) + " 1", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out unlatching relay 1";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        private void relay2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Unlatching relay 2...";
                if (mbcommand(MIOCommand.PROGRAM_UNLATCH, "program unlatch " + (curModuleSelected + 1) + " 2", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out unlatching relay 2";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        private void relay3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Unlatching relay 3...";
                if (mbcommand(MIOCommand.PROGRAM_UNLATCH, "program unlatch " + (curModuleSelected + 1) + " 3", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out unlatching relay 3";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        private void relay4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Unlatching relay 4...";
                if (mbcommand(MIOCommand.PROGRAM_UNLATCH, "program unlatch " + (curModuleSelected + 1) + " 4", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out unlatching relay 4";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        private void zeroAllCountersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing all counters...";
                // Clears counters 1 through 6 of the selected module one command at a time and
                // stops at the first timeout. Counters cleared before that stay cleared, and
                // Success is shown only after all six succeed.
                if (!mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 1", 5))
                {
                    mbstatuslabel.Text = "Timed out zeroing all counters";
                    curCommand = MIOCommand.NONE;
                    return;
                }
                if (!mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 2", 5))
                {
                    mbstatuslabel.Text = "Timed out zeroing all counters";
                    curCommand = MIOCommand.NONE;
                    return;
                }
                if (!mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 3", 5))
                {
                    mbstatuslabel.Text = "Timed out zeroing all counters";
                    curCommand = MIOCommand.NONE;
                    return;
                }
                if (!mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 4", 5))
                {
                    mbstatuslabel.Text = "Timed out zeroing all counters";
                    curCommand = MIOCommand.NONE;
                    return;
                }
                if (!mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 5", 5))
                {
                    mbstatuslabel.Text = "Timed out zeroing all counters";
                    curCommand = MIOCommand.NONE;
                    return;
                }
                if (!mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 6", 5))
                {
                    mbstatuslabel.Text = "Timed out zeroing all counters";
                    curCommand = MIOCommand.NONE;
                    return;
                }
                mbstatuslabel.Text = "Success";
            }
        }

        private void zeroCounter1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing counter 1...";
                // Each single-counter item sends the same countclr command as one step of the
                // zero-all handler, with no button locking.
                if (mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 1", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out zeroing counter 1";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        private void zeroCounter2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing counter 2...";
                if (mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 2", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out zeroing counter 2";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        private void zeroCounter3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing counter 3...";
                if (mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 3", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out zeroing counter 3";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        private void zeroCounter4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing counter 4...";
                if (mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 4", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out zeroing counter 4";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        private void zeroCounter5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing counter 5...";
                if (mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 5", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out zeroing counter 5";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        private void zeroCounter6ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing counter 6...";
                if (mbcommand(MIOCommand.PROGRAM_COUNTCLR, "program countclr " + (curModuleSelected + 1) + " 6", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out zeroing counter 6";
                    curCommand = MIOCommand.NONE;
                }
            }
        }

        private void upgradeMainboardFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                //Disable the serial reader thread
                serialReaderEnabled = false;
                // serialReaderEnabled is cleared before the loader dialog receives serialPort.
                // ShowDialog blocks until the loader closes.
                frmNodeLoad node = new frmNodeLoad(serialPort, "multi_io_stick", frmMain.FirmwareDir);
                node.ShowDialog();
                serialReaderEnabled = true;
                // A new Thread object is created for SerialReader because a Thread instance can
                // only be started once. It is marked background so it does not keep the process
                // alive.
                reader = new Thread(SerialReader);
                reader.IsBackground = true;
                reader.Start();
                // ConnectUpdate(false) runs only after the loader has closed and the new reader
                // has started.
                ConnectUpdate(false);
            }
            else mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
        }

        private void upgradeRadioFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                // Only runs the loader when radio_bootload_supported is set. Otherwise the status
                // label and a message box report that the upgrade is not supported, and the reader
                // flag and port are left alone.
                if (radio_bootload_supported)
                {
                    //Disable the serial reader thread
                    serialReaderEnabled = false;
                    // The radio loader gets the port, a firmware name, the firmware directory and
                    // an empty string. The reader restart after it matches the mainboard upgrade.
                    frmRadioLoad radio = new frmRadioLoad(serialPort, "spiNode_300mw", frmMain.FirmwareDir, "");
                    radio.ShowDialog();
                    serialReaderEnabled = true;
                    reader = new Thread(SerialReader);
                    reader.IsBackground = true;
                    reader.Start();
                    ConnectUpdate(false);
                }
                else
                {
                    mbstatuslabel.Text = "Radio firmware upgrade is not supported";
                    MessageBox.Show("Radio firmware upgrade is not supported.\nFlash radio module with version 2.00 or later", "Radio Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
        }

        private void changeToModbusStickFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                //Disable the serial reader thread
                serialReaderEnabled = false;
                // Same sequence as the mainboard upgrade, with a different firmware name. The
                // current text of cryptoKey is passed to the loader as a fourth argument.
                frmNodeLoad node = new frmNodeLoad(serialPort, "modbus_stick", frmMain.FirmwareDir, cryptoKey.Text);
                node.ShowDialog();
                serialReaderEnabled = true;
                reader = new Thread(SerialReader);
                reader.IsBackground = true;
                reader.Start();
                ConnectUpdate(false);
            }
            else mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
        }

        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // debug is a single window held by the form and shown again on each use; it is
            // disposed only when the form closes.
            debug.Show();
            debug.Focus();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts the Windows Device Manager console through the shell.
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        private void firmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes the ToolkitLocale address to Process.Start, which hands it to the shell's
            // default handler.
            System.Diagnostics.Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ToolkitLocale.Website);
        }

        /// <summary>
        /// Called when Multi IO Monitor is closed, ends all threads before closing form.
        /// </summary>
        private void frmMultiIO_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The log is closed and the reader flag cleared before the port is closed. DoEvents
            // lets pending window messages run before Close.
            MultiIOlog.Close();
            serialReaderEnabled = false;
            if (serialPort.IsOpen) { Application.DoEvents(); serialPort.Close(); }
            // The debug and debounce windows are held as fields, so they are closed and disposed
            // here. rebootWarning is closed only when it is non-null.
            debug.Close();
            debug.Dispose();
            debounce.Close();
            debounce.Dispose();
            if (rebootWarning != null)
            {
                rebootWarning.Close();
                rebootWarning.Dispose();
            }
        }

        //=-=-=-=-=-=-=-
        //GUI OPERATORS
        //=-=-=-=-=-=-=-

        #region GUI Operators

        private void set_radiogroupbox(int group)
        {
            // A group within the drop-down's item count is selected by index and copied to
            // mbconfiglist item 9: for example, group 3 selects item 3. With expanded groups, a
            // value past the list up to 8189 is written as the combo text instead. Otherwise the
            // selection is cleared and item 9 keeps its old text.
            if (group >= 0 && group < radiogroupbox.Items.Count)
            {
                radiogroupbox.SelectedIndex = group;
                mbconfiglist.Items[9].SubItems[1].Text = group.ToString();
            }
            else if (Expanded_Network_Groups_supported && 8189 >= group)
            {
                radiogroupbox.Text = group.ToString();
                mbconfiglist.Items[9].SubItems[1].Text = group.ToString();
            }
            else radiogroupbox.SelectedIndex = -1;
        }

        private void set_radionetworkbox(int net)
        {
            // Maps the reported network onto the drop-down by subtracting 16 and taking the
            // remainder by 8, so 19 gives 3 and 27 also gives 3. C# keeps the sign of the
            // remainder, so a value below 16, such as 10, gives -6. That fails the range check and
            // leaves the box and item 8 unchanged.
            int val = (net - 16) % 8;
            if (val >= 0 && val < radionetworkbox.Items.Count)
            {
                radionetworkbox.SelectedIndex = val;
                mbconfiglist.Items[8].SubItems[1].Text = val.ToString();
            }
        }

        private void set_checkinbox(decimal checkin, bool minutes)
        {
            if (minutes)
            {
                // The decimal is truncated by the int cast, so 4.5 becomes 4 and matches the 4.5
                // minutes entry at index 2. A value of 3 or any unlisted value changes nothing.
                // The Items.Count test guards only SelectedIndex, so the item 12 text is written
                // even when the drop-down has too few entries.
                switch ((int)checkin)
                {
                    case 1: if (checkinbox.Items.Count > 0) checkinbox.SelectedIndex = 0; mbconfiglist.Items[12].SubItems[1].Text = "1 minute"; break;
                    case 2: if (checkinbox.Items.Count > 1) checkinbox.SelectedIndex = 1; mbconfiglist.Items[12].SubItems[1].Text = "2 minutes"; break;
                    case 3: break;
                    case 4: if (checkinbox.Items.Count > 2) checkinbox.SelectedIndex = 2; mbconfiglist.Items[12].SubItems[1].Text = "4.5 minutes"; break;
                    case 10: if (checkinbox.Items.Count > 3) checkinbox.SelectedIndex = 3; mbconfiglist.Items[12].SubItems[1].Text = "10 minutes"; break;
                    case 30: if (checkinbox.Items.Count > 4) checkinbox.SelectedIndex = 4; mbconfiglist.Items[12].SubItems[1].Text = "30 minutes"; break;
                    case 60: if (checkinbox.Items.Count > 5) checkinbox.SelectedIndex = 5; mbconfiglist.Items[12].SubItems[1].Text = "60 minutes"; break;
                }
            }
            else
            {
                // In seconds, 2 and 5 both select index 6 and show 5 seconds, and 12 and 15 both
                // select index 7 and show 15 seconds. Any other value leaves the box and item 12
                // untouched.
                switch ((int)checkin)
                {
                    case 2: if (checkinbox.Items.Count > 6) checkinbox.SelectedIndex = 6; mbconfiglist.Items[12].SubItems[1].Text = "5 seconds"; break;
                    case 5: if (checkinbox.Items.Count > 6) checkinbox.SelectedIndex = 6; mbconfiglist.Items[12].SubItems[1].Text = "5 seconds"; break;
                    case 12: if (checkinbox.Items.Count > 7) checkinbox.SelectedIndex = 7; mbconfiglist.Items[12].SubItems[1].Text = "15 seconds"; break;
                    case 15: if (checkinbox.Items.Count > 7) checkinbox.SelectedIndex = 7; mbconfiglist.Items[12].SubItems[1].Text = "15 seconds"; break;
                }
            }
        }

        #endregion GUI Operators

        private void frmMultiIO_Shown(object sender, EventArgs e)
        {
            // When the form appears with the port already open, the connect handler runs directly
            // with null as its EventArgs, so that handler has to cope with a null argument.
            if (serialPort.IsOpen)
            {
                mbconnect_Click(this, null);
            }
        }

        private void updateAvailable_Click(object sender, EventArgs e)
        {
            // The update-available indicators reuse the menu handlers, so the same port check and
            // reader restart apply.
            upgradeMainboardFirmwareToolStripMenuItem_Click(this, e);
        }

        private void radioupdateAvailable_Click(object sender, EventArgs e)
        {
            upgradeRadioFirmwareToolStripMenuItem_Click(this, e);
        }

        private void stationidKeyDown(object sender, KeyEventArgs e)
        {
            // Space is swallowed and an underscore is inserted at the caret instead, only while
            // the text is under 10 characters. This matches setNodeName's limit.
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (nodenamebox.Text.Length < 10)
                {
                    // Assigning Text moves the caret, so its position is saved first and restored
                    // one past the insert. With the caret at 2 in abcd, the text becomes ab_cd
                    // with the caret at 3.
                    int selectionStart = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = selectionStart + 1;
                }
            }
        }

        /// <summary>
        /// Station ID TextBox does not allow whitespace. Whitespace is replaced with underscore
        /// wherever text exists in the box.
        /// </summary>
        private void stationid_TextChanged(object sender, EventArgs e)
        {
            // Catches spaces that arrive without the key handlers, such as pasted text. Unlike
            // those handlers, it does not check the length.
            nodenamebox.Text = nodenamebox.Text.Replace(' ', '_');
        }

        private void nodenamebox_KeyDown(object sender, KeyEventArgs e)
        {
            // Same logic as stationidKeyDown, also working on nodenamebox.
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (nodenamebox.Text.Length < 10)
                {
                    int selectionStart = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = selectionStart + 1;
                }
            }
        }

        /// <summary>
        /// Changes status message on the far left of the status bar when MultiIOLabel
        /// text is changed.
        /// </summary>
        private void mbstatuslabel_TextChanged(object sender, EventArgs e)
        {
            // Updates the status bar only while the port is open. The checks run in order, so any
            // text containing Success is shown as Passed even if it also holds a failure word.
            // Timeout, cancel, abort and fail words in either case give Failed.
            if (serialPort.IsOpen)
            {
                if (mbstatuslabel.Text.Contains("Success"))
                {
                    status.ForeColor = Color.ForestGreen;
                    status.Text = "Passed";
                }
                else if (mbstatuslabel.Text.Contains("timed out") || mbstatuslabel.Text.Contains("Timed out") || mbstatuslabel.Text.Contains("Cancelled") || mbstatuslabel.Text.Contains("cancelled") || mbstatuslabel.Text.Contains("Aborted") || mbstatuslabel.Text.Contains("aborted") || mbstatuslabel.Text.Contains("Failed") || mbstatuslabel.Text.Contains("failed"))
                {
                    status.ForeColor = Color.Red;
                    status.Text = "Failed";
                }
                else if (mbstatuslabel.Text.Contains("Invalid") || mbstatuslabel.Text.Contains("invalid") || mbstatuslabel.Text.Contains("Not supported") || mbstatuslabel.Text.Contains("not supported"))
                {
                    // Invalid or not-supported messages blank the status text but leave its colour
                    // as it was.
                    status.Text = "";
                }
                else if (!(mbstatuslabel.Text.Contains("Logging to") || mbstatuslabel.Text.Contains("Logging Disabled")))
                {
                    // Logging messages leave the status untouched. Any other text, such as Setting
                    // radio group..., marks the bar Active in blue.
                    status.ForeColor = Color.Blue;
                    status.Text = "Active";
                }
            }
        }
    }
}
