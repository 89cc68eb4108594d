/*
 * Drives a wireless I/O module's configuration form over a serial port, sending text commands and
 * keeping the form's controls in step with the module. Every command goes through mbcommand, which
 * stores the expected command in curCommand, sends the text, and waits with the message loop
 * running until curCommand becomes NONE or ABORT or the time limit passes. The connect and set
 * routines run these commands one after another. lockButtons disables the controls before a
 * sequence, and unlockButtons enables them again afterwards, whether the sequence succeeds or
 * fails. Helper methods write values into fixed rows of the mbconfiglist, reportlist_16bit and
 * reportlist_32bit views, so those lists must hold at least the row counts these methods index.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmWirelessIO_Module : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
    {
        #region Private Data Access Functions
        /// <summary>
        /// Turns a module network number into a combo index by subtracting 16 and taking the
        /// remainder modulo 8, the reverse of the +16 that setRadioNetwork adds. For example, 19
        /// gives 3 and 24 gives 0. A number below 16, such as 10, gives -6, because C# keeps the
        /// sign of a remainder, so the range check skips it and the display stays unchanged.
        /// </summary>
        private void set_radionetworkbox(int net)
        {
            int network = net - 16;
            network = network % 8;

            // Also guards against the combo holding fewer items than the computed index. When the
            // check fails, neither the combo nor row 9 of mbconfiglist is written.
            if (network >= 0 && network < radionetworkbox.Items.Count)
            {
                radionetworkbox.SelectedIndex = network;
                mbconfiglist.Items[9].SubItems[1].Text = network.ToString();
            }
        }

        /// <summary>
        /// Shows a check-in interval given in seconds, both in checkinbox and in row 13 of
        /// mbconfiglist. The value is cast to int before the switch, so 5.5 truncates to 5 and is
        /// shown as the 5-second entry. Seconds that are not one of the listed cases fall through
        /// to default and are shown as free text.
        /// </summary>
        private void set_checkinbox(decimal checkin)
        {
            switch ((int)checkin)
            {
                // Indices 7 and 8 hold the 5 and 15 second entries, after the longer intervals at
                // 0 to 6. setCheckin maps the same indices back to seconds, so the two switches
                // must change together.
                case 5:
                    checkinbox.SelectedIndex = 7;
                    mbconfiglist.Items[13].SubItems[1].Text = "5 seconds";
                    break;
                case 15:
                    checkinbox.SelectedIndex = 8;
                    mbconfiglist.Items[13].SubItems[1].Text = "15 seconds";
                    break;
                case 60:
                    checkinbox.SelectedIndex = 0;
                    mbconfiglist.Items[13].SubItems[1].Text = "1 minute";
                    break;
                case 120:
                    checkinbox.SelectedIndex = 1;
                    mbconfiglist.Items[13].SubItems[1].Text = "2 minutes";
                    break;
                case 270:
                    checkinbox.SelectedIndex = 2;
                    mbconfiglist.Items[13].SubItems[1].Text = "4.5 minutes";
                    break;
                case 600:
                    checkinbox.SelectedIndex = 3;
                    mbconfiglist.Items[13].SubItems[1].Text = "10 minutes";
                    break;
                case 900:
                    checkinbox.SelectedIndex = 4;
                    mbconfiglist.Items[13].SubItems[1].Text = "15 minutes";
                    break;
                case 1800:
                    checkinbox.SelectedIndex = 5;
                    mbconfiglist.Items[13].SubItems[1].Text = "30 minutes";
                    break;
                case 3600:
                    checkinbox.SelectedIndex = 6;
                    mbconfiglist.Items[13].SubItems[1].Text = "60 minutes";
                    break;
                // For a value not in the list, the combo text is set directly instead of a
                // selected index. setCheckin then finds an index outside 0 to 8 and parses this
                // text. A decimal such as 7.9 reaches this branch because (int)7.9 is 7, and it is
                // shown as "7.9 seconds".
                default:
                    checkinbox.Text = checkin.ToString() + " seconds";
                    mbconfiglist.Items[13].SubItems[1].Text = checkin.ToString() + " seconds";
                    break;
            }
        }

        /// <summary>
        /// Copies the readings in curCommand's companion object curCheckinData into column 2 of the
        /// two report lists. Each row index is fixed to one channel and quantity. In
        /// reportlist_16bit, rows 0 to 3 hold input microamps, 4 to 7 input millivolts, 8 to 11
        /// output microamps, 12 and 13 digital inputs, and 14 and 15 relays. reportlist_16bit must
        /// therefore hold at least 22 rows and reportlist_32bit at least 6.
        /// </summary>
        private void updateModuleDataDisplayed()
        {
            reportlist_16bit.Items[0].SubItems[2].Text = curCheckinData.getAnalog_Reading_uA(0).ToString();
            reportlist_16bit.Items[1].SubItems[2].Text = curCheckinData.getAnalog_Reading_uA(1).ToString();
            reportlist_16bit.Items[2].SubItems[2].Text = curCheckinData.getAnalog_Reading_uA(2).ToString();
            reportlist_16bit.Items[3].SubItems[2].Text = curCheckinData.getAnalog_Reading_uA(3).ToString();

            reportlist_16bit.Items[4].SubItems[2].Text = curCheckinData.getAnalog_Reading_mV(0).ToString();
            reportlist_16bit.Items[5].SubItems[2].Text = curCheckinData.getAnalog_Reading_mV(1).ToString();
            reportlist_16bit.Items[6].SubItems[2].Text = curCheckinData.getAnalog_Reading_mV(2).ToString();
            reportlist_16bit.Items[7].SubItems[2].Text = curCheckinData.getAnalog_Reading_mV(3).ToString();

            reportlist_16bit.Items[8].SubItems[2].Text = curCheckinData.getAnalog_Output_uA(0).ToString();
            reportlist_16bit.Items[9].SubItems[2].Text = curCheckinData.getAnalog_Output_uA(1).ToString();
            reportlist_16bit.Items[10].SubItems[2].Text = curCheckinData.getAnalog_Output_uA(2).ToString();
            reportlist_16bit.Items[11].SubItems[2].Text = curCheckinData.getAnalog_Output_uA(3).ToString();

            reportlist_16bit.Items[12].SubItems[2].Text = curCheckinData.getDigitalInput(0).ToString();
            reportlist_16bit.Items[13].SubItems[2].Text = curCheckinData.getDigitalInput(1).ToString();

            reportlist_16bit.Items[14].SubItems[2].Text = curCheckinData.getRelayOutput(0).ToString();
            reportlist_16bit.Items[15].SubItems[2].Text = curCheckinData.getRelayOutput(1).ToString();


            // The 32-bit list holds the wider values: scaled analog readings in rows 0 to 3 and
            // the two counters in rows 4 and 5.
            reportlist_32bit.Items[0].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(0).ToString();
            reportlist_32bit.Items[1].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(1).ToString();
            reportlist_32bit.Items[2].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(2).ToString();
            reportlist_32bit.Items[3].SubItems[2].Text = curCheckinData.getAnalog_Scaled_Reading(3).ToString();

            reportlist_32bit.Items[4].SubItems[2].Text = curCheckinData.getCounter(0).ToString();
            reportlist_32bit.Items[5].SubItems[2].Text = curCheckinData.getCounter(1).ToString();


            // Rows 16 to 21 go back to the 16-bit list, as a group of three rows per channel:
            // average frequency, instantaneous frequency and CPM. Channel 0 uses rows 16 to 18 and
            // channel 1 uses rows 19 to 21.
            reportlist_16bit.Items[16].SubItems[2].Text = curCheckinData.getAvgFreq(0).ToString();
            reportlist_16bit.Items[17].SubItems[2].Text = curCheckinData.getInstFreq(0).ToString();
            reportlist_16bit.Items[18].SubItems[2].Text = curCheckinData.getCPM(0).ToString();
            reportlist_16bit.Items[19].SubItems[2].Text = curCheckinData.getAvgFreq(1).ToString();
            reportlist_16bit.Items[20].SubItems[2].Text = curCheckinData.getInstFreq(1).ToString();
            reportlist_16bit.Items[21].SubItems[2].Text = curCheckinData.getCPM(1).ToString();
        }

        /// <summary>
        /// Resets column 2 of every row in both report lists to "Unknown", using the lists' current
        /// counts instead of fixed indices. It works for any list length, including an empty list.
        /// </summary>
        private void clearModuleDataDisplayed()
        {
            for (int i = 0; i < reportlist_16bit.Items.Count; ++i)
            {
                reportlist_16bit.Items[i].SubItems[2].Text = "Unknown";
            }

            for (int i = 0; i < reportlist_32bit.Items.Count; ++i)
            {
                reportlist_32bit.Items[i].SubItems[2].Text = "Unknown";
            }
        }

        #endregion

        #region Send/Receive Tasks

        /// <summary>
        /// Common Modbus Write, reads could be pushed into this function to but
        /// would require separate instances to handle the different return data.
        /// This function could check for different commands to handle a wider
        /// variety of results. 
        /// </summary>
        public bool mbcommand(WIOMCommand cmd, String cmdstring, int timeout)
        {
            // Sends one command string and waits for the exchange to finish, returning true only
            // if curCommand reached NONE before the time limit. It returns false straight away,
            // leaving curCommand untouched, when the port is closed. It also returns false when
            // the limit passes or the command is aborted; callers then reset curCommand to NONE
            // themselves.
            DateTime timelimit;

            if (serialPort.IsOpen)
            {
                // Incase of slow connection settings, extend the allowed timeout
                if (serialPort.BaudRate == 2400)
                {
                    // A 5-second timeout becomes 10 seconds at 2400 baud. Other baud rates keep
                    // the value given by the caller.
                    timeout *= 2;
                }

                timelimit = DateTime.Now.AddSeconds(timeout);

                // curCommand is set before the string is sent, so any reply that arrives is
                // matched against the command being waited for.
                curCommand = cmd;
                SendString(cmdstring);

                // The loop never changes curCommand itself. It can end early only when other code,
                // run while Application.DoEvents processes pending events, sets curCommand to NONE
                // or ABORT. Otherwise it spins until the time limit. Because DoEvents runs, the
                // user's clicks are also handled during the wait, which is why callers lock the
                // buttons first.
                while (curCommand != WIOMCommand.NONE && curCommand != WIOMCommand.ABORT)
                {
                    Application.DoEvents();
                    // Wait until expected reply or timeout
                    if (DateTime.Now >= timelimit)
                    {
                        break;
                    }
                }

                // The time test comes first, so an exchange still counts as failed if the clock
                // has passed the limit by the time the loop exits. ABORT also counts as failure,
                // even when it arrives within the time limit.
                if (DateTime.Now >= timelimit || curCommand == WIOMCommand.ABORT)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Disables every connection, set and value control, including both relay button pairs
        /// (channel 4 means both). Each command sequence calls this before its first mbcommand so
        /// that the user cannot start a second exchange while DoEvents runs inside the wait loop.
        /// </summary>
        public void lockButtons()
        {
            mbcloseButton.Enabled = false;
            mbconnect.Enabled = false;
            updateButton.Enabled = false;
            setradionetwork.Enabled = radionetworkbox.Enabled = false;
            setradiogroup.Enabled = radiogroupbox.Enabled = false;
            setradiorange.Enabled = radiorangebox.Enabled = false;
            setcheckininterval.Enabled = checkinbox.Enabled = false;
            setnodename.Enabled = nodenamebox.Enabled = false;
            setmodbusidBtn.Enabled = modbusidbox.Enabled = false;
            setstatechange.Enabled = statechangebox.Enabled = false;
            commfailsafetimer.Enabled = setcommfailsafetimer.Enabled = false;
            mesgfailsafetimer.Enabled = setmesgfailsafetimer.Enabled = false;
            analogbox.Enabled = false;
            relayBox.Enabled = false;
            analogoutBox.Enabled = false;
            EnableRelayButtons(4, false);
            ao0.Enabled = ao1.Enabled = ao2.Enabled = ao3.Enabled = false;
            setao0.Enabled = setao1.Enabled = setao2.Enabled = setao3.Enabled = false;
            clearCountersToolStripMenuItem.Enabled = false;
            digitalInputDebounceToolStripMenuItem.Enabled = false;
            stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
            cryptoBox.Enabled = false;
            cryptoSet.Enabled = false;
        }

        /// <summary>
        /// Re-enables controls according to the current state. When offlineButton is enabled, only
        /// the value-entry fields are opened. The set, connect and update buttons stay as
        /// lockButtons left them, and setScale, set_failsafe, set_fail_output and clear counters
        /// are forced off. In the connected branch, the mode and the support flags decide which
        /// settings can be changed.
        /// </summary>
        public void unlockButtons()
        {
            if (offlineButton.Enabled)
            {
                radionetworkbox.Enabled = true;
                radiogroupbox.Enabled = true;
                radiorangebox.Enabled = true;
                checkinbox.Enabled = true;
                nodenamebox.Enabled = true;
                modbusidbox.Enabled = true;
                statechangebox.Enabled = true;
                commfailsafetimer.Enabled = true;
                mesgfailsafetimer.Enabled = true;
                analogbox.Enabled = true;
                setScale.Enabled = false;
                relayBox.Enabled = true;
                set_failsafe.Enabled = false;
                analogoutBox.Enabled = true;
                set_fail_output.Enabled = false;
                clearCountersToolStripMenuItem.Enabled = false;
                digitalInputDebounceToolStripMenuItem.Enabled = true;
                stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                // Each field in analog_adjustValues is enabled here regardless of
                // ScaleAdjustSupported. The connected branch below gates those same fields on
                // ScaleAdjustSupported.
                foreach (TextBox c in analog_adjustValues) { c.Enabled = true; }
                cryptoBox.Enabled = true;
            }
            else
            {
                mbcloseButton.Enabled = true;
                mbconnect.Enabled = true;
                updateButton.Enabled = true;

                // In gateway mode, the check-in interval, node name and Modbus ID controls stay
                // disabled, and the radio and state-change controls are enabled. Node mode enables
                // all seven pairs.
                if (WIOMMode.MODE_GATEWAY == curMode)
                {
                    setradionetwork.Enabled = radionetworkbox.Enabled = true;
                    setradiogroup.Enabled = radiogroupbox.Enabled = true;
                    setradiorange.Enabled = radiorangebox.Enabled = true;
                    setcheckininterval.Enabled = checkinbox.Enabled = false;
                    setnodename.Enabled = nodenamebox.Enabled = false;
                    setmodbusidBtn.Enabled = modbusidbox.Enabled = false;
                    setstatechange.Enabled = statechangebox.Enabled = true;
                }
                else
                {
                    setradionetwork.Enabled = radionetworkbox.Enabled = true;
                    setradiogroup.Enabled = radiogroupbox.Enabled = true;
                    setradiorange.Enabled = radiorangebox.Enabled = true;
                    setcheckininterval.Enabled = checkinbox.Enabled = true;
                    setnodename.Enabled = nodenamebox.Enabled = true;
                    setmodbusidBtn.Enabled = modbusidbox.Enabled = true;
                    setstatechange.Enabled = statechangebox.Enabled = true;
                }

                analogbox.Enabled = true;
                setScale.Enabled = true;
                cryptoSet.Enabled = true;
                cryptoBox.Enabled = true;
                clearCountersToolStripMenuItem.Enabled = true;
                EnableRelayButtons(4, true);
                ao0.Enabled = ao1.Enabled = ao2.Enabled = ao3.Enabled = true;
                setao0.Enabled = setao1.Enabled = setao2.Enabled = setao3.Enabled = true;

                // The failsafe and debounce controls open only when DebounceandFailsafeSupported
                // is set; ConnectUpdate clears that flag at its start. If the flag is false, the
                // failsafe timers, the relay box, the analog-output box and the debounce menu are
                // all disabled.
                if (DebounceandFailsafeSupported)
                {
                    analogoutBox.Enabled = true;
                    set_fail_output.Enabled = true;

                    digitalInputDebounceToolStripMenuItem.Enabled = true;
                    mesgfailsafetimer.Enabled = setmesgfailsafetimer.Enabled = true;

                    if (curMode == WIOMMode.MODE_NODE)
                    {
                        commfailsafetimer.Enabled = setcommfailsafetimer.Enabled = true;
                        // The relay failsafe box is usable only when at least one failsafe timer
                        // reads something other than "Disabled". With both timers showing
                        // "Disabled", the box is turned off.
                        if (commfailsafetimer.Text != "Disabled" || mesgfailsafetimer.Text != "Disabled")
                        {
                            relayBox.Enabled = true;
                            set_failsafe.Enabled = true;
                        }
                        else
                        {
                            relayBox.Enabled = false;
                        }
                    }
                    else
                    {
                        //Gateway mode doesn't support communicationfailsafe timer
                        commfailsafetimer.Enabled = setcommfailsafetimer.Enabled = false;
                        // The communication failsafe text is forced to "Disabled" in gateway mode,
                        // so only the message failsafe timer decides whether relayBox is enabled.
                        commfailsafetimer.Text = "Disabled";
                        if (mesgfailsafetimer.Text != "Disabled")
                        {
                            relayBox.Enabled = true;
                            set_failsafe.Enabled = true;
                        }
                        else
                        {
                            relayBox.Enabled = false;
                        }
                    }
                }
                else
                {
                    digitalInputDebounceToolStripMenuItem.Enabled = false;
                    mesgfailsafetimer.Enabled = setmesgfailsafetimer.Enabled = false;
                    commfailsafetimer.Enabled = setcommfailsafetimer.Enabled = false;
                    relayBox.Enabled = false;
                    analogoutBox.Enabled = false;
                }

                if (state_change_latch_supported)
                {
                    stateChangeLatchSettingsToolStripMenuItem.Enabled = true;
                }
                else
                {
                    stateChangeLatchSettingsToolStripMenuItem.Enabled = false;
                }

                // Scale-adjust fields follow ScaleAdjustSupported directly, so they are switched
                // off whenever the flag is false.
                foreach (TextBox scale_textbox in analog_adjustValues) { scale_textbox.Enabled = ScaleAdjustSupported; }
            }
        }

        /// <summary>
        /// Sets both the high and low buttons of a relay at once. Channel 0 is relay 1, channel 1
        /// is relay 2, and channel 4 is both. Any other channel value changes nothing.
        /// </summary>
        private void EnableRelayButtons(int channel, bool enable)
        {
            if (enable)
            {
                if (channel == 0 || channel == 4)
                {
                    btnrelay1high.Enabled = btnrelay1low.Enabled = true;
                }
                if (channel == 1 || channel == 4)
                {
                    btnrelay2high.Enabled = btnrelay2low.Enabled = true;
                }
            }
            else
            {
                if (channel == 0 || channel == 4)
                {
                    btnrelay1high.Enabled = btnrelay1low.Enabled = false;
                }
                if (channel == 1 || channel == 4)
                {
                    btnrelay2high.Enabled = btnrelay2low.Enabled = false;
                }
            }
        }
        #endregion

        #region Connection & Update Task Buttons

        private void mbconnect_Click(object sender, EventArgs e)
        {
            ConnectUpdate();
        }

        /// <summary>
        /// Reads the module's full configuration by running a fixed chain of query commands, each
        /// with a 5-second timeout. The chain stops at the first failure: it shows which step timed
        /// out, resets curCommand to NONE, unlocks the controls and returns false. It returns true
        /// only when every step succeeds, and false without doing anything when the port is closed.
        /// </summary>
        public bool ConnectUpdate()
        {
            if (serialPort.IsOpen)
            {
                this.lockButtons();

                // Every row of the configuration list is reset to "Unknown" first, so a value left
                // over from an earlier module cannot look current if the chain stops partway.
                for (int i = 0; i < mbconfiglist.Items.Count; i++)
                {
                    mbconfiglist.Items[i].SubItems[1].Text = "Unknown";
                }

                // DebounceandFailsafeSupported is cleared and encryption_supported is set before
                // any query. These flags, together with ScaleAdjustSupported and
                // state_change_latch_supported, are read later in the chain. Any change to them
                // made while earlier replies are handled therefore decides which of the later
                // steps run.
                DebounceandFailsafeSupported = false;

                cryptoOn.Enabled = encryption_supported = true;
                mbstatuslabel.Text = "Getting version numbers...";
                if (mbcommand(WIOMCommand.INFO, "info", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    // Only this first step tells an abort apart from a timeout; every later step
                    // reports any failure as a timeout.
                    if (curCommand == WIOMCommand.ABORT)
                    {
                        mbstatuslabel.Text = "Process was aborted";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting version numbers";
                    }
                    curCommand = WIOMCommand.NONE;
                    // When the version query fails, encryption is marked unsupported and the
                    // encryption checkbox is unchecked and disabled before the controls are
                    // unlocked.
                    cryptoOn.Checked = cryptoOn.Enabled = encryption_supported = false;
                    unlockButtons();
                    return false;
                }

                mbstatuslabel.Text = "Getting Node ID...";
                if (mbcommand(WIOMCommand.PROGRAM_LIST, "program list", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting node ID";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                mbstatuslabel.Text = "Getting node name...";
                if (mbcommand(WIOMCommand.DEVNAME, "program devname", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting node name";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }
                // Blocks the UI thread for half a second between the node-name query and the next
                // command. No events are processed during this pause.
                System.Threading.Thread.Sleep(500);

                // The key query runs only while encryption_supported is still true after the
                // earlier replies.
                if(encryption_supported)
                {
                    mbstatuslabel.Text = "Getting encryption key...";
                    if (mbcommand(WIOMCommand.RADIO_KEY, "radio key", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting encryption key";
                        curCommand = WIOMCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                mbstatuslabel.Text = "Getting radio settings...";
                if (mbcommand(WIOMCommand.RADIO_SHOW, "radio show", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting radio settings";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                mbstatuslabel.Text = "Getting checkin interval...";
                if (mbcommand(WIOMCommand.CHECKIN_INTERVAL, "program checkin", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting checkin interval";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                mbstatuslabel.Text = "Getting analog scale data...";
                if (mbcommand(WIOMCommand.SCALE_SHOW_ALL, "scale", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting analog scale data";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // The scale-adjust query has no status text of its own. On failure it reuses the
                // analog-scale timeout message.
                if (ScaleAdjustSupported)
                {
                    if (mbcommand(WIOMCommand.SCALE_ADJ_SHOW_ALL, "scale adjust", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting analog scale data";
                        curCommand = WIOMCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                // Scale data is filled into the form only after both scale queries have succeeded.
                this.fillScaleData();

                mbstatuslabel.Text = "Getting state change checkin mode";
                if (mbcommand(WIOMCommand.STATECHANGE, "program statechange", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting state change checkin mode";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // The three failsafe queries, the debounce query and the fail-output query all
                // depend on the same support flag. Each fill call runs right after the queries it
                // uses, so a failure before a fill leaves that part of the form as it was.
                if (DebounceandFailsafeSupported)
                {
                    mbstatuslabel.Text = "Getting communication failsafe timer...";
                    if (mbcommand(WIOMCommand.PROGRAM_COMMFAIL, "program commfail", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting communication failsafe timer";
                        curCommand = WIOMCommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    mbstatuslabel.Text = "Getting message failsafe timer...";
                    if (mbcommand(WIOMCommand.PROGRAM_MESGFAIL, "program mesgfail", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting message failsafe timer";
                        curCommand = WIOMCommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    mbstatuslabel.Text = "Getting module failsafe options...";
                    if (mbcommand(WIOMCommand.PROGRAM_FAILMASK, "program failmask", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting module failsafe options";
                        curCommand = WIOMCommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    this.fillRelayFailsafeData();

                    mbstatuslabel.Text = "Getting debounce values...";
                    if (mbcommand(WIOMCommand.PROGRAM_DEBOUNCE, "program debounce", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting debounce values";
                        curCommand = WIOMCommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    this.fillDebounceData();

                    mbstatuslabel.Text = "Getting fail output values...";
                    if (mbcommand(WIOMCommand.AO_FAIL, "ao fail", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting fail output values";
                        curCommand = WIOMCommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    this.fillAnalogFailData();
                }

                if (state_change_latch_supported)
                {
                    mbstatuslabel.Text = "Getting state latch settings";
                    if (mbcommand(WIOMCommand.STATELATCH, "program statelatch", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting state latch settings";
                        curCommand = WIOMCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                mbstatuslabel.Text = "Checking Radio Connection...";
                if (mbcommand(WIOMCommand.RADIO, "radio", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out checking radio connection";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // The radio calibration query runs only when the unlock flag in the application
                // settings is set; otherwise the chain ends after the radio connection check.
                if (Properties.Settings.Default.unlockedFenleTec)
                {

                    if (mbcommand(WIOMCommand.RADIO_CAL, "radio cal", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out checking radio calibration";
                        curCommand = WIOMCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                this.unlockButtons();
                return true;
            }
            return false;
        }

        #endregion

        #region Set Node Configuration Tasks

        /// <summary>
        /// This handler and setmodbusidBtn_Click both route to setModbusID.
        /// </summary>
        private void setmodbusid_Click(object sender, EventArgs e)
        {
            setModbusID();
        }

        private void setmodbusidBtn_Click(object sender, EventArgs e)
        {
            setModbusID();
        }

        /// <summary>
        /// Validates the Modbus ID before locking the controls, so invalid input returns false with
        /// the buttons still in their current state. The ID must parse as an int and lie between 1
        /// and 240: "0" and "abc" are rejected, and 17 is sent as "program id 17".
        /// </summary>
        public bool setModbusID()
        {
            if (serialPort.IsOpen)
            {
                int devNodeId;
                if (int.TryParse(modbusidbox.Text, out devNodeId) == false)
                {
                    mbstatuslabel.Text = "Invalid Modbus ID";
                    return false;
                }
                else if (devNodeId < 1 || devNodeId > 240)
                {
                    mbstatuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                    return false;
                }

                this.lockButtons();

                mbstatuslabel.Text = "Setting Modbus ID...";
                if (mbcommand(WIOMCommand.PROGRAM_ID, "program id " + devNodeId.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting Modbus ID";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                this.unlockButtons();
                return true;
            }
            return false;
        }

        private void setnodename_Click(object sender, EventArgs e)
        {
            setNodeName();
        }

        /// <summary>
        /// Sends the node name, or clears it when the box holds only whitespace. A closed port
        /// returns false before the box is read.
        /// </summary>
        public bool setNodeName()
        {
            string nodename = "";

            if (serialPort.IsOpen)
            {
                // Clearing Node Name
                if (nodenamebox.Text.Trim() == "")
                {
                    this.lockButtons();

                    mbstatuslabel.Text = "Clearing node name...";
                    // Clearing sends the devname command with trailing spaces and no name, using
                    // the same DEVNAME command as setting a name.
                    if (mbcommand(WIOMCommand.DEVNAME, "program devname  ", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out clearing node name";
                        curCommand = WIOMCommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    this.unlockButtons();
                    return true;

                }

                // Setting Node Name
                nodename = nodenamebox.Text.Trim();
                // Leading and trailing spaces are already removed by Trim, so this rejects only
                // inner spaces and names over 10 characters. "Pump 1" is rejected and "PUMP01" is
                // accepted. Rejection happens before lockButtons, so no unlock is needed.
                if (nodename.Contains(" ") || nodename.Length > 10)
                {
                    mbstatuslabel.Text = "Invalid Node Name. Name must be 1 - 10 characters and cannot include spaces.";
                    return false;
                }

                this.lockButtons();

                mbstatuslabel.Text = "Setting node name...";
                if (mbcommand(WIOMCommand.DEVNAME, "program devname " + nodename, 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting node name";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                this.unlockButtons();
                return true;
            }
            return false;
        }

        private void setradionetwork_Click(object sender, EventArgs e)
        {
            setRadioNetwork();
        }

        /// <summary>
        /// Sends the selected network, then re-reads the radio settings so the form shows what the
        /// module holds. Only the combo's selected index is used, so text typed into the combo
        /// without a selection gives -1 and is rejected.
        /// </summary>
        public bool setRadioNetwork()
        {
            if (serialPort.IsOpen)
            {
                int radinetwork = radionetworkbox.SelectedIndex;
                if (radinetwork < 0 || radinetwork > 7)
                {
                    mbstatuslabel.Text = "Invalid radio network: Networks are numbered 0 to 7";
                    return false;
                }

                this.lockButtons();

                mbstatuslabel.Text = "Setting radio network...";
                // The index is shifted by 16 before sending, matching set_radionetworkbox: index 5
                // is sent as "radio network 21". The 10-second timeout becomes 20 seconds at 2400
                // baud.
                if (mbcommand(WIOMCommand.RADIO_NETWORK, "radio network " + (radinetwork + 16).ToString(), 10))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting radio network";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                mbstatuslabel.Text = "Getting radio settings...";
                if (mbcommand(WIOMCommand.RADIO_SHOW, "radio show", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting radio settings";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                this.unlockButtons();
                return true;
            }
            return false;
        }


        private void setradiogroup_Click(object sender, EventArgs e)
        {
            setRadioGroup();
        }

        /// <summary>
        /// Sends the radio group typed or selected in radiogroupbox, then refreshes the radio
        /// settings. The allowed range depends on Expanded_Network_Groups_supported: 0 to 8189 when
        /// it is set, 0 to 7 otherwise. For example, 100 is accepted only with expanded groups.
        /// </summary>
        public bool setRadioGroup()
        {
            if (serialPort.IsOpen)
            {
                int networkgroup = 0;
                if (!int.TryParse(radiogroupbox.Text, out networkgroup))
                {
                    mbstatuslabel.Text = "Invalid radio group";
                    return false;
                }

                if (Expanded_Network_Groups_supported)
                {
                    if (0 > networkgroup || 8189 < networkgroup)
                    {
                        mbstatuslabel.Text = "Invalid radio group: Groups are numbered 0 to 8189";
                        return false;
                    }
                }

                if(!Expanded_Network_Groups_supported)
                {
                    if (networkgroup < 0 || networkgroup > 7)
                    {
                        mbstatuslabel.Text = "Invalid radio group: Groups are numbered 0 to 7";
                        return false;
                    }
                }

                this.lockButtons();

                mbstatuslabel.Text = "Setting radio group...";
                // A longer 10-second timeout is used for the group change, as for the network
                // change, while the follow-up radio show uses 5 seconds.
                if (mbcommand(WIOMCommand.RADIO_GROUP, "radio group " + networkgroup.ToString(), 10))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting radio group";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                mbstatuslabel.Text = "Getting radio settings...";
                if (mbcommand(WIOMCommand.RADIO_SHOW, "radio show", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting radio settings";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                this.unlockButtons();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows a group number in radiogroupbox and in row 10 of the configuration list. Numbers
        /// that have a combo item are selected by index. Larger numbers up to 8189 are written as
        /// text when expanded groups are supported. Otherwise the selection is cleared, and row 10
        /// keeps its previous text.
        /// </summary>
        private void set_radiogroupbox(int group)
        {
            if (group >= 0 && (group < radiogroupbox.Items.Count))
            {
                radiogroupbox.SelectedIndex = group;
                mbconfiglist.Items[10].SubItems[1].Text = group.ToString();
            }
            else if (Expanded_Network_Groups_supported && (8189 >= group))
            {
                radiogroupbox.Text = group.ToString();
                mbconfiglist.Items[10].SubItems[1].Text = group.ToString();
            }
            else
            {
                radiogroupbox.SelectedIndex = -1;
            }
        }


        private void setcheckininterval_Click(object sender, EventArgs e)
        {
            setCheckin();
        }

        /// <summary>
        /// Converts the check-in choice into seconds and sends it. Indices 0 to 8 map to fixed
        /// values in the same order set_checkinbox uses. Any other index, including -1 for typed
        /// text, goes to the default branch, which parses the text.
        /// </summary>
        public bool setCheckin()
        {
            if (serialPort.IsOpen)
            {
                // An empty box is rejected before the controls are locked, so nothing needs to be
                // unlocked.
                if (checkinbox.Text == "")
                {
                    mbstatuslabel.Text = "No checkin interval selected";
                    return false;
                }
                this.lockButtons();
                bool sucess = false;

                mbstatuslabel.Text = "Setting checkin inteval...";
                switch (checkinbox.SelectedIndex)
                {
                    case 0:
                        sucess = mbcommand(WIOMCommand.CHECKIN_INTERVAL, "program checkin 60", 5);
                        break;
                    case 1:
                        sucess = mbcommand(WIOMCommand.CHECKIN_INTERVAL, "program checkin 120", 5);
                        break;
                    case 2:
                        sucess = mbcommand(WIOMCommand.CHECKIN_INTERVAL, "program checkin 270", 5);
                        break;
                    case 3:
                        sucess = mbcommand(WIOMCommand.CHECKIN_INTERVAL, "program checkin 600", 5);
                        break;
                    case 4:
                        sucess = mbcommand(WIOMCommand.CHECKIN_INTERVAL, "program checkin 900", 5);
                        break;
                    case 5:
                        sucess = mbcommand(WIOMCommand.CHECKIN_INTERVAL, "program checkin 1800", 5);
                        break;
                    case 6:
                        sucess = mbcommand(WIOMCommand.CHECKIN_INTERVAL, "program checkin 3600", 5);
                        break;
                    case 7:
                        sucess = mbcommand(WIOMCommand.CHECKIN_INTERVAL, "program checkin 5", 5);
                        break;
                    case 8:
                        sucess = mbcommand(WIOMCommand.CHECKIN_INTERVAL, "program checkin 15", 5);
                        break;
                    default:
                        // Typed text must parse as a UInt16 between 5 and 7200. "90" is sent as
                        // "program checkin 90", while "4", "9000" and "1m" clear the box and
                        // unlock the controls without sending anything.
                        UInt16 checkintime;
                        if (UInt16.TryParse(checkinbox.Text, out checkintime) &&
                            checkintime >= 5 && checkintime <= 7200)
                        {
                            sucess = mbcommand(WIOMCommand.CHECKIN_INTERVAL, "program checkin " + checkintime.ToString(), 5);
                        }
                        else
                        {
                            checkinbox.Text = "";
                            mbstatuslabel.Text = "Enter checkin interval in seconds (5sec - 3600sec)";
                            unlockButtons();
                            return false;
                        }
                        break;
                }

                // Any failed send, whether from a fixed index or a parsed value, is reported as a
                // timeout and resets curCommand.
                if (sucess)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting checkin interval";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                this.unlockButtons();
                return true;
            }
            return false;
        }

        private void setstatechange_Click(object sender, EventArgs e)
        {
            setStateChange();
        }

        /// <summary>
        /// Sends the state-change mode by appending the combo's displayed text to the command, so
        /// the item text itself is what the module receives.
        /// </summary>
        public bool setStateChange()
        {
            if (serialPort.IsOpen)
            {
                // With no selection, the first item is chosen, so the command never goes out with
                // empty text from an unselected combo.
                if (statechangebox.SelectedIndex < 0)
                {
                    statechangebox.SelectedIndex = 0;
                }

                this.lockButtons();

                mbstatuslabel.Text = "Setting state change checkin mode";
                if (mbcommand(WIOMCommand.STATECHANGE, "program statechange " + statechangebox.Text, 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting state change checkin mode";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                this.unlockButtons();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Routes the button click to setRadioRange.
        /// </summary>
        private void setradiorange_Click(object sender, EventArgs e)
        {
            setRadioRange();
        }

        #endregion
    }
}
