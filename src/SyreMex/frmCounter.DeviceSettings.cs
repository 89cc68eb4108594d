/*
 * Drives the configuration page for a device on a serial port. Each operation locks the controls,
 * sends one text command through d2command and waits until the shared curCommand field returns to
 * NONE (done) or ABORT (cancelled). It then writes the outcome to d2statuslabel and unlocks the
 * controls. ConnectUpdate runs a fixed series of read queries, skipping those gated by feature
 * flags or by curType, and stops at the first failure. The set methods check a form value, send a
 * write command and in several cases send a read-back query. set_radionetworkbox and
 * set_checkinbox map device values onto controls and onto d2configlist rows, which are addressed
 * by fixed indexes.
 */
using System;
using System.Configuration;
using System.IO.Ports;
using System.Timers;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmCounter : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_RemoteSwitch
    {
        /// <summary>
        /// Sends cmdstring and blocks the caller until curCommand, set here to cmd, has been
        /// changed elsewhere to NONE or ABORT, or until timeout seconds pass. Application.DoEvents
        /// keeps the message loop running during the wait, so clicks such as the cancel in
        /// d2forcecheckin_Click are handled; without it the form would freeze. Returns true only
        /// when the command ended as NONE before the deadline. A closed port returns false without
        /// sending anything.
        /// </summary>
        public bool d2command(D2Command cmd, string cmdstring, int timeout)
        {
            DateTime timeoutexpire;
            if (serialPort.IsOpen)
            {
                // The deadline is fixed once, before sending; a timeout of 5 means five seconds
                // from this moment, however long the device takes to start replying.
                timeoutexpire = System.DateTime.Now.AddSeconds(timeout);

                // The state is set before sending so that the wait below starts from this command
                // rather than from whatever value an earlier command left behind.
                curCommand = cmd;
                SendString(cmdstring);

                // A busy loop with no sleep: it exits on NONE or ABORT, or breaks once the clock
                // reaches the deadline.
                while (curCommand != D2Command.NONE && curCommand != D2Command.ABORT)
                {
                    Application.DoEvents();
                    if (System.DateTime.Now >= timeoutexpire)
                        break;
                }
                // The deadline is checked again here, so a command that reached NONE just as the
                // deadline passed still counts as failed. ABORT always yields false.
                if (System.DateTime.Now >= timeoutexpire || curCommand == D2Command.ABORT)
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Inverse of the offset used in setRadioNetwork, which sends index + 16. Example: net 19
        /// gives (19 - 16) % 8 = 3, so index 3 is selected and "3" is written into row 8. Net 24
        /// wraps to 0. Below 16, C# gives a negative remainder (net 10 gives -6), so nothing
        /// changes. An index past the box's item count is also ignored.
        /// </summary>
        private void set_radionetworkbox(int net)
        {
            int num = (net - 16) % 8;
            if (num >= 0 && num < this.radionetworkbox.Items.Count)
            {
                this.radionetworkbox.SelectedIndex = num;
                this.d2configlist.Items[8].SubItems[1].Text = num.ToString();
            }
        }

        /// <summary>
        /// Maps a check-in value onto checkinbox and row 12 of d2configlist. With minutes true, the
        /// values 1, 2, 4, 10, 30 and 60 all select index 0 and differ only in the row label. With
        /// minutes false, 5 or 2 select index 1 ("5 seconds") and 15 or 12 select index 2 ("15
        /// seconds"). Any other value leaves both controls unchanged.
        /// </summary>
        private void set_checkinbox(decimal checkin, bool minutes)
        {
            if (minutes)
            {
                // The cast to int truncates the decimal toward zero, so 4.5 becomes 4 and lands on
                // case 4, which is labelled "4.5 minutes".
                switch ((int)checkin)
                {
                    case 1:
                        this.checkinbox.SelectedIndex = 0;
                        this.d2configlist.Items[12].SubItems[1].Text = "1 minute";
                        break;
                    case 2:
                        this.checkinbox.SelectedIndex = 0;
                        this.d2configlist.Items[12].SubItems[1].Text = "2 minutes";
                        break;
                    case 4:
                        this.checkinbox.SelectedIndex = 0;
                        this.d2configlist.Items[12].SubItems[1].Text = "4.5 minutes";
                        break;
                    case 10:
                        this.checkinbox.SelectedIndex = 0;
                        this.d2configlist.Items[12].SubItems[1].Text = "10 minutes";
                        break;
                    case 30:
                        this.checkinbox.SelectedIndex = 0;
                        this.d2configlist.Items[12].SubItems[1].Text = "30 minutes";
                        break;
                    case 60:
                        this.checkinbox.SelectedIndex = 0;
                        this.d2configlist.Items[12].SubItems[1].Text = "60 minutes";
                        break;
                }
            }
            else if ((int)checkin == 5 || (int)checkin == 2)
            {
                // Index 1 is the five-second choice; setCheckin sends "program checkin 5S" for
                // this index.
                this.checkinbox.SelectedIndex = 1;
                this.d2configlist.Items[12].SubItems[1].Text = "5 seconds";
            }
            else if ((int)checkin == 15 || (int)checkin == 12)
            {
                this.checkinbox.SelectedIndex = 2;
                this.d2configlist.Items[12].SubItems[1].Text = "15 seconds";
            }
        }

        /// <summary>
        /// Disables every action button and input on this page. This stops a second command from
        /// starting while d2command's DoEvents loop is running. The methods below pair it with
        /// unlockButtons on both their success and failure paths.
        /// </summary>
        public void lockButtons()
        {
            this.d2closeButton.Enabled = false;
            this.d2connect.Enabled = false;
            this.d2forcecheckin.Enabled = false;
            // A chained assignment: the inner assignment disables the button and its value, false,
            // then disables the box as well.
            this.modbusidbox.Enabled = (this.setmodbusidBtn.Enabled = false);
            this.radionetworkbox.Enabled = (this.setradionetwork.Enabled = false);
            this.checkinbox.Enabled = (this.setcheckininterval.Enabled = false);
            this.setradiogroup.Enabled = false;
            this.setradiogroup.Enabled = (this.radiogroupbox.Enabled = false);
            this.setradiorange.Enabled = (this.radiorangebox.Enabled = false);
            // One nested chain disables both mode boxes and all four relay on/off buttons.
            this.relay1mode.Enabled = (this.relay2mode.Enabled = (this.btnrelay2low.Enabled = (this.btnrelay2high.Enabled = (this.btnrelay1low.Enabled = (this.btnrelay1high.Enabled = false)))));
            this.failsafetimer.Enabled = (this.setfailsafetimer.Enabled = false);
            this.failsafetimer2.Enabled = (this.setfailsafetimer2.Enabled = false);
            this.relay1setmode.Enabled = (this.relay2setmode.Enabled = false);
            this.statechangebox.Enabled = (this.setstatechange.Enabled = false);
            this.nodenamebox.Enabled = (this.setnodename.Enabled = false);
            this.remoteSwitchConfig.Enabled = false;
            this.cryptoBox.Enabled = false;
            this.cryptoSet.Enabled = false;
        }

        /// <summary>
        /// Re-enables controls in two tiers. Value inputs are always enabled. Command buttons are
        /// enabled only while offlineButton is disabled. Counter-only controls also require curType
        /// to be COUNTER; for other types they keep the disabled state lockButtons gave them.
        /// </summary>
        public void unlockButtons()
        {
            // This gate covers only the buttons that send commands; the inputs below it are
            // enabled either way.
            if (!offlineButton.Enabled)
            {
                this.d2closeButton.Enabled = true;
                this.d2connect.Enabled = true;
                this.d2forcecheckin.Enabled = true;
                this.setradionetwork.Enabled = true;
                this.setradiogroup.Enabled = true;
                this.setradiorange.Enabled = true;
                this.btnrelay1high.Enabled = (this.btnrelay1low.Enabled = (this.btnrelay2high.Enabled = (this.btnrelay2low.Enabled = true)));
                this.relay1setmode.Enabled = (this.relay2setmode.Enabled = true);
                this.remoteSwitchConfig.Enabled = true;
                this.setfailsafetimer.Enabled = true;
                this.setfailsafetimer2.Enabled = true;
                this.cryptoSet.Enabled = true;
            }
            this.radionetworkbox.Enabled = true;
            this.radiogroupbox.Enabled = true;
            this.radiorangebox.Enabled = true;
            this.relay1mode.Enabled = (this.relay2mode.Enabled = true);
            this.failsafetimer.Enabled = true;
            this.failsafetimer2.Enabled = true;
            this.cryptoBox.Enabled = true;
            // The Modbus ID, state change, check-in interval and node name controls apply only to
            // the COUNTER type, matching the counter-only queries in ConnectUpdate.
            if (curType == CounterType.COUNTER)
            {
                if (!offlineButton.Enabled)
                {
                    this.setmodbusidBtn.Enabled = true;
                    this.setstatechange.Enabled = true;
                    this.setcheckininterval.Enabled = true;
                    this.setnodename.Enabled = true;
                }
                this.modbusidbox.Enabled = true;
                this.statechangebox.Enabled = true;
                this.checkinbox.Enabled = true;
                this.nodenamebox.Enabled = true;
            }
        }

        private void d2connect_Click(object sender, EventArgs e)
        {
            // The Boolean result is discarded; the outcome is shown only through d2statuslabel.
            ConnectUpdate();
        }

        /// <summary>
        /// Reads the device's full configuration into d2configlist one query at a time, each with
        /// its own status text. It returns true only after the final query succeeds. A closed port,
        /// or the first failed or aborted query, returns false and leaves the rows not yet filled
        /// showing "Unknown". Every exit after lockButtons goes through unlockButtons.
        /// </summary>
        public bool ConnectUpdate()
        {
            if (serialPort.IsOpen)
            {
                lockButtons();

                // clear all text - in case there is an error
                for (int i = 0; i < d2configlist.Items.Count; i++)
                {
                    // Every row's second column is reset, so values from an earlier device cannot
                    // survive a partial read.
                    d2configlist.Items[i].SubItems[1].Text = "Unknown";
                }

                // An empty line is sent, then the code pauses 100 ms before the first query.
                // Thread.Sleep blocks the UI thread, unlike d2command's wait.
                SendString("");
                System.Threading.Thread.Sleep(100);

                // These are the starting values for the feature flags that gate the later queries.
                // They are set before the info query, so any change made while that query is
                // handled is what the checks below see.
                bootload_supported = true;
                radio_bootload_supported = true;
                ap_corpID_supported = false;
                radio_corpID_supported = false;
                relay_mode_supported = false;
                relay_mesg_failsafe_supported = false;
                relay_toggle_supported = false;
                state_change_checkin_supported = false;
                range_mode_supported = false;
                encryption_supported = true;
                cryptoOn.Enabled = true;

                // get radio and mainboard version numbers
                d2statuslabel.Text = "Getting version numbers...";
                // The info query comes first because the feature flags it precedes decide which of
                // the later queries run.
                if (d2command(D2Command.INFO, "info", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    // An ABORT state is reported separately from a timeout, so the user can tell a
                    // cancel from an unresponsive device.
                    if (curCommand == D2Command.ABORT)
                        d2statuslabel.Text = "Process was aborted";
                    else
                        d2statuslabel.Text = "Timed out getting version numbers";

                    // The state is returned to NONE because d2forcecheckin_Click treats any other
                    // value as a command still in progress.
                    curCommand = D2Command.NONE;

                    // The chained assignment runs right to left: cryptoOn is disabled, then
                    // unchecked, then encryption_supported is cleared.
                    encryption_supported = cryptoOn.Checked = cryptoOn.Enabled = false;
                    unlockButtons();
                    return false;
                }

                // Row 7 shows "not supported" unless both corp ID flags are true; otherwise the
                // row is left as it is.
                if (ap_corpID_supported == false || radio_corpID_supported == false)
                {
                    d2configlist.Items[7].SubItems[1].Text = "not supported";
                }

                // get node ID
                if (curType == CounterType.COUNTER)
                {
                    // Only COUNTER devices are asked for a node ID and node name; other types show
                    // "N/A" in rows 1 and 2.
                    d2statuslabel.Text = "Getting node ID...";
                    if (d2command(D2Command.LIST, "program list", 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out getting node ID";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return false;
                    }

                    // get node name
                    if (state_change_checkin_supported == true)
                    {
                        // The node name query is gated by state_change_checkin_supported rather
                        // than by a flag of its own; without that support, row 2 shows "not
                        // supported".
                        d2statuslabel.Text = "Getting node name...";
                        if (d2command(D2Command.DEVNAME, "program devname", 5))
                        {
                            d2statuslabel.Text = "Success";
                        }
                        else
                        {
                            d2statuslabel.Text = "Timed out getting node name";
                            curCommand = D2Command.NONE;
                            unlockButtons();
                            return false;
                        }
                    }
                    else
                    {
                        d2configlist.Items[2].SubItems[1].Text = "not supported";
                    }
                }
                else
                {
                    d2configlist.Items[1].SubItems[1].Text = "N/A";
                    d2configlist.Items[2].SubItems[1].Text = "N/A";
                }
                
                // A fixed 500 ms pause that blocks the UI thread before the encryption and radio
                // queries.
                System.Threading.Thread.Sleep(500);

                // get encryption key
                if (encryption_supported == true)
                {
                    // Only this failure path also calls changeProgramMode(false), which sends
                    // "program mode off" before the controls are unlocked. If that send fails too,
                    // changeProgramMode calls unlockButtons itself, and setting Enabled a second
                    // time changes nothing.
                    d2statuslabel.Text = "Getting encryption key...";
                    if (d2command(D2Command.RADIO_KEY, "radio key", 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out getting encryption key";
                        curCommand = D2Command.NONE;                        
                        changeProgramMode(false);
                        unlockButtons();
                        return false;
                    }
                }

                // get radio configuration        
                d2statuslabel.Text = "Getting radio settings...";
                // The radio settings query runs for every device type and has no feature gate.
                if (d2command(D2Command.RADIO_SHOW, "radio show", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out getting radio settings";
                    curCommand = D2Command.NONE;                    
                    unlockButtons();
                    return false;
                }

                // get checkin interval
                if (curType == CounterType.COUNTER)
                {
                    // The check-in interval is queried only for COUNTER devices; other types show
                    // "N/A" in row 12.
                    d2statuslabel.Text = "Getting checkin interval...";
                    if (d2command(D2Command.CHECKIN_INTERVAL, "program checkin", 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out getting checkin interval";
                        curCommand = D2Command.NONE;                        
                        unlockButtons();
                        return false;
                    }
                }
                else
                {
                    d2configlist.Items[12].SubItems[1].Text = "N/A";
                }

                // get relay1 mode
                if (relay_mode_supported == true)
                {
                    // The relay mode queries depend on relay_mode_supported, but the relay state
                    // queries that follow each of them always run.
                    d2statuslabel.Text = "Getting relay 1 mode...";
                    if (d2command(D2Command.RELAY1_MODE, "program relay1 mode", 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out getting relay 1 mode";
                        curCommand = D2Command.NONE;                        
                        unlockButtons();
                        return false;
                    }
                }

                // get relay1 state
                d2statuslabel.Text = "Getting relay 1 state...";
                // Relay 1's state is read for every device type.
                if (d2command(D2Command.RELAY1, "program relay1", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out getting relay 1 state";
                    curCommand = D2Command.NONE;                    
                    unlockButtons();
                    return false;
                }

                // get relay2 mode
                if (relay_mode_supported == true)
                {
                    d2statuslabel.Text = "Getting relay 2 mode...";
                    if (d2command(D2Command.RELAY2_MODE, "program relay2 mode", 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out getting relay 2 mode";
                        curCommand = D2Command.NONE;                        
                        unlockButtons();
                        return false;
                    }
                }

                // get relay2 state
                d2statuslabel.Text = "Getting relay 2 state...";
                // Relay 2's state is read the same way as relay 1's, with no gate.
                if (d2command(D2Command.RELAY2, "program relay2", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out getting relay 2 state";
                    curCommand = D2Command.NONE;                     
                    unlockButtons();
                    return false;
                }

                // Counter devices get up to four more queries, each gated by its own flag. Other
                // types mark rows 13, 18 and 19 "N/A" and read the remote switch instead.
                if (curType == CounterType.COUNTER)
                {
                    // get failsafe timer
                    if (relay_mode_supported == true)
                    {
                        d2statuslabel.Text = "Getting relay comm failsafe timer";
                        if (d2command(D2Command.RELAYALARM, "program relayalarm", 5))
                        {
                            d2statuslabel.Text = "Success";
                        }
                        else
                        {
                            d2statuslabel.Text = "Timed out getting relay comm failsafe timer";
                            curCommand = D2Command.NONE;                            
                            unlockButtons();
                            return false;
                        }
                    }

                    // get failsafe timer 2
                    if (relay_mesg_failsafe_supported == true)
                    {
                        d2statuslabel.Text = "Getting relay mesg failsafe timer";
                        if (d2command(D2Command.RELAYTIMEOUT, "program relaytimeout", 5))
                        {
                            d2statuslabel.Text = "Success";
                        }
                        else
                        {
                            d2statuslabel.Text = "Timed out getting relay mesg failsafe timer";
                            curCommand = D2Command.NONE;                            
                            unlockButtons();
                            return false;
                        }
                    }

                    // get state change mode
                    if (state_change_checkin_supported == true)
                    {
                        d2statuslabel.Text = "Getting state change checkin mode";
                        if (d2command(D2Command.STATECHANGE, "program statechange", 5))
                        {
                            d2statuslabel.Text = "Success";
                        }
                        else
                        {
                            d2statuslabel.Text = "Timed out getting state change checkin mode";
                            curCommand = D2Command.NONE;                            
                            unlockButtons();
                            return false;
                        }
                    }


                    // get state latch settings
                    if (state_change_latch_supported == true)
                    {
                        d2statuslabel.Text = "Getting state latch settings";
                        // state_change_latch_supported is not among the flags reset at the start
                        // of this method, so it keeps whatever value it already had.
                        if (d2command(D2Command.STATELATCH, "program statelatch", 5))
                        {
                            d2statuslabel.Text = "Success";
                        }
                        else
                        {
                            d2statuslabel.Text = "Timed out getting state latch settings";
                            curCommand = D2Command.NONE;
                            unlockButtons();
                            return false;
                        }
                    }

                }
                else
                {
                    d2configlist.Items[13].SubItems[1].Text = "N/A";
                    d2configlist.Items[18].SubItems[1].Text = "N/A";
                    d2configlist.Items[19].SubItems[1].Text = "N/A";

                    // ReadRemoteSwitch returns nothing here, so the series always goes on to the
                    // radio connection check.
                    ReadRemoteSwitch();
                }

                // Get radio status
                d2statuslabel.Text = "Checking Radio Connection...";
                // The radio connection check is the last query that always runs.
                if (d2command(D2Command.RADIO, "radio", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out checking radio connection";
                    curCommand = D2Command.NONE;                    
                    unlockButtons();
                    return false;
                }

                // Get radio cal if the feature is unlocked
                if (SyreMex.Properties.Settings.Default.unlockedFenleTec)
                {
                    // The calibration query runs only when the unlockedFenleTec user setting is
                    // true; otherwise the method finishes after the radio check.
                    if (d2command(D2Command.RADIO_CAL, "radio cal", 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out checking radio calibration";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                // Reached only when every query that ran succeeded.
                unlockButtons();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Acts as a toggle. When idle it starts a check-in and turns the button into a cancel
        /// button. Because d2command pumps messages, a second click re-enters this handler while
        /// the first is still waiting. That second call sees curCommand is not NONE and takes the
        /// abort branch.
        /// </summary>
        private void d2forcecheckin_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                if (curCommand == D2Command.NONE)
                {
                    lockButtons();
                    d2forcecheckin.Text = "Cancel report";
                    // The button is enabled again right after lockButtons so that it can be
                    // clicked to cancel during the wait.
                    d2forcecheckin.Enabled = true;

                    d2statuslabel.Text = "Running report...";
                    if (d2command(D2Command.CHECKIN, "checkin", 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        // The button label is restored on both timeout and abort.
                        d2forcecheckin.Text = "Update Reported Counter Values";
                        // After a cancel, this branch shows "Process was aborted", replacing the
                        // text the cancel branch set.
                        if (curCommand == D2Command.ABORT)
                            d2statuslabel.Text = "Process was aborted";
                        else
                            d2statuslabel.Text = "Timed out running report";
                        // Returning to NONE lets the next click start a new report rather than
                        // abort one.
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return;
                    }

                    unlockButtons();
                }
                else
                {
                    // Setting ABORT makes the pending d2command loop in the first invocation exit
                    // and return false. This branch neither locks nor unlocks the controls; the
                    // first invocation does that.
                    curCommand = D2Command.ABORT;
                    d2statuslabel.Text = "Cancelled running report";
                    d2forcecheckin.Text = "Update Reported Counter Values";
                    return;
                }
            }
        }

        private void setnodename_Click(object sender, EventArgs e)
        {
            setNodeName();
        }

        /// <summary>
        /// Sets or clears the device's node name. A blank box sends a clear command; otherwise the
        /// trimmed text is checked and sent. Validation failures return false without locking the
        /// controls.
        /// </summary>
        public bool setNodeName()
        {
            string name = "";
            if (serialPort.IsOpen)
            {
                // Whitespace-only input trims to empty. The clear command is the keyword followed
                // by two spaces, with no name after them.
                if (nodenamebox.Text.Trim() == "")
                {
                    lockButtons();
                    d2statuslabel.Text = "Clearing node name...";
                    if (d2command(D2Command.DEVNAME, "program devname  ", 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out clearing node name";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }

                name = nodenamebox.Text.Trim();

                // Blank input has already returned, so a valid name is 1 to 10 characters with no
                // spaces. Example: "Pump 1" is rejected; "PUMP_01" sends "program devname
                // PUMP_01".
                if (name.Contains(" ") || name.Length > 10)
                {
                    d2statuslabel.Text = "Invalid Node Name. Name must be 1 - 10 characters and cannot include spaces.";
                    return false;
                }

                lockButtons();
                d2statuslabel.Text = "Setting node name...";
                if (d2command(D2Command.DEVNAME, "program devname " + name, 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out setting node name";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        private void setmodbusidBtn_Click(object sender, EventArgs e)
        {
            setModbusID();
        }

        /// <summary>
        /// Writes a Modbus ID from 1 to 240, then reads it back with the same list query
        /// ConnectUpdate uses, so the displayed row comes from the device.
        /// </summary>
        public bool setModbusID()
        {
            if (serialPort.IsOpen)
            {
                int id = 0;

                // Text that is not an integer, such as "" or "12a", fails here before any control
                // is locked.
                if ((int.TryParse(modbusidbox.Text, out id) == false))
                {
                    d2statuslabel.Text = "Invalid Modbus ID";
                    return false;
                }

                // For example, "0" or "241" is rejected, while "17" sends "program id 17".
                if (id < 1 || id > 240)
                {
                    d2statuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                    return false;
                }

                lockButtons();
                d2statuslabel.Text = "Setting Modbus ID...";
                if (d2command(D2Command.ID, "program id " + id.ToString(), 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out setting Modbus ID";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return false;
                }
                // The read-back runs only after the write succeeds; if it fails, the method
                // returns false even though the ID may already have been written.
                d2statuslabel.Text = "Getting Modbus ID...";
                if (d2command(D2Command.LIST, "program list", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out getting Modbus ID";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        private void setcheckin_Click(object sender, EventArgs e)
        {
            setCheckin();
        }

        /// <summary>
        /// Sends a check-in interval chosen by the checkinbox index. Empty box text is rejected
        /// before locking.
        /// </summary>
        public bool setCheckin()
        {
            if (serialPort.IsOpen)
            {
                if (checkinbox.Text == "")
                {
                    d2statuslabel.Text = "No checkin interval selected";
                    return false;
                }

                lockButtons();

                bool result = false;

                d2statuslabel.Text = "Setting checkin inteval...";
                // Index 0, and any other index not listed (such as -1), sends "program checkin 1".
                // Index 1 sends "5S" and index 2 sends "15S". Every minute choice shares index 0
                // in set_checkinbox, so the minute value sent here is always 1.
                switch (checkinbox.SelectedIndex)
                {
                    // minutes
                    case 0:
                    default:
                        {
                            result = d2command(D2Command.CHECKIN_INTERVAL, "program checkin 1", 5);
                            break;
                        }
                    // seconds
                    case 1:
                        {
                            result = d2command(D2Command.CHECKIN_INTERVAL, "program checkin 5S", 5);
                            break;
                        }
                    // seconds
                    case 2:
                        {
                            result = d2command(D2Command.CHECKIN_INTERVAL, "program checkin 15S", 5);
                            break;
                        }
                }

                // All three commands share this one timeout message.
                if (result)
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out setting checkin interval";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return false;
                }

                unlockButtons();

                return true;
            }
            return false;
        }

        private void setradiorange_Click(object sender, EventArgs e)
        {
            setRadioRange();
        }

        /// <summary>
        /// Sets the radio range mode only when range_mode_supported is true; otherwise it shows a
        /// status message and returns false without locking. Index 0 sends "radio power 0" and
        /// index 1 sends "radio power -20". Both wait up to 10 seconds, then the radio settings are
        /// read back.
        /// </summary>
        public bool setRadioRange()
        {
            if (serialPort.IsOpen)
            {
                if (range_mode_supported == true)
                {
                    // An index outside 0 to 1 is corrected in the box itself before sending, so
                    // the user sees the value that was actually sent.
                    if (radiorangebox.SelectedIndex < 0 || radiorangebox.SelectedIndex > 1)
                        radiorangebox.SelectedIndex = 0;

                    lockButtons();

                    bool result = false;

                    d2statuslabel.Text = "Setting radio range mode...";
                    if (radiorangebox.SelectedIndex == 0)
                    {
                        result = d2command(D2Command.RADIO_POWER, "radio power 0", 10);
                    }
                    else
                    {
                        result = d2command(D2Command.RADIO_POWER, "radio power -20", 10);
                    }
                    if (result)
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out setting radio range mode";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return false;
                    }

                    // The read-back uses the same radio show query as ConnectUpdate.
                    d2statuslabel.Text = "Getting radio settings...";
                    result = d2command(D2Command.RADIO_SHOW, "radio show", 5);
                    if (result)
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out getting radio settings";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return false;
                    }

                    unlockButtons();

                    return true;
                }
                else
                    d2statuslabel.Text = "Range Mode is not supported. Update to radio firmware 2.48 or later";
            }
            return false;
        }

        private void setradionetwork_Click(object sender, EventArgs e)
        {
            setRadioNetwork();
        }

        /// <summary>
        /// Sends the selected network index offset by 16, with a 10-second timeout, then reads the
        /// radio settings back. Example: index 5 sends "radio network 21", which
        /// set_radionetworkbox maps back to (21 - 16) % 8 = 5.
        /// </summary>
        public bool setRadioNetwork()
        {
            if (serialPort.IsOpen)
            {
                int n = radionetworkbox.SelectedIndex;
                // No selection (-1) or an index above 7 is rejected before the controls are
                // locked.
                if (n < 0 || n > 7)
                {
                    d2statuslabel.Text = "Invalid radio network: Networks are numbered 0 to 7";
                    return false;
                }
                lockButtons();
                d2statuslabel.Text = "Setting radio network...";
                if (d2command(D2Command.RADIO_NETWORK, "radio network " + (n + 16).ToString(), 10))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out setting radio network";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return false;
                }

                d2statuslabel.Text = "Getting radio settings...";
                if (d2command(D2Command.RADIO_SHOW, "radio show", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out getting radio settings";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        private void setradiogroup_Click(object sender, EventArgs e)
        {
            setRadioGroup();
        }

        /// <summary>
        /// Unlike the network, the group is parsed from the box text rather than taken from the
        /// selected index. The value is sent unchanged, with no offset. Example: "3" sends "radio
        /// group 3", while "8" or "x" is rejected before locking.
        /// </summary>
        public bool setRadioGroup()
        {
            if (serialPort.IsOpen)
            {
                int group = 0;

                if ((int.TryParse(radiogroupbox.Text, out group) == false))
                {
                    d2statuslabel.Text = "Invalid radio group";
                    return false;
                }

                if (group < 0 || group > 7)
                {
                    d2statuslabel.Text = "Invalid radio group: Groups are numbered 0 to 7";
                    return false;
                }

                lockButtons();
                d2statuslabel.Text = "Setting radio group...";
                if (d2command(D2Command.RADIO_GROUP, "radio group " + group.ToString(), 10))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out setting radio group";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return false;
                }

                d2statuslabel.Text = "Getting radio settings...";
                if (d2command(D2Command.RADIO_SHOW, "radio show", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out getting radio settings";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        private void setstatechange_Click(object sender, EventArgs e)
        {
            setStateChange();
        }

        /// <summary>
        /// Sends the state change check-in mode only when state_change_checkin_supported is true;
        /// otherwise it shows a message and returns false without locking.
        /// </summary>
        public bool setStateChange()
        {
            if (serialPort.IsOpen)
            {
                if (state_change_checkin_supported == true)
                {
                    // No selection is changed to the first item so that the text sent is not
                    // empty.
                    if (statechangebox.SelectedIndex < 0)
                        statechangebox.SelectedIndex = 0;

                    lockButtons();
                    d2statuslabel.Text = "Setting state change checkin mode";
                    // The combo box's display text is appended verbatim, so its item strings must
                    // be values the device accepts.
                    if (d2command(D2Command.STATECHANGE, "program statechange " + statechangebox.Text, 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out setting state change checkin mode";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    d2statuslabel.Text = "State change checkins are not supported. Upgrade to mainboard version 0.22 or later.";
                }
            }
            return false;
        }

        private void setfailsafetimer_Click(object sender, EventArgs e)
        {
            setCommFailsafe();
        }

        /// <summary>
        /// Writes the comm failsafe value from get_failsafetimer when relay_mode_supported is true,
        /// then unlocks. There is no read-back.
        /// </summary>
        public bool setCommFailsafe()
        {
            if (serialPort.IsOpen)
            {
                if (relay_mode_supported == true)
                {
                    lockButtons();
                    d2statuslabel.Text = "Setting relay comm failsafe timer";
                    if (d2command(D2Command.RELAYALARM, "program relayalarm " + get_failsafetimer().ToString(), 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out setting relay comm failsafe timer";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    d2statuslabel.Text = "Relay Comm Failsafe Timer is not supported. Upgrade to mainboard version 0.13 or later.";
                }
            }
            return false;
        }

        private void setfailsafetimer2_Click(object sender, EventArgs e)
        {
            setMesgFailsafe();
        }

        /// <summary>
        /// Writes the message failsafe value from get_failsafetimer2 when
        /// relay_mesg_failsafe_supported is true. There is no read-back.
        /// </summary>
        public bool setMesgFailsafe()
        {
            if (serialPort.IsOpen)
            {
                if (relay_mesg_failsafe_supported == true)
                {
                    lockButtons();
                    d2statuslabel.Text = "Setting relay mesg failsafe timer";
                    if (d2command(D2Command.RELAYTIMEOUT, "program relaytimeout " + get_failsafetimer2().ToString(), 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out setting relay mesg failsafe timer";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    d2statuslabel.Text = "Relay Mesg Failsafe Timer is not supported. Upgrade to mainboard version 0.16 or later.";
                }
            }
            return false;
        }

        /// <summary>
        /// Turns the box text into a number from 0 to 255. "Disabled" gives 0. byte.TryParse
        /// rejects anything outside 0 to 255, so "300", "-1" or "abc" also give 0. "45" gives 45.
        /// </summary>
        private int get_failsafetimer()
        {
            byte result = 0;

            if (failsafetimer.Text == "Disabled")
                return 0;

            if (byte.TryParse(failsafetimer.Text, out result) == true)
                return result;
            else
                return 0;
        }

        /// <summary>
        /// "Disabled" and non-integer text give 0. Integers are parsed as int and then cast to
        /// byte, which under C#'s default unchecked conversion keeps the low 8 bits. "300" gives 44
        /// and "-1" gives 255; values from 0 to 255 pass through unchanged.
        /// </summary>
        private int get_failsafetimer2()
        {
            int result = 0;

            if (failsafetimer2.Text == "Disabled")
                return 0;

            if (int.TryParse(failsafetimer2.Text, out result) == true)
                return (byte)result;
            else
                return 0;
        }

        private void relay1setmode_Click(object sender, EventArgs e)
        {
            setRelay1Mode();
        }

        /// <summary>
        /// Sends relay 1's mode word from get_relay1mode when relay_mode_supported is true;
        /// otherwise it shows a status message and returns false without locking.
        /// </summary>
        public bool setRelay1Mode()
        {
            if (serialPort.IsOpen)
            {
                if (relay_mode_supported == true)
                {
                    lockButtons();
                    d2statuslabel.Text = "Setting relay 1 mode...";
                    if (d2command(D2Command.RELAY1_MODE, "program relay1 mode " + get_relay1mode(), 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out setting relay 1 mode";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    d2statuslabel.Text = "Relay Mode is not supported. Upgrade to mainboard version 0.13 or later.";
                }
            }
            return false;
        }

        /// <summary>
        /// Index 1 gives "input"; index 0, no selection (-1) or any other index gives "i/o".
        /// </summary>
        private string get_relay1mode()
        {
            switch (relay1mode.SelectedIndex)
            {
                case 0:
                    {
                        return "i/o";
                    }
                case 1:
                    {
                        return "input";
                    }
            }
            return "i/o";
        }

        private void relay2setmode_Click(object sender, EventArgs e)
        {
            setRelay2Mode();
        }

        /// <summary>
        /// Same flow as setRelay1Mode, for relay 2, using relay2mode's selection.
        /// </summary>
        public bool setRelay2Mode()
        {
            if (serialPort.IsOpen)
            {
                if (relay_mode_supported == true)
                {
                    lockButtons();
                    d2statuslabel.Text = "Setting relay 2 mode...";
                    if (d2command(D2Command.RELAY2_MODE, "program relay2 mode " + get_relay2mode(), 5))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out setting relay 2 mode";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    d2statuslabel.Text = "Relay Mode is not supported. Upgrade to mainboard version 0.13 or later.";
                }
            }
            return false;
        }

        /// <summary>
        /// Same mapping as get_relay1mode: only index 1 gives "input".
        /// </summary>
        private string get_relay2mode()
        {
            switch (relay2mode.SelectedIndex)
            {
                case 0:
                    {
                        return "i/o";
                    }
                case 1:
                    {
                        return "input";
                    }
            }
            return "i/o";
        }

        /// <summary>
        /// Switches relay 1 on. Unlike the mode setters, this has no feature-flag check, matching
        /// ConnectUpdate's relay state query.
        /// </summary>
        private void btnrelay1high_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                d2statuslabel.Text = "Setting relay 1 state...";
                if (d2command(D2Command.RELAY1, "program relay1 on", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out setting relay 1 state";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return;
                }
                unlockButtons();
            }
        }

        /// <summary>
        /// Switches relay 2 on, with the same lock, send and unlock flow as the relay 1 handler.
        /// </summary>
        private void btnrelay2high_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                d2statuslabel.Text = "Setting relay 2 state...";
                if (d2command(D2Command.RELAY2, "program relay2 on", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out setting relay 2 state";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return;
                }
                unlockButtons();
            }
        }

        /// <summary>
        /// Switches relay 1 off.
        /// </summary>
        private void btnrelay1low_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                d2statuslabel.Text = "Setting relay 1 state...";
                if (d2command(D2Command.RELAY1, "program relay1 off", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out setting relay 1 state";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return;
                }
                unlockButtons();
            }
        }

        /// <summary>
        /// Switches relay 2 off.
        /// </summary>
        private void btnrelay2low_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                d2statuslabel.Text = "Setting relay 2 state...";
                if (d2command(D2Command.RELAY2, "program relay2 off", 5))
                {
                    d2statuslabel.Text = "Success";
                }
                else
                {
                    d2statuslabel.Text = "Timed out setting relay 2 state";
                    curCommand = D2Command.NONE;
                    unlockButtons();
                    return;
                }
                unlockButtons();
            }
        }

        /// <summary>
        /// Sends "program mode on" or "program mode off" and reports the outcome. On failure it
        /// resets curCommand and unlocks the controls itself, so a caller that unlocks as well only
        /// repeats the same Enabled settings. Returns the command result, or false if the port is
        /// closed.
        /// </summary>
        private bool changeProgramMode(bool on)
        {
            bool result = false;
            if (serialPort.IsOpen)
            {
                if (on == true)
                {
                    d2statuslabel.Text = "Setting program Mode...";
                    result = d2command(D2Command.PROGRAM_MODE, "program mode on", 5);
                    if (result)
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out setting program mode";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                    }
                }
                else
                {
                    d2statuslabel.Text = "Setting run Mode...";
                    result = d2command(D2Command.PROGRAM_MODE, "program mode off", 5);
                    if (result)
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out setting run mode";
                        curCommand = D2Command.NONE;
                        unlockButtons();
                    }
                }
            }
            return result;
        }

        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show followed by Focus brings an existing debug window to the front as well as
            // making it visible.
            debug.Show();
            debug.Focus();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes this form.
            Close();
        }

        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Process.Start hands "devmgmt.msc" to the Windows shell, which opens the Device
            // Manager console.
            System.Diagnostics.Process.Start("devmgmt.msc");
        }
    }
}
