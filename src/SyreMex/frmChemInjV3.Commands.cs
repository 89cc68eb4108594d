/*
 * Runs the chemical-injection controller form's command exchanges. Each user action locks the
 * controls, sends one or more text commands over the serial port or TCP socket (or calls the RC_
 * counterparts when bRemoteConfig is set), waits for the reply, refreshes the form and re-enables
 * the controls. SendCommand and SendCommand1 are the core: curCommand marks the pending command,
 * and a wait loop pumps Windows messages until curCommand becomes NONE or ABORT or a deadline
 * passes, so other handlers run during that wait. lockButtons and unlockButtons bracket every
 * operation, and unlockButtons derives each control's state from the connection mode, operating
 * mode and calibration flag in cic_data. Long sequences run inside the frmBusyWait dialog, which
 * switches SendCommand into a retry-until-cancelled mode, and closing the form either hides it
 * (remote configuration) or tears down the port, socket and child windows.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Threading;
using SyreMex.Properties;


namespace SyreMex
{
    public partial class frmChemInjV3 : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {


        /// <summary>
        /// Wraps SendCommand1 with two policies. While the busy-wait dialog is showing, a failed
        /// attempt is not final: busyWait.HandleTimeout is called and the same command is resent
        /// until an attempt succeeds or the dialog is cancelled, disposing or disposed, which ends
        /// with false. Without a visible dialog there is a single attempt. In both modes a failure
        /// leaves curCommand at NONE, so no command stays marked pending. The status label is
        /// blanked on every successful return, so callers write their own result text after the
        /// call.
        /// </summary>
        public bool SendCommand(SerialCommand cmd, string cmdstring, int timeout)
        {
            bool ans = true;
            if (busyWait != null && busyWait.Visible)
            {
                while (!SendCommand1(cmd, cmdstring, timeout))
                {
                    busyWait.HandleTimeout();
                    // Tested only after HandleTimeout has run, so the state that call leaves
                    // decides whether another attempt is sent.
                    if (busyWait.WasCancelled || busyWait.Disposing || busyWait.IsDisposed)
                    {
                        curCommand = SerialCommand.NONE;
                        return false;
                    }
                }
            }
            else
            {
                ans = SendCommand1(cmd, cmdstring, timeout);
                if (ans == false)
                {
                    curCommand = SerialCommand.NONE;
                }
            }
            statuslabel.Text = "";
            return ans;
        }

        /// <summary>
        /// Sends one command and, unless timeout is 0, blocks the caller while pumping the message
        /// queue until the pending command is resolved. When neither the serial port nor the TCP
        /// socket is open, nothing is sent and false is returned. The timeout is in seconds. A
        /// timeout of 0 makes the call fire-and-forget: it returns true right after sending.
        /// </summary>
        public bool SendCommand1(SerialCommand cmd, string cmdstring, int timeout)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                if (chkTCP.Checked)
                {
                    // Doubled before cmdEnd is computed, so over TCP a 5-second command gets a
                    // 10-second deadline and a 300-second one gets 600.
                    timeout *= 2;
                }
                cmdEnd = DateTime.Now.AddSeconds(timeout);
                // Set before the text goes out, so the command is already marked pending by the
                // time its reply can first be processed.
                curCommand = cmd;
                // A null or empty cmdstring skips sending; the call then only waits for curCommand
                // to change, which forceCal_Click uses to wait for a calibration to finish.
                if (!string.IsNullOrEmpty(cmdstring))
                {
                    SendString(cmdstring);
                }
                if (timeout != 0)
                {
                    // Application.DoEvents keeps the form responsive and lets other handlers run
                    // inside this loop. The loop spins without sleeping until curCommand becomes
                    // NONE or ABORT or the deadline passes.
                    while (curCommand != SerialCommand.NONE && curCommand != SerialCommand.ABORT)
                    {
                        Application.DoEvents();
                        if (DateTime.Now >= cmdEnd)
                            break;
                    }

                    // The deadline is tested again here, so a command resolved only after cmdEnd
                    // still counts as failed. ABORT is always reported as failure.
                    if (DateTime.Now >= cmdEnd || curCommand == SerialCommand.ABORT)
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Disables the action buttons and settings groups so their handlers cannot start another
        /// command while one is running. unlockButtons is the matching call, and every exit path of
        /// the command handlers, including early returns, calls it.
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
            gbTimed.Enabled = false;
            gbAutoVolume.Enabled = false;
            gbAutoTracking.Enabled = false;
            gbCalibration.Enabled = false;
            gbManual.Enabled = false;
            gbClock.Enabled = false;
            gbErrors.Enabled = false;
            gbReportedRegisters.Enabled = false;
        }



        /// <summary>
        /// Re-enables controls in one of three cases: remote configuration, a local form with
        /// btnOffline enabled, and a local form with btnOffline disabled. In the first and last
        /// cases the pump, rate and valve buttons are usable only in MANUAL mode. The calibration
        /// pair is exclusive: stopCalibration is enabled while cic_data.calActive is true, and
        /// forceCal is enabled otherwise. Every decision reads cic_data, so call this only after
        /// cic_data holds the latest reply.
        /// </summary>
        public void unlockButtons()
        {
            if (bRemoteConfig)
            {
                btnRefreshInfo.Enabled = true;
                btnForceCheckin.Enabled = true;
                // Apply All is re-enabled only while its back color is yellow, the same marker
                // ApplyAllSettings_BusyWait tests before running. btnUpdateRegisters is not set in
                // this branch, so it keeps the state lockButtons gave it.
                btnApplyAllSettings.Enabled = (System.Drawing.Color.Yellow == btnApplyAllSettings.BackColor) ? true : false;

                // Radio settings stay disabled in remote configuration, whatever radio_detected
                // holds.
                gbRadioSettings.Enabled = false;
                gbDeviceSettings.Enabled = true;

                gbMode.Enabled = true;
                // The timed-mode group is enabled only when cic_data.bVariableSpeedPump is false.
                gbTimed.Enabled = (!cic_data.bVariableSpeedPump);
                gbAutoVolume.Enabled = true;
                gbAutoTracking.Enabled = true;
                gbCalibration.Enabled = true;
                gbManual.Enabled = true;
                gbClock.Enabled = true;
                gbErrors.Enabled = true;
                gbReportedRegisters.Enabled = true;


                if (cic_data.mode == Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL)
                {
                    // Manual outputs are blocked during an active calibration. The rate buttons
                    // need three things at once: no calibration, a variable-speed pump in
                    // cic_data, and bVariableSpeedPumpSupported. For example, a variable-speed
                    // pump on a device without that support leaves them disabled.
                    btnPumpOff.Enabled = btnPumpOn.Enabled = !cic_data.calActive;
                    btnPumpRateGet.Enabled = btnPumpRateSet.Enabled = (!cic_data.calActive && cic_data.bVariableSpeedPump && bVariableSpeedPumpSupported);
                    valveOpen.Enabled = valveClose.Enabled = !cic_data.calActive;
                    if (cic_data.calActive)
                    {
                        stopCalibration.Enabled = true;
                        forceCal.Enabled = false;
                    }
                    else
                    {
                        stopCalibration.Enabled = false;
                        forceCal.Enabled = true;
                    }
                }
                else
                {
                    // Outside MANUAL mode the direct pump, rate and valve controls are always
                    // disabled, but the calibration pair still follows calActive.
                    btnPumpOff.Enabled = btnPumpOn.Enabled = false;
                    btnPumpRateGet.Enabled = btnPumpRateSet.Enabled = false;
                    valveOpen.Enabled = valveClose.Enabled = false;
                    if (cic_data.calActive)
                    {
                        stopCalibration.Enabled = true;
                        forceCal.Enabled = false;
                    }
                    else
                    {
                        stopCalibration.Enabled = false;
                        forceCal.Enabled = true;
                    }
                }
            }
            else
            {
                // With btnOffline enabled only these settings groups come back. The command
                // buttons and the calibration, manual, clock, error and register groups stay as
                // lockButtons left them, and radio settings stay off.
                if (btnOffline.Enabled)
                {
                    gbRadioSettings.Enabled = false;
                    gbDeviceSettings.Enabled = true;

                    gbMode.Enabled = true;
                    gbTimed.Enabled = (!cic_data.bVariableSpeedPump);
                    gbAutoVolume.Enabled = true;
                    gbAutoTracking.Enabled = true;
                }
                else if (!btnOffline.Enabled)
                {
                    // Locally, refresh, check-in and register reads are held off while a
                    // calibration runs. Apply All needs both the yellow marker and no active
                    // calibration.
                    btnRefreshInfo.Enabled = !cic_data.calActive;
                    btnForceCheckin.Enabled = !cic_data.calActive;
                    btnApplyAllSettings.Enabled = (System.Drawing.Color.Yellow == btnApplyAllSettings.BackColor) ? (!cic_data.calActive) : false;

                    btnUpdateRegisters.Enabled = !cic_data.calActive;
                    // Radio settings are editable only when a radio was detected.
                    gbRadioSettings.Enabled = radio_detected;
                    gbDeviceSettings.Enabled = true;

                    gbMode.Enabled = true;
                    gbTimed.Enabled = (!cic_data.bVariableSpeedPump);
                    gbAutoVolume.Enabled = true;
                    gbAutoTracking.Enabled = true;
                    gbCalibration.Enabled = true;
                    gbManual.Enabled = true;
                    gbClock.Enabled = true;
                    gbErrors.Enabled = true;
                    gbReportedRegisters.Enabled = true;

                    if (cic_data.mode == Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL)
                    {
                        btnPumpOff.Enabled = btnPumpOn.Enabled = !cic_data.calActive;
                        btnPumpRateGet.Enabled = btnPumpRateSet.Enabled = (!cic_data.calActive && cic_data.bVariableSpeedPump && bVariableSpeedPumpSupported);
                        valveOpen.Enabled = valveClose.Enabled = !cic_data.calActive;
                        if (cic_data.calActive)
                        {
                            stopCalibration.Enabled = true;
                            forceCal.Enabled = false;
                        }
                        else
                        {
                            stopCalibration.Enabled = false;
                            forceCal.Enabled = true;
                        }
                    }
                    else
                    {
                        btnPumpOff.Enabled = btnPumpOn.Enabled = false;
                        btnPumpRateGet.Enabled = btnPumpRateSet.Enabled = false;
                        valveOpen.Enabled = valveClose.Enabled = false;
                        if (cic_data.calActive)
                        {
                            stopCalibration.Enabled = true;
                            forceCal.Enabled = false;
                        }
                        else
                        {
                            stopCalibration.Enabled = false;
                            forceCal.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the whole device state in a fixed order: info, Modbus id, node name, check-in
        /// interval, clock and controller settings, then the hourly log type if it is supported.
        /// When a radio is present it goes on to radio settings, encryption settings and the radio
        /// checks. Each GET_ must succeed before its FILL_ copies the values to the form. The first
        /// failure unlocks the controls and returns false with cic_data.isSynced still false.
        /// RefreshInfo_BusyWait runs it as the frmBusyWait work delegate, so while that dialog is
        /// visible its SendCommand calls retry until success or cancel.
        /// </summary>
        private bool RefreshInfo()
        {
            // Cleared first and set again only at the very end, so any early return leaves the
            // data marked as not synced.
            cic_data.isSynced = false;

            lockButtons();

            // The second column is reset so that no value from an earlier read stays on screen if
            // the refresh stops partway.
            foreach (ListViewItem lv in lvConfigList.Items)
            {
                lv.SubItems[1].Text = "Unknown";
            }

            // Capability flags are put back to their defaults before info is sent. The later steps
            // read radio_corpID_supported, hourly_log_supported and encryption_supported, so they
            // see these defaults unless something changes them while info is awaited.
            this.radio_bootload_supported = true;
            this.radio_corpID_supported = false;
            this.range_mode_supported = false;
            this.encryption_supported = true;
            cbCryptoOn.Enabled = true;
            this.hourly_log_supported = false;
            this.bPumpDailyQuartsSupported = false;
            this.bAvgPumpCurrentSupported = false;
            // An empty string is sent and the thread sleeps 500 ms before the first real command.
            // The sleep is on the UI thread, so the form does not repaint during that half second.
            SendString("");
            Application.DoEvents();
            Thread.Sleep(500);
            statuslabel.Text = "Getting version numbers...";
            // A failed info command also turns encryption off and locks its checkbox, because
            // encryption_supported was set true just above and would otherwise stay true.
            if (!SendCommand(SerialCommand.INFO, "info", 5))
            {
                if (curCommand == SerialCommand.ABORT)
                {
                    statuslabel.Text = ("Process was aborted");
                }
                encryption_supported = false;
                cbCryptoOn.Checked = false;
                cbCryptoOn.Enabled = false;
                unlockButtons();
                return false;
            }
            // The key field and its label are usable unless a radio is detected that lacks corp ID
            // support.
            if (radio_detected && (!radio_corpID_supported))
            {
                tbCryptoKey.Enabled = false;
                cryptoDesc.Enabled = false;
            }
            else
            {
                tbCryptoKey.Enabled = true;
                cryptoDesc.Enabled = true;
            }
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
            // Read only when hourly_log_supported is still true after the info step. A failure
            // while curCommand is ABORT does not end the refresh, but any other failure does.
            if (hourly_log_supported)
            {
                statuslabel.Text = "Reading hourly log type...";
                if (SendCommand(SerialCommand.CIC_LOG_TYPE, "cic 0 log type", 5))
                {
                    statuslabel.Text = ("Success");
                }
                else
                {
                    if (curCommand != SerialCommand.ABORT)
                    {
                        statuslabel.Text = ("Timed out reading hourly log type");
                        unlockButtons();
                        return false;
                    }
                }
            }
            // For a radio, settings, encryption settings (only when supported) and the connection
            // check each end the refresh on failure. The radio calibration read runs only when the
            // matching unlocked flag in Settings.Default is true.
            if (radio_detected)
            {
                if (!GET_settingsRadio())
                {
                    unlockButtons();
                    return false;
                }
                FILL_radioSettings();

                if (encryption_supported)
                {
                    if (!GET_settingsEncryption())
                    {
                        unlockButtons();
                        return false;
                    }
                    FILL_encryptionSettings();
                }

                statuslabel.Text = "Checking Radio Connection...";
                if (SendCommand(SerialCommand.RADIO, "radio", 5))
                {
                    statuslabel.Text = ("Success");
                }
                else
                {
                    statuslabel.Text = ("Timed out checking radio connection");
                    unlockButtons();
                    return false;
                }
                if (Settings.Default.unlockedFenleTec)
                {
                    if (SendCommand(SerialCommand.RADIO_CAL, "radio cal", 5))
                    {
                        statuslabel.Text = ("Success");
                    }
                    else
                    {
                        statuslabel.Text = ("Timed out checking radio calibration");
                        unlockButtons();
                        return false;
                    }
                }
            }
            else
            {
                // Without a radio, config list row 3 (zero-based) shows N/A instead of Unknown.
                lvConfigList.Items[3].SubItems[1].Text = "N/A";
            }

            cic_data.isSynced = true;
            unlockButtons();
            return true;
        }

        /// <summary>
        /// Setting curCommand to ABORT and then pumping messages lets any SendCommand1 wait loop
        /// already running further up the call stack see ABORT and end as failed. Only then does
        /// the calabort command take over curCommand. forceCal_Click calls this method when the
        /// user stops or leaves a calibration, and it returns the result of the calabort command.
        /// </summary>
        private bool StopCalibration()
        {
            lockButtons();
            curCommand = SerialCommand.ABORT;
            Application.DoEvents();
            bool ans = SendCommand(SerialCommand.CIC_0_CALABORT, "cic 0 calabort", 5);
            unlockButtons();
            return ans;
        }

        /// <summary>
        /// Asks the device to report its registers again, then rereads the controller settings.
        /// Column 2 of every register row is reset to Unknown first, so a timeout leaves no stale
        /// values. A failed check-in returns at once; a failed settings read only sets the status
        /// text. Controls are unlocked in both cases.
        /// </summary>
        public void forceCheckin()
        {
            lockButtons();
            for (int i = 0; i < lvRegisterList.Items.Count; i++)
            {
                lvRegisterList.Items[i].SubItems[2].Text = "Unknown";
            }
            statuslabel.Text = "Updating reported values...";

            if (SendCommand(SerialCommand.CHECKIN, "checkin", 5))
            {
                statuslabel.Text = ("Success");
            }
            else
            {
                statuslabel.Text = ("Timed out updating reported values");
                unlockButtons();
                return;
            }

            statuslabel.Text = "Getting controller parameters...";
            if (!GET_settingsController(false))
            {
                statuslabel.Text = ("Timed out getting controller parameters");
            }
            else
            {
                FILL_settingsController();
                FILL_registerList();
                statuslabel.Text = ("Success");
            }

            unlockButtons();
        }

        /// <summary>
        /// Behaves in one of two ways. In remote configuration the close is always cancelled: the
        /// calFinished timer is stopped, the form hides itself only if confirmChanges returns true,
        /// and the child windows that exist are hidden, so the same instance can be shown again.
        /// Otherwise the log, serial port, TCP socket and every created child window are closed and
        /// disposed.
        /// </summary>
        private void frmChemInjV2_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bRemoteConfig)
            {
                calFinished.Stop();
                // If confirmChanges returns false the form stays visible, though its child windows
                // below are still hidden.
                if (confirmChanges())
                {
                    this.Hide();
                }
                if (hourlyVolume != null)
                {
                    hourlyVolume.Hide();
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
                e.Cancel = true;
                return;
            }
            if (ChemInjlog != null)
            {
                ChemInjlog.Close();
            }
            // The reader flag is cleared before the port is closed, and DoEvents runs once before
            // Close so queued UI messages are handled first.
            this.serialReaderEnabled = false;
            if (serialPort.IsOpen)
            {
                Application.DoEvents();
                serialPort.Close();
            }
            // All three TCP flags are cleared before the socket is closed. The network stream is
            // closed first only while the client reports a connection.
            tcpReaderEnabled = false;
            tcpSocketOpened = false;
            tcpSocketPollStatus = false;
            if (tcpSocket != null)
            {
                if (tcpSocket.Connected)
                {
                    if (tcpSocket.Client != null)
                    {
                        tcpSocket.GetStream().Close();
                    }
                }
                tcpSocket.Close();
            }
            // Each child window is closed and then disposed. The null checks skip windows that
            // were never created.
            if (busyWait != null)
            {
                busyWait.Close();
                busyWait.Dispose();
            }

            if (debug != null)
            {
                debug.Close();
                debug.Dispose();
            }
            if (hourlyVolume != null)
            {
                hourlyVolume.Close();
                hourlyVolume.Dispose();
            }
            if (nfm != null)
            {
                nfm.Close();
                nfm.Dispose();
            }
            if (zeroForm != null)
            {
                zeroForm.Close();
                zeroForm.Dispose();
            }
            if (specGrav != null)
            {
                specGrav.Close();
                specGrav.Dispose();
            }
            if (settings != null)
            {
                settings.Close();
                settings.Dispose();
            }
            if (mbSettings != null)
            {
                mbSettings.Close();
                mbSettings.Dispose();
            }
            if (saveSettings != null)
            {
                saveSettings.Close();
                saveSettings.Dispose();
            }
            if (loadSettings != null)
            {
                loadSettings.Close();
                loadSettings.Dispose();
            }
            if (rebootWarning != null)
            {
                rebootWarning.Close();
                rebootWarning.Dispose();
            }
        }

        /// <summary>
        /// The refresh result is discarded; the status text set during the refresh is the only
        /// feedback.
        /// </summary>
        private void btnRefreshInfo_Click(object sender, EventArgs e)
        {
            RefreshInfo_BusyWait();
        }

        /// <summary>
        /// Runs a refresh inside a modal frmBusyWait and returns the dialog's WasSuccessful. It
        /// uses RC_RefreshInfo in remote configuration and RefreshInfo over a local link.
        /// bRefreshing is true only while the dialog is open. With no remote mode and no open link
        /// it returns false without showing anything.
        /// </summary>
        private bool RefreshInfo_BusyWait()
        {
            if (bRemoteConfig)
            {
                bRefreshing = true;
                // A new dialog is created each time and stored in busyWait, which SendCommand
                // inspects to decide whether to retry.
                busyWait = new frmBusyWait(this, new frmBusyWait.WorkDelegate(RC_RefreshInfo));
                busyWait.ShowDialog();
                bRefreshing = false;
                return busyWait.WasSuccessful;
            }
            else if (serialPort.IsOpen || tcpSocketOpened)
            {
                bRefreshing = true;
                busyWait = new frmBusyWait(this, new frmBusyWait.WorkDelegate(RefreshInfo));
                busyWait.ShowDialog();
                bRefreshing = false;
                return busyWait.WasSuccessful;
            }
            return false;
        }

        /// <summary>
        /// The result is discarded, as with the refresh button.
        /// </summary>
        private void btnApplyAllSettings_Click(object sender, EventArgs e)
        {
            ApplyAllSettings_BusyWait();
        }

        /// <summary>
        /// Runs ApplyAllSettings in a new modal frmBusyWait, but only while Apply All is yellow and
        /// only when a link is open or remote configuration is on. The result is read from
        /// busyWait.WasSuccessful even when no dialog was started, so in that case it comes from
        /// the instance last stored in busyWait.
        /// </summary>
        private bool ApplyAllSettings_BusyWait()
        {
            if ((serialPort.IsOpen) || bRemoteConfig || tcpSocketOpened)
            {
                if (System.Drawing.Color.Yellow == btnApplyAllSettings.BackColor)
                {
                    busyWait = new frmBusyWait(this, new frmBusyWait.WorkDelegate(ApplyAllSettings));
                    busyWait.ShowDialog();
                }
                if (busyWait.WasSuccessful)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// In remote configuration the check-in is requested only when curOtaCommand is NONE, and
        /// its result is not used. Locally it needs an open serial port or socket.
        /// </summary>
        private void btnForceCheckin_Click(object sender, EventArgs e)
        {
            if (bRemoteConfig)
            {
                if (sfConfig.NCConfigCommand.NONE == curOtaCommand)
                {
                    bool ret = RC_forceCheckin();
                }
            }
            else if ((serialPort.IsOpen) || (tcpSocketOpened))
            {
                forceCheckin();
            }
        }

        /// <summary>
        /// Does the same as btnForceCheckin_Click, so both buttons trigger the same check-in and
        /// settings read.
        /// </summary>
        public void btnUpdateRegisters_Click(object sender, EventArgs e)
        {
            if (bRemoteConfig)
            {
                if (sfConfig.NCConfigCommand.NONE == curOtaCommand)
                {
                    bool ret = RC_forceCheckin();
                }
            }
            else if ((serialPort.IsOpen) || (tcpSocketOpened))
            {
                forceCheckin();
            }
        }

        /// <summary>
        /// Reads the device clock through the remote or local path and shows it with FILL_clock. If
        /// neither path applies, success stays false and the timeout message is shown.
        /// </summary>
        private void readClock_Click(object sender, EventArgs e)
        {
            bool success = false;

            lockButtons();

            statuslabel.Text = "Getting controller clock...";

            if (bRemoteConfig)
            {
                success = RC_GET_clock();
            }
            else if (serialPort.IsOpen || tcpSocketOpened)
            {
                success = GET_clock();
            }

            if (success)
            {
                FILL_clock();
                statuslabel.Text = ("Success");
            }
            else
            {
                statuslabel.Text = ("Timed out getting controller clock");
            }

            unlockButtons();
        }

        /// <summary>
        /// Sets the device clock to the PC time. now0 is the value sent, and the loop rereads the
        /// clock until a reading falls in the same second as now0.
        /// </summary>
        private void syncClockwithPC_Click(object sender, EventArgs e)
        {
            bool success = false;
            lockButtons();

            DateTime now0 = DateTime.Now;
            DateTime now1 = now0;
            do
            {
                now1 = DateTime.Now;
            } while (now1.Second != now0.Second);

            statuslabel.Text = "Syncing controller clock to PC...";

            if (bRemoteConfig)
            {
                // Remotely the clock is read back with RC_GET_clock after setting it, and that
                // read decides success. Locally FILL_clock follows SET_clock directly.
                success = RC_SET_clock(now0);
                if (success)
                {
                    success = RC_GET_clock();
                }
            }
            else if (serialPort.IsOpen || tcpSocketOpened)
            {
                success = SET_clock(now0);
            }

            if (success)
            {
                FILL_clock();
                statuslabel.Text = ("Success");
            }
            else
            {
                statuslabel.Text = ("Timed out syncing controller clock to PC");
            }

            unlockButtons();
        }

        /// <summary>
        /// Sets the device clock to the time chosen in clockselect. The selected value is turned
        /// into text and parsed back with DateTime.TryParse. A parse failure shows Invalid Time
        /// Format and sends nothing. As in syncClockwithPC_Click, the remote path reads the clock
        /// back after setting it.
        /// </summary>
        private void setClock_Click(object sender, EventArgs e)
        {
            bool success = false;

            lockButtons();

            DateTime chosenTime;
            if (DateTime.TryParse(clockselect.Value.ToString(), out chosenTime))
            {
                statuslabel.Text = "Setting controller clock...";

                if (bRemoteConfig)
                {
                    success = RC_SET_clock(chosenTime);
                    if (success)
                    {
                        success = RC_GET_clock();
                    }
                }
                else if (serialPort.IsOpen || tcpSocketOpened)
                {
                    success = SET_clock(chosenTime);
                }

                if (success)
                {
                    FILL_clock();
                    statuslabel.Text = ("Success");
                }
                else
                {
                    statuslabel.Text = ("Timed out setting controller clock");
                }
            }
            else
            {
                statuslabel.Text = ("Invalid Time Format");
            }

            unlockButtons();
        }

        /// <summary>
        /// Hides the stop button and tells the user the calibration is being run from the display.
        /// The manual-calibration steps call it when bCalibratingViaLCD was set during their
        /// command, and then end their own sequence.
        /// </summary>
        private void displayControlledByLCD()
        {
            stopCalibration.Visible = false;

            string caption = "Manual Calibration";
            string message = "Calibration is currently being\ncontrolled by the display.";
            MessageBoxButtons buttons = MessageBoxButtons.OK;
            MessageBoxIcon icon = MessageBoxIcon.Exclamation;

            DialogResult result = MessageBox.Show(message, caption, buttons, icon);
        }

        /// <summary>
        /// Prepares the device for a manual calibration and reports whether the next step may
        /// start. All outcome flags are cleared before calsetup is sent with a 20 s timeout, so
        /// only values set during this command's wait are read. They are checked in priority order:
        /// display control, calibration already running, invalid parameter, then timeout, each with
        /// its own message. True is returned only when the device is waiting for the valve to close
        /// and none of the earlier flags is set. A successful command with no flag set returns
        /// false without a message.
        /// </summary>
        private bool manualCalSetup()
        {
            bool ret = false;

            bCalibratingViaLCD = false;
            bManualCalInProgress = false;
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
                    MessageBoxIcon icon = MessageBoxIcon.Exclamation;

                    DialogResult result = MessageBox.Show(message, caption, buttons, icon);
                }
                else if (bManualCalInvalidParam)
                {
                    string caption = "Manual Calibration Error";
                    string message = "Invalid parameter error...\nCheck sight tube settings.";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Error;

                    DialogResult result = MessageBox.Show(message, caption, buttons, icon);
                }
                else if (bManualCalTimedOut)
                {
                    string caption = "Manual Calibration Error";
                    string message = "Calibration start command timed out.";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Error;

                    DialogResult result = MessageBox.Show(message, caption, buttons, icon);
                }
                else if (bManualCalWaitingValveClose)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Starts a calibration by one of two procedures, chosen by bDeviceIsManualCal. The manual
        /// procedure works only over a local link. After manualCalSetup succeeds it loops through
        /// fill, run and accept-or-redo dialogs, then ends by asking for the tank valve to be
        /// opened, sending caldone and rereading the settings. The timed procedure refuses DISABLED
        /// mode, starts the calibration and, when cic_data.calActive is set, waits for the device
        /// to finish before rereading the settings.
        /// </summary>
        private void forceCal_Click(object sender, EventArgs e)
        {
            bool success = false;

            lockButtons();
            if (bDeviceIsManualCal)
            {
                if (bRemoteConfig)
                {
                    MessageBox.Show("Unable to calibrate in remote configuration.", "ERROR", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                else if (serialPort.IsOpen || tcpSocketOpened)
                {
                    // The stop button is shown from setup onward. displayControlledByLCD, a setup
                    // timeout and a successful caldone hide it again.
                    stopCalibration.Visible = true;
                    if (manualCalSetup())
                    {
                        // Each pass is one fill-and-run attempt. Paths that end the calibration
                        // use break and fall through to the clean-up prompt below. continue is
                        // used only for a low-level retry and after an accepted redo.
                        while (true)
                        {
                            string message = "Step 1: Fill the column.\n\nStep 2: Close the tank valve.\n\nStep 3: Then click OK to continue.";
                            // bManualCalRedo is set by the redo path further down and consumed
                            // here, so only the first prompt after a redo asks the user to refill.
                            if (bManualCalRedo)
                            {
                                bManualCalRedo = false;
                                message = "Step 1: Refill the column.\n\nStep 2: Close the tank valve.\n\nStep 3: Then click OK to continue.";
                            }

                            string caption = "Manual Calibration Fill Column";
                            MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
                            MessageBoxIcon icon = MessageBoxIcon.None;
                            // Button2 is Cancel, so pressing Enter cancels instead of starting the
                            // run.
                            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2;

                            DialogResult result = MessageBox.Show(message, caption, buttons, icon, defaultButton);
                            if (DialogResult.OK == result)
                            {
                                bCalibratingViaLCD = false;
                                //Start Manual Calibration Output
                                stopCalibration.Visible = true;
                                // The outcome flags are cleared before cal is sent, so the checks
                                // below see only what this run produced. The 300-second timeout
                                // (600 over TCP) covers the run itself.
                                bManualCalNotSetup = false;
                                bManualCalFailed = false;
                                bManualCalTimedOut = false;
                                bManualCalLowLevel = false;
                                bManualCalSuccess = false;
                                bManualCancelled = false;
                                if (SendCommand(SerialCommand.CIC_0_CALSTART, "cic 0 cal", 300))
                                {
                                    // The outcomes are checked in this fixed order and the first
                                    // flag that is set wins. If none is set, the run is reported
                                    // as timed out.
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
                                        icon = MessageBoxIcon.Error;
                                        MessageBox.Show(message, caption, buttons, icon);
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
                                        icon = MessageBoxIcon.Error;
                                        MessageBox.Show(message, caption, buttons, icon);
                                        break;
                                    }
                                    else if (bManualCalLowLevel)
                                    {
                                        // A low level offers a retry. Yes returns to the fill
                                        // prompt and reruns cal without resending calsetup; No
                                        // stops the calibration through StopCalibration.
                                        caption = "Manual Calibration Error";
                                        message = "Level is too low.\nDo you want to retry?";
                                        buttons = MessageBoxButtons.YesNo;
                                        icon = MessageBoxIcon.Error;
                                        defaultButton = MessageBoxDefaultButton.Button2;
                                        result = MessageBox.Show(message, caption, buttons, icon, defaultButton);
                                        if (DialogResult.Yes == result)
                                        {
                                            //User just wants to refill the column
                                            continue;
                                        }
                                        else
                                        {
                                            //User wants to stop now
                                            bCalibratingViaLCD = false;
                                            // bCalibratingViaLCD is cleared just before each such
                                            // call, so a true value afterwards can only come from
                                            // that exchange.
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
                                    else if (bManualCancelled)
                                    {
                                        statuslabel.Text = "Calibration Cancelled";
                                        break;
                                    }
                                    else if (bManualCalSuccess)
                                    {
                                        caption = "Manual Calibration Done";
                                        // The pump constant is shown in quarts per day or per
                                        // hour, depending on bPumpConstInQPD, with four decimals;
                                        // for example 1.5 shows as 1.5000. No is the default
                                        // button, so Enter does not accept the calibration.
                                        if (bPumpConstInQPD)
                                        {
                                            message = "Pump Constant (qt/day): " + manualCalPumpConstant.ToString("0.0000") +
                                                      "\n Voltage at Calibration (mV): " + manualCalVoltage.ToString() +
                                                       "\n\n Do you want to accept this calibration?";
                                        }
                                        else
                                        {
                                            message = "Pump Constant (qt/hr): " + manualCalPumpConstant.ToString("0.0000") +
                                                       "\n Voltage at Calibration (mV): " + manualCalVoltage.ToString() +
                                                        "\n\n Do you want to accept this calibration?";
                                        }
                                        buttons = MessageBoxButtons.YesNo;
                                        icon = MessageBoxIcon.Question;
                                        defaultButton = MessageBoxDefaultButton.Button2;
                                        result = MessageBox.Show(message, caption, buttons, icon, defaultButton);
                                        if (DialogResult.Yes == result)
                                        {
                                            //User  wants to save the calibration
                                            bCalibratingViaLCD = false;
                                            // Yes saves with calsave (20 s). The loop then ends
                                            // whatever the result, and the clean-up prompt
                                            // follows.
                                            if (SendCommand(SerialCommand.CIC_CAL_SAVE, "cic 0 calsave", 20))
                                            {
                                                if (bCalibratingViaLCD)
                                                {
                                                    displayControlledByLCD();
                                                }
                                            }
                                            else
                                            {
                                                statuslabel.Text = "Timed out saving calibration";
                                            }
                                            break;
                                        }
                                        else
                                        {
                                            if (DialogResult.No == result)
                                            {
                                                //User wants to cancel this calibration and start over
                                                bCalibratingViaLCD = false;
                                                // No asks the device to redo the run. bManualCalRedo
                                                // is set before calredo is sent, so the next fill
                                                // prompt asks for a refill. On success the setup
                                                // flags are cleared and the loop restarts at that
                                                // prompt; a failed send ends the loop.
                                                bManualCalRedo = true;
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
                                                        //Start Manual Calibration Output
                                                        stopCalibration.Visible = true;
                                                        bManualCalInProgress = false;
                                                        bManualCalInvalidParam = false;
                                                        bManualCalTimedOut = false;
                                                        bManualCalWaitingValveClose = false;
                                                        continue;
                                                    }
                                                }
                                                else
                                                {
                                                    statuslabel.Text = "Timed out sending REDO command";
                                                }
                                                break;
                                            }
                                            else
                                            {
                                                //Cancelled
                                                bCalibratingViaLCD = false;
                                                // Any answer other than Yes or No stops the
                                                // calibration and reports Calibration Exited.
                                                if (StopCalibration())
                                                {
                                                    if (bCalibratingViaLCD)
                                                    {
                                                        displayControlledByLCD();
                                                    }
                                                    else
                                                    {
                                                        statuslabel.Text = "Calibration Exited";
                                                    }
                                                }
                                                else
                                                {
                                                    statuslabel.Text = "Timed out stopping calibration";
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A run whose command completed but set none of the
                                        // outcome flags is reported as a timeout.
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
                                //Cancelled
                                statuslabel.Text = "Stopping Calibration ...";
                                bCalibratingViaLCD = false;
                                // Cancel at the fill prompt stops the calibration on the device
                                // before leaving the loop.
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
                        //Clean up
                        string caption1 = "Make sure the tank valve is open.\n\nThen click OK to continue.";
                        string message1 = "Manual Calibration Open Valve";
                        MessageBoxButtons buttons1 = MessageBoxButtons.OK;
                        MessageBoxIcon icon1 = MessageBoxIcon.None;
                        MessageBoxDefaultButton defaultButton1 = MessageBoxDefaultButton.Button1;
                        // This prompt runs after every exit from the loop, failures included,
                        // because the user was told to close the tank valve for the run. caldone
                        // is sent only if the user confirms with OK.
                        DialogResult result1 = MessageBox.Show(caption1, message1, buttons1, icon1, defaultButton1);
                        if (DialogResult.OK == result1)
                        {
                            if (SendCommand(SerialCommand.CIC_CAL_DONE, "cic 0 caldone", 20))
                            {
                                stopCalibration.Visible = false;
                                statuslabel.Text = "Getting controller parameters...";
                                success = GET_settingsController(false);
                                if (!success)
                                {
                                    statuslabel.Text = ("Timed out getting controller parameters");
                                }
                                else
                                {
                                    FILL_settingsController();
                                    statuslabel.Text = ("Success");
                                }
                            }
                            else
                            {
                                statuslabel.Text = "Timed out ending calibration";
                            }
                        }
                    }
                    else if (!success)
                    {
                        // Setup failures that already showed a message (display control, in
                        // progress, invalid parameter, timeout) or came from ABORT get no status
                        // text here. Only an unexplained failure sets it. success is always false
                        // at this point.
                        if ((curCommand != SerialCommand.ABORT) && (!bCalibratingViaLCD) && !bManualCalInProgress &&
                            !bManualCalInvalidParam && !bManualCalTimedOut)
                        {
                            stopCalibration.Visible = false;
                            statuslabel.Text = ("Timed out getting manual cal setup");
                        }
                    }
                }
            }
            else  //TIMED CAL
            {
                // maxTime is the number of seconds to wait for the run to finish. MANUAL mode adds
                // 30 minutes: 5 + 30 × 60 = 1805 seconds, which SendCommand1 doubles to 3610 over
                // TCP.
                int maxTime = 5;
                if (Chem_Inj_Data_V3.CIC_OP_MODE.DISABLED == cic_data.mode)
                {
                    MessageBox.Show("Unable to calibrate in DISABLED mode", "FAILED", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    // DISABLED mode returns before anything is sent, after unlocking the controls.
                    unlockButtons();
                    return;
                }
                else if (Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL == cic_data.mode)
                {
                    maxTime += 30 * 60;
                }

                statuslabel.Text = ("Starting Calibration: Pump 1...");

                if (bRemoteConfig)
                {
                    // The remote result is not stored, so success stays false and the local steps
                    // below are skipped.
                    RC_ForceCalibration();
                }
                else if (serialPort.IsOpen || tcpSocketOpened)
                {
                    // A failed start returns early unless curCommand is ABORT. After an abort the
                    // method still checks calActive and rereads the settings.
                    success = SendCommand(SerialCommand.CIC_0_CALSTART, "cic 0 cal", 20);
                    if (success)
                    {
                        statuslabel.Text = ("Success");
                    }
                    else if (curCommand != SerialCommand.ABORT)
                    {
                        statuslabel.Text = ("Timed out starting calibration: Pump 1");
                        unlockButtons();
                        return;
                    }
                    if (cic_data.calActive)
                    {
                        statuslabel.Text = ("Calibrating Pump 1... Please wait...");
                        // An empty command string sends nothing, so this only waits, up to
                        // maxTime, for curCommand to leave CIC_0_CALFINISH. Its result is
                        // overwritten by the settings read that follows, which always runs.
                        success = SendCommand(SerialCommand.CIC_0_CALFINISH, "", maxTime);
                    }

                    statuslabel.Text = "Getting controller parameters...";
                    success = GET_settingsController(false);
                    if (!success)
                    {
                        statuslabel.Text = ("Timed out getting controller parameters");
                    }
                    else
                    {
                        FILL_settingsController();
                        statuslabel.Text = ("Success");
                    }
                }
            }

            unlockButtons();
        }

        /// <summary>
        /// Turns the pump output off: relay 0 with value 0 remotely, or cic 0 pump 0 locally with a
        /// 5 s timeout. With no remote mode and no open link, success stays false and the timeout
        /// text is shown.
        /// </summary>
        private void pumpOff_Click(object sender, EventArgs e)
        {
            bool success = false;

            lockButtons();

            statuslabel.Text = "Setting controller pump off...";

            if (bRemoteConfig)
            {
                success = RC_SET_relay(0, 0);
            }
            else if (serialPort.IsOpen || tcpSocketOpened)
            {
                success = SendCommand(SerialCommand.CIC_PUMP, "cic 0 pump 0", 5);
            }

            if (!success)
            {
                statuslabel.Text = ("Timed out setting controller pump off");
            }
            else
            {
                statuslabel.Text = ("Success");
            }

            unlockButtons();
        }

        /// <summary>
        /// Mirrors pumpOff_Click with value 1: relay 0 is set to 1 remotely, and cic 0 pump 1 is
        /// sent locally.
        /// </summary>
        private void pumpOn_Click(object sender, EventArgs e)
        {
            bool success = false;

            lockButtons();

            statuslabel.Text = "Setting controller pump on...";

            if (bRemoteConfig)
            {
                success = RC_SET_relay(0, 1);
            }
            else if (serialPort.IsOpen || tcpSocketOpened)
            {
                success = SendCommand(SerialCommand.CIC_PUMP, "cic 0 pump 1", 5);
            }

            if (!success)
            {
                statuslabel.Text = ("Timed out setting controller pump on");
            }
            else
            {
                statuslabel.Text = ("Success");
            }

            unlockButtons();
        }

        /// <summary>
        /// The valve uses relay 1 remotely and cic 0 valve locally. Opening it is value 0 on both
        /// paths.
        /// </summary>
        private void valveOpen_Click(object sender, EventArgs e)
        {
            bool success = false;

            lockButtons();

            statuslabel.Text = "Setting controller valve open...";

            if (bRemoteConfig)
            {
                success = RC_SET_relay(1, 0);
            }
            else if (serialPort.IsOpen || tcpSocketOpened)
            {
                success = SendCommand(SerialCommand.CIC_VALVE, "cic 0 valve 0", 5);
            }

            if (!success)
            {
                statuslabel.Text = ("Timed out setting controller valve open");
            }
            else
            {
                statuslabel.Text = ("Success");
            }

            unlockButtons();
        }

        /// <summary>
        /// Closing the valve uses value 1, on relay 1 or with cic 0 valve 1; otherwise it matches
        /// valveOpen_Click.
        /// </summary>
        private void valveClose_Click(object sender, EventArgs e)
        {
            bool success = false;

            lockButtons();

            statuslabel.Text = "Setting controller valve closed...";

            if (bRemoteConfig)
            {
                success = RC_SET_relay(1, 1);
            }
            else if (serialPort.IsOpen || tcpSocketOpened)
            {
                success = SendCommand(SerialCommand.CIC_VALVE, "cic 0 valve 1", 5);
            }

            if (!success)
            {
                statuslabel.Text = ("Timed out setting controller valve closed");
            }
            else
            {
                statuslabel.Text = ("Success");
            }

            unlockButtons();
        }
    }
}
