/*
 * Drives a serial command session with a flow totalizer device from this form. Each query or
 * setting goes out as a text command through SendCommand, which pumps the UI message loop until
 * curCommand is moved to NONE or ABORT, or the timeout passes. ConnectUpdate reads the whole
 * configuration in a fixed order. The set methods validate a control's value, send one or more
 * commands and often read the setting back. Every operation brackets its commands with lockButtons
 * and unlockButtons so that clicks processed during the wait cannot start a second command, and on
 * failure the caller resets curCommand to NONE itself. Closing the form and upgrading firmware
 * stop the serial reader around the port, and the legacy upgrade path restarts it.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmTotalizerV2 : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {

        /// <summary>
        /// sends a command via the serial port and returns true if the process is completed
        /// otherwise, returns false
        /// </summary>
        public bool SendCommand(SerialCommand cmd, string cmdstring, int timeout)
        {
            // Returns false at once when the port is closed, leaving curCommand untouched. The
            // timeout is in whole seconds and covers the whole round trip, because the deadline is
            // taken before the string is sent.
            if (serialPort.IsOpen)
            {
                DateTime end = DateTime.Now.AddSeconds(timeout);
                // Setting curCommand before the send makes the loop below wait on this command.
                // The wait ends only when other code moves it to NONE, meaning completed, or to
                // ABORT, meaning cancelled, as forcecheckin_Click does.
                curCommand = cmd;
                SendString(cmdstring);
                while ((curCommand != SerialCommand.NONE) && (curCommand != SerialCommand.ABORT))
                {
                    // DoEvents keeps the form responsive and lets queued UI events, such as a
                    // cancel click, run inside this loop. This re-entrancy is why callers lock the
                    // buttons first. The loop spins without sleeping.
                    Application.DoEvents();
                    if (DateTime.Now >= end)
                    {
                        break;
                    }
                }
                // The deadline test comes first, so a command that clears to NONE only after the
                // deadline still counts as a failure. After a timeout, curCommand still holds cmd,
                // which is why callers set it back to NONE.
                if (DateTime.Now >= end || curCommand == SerialCommand.ABORT)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Records the raw group number in configlist row 10 whatever its range, then shows it in
        /// the combo box. A value inside the item list is selected by index, an editable box shows
        /// it as typed text, and a drop-down list has its selection cleared. For example, group 9
        /// with 4 items in an editable box shows "9".
        /// </summary>
        private void set_radiogroupbox(int group)
        {
            configlist.Items[10].SubItems[1].Text = group.ToString();
            if (group >= 0 && group < radiogroupbox.Items.Count)
            {
                radiogroupbox.SelectedIndex = group;
            }
            else if (radiogroupbox.DropDownStyle == ComboBoxStyle.DropDown)
            {
                radiogroupbox.Text = group.ToString();
            }
            else
            {
                radiogroupbox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Converts the device's network number to a zero-based selection by subtracting 16 and
        /// wrapping modulo 8, the reverse of the +16 that setRadioNetworkandGroup sends. For
        /// example, 19 gives index 3 and 25 gives 1. The C# remainder keeps the sign, so a value
        /// below 16, such as 10, gives -6 and fails the range check. In that case the box and
        /// configlist row 9 are left unchanged.
        /// </summary>
        private void set_radionetworkbox(int net)
        {
            int val = 0;
            val = (net - 16) % 8;
            if (val >= 0 && val < radionetworkbox.Items.Count)
            {
                radionetworkbox.SelectedIndex = val;
                configlist.Items[9].SubItems[1].Text = val.ToString();
            }
        }

        /// <summary>
        /// Disables every control here that can start a command or change a setting, so nothing new
        /// starts while SendCommand pumps events. forcecheckin_Click re-enables its own button
        /// afterwards so it can act as a cancel.
        /// </summary>
        public void lockButtons()
        {
            closeButton.Enabled = false;
            btnConnectUpdate.Enabled = false;
            forcecheckin.Enabled = false;
            setcheckininterval.Enabled = false;
            modbusidbox.Enabled = setmodbusidBtn.Enabled = false;
            nodenamebox.Enabled = setnodename.Enabled = false;
            setradio.Enabled = radionetworkbox.Enabled = radiogroupbox.Enabled = false;
            cbVolumeUnits.Enabled = btnSetVolumeUnits.Enabled = false;
            cbKfactorUnits.Enabled = btnSetKfactorUnits.Enabled = false;
            cbTimebaseUnits.Enabled = btnSetTimebaseUnits.Enabled = false;
            kfactor.Enabled = btnSetKfactor.Enabled = false;
            tbLowFlowCutoff.Enabled = btnSetLowFlowCutoff.Enabled = false;
            contractHour.Enabled = setContrHr.Enabled = false;
            contractDayofMonth.Enabled = btnSetDayofMonth.Enabled = false;
            clockselect.Enabled = readClock.Enabled = setClock.Enabled = syncClockwithPC.Enabled = false;
            cryptoBox.Enabled = false;
            cryptoSet.Enabled = false;
            LCDAlwaysOnToolStripMenuItem.Enabled = false;
            zeroBtnOptionsToolStripMenuItem.Enabled = false;
            LogViaModbusToolStripMenuItem.Enabled = false;
            toolsToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Reverses lockButtons according to the current mode and the feature flags. In offline
        /// mode only the input controls become editable, and the buttons that send commands stay
        /// disabled. Online, the send buttons return, with the low flow cutoff, contract day and
        /// zero-total items enabled only when their support flags are set.
        /// </summary>
        public void unlockButtons()
        {
            if (!b_offline_mode)
            {
                closeButton.Enabled = true;
                btnConnectUpdate.Enabled = true;
                forcecheckin.Enabled = true;
                setcheckininterval.Enabled = true;
                setmodbusidBtn.Enabled = true;
                setnodename.Enabled = true;
                setradio.Enabled = true;
                btnSetVolumeUnits.Enabled = true;
                btnSetKfactorUnits.Enabled = true;
                btnSetTimebaseUnits.Enabled = true;
                btnSetKfactor.Enabled = true;
                btnSetLowFlowCutoff.Enabled = bLowFlowCutoffSupported;
                setContrHr.Enabled = true;
                btnSetDayofMonth.Enabled = this.bMonthlyTotalsSupported;
                clockselect.Enabled =
                    readClock.Enabled =
                    setClock.Enabled =
                    syncClockwithPC.Enabled = true;
                cryptoSet.Enabled = true;
                toolsToolStripMenuItem.Enabled = true;
                zeroResettableFlowTotalToolStripMenuItem.Enabled = bResettableTotalSupported;
                // The last-month and this-month zero items need monthly totals and are withheld
                // while batch mode is on.
                zeroLastMonthsFlowTotalToolStripMenuItem.Enabled = this.bMonthlyTotalsSupported && !this.bBatchMode;
                zeroThisMonthFlowTotalToolStripMenuItem.Enabled = this.bMonthlyTotalsSupported && !this.bBatchMode;
            }
            modbusidbox.Enabled = true;
            checkinbox.Enabled = true;
            nodenamebox.Enabled = true;
            radionetworkbox.Enabled = true;
            radiogroupbox.Enabled = true;
            cbVolumeUnits.Enabled = true;
            cbTimebaseUnits.Enabled = true;
            cbKfactorUnits.Enabled = true;
            kfactor.Enabled = true;
            // In offline mode these feature-gated inputs are editable whatever their support flags
            // say; online they follow the flags.
            tbLowFlowCutoff.Enabled = bLowFlowCutoffSupported || b_offline_mode;
            contractHour.Enabled = true;
            contractDayofMonth.Enabled = this.bMonthlyTotalsSupported || b_offline_mode;
            LCDAlwaysOnToolStripMenuItem.Enabled = this.bLCDAlwaysOnSupported || b_offline_mode;
            zeroBtnOptionsToolStripMenuItem.Enabled = this.bButtonZeroOptionsSupported || b_offline_mode;
            LogViaModbusToolStripMenuItem.Enabled = this.bLogRegistersSupported || b_offline_mode;
            cryptoBox.Enabled = true;
        }

        private void btnConnectUpdate_Click(object sender, EventArgs e)
        {
            // The returned success flag is ignored here, so the outcome shows only in statuslabel.
            ConnectUpdate();
        }

        /// <summary>
        /// Reads the device configuration with a fixed sequence of queries, each with a five-second
        /// timeout. Returns false if the port is closed or a required query fails, after restoring
        /// the buttons. Returns true once the sequence finishes, even when some optional reads were
        /// aborted.
        /// </summary>
        public bool ConnectUpdate()
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                // Every configlist value is reset to "Unknown" first, so rows that no query below
                // updates do not keep values from an earlier read.
                for (int i = 0; i < configlist.Items.Count; i++)
                {
                    configlist.Items[i].SubItems[1].Text = "Unknown";
                }
                // Sent with SendString directly, so no reply is awaited and curCommand is not
                // changed.
                SendString("");

                // Capability state is reset before the info query: seconds-based checkin is
                // assumed unsupported and encryption supported. setCheckin and the key read below
                // start from these defaults.
                checkin_seconds_supported = false;
                encryption_supported = cryptoOn.Enabled = true;
                tbLowFlowCutoff.Text = "";
                lblLowFlowCutoffUnits.Text = "";

                // get version numbers
                statuslabel.Text = "Getting version numbers...";
                // The info query runs first and is the only step that reports an abort separately
                // from a timeout. Its failure also turns encryption off and unchecks and disables
                // cryptoOn.
                if (!SendCommand(SerialCommand.INFO, "info", 5))
                {
                    if (curCommand == SerialCommand.ABORT)
                    {
                        statuslabel.Text = "Process was aborted";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out getting version numbers";
                    }
                    // curCommand is reset because SendCommand leaves it holding INFO after a
                    // timeout, or ABORT after a cancel.
                    curCommand = SerialCommand.NONE;
                    encryption_supported = cryptoOn.Checked = cryptoOn.Enabled = false;
                    unlockButtons();
                    return false;
                }
                // get device ID firmware
                statuslabel.Text = "Getting node ID...";
                // From here each required step follows the same pattern. On failure it reports a
                // timeout, even after an abort, resets curCommand to NONE, unlocks the buttons and
                // returns false, abandoning the rest of the sequence.
                if (SendCommand(SerialCommand.LIST, "program list", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out getting node ID";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                // get device name
                statuslabel.Text = "Getting node name...";
                if (SendCommand(SerialCommand.DEVNAME, "program devname", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out getting node name";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                // get checkin interval
                statuslabel.Text = "Getting checkin interval...";
                if (SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out getting checkin interval";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // get kfactor
                statuslabel.Text = "Getting K factor";
                if (SendCommand(SerialCommand.PROGRAM_KFACTOR, "program kfactor", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out getting K factor";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // The radio connection check has no support flag and runs for every device.
                statuslabel.Text = "Checking Radio Connection...";
                if (SendCommand(SerialCommand.RADIO, "radio", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out checking radio connection";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                // The calibration read runs only when the unlock setting in the application
                // settings is on. Its failure ends the sequence like any other required step.
                if (Properties.Settings.Default.unlockedFenleTec)
                {
                    if (SendCommand(SerialCommand.RADIO_CAL, "radio cal", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out checking radio calibration";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                // The key is read only if encryption_supported is still set at this point; the
                // info-failure path above is the one place in this method that clears it.
                if (encryption_supported)
                {
                    statuslabel.Text = "Getting encryption key...";
                    if (SendCommand(SerialCommand.RADIO_KEY, "radio key", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out getting encryption key";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                statuslabel.Text = "Getting radio settings...";
                if (SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out getting radio settings";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // get clock from controller
                statuslabel.Text = "Reading controller clock...";
                // From the clock read onward the test is an else-if on ABORT. An aborted step is
                // passed over and the sequence continues with the next query, while a timeout
                // still ends it. The next SendCommand overwrites the ABORT value.
                if (SendCommand(SerialCommand.CLOCK, "clock", 5))
                {
                    statuslabel.Text = "Success";
                }
                else if (curCommand != SerialCommand.ABORT)
                {
                    statuslabel.Text = "Timed out reading controller clock";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // get volume units from controller
                statuslabel.Text = "Reading volume units...";
                // The same FTV2_UNITS command value is used for volume, kfactor and timebase; only
                // the argument in the command string tells the three reads apart.
                if (SendCommand(SerialCommand.FTV2_UNITS, "FTV2 units volume", 5))
                {
                    statuslabel.Text = "Success";
                }
                else if (curCommand != SerialCommand.ABORT)
                {
                    statuslabel.Text = "Timed out reading volume units";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // get kfactor units from controller
                statuslabel.Text = "Reading kfactor units...";
                if (SendCommand(SerialCommand.FTV2_UNITS, "FTV2 units kfactor", 5))
                {
                    statuslabel.Text = "Success";
                }
                else if (curCommand != SerialCommand.ABORT)
                {
                    statuslabel.Text = "Timed out reading kfactor units";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // get timebase units from controller
                statuslabel.Text = "Reading timebase units...";
                if (SendCommand(SerialCommand.FTV2_UNITS, "FTV2 units timebase", 5))
                {
                    statuslabel.Text = "Success";
                }
                else if (curCommand != SerialCommand.ABORT)
                {
                    statuslabel.Text = "Timed out reading timebase units";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // get contract period from controller
                statuslabel.Text = "Reading contract period...";
                if (SendCommand(SerialCommand.FTV2_CONTRACT_PERIOD, "FTV2 contractPeriod ", 5))
                {
                    statuslabel.Text = "Success";
                }
                else if (curCommand != SerialCommand.ABORT)
                {
                    statuslabel.Text = "Timed out reading contract period";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // The three button-zero reads are gated on bButtonZeroOptionsSupported. Unlike the
                // reads around them, they end the sequence on an abort as well as on a timeout.
                if (bButtonZeroOptionsSupported)
                {
                    // get batch mode
                    statuslabel.Text = "Getting Batch Mode";
                    if (SendCommand(SerialCommand.FTV2_BATCHMODE, "FTV2 BATCHMODE", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out getting batch mode";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    // get grand total zero enable
                    statuslabel.Text = "Getting Grand Total Zero Enable";
                    if (SendCommand(SerialCommand.FTV2_GRANDTOTAL_ZERO_ENABLE, "FTV2 GRANDTOTAL_ZERO_ENABLE", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out getting Grand Total Zero Enable";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    // get batch zero enable
                    statuslabel.Text = "Getting Batch Zero Enable";
                    if (SendCommand(SerialCommand.FTV2_BATCH_ZERO_ENABLE, "FTV2 BATCH_ZERO_ENABLE", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out getting Batch Zero Enable";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                // Each block below is skipped entirely when its support flag is clear, so the
                // length of the sequence depends on which flags are set.
                if (bMonthlyTotalsSupported)
                {
                    // get contract day of month from controller
                    statuslabel.Text = "Reading contract day of month...";
                    if (SendCommand(SerialCommand.MODQ_CONTRACT_DAY_OF_MONTH, "FTV2 contractDayofMonth", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else if (curCommand != SerialCommand.ABORT)
                    {
                        statuslabel.Text = "Timed out reading contract day of month";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                if (bLCDAlwaysOnSupported)
                {
                    // get LCD_ALWAYS_ON from controller
                    statuslabel.Text = "Reading LCD status...";
                    if (SendCommand(SerialCommand.FTV2_LCD_ALWAYS_ON, "FTV2 LCD_ALWAYS_ON", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else if (curCommand != SerialCommand.ABORT)
                    {
                        statuslabel.Text = "Timed out reading LCD status";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                if (bLogRegistersSupported)
                {
                    // get LOG_MODBUS_REGISTERS from controller
                    statuslabel.Text = "Reading Log Modbus Registers status...";
                    if (SendCommand(SerialCommand.FTV2_LOG_REGISTERS, "ftv2 log registers", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else if (curCommand != SerialCommand.ABORT)
                    {
                        statuslabel.Text = "Timed out reading Log Modbus Registers status";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                // Mode and period are read as a pair under one flag, and either one timing out
                // ends the sequence.
                if(bResettableModesSupported)
                {
                    // get RESETTABLE_MODE from controller
                    statuslabel.Text = "Reading Resettable Total mode...";
                    if (SendCommand(SerialCommand.FTV2_RESETTABLE_MODE, "ftv2 resettable_mode", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else if (curCommand != SerialCommand.ABORT)
                    {
                        statuslabel.Text = "Timed out reading Resettable Total mode";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    // get RESETTABLE_PERIOD from controller
                    statuslabel.Text = "Reading Resettable Total period...";
                    if (SendCommand(SerialCommand.FTV2_RESETTABLE_PERIOD, "ftv2 resettable_period", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else if (curCommand != SerialCommand.ABORT)
                    {
                        statuslabel.Text = "Timed out reading Resettable Total period";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                if (bDisplayConfigSupported)
                {
                    // get displaycfg from controller
                    statuslabel.Text = "Getting Display Configuration";
                    if (SendCommand(SerialCommand.FTV2_DISPLAY_CONFIG, "FTV2 DISPLAYCONFIG", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else if (curCommand != SerialCommand.ABORT)
                    {
                        statuslabel.Text = "Timed out getting Display Configuration";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                if (bLowFlowCutoffSupported)
                {
                    // get low flow cutoff from controller
                    statuslabel.Text = "Getting Low Flow Cutoff";
                    if (SendCommand(SerialCommand.FTV2_LOW_FLOW_CUTOFF, "FTV2 LOW_FLOW_CUTOFF", 5))
                    {
                        // updateLowFlowCutoffUnits runs only after a successful cutoff read. The
                        // cutoff box and its units label were blanked at the start, so when the
                        // flag is clear they stay empty.
                        updateLowFlowCutoffUnits();
                        statuslabel.Text = "Success";
                    }
                    else if (curCommand != SerialCommand.ABORT)
                    {
                        statuslabel.Text = "Timed out getting Low Flow Cutoff";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                unlockButtons();
                // The buttons are unlocked before this check, so the method still returns true
                // after the warning. When configlist row 1 reads "Invalid", the user is told that
                // the DIP switch sets a Modbus ID outside 1 to 240.
                if (configlist.Items[1].SubItems[1].Text == "Invalid")
                {
                    MessageBox.Show("The DIP switch is set to an Invalid Modbus ID. Please set it to a valid Modbus ID" +
                        " and reboot the device.\n\n" +
                        "Valid Modbus IDs are 1 to 240.", "Invalid Modbus ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Acts as a start/cancel toggle. When idle, it starts a report and leaves only this button
        /// enabled, relabelled as a cancel. A second click arrives while SendCommand is pumping
        /// events, finds curCommand busy and sets ABORT, which ends that wait.
        /// </summary>
        private void forcecheckin_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                if (curCommand == SerialCommand.NONE)
                {
                    lockButtons();
                    forcecheckin.Text = "Cancel report";
                    forcecheckin.Enabled = true;
                    statuslabel.Text = "Running report...";
                    // The timeout is sensorOnTime plus five seconds, truncated to whole seconds by
                    // the cast; for example, a sensorOnTime of 12.5 gives 17.
                    if (SendCommand(SerialCommand.CHECKIN, "checkin", (int)(sensorOnTime + 5)))
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        // The failure path restores the button text and checks curCommand to tell
                        // an abort from a timeout before resetting it to NONE.
                        forcecheckin.Text = "Update Reported Sensor Values";
                        if (curCommand == SerialCommand.ABORT)
                        {
                            statuslabel.Text = "Process was aborted";
                        }
                        else
                        {
                            statuslabel.Text = "Timed out running report";
                        }
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return;
                    }

                    unlockButtons();
                }
                else
                {
                    // Any non-NONE curCommand is aborted here, not only a running report.
                    curCommand = SerialCommand.ABORT;
                    statuslabel.Text = "Cancelled running report";
                    forcecheckin.Text = "Update Reported Sensor Values";
                }
            }
        }

        private void setmodbusidBtn_Click(object sender, EventArgs e)
        {
            setModbusID();
        }

        /// <summary>
        /// Validates the box text as an integer from 1 to 240 before locking, so a rejected value
        /// leaves the controls enabled. For example, "0" or "abc" is refused with a status message
        /// and no command is sent.
        /// </summary>
        public bool setModbusID()
        {
            if (serialPort.IsOpen)
            {
                int newid = 0;
                if (!int.TryParse(modbusidbox.Text, out newid))
                {
                    statuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                    return false;
                }
                if (newid < 1 || newid > 240)
                {
                    statuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                    return false;
                }

                lockButtons();
                statuslabel.Text = "Setting Modbus ID...";
                if (SendCommand(SerialCommand.ID, "program id " + newid.ToString(), 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting Modbus ID";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                statuslabel.Text = "Getting Modbus ID...";
                // After setting, the ID is read back with program list and the box text is
                // compared with the requested value. A mismatch is reported as the DIP switch
                // deciding the ID. The method still returns true in that case, because both
                // exchanges completed.
                if (SendCommand(SerialCommand.LIST, "program list", 5))
                {
                    if (modbusidbox.Text != newid.ToString())
                    {
                        MessageBox.Show("Modbus ID is set by the DIP switch on the device.", "Modbus ID Warning",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        statuslabel.Text = "Failed setting Modbus ID";
                    }
                    else
                    {
                        statuslabel.Text = "Success";
                    }
                }
                else
                {
                    statuslabel.Text = "Timed out getting Modbus ID";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        private void setnodename_Click(object sender, EventArgs e)
        {
            setNodeName();
        }

        /// <summary>
        /// Blank or whitespace-only text clears the name. Otherwise the trimmed name must be 1 to
        /// 10 characters with no inner spaces. For example, " pump7 " is sent as "pump7", while
        /// "pump 7" and an 11-character name are rejected without locking the controls.
        /// </summary>
        public bool setNodeName()
        {
            string name = "";
            if (serialPort.IsOpen)
            {
                if (nodenamebox.Text.Trim() == "")
                {
                    lockButtons();
                    statuslabel.Text = "Clearing node name...";
                    // The spaces after devname leave the argument blank, which this branch uses to
                    // clear the name on the device.
                    if (SendCommand(SerialCommand.DEVNAME, "program devname  ", 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out clearing node name";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    name = nodenamebox.Text.Trim();
                    if (name.Contains(" ") || name.Length > 10)
                    {
                        statuslabel.Text = "Invalid Node Name. Name must be 1 - 10 characters and cannot include spaces.";
                        return false;
                    }
                }

                lockButtons();
                statuslabel.Text = "Setting node name...";
                if (SendCommand(SerialCommand.DEVNAME, "program devname " + name, 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting node name";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                unlockButtons();
                return true;
            }
            return false;
        }

        private void setradio_Click(object sender, EventArgs e)
        {
            setRadioNetworkandGroup();
        }

        /// <summary>
        /// Takes the network from the selected index (0 to 7) and the group from the box text (0 to
        /// 8189), sends both, then rereads radio show. The network goes out offset by 16; for
        /// example, index 3 becomes "radio network 19", which set_radionetworkbox reverses.
        /// </summary>
        public bool setRadioNetworkandGroup()
        {
            int newNet = 0;
            int newGrp = 0;

            if (serialPort.IsOpen)
            {
                newNet = radionetworkbox.SelectedIndex;
                // SelectedIndex is -1 when nothing is picked, which fails this check.
                if (newNet < 0 || newNet > 7)
                {
                    statuslabel.Text = "Invalid radio network: Networks are numbered 0 to 7";
                    return false;

                }

                // The group comes from the box text, so it may be typed rather than chosen from
                // the list; the integer parse rejects blanks and non-digits.
                if (!int.TryParse(radiogroupbox.Text, out newGrp))
                {
                    statuslabel.Text = "Invalid radio group: Groups are numbered 0 to 8189";
                    return false;
                }
                if (newGrp < 0 || newGrp > 8189)
                {
                    statuslabel.Text = "Invalid radio group: Groups are numbered 0 to 8189";
                    return false;
                }

                lockButtons();
                statuslabel.Text = "Setting radio network...";
                // Each write allows ten seconds, double the read timeout. If the group step fails,
                // the network command has already been sent and nothing here reverts it.
                if (SendCommand(SerialCommand.RADIO_NETWORK, "radio network " + (newNet + 16).ToString(), 10))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting radio network";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                statuslabel.Text = "Setting radio group...";
                if (SendCommand(SerialCommand.RADIO_GROUP, "radio group " + newGrp.ToString(), 10))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting radio group";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                statuslabel.Text = "Getting radio settings...";
                // Rereading radio show after the writes gives the device's own reply rather than
                // relying on the requested values.
                if (SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out getting radio settings";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                unlockButtons();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps a checkin interval to the combo box and configlist row 12. In minutes mode only 1,
        /// 2, 5, 10, 30 and 60 match, as indices 0 to 5, and any other value, including 3, leaves
        /// both unchanged. In seconds mode the same entries match their second counts (60 to 3600).
        /// 5 and 15 seconds use indices 6 and 7, and 65535 means disabled at index 8. Anything
        /// else, such as 90, is shown as the text "90 seconds".
        /// </summary>
        private void set_checkinbox(decimal checkin, bool minutes)
        {
            if (minutes)
            {
                // The cast truncates, so a fractional interval such as 2.7 is treated as 2.
                switch ((int)checkin)
                {
                    case 1:
                        checkinbox.SelectedIndex = 0;
                        configlist.Items[12].SubItems[1].Text = "1 minute";
                        break;
                    case 2:
                        checkinbox.SelectedIndex = 1;
                        configlist.Items[12].SubItems[1].Text = "2 minutes";
                        break;
                    case 3:
                        break;
                    case 5:
                        checkinbox.SelectedIndex = 2;
                        configlist.Items[12].SubItems[1].Text = "5 minutes";
                        break;
                    case 10:
                        checkinbox.SelectedIndex = 3;
                        configlist.Items[12].SubItems[1].Text = "10 minutes";
                        break;
                    case 30:
                        checkinbox.SelectedIndex = 4;
                        configlist.Items[12].SubItems[1].Text = "30 minutes";
                        break;
                    case 60:
                        checkinbox.SelectedIndex = 5;
                        configlist.Items[12].SubItems[1].Text = "60 minutes";
                        break;
                }
            }
            else
            {
                switch ((int)checkin)
                {
                    case 5:
                        checkinbox.SelectedIndex = 6;
                        configlist.Items[12].SubItems[1].Text = "5 seconds";
                        break;
                    case 15:
                        checkinbox.SelectedIndex = 7;
                        configlist.Items[12].SubItems[1].Text = "15 seconds";
                        break;
                    case 60:
                        checkinbox.SelectedIndex = 0;
                        configlist.Items[12].SubItems[1].Text = "1 minute";
                        break;
                    case 120:
                        checkinbox.SelectedIndex = 1;
                        configlist.Items[12].SubItems[1].Text = "2 minutes";
                        break;
                    case 300:
                        checkinbox.SelectedIndex = 2;
                        configlist.Items[12].SubItems[1].Text = "5 minutes";
                        break;
                    case 600:
                        checkinbox.SelectedIndex = 3;
                        configlist.Items[12].SubItems[1].Text = "10 minutes";
                        break;
                    case 1800:
                        checkinbox.SelectedIndex = 4;
                        configlist.Items[12].SubItems[1].Text = "30 minutes";
                        break;
                    case 3600:
                        checkinbox.SelectedIndex = 5;
                        configlist.Items[12].SubItems[1].Text = "60 minutes";
                        break;
                    case 65535:
                        checkinbox.SelectedIndex = 8;
                        configlist.Items[12].SubItems[1].Text = "Disabled";
                        break;
                    default:
                        checkinbox.Text = checkin.ToString() + " seconds";
                        configlist.Items[12].SubItems[1].Text = checkin.ToString() + " seconds";
                        break;
                }
            }
        }


        private void setcheckin_Click(object sender, EventArgs e)
        {
            setCheckin();
        }

        /// <summary>
        /// Turns the combo box choice into a program checkin command, in seconds when
        /// checkin_seconds_supported is set and in minutes otherwise. The same index 0 therefore
        /// sends 60 or 1 depending on the mode. These index-to-value tables must stay in step with
        /// set_checkinbox.
        /// </summary>
        public bool setCheckin()
        {
            if (serialPort.IsOpen)
            {
                // Empty text is refused before locking. This includes a box cleared after a
                // rejected typed entry below.
                if (checkinbox.Text == "")
                {
                    statuslabel.Text = "No checkin interval selected";
                    return false;
                }
                lockButtons();
                bool success = false;
                statuslabel.Text = "Setting checkin inteval...";
                if (checkin_seconds_supported)
                {
                    switch (checkinbox.SelectedIndex)
                    {
                        case 0:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 60", 5);
                            break;
                        case 1:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 120", 5);
                            break;
                        case 2:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 300", 5);
                            break;
                        case 3:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 600", 5);
                            break;
                        case 4:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 1800", 5);
                            break;
                        case 5:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 3600", 5);
                            break;
                        case 6:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 5", 5);
                            break;
                        case 7:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 15", 5);
                            break;
                        case 8:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 65535", 5);
                            break;
                        // A value that is typed rather than picked has no matching index and lands
                        // here. It must parse as an unsigned 16-bit number from 5 to 7200; for
                        // example, "90" sends program checkin 90. A rejected entry clears the box,
                        // so the next attempt fails the empty check above.
                        default:
                            ushort tempVal = 0;
                            if (ushort.TryParse(checkinbox.Text, out tempVal) && tempVal >= 5 && tempVal <= 7200)
                            {
                                success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin " + tempVal.ToString(),
                                    5);
                            }
                            else
                            {
                                checkinbox.Text = "";
                                statuslabel.Text = "Enter checkin interval in seconds (5sec - 3600sec)";
                                unlockButtons();
                                return false;
                            }
                            break;
                    }
                }
                else
                {
                    // In minutes mode only indices 0 to 5 send anything. Any other index leaves
                    // success false and is reported through the timeout branch below.
                    switch (checkinbox.SelectedIndex)
                    {
                        case 0:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 1", 5);
                            break;
                        case 1:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 2", 5);
                            break;
                        case 2:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 5", 5);
                            break;
                        case 3:
                            checkinbox.SelectedIndex = 3;
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 10", 5);
                            break;
                        case 4:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 30", 5);
                            break;
                        case 5:
                            success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 60", 5);
                            break;
                    }
                }
                if (success)
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting checkin interval";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;

        }

        /// <summary>
        /// Switches the device into program mode or back to run mode, returning false when the port
        /// is closed or the command fails. It does not lock the buttons itself, yet on failure it
        /// resets curCommand and unlocks them, which matches a caller that has already locked them.
        /// </summary>
        private bool changeProgramMode(bool on)
        {
            bool success = false;
            if (serialPort.IsOpen)
            {
                if (on)
                {
                    statuslabel.Text = "Setting program Mode...";
                    success = SendCommand(SerialCommand.PROGRAM_MODE, "program mode on", 5);
                    if (success)
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out setting program mode";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                    }
                }
                else
                {
                    statuslabel.Text = "Setting run Mode...";
                    success = SendCommand(SerialCommand.PROGRAM_MODE, "program mode off", 5);
                    if (success)
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out setting run mode";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                    }
                }
            }
            return success;
        }

        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // debug is shown and focused on each click; this handler never creates it.
            debug.Show();
            debug.Focus();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Launches the Windows Device Manager snap-in through the shell.
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        private void firmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The address comes from ToolkitLocale and opens with the system's default handler.
            System.Diagnostics.Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ToolkitLocale.Website);
        }

        private void frmA2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Clears serialReaderEnabled before the port closes, and DoEvents lets pending UI
            // messages run before the close. Each child window is closed and disposed through
            // null-conditional calls, so windows that were never created are skipped.
            SENTINELlog?.Close();
            serialReaderEnabled = false;
            if (serialPort.IsOpen)
            {
                Application.DoEvents();
                serialPort.Close();
            }
            debug?.Close();
            debug?.Dispose();
            dailyVolume?.Close();
            dailyVolume?.Dispose();
            zeroBtnOptions?.Close();
            zeroBtnOptions?.Dispose();
            rebootWarning?.Close();
            rebootWarning?.Dispose();
            radioStatsConfig?.Close();
            radioStatsConfig?.Dispose();
            displayConfig?.Close();
            displayConfig?.Dispose();
        }

        private void upgradeMainboardFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // There are two upgrade paths. With sffs support and bootloader 2 or later, the file
            // manager uploads the image and the configuration is reread. Otherwise the legacy
            // loader takes the serial port directly.
            if (sffs_supported && bootloader_version >= 2)
            {
                nfm.SetUploadFile("FlowTotalizerV2", frmNodeFileManager.TYPE_MAINBOARD, false);
                // The upload runs as a modal dialog, so ConnectUpdate rereads the configuration
                // only after it closes.
                nfm.ShowDialog();
                ConnectUpdate();
            }
            else
            {
                if (serialPort.IsOpen)
                {
                    // Builds a comparable version from the application version plus the
                    // engineering revision divided by 10000. For example, version 1.16 with
                    // revision 0 gives 1.16, and revision 3 gives 1.1603.
                    decimal key = curAPversion;
                    if (curEngrRevison != (decimal)0.0)
                    {
                        key = key + (curEngrRevison / (decimal)10000);
                    }
                    float kfactorValue;
                    float cutoffValue;
                    // The k-factor is re-sent through setKFactor before the upload only when the
                    // combined version equals 1.16 and both the k-factor and cutoff boxes hold
                    // positive numbers.
                    if (key == 1.16M && float.TryParse(kfactor.Text, out kfactorValue) && kfactorValue > 0 &&
                        float.TryParse(tbLowFlowCutoff.Text, out cutoffValue) && cutoffValue > 0)
                    {
                        setKFactor();
                    }
                    // Clearing serialReaderEnabled hands the port to the loader dialog. Once the
                    // dialog closes, the flag is set again, a fresh background thread runs
                    // SerialReader without keeping the process alive, and ConnectUpdate rereads
                    // the device.
                    serialReaderEnabled = false;
                    frmNodeLoad loader = new frmNodeLoad(serialPort, "FlowTotalizerV2", frmMain.FirmwareDir);
                    loader.ShowDialog();
                    serialReaderEnabled = true;
                    reader = new Thread(SerialReader);
                    reader.IsBackground = true;
                    reader.Start();
                    ConnectUpdate();
                }
                else
                {
                    statuslabel.Text = "Open a COM port before Upgrading Firmware";
                }
            }
        }

    }
}
