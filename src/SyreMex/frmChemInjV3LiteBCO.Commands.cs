/*
 * Drives the controller's command exchange from the form: it sends text commands and waits for
 * replies, locks and unlocks the controls around each exchange, and runs the refresh, check-in,
 * clock, pump, valve and manual-calibration workflows. Local work goes through SendCommand, which
 * sends over the serial port and then pumps the message loop until curCommand goes back to NONE,
 * goes to ABORT or the timeout passes. Replies are not parsed here; the flags and fields checked
 * after each SendCommand are expected to change while that loop pumps messages. When bRemoteConfig
 * is set, most actions call the RC_ methods instead, and closing the form only hides it. Long
 * operations run inside a frmBusyWait dialog whose visibility makes SendCommand retry after
 * timeouts.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Media;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmChemInjV3LiteBCO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Sends one command and reports whether it completed; timeout is in seconds, and 0 means
        /// send without waiting. When the busy-wait dialog is showing, it retries until the command
        /// succeeds, the user cancels or an abort is seen; otherwise it makes a single attempt.
        /// </summary>
        public bool SendCommand(SerialCommand cmd, string cmdstring, int timeout)
        {
            bool ret = true;
            // A visible busyWait dialog means a long operation such as RefreshInfo is running, so
            // a timeout is handed to the dialog instead of failing at once.
            if ((busyWait != null) && busyWait.Visible)
            {
                // Each retry sends cmdstring again and restarts the timeout, so the device may
                // receive the same command several times.
                while (!SendCommand1(cmd, cmdstring, timeout))
                {
                    if (curCommand != SerialCommand.ABORT)
                    {
                        // The dialog decides what to do about the timeout; the loop only gives up
                        // if the dialog was cancelled or is being torn down, and otherwise tries
                        // again.
                        busyWait.HandleTimeout();
                        if (busyWait.WasCancelled || busyWait.Disposing || busyWait.IsDisposed)
                        {
                            curCommand = SerialCommand.NONE;
                            return false;
                        }
                    }
                    else
                    {
                        // On abort, curCommand is left as ABORT so that callers such as
                        // RefreshInfo can tell an abort from a timeout.
                        return false;
                    }
                }
            }
            else
            {
                ret = SendCommand1(cmd, cmdstring, timeout);
                if (!ret)
                {
                    // Without the dialog, any failure, including an abort, resets curCommand to
                    // NONE so the next command starts clean.
                    curCommand = SerialCommand.NONE;
                }
            }
            // The status text is cleared only on paths that reach this point; the early returns
            // above keep whatever message was showing.
            statuslabel.Text = "";
            return ret;
        }

        /// <summary>
        /// Makes one send-and-wait attempt. It returns false straight away if the port is closed,
        /// without touching curCommand. Otherwise it records the command and the deadline in shared
        /// fields before sending, so reply handling that runs during the wait can see which command
        /// is pending.
        /// </summary>
        public bool SendCommand1(SerialCommand cmd, string cmdstring, int timeout)
        {
            if (serialPort.IsOpen)
            {
                // Example: timeout 5 sets the deadline five seconds from now; the wait below ends
                // no later than that.
                cmdEnd = DateTime.Now.AddSeconds(timeout);
                curCommand = cmd;
                // A null or empty cmdstring sends nothing but still arms curCommand and the
                // deadline. This lets a caller wait for output the device produces by itself.
                if (!String.IsNullOrEmpty(cmdstring))
                {
                    SendString(cmdstring);
                }
                // Zero timeout is fire-and-forget: the method returns true with curCommand still
                // set to cmd.
                if (timeout == 0)
                {
                    return true;
                }

                // Only code that runs during DoEvents (UI events and reply handling) can change
                // curCommand here. That includes a Stop Calibration click, which sets it to ABORT.
                while ((curCommand != SerialCommand.NONE) && (curCommand != SerialCommand.ABORT) && (DateTime.Now < cmdEnd))
                {
                    Application.DoEvents();
                }

                // The deadline is checked first, so a reply that lands after the deadline still
                // counts as a failure; an ABORT also fails even if the command had finished.
                if ((DateTime.Now >= cmdEnd) || (curCommand == SerialCommand.ABORT))
                {
                    return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Disables every action button and settings group, so the user cannot start a second
        /// command while one is waiting. It is paired with unlockButtons at the end of each
        /// operation.
        /// </summary>
        public void lockButtons()
        {
            btnRefreshInfo.Enabled = false;
            btnForceCheckin.Enabled = false;
            btnApplyAllSettings.Enabled = false;
            btnUpdateRegisters.Enabled = false;
            gbRadioSettings.Enabled = false;
            gbDeviceSettings.Enabled = false;
            gbMode.Enabled = false;
            gbBAV.Enabled = false;
            gbBATT.Enabled = false;
            gbBATV.Enabled = false;
            gbBOD.Enabled = false;
            gbCalibration.Enabled = false;
            gbManual.Enabled = false;
            gbClock.Enabled = false;
            gbErrors.Enabled = false;
            gbReportedRegisters.Enabled = false;
            btnTriggerBOD.Enabled = false;
            btnCancelBatch.Enabled = false;
            btnResetBatch.Enabled = false;
            btnManualBatch.Enabled = false;
        }
        /// <summary>
        /// Re-enables the controls in one of three ways: for remote configuration, for the state
        /// where btnOffline is enabled and reads "Online", and for the state where btnOffline is
        /// disabled. If btnOffline is enabled with any other text, nothing is re-enabled.
        /// </summary>
        public void unlockButtons()
        {
            // In remote mode, radio settings stay disabled and btnUpdateRegisters is not turned
            // back on.
            if (bRemoteConfig)
            {
                btnRefreshInfo.Enabled = true;
                btnForceCheckin.Enabled = true;
                // Apply is re-enabled only while its back colour is yellow;
                // ApplyAllSettings_BusyWait uses the same colour test to decide whether there is
                // anything to send.
                btnApplyAllSettings.Enabled = Color.Yellow == btnApplyAllSettings.BackColor ? true : false;
                gbRadioSettings.Enabled = false;
                gbDeviceSettings.Enabled = true;
                gbMode.Enabled = true;
                gbBAV.Enabled = true;
                // The batch auto-track and batch-on-demand groups follow capability flags instead
                // of being enabled unconditionally.
                gbBATT.Enabled = bBatchAutoTrackTimedSupported;
                gbBATV.Enabled = bBatchAutoTrackVolumeSupported;
                gbBOD.Enabled = bBatchOnDemandSupported;
                gbCalibration.Enabled = true;
                gbManual.Enabled = true;
                gbClock.Enabled = true;
                gbErrors.Enabled = true;
                gbReportedRegisters.Enabled = true;
                enablePumpControls();
                enableValveControls();
                enableCalibrationControls();
                btnTriggerBOD.Enabled = true;
                btnCancelBatch.Enabled = true;
                btnResetBatch.Enabled = true;
                btnManualBatch.Enabled = true;
            }
            else
            {
                // In this state only the settings groups come back; the action buttons,
                // calibration, clock and manual groups stay locked.
                if (btnOffline.Enabled && btnOffline.Text == "Online")
                {
                    gbRadioSettings.Enabled = false;
                    gbDeviceSettings.Enabled = true;
                    gbMode.Enabled = true;
                    gbBAV.Enabled = true;
                    gbBATT.Enabled = bBatchAutoTrackTimedSupported;
                    gbBATV.Enabled = bBatchAutoTrackVolumeSupported;
                    gbBOD.Enabled = bBatchOnDemandSupported;
                }
                else if (!btnOffline.Enabled)
                {
                    // While a calibration is active (cic_data.calActive), refresh, check-in, apply
                    // and register update stay disabled, so they cannot send commands in the
                    // middle of the calibration exchange.
                    btnRefreshInfo.Enabled = !cic_data.calActive;
                    btnForceCheckin.Enabled = !cic_data.calActive;
                    btnApplyAllSettings.Enabled = Color.Yellow == btnApplyAllSettings.BackColor ? !cic_data.calActive : false;
                    btnUpdateRegisters.Enabled = !cic_data.calActive;
                    // Radio settings are only editable when a radio was detected.
                    gbRadioSettings.Enabled = radio_detected;
                    gbDeviceSettings.Enabled = true;
                    gbMode.Enabled = true;
                    gbBAV.Enabled = true;
                    gbBATT.Enabled = bBatchAutoTrackTimedSupported;
                    gbBATV.Enabled = bBatchAutoTrackVolumeSupported;
                    gbBOD.Enabled = bBatchOnDemandSupported;
                    gbCalibration.Enabled = true;
                    gbManual.Enabled = true;
                    gbClock.Enabled = true;
                    gbErrors.Enabled = true;
                    gbReportedRegisters.Enabled = true;
                    enablePumpControls();
                    enableValveControls();
                    enableCalibrationControls();
                    btnTriggerBOD.Enabled = true;
                    btnCancelBatch.Enabled = true;
                    btnResetBatch.Enabled = true;
                    btnManualBatch.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Re-reads the device configuration in a fixed order: wake, info, Modbus id, node name,
        /// check-in interval, clock, controller settings, then radio and encryption if a radio
        /// exists. It stops at the first failure and returns false, leaving cic_data.isSynced
        /// false. Each GET must succeed before its FILL copies the values into the form.
        /// </summary>
        private bool RefreshInfo()
        {
            // isSynced is set true only at the very end, so any early return leaves the data
            // marked as out of sync.
            cic_data.isSynced = false;
            lockButtons();
            // Every config row's value column shows "Unknown" until the matching GET refills it,
            // so stale values cannot be mistaken for fresh ones.
            foreach (ListViewItem item in lvConfigList.Items)
                item.SubItems[1].Text = "Unknown";

            cbCryptoOn.Enabled = true;
            // An empty send followed by a half-second pause gives the device time to wake before
            // the first real command.
            SendString("");
            Application.DoEvents();
            System.Threading.Thread.Sleep(500);

            statuslabel.Text = "Getting version numbers...";
            // The info reply is waited for before anything else, because later steps read state it
            // sets, such as radio_detected.
            if (!SendCommand(SerialCommand.INFO, "info", 5))
            {
                // SendCommand leaves curCommand as ABORT only on the busy-wait abort path, which
                // lets the status say "aborted" instead of leaving a plain failure.
                if (curCommand == SerialCommand.ABORT)
                {
                    statuslabel.Text = "Process was aborted";
                }
                // When info fails, the crypto checkbox is cleared and disabled; it was enabled
                // above only for the length of this attempt.
                cbCryptoOn.Checked = false;
                cbCryptoOn.Enabled = false;
                unlockButtons();
                return false;
            }

            tbCryptoKey.Enabled = true;
            cryptoDesc.Enabled = true;

            // Each GET_ call does its own exchange and the matching FILL_ updates the controls.
            // The pattern repeats for every setting below, and every failure unlocks the buttons
            // before returning.
            if (!GET_modbusId())
            {
                unlockButtons();
                return false;
            }
            FILL_modbusId();

            if (!GET_nodeName())
            {
                unlockButtons();
                return false;
            }
            FILL_nodename();

            if (!GET_checkinInterval())
            {
                unlockButtons();
                return false;
            }
            FILL_checkinbox();

            if (!GET_clock())
            {
                unlockButtons();
                return false;
            }
            FILL_clock();

            if (!GET_settingsController(false))
            {
                unlockButtons();
                return false;
            }
            FILL_settingsController();

            // Radio, encryption and the radio link check only run when the info exchange reported
            // a radio.
            if (radio_detected)
            {
                if (!GET_settingsRadio())
                {
                    unlockButtons();
                    return false;
                }
                FILL_radioSettings();
                if (!GET_settingsEncryption())
                {
                    unlockButtons();
                    return false;
                }
                FILL_encryptionSettings();
                statuslabel.Text = "Checking Radio Connection...";
                if (!SendCommand(SerialCommand.RADIO, "radio", 5))
                {
                    statuslabel.Text = "Timed out checking radio connection";
                    unlockButtons();
                    return false;
                }
                else
                {
                    statuslabel.Text = "Success";
                }

                // The extra "radio cal" query is sent only when the unlockedFenleTec application
                // setting is true.
                if (SyreMex.Properties.Settings.Default.unlockedFenleTec == true)
                {
                    if (!SendCommand(SerialCommand.RADIO_CAL, "radio cal", 5))
                    {
                        statuslabel.Text = "Timed out checking radio calibration";
                        unlockButtons();
                        return false;
                    }
                    else
                    {
                        statuslabel.Text = "Success";
                    }
                }
            }
            else
            {
                // Without a radio, the fourth config row is marked "N/A"; this assumes
                // lvConfigList has at least four rows.
                lvConfigList.Items[3].SubItems[1].Text = "N/A";
            }
            cic_data.isSynced = true;
            unlockButtons();

            return true;
        }

        /// <summary>
        /// Checks whether the connected device's type no longer matches this form (bDeviceIsLiteBCO
        /// false after info). If so, it tells the user, then sends "default" and "reboot". It
        /// returns true only when that reset path ran; a failed info or a matching device returns
        /// false with nothing changed.
        /// </summary>
        private bool ResetToDefaults()
        {
            // Wakeup device
            SendString("");
            Application.DoEvents();
            System.Threading.Thread.Sleep(500);

            // Get device type
            statuslabel.Text = "Getting version information...";

            if (SendCommand(SerialCommand.INFO, "info", 10) && !bDeviceIsLiteBCO)
            {
                // Mismatch, need to force reset to defaults

                // Tell the user we are resetting and rebooting
                statuslabel.Text = "Factory Reset Required";

                // The product name in the warning is chosen by bDeviceIsManualCal.
                string devName = bDeviceIsManualCal ? "Vista" : "Mirador";

                System.Windows.Forms.MessageBox.Show("The product type has changed to " + devName + ".\n\nThe device must be Reset to Factory Defaults and then Rebooted.\n\nClick OK to Proceed",
                                                     "Reset to Factory Defaults",
                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Warning);

                statuslabel.Text = "Setting device to factory defaults...";
                // The results of the default and reboot commands are not checked; the sequence
                // goes ahead whatever they return.
                SendCommand(SerialCommand.DEFAULT, "default", 5);

                // Give the device a chance to process the reset
                System.Threading.Thread.Sleep(500);

                statuslabel.Text = "Rebooting device...";
                // total_mask is passed as the reboot timeout, which SendCommand1 treats as
                // seconds.
                SendCommand(SerialCommand.REBOOT, "reboot", total_mask);
                // bDeviceIsLiteBCO was already false on entering this branch, so this is true
                // unless reply handling during the reboot wait set the flag.
                return !bDeviceIsLiteBCO;
            }

            return false;
        }

        /// <summary>
        /// Aborts any command that is being waited on, then asks the controller to abort
        /// calibration.
        /// </summary>
        private bool StopCalibration()
        {
            lockButtons();
            // Setting ABORT before DoEvents makes an outer SendCommand1 wait exit with failure.
            // When this runs from a click during the 300-second calibration wait, that outer loop
            // resumes after this method and sees whatever curCommand the calabort exchange left.
            curCommand = SerialCommand.ABORT;

            Application.DoEvents();
            // SendCommand1 overwrites the ABORT with CIC_0_CALABORT, so the abort only affects
            // waits that check curCommand before this point.
            bool ret = SendCommand(SerialCommand.CIC_0_CALABORT, "cic 0 calabort", 5);

            unlockButtons();
            return ret;
        }

        /// <summary>
        /// Asks the controller to check in so its reported registers refresh, then re-reads the
        /// controller parameters. A failed check-in skips the parameter read.
        /// </summary>
        public void forceCheckin()
        {
            lockButtons();
            // Column 2 of every register row is reset to "Unknown" so that values not refreshed by
            // the check-in stay visibly unknown.
            for (int i = 0; i < lvRegisterList.Items.Count; ++i)
            {
                lvRegisterList.Items[i].SubItems[2].Text = "Unknown";
            }

            statuslabel.Text = "Updating reported values...";
            if (!SendCommand(SerialCommand.CHECKIN, "checkin", 5))
            {
                statuslabel.Text = "Timed out updating reported values";
                unlockButtons();
                return;
            }
            else
            {
                statuslabel.Text = "Success";
            }

            // Get calibration -controller parameters
            statuslabel.Text = "Getting controller parameters...";
            // A failed parameter read only changes the status text; the method still unlocks and
            // returns normally.
            if (!GET_settingsController(false))
            {
                statuslabel.Text = "Timed out getting controller parameters";
            }
            else
            {
                FILL_settingsController();
                statuslabel.Text = "Success";
            }

            unlockButtons();
        }

        /// <summary>
        /// In remote configuration the close is always cancelled, and the form and its child
        /// windows are only hidden. Locally, the log, serial port and every child form are closed
        /// and disposed.
        /// </summary>
        private void frmChemInjV2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bRemoteConfig)
            {
                // The calFinished timer is stopped and disposed on every close attempt in remote
                // mode, even though the form itself survives.
                calFinished.Stop();
                calFinished.Dispose();
                // The form hides only when confirmChanges returns true; otherwise it stays
                // visible, but its child forms are still hidden below.
                if (confirmChanges())
                {
                    this.Hide();
                }

                if (batchLog != null)
                {
                    batchLog.Hide();
                }

                if (zeroForm != null)
                {
                    zeroForm.Hide();
                }

                if (specGrav != null)
                {
                    specGrav.Hide();
                }

                if (mbSettings != null)
                {
                    mbSettings.Hide();
                }

                // Cancelling keeps this form instance alive for the next remote session.
                e.Cancel = true;
            }
            else
            {
                if (ChemInjlog != null)
                    ChemInjlog.Close();

                // The reader flag is cleared before the port closes.
                serialReaderEnabled = false;

                if (serialPort.IsOpen)
                {
                    // Pending UI messages are processed once before the port is closed.
                    Application.DoEvents();
                    serialPort.Close();
                }

                if (busyWait != null)
                {
                    busyWait.Close();
                    busyWait.Dispose();
                }

                debug?.Close();
                debug?.Dispose();
                batchLog?.Close();
                batchLog?.Dispose();
                nfm?.Close();
                nfm?.Dispose();
                zeroForm?.Close();
                zeroForm?.Dispose();
                specGrav?.Close();
                specGrav?.Dispose();
                settings?.Close();
                settings?.Dispose();
                mbSettings?.Close();
                mbSettings?.Dispose();
                saveSettings?.Close();
                saveSettings?.Dispose();
                loadSettings?.Close();
                loadSettings?.Dispose();
                rebootWarning?.Close();
                rebootWarning?.Dispose();
            }
        }

        private void btnRefreshInfo_Click(object sender, EventArgs e)
        {
            RefreshInfo_BusyWait();
        }

        /// <summary>
        /// Runs the refresh inside a modal frmBusyWait dialog and returns the dialog's
        /// WasSuccessful. Remote mode uses RC_RefreshInfo; local mode needs an open port and
        /// otherwise returns false without doing anything.
        /// </summary>
        private bool RefreshInfo_BusyWait()
        {
            if (bRemoteConfig)
            {
                // bRefreshing is true only while the modal dialog is open, because ShowDialog
                // blocks until the refresh is over.
                bRefreshing = true;
                busyWait = new frmBusyWait(this, RC_RefreshInfo);
                busyWait.ShowDialog();
                bRefreshing = false;

                return busyWait.WasSuccessful;
            }
            else
            {
                if (serialPort.IsOpen)
                {
                    bRefreshing = true;
                    busyWait = new frmBusyWait(this, RefreshInfo);
                    busyWait.ShowDialog();
                    bRefreshing = false;

                    return busyWait.WasSuccessful;
                }
            }

            return false;
        }

        private void btnApplyAllSettings_Click(object sender, EventArgs e)
        {
            ApplyAllSettings_BusyWait();
        }

        /// <summary>
        /// Runs ApplyAllSettings in the busy-wait dialog only when the Apply button's back colour
        /// is yellow. Otherwise it returns true because there is nothing to send. It returns false
        /// only when there is neither an open port nor remote configuration.
        /// </summary>
        private bool ApplyAllSettings_BusyWait()
        {
            if (serialPort.IsOpen || bRemoteConfig)
            {
                if (Color.Yellow == btnApplyAllSettings.BackColor)
                {
                    busyWait = new frmBusyWait(this, ApplyAllSettings);
                    busyWait.ShowDialog();
                    return busyWait.WasSuccessful;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The factory-reset check is only attempted over an open serial port; its result is the
        /// dialog's WasSuccessful.
        /// </summary>
        private bool ResetToDefaults_BusyWait()
        {
            if (serialPort.IsOpen)
            {
                busyWait = new frmBusyWait(this, ResetToDefaults);
                busyWait.ShowDialog();
                return busyWait.WasSuccessful;
            }
            return false;
        }

        /// <summary>
        /// In remote mode a check-in is requested only when no over-the-air command is outstanding
        /// (curOtaCommand is NONE); locally it needs an open port. btnUpdateRegisters_Click below
        /// behaves the same way.
        /// </summary>
        private void btnForceCheckin_Click(object sender, EventArgs e)
        {
            if (bRemoteConfig)
            {
                if (curOtaCommand == sfConfig.NCConfigCommand.NONE)
                    RC_forceCheckin();
            }
            else
            {
                if (serialPort.IsOpen)
                    forceCheckin();
            }
        }

        public void btnUpdateRegisters_Click(object sender, EventArgs e)
        {
            if (bRemoteConfig)
            {
                if (curOtaCommand == sfConfig.NCConfigCommand.NONE)
                    RC_forceCheckin();
            }
            else
            {
                if (serialPort.IsOpen)
                    forceCheckin();
            }
        }

        /// <summary>
        /// Reads the controller clock through the remote or the serial path and shows it. With
        /// neither path available, ret stays false and the timeout message is shown.
        /// </summary>
        private void readClock_Click(object sender, EventArgs e)
        {
            bool ret = false;
            lockButtons();
            statuslabel.Text = "Getting controller clock...";

            if (bRemoteConfig)
            {
                ret = RC_GET_clock();
            }
            else if (serialPort.IsOpen)
            {
                ret = GET_clock();
            }

            if (ret)
            {
                FILL_clock();
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out getting controller clock";
            }

            unlockButtons();
        }

        /// <summary>
        /// Sets the controller clock to the PC's time. In remote mode it reads the clock back so
        /// FILL_clock shows what the device accepted; locally it relies on SET_clock alone.
        /// </summary>
        private void syncClockwithPC_Click(object sender, EventArgs e)
        {
            bool ret = false;
            lockButtons();
            DateTime now = DateTime.Now;
            DateTime newTime;
            // Spins reading the clock while its second differs from the one captured in now; the
            // value sent is now itself, not newTime.
            do
            {
                newTime = DateTime.Now;
            } while (newTime.Second != now.Second);

            statuslabel.Text = "Syncing controller clock to PC...";

            if (bRemoteConfig)
            {
                ret = RC_SET_clock(now);
                if(ret)
                {
                    ret = RC_GET_clock();
                }
            }
            else if (serialPort.IsOpen)
            {
                ret = SET_clock(now);
            }

            if (ret)
            {
                FILL_clock();
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out syncing controller clock to PC";
            }

            unlockButtons();
        }

        /// <summary>
        /// Sets the controller clock from the clockselect picker, using the same set-then-read-back
        /// pattern as the PC sync.
        /// </summary>
        private void setClock_Click(object sender, EventArgs e)
        {
            bool ret = false;
            lockButtons();

            DateTime dt;
            // The picker's value is turned into text and parsed back; if the parse fails, nothing
            // is sent and "Invalid Time Format" is shown.
            if (DateTime.TryParse(clockselect.Value.ToString(), out dt))
            {
                statuslabel.Text = "Setting controller clock...";

                if (bRemoteConfig)
                {
                    ret = RC_SET_clock(dt);
                    if(ret)
                    {
                       ret = RC_GET_clock();
                    }
                }
                else if (serialPort.IsOpen)
                {
                    ret = SET_clock(dt);
                }

                if (ret)
                {
                    FILL_clock();
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting controller clock";
                }
            }
            else
            {
                statuslabel.Text = "Invalid Time Format";
            }

            unlockButtons();
        }

        /// <summary>
        /// Hides the Stop Calibration button and warns that calibration is being run from the
        /// display. It is used whenever a reply during a calibration step sets bCalibratingViaLCD.
        /// </summary>
        private void displayControlledByLCD()
        {
            stopCalibration.Visible = false;
            string caption = "Manual Calibration";
            string message = "Calibration is currently being\ncontrolled by the display.";
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Warning;
            System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon);
        }

        /// <summary>
        /// Sends "cic 0 calsetup" and classifies the reply through flags that are cleared first and
        /// set while SendCommand pumps messages. The flags are checked in a fixed priority order,
        /// and each state except the last shows its own warning. It returns true only when the
        /// controller is waiting for the valve to close. A completed exchange with no flag set also
        /// returns false, without any message.
        /// </summary>
        private bool manualCalSetup()
        {
            bool ret = false;
            bCalibratingViaLCD = false;
            bManualCalInProgress = false;
            bManualCalBatchActive = false;
            bManualCalInvalidParam = false;
            bManualCalTimedOut = false;
            bManualCalWaitingValveClose = false;

            if (SendCommand(SerialCommand.CIC_CAL_SETUP, "cic 0 calsetup", 20))
            {
                if (bCalibratingViaLCD)
                {
                    displayControlledByLCD();
                }
                else if (bManualCalInProgress)
                {
                    string caption = "Manual Calibration";
                    string message = "Calibration is already in progress.";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Warning;
                    System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon);
                }
                else if (bManualCalBatchActive)
                {
                    string caption = "Manual Calibration Error";
                    string message = "Cannot calibrate while batch active.";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Warning;
                    System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon);
                }
                else if (bManualCalInvalidParam)
                {
                    string caption = "Manual Calibration Error";
                    string message = "Invalid parameter error...\nCheck sight tube settings.";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Stop;
                    System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon);
                }
                else if (bManualCalTimedOut)
                {
                    string caption = "Manual Calibration Error";
                    string message = "Calibration start command timed out.";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Stop;
                    System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon);
                }
                else if (bManualCalWaitingValveClose)
                {
                    // This is the only outcome that lets runManualCal continue to the fill-column
                    // prompt.
                    ret = true;
                }
            }
            return ret;
        }
        /// <summary>
        /// Runs the operator-guided manual calibration over serial: setup, a fill/close-valve
        /// prompt, a calibration run of up to 300 seconds, then accept, redo or stop. Whatever way
        /// the prompt loop ends, the operator is then asked to open the tank valve and "cic 0
        /// caldone" is sent.
        /// </summary>
        private void runManualCal()
        {
            // Remote configuration is refused outright.
            if (bRemoteConfig)
            {
                System.Windows.Forms.MessageBox.Show("Unable to calibrate in remote configuration.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            if (serialPort.IsOpen)
            {
                bool ok = false;
                // The Stop button is shown before setup, so the operator can abort during the
                // setup wait.
                stopCalibration.Visible = true;

                if (manualCalSetup())
                {
                    while (true)
                    {
                        string message = "Step 1: Fill the column.\n\nStep 2: Close the tank valve.\n\nStep 3: Then click OK to continue.";
                        // bManualCalRedo is set only by the No answer to the result dialog, and it
                        // is consumed here so that only the next prompt says "Refill".
                        if (bManualCalRedo)
                        {
                            bManualCalRedo = false;
                            message = "Step 1: Refill the column.\n\nStep 2: Close the tank valve.\n\nStep 3: Then click OK to continue.";
                        }

                        string caption = "Manual Calibration Fill Column";
                        MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
                        MessageBoxIcon icon = MessageBoxIcon.None;
                        // Cancel is the default button, so pressing Enter stops the calibration
                        // instead of starting it.
                        MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2;
                        DialogResult response = System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon, defaultButton);
                        if (DialogResult.OK == response)
                        {
                            // Every result flag is cleared before the run so that the checks below
                            // only see what this run's replies set. bManualCancelled is set by
                            // stopCalibration_Click during the wait.
                            bCalibratingViaLCD = false;
                            stopCalibration.Visible = true;
                            bManualCalNotSetup = false;
                            bManualCalFailed = false;
                            bManualCalTimedOut = false;
                            bManualCalLowLevel = false;
                            bManualCalSuccess = false;
                            bManualCancelled = false;

                            // The run waits up to 300 seconds. A Stop Calibration click aborts the
                            // wait; as traced in StopCalibration, that can still return true with
                            // bManualCancelled set.
                            if (SendCommand(SerialCommand.CIC_0_CALSTART, "cic 0 cal", 300))
                            {
                                // Result flags are checked in priority order: display control, not
                                // set up, failed, timed out, low level, cancelled, success. If
                                // none is set, the run counts as a timeout.
                                if (bCalibratingViaLCD)
                                {
                                    displayControlledByLCD();
                                    break;
                                }
                                else if (bManualCalNotSetup)
                                {
                                    caption = "Manual Calibration Error";
                                    message = "Calibration is not setup to start.";
                                    buttons = MessageBoxButtons.OK;
                                    icon = MessageBoxIcon.Stop;
                                    System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon);

                                    break;
                                }
                                else if (bManualCalFailed)
                                {
                                    statuslabel.Text = "Calibration failed";
                                    break;
                                }
                                else if (bManualCalTimedOut)
                                {
                                    caption = "Manual Calibration Error";
                                    message = "Calibration start command timed out.";
                                    buttons = MessageBoxButtons.OK;
                                    icon = MessageBoxIcon.Stop;
                                    System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon);

                                    break;
                                }
                                else if (bManualCalLowLevel)
                                {
                                    caption = "Manual Calibration Error";
                                    message = "Level is too low.\nDo you want to retry?";
                                    buttons = MessageBoxButtons.YesNo;
                                    icon = MessageBoxIcon.Stop;
                                    defaultButton = MessageBoxDefaultButton.Button2;
                                    response = System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon, defaultButton);
                                    if (DialogResult.Yes == response)
                                    {
                                        // A retry goes back to the fill prompt with the plain
                                        // "Fill" wording, because bManualCalRedo is still false.
                                        continue;
                                    }
                                    else
                                    {
                                        bCalibratingViaLCD = false;
                                        if (StopCalibration())
                                        {
                                            if (bCalibratingViaLCD)
                                            {
                                                displayControlledByLCD();
                                                break;
                                            }
                                            else
                                            {
                                                statuslabel.Text = "Calibration Cancelled";
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            statuslabel.Text = "Timed out stopping calibration";
                                            break;
                                        }
                                    }
                                }
                                else if (bManualCancelled)
                                {
                                    statuslabel.Text = "Calibration Cancelled";
                                    break;
                                }
                                else if (bManualCalSuccess)
                                {
                                    caption = "Manual Calibration Done";
                                    // Example: a pump constant of 1.23456 is shown as "1.2346"
                                    // (four decimals, F4), and the voltage in millivolts is shown
                                    // as is.
                                    message = "Pump Constant (qt/hr): " + manualCalPumpConstant.ToString("F4") + "\n Voltage at Calibration (mV): " + manualCalVoltage.ToString() + "\n\n Do you want to accept this calibration?";
                                    buttons = MessageBoxButtons.YesNo;
                                    icon = MessageBoxIcon.Question;
                                    defaultButton = MessageBoxDefaultButton.Button2;
                                    response = System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon, defaultButton);

                                    if (DialogResult.Yes == response)
                                    {
                                        bCalibratingViaLCD = false;
                                        // Accepting saves the calibration with "cic 0 calsave";
                                        // both outcomes leave the loop for the valve-open step.
                                        if (SendCommand(SerialCommand.CIC_CAL_SAVE, "cic 0 calsave", 20))
                                        {
                                            if (bCalibratingViaLCD)
                                            {
                                                displayControlledByLCD();
                                                break;
                                            }
                                            else
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            statuslabel.Text = "Timed out saving calibration";
                                            break;
                                        }
                                    }
                                    else if (DialogResult.No == response)
                                    {
                                        // Rejecting asks the controller to redo. After a
                                        // successful redo the setup flags are cleared and the loop
                                        // repeats with the "Refill" wording.
                                        bManualCalRedo = true;
                                        bCalibratingViaLCD = false;

                                        if (SendCommand(SerialCommand.CIC_CAL_REDO, "cic 0 calredo", 20))
                                        {
                                            if (bCalibratingViaLCD)
                                            {
                                                displayControlledByLCD();
                                                break;
                                            }
                                            else
                                            {
                                                bCalibratingViaLCD = false;
                                                stopCalibration.Visible = true;
                                                bManualCalInProgress = false;
                                                bManualCalBatchActive = false;
                                                bManualCalInvalidParam = false;
                                                bManualCalTimedOut = false;
                                                bManualCalWaitingValveClose = false;
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            statuslabel.Text = "Timed out sending REDO command";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Any other answer stops the calibration, as the low-level
                                        // No branch does.
                                        bCalibratingViaLCD = false;
                                        if (StopCalibration())
                                        {
                                            if (bCalibratingViaLCD)
                                            {
                                                displayControlledByLCD();
                                                break;
                                            }
                                            else
                                            {
                                                statuslabel.Text = "Calibration Exited";
                                                break;
                                            }
                                        }

                                        else
                                        {
                                            statuslabel.Text = "Timed out stopping calibration";
                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    statuslabel.Text = "Timed out in manual calibration.";
                                    break;
                                }
                            }
                            else
                            {
                                statuslabel.Text = "Timed out starting calibration";
                                break;
                            }
                        }
                        else
                        {
                            // Cancel at the fill prompt stops the calibration on the controller
                            // before leaving the loop.
                            statuslabel.Text = "Stopping Calibration ...";
                            bCalibratingViaLCD = false;
                            if (StopCalibration())
                            {
                                if (bCalibratingViaLCD)
                                {
                                    displayControlledByLCD();

                                }
                                else
                                {
                                    statuslabel.Text = "Calibration Cancelled";
                                }
                            }

                            else
                            {
                                statuslabel.Text = "Timed out stopping calibration";
                            }
                            break;
                        }
                    }

                    // This step runs after every exit from the loop, including failures and
                    // cancellations, so the operator is always asked to reopen the tank valve.
                    string valveCaption = "Manual Calibration Open Valve";
                    string valveMessage = "Make sure the tank valve is open.\n\nThen click OK to continue.";
                    MessageBoxButtons valveButtons = MessageBoxButtons.OK;
                    MessageBoxIcon valveIcon = MessageBoxIcon.None;
                    MessageBoxDefaultButton valveDefaultButton = MessageBoxDefaultButton.Button1;
                    DialogResult valveResponse = System.Windows.Forms.MessageBox.Show(valveMessage, valveCaption, valveButtons, valveIcon, valveDefaultButton);
                    if (DialogResult.OK == valveResponse)
                    {
                        // The final parameter read only happens after "caldone" succeeds, so that
                        // a new pump constant is shown.
                        if (SendCommand(SerialCommand.CIC_CAL_DONE, "cic 0 caldone", 20))
                        {
                            stopCalibration.Visible = false;
                            statuslabel.Text = "Getting controller parameters...";
                            ok = GET_settingsController(false);
                            if (ok)
                            {
                                FILL_settingsController();
                                statuslabel.Text = "Success";
                            }
                            else
                            {
                                statuslabel.Text = "Timed out getting controller parameters";
                            }
                        }
                        else
                        {
                            statuslabel.Text = "Timed out ending calibration";
                        }
                    }
                }
                else if (!ok && (curCommand != SerialCommand.ABORT) && !bCalibratingViaLCD && !bManualCalInProgress && !bManualCalBatchActive && !bManualCalInvalidParam && !bManualCalTimedOut)
                {
                    // Reached when setup fails. The generic timeout message is shown only when the
                    // attempt was not aborted and none of the setup flags explains the failure,
                    // because those cases already showed their own message.
                    stopCalibration.Visible = false;
                    statuslabel.Text = "Timed out getting manual cal setup";
                }
            }
        }

        /// <summary>
        /// Locks the controls for the whole calibration workflow, including its modal prompts.
        /// </summary>
        private void forceCal_Click(object sender, EventArgs e)
        {
            lockButtons();
            runManualCal();
            unlockButtons();
        }

        private void pumpOff_Click(object sender, EventArgs e)
        {
            bool ret = false;
            lockButtons();
            statuslabel.Text = "Setting controller pump off...";
            if (bRemoteConfig)
            {
                // Relay 0 is the pump in remote mode; the serial path sends "cic 0 pump" with 0
                // for off or 1 for on.
                ret = RC_SET_relay(0, 0);
            }
            else if (serialPort.IsOpen)
            {
                ret = SendCommand(SerialCommand.CIC_PUMP, "cic 0 pump 0", 5);
            }

            if (!ret)
            {
                statuslabel.Text = "Timed out setting controller pump off";
            }
            else
            {
                statuslabel.Text = "Success";
            }

            unlockButtons();
        }

        private void pumpOn_Click(object sender, EventArgs e)
        {
            bool ret = false;
            lockButtons();
            statuslabel.Text = "Setting controller pump on...";
            if (bRemoteConfig)
            {
                ret = RC_SET_relay(0, 1);
            }
            else if (serialPort.IsOpen)
            {
                ret = SendCommand(SerialCommand.CIC_PUMP, "cic 0 pump 1", 5);
            }

            if (!ret)
            {
                statuslabel.Text = "Timed out setting controller pump on";
            }
            else
            {
                statuslabel.Text = "Success";
            }

            unlockButtons();
        }

        private void btnValveEnergize_Click(object sender, EventArgs e)
        {
            bool ret = false;
            lockButtons();
            statuslabel.Text = "Setting SSV open...";
            if (bRemoteConfig)
            {
                // Relay 1 is the valve in remote mode; 1 opens the valve, matching "cic 0 valve 1"
                // on the serial path.
                ret = RC_SET_relay(1, 1);
            }
            else if (serialPort.IsOpen)
            {
                ret = SendCommand(SerialCommand.CIC_VALVE, "cic 0 valve 1", 5);
            }

            if (!ret)
            {
                statuslabel.Text = "Timed out setting SSV open";
            }
            else
            {
                statuslabel.Text = "Success";
            }

            unlockButtons();
        }

        private void btnValveDeenergize_Click(object sender, EventArgs e)
        {
            bool ret = false;
            lockButtons();
            statuslabel.Text = "Setting SSV closed...";
            if (bRemoteConfig)
            {
                ret = RC_SET_relay(1, 0);
            }
            else if (serialPort.IsOpen)
            {
                ret = SendCommand(SerialCommand.CIC_VALVE, "cic 0 valve 0", 5);
            }

            if (!ret)
            {
                statuslabel.Text = "Timed out setting SSV closed";
            }
            else
            {
                statuslabel.Text = "Success";
            }

            unlockButtons();
        }

        /// <summary>
        /// Asks for confirmation, with No as the default, then stops calibration over serial. It is
        /// usually clicked while runManualCal is waiting, and on success it sets bManualCancelled
        /// so that the waiting run reports the cancellation.
        /// </summary>
        private void stopCalibration_Click(object sender, EventArgs e)
        {
            string caption = "Confirm Cancellation";
            string message = "Are you sure you want\nto cancel the calibration?";
            MessageBoxButtons buttons = MessageBoxButtons.YesNo;
            MessageBoxIcon icon = MessageBoxIcon.Question;
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2;
            DialogResult response = System.Windows.Forms.MessageBox.Show(message, caption, buttons, icon, defaultButton);
            if (DialogResult.Yes == response)
            {
                if (serialPort.IsOpen)
                {
                    // The flag is cleared first so that only a reply to the abort can show that
                    // the display has taken control.
                    bCalibratingViaLCD = false;
                    if (StopCalibration())
                    {
                        if (bCalibratingViaLCD)
                        {
                            displayControlledByLCD();
                        }
                        else
                        {
                            bManualCancelled = true;
                            statuslabel.Text = "Calibration Cancelled";
                        }
                    }
                    else
                    {
                        statuslabel.Text = "Timed out stopping calibration";
                    }
                }
            }
        }

        private void updateAvailable_Click(object sender, EventArgs e)
        {
            upgradeMainboardFirmwareToolStripMenuItem_Click(this, e);
        }

        private void radioupdateAvailable_Click(object sender, EventArgs e)
        {
            upgradeRadioFirmwareToolStripMenuItem_Click(this, e);
        }

        /// <summary>
        /// Loads the bootloader upload into the nfm dialog, then refreshes once the dialog closes
        /// so that the new version numbers are shown.
        /// </summary>
        private void bootloaderUpdateAvailable_Click(object sender, EventArgs e)
        {
            nfm.SetUploadFile("cic2_bootloader", 3, true);
            nfm.ShowDialog();

            RefreshInfo_BusyWait();
        }

        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            new frmCryptoHelp().ShowDialog();
        }

        /// <summary>
        /// Opens the save-settings dialog with the primary and chemical-injection settings
        /// available and all selected.
        /// </summary>
        private void saveSettingsToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no port and no remote session, the form is switched to offline first by calling
            // the offline handler directly, but only when that button reads "Offline".
            if ((!serialPort.IsOpen) && (!bRemoteConfig))
            {
                if (btnOffline.Text == "Offline")
                {
                    offlineButton_Click(this, null);
                }
            }

            // The second argument is true when neither a port nor remote configuration is
            // available; the dialog is kept in saveSettings so the local close path can dispose
            // it.
            saveSettings = new frmSettingsSave("CHEM_INJ_CONTROLLER", !serialPort.IsOpen && !bRemoteConfig);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.EnableChemInjSettings(this);
            saveSettings.SetAvailableSettings(new string[] {"Primary Settings", "Chemical Injection Controller Settings"});
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();

            // Focus is returned to this form after the modal dialog closes.
            this.Focus();
        }

    }
}
