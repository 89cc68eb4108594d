/*
 * Pushes the settings edited on this form to a chemical injector, either over the radio (remote
 * configuration) or over the open serial port. ApplyAllSettings checks the entries, reads every
 * parameter back from the device, and then writes only the values that differ, one at a time. It
 * stops at the first write that fails. Mode-specific values are handled by
 * ApplyModeSettingChanges, and the device is re-read once everything succeeds. The RC_ methods
 * share one pattern for radio requests, built on seqnum, packet_mask, packet_mask_target and
 * curOtaCommand. The button handlers send fixed batch command strings through SendString.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmChemInjV3LiteBCO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Builds a five-byte SET_PARAM payload: a fixed leading byte, then the four bytes of the
        /// float in BitConverter order, which follows the host's endianness. Returns the result of
        /// the gateway request and shows either a timeout or a success message in the status label.
        /// </summary>
        public bool RC_SET_specificGravity(float specificGravity)
        {
            byte[] toBytes = { 0x78, 0, 0, 0, 0 };
            // BitConverter.GetBytes on a float always returns exactly four bytes, so indexes 0 to
            // 3 below cannot go out of range.
            var targetValue = BitConverter.GetBytes( specificGravity );
            toBytes[1] = targetValue[0];
            toBytes[2] = targetValue[1];
            toBytes[3] = targetValue[2];
            toBytes[4] = targetValue[3];

            statuslabel.Text = "Setting specific gravity...";

            // Each radio request takes a new sequence number, and the packet masks are reset,
            // before the frame is built. curOtaCommand is set before sending, so the current
            // command is recorded while the gateway request is in progress.
            seqnum++;
            this.packet_mask = 0;
            this.packet_mask_target = 0;
            ota_frame packet = new ota_frame( seqnum, (byte) sfConfig.NTOA.DISP.CHEMINJ3LITE_BCO, (byte) sfConfig.NetCmds.SET_PARAM, toBytes );

            this.curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            // The buttons are locked only for the duration of the blocking gateway call. They are
            // unlocked whether the call succeeds or fails, because bRet is checked only after
            // unlockButtons.
            lockButtons();
            bool bRet = theParent.mbcommand( frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + packet.ToString(), 5, null );
            unlockButtons();
            // Any false result from mbcommand is reported as a timeout, whatever the actual cause.
            if( bRet == false )
            {
                statuslabel.Text = "Timed out setting specific gravity";
            }
            else
            {
                statuslabel.Text = "Success";
            }
            return (bRet);
        }

        /// <summary>
        /// Sends CHEM_INJ_CLEAR_VOL with an empty payload, so the command byte alone carries the
        /// request. curOtaCommand is set to the matching configuration command.
        /// </summary>
        public bool RC_SET_clearVolumes()
        {
            statuslabel.Text = "Clearing volumes...";

            seqnum++;
            this.packet_mask = 0;
            this.packet_mask_target = 0;
            ota_frame packet = new ota_frame( seqnum, (byte) sfConfig.NTOA.DISP.CHEMINJ3LITE_BCO, (byte) sfConfig.NetCmds.CHEM_INJ_CLEAR_VOL, new byte[ 0 ] );

            this.curOtaCommand = sfConfig.NCConfigCommand.CHEM_INJ_CLEAR_VOL;
            lockButtons();
            bool bRet = theParent.mbcommand( frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + packet.ToString(), 5, null );
            unlockButtons();
            if( bRet == false )
            {
                statuslabel.Text = "Timed out clearing volumes";
            }
            else
            {
                statuslabel.Text = "Success";
            }
            return (bRet);
        }

        /// <summary>
        /// Sends a one-byte GET_PARAM request. A true result only means the request went through;
        /// this method does not read or store any returned value.
        /// </summary>
        public bool RC_GET_errorStatus()
        {
            byte[] toBytes = { 0x71 };

            statuslabel.Text = "Getting error status...";

            seqnum++;
            this.packet_mask = 0;
            this.packet_mask_target = 0;
            ota_frame packet = new ota_frame( seqnum, (byte) sfConfig.NTOA.DISP.CHEMINJ3LITE_BCO, (byte) sfConfig.NetCmds.GET_PARAM, toBytes );

            this.curOtaCommand = sfConfig.NCConfigCommand.GET_PARAM;
            lockButtons();
            bool bRet = theParent.mbcommand( frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + packet.ToString(), 5, null );
            unlockButtons();
            if( bRet == false )
            {
                statuslabel.Text = "Timed out getting error status";
            }
            else
            {
                statuslabel.Text = "Success";
            }
            return (bRet);
        }

        /// <summary>
        /// Uses the same one-byte payload as RC_GET_errorStatus but sends it as SET_PARAM, so only
        /// the command type separates the read from the clear.
        /// </summary>
        public bool RC_SET_errorStatusClear()
        {
            byte[] toBytes = { 0x71 };

            statuslabel.Text = "Setting error status...";

            seqnum++;
            this.packet_mask = 0;
            this.packet_mask_target = 0;
            ota_frame packet = new ota_frame( seqnum, (byte) sfConfig.NTOA.DISP.CHEMINJ3LITE_BCO, (byte) sfConfig.NetCmds.SET_PARAM, toBytes );

            this.curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();
            bool bRet = theParent.mbcommand( frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + packet.ToString(), 5, null );
            unlockButtons();
            if( bRet == false )
            {
                statuslabel.Text = "Timed out setting error status";
            }
            else
            {
                statuslabel.Text = "Success";
            }
            return (bRet);
        }

        /// <summary>
        /// Returns false if neither radio nor serial is available, if any entry fails validation,
        /// if the read-back fails, or if any write fails. Writes that succeed before a failure are
        /// not rolled back. On full success it returns the result of the final refresh.
        /// </summary>
        private bool ApplyAllSettings()
        {
            // Serial use needs an open port; remote configuration does not check the port at all.
            if( this.bRemoteConfig == false && this.serialPort.IsOpen == false )
            {
                return (false);
            }
            // The three READ_ methods each return an error string, empty when valid. Their
            // messages are joined, so every problem is shown in one box before anything is sent.
            string strErrMsg = READ_modeSettings();
            strErrMsg += READ_radioSettings();
            strErrMsg += READ_deviceSettings();

            if( strErrMsg != String.Empty )
            {
                MessageBox.Show( strErrMsg, "Invalid Entries", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return (false);
            }

            // first read everything from device because
            // we want to know what settings we need to change!
            if( this.bRemoteConfig == true )
            {
                // The read-back fills in the current device values that the ...HasChanged checks
                // compare against. Skipping it would make those checks compare with stale values.
                if( RC_GET_AllParameters( false ) == false )
                {
                    return (false);
                }
            }
            else if( this.serialPort.IsOpen == true )
            {
                if( GET_AllParameters() == false )
                {
                    return (false);
                }
            }
            statuslabel.Text = "Applying settings...";

            // bRet starts false and is only assigned inside taken branches, so each failure test
            // below checks the result of the write just made.
            bool bRet = false;

            // The radio range, network, group and encryption settings are written only over a
            // serial connection, and only if a radio was detected.
            if( this.bRemoteConfig == false )
            {
                // Set serial only settings
                //
                if( this.radio_detected == true )
                {
                    if( radioRangehasChanged() == true )
                    {
                        if( (bRet = SET_radioRange()) == false )
                        {
                            return (false);
                        }
                    }
                    if( radioNetworkhasChanged() == true )
                    {
                        if( (bRet = SET_radioNetwork()) == false )
                        {
                            return (false);
                        }
                    }
                    if( radioGroupHasChanged() == true )
                    {
                        if( (bRet = SET_radioGroup()) == false )
                        {
                            return (false);
                        }
                    }
                    if( cbCryptoOn.Checked == true )
                    {
                        if( cryptoOnHasChanged() == true || cryptoKeyhasChanged() || cryptoHidehasChanged() )
                        {
                            // prompt the user to verify we want to set the key to write-only mode!
                            bool bSkipSetKey = false;
                            // This prompt appears only when the hide option is checked and
                            // something encryption-related changed. Answering No restores the
                            // checkbox to currentCryptoHide.
                            if( this.cbCryptoHide.Checked == true )
                            {
                                DialogResult res = MessageBox.Show( "Are you sure you want to set your encryption key write-only? It will be unrecoverable!"
                                                                   , "Confirmation"
                                                                   , MessageBoxButtons.YesNo
                                                                   , MessageBoxIcon.Warning );
                                if( res == DialogResult.No )
                                {
                                    // reset the value
                                    cbCryptoHide.Checked = currentCryptoHide;
                                    bSkipSetKey = true;
                                }
                            }

                            // The key is written unless the user declined and the restored
                            // checkbox is still checked. If the restored state is unchecked, the
                            // key is still written, without the hide option.
                            if( !bSkipSetKey || !cbCryptoHide.Checked )
                            {
                                if( (bRet = SET_radioKey()) == false )
                                {
                                    return (false);
                                }
                            }
                        }
                    }
                    else
                    {
                        // With encryption off, any related change first erases the key and then
                        // writes the corp ID. Both steps must succeed.
                        if( cryptoOnHasChanged() == true || corpIDhasChanged() || cryptoHidehasChanged() )
                        {
                            if( (bRet = SET_radioKeyErased()) == false )
                            {
                                return (false);
                            }
                            if( (bRet = SET_radioCorpId()) == false )
                            {
                                return (false);
                            }
                        }
                    }
                }
            }
            // common device settings
            if( checkinIntervalHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_SET_checkinInterval();
                }
                else if( this.serialPort.IsOpen == true )
                {
                    bRet = SET_checkinInterval();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            if( this.modbusIdHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_SET_modbusId();
                }
                else if( this.serialPort.IsOpen == true )
                {
                    bRet = SET_modbusId();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            if( nodeNameHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_SET_nodeName();
                }
                else if( this.serialPort.IsOpen == true )
                {
                    bRet = SET_nodeName();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            // Baud rate and UART mode are written after the checkin interval, Modbus ID and node
            // name.
            if( baudRateHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_SET_baud();
                }
                else if( this.serialPort.IsOpen == true )
                {
                    bRet = SET_baud();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            if( uartModeHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_SET_uart();
                }
                else if( this.serialPort.IsOpen == true )
                {
                    bRet = SET_uart();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            // mode settings
            if( (bRet = ApplyModeSettingChanges()) == true )
            {
                // just re-read instead of keeping track of which settings need to be read
                if( this.bRemoteConfig == true )
                {
                    return (RC_RefreshInfo());
                }
                else if( this.serialPort.IsOpen == true )
                {
                    return (RefreshInfo());
                }
                return (false);
            }

            return (false);
        }

        /// <summary>
        /// bRet starts true, so when nothing has changed the method returns true and the caller
        /// still refreshes. The order is: contract hour, BAV units, cycle time and volume, then
        /// BATT units, cycle time and ratio, then BATV master and volume, then BOD volume, and
        /// finally the controller mode. As a result, the mode changes only after every parameter
        /// before it has been written.
        /// </summary>
        private bool ApplyModeSettingChanges()
        {
            bool bRet = true;
            if( contractHourHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_SET_contractHour();
                }
                else if( this.serialPort.IsOpen == true )
                {
                    bRet = SET_contractHour();
                }
                if( bRet == false )
                {
                    return (false);
                }
            }
            // The units are written before the cycle time that follows. The cycle-time check and
            // its write come after the units write.
            if( bavBctUnitHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_setBavCycleUnits();
                }
                else if( this.serialPort.IsOpen == true )
                {
                    bRet = setBavCycleUnits();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }

            string cycleTimeErrs;
            // A value that fails its own validity check is skipped silently, not reported. The
            // error text placed in cycleTimeErrs is not used by this method.
            if( bavBctIsValid( out cycleTimeErrs ) == true && bavBctHasChanged() == true )
            {
                // Unlike the guarded blocks above, the non-remote branch here uses a plain else,
                // so it calls the serial setter without checking IsOpen. The same pattern holds
                // for every ...IsValid block below.
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_setBavCycleTime();
                }
                else
                {
                    bRet = setBavCycleTime();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            if( bavVolumeIsValid() && bavVolumeHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_setBavVolume();
                }
                else
                {
                    bRet = setBavVolume();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            if( battBctUnitstHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_setBattCycleUnits();
                }
                else if( this.serialPort.IsOpen == true )
                {
                    bRet = setBattCycleUnits();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            // cycleTimeErrs is reused for the BATT check and overwritten by it.
            if( battBctIsValid( out cycleTimeErrs ) == true && battBctHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_setBattCycleTime();
                }
                else
                {
                    bRet = setBattCycleTime();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            if( battRatioIsValid() == true && battRatioHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_setBattRatio();
                }
                else
                {
                    bRet = setBattRatio();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            if( batvMasterVolumeIsValid() == true && batvMasterVolumeHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_setBatvMasterVolume();
                }
                else
                {
                    bRet = setBatvMasterVolume();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            if( batvVolumeIsValid() == true && batvVolumeHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_setBatvVolume();
                }
                else
                {
                    bRet = setBatvVolume();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }
            if( bodVolumeIsValid() == true && bodVolumeHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_setBodVolume();
                }
                else
                {
                    bRet = setBodVolume();
                }

                if( bRet == false )
                {
                    return (false);
                }
            }

            // The controller mode is applied last of all, and only if it changed. Its result
            // becomes the method's return value.
            if( modeHasChanged() == true )
            {
                if( this.bRemoteConfig == true )
                {
                    bRet = RC_SET_controllerMode();
                }
                else if( this.serialPort.IsOpen == true )
                {
                    bRet = SET_controllerMode();
                }
                if( bRet == false )
                {
                    return (false);
                }
            }
            return (bRet);
        }

        /// <summary>
        /// Each of these handlers sends a fixed command string through SendString and ignores any
        /// result.
        /// </summary>
        private void btnTriggerBOD_Click(object sender, EventArgs e)
        {
            SendString( "cic 0 triggerbod" );
        }

        private void btnCancelBatch_Click(object sender, EventArgs e)
        {
            SendString( "cic 0 batchcancel" );
        }

        private void btnResetBatch_Click(object sender, EventArgs e)
        {
            SendString( "cic 0 batchreset" );
        }

        private void btnManualBatch_Click(object sender, EventArgs e)
        {
            // A manual batch is refused unless the last known cic_data.mode is BAT_T, BAT_V or
            // BAV. Since this is the cached mode, it may differ from the device's mode if the data
            // has not been refreshed.
            if( Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BAT_T != this.cic_data.mode
                && Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BAT_V != this.cic_data.mode
                && Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.BAV != this.cic_data.mode )
            {
                MessageBox.Show( "Device must be in an auto batch mode to run a manual batch.", "Failed Manual Batch", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
            SendString( "cic 0 manualbatch" );
        }

        /// <summary>
        /// Releases the components container only on an explicit dispose, not during finalization,
        /// then defers to the Form base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    }
}
