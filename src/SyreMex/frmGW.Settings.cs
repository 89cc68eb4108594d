/*
 * Controls a gateway over an open serial port or TCP socket by sending text commands and waiting
 * for each reply. It uses these commands to read the gateway's capabilities and settings, apply
 * edited settings, and keep the device and register lists current. Every exchange goes through
 * mbcommand and sendCommand, which set the shared curCommand and then pump UI events until it
 * becomes NONE or ABORT or a deadline passes. Long operations run as work delegates inside a modal
 * frmBusyWait, and while that dialog is visible a failed command is retried. Auto-refresh timers
 * are one-shot, re-arm themselves, and hand the work to the UI thread; they wait whenever
 * curCommand is not NONE.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Drawing;

namespace SyreMex
{
  /// <summary>
  /// Summary description for frmGW.
  /// </summary>
  public partial class frmGW : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_Gateway
  {
    //----------------------------------------------------------------------------

    #region ---------------- Support Functions: Serial Port/TCP ---------------------------------
    
    /****************************************************************
     * mbcommand:
     ****************************************************************/
    public bool mbcommand(GWCommand cmd, string cmdstring, int timeout, frmBusyWait childFormBusyWait = null)
    {
      // A child busy-wait dialog overrides the form's own busyWait field, and whichever dialog is
      // chosen decides whether a failed attempt is retried.
      bool success = true;
      frmBusyWait parentFormBusyWait = busyWait;
      if (childFormBusyWait != null) { parentFormBusyWait = childFormBusyWait; }

      // While a visible busy-wait dialog is up, a failed or timed-out command is resent again and
      // again, with HandleTimeout called between attempts. This continues until the command
      // succeeds or the dialog is cancelled or disposed, and only that exit returns false.
      if (null != parentFormBusyWait && parentFormBusyWait.Visible)
      {
        while (false == sendCommand(cmd, cmdstring, timeout))
        {
          parentFormBusyWait.HandleTimeout();
          if (parentFormBusyWait.WasCancelled || parentFormBusyWait.Disposing || parentFormBusyWait.IsDisposed)
          {
            curCommand = GWCommand.NONE;
            gwstatuslabel.Text = "";
            return false;
          }
        }
      }
      else
      {
        // Without a visible dialog there is one attempt, and on failure curCommand is reset to
        // NONE so that code waiting for NONE is not held up.
        success = sendCommand(cmd, cmdstring, timeout);
        if (false == success) { curCommand = GWCommand.NONE; }
      }

      // The status label is cleared on every exit so the step text set by callers does not linger.
      gwstatuslabel.Text = "";
      return success;
    }
    /****************************************************************
     * sendCommand:
     ****************************************************************/
    public bool sendCommand(GWCommand cmd, string cmdstring, int timeout)
    {
      // Returns false without sending anything when neither the serial port nor the TCP socket is
      // open.
      if ((serialPort.IsOpen) || (tcpSocketOpened))
      {
        // double the timeout if we're on TCP
        if (TCPbox.Checked) { timeout *= 2; }
        // The multipliers stack: a 5-second timeout becomes 10 seconds on TCP, and 30 seconds if
        // high-latency support is also enabled.
        if (enableHighLatencySupportToolStripMenuItem.Checked) { timeout *= 3; }
        cmdEnd = DateTime.Now.AddSeconds(timeout);
        // curCommand is set before the string goes out, and the wait below ends only when it
        // changes away from this value.
        curCommand = cmd;
        if ((cmdstring != null) && (cmdstring != "")) { SendString(cmdstring); }

        // A zero timeout sends the string and returns true at once without waiting, leaving
        // curCommand set to this command.
        if (timeout == 0) { return true; }

        while ((curCommand != GWCommand.NONE) && (curCommand != GWCommand.ABORT))
        {
          // DoEvents keeps processing window messages during the wait. Only code run from here can
          // change curCommand to NONE or ABORT while this loop spins.
          Application.DoEvents();
          if (DateTime.Now >= cmdEnd) { break; }
        }

        // Reaching the deadline and receiving ABORT both count as failure; any other exit means
        // the command finished.
        if ((DateTime.Now >= cmdEnd) || (curCommand == GWCommand.ABORT)) { return false; }

        return true;
      }
      else
        return false;
    }
    /****************************************************************
     * lockButtons:
     ****************************************************************/
    public void lockButtons()
    {
      // Disables the controls that start gateway commands or edit settings while an operation is
      // running.
      gwcloseButton.Enabled = false;
      btnRefreshInfo.Enabled = false;
      btnViewLog.Enabled = false;
      cleariplist.Enabled = false;
      btnUpdate.Enabled = false;
      btnRS485Details.Enabled = false;
      btnApplyAllSettings.Enabled = false;
      nodeCheckerPasswordToolStripMenuItem.Enabled = false;

      radiogroupbox.Enabled = radionetworkbox.Enabled = false;
      gwmodbus.Enabled = uartbox.Enabled = baudbox.Enabled = false;
      rspdelaybox.Enabled = false;
      cryptoOn.Enabled = cryptoKey.Enabled = false;
      deviceList.Enabled = false;
      configStatus.Enabled = configProg.Enabled = btnStartConfig.Enabled = btnConfigure.Enabled = btnCancel.Enabled = false;

      nodeFirmwareManagerToolStripMenuItem.Enabled = false;
      btnViewStatusRegisters.Enabled = false;
    }
    /****************************************************************
     * unlockButtons:
     ****************************************************************/
    public void unlockButtons()
    {
      // Gateway-command buttons come back only when the offline button is disabled, but the
      // settings fields further down are re-enabled in either mode.
      if (offlineButton.Enabled == false)     // Not in offline/simulator mode...
      {
        gwcloseButton.Enabled = true;
        btnRefreshInfo.Enabled = true;
        btnViewLog.Enabled = true;
        btnRS485Details.Enabled = true;
        cleariplist.Enabled = true;
        btnUpdate.Enabled = true;
        btnApplyAllSettings.Enabled = true;
        cryptoOn.Enabled = true;
        if (view_gw_status_registers_supported)
          btnViewStatusRegisters.Enabled = true;


        // The configuration buttons are re-enabled only when a Modbus device has been picked for
        // configuration, meaning configModbusDevice is nonzero.
        if (configModbusDevice != 0)
        {
          btnConfigure.Enabled = btnCancel.Enabled = btnStartConfig.Enabled = true;
        }
      }


      radiogroupbox.Enabled = radionetworkbox.Enabled = true;
      // Feature-gated items follow the capability flags from the last refresh, and the NodeChecker
      // password item also stays off while encryption is checked.
      nodeCheckerPasswordToolStripMenuItem.Enabled = (!cryptoOn.Checked && nc_password_supported);
      gwmodbus.Enabled = uartbox.Enabled = baudbox.Enabled = true;
      rspdelaybox.Enabled = bModbusResponseDelaySupported;
      deviceList.Enabled = true;
      configStatus.Enabled = configProg.Enabled = true;

      cryptoKey.Enabled = true;

      nodeFirmwareManagerToolStripMenuItem.Enabled = sffs_supported;
    }

    private void btnRefreshInfo_Click(object sender, EventArgs e)
    {
      refreshInfo();
    }

    private void refreshInfo()
    {
      // Runs the full gwRefresh under a busy-wait dialog and inspects its results only when it
      // reported success.
      if (gwRefresh_BusyWait()) // success
      {
        // A gateway still in its bootloader is handled first, and the method returns after that.
        // If an application is present it is booted and read again; otherwise the user is offered
        // an application upload.
        if (true == GW_is_in_bootloader)
        {
          if (true == application_found)
          {
            gwstatuslabel.Text = "Booting gateway application...";
            // If booting the application fails the method stops here; otherwise the gateway is
            // read again from the start.
            if (false == mbcommand(GWCommand.FLASH_BOOT, "flash boot", 5)) { return; }
            gwRefresh();
          }
          else
          {
            if (frmMain.checkforMainboardUpdate("modbusGW", gateway_version, true))
            {
              string Message = "No Gateway Application was found on this Gateway. The Gateway Application needs to be updated. Would you like to do this now? (Strongly Recommended)";
              string Caption = "No Gateway Application Found";
              MessageBoxButtons Buttons = MessageBoxButtons.YesNo;
              MessageBoxIcon Icon = MessageBoxIcon.Error;
              DialogResult Result = MessageBox.Show(Message, Caption, Buttons, Icon);

              if (DialogResult.Yes == Result)
              {
                // Gateways with filesystem bootloading upload through fileMgr and are refreshed
                // afterwards, while older firmware falls back to the updateAvailable handler.
                if (true == sffs_bootload_supported)
                {
                  string fname = fileMgr.findNewestFirmware("modbusGW");
                  // The release notes are read from the .txt file with the same name as the
                  // firmware image.
                  fileMgr.setReleaseNotes(frmMain.readReleaseNotes(Path.ChangeExtension(fname, ".txt")));
                  if (fileMgr.setUploadFile(fname))
                  {
                    fileMgr.startUploadingFile();
                    fileMgr.ShowDialog();
                    gwRefresh();
                  }
                }
                else  // legacy firmware
                {
                  updateAvailable_Click(this, null);
                }
              }

            }
            else  // !frmMain.checkforMainboardUpdate("modbusGW", gateway_version, true)
            {
              string Message = "No Gateway Application was found on this Gateway. The Gateway Application needs to be updated, but the firmware has not been downloaded. Check for firmware updates and retry.";
              string Caption = "No Gateway Application Found";
              MessageBoxButtons Buttons = MessageBoxButtons.OK;
              MessageBoxIcon Icon = MessageBoxIcon.Error;
              MessageBox.Show(Message, Caption, Buttons, Icon);
            }
          }
          return;
        } // GW_is_in_bootloader

        // The packets-per-minute warning is shown only once: has_warned_PPM stays true until a
        // gateway reports 0xFFFF. So a value of 61 warns on the first refresh but not on later
        // ones.
        if (gwPPM == 0xFFFF)  // PPM not supported
        {
          has_warned_PPM = false;
        }
        else if (!has_warned_PPM && gwPPM > 60)
        {
          if (MessageBox.Show(
            "WARNING - The radio packets-per-minute for this gateway is currently above the recommended maximum of 60.\nOperation above this limit may cause communication issues and a reduction in the battery life of all remote devices.\n\nWould you like to open the Packet-Per-Minute Calculator?",
            "Radio Packets-Per-Minute Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)
            == DialogResult.Yes)
          {
            // The calculator window is reused unless it was never created or has been closed and
            // disposed.
            if (PPMcalc == null || PPMcalc.IsDisposed) { PPMcalc = new frmPktPerMinCalc(this); }
            PPMcalc.Show(); PPMcalc.BringToFront();
          }
          has_warned_PPM = true;
        }
        // Bootloader checks apply only to filesystem-capable gateways. A missing bootloader ends
        // the method after its prompt, so the version check below is skipped.
        if (sffs_supported)
        {
          if (false == bootloader_found)
          {
            if (frmMain.checkforMainboardUpdate("mbLoader", bootloader_version, true))
            {
              string Message = "No Gateway Bootloader was found on this Gateway.\r\rDO NOT REBOOT OR POWER OFF THE GATEWAY!\r\rThe Gateway Bootloader needs to be updated. Would you like to do this now? (Strongly Recommended)";
              string Caption = "No Gateway Bootloader Found";
              MessageBoxButtons Buttons = MessageBoxButtons.YesNo;
              MessageBoxIcon Icon = MessageBoxIcon.Error;
              if (DialogResult.Yes == MessageBox.Show(Message, Caption, Buttons, Icon))
              {
                string fname = fileMgr.findNewestFirmware("mbLoader");
                fileMgr.setReleaseNotes(frmMain.readReleaseNotes(Path.ChangeExtension(fname, ".txt")));
                if (fileMgr.setUploadFile(fname))
                {
                  fileMgr.startUploadingFile();
                  fileMgr.ShowDialog();
                  gwRefresh();
                }
              }
            }
            else  // !frmMain.checkforMainboardUpdate("mbLoader", bootloader_version, true)
            {
              string Message = "No Gateway Bootloader was found on this Gateway.\r\rDO NOT REBOOT OR POWER OFF THE GATEWAY!\r\rThe Gateway Bootloader needs to be updated, but the Bootloader firmware has not been downloaded. Check for firmware updates and retry.";
              string Caption = "No Gateway Bootloader Found";
              MessageBoxButtons Buttons = MessageBoxButtons.OK;
              MessageBoxIcon Icon = MessageBoxIcon.Error;
              MessageBox.Show(Message, Caption, Buttons, Icon);
            }
            return;
          } // !bootloader_found

          // bootloader was found, check its version:
          if (frmMain.checkforMainboardUpdate("mbLoader", bootloader_version, true))
          {
            // The decimal built here is 2.00, which is 200 with a scale of 2. A bootloader at
            // exactly that version is offered an update only on a DIN gateway.
            if ((bootloader_version != new decimal(200, 0, 0, false, 2)) || isDINGateway)
            {
              System.Text.StringBuilder sb = new System.Text.StringBuilder();
              sb.Append("There is an update to the Gateway Bootloader.");
              sb.Append(" Would you like to apply the update now? (Recommended)");
              string Message = sb.ToString();
              string Caption = "Update Gateway Bootloader";
              MessageBoxButtons Buttons = MessageBoxButtons.YesNo;
              MessageBoxIcon Icon = MessageBoxIcon.Question;
              if (DialogResult.Yes == MessageBox.Show(Message, Caption, Buttons, Icon))
              {
                if (Caption == "Update Gateway Bootloader")
                {
                  string fname = fileMgr.findNewestFirmware("mbLoader");
                  fileMgr.setReleaseNotes(frmMain.readReleaseNotes(Path.ChangeExtension(fname, ".txt")));
                  if (fileMgr.setUploadFile(fname))
                  {
                    fileMgr.startUploadingFile();
                    fileMgr.ShowDialog();
                    gwRefresh();
                  }
                }
              }
            }
          }
        }
      }
    }
    /****************************************************************
     * gwRefresh_BusyWait:
     ****************************************************************/
    private bool gwRefresh_BusyWait()
    {
      if ((serialPort.IsOpen) || (tcpSocketOpened))
      {
        // busyWait is stored in the field so that mbcommand, running inside the delegate, sees a
        // visible dialog and retries failed commands. The dialog's WasSuccessful becomes the
        // result.
        busyWait = new frmBusyWait(this, (frmBusyWait.WorkDelegate)gwRefresh);
        busyWait.ShowDialog();
        return busyWait.WasSuccessful;
      }
      else
        return false;
    }
    /****************************************************************
     * gwRefresh:
     ****************************************************************/
    private bool gwRefresh()
    {
      if ((serialPort.IsOpen) || (tcpSocketOpened))
      {
        // Every info row is reset to Unknown with the default background before querying, so a new
        // gateway's list shows no stale values.
        foreach (ListViewItem itm in gwconfiglist.Items)
        {
          itm.SubItems[1].Text = "Unknown";
          itm.SubItems[1].BackColor = System.Drawing.SystemColors.Window;
        }//next itm in gwconfiglist

        // The steps below branch on these flags once the info command has run. Resetting them
        // first means each refresh starts from these defaults rather than from the previous
        // gateway's values.
        isDINGateway = false;
        has_retried_info = false;
        bootloader_found = true;
        application_found = true;
        bootload_supported = true;
        radio_bootload_supported = true;
        encryption_supported = true;
        cryptoOn.Enabled = true;        // could have been disabled by previous gateway if radio doesn't support encryption
        gw_corpID_supported = false;
        nc_password_supported = false;
        uart_baud_and_mode = false;
        esd_supported = false;
        esd64_supported = false;
        remapping_supported = false;
        remapping_v1_supported = false;
        remapping_v3_supported = false;
        remapping_v4_supported = false;
        remapping_v5_supported = false;
        remap_as_floats_supported = false;
        output_module_supported = false;
        output_digital_module_supported = false;
        GW_is_in_bootloader = false;
        sffs_supported = false;
        sffs_bootload_supported = false;
        updateAvailable.Visible = false;
        radioupdateAvailable.Visible = false;
        bootloaderUpdateAvailable.Visible = false;
        gw_remote_config_supported = false;
        gw_radio_remote_config_supported = false;
        gw_remote_sensor_config_supported = false;
        extended_info_supported = false;
        view_gw_status_registers_supported = false;
        gw_channel_scan_supported = false;
        gw_radio_channel_scan_supported = false;
        curEngrRevison = "";   //Used to clear this value when reconnecting to the same device 

        // basic info:
        gwstatuslabel.Text = "Getting product information...";
        // Info is the first query and decides the rest of the sequence. With no answer, encryption
        // is treated as unsupported and its controls are disabled before the method fails.
        if (false == mbcommand(GWCommand.INFO, "info", 5))
        {
          encryption_supported = false;  // can't rely on the info if have no response
          cryptoOn.Checked = false;
          cryptoOn.Enabled = false;
          nodeCheckerPasswordToolStripMenuItem.Enabled = nc_password_supported;
          return false;
        }


        // Gateways with extended info show the type, RSSI, check-in and max-age columns; others
        // hide those four and show TTL instead.
        if (extended_info_supported)
        {
          deviceList.Columns["type"].Visible = true;
          deviceList.Columns["rssi"].Visible = true;
          deviceList.Columns["checkin"].Visible = true;
          deviceList.Columns["maxAge"].Visible = true;
          deviceList.Columns["ttl"].Visible = false;
        }
        else
        {
          deviceList.Columns["type"].Visible = false;
          deviceList.Columns["rssi"].Visible = false;
          deviceList.Columns["checkin"].Visible = false;
          deviceList.Columns["maxAge"].Visible = false;
          deviceList.Columns["ttl"].Visible = true;
        }


        if ((sffs_supported) || (sffs_bootload_supported))
        {
          gwstatuslabel.Text = "Checking filesystem support...";
          if (false == mbcommand(GWCommand.SFFS_INFO, "sffs info", 5))
          {
            return false;
          }
        }

        // flash info:
        if (GW_is_in_bootloader)
        {
          // A gateway in its bootloader is asked only for application info, and the refresh stops
          // there, leaving the decision to the caller.
          gwstatuslabel.Text = "Getting gateway information...";
          if (false == mbcommand(GWCommand.FLASH_APPINFO, "flash appinfo", 5)) { return false; }
          else { return true; }
        }

        if (sffs_supported)
        {
          gwstatuslabel.Text = "Getting bootloader information...";
          if (false == mbcommand(GWCommand.FLASH_BOOTINFO, "flash bootinfo", 5))
          {
            return false;
          }
        }


        // From here the order is status, radio, RS485, remote-config unlock, encryption, device
        // list, routes and calibration. Any failed step aborts the refresh with false.
        gwstatuslabel.Text = "Getting supply voltage...";
        if (false == mbcommand(GWCommand.STATUS, "status", 5)) { return false; }
        if (eth_ip != null) { eth_ip.fillSettings(); }
        if (false == GET_settingsRadio()) { return false; }
        FILL_radioGroupBox();
        FILL_radioNetworkBox();
        if (false == cryptoOn.Checked) { FILL_settingsEncryption(); }// gets re-filled after get_encryption, but in case it failes, have to make sure it's filled

        // When setRadioPowerToZero is set, radio power is forced to 0 on every refresh.
        if (setRadioPowerToZero == true)
        {
          gwstatuslabel.Text = "Setting radio power...";
          if (mbcommand(GWCommand.RADIO_POWER, "radio set power 0", 5) == false) { return false; }
        }

        // RS485 settings are read and displayed only if the gateway supports the NodeChecker
        // password or configurable UART baud and mode.
        if ((nc_password_supported) || (uart_baud_and_mode))
        {
          if (false == GET_settingsRS485()) { return false; }
          FILL_modbusIdBox();
          FILL_baudBox();
          FILL_uartBox();
          FILL_responseDelay();
        }

        if (gw_remote_config_supported)
        {
          gwstatuslabel.Text = "Getting gateway remote sensor config unlock status...";

          // The plain unlock command is sent first. If remote sensor config is still unsupported
          // afterwards, an unlock value is computed and sent.
          if (false == mbcommand(GWCommand.RADIO_OTA_UNLOCK, "radio ota unlock", 5)) { return false; }

          if (!gw_remote_sensor_config_supported)
          {
            UInt32 auth_id;
            UInt32 auth_value = 0;
            // The value is derived from the text in row 6 of the info list; if that text isn't a
            // valid unsigned integer, no second unlock is sent.
            if (UInt32.TryParse(gwconfiglist.Items[6].SubItems[1].Text, out auth_id))
            {
              UInt32[] xor_values = { 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000 };
              // Each of the eight rounds adds auth_id XORed with a table entry, then shifts the
              // running total left by three bits. Bits shifted past 32 are dropped.
              for (int i = 0; i < 8; i++)
              {
                auth_value += (auth_id) ^ xor_values[i];
                auth_value <<= 3;
              }//next i
              gwstatuslabel.Text = "Unlocking remote sensor config...";
              // The X2 format pads the value to at least two hex digits, and larger values print
              // in full.
              if (false == mbcommand(GWCommand.RADIO_OTA_UNLOCK, "radio ota unlock 0x" + auth_value.ToString("X2"), 5)) { return false; }
            }
          }

        }


        if (encryption_supported)
        {
          if (false == GET_settingsEncryption()) { return false; }
          FILL_settingsEncryption();
        }

        if (false == GET_modbusDeviceInfo()) { return false; }
        if (false == GET_routeInfo()) { return false; }

        // check calibration
        if (Properties.Settings.Default.unlockedFenleTec)
        {
          // Calibration is checked only when the unlocked setting is on, inside a dbgon/dbgoff
          // pair, and dbgoff is sent on both the failure and the success path.
          SendString("dbgon");
          gwstatuslabel.Text = "Checking radio calibration...";
          if (false == mbcommand(GWCommand.RADIO_CAL, "radio cal", 5))
          {
            SendString("dbgoff");
            return false;
          }
          else
          {
            SendString("dbgoff");
          }
        }

        return true;
      }
      else
        return false;
    }


    /****************************************************************
     * update_mbinfo_Click:
     ****************************************************************/
    private void update_mbinfo_Click(object sender, EventArgs e)
    {
      RefreshModbusDeviceInfo_BusyWait();
    }
    /****************************************************************
     * RefreshModbusDeviceInfo_BusyWait:
     ****************************************************************/
    private bool RefreshModbusDeviceInfo_BusyWait()
    {
      if ((serialPort.IsOpen) || (tcpSocketOpened))
      {
        busyWait = new frmBusyWait(this, (frmBusyWait.WorkDelegate)RefreshModbusDeviceInfo);
        busyWait.ShowDialog();
        return busyWait.WasSuccessful;
      }
      else
        return false;

    }
    /****************************************************************
     * RefreshModbusDeviceInfo:
     ****************************************************************/
    public bool RefreshModbusDeviceInfo()
    {
      if ((serialPort.IsOpen) || (tcpSocketOpened))
      {
        // The auto-refresh timer is stopped so it can't fire mid-refresh, and the checkbox turns
        // green while the refresh runs.
        autoRefreshTimer.Stop();
        if (autoRefresh.Checked) { autoRefresh.ForeColor = System.Drawing.Color.Green; }

        btnUpdate.Text = "Refreshing List...";
        btnUpdate.Enabled = false;
        deviceList.Enabled = false;
        bool ret = GET_modbusDeviceInfo();
        deviceList.Enabled = true;
        btnUpdate.Enabled = true;
        btnUpdate.Text = "Refresh List";
        autoRefresh.ForeColor = System.Drawing.SystemColors.ControlText;
        // Afterwards the timer is re-armed one-shot for 10 seconds, so automatic refreshes are
        // spaced from the end of the previous refresh rather than from its start.
        if (autoRefresh.Checked)
        {
          autoRefreshTimer.Interval = 10000; // 10 second delay before starting a new timer
          autoRefreshTimer.AutoReset = false;
          autoRefreshTimer.Start();
        }
        return ret;
      }
      else
        return false;
    }

    private void autoRefresh_CheckedChanged(object sender, EventArgs e)
    {
      // Turning auto-refresh on schedules the first refresh one second later as a one-shot.
      if (autoRefresh.Checked)
      {
        autoRefreshTimer.Stop();
        autoRefreshTimer.Interval = 1000;
        autoRefreshTimer.AutoReset = false;
        autoRefreshTimer.Start();
      }
      else { autoRefreshTimer.Stop(); }
    }

    private void autoRefresh_Elapsed(object sender, ElapsedEventArgs e)
    {
      // The timer is one-shot and is restarted by whichever code handles the refresh. Invoke runs
      // the refresh on the form's UI thread because it touches controls.
      autoRefreshTimer.Stop();
      if (autoRefresh.Checked)
      {
        Invoke(new NullDelegate(autoRefresh_mbinfo));
      }
    }

    private void mbShowAutoRefresh_Elapsed(object sender, ElapsedEventArgs e)
    {
      mbshowAutoRefreshTimer.Stop();
      // A register auto-refresh ID of 0 means no register view is being auto-refreshed.
      if (autoRefreshModbusId != 0)
      {
        Invoke(new NullDelegate(autoRefreshRegisters));
      }
    }
    private void autoRefreshRegisters()
    {
      // Runs only when no command is in flight; otherwise it tries again after one second.
      if (curCommand == GWCommand.NONE)
      {
        // Register views are indexed by Modbus ID minus one, so ID 1 uses entry 0.
        frmGW_mbshow selfForm = RegisterViewList[autoRefreshModbusId - 1];
        // While bAutoRefreshActive is set, refreshRegisters leaves the buttons locked, and they
        // are unlocked once at the end of this method.
        bAutoRefreshActive = true;
        selfForm.chkbxAutoRefresh.ForeColor = System.Drawing.Color.Green;
        regDataList.Clear();
        if (refreshRegisters(autoRefreshModbusId))
        {
          // The first visible row is remembered and restored after the view is rebuilt, so the
          // user's scroll position survives the refresh.
          int i = 0;
          if (selfForm.registerTable.Rows.Count > 0 && selfForm.registerTable.FirstDisplayedCell != null)
          {
            i = selfForm.registerTable.FirstDisplayedCell.RowIndex;
          }
          updateAutoRefreshRegisterView();
          if (selfForm.registerTable.FirstDisplayedCell != null && i != selfForm.registerTable.FirstDisplayedCell.RowIndex)
          {
            selfForm.registerTable.FirstDisplayedScrollingRowIndex = i;
          }
        }
        selfForm.chkbxAutoRefresh.ForeColor = System.Drawing.Color.Black;
        bAutoRefreshActive = false;
        unlockButtons();
      }
      else
      {
        mbshowAutoRefreshTimer.Stop();
        mbshowAutoRefreshTimer.Interval = 1000;
        mbshowAutoRefreshTimer.Start();
      }
    }
    public bool refreshRegisters(int modbusid)
    {
      // Buttons stay locked for the whole register read. During an automatic refresh they are
      // unlocked later by autoRefreshRegisters instead of here.
      lockButtons();
      bool ret = ShowRegisterView(modbusid);
      if (!bAutoRefreshActive) { unlockButtons(); }
      // Refreshing the auto-refreshed ID, whether by hand or automatically, pushes the next
      // automatic refresh 5 seconds out.
      if (modbusid == autoRefreshModbusId)
      {
        mbshowAutoRefreshTimer.Stop();
        mbshowAutoRefreshTimer.Interval = 5000;
        mbshowAutoRefreshTimer.Start();
      }
      return ret;
    }
    private void autoRefresh_mbinfo()
    {
      if (autoRefresh.Checked)
      {
        // A due refresh runs only while connected, while this form or its debug window has focus,
        // and while no command is running; otherwise it checks again in one second.
        if (((serialPort.IsOpen) || (tcpSocketOpened)) && (ContainsFocus || debug.ContainsFocus) && (curCommand == GWCommand.NONE))
        {
          RefreshModbusDeviceInfo();
        }
        else
        {
          autoRefreshTimer.Interval = 1000;
          autoRefreshTimer.AutoReset = false;
          autoRefreshTimer.Start();
        }
      }
    }

    private void btnApplyAllSettings_Click(object sender, EventArgs e)
    {
      ApplyAllSettings_BusyWait();
    }

    private bool ApplyAllSettings_BusyWait()
    {
      if ((serialPort.IsOpen) || (tcpSocketOpened))
      {
        busyWait = new frmBusyWait(this, (frmBusyWait.WorkDelegate)ApplyAllSettings);
        busyWait.ShowDialog();
        return busyWait.WasSuccessful;
      }
      else
        return false;
    }
    private bool ApplyAllSettings()
    {
      if ((serialPort.IsOpen) || (tcpSocketOpened))
      {
        bool set_group = false;
        bool set_netid = false;
        bool set_key = false;
        bool set_corpID = false;
        bool set_encr = false;       // if hide or encryption changed.
        bool set_slaveId = false;
        bool set_baud = false;
        bool set_uart = false;
        bool set_responsedelay = false;
        gwstatuslabel.Text = "Applying settings...";

        // Each check writes its message to the status label when a value is invalid, and returns
        // false only if the busy-wait has already been cancelled.
        if (false == verifyValidRadioSettings()) { return false; }
        if (false == verifyValidKeySettings()) { return false; }
        if (false == verifyResponseDelay()) { return false; }

        // Current gateway values are re-read before comparing, so only settings that differ from
        // the gateway are sent.
        if (false == GET_settingsRadio()) { return false; }
        if ((radioGroupIsValid) && (hasRadioGroupChanged())) { set_group = true; }
        if ((radioGroupIsValid) && (hasRadioNetworkChanged())) { set_netid = true; }

        // Toggling encryption counts as a change only when the value it would send is valid: a key
        // when turning encryption on, a corporate ID when turning it off.
        if (encryption_supported)
        {
          if (false == GET_settingsEncryption()) { return false; }
          if (hasCryptoOnChanged())
          {
            if ((cryptoOn.Checked) && (cryptoKeyIsValid))
            {
              set_encr = true;
            }
            else if ((false == cryptoOn.Checked) && (corpIdIsValid))
            {
              set_encr = true;
            }
          }
          if (hasCryptoHideChanged()) { set_encr = true; }
          if (cryptoOn.Checked)
          {
            if (cryptoKeyIsValid && hasCryptoKeyChanged()) { set_key = true; }
          }
          else  // !cryptoOn.Checked
          {
            if (false == GET_settingsRadio()) { return false; }
            if (corpIdIsValid && hasCorpIDChanged()) { set_corpID = true; }
          }

        }
        else // !encryption_supported: legacy supports corpid only
        {
          if (false == GET_settingsRadio()) { return false; }
          if (corpIdIsValid && hasCorpIDChanged()) { set_corpID = true; }
        }

        if (uart_baud_and_mode)
        {
          if (false == GET_settingsRS485()) { return false; }
          if (hasGwModbusIdChanged()) { set_slaveId = true; }
          if (hasBaudrateChanged()) { set_baud = true; }
          if (hasUartModeChanged()) { set_uart = true; }
          if ((responseDelayIsValid) && (hasResponseDelayChanged())) { set_responsedelay = true; }
        }

        // The network is set before the group, and SET_radioNetwork computes its ID from the group
        // box itself.
        if ((set_netid) && (!SET_radioNetwork()))
        {
          return false;
        }

        if ((set_group) && (!SET_radioGroup()))
        {
          return false;
        }


        if ((cryptoOn.Checked) && encryption_supported)
        {
          if ((set_encr) || (set_key))
          {
            bool okayToSetCryptoKey = true;
            // Declining the write-only prompt restores cryptoHide from currentCryptoHide. The key
            // is still sent if that leaves cryptoHide unchecked.
            if (cryptoHide.Checked)
            {
              DialogResult crypto_hide_confirmed = MessageBox.Show(
                "Are you sure you want to set your encryption key write-only? It will be unrecoverable!",
                "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
              if (DialogResult.No == crypto_hide_confirmed)
              {
                cryptoHide.Checked = (1 == currentCryptoHide);
                okayToSetCryptoKey = false;
              }
            }
            if (okayToSetCryptoKey || (!cryptoHide.Checked))
            {
              if (false == SET_radioKey()) { return false; }
              // After a new key is written, a non-empty NodeChecker password is cleared.
              if ("" != nodeCheckerPassword) { clearNodeCheckerPassword(); }
            }
          }
        }
        else if ((set_encr) || (set_corpID))
        {
          // With encryption off, an encryption-capable gateway has its key erased before the
          // corporate ID is set.
          if (encryption_supported)
          {
            if (false == SET_radioKeyErased()) { return false; }
          }
          if (false == SET_radioCorpId()) { return false; }
        }


        // The RS485 setters send without waiting and always return true. One cell save afterwards
        // persists whichever settings were sent.
        bool cell_save_required = false;
        if (set_baud) { cell_save_required = SET_baudrate(); }
        if (set_uart) { cell_save_required = SET_uartMode(); }
        if (set_slaveId) { cell_save_required = SET_modbusId(); }
        if (set_responsedelay) { cell_save_required = SET_responseDelay(); }
        if ((cell_save_required) && (!SET_SaveRS485Settings()))
        {
          return false;
        }


        // The apply ends with a full refresh so the form shows what the gateway now holds.
        return gwRefresh();
      }
      else
        return false;
    }


    private bool verifyValidRadioSettings()
    {
      if (false == isRadioGroupValid())
      {
        gwstatuslabel.Text = "Invalid radio group: Groups are numbered 0 to 8189";
        if (busyWait.WasCancelled) { return false; }
      }
      return true;
    }

    private bool verifyValidKeySettings()
    {
      if (cryptoOn.Checked && encryption_supported)
      {
        if (false == isCryptoKeyValid())
        {
          gwstatuslabel.Text = "Invalid Encryption Key: Encryption keys must be between 6 and 16 characters and may not contain angle brackets or spaces";
          if (busyWait.WasCancelled) { return false; }
        }
      }
      else
      {
        if (false == isCorpIDValid())
        {
          gwstatuslabel.Text = "Invalid Corporate ID: This Corporate ID is invalid.Make sure it's a number between 0 and 4095";
          if (busyWait.WasCancelled) { return false; }
        }
      }
      return true;
    }

    private bool verifyResponseDelay()
    {
      if (false == isResponseDelayValid())
      {
        gwstatuslabel.Text = "Invalid response delay: Valid values are 0 to 255";
        if (busyWait.WasCancelled) { return false; }
      }
      return true;
    }


    private bool GET_settingsRadio()
    {
      gwstatuslabel.Text = "Getting radio settings...";
      bool success = mbcommand(GWCommand.RADIO_SHOW, "radio show", 5);
      // A successful radio show can still report that no radio was detected. After a failed radio
      // firmware update this leads to a support prompt; otherwise the user is asked to update the
      // radio firmware.
      if (success && bRadioNotDetected)
      {
        if (bRadioFwUpdateFailed)     // Both GW and Radio in I2C mode...
        {
          promptContactCustomerSupport();
        }
        else
        {
          frmDialog dlgBox = new frmDialog("Please attempt a radio firmware update.", "Radio Not Detected",
                                                                                      MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          // The busy-wait dialog is moved back so the message box is not hidden behind it.
          busyWait.SendToBack();
          dlgBox.ShowDialog(this);
        }
      }
      return success;
    }
    private bool GET_settingsRS485()
    {
      gwstatuslabel.Text = "Getting RS485 settings...";
      return mbcommand(GWCommand.CELL_SHOW, "cell show", 5);
    }
    private bool GET_settingsEncryption()
    {
      gwstatuslabel.Text = "Getting encryption key...";
      // Key commands get 8 seconds and the corporate ID 16, longer than the 5 used elsewhere,
      // before the TCP and latency multipliers apply.
      return mbcommand(GWCommand.RADIO_KEY, "radio key", 8);
    }

    private bool SET_radioKeyErased()
    {
      gwstatuslabel.Text = "Erasing encryption key...";
      return mbcommand(GWCommand.RADIO_KEY, "radio key e", 8);
    }
    private bool SET_radioCorpId()
    {
      gwstatuslabel.Text = "Setting corporate ID...";
      return mbcommand(GWCommand.RADIO_CORPID, "radio set corpid " + cryptoKey.Text, 16);
    }

    private bool SET_radioKey()
    {
      gwstatuslabel.Text = "Setting encryption key...";
      // The w or r prefix is joined directly to the key, so hiding key abcdef sends "radio key
      // wabcdef".
      return mbcommand(GWCommand.RADIO_KEY, "radio key " + (cryptoHide.Checked ? "w" : "r") + cryptoKey.Text, 8);
    }
    private bool SET_radioNetwork()
    {
      gwstatuslabel.Text = "Setting radio network...";
      // The network ID combines group and network index: group 2 with index 3 gives 2*8 + 3 + 16 =
      // 35. int.Parse throws if the group box doesn't hold a number.
      int group = int.Parse(radiogroupbox.Text);
      int netid = radionetworkbox.SelectedIndex;
      int realnetid = group * 8 + netid + 16;
      return mbcommand(GWCommand.RADIO_NETWORK, "radio set network " + realnetid.ToString(), 5);
    }

    private bool SET_radioGroup()
    {
      gwstatuslabel.Text = "Setting radio group...";
      return mbcommand(GWCommand.RADIO_GROUP, "radio set group " + radiogroupbox.Text, 5);
    }
    private bool SET_modbusId()
    {
      gwstatuslabel.Text = "Setting Gateway Modbus ID...";
      // Sent without waiting for a reply. The 100 ms pause spaces it from the next command, and
      // the setting takes effect only after cell save.
      SendString("cell set slaveid " + gwmodbus.Text);
      Thread.Sleep(100);
      return true;
    }
    private bool SET_baudrate()
    {
      int baud = getBaudBox();
      gwstatuslabel.Text = "Setting RS485 Baud Rate...";
      SendString("cell set baud " + baud.ToString());
      Thread.Sleep(100);
      return true;
    }

    private bool SET_uartMode()
    {
      int uart = getUartBox();
      gwstatuslabel.Text = "Setting RS485 UART Mode...";
      SendString("cell set uart " + uart.ToString());
      Thread.Sleep(100);
      return true;
    }
    private bool SET_responseDelay()
    {
      gwstatuslabel.Text = "Setting Response Delay...";
      SendString("cell set rspdelay " + rspdelaybox.Text);
      Thread.Sleep(100);
      return true;
    }

    private bool SET_SaveRS485Settings()
    {
      gwstatuslabel.Text = "Setting RS485 settings...";
      return mbcommand(GWCommand.CELL_SAVE, "cell save", 5);
    }

    private bool clearNodeCheckerPassword()
    {
      lockButtons();
      gwstatuslabel.Text = "Setting NodeChecker password...";
      // An empty password is set, then saved, then read back with cell show.
      SendString("cell set password ");
      Thread.Sleep(100);
      if (false == mbcommand(GWCommand.CELL_SAVE, "cell save", 5)) { return false; }
      gwstatuslabel.Text = "Getting NodeChecker password...";
      if (false == mbcommand(GWCommand.CELL_SHOW, "cell show", 5)) { return false; }
      unlockButtons();
      return true;
    }

    private void cryptoHelp_Click(object sender, EventArgs e)
    {
      frmCryptoHelp frm = new frmCryptoHelp();
      frm.ShowDialog();
    }

    private int getBaudBox() //Function to get an integer value from the combo box
    {
      // Indexes 0 to 7 map to 1200 through 115200 baud. Any other index, such as -1 with nothing
      // selected, resets the box to index 3 and returns 9600.
      switch (baudbox.SelectedIndex)
      {
        case 0:
          return 1200;

        case 1:
          return 2400;

        case 2:
          return 4800;

        case 3:
          return 9600;

        default:
          baudbox.SelectedIndex = 3;
          return 9600;

        case 4:
          return 19200;

        case 5:
          return 38400;

        case 6:
          return 57600;

        case 7:
          return 115200;
      }

    }

    private int getUartBox() //Function to get an integer value from the combo box
    {
      // Each of the twelve entries maps to the numeric code sent with "cell set uart". An
      // out-of-range index resets the box to the first entry and returns 35.
      switch (uartbox.SelectedIndex)
      {
        case 0:
          return 35;

        case 1:
          return 3;

        case 2:
          return 11;

        case 3:
          return 34;

        case 4:
          return 2;

        case 5:
          return 10;

        case 6:
          return 163;

        case 7:
          return 131;

        case 8:
          return 139;

        case 9:
          return 162;

        case 10:
          return 130;

        case 11:
          return 138;

        default:
          uartbox.SelectedIndex = 0;
          return 35;
      }

    }

    private bool hasRadioNetworkChanged()
    {
      // A currentNetworkIndex of -1 means no value has been read yet, so no change is reported.
      if ((radionetworkbox.SelectedIndex != currentNetworkIndex) && (currentNetworkIndex != -1))
      { return true; }
      return false;
    }

    #endregion
  }
}
