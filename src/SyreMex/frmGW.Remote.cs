/*
 * Runs the remote-configuration session for one Modbus device reached through the gateway over the
 * serial port or a TCP socket. RemoteStateMachine is the single entry point: callers pass the
 * state to enter, and it issues gateway commands through mbcommand, chains states with goto case
 * in the same call, and returns where it stopped. Two timers carry the session between calls:
 * wakeupTimer counts down the wait for a sleeping device, and TCPkeepalive keeps the socket busy
 * once connected. RemoteConfig_launch opens the configuration window that fits the device type,
 * and REMOTE_DISCONNECTED disposes those windows again. ShowRegisterView opens the per-device
 * register window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Timers;
using System.Net.Sockets;

namespace SyreMex
{
    public partial class frmGW : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_Gateway
    {
        //-------------------------- RemoteStateMachine() -------------------------------
        public RemoteState RemoteStateMachine(RemoteState newState)
        {
            // Holds the result of the most recent mbcommand call; each step that checks it reads
            // the value from the command issued just before.
            bool rc = false;
            // The requested state is stored before the switch, so the switch dispatches on it, and
            // each case that follows overwrites curState with the state the session actually ends
            // up in, which is what the method returns.
            curState = newState;
            // The session log is opened on the first call while it is closed and then reused by
            // every later state, so one log file can span several calls, from the query through
            // wakeup and connect to disconnect.
            if (!GWConfiglog.isOpen)
            {
                // The log file name carries the current local time down to seconds, for example
                // REMOTE_CONFIG_ followed by date, underscore and time, so each new log opened in
                // a later second gets its own file in the configuration log folder.
                GWConfiglog = new Logger("REMOTE_CONFIG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.ConfigLogsDir);
                GWConfiglog.Open();
                // The gateway radio address for the header is read from the second column of row
                // index 6 of gwconfiglist, so that list must already hold at least seven rows
                // before the first call.
                GWConfiglog.AppendToLog("Remote Configuration Log: IP Address=" + ip + ", Port=" + port.ToString() + ", Gateway Modbus ID=" + gwModbusID.ToString() + ", Gateway Radio Address=" + gwconfiglist.Items[6].SubItems[1].Text, true);
            }
            switch (curState)
            {
                // An unlisted state only sets curState to REMOTE_DISCONNECTED and breaks, so none
                // of the cleanup in the REMOTE_DISCONNECTED case runs on this path.
                default:
                    curState = RemoteState.REMOTE_DISCONNECTED;
                    break;

                case RemoteState.REMOTE_QUERY_MODBUS_DEVICE_INFO:
                    // Without an open serial port or TCP socket no command can reach the gateway,
                    // so the session jumps straight into the disconnect cleanup.
                    if (serialPort.IsOpen == false && tcpSocketOpened == false)
                    {
                        curState = RemoteState.REMOTE_DISCONNECTED;
                        goto case RemoteState.REMOTE_DISCONNECTED;
                    }
                    GWConfiglog.AppendToLog("Session Started with Modbus ID " + configModbusDevice.ToString(), true);
                    configStatus.Text = "Connecting...";
                    // Update repaints the form now, so "Connecting..." is shown before the
                    // blocking query below runs on this thread.
                    this.Update();
                    lockButtons();

                    // issue 'mb show <device>' and get parent address, device ID and app ver
                    GWConfiglog.AppendToLog("Querying Modbus device information: Modbus ID " + configModbusDevice.ToString(), true);
                    // When extended info is supported, the show2 form of the query is sent instead
                    // of show; both take the Modbus ID as their only argument.
                    if (extended_info_supported)
                        rc = mbcommand(GWCommand.MB_SHOW_CONFIG, "mb show2 " + configModbusDevice.ToString());
                    else
                        rc = mbcommand(GWCommand.MB_SHOW_CONFIG, "mb show " + configModbusDevice.ToString());

                    // On a failed query the state is set and the switch left with break rather
                    // than goto, so the form's config windows and session fields are not reset
                    // here; curCommand is cleared only on this path.
                    if (rc == false)
                    {
                        curCommand = GWCommand.NONE;
                        configStatus.Text = "Failed to Connect";
                        GWConfiglog.AppendToLog("Failed querying Modbus device information: Modbus ID " + configModbusDevice.ToString(), true);
                        unlockButtons();
                        curState = RemoteState.REMOTE_DISCONNECTED;
                        break;
                    }
                    else
                    {
                        // After a successful query the device type is still checked: an unknown
                        // type counts as a failure only when both the node address and the Modbus
                        // ID are non-zero. For example, unknown type with node address 0 is not
                        // rejected here and goes on to the later checks.
                        if ((configDeviceType == (byte)DevTypes.DEV_TYPE_UNKNOWN) && (configNodeAddress != 0) && (configModbusDevice != 0))
                        {
                            configStatus.Text = "Failed to Connect";
                            GWConfiglog.AppendToLog("Failed querying Modbus device information: Modbus ID " + configModbusDevice.ToString(), true);
                            unlockButtons();
                            curState = RemoteState.REMOTE_DISCONNECTED;
                            goto case RemoteState.REMOTE_DISCONNECTED;
                        }
                    }

                    // The gateway itself must allow remote configuration; if not, the user gets a
                    // modal error and the session is torn down before any radio command is sent.
                    if (gw_remote_config_supported == false)
                    {
                        configStatus.Text = "Failed to Connect";
                        GWConfiglog.AppendToLog("Gateway firmware version must be updated to version 7.75 or later, to support remote configuration.", true);
                        MessageBox.Show("Gateway firmware version must be updated to version 7.75 or later, to support remote configuration.", "Remote Configuration Not Supported", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        unlockButtons();
                        curState = RemoteState.REMOTE_DISCONNECTED;
                        goto case RemoteState.REMOTE_DISCONNECTED;
                    }

                    // if sleeper, prepare OTA wakeup
                    if (config_isSleeper)
                    {
                        // The flag is cleared before the route query so that a true value left
                        // from an earlier session cannot pass the parent check below; only
                        // something done during this query can make it true again.
                        configParentSupportsRemoteConfig = false;
                        // issue 'route show' command
                        GWConfiglog.AppendToLog("Querying route information: Node Address " + configNodeAddress.ToString(), true);
                        // Sleeping devices are woken through their parent, so the route is queried
                        // to find that parent; configParent is then used in the log lines and
                        // messages below.
                        rc = mbcommand(GWCommand.ROUTE_SHOW_CONFIG_PARENT, "route show");
                        if (rc == false)
                        {
                            configStatus.Text = "Failed to Connect";
                            GWConfiglog.AppendToLog("Failed querying route information: Node Address " + configNodeAddress.ToString(), true);
                            unlockButtons();
                            curState = RemoteState.REMOTE_DISCONNECTED;
                            break;
                        }
                        else if (!configParentSupportsRemoteConfig)
                        {
                            configStatus.Text = "Failed to Connect";
                            GWConfiglog.AppendToLog("Remote configuration not supported: " + configParent + "'s radio firmware must be upgraded to support remote configuration", true);
                            MessageBox.Show(configParent + "'s radio firmware must be upgraded to support remote configuration.", "Remote Configuration Not Supported", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            unlockButtons();
                            curState = RemoteState.REMOTE_DISCONNECTED;
                            goto case RemoteState.REMOTE_DISCONNECTED;
                        }

                        // Both the sleeper and non-sleeper paths unlock the buttons and fall into
                        // REMOTE_WAKEUP in the same call through the goto that follows.
                        unlockButtons();
                        curState = RemoteState.REMOTE_WAKEUP;
                    }
                    else
                    {
                        unlockButtons();
                        curState = RemoteState.REMOTE_WAKEUP;
                    }
                    goto case RemoteState.REMOTE_WAKEUP;

                case RemoteState.REMOTE_WAKEUP:
                    // The link is checked again because REMOTE_WAKEUP can also be requested
                    // directly by a caller, not only reached from the query case.
                    if (serialPort.IsOpen == false && tcpSocketOpened == false)
                    {
                        curState = RemoteState.REMOTE_DISCONNECTED;
                        goto case RemoteState.REMOTE_DISCONNECTED;
                    }
                    #region ATTEMPT_WAKEUP
                    //// all devices must support remote configuration if this far
                    if (frmMain.SupportsRemoteConfig((frmMain.DevType)configDeviceType, configMainVerNum, configRadioVerNum))
                    {
                        // The Configure column is made read-only so another device cannot be
                        // picked while this session runs; the disconnect cleanup makes it editable
                        // again.
                        deviceList.Columns["Configure"].ReadOnly = true;

                        // if sleeper, initiate OTA wakeup
                        if (config_isSleeper && configNodeAddress != 0 && configModbusDevice != 0)
                        {
                            btnStartConfig.Text = "Cancel";
                            // The Cancel button is shown but kept disabled while the arm command
                            // runs; REMOTE_WAKEUP_WAIT enables it afterwards.
                            btnStartConfig.Enabled = false;
                            configStatus.Text = "Connecting...";
                            GWConfiglog.AppendToLog("Arming wakeup on " + configParent + " for " + (frmMain.isSentinel((frmMain.DevType)configDeviceType) ? "3" : "6") + " minutes", true);
                            // The wake window in minutes is the last argument: 3 for device types
                            // frmMain.isSentinel reports true for, otherwise 6. The log line above
                            // uses the same choice.
                            rc = mbcommand(GWCommand.RADIO_OTA_WAKE_ARM, "radio ota wake " + configNodeAddress.ToString() + " " + (frmMain.isSentinel((frmMain.DevType)configDeviceType) ? "3" : "6"));
                            if (rc)
                            {
                                GWConfiglog.AppendToLog("Wakeup armed on " + configParent, true);
                                GWConfiglog.AppendToLog("Connecting to Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString(), true);
                                // The connect is sent with the extra arguments 0 and null and its
                                // result is not checked; whether the device answers is then
                                // tracked only by the countdown started below.
                                mbcommand(GWCommand.RADIO_OTA_CONNECT, "radio ota connect " + configNodeAddress.ToString(), 0, null);
                                wakeupTimer.Stop();
                                // The countdown is the wake window plus 15 seconds: 3 × 60 + 15 =
                                // 195 for sentinel types and 6 × 60 + 15 = 375 otherwise.
                                // Totalizer V2 is then forced to 195 seconds, while the wake
                                // command above still used the isSentinel choice.
                                wakeup_seconds = (frmMain.isSentinel((frmMain.DevType)configDeviceType) ? 60 * 3 + 15 : 60 * 6 + 15);
                                if ((byte)DevTypes.DEV_TYPE_TOTALIZERV2 == configDeviceType)
                                {
                                    wakeup_seconds = 60 * 3 + 15;
                                }
                                // One-second ticks drive wakeup_wait_timer_elapsed, which lowers
                                // wakeup_seconds by one per tick and ends the session when it
                                // reaches zero.
                                wakeupTimer.Interval = 1000;
                                wakeupTimer.Start();
                                configStatus.Text = "Waiting for Modbus Device Beacon";
                                curState = RemoteState.REMOTE_WAKEUP_WAIT;
                                // The method returns REMOTE_WAKEUP_WAIT after the wait case sets
                                // up the form, and the state stays there until another call moves
                                // it on or the timer times it out.
                                goto case RemoteState.REMOTE_WAKEUP_WAIT;
                            }
                            else
                            {
                                configStatus.Text = "Timed Out";
                                GWConfiglog.AppendToLog("Timed out arming wakeup: Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString(), true);
                                unlockButtons();
                                curState = RemoteState.REMOTE_DISCONNECTED;
                                goto case RemoteState.REMOTE_DISCONNECTED;
                            }
                        }
                        // else issue connect command
                        else
                        {
                            // Non-sleeping devices are connected directly, with no wake step; a
                            // successful connect goes straight to REMOTE_CONNECTED in this same
                            // call.
                            if (configNodeAddress != 0 && configModbusDevice != 0)
                            {
                                GWConfiglog.AppendToLog("Connecting Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString(), true);
                                rc = mbcommand(GWCommand.RADIO_OTA_CONNECT, "radio ota connect " + configNodeAddress.ToString());
                                if (rc)
                                {
                                    curState = RemoteState.REMOTE_CONNECTED;
                                    goto case RemoteState.REMOTE_CONNECTED;
                                }
                                else
                                {
                                    configStatus.Text = "Timed Out";
                                    GWConfiglog.AppendToLog("Timed out connecting: Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString(), true);
                                    unlockButtons();
                                    curState = RemoteState.REMOTE_DISCONNECTED;
                                    goto case RemoteState.REMOTE_DISCONNECTED;
                                }
                            }
                            else
                            {
                                configStatus.Text = "Failed to Connect";
                                GWConfiglog.AppendToLog("Unknown error: Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString(), true);
                                unlockButtons();
                                curState = RemoteState.REMOTE_DISCONNECTED;
                                goto case RemoteState.REMOTE_DISCONNECTED;
                            }
                        }
                    }
                    else
                    {
                        configStatus.Text = "Device Not Supported";
                        // Chemical Injection V3 gets its own wording, but both branches show a
                        // modal error and then run the same teardown.
                        if ((byte)DevTypes.DEV_TYPE_CHEM_INJ_V3 == configDeviceType)  // CHEMINJV3
                        {
                            GWConfiglog.AppendToLog("Remote configuration is not supported for Chemical Injection V3 devices. Connect via Modbus or the FenleTec Toolkit to configure.", true);
                            MessageBox.Show("Remote configuration is not supported for Chemical Injection V3 devices. Connect via Modbus or the FenleTec Toolkit to configure.", "Remote Configuration Not Supported", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                        else
                        {
                            GWConfiglog.AppendToLog("Remote configuration is not supported for this device. Connect via Modbus or the FenleTec Toolkit to configure.", true);
                            MessageBox.Show("Remote configuration is not supported for this device. Connect via Modbus or the FenleTec Toolkit to configure.", "Remote Configuration Not Supported", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                        unlockButtons();
                        curState = RemoteState.REMOTE_DISCONNECTED;
                        goto case RemoteState.REMOTE_DISCONNECTED;
                    }
                    #endregion

                // Entered only from the wakeup step in this code. It enables the Cancel button so
                // the user can stop the wait, switches the progress bar to marquee, and breaks so
                // the method returns while the timer keeps counting.
                case RemoteState.REMOTE_WAKEUP_WAIT:
                    btnStartConfig.Text = "Cancel";
                    btnStartConfig.Enabled = true;
                    this.Update();
                    configProg.Style = ProgressBarStyle.Marquee;
                    configProg.Value = 0;
                    unlockButtons();
                    break;

                // Cancelling while waiting disarms the parent's wakeup by sending a wake window of
                // 0; the disarm is skipped when no node address is known, and its result is not
                // checked before the teardown.
                case RemoteState.REMOTE_WAKEUP_CANCEL:
                    if (serialPort.IsOpen == false && tcpSocketOpened == false)
                    {
                        curState = RemoteState.REMOTE_DISCONNECTED;
                        goto case RemoteState.REMOTE_DISCONNECTED;
                    }
                    if (configNodeAddress != 0)
                    {
                        GWConfiglog.AppendToLog("Disarming wakeup on " + configParent, true);
                        mbcommand(GWCommand.RADIO_OTA_WAKE_DISARM, "radio ota wake " + configNodeAddress.ToString() + " 0");
                    }
                    configStatus.Text = "Cancelled";
                    GWConfiglog.AppendToLog("Configuration cancelled by user", true);
                    curState = RemoteState.REMOTE_DISCONNECTED;
                    goto case RemoteState.REMOTE_DISCONNECTED;

                // Swaps the Start button for the Configure and Cancel buttons and fills the
                // progress bar, marking the device as ready; the configuration window itself is
                // opened by RemoteConfig_launch.
                case RemoteState.REMOTE_CONNECTED:
                    configProg.Style = ProgressBarStyle.Continuous;
                    configProg.Value = 100;
                    btnStartConfig.Text = "Start Configuration";

                    GWConfiglog.AppendToLog("Modbus ID " + configModbusDevice.ToString() + " is Ready for Configuration", true);

                    btnStartConfig.Enabled = false;
                    btnStartConfig.Visible = false;
                    btnConfigure.Visible = true;
                    btnCancel.Visible = true;
                    configStatus.Text = "Modbus Device is Ready";
                    this.Update();

                    // start keepalive timer
                    TCPkeepalive.Stop();
                    // 45 one-second ticks make up one keepalive period; TCPkeepalive_timer_elapsed
                    // counts this value down while the state remains REMOTE_CONNECTED.
                    keepalive_seconds = 45;
                    TCPkeepalive.Interval = 1000;
                    TCPkeepalive.Start();
                    break;

                // Ends a connected session: the sleep command is sent first, its result is kept in
                // rc but not checked, and the teardown follows in any case.
                case RemoteState.REMOTE_GOTO_SLEEP:
                    lockButtons();
                    GWConfiglog.AppendToLog("Disconnecting Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString(), true);
                    rc = mbcommand(GWCommand.RADIO_OTA_SLEEP, "radio ota sleep " + configNodeAddress.ToString());
                    // The flag is cleared before the clear command, and the gateway's entry for
                    // this Modbus ID is cleared and the device info read again, so the device list
                    // reflects any changed network settings.
                    if (nwk_provisioning_changed)
                    {
                        nwk_provisioning_changed = false;
                        mbcommand(GWCommand.MB_CLEAR, "mb clear " + configModbusDevice.ToString());
                        GET_modbusDeviceInfo();
                    }
                    
                    btnStartConfig.Enabled = true;
                    btnStartConfig.Visible = true;
                    btnStartConfig.Text = "Start Configuration";
                    btnConfigure.Visible = false;
                    btnCancel.Visible = false;
                    unlockButtons();
                    configStatus.Text = "Session Ended";

                    curState = RemoteState.REMOTE_DISCONNECTED;
                    goto case RemoteState.REMOTE_DISCONNECTED;

                // Final teardown reached from every failure, cancel, timeout and sleep path: every
                // per-device configuration window still open is cleared of its change log, closed,
                // disposed and set to null, so RemoteConfig_launch builds a fresh one next time.
                case RemoteState.REMOTE_DISCONNECTED:
                    if (config != null)
                    {
                        config.init_changelog();
                        config.Close();
                        config.Dispose();    // for some reason, Close() doesn't dispose or remove references to this object
                        config = null;
                    }
                    if (config_HART != null)
                    {
                        config_HART.init_changelog();
                        // The HART and Link Scout windows also have their vsport reader turned off
                        // before closing, which the other windows do not have.
                        config_HART.vsportReaderEnabled = false;
                        config_HART.Close();
                        config_HART.Dispose();    // for some reason, Close() doesn't dispose or remove references to this object
                        config_HART = null;
                    }
                    if (config_MIOM != null)
                    {
                        config_MIOM.init_changelog();
                        config_MIOM.Close();
                        config_MIOM.Dispose();    // for some reason, Close() doesn't dispose or remove references to this object
                        config_MIOM = null;
                    }
                    if (config_WIOM != null)
                    {
                        config_WIOM.init_changelog();
                        config_WIOM.Close();
                        config_WIOM.Dispose();    // for some reason, Close() doesn't dispose or remove references to this object
                        config_WIOM = null;
                    }
                    if (config_WRSD != null)
                    {
                        config_WRSD?.init_changelog();
                        config_WRSD?.Close();
                        config_WRSD?.Dispose();
                        config_WRSD = null;
                    }
                    if (config_Chem_Inj != null)
                    {
                        config_Chem_Inj.init_changelog();
                        config_Chem_Inj.Close();
                        config_Chem_Inj.Dispose();    // for some reason, Close() doesn't dispose or remove references to this object
                        config_Chem_Inj = null;
                    }
                    if (config_PresScout != null)
                    {
                        config_PresScout.init_changelog();
                        config_PresScout.Close();
                        config_PresScout.Dispose();    // for some reason, Close() doesn't dispose or remove references to this object
                        config_PresScout = null;
                    }
                    if (config_LinkScout != null)
                    {
                        config_LinkScout.init_changelog();
                        config_LinkScout.vsportReaderEnabled = false;
                        config_LinkScout.Close();
                        config_LinkScout.Dispose();    // for some reason, Close() doesn't dispose or remove references to this object
                        config_LinkScout = null;
                    }
                    if (config_TiltScout != null)
                    {
                        config_TiltScout.init_changelog();
                        config_TiltScout.Close();
                        config_TiltScout.Dispose();    // for some reason, Close() doesn't dispose or remove references to this object
                        config_TiltScout = null;
                    }
                    if (config_TotalizerV2 != null)
                    {
                        config_TotalizerV2.init_changelog();
                        config_TotalizerV2.Close();
                        config_TotalizerV2.Dispose();    // for some reason, Close() doesn't dispose or remove references to this object
                        config_TotalizerV2 = null;
                    }
                    if (config_A2SDI12V2 != null)
                    {
                        config_A2SDI12V2.init_changelog();
                        config_A2SDI12V2.Close();
                        config_A2SDI12V2.Dispose();    // for some reason, Close() doesn't dispose or remove references to this object
                        config_A2SDI12V2 = null;
                    }
                    if (config_ChemInjV3 != null)            // CHEMINJV3
                    {
                        config_ChemInjV3.init_changelog();
                        config_ChemInjV3.Close();
                        config_ChemInjV3.Dispose();          // for some reason, Close() doesn't dispose or remove references to this object
                        config_ChemInjV3 = null;
                    }

                    // The session fields are reset so values from this device cannot leak into the
                    // next session; configModbusDevice is left unchanged.
                    nwk_provisioning_changed = false;
                    configDeviceType = (byte)DevTypes.DEV_TYPE_UNKNOWN;
                    configProduct = "";
                    configNodeAddress = 0;
                    configMainVer = "";
                    configMainVerNum = 0;
                    configRadioVer = "";
                    configRadioVerNum = 0;
                    // The sleeper flag resets to true, so unless something sets it false before
                    // the next REMOTE_WAKEUP, the device is treated as a sleeper and the wakeup
                    // path is taken.
                    config_isSleeper = true;
                    configProg.Style = ProgressBarStyle.Continuous;
                    configProg.Value = 0;
                    btnConfigure.Visible = false;
                    btnCancel.Visible = false;
                    btnStartConfig.Visible = true;
                    btnStartConfig.Enabled = true;
                    btnStartConfig.Text = "Start Configuration";
                    // Restores device selection and stops both timers, which makes their handlers
                    // idle even if a tick is still pending.
                    deviceList.Columns["Configure"].ReadOnly = false;
                    wakeupTimer.Stop();
                    TCPkeepalive.Stop();
                    break;
            }
            return curState;
        }
        //-------------------------- RemoteConfig_launch() -------------------------------
        public void RemoteConfig_launch()
        {
            if ((byte)DevTypes.DEV_TYPE_MIOM_V2 == configDeviceType)            // MIOM V2
            {
                if (config_MIOM == null)
                    config_MIOM = new frmGW_ota_config_MIOM(this);
                config_MIOM.Show();
                config_MIOM.Focus();
                config_MIOM.BringToFront();
                config_MIOM.UnlockButtons();
                config_MIOM.nodetype.Text = configProduct;
                config_MIOM.ncconfiglist.Items[0].SubItems[1].Text = configMainVer;
                config_MIOM.ncconfiglist.Items[1].SubItems[1].Text = configRadioVer;
                config_MIOM.ncconfiglist.Items[2].SubItems[1].Text = configNodeAddress.ToString();
                // Rows 3 and 4 show this form's current network index and radio group rather than
                // values read from the device.
                config_MIOM.ncconfiglist.Items[3].SubItems[1].Text = currentNetworkIndex.ToString();
                config_MIOM.ncconfiglist.Items[4].SubItems[1].Text = currentRadioGroup.ToString();
                config_MIOM.getAllParameters();
            }
            else if ((byte)DevTypes.DEV_TYPE_WIOM == configDeviceType)          // WIOM V2
            {
                if (config_WIOM == null)
                    config_WIOM = new frmGW_ota_config_WIOM(this);
                config_WIOM.Show();
                config_WIOM.Focus();
                config_WIOM.BringToFront();
                config_WIOM.UnlockButtons();
                config_WIOM.nodetype.Text = configProduct;
                config_WIOM.ncconfiglist.Items[0].SubItems[1].Text = configMainVer;
                config_WIOM.ncconfiglist.Items[1].SubItems[1].Text = configRadioVer;
                config_WIOM.ncconfiglist.Items[2].SubItems[1].Text = configNodeAddress.ToString();
                config_WIOM.ncconfiglist.Items[3].SubItems[1].Text = currentNetworkIndex.ToString();
                config_WIOM.ncconfiglist.Items[4].SubItems[1].Text = currentRadioGroup.ToString();
                config_WIOM.getAllParameters();
            }
            else if ((byte)DevTypes.DEV_TYPE_WIOM_MINI == configDeviceType)     // WRSD
            {
                if (config_WRSD == null)
                    config_WRSD = new frmWIOModule_MiniA(this);
                config_WRSD.Show();
                config_WRSD.Focus();
                config_WRSD.BringToFront();
                config_WRSD.unlockButtons();
                config_WRSD.configlist.Items[0].SubItems[1].Text = configMainVer;
                config_WRSD.configlist.Items[1].SubItems[1].Text = configRadioVer;
                config_WRSD.configlist.Items[2].SubItems[1].Text = configNodeAddress.ToString();
                // This window gets "Connected" in row 3 instead of network details and refreshes
                // itself through RC_RefreshInfo instead of a parameter read.
                config_WRSD.configlist.Items[3].SubItems[1].Text = "Connected";
                config_WRSD.RC_RefreshInfo();
            }
            else if ((byte)DevTypes.DEV_TYPE_CHEM_INJ == configDeviceType)      // Chemical Injection V2
            {
                if (config_Chem_Inj == null)
                    config_Chem_Inj = new frmGW_ota_config_Chem_Inj(this);
                config_Chem_Inj.Show();
                config_Chem_Inj.Focus();
                config_Chem_Inj.BringToFront();
                config_Chem_Inj.UnlockButtons();
                config_Chem_Inj.nodetype.Text = configProduct;
                config_Chem_Inj.ncconfiglist.Items[0].SubItems[1].Text = configMainVer;
                config_Chem_Inj.ncconfiglist.Items[1].SubItems[1].Text = configRadioVer;
                config_Chem_Inj.ncconfiglist.Items[2].SubItems[1].Text = configNodeAddress.ToString();
                config_Chem_Inj.ncconfiglist.Items[3].SubItems[1].Text = currentNetworkIndex.ToString();
                config_Chem_Inj.ncconfiglist.Items[4].SubItems[1].Text = currentRadioGroup.ToString();
                config_Chem_Inj.getAllParameters();
            }
            else if (frmMain.isHART((frmMain.DevType)configDeviceType))         // HART devices
            {
                if (config_HART == null)
                    config_HART = new frmGW_ota_config_HART(this, frmMain.SupportsRemotePACTware((frmMain.DevType)configDeviceType, configMainVerNum, configRadioVerNum));
                // init_display runs before Show so the window is redrawn for this device before it
                // appears.
                config_HART.init_display();
                config_HART.Show();
                config_HART.Focus();
                config_HART.BringToFront();
                config_HART.UnlockButtonsForDeviceType(configDeviceType);
                config_HART.nodetype.Text = configProduct;
                config_HART.ncconfiglist.Items[0].SubItems[1].Text = configMainVer;
                config_HART.ncconfiglist.Items[1].SubItems[1].Text = configRadioVer;
                config_HART.ncconfiglist.Items[2].SubItems[1].Text = configNodeAddress.ToString();
                config_HART.ncconfiglist.Items[3].SubItems[1].Text = currentNetworkIndex.ToString();
                config_HART.ncconfiglist.Items[4].SubItems[1].Text = currentRadioGroup.ToString();
                config_HART.getAllParameters();
            }
            else if ((byte)DevTypes.DEV_TYPE_PRESSURE_SCOUT == configDeviceType) // Pressure Scout
            {
                if (config_PresScout == null)
                    config_PresScout = new frmPressureScout(this);
                config_PresScout.Show();
                config_PresScout.Focus();
                config_PresScout.BringToFront();
                config_PresScout.unlockButtons();
                // The Pressure Scout list starts with a fixed product name in row 0, shifting
                // versions and node address down to rows 1 to 3, and version-dependent flags are
                // set instead of a parameter read.
                config_PresScout.a2configlist.Items[0].SubItems[1].Text = "Pressure Scout";
                config_PresScout.a2configlist.Items[1].SubItems[1].Text = configMainVer;
                config_PresScout.a2configlist.Items[2].SubItems[1].Text = configRadioVer;
                config_PresScout.a2configlist.Items[3].SubItems[1].Text = configNodeAddress.ToString();
                config_PresScout.setVersionDependentFlags();
            }
            else if ((byte)DevTypes.DEV_TYPE_LINK_SCOUT == configDeviceType) // Link Scout
            {
                if (config_LinkScout == null)
                    config_LinkScout = new frmLinkScout(this);
                config_LinkScout.Show();
                config_LinkScout.Focus();
                config_LinkScout.BringToFront();
                config_LinkScout.unlockButtons();
                config_LinkScout.configlist.Items[0].SubItems[1].Text = "Link Scout";
                config_LinkScout.configlist.Items[1].SubItems[1].Text = configMainVer;
                config_LinkScout.configlist.Items[2].SubItems[1].Text = configRadioVer;
                config_LinkScout.configlist.Items[3].SubItems[1].Text = configNodeAddress.ToString();
                config_LinkScout.setVersionDependentFlags();
            }
            else if ((byte)DevTypes.DEV_TYPE_TILT_MONITOR == configDeviceType
                || (byte)DevTypes.DEV_TYPE_PUMPJACK_MONITOR == configDeviceType
                || (byte)DevTypes.DEV_TYPE_ANGLE_MONITOR == configDeviceType)  // tilt monitor / pumpjack / angle monitor
            {
                if (config_TiltScout == null)
                    config_TiltScout = new frmGW_ota_config_TiltScout(this);
                config_TiltScout.Show();
                config_TiltScout.Focus();
                config_TiltScout.BringToFront();
                config_TiltScout.unlockButtons();
                config_TiltScout.nodetype.Text = configProduct;
                // Three device types share one window; the label in row 0 is chosen from the type,
                // and any type reaching the else is labelled "Thief Hatch".
                if ((byte)DevTypes.DEV_TYPE_PUMPJACK_MONITOR == configDeviceType)
                    config_TiltScout.ncconfiglist.Items[0].SubItems[1].Text = "Pumpjack Monitor";
                else if ((byte)DevTypes.DEV_TYPE_ANGLE_MONITOR == configDeviceType)
                    config_TiltScout.ncconfiglist.Items[0].SubItems[1].Text = "Angle Monitor";
                else
                    config_TiltScout.ncconfiglist.Items[0].SubItems[1].Text = "Thief Hatch";   // TILT_MONITOR variants
                // Rows 1 and 2 are not written here, and row 6 is set to "Sleeping" before the
                // parameter read.
                config_TiltScout.gbSensorZero.Enabled = true;
                config_TiltScout.ncconfiglist.Items[3].SubItems[1].Text = configMainVer;
                config_TiltScout.ncconfiglist.Items[4].SubItems[1].Text = configRadioVer;
                config_TiltScout.ncconfiglist.Items[5].SubItems[1].Text = configNodeAddress.ToString();
                config_TiltScout.ncconfiglist.Items[6].SubItems[1].Text = "Sleeping";
                config_TiltScout.ncconfiglist.Items[7].SubItems[1].Text = currentNetworkIndex.ToString();
                config_TiltScout.ncconfiglist.Items[8].SubItems[1].Text = currentRadioGroup.ToString();
                config_TiltScout.getAllParameters();
            }
            else if ((byte)DevTypes.DEV_TYPE_TOTALIZERV2 == configDeviceType)  // Totalizer V2
            {
                if (config_TotalizerV2 == null)
                    config_TotalizerV2 = new frmGW_ota_config_TotalizerV2(this);
                config_TotalizerV2.Show();
                config_TotalizerV2.Focus();
                config_TotalizerV2.BringToFront();
                config_TotalizerV2.UnlockButtons();
                config_TotalizerV2.nodetype.Text = configProduct;
                config_TotalizerV2.ncconfiglist.Items[0].SubItems[1].Text = configMainVer;
                config_TotalizerV2.ncconfiglist.Items[1].SubItems[1].Text = configRadioVer;
                // Row 3 of this list is skipped; the network index and radio group go into rows 4
                // and 5.
                config_TotalizerV2.ncconfiglist.Items[2].SubItems[1].Text = configNodeAddress.ToString();
                config_TotalizerV2.ncconfiglist.Items[4].SubItems[1].Text = currentNetworkIndex.ToString();
                config_TotalizerV2.ncconfiglist.Items[5].SubItems[1].Text = currentRadioGroup.ToString();
                config_TotalizerV2.getAllParameters();
            }
            else if ((byte)DevTypes.DEV_TYPE_SDI12V2_A == configDeviceType)  // SDI12 V2
            {
                if (config_A2SDI12V2 == null)
                    config_A2SDI12V2 = new frmA2_SDI12v2(this);
                config_A2SDI12V2.Show();
                config_A2SDI12V2.Focus();
                config_A2SDI12V2.BringToFront();
                config_A2SDI12V2.unlockButtons();
                // The SDI12 V2 window gets only product, versions and node address; no parameter
                // read is started here.
                config_A2SDI12V2.a2configlist.Items[0].SubItems[1].Text = configProduct;
                config_A2SDI12V2.a2configlist.Items[1].SubItems[1].Text = configMainVer;
                config_A2SDI12V2.a2configlist.Items[2].SubItems[1].Text = configRadioVer;
                config_A2SDI12V2.a2configlist.Items[3].SubItems[1].Text = configNodeAddress.ToString();
            }
            else if ((byte)DevTypes.DEV_TYPE_CHEM_INJ_V3 == configDeviceType)      // Chemical Injection V3            // CHEMINJV3
            {
                if (config_ChemInjV3 == null)
                    config_ChemInjV3 = new frmChemInjV3(this, false);
                config_ChemInjV3.Show();
                config_ChemInjV3.Focus();
                config_ChemInjV3.BringToFront();
                config_ChemInjV3.unlockButtons();
                config_ChemInjV3.lvConfigList.Items[0].SubItems[1].Text = configProduct;
                config_ChemInjV3.lvConfigList.Items[1].SubItems[1].Text = configMainVer;
                config_ChemInjV3.lvConfigList.Items[2].SubItems[1].Text = configRadioVer;
                // These lists get product and versions only, with no node address row, and the
                // window refreshes itself through RC_RefreshInfo.
                config_ChemInjV3.RC_RefreshInfo();
            }
            else if ((byte)DevTypes.DEV_TYPE_CHEM_INJ_V4 == configDeviceType)      // Chemical Injection V4
            {
                if (config_ChemInjV3 == null)
                    config_ChemInjV3 = new frmChemInjV3(this, true);
                config_ChemInjV3.Show();
                config_ChemInjV3.Focus();
                config_ChemInjV3.BringToFront();
                config_ChemInjV3.unlockButtons();
                config_ChemInjV3.lvConfigList.Items[0].SubItems[1].Text = configProduct;
                config_ChemInjV3.lvConfigList.Items[1].SubItems[1].Text = configMainVer;
                config_ChemInjV3.lvConfigList.Items[2].SubItems[1].Text = configRadioVer;
                config_ChemInjV3.RC_RefreshInfo();
            }
            else
            {
                if (config == null)
                    config = new frmGW_ota_config(this);
                config.Show();
                config.Focus();
                config.BringToFront();
                // The generic window unlocks only the buttons that suit the device type, mirroring
                // the HART branch.
                config.UnlockButtonsForDeviceType(configDeviceType);
                config.nodetype.Text = configProduct;
                config.ncconfiglist.Items[0].SubItems[1].Text = configMainVer;
                config.ncconfiglist.Items[1].SubItems[1].Text = configRadioVer;
                config.ncconfiglist.Items[2].SubItems[1].Text = configNodeAddress.ToString();
                config.ncconfiglist.Items[3].SubItems[1].Text = currentNetworkIndex.ToString();
                config.ncconfiglist.Items[4].SubItems[1].Text = currentRadioGroup.ToString();
                config.getAllParameters();
            }
        }
        //-------------------------- TCPkeepalive_timer_elapsed() -------------------------------
        private void TCPkeepalive_timer_elapsed(Object source, ElapsedEventArgs e)
        {
            keepalive_seconds--;
            if (curState == RemoteState.REMOTE_CONNECTED)
            {
                if (tcpSocketOpened != false && (tcpSocketPollStatus == false || keepalive_seconds == 0))
                    SendString("");
                if (keepalive_seconds == 0)
                    keepalive_seconds = 45;
            }
            else
            {
                keepalive_seconds = 45;
                TCPkeepalive.Stop();
            }
        }
        //-------------------------- wakeup_wait_timer_elapsed() -------------------------------
        private void wakeup_wait_timer_elapsed(Object source, ElapsedEventArgs e)
        {
            if (tcpSocketOpened != false && (tcpSocketPollStatus == false || (wakeup_seconds % 30) == 0))
                SendString("");
            // REMOTE_WAKEUP is accepted as well as REMOTE_WAKEUP_WAIT, because the timer is
            // started in the wakeup case before curState moves on; any other state stops the
            // timer.
            if (curState == RemoteState.REMOTE_WAKEUP_WAIT || curState == RemoteState.REMOTE_WAKEUP)
            {
                if (wakeup_seconds > 0)
                {
                    string[] disptokens;
                    // Splitting on " (" removes the countdown suffix added on the previous tick,
                    // so the base text such as "Waiting for Modbus Device Beacon" is kept and only
                    // the time is replaced.
                    disptokens = configStatus.Text.Split(new string[] { " (" }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (disptokens.Length > 0)
                        this.Invoke(new StringDelegate(update_configstatus), new object[] { disptokens[0] + " (" + string.Format("{0}:{1}", (wakeup_seconds / 60).ToString().PadLeft(2, '0'), (wakeup_seconds % 60).ToString().PadLeft(2, '0')) + ")" });
                    wakeup_seconds--;
                }
                else
                {
                    // When the count reaches zero the status and log are updated through Invoke,
                    // curState is set at once, and the state machine is then run through Invoke so
                    // the full disconnect teardown happens, including stopping this timer.
                    this.Invoke(new StringDelegate(update_configstatus), new object[] { "Configuration Timeout" });
                    this.Invoke(new StringDelegate(log_configStatus), new object[] { "NOTIFICATION: Armed Wakeup Timed Out, Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString() });
                    curState = RemoteState.REMOTE_DISCONNECTED;
                    this.Invoke(new RemoteStateDelegate(RemoteStateMachine), new object[] { RemoteState.REMOTE_DISCONNECTED });
                }
            }
            else
            {
                wakeupTimer.Stop();
            }
        }
        /// <summary>
        /// Delegate target used by the wakeup timer to set the status label through Invoke.
        /// </summary>
        private void update_configstatus(string status)
        {
            configStatus.Text = status;
        }
        /// <summary>
        /// Delegate target used by the wakeup timer to write a timeout line to the session log
        /// through Invoke.
        /// </summary>
        private void log_configStatus(string status)
        {
            GWConfiglog.AppendToLog(status, true);
        }
        //----------------------- ShowRegisterView() --------------------------
        public bool ShowRegisterView(int modbusid)
        {
            bool bSuccess = false;

            if (serialPort.IsOpen || tcpSocketOpened)
            {
                int registerlistindex;
                frmGW_mbshow thisregisterview = null;

                // multiple register list support
                if (gwModbusID == modbusid)
                {
                    if (GWRegisterView != null)
                        thisregisterview = GWRegisterView;
                    else
                    {
                        thisregisterview = new frmGW_mbshow(this, (byte)modbusid);
                        GWRegisterView = thisregisterview;
                    }
                    // The digital output group is shown or hidden on every call, based only on
                    // whether this is a DIN gateway.
                    if (isDINGateway)
                        GWRegisterView.gbDigitalOutputs.Visible = true;
                    else
                        GWRegisterView.gbDigitalOutputs.Visible = false;
                }
                else if (modbusid >= 1 && modbusid <= 240)
                {
                    // Device IDs map to zero-based slots, for example Modbus ID 17 uses slot 16.
                    // An ID whose slot lies beyond the array's length, or any ID outside 1 to 240,
                    // returns false without opening a window.
                    registerlistindex = modbusid - 1;
                    if (registerlistindex < RegisterViewList.Length)
                    {
                        if (RegisterViewList[registerlistindex] != null)
                            thisregisterview = RegisterViewList[registerlistindex];
                        else
                        {
                            thisregisterview = new frmGW_mbshow(this, (byte)modbusid);
                            RegisterViewList[registerlistindex] = thisregisterview;
                        }
                    }
                    else
                        return false;
                }
                else
                    return false;

                // When only one register window may be open, the previous window is closed if it
                // is visible and belongs to another ID; reopening the same ID keeps it.
                if (allowMultipleRegisterViews == false && curRegisterView != null)
                {
                    if (curRegisterView.Visible && curRegisterView != thisregisterview)
                    {
                        curRegisterView.Close();
                    }
                }

                string titlebarstr = "[RegisterView] Modbus Device " + modbusid.ToString();

                // With auto-refresh active the window becomes current and is refreshed directly,
                // without setting the title, clearing fields or showing the busy dialog.
                if (bAutoRefreshActive)
                {
                    curRegisterView = thisregisterview;
                    bSuccess = RefreshRegisterView();
                }
                else
                {
                    thisregisterview.Text = titlebarstr;
                    // The fields, register rows and RouteShow_RadioAddress are cleared before the
                    // refresh, so values from an earlier read are not shown if the new refresh
                    // fails.
                    thisregisterview.deviceType = 255;
                    thisregisterview.tbNodeType.Text = "";
                    thisregisterview.tbNodeName.Text = "";
                    thisregisterview.tbModbusid.Text = "";
                    thisregisterview.tbNodeAddr.Text = "";
                    thisregisterview.tbBattVolt.Text = "";
                    thisregisterview.tbRSSI.Text = "";
                    thisregisterview.noderoute.Text = "";
                    thisregisterview.registerTable.Rows.Clear();
                    RouteShow_RadioAddress = 0;
                    thisregisterview.Show();
                    thisregisterview.BringToFront();
                    curRegisterView = thisregisterview;
                    // The refresh runs under a modal busy-wait dialog that calls
                    // RefreshRegisterView; the dialog's WasSuccessful result becomes the return
                    // value.
                    busyWait = new frmBusyWait(thisregisterview, RefreshRegisterView);
                    busyWait.ShowDialog();
                    bSuccess = busyWait.WasSuccessful;
                }
            }
            return bSuccess;
        }
    }
}
