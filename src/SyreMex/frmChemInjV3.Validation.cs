/*
 * Handles the chemical injection controller form's menu and button clicks and colours each
 * settings control as the user edits it. Device actions go through the RC_ methods when
 * bRemoteConfig is set, and through the serial port or TCP socket otherwise. Each field's change
 * handler does nothing while bRefreshing is set. Otherwise it paints the field red when the
 * field's IsValid check fails, yellow when the HasChanged check finds it differs from the last
 * value read from the device, and the default colour in all other cases. Only the handlers that
 * have an IsValid method paint red. READ_radioSettings and READ_deviceSettings repeat the range
 * rules as readable messages, and an empty string from them means no errors were found.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;
using System.Runtime.Serialization.Formatters.Binary;
using System.Drawing;
using System.Net.Sockets;



using SyreMex;

namespace SyreMex
{
    public partial class frmChemInjV3 : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {

        /// <summary>
        /// There are two paths. Manual-calibration devices ask the user to confirm and then call
        /// StopCalibration. Other devices call RC_StopCalibration under remote config, or
        /// StopCalibration over an open serial or TCP link. On that second path, when there is
        /// neither remote config nor an open link, success stays false and the label shows the
        /// timed-out text.
        /// </summary>
        private void stopCalibration_Click(object sender, EventArgs e)
        {
            bool success = false;

            // if calibrating on manual only device prompt to confirm
            if (bDeviceIsManualCal)
            {
                // Button2 (No) is the default button, so pressing Enter leaves the calibration
                // running.
                var confirmResult = MessageBox.Show("Are you sure you want\nto cancel the calibration?",
                                     "Confirm Cancellation",
                                     MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Question,
                                     MessageBoxDefaultButton.Button2);

                // If the user answers No, or no serial or TCP link is open, the handler ends
                // without changing the status label.
                if (confirmResult == DialogResult.Yes && (serialPort.IsOpen || tcpSocketOpened))
                {
                    // Calibrating on a Manual only device
                    // cancel the cycle, re-enable stuff and blank the LCD
                    // display, then send cancel request to device to send
                    // control to LCD
                    bCalibratingViaLCD = false;       // stop polling display and status
                    if (StopCalibration())
                    {
                        // The flag was cleared just above, so it is true here only if it was set
                        // again while StopCalibration ran. In that case the LCD keeps the display
                        // and the handler returns before the cancelled state is recorded.
                        if (bCalibratingViaLCD)
                        {
                            displayControlledByLCD();
                            return;                   // stopping done upon LCD Down key
                        }

                        bManualCancelled = true;      // flag for statstic calculation
                        statuslabel.Text = "Calibration Cancelled";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out stopping calibration";
                    }
                }
            }
            else
            {
                statuslabel.Text = "Stopping Calibration ...";
                // normal v2 and cryptocontrol v1 and v2
                if (bRemoteConfig)
                {
                    success = RC_StopCalibration();
                }
                else if (serialPort.IsOpen || tcpSocketOpened)
                {
                    success = StopCalibration();
                }

                if (success)
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out stopping calibration";
                }
            }

        }

        private void updateAvailable_Click(object sender, EventArgs e)
        {
            // Forwards to the menu handler, so the same remote-config and open-port checks apply
            // to the button.
            upgradeMainboardFirmwareToolStripMenuItem_Click(this, e);
        }

        private void radioupdateAvailable_Click(object sender, EventArgs e)
        {
            // Forwards to the radio upgrade menu handler, which checks that a radio is detected,
            // the port is open and bootloading is supported.
            upgradeRadioFirmwareToolStripMenuItem_Click(this, e);
        }

        private void bootloaderUpdateAvailable_Click(object sender, EventArgs e)
        {
            nfm.SetUploadFile("cic2_bootloader", 3, true);
            // ShowDialog is modal, so the device information is refreshed only after the upload
            // dialog closes.
            nfm.ShowDialog();

            RefreshInfo_BusyWait();
        }

        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            frmCryptoHelp f = new frmCryptoHelp();
            // Modal dialog; the form waits until help is closed.
            f.ShowDialog();
        }

        private void saveSettingsToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no serial, TCP or remote link, and the button still reading "Offline",
            // offlineButton_Click runs first, before the save dialog is built.
            if( !serialPort.IsOpen && !tcpSocketOpened && !bRemoteConfig  && btnOffline.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }

            // The second argument is true in exactly the same no-link case tested above.
            saveSettings = new frmSettingsSave("CHEM_INJ_CONTROLLER", !serialPort.IsOpen && !tcpSocketOpened && !bRemoteConfig);
            // This form implements the ImportExport interfaces, so the dialog reads the values to
            // save from it.
            saveSettings.EnablePrimarySettings(this);
            saveSettings.EnableChemInjSettings(this);
            // These two names are the sections offered in the dialog; all of them are then enabled
            // and pre-checked.
            saveSettings.SetAvailableSettings(new string[] { "Primary Settings", 
                                                             "Chemical Injection Controller Settings" });
            saveSettings.EnableAllAvailableSettings();     
            saveSettings.SetAllItemsChecked(true);

            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same no-link check as in the save handler, so offlineButton_Click runs before
            // loading too.
            if (!serialPort.IsOpen && !tcpSocketOpened && !bRemoteConfig && btnOffline.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }

            // The second argument again reports whether no link is open.
            loadSettings = new frmSettingsLoad("CHEM_INJ_CONTROLLER", !serialPort.IsOpen && !tcpSocketOpened && !bRemoteConfig);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.EnableChemInjSettings(this);
            loadSettings.SetAvailableSettings(new string[] { "Primary Settings", "Chemical Injection Controller Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            // Modal; the refresh steps below run only after the load dialog closes.
            loadSettings.ShowDialog();
            this.Focus();

            // OK button to update settings and GUI with new loaded values if settings have been opened
            if (settings != null && (serialPort.IsOpen || tcpSocketOpened || bRemoteConfig))
                settings.FILL_systemSettings();

            // Runs after every load, with or without a link, so the Modbus fields pick up the
            // loaded values.
            FILL_modbusSettings();
        }

        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void systemSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The settings window is created on first use and then reused, so later handlers can
            // find it through the settings field.
            if (settings == null)
            {
                settings = new frmChemInjV3Settings(this);
            }

            settings.Show();
            settings.BringToFront();
            // With no link there is nothing to fill, so the window opens with whatever it last
            // showed.
            if (serialPort.IsOpen || tcpSocketOpened || bRemoteConfig)
                settings.FILL_systemSettings();
        }

        private void crypto_hidePWField(object sender, EventArgs e)
        {
            // The key is masked only when hide is checked and the box does not hold the "<not
            // shown>" placeholder, so the placeholder itself stays readable. The same expression
            // recurs in cryptoHide_Click and cryptoKey_TextChanged.
            tbCryptoKey.UseSystemPasswordChar = cbCryptoHide.Checked && (tbCryptoKey.Text != "<not shown>");
        }

        private void pressureSensorZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show is modeless, so the main form stays usable while the zero form is open.
            zeroForm.Show();
            zeroForm.Focus();
        }

        private void setSpecificGravityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            specGrav.Show();
            specGrav.Focus();
        }

        private void modbusSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Created on first use and reused. getModbusSettings runs on every open, before Show.
            if (mbSettings == null)
            {
                mbSettings = new frmChemInjV3_modbus(this);
            }

            mbSettings.getModbusSettings();
            mbSettings.Show();
            mbSettings.BringToFront();
        }


        /// <summary>
        /// Only the serial port is supported here; a TCP link alone gets the "Open a COM port"
        /// message. Under remote config the handler does nothing.
        /// </summary>
        private void upgradeMainboardFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bRemoteConfig)
            {
                if (serialPort.IsOpen)
                {
                    // The reader is disabled while frmNodeLoad owns the port. After the modal
                    // dialog closes, a new reader thread is started.
                    serialReaderEnabled = false;
                    frmNodeLoad f;
                    // The firmware image name passed to the loader depends on bDeviceIsManualCal.
                    if (!bDeviceIsManualCal)
                    {
                        // Normal v2 and CryptoControl v1 and v2
                        f = new frmNodeLoad(serialPort, "Chemical_Injection_V3", frmMain.FirmwareDir);
                    }
                    else
                    {
                        // Manual Cal devices use a different firmware
                        f = new frmNodeLoad(serialPort, "Chemical_Injection_V3_Lite", frmMain.FirmwareDir);
                    }

                    f.ShowDialog();
                    serialReaderEnabled = true;
                    reader = new Thread(SerialReader);
                    // A background thread does not keep the process alive when the form exits.
                    reader.IsBackground = true;
                    reader.Start();

                    // Runs once the loader has closed and reading has resumed, so the device
                    // information reflects the new firmware.
                    RefreshInfo_BusyWait();
                }
                else
                {
                    statuslabel.Text = "Open a COM port before Upgrading Firmware";
                }
            }
        }

        private void upgradeRadioFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bRemoteConfig)
            {
                // The checks run in order: radio detected, then port open, then bootload
                // supported. The first one that fails sets the status text, and the later checks
                // are skipped.
                if (radio_detected)
                {
                    if (serialPort.IsOpen)
                    {
                        if (radio_bootload_supported)
                        {
                            // Same pause-and-restart of the serial reader as in the mainboard
                            // upgrade, around the modal radio loader.
                            serialReaderEnabled = false;
                            frmRadioLoad f = new frmRadioLoad(serialPort, "spiNode_300mw", frmMain.FirmwareDir, "");
                            f.ShowDialog();
                            serialReaderEnabled = true;
                            reader = new Thread(SerialReader);
                            reader.IsBackground = true;
                            reader.Start();

                            RefreshInfo_BusyWait();
                        }
                        else
                        {
                            statuslabel.Text = "Radio firmware upgrade is not supported";
                            System.Windows.Forms.MessageBox.Show("Radio firmware upgrade is not supported." + "\n" + "Flash radio module with version 2.00 or later", "Radio Firmware Upgrade", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        statuslabel.Text = "Open a COM port before Upgrading Firmware";
                    }
                }
                else
                {
                    statuslabel.Text = "Radio Not Detected";
                    System.Windows.Forms.MessageBox.Show("Radio module not detected. Plug in radio module and reboot device.", "Radio Not Detected", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
        }

        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bRemoteConfig)
            {
                // Under remote config the parent form's terminal is used instead of this form's
                // debug window.
                theParent.debugTerminalToolStripMenuItem_Click(this, null);
            }
            else
            {
                debug.Show();
                debug.Focus();
            }
        }

        private void zeroTotalVolumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool success = false;
            // lockButtons and unlockButtons bracket the whole operation, including the register
            // refresh on success.
            lockButtons();
            statuslabel.Text = "Zeroing total volume...";
            if (bRemoteConfig)
            {
                // Without remote config and with no open link, success stays false and the
                // timed-out text is shown.
                success = RC_SET_clearVolumes();
            }
            else if (serialPort.IsOpen || tcpSocketOpened)
            {
                success = SendCommand(SerialCommand.CIC_ZERO, "cic 0 zero", 5);
            }

            if (success)
            {
                // On success the registers are read again and the list is refilled, so the zeroed
                // total appears at once.
                btnUpdateRegisters_Click(sender, e);
                FILL_registerList();
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out zeroing total volume";
            }

            unlockButtons();
        }

        private void clearInjectionErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool success = false;
            lockButtons();
            statuslabel.Text = "Clearing injection errors...";
            
            if (bRemoteConfig)
            {
                // Under remote config, success requires both the clear and the follow-up read of
                // the error status to succeed.
                success = RC_SET_errorStatusClear();
                if (success)
                {
                    success = RC_GET_errorStatus();
                }
            }
            else if (serialPort.IsOpen || tcpSocketOpened)
            {
                // Direct link: the clear command is sent once with no read-back.
                success = SendCommand(SerialCommand.CIC_CLEAR, "cic 0 clear", 5);
            }

            if (success)
            {
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out clearing injection errors";
            }

            unlockButtons();

        }

        /// <summary>
        /// Not available under remote config.
        /// </summary>
        private void hourlyVolumeLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!bRemoteConfig)
            {
                hourlyVolume.StartPosition = FormStartPosition.Manual;
                Point p;
                // The log window is placed against the right edge of this form, level with its
                // top.
                p = new Point(this.Location.X + this.Width, this.Location.Y);

                // If the window would overhang the primary screen's working area, it is shifted
                // left by the overhang. For example, with the form at X=100 and width 800, p.X is
                // 900. A log width of 400 puts its right edge at 1300. Against a working-area
                // right of 1280 the overhang is 20, so p.X becomes 880.
                if (Screen.PrimaryScreen.WorkingArea.Right < (p.X + hourlyVolume.Width))
                {
                    p.X = (p.X - ((p.X + hourlyVolume.Width) - Screen.PrimaryScreen.WorkingArea.Right));
                }
                hourlyVolume.Location = p;

                hourlyVolume.Show();
                hourlyVolume.Focus();
                hourlyVolume.BringToFront();
            }
        }

        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "devmgmt.msc";
            // The file name is passed to the shell, which opens the Device Manager console.
            p.Start();
        }

        private void prinotiaWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = ToolkitLocale.Website;
            // ToolkitLocale.Website is opened through the shell's default handler.
            p.Start();
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }


        ///////////
        // Methods to disable/enable Update button if changes have been made
        ///////////

        private void statuslabel_TextChanged(object sender, EventArgs e)
        {
            // While the busy-wait dialog is visible, every status text set anywhere in the form is
            // sent to that dialog and the label is hidden. Once the dialog is gone, the next text
            // change shows the label again.
            if (busyWait != null && busyWait.Visible)
            {
                this.statuslabel.Visible = false;
                busyWait.HandleMessage(this.statuslabel.Text);
            }
            else
            {
                this.statuslabel.Visible = true;
            }
        }

        private bool radioRangehasChanged()
        {
            // Reports a change only when the selection differs from currentRadioRangeIdx. If the
            // stored index equals unknown_uint, no change is reported whatever is selected.
            if (radiorangebox.SelectedIndex != (int)currentRadioRangeIdx && unknown_uint != currentRadioRangeIdx)
            {
                return true;
            }

            return false;
        }

        private void radiorangebox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while bRefreshing, so filling the controls from device data does not mark
            // them yellow.
            if (!bRefreshing)
            {
                if (radioRangehasChanged())
                {
                    setBackColor(radiorangebox, Color.Yellow);
                }
                else
                {
                    setBackColor(radiorangebox, SystemColors.Window);
                }
            }
        }


        private bool radioNetworkhasChanged()
        {
            // Same rule as the radio range: no change is reported while currentNetworkIndex equals
            // unknown_uint.
            if (cbRadioNetwork.SelectedIndex != (int)currentNetworkIndex && unknown_uint != currentNetworkIndex)
            {
                return true;
            }

            return false;
        }

        private void radionetworkbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (radioNetworkhasChanged())
                {
                    setBackColor(cbRadioNetwork, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(cbRadioNetwork, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool radioGroupIsValid()
        {
            ushort tmp = 0;
            // Non-numeric text, negative numbers and values above 65535 fail the parse and give
            // false.
            if (ushort.TryParse(cbRadioGroup.Text, out tmp))
            {
                // tmp >= 0 always holds for a ushort, so the upper bound decides. For example,
                // "8189" passes and "8190" fails.
                if (tmp >= 0 && tmp <= 8189)
                {
                    return true;
                }
            }

            return false;
        }

        private bool radioGroupHasChanged()
        {
            // The text is compared with the stored value's ToString, not with the parsed number.
            // So "007" counts as changed from a stored 7.
            if (cbRadioGroup.Text != currentRadioGroup.ToString() && unknown_uint != currentRadioGroup)
            {
                return true;
            }

            return false;
        }

        private void radioGroupBoxChanged()
        {
            if (!bRefreshing)
            {
                // An invalid value shows red even if it also differs from the stored value; red
                // takes precedence over yellow.
                if (!radioGroupIsValid())
                {
                    setBackColor(cbRadioGroup, Color.Red);
                }
                else if (radioGroupHasChanged())
                {
                    setBackColor(cbRadioGroup, Color.Yellow);
                }
                else
                {
                    setBackColor(cbRadioGroup, System.Drawing.SystemColors.Window);
                }
            }
        }

        private void radiogroupbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            radioGroupBoxChanged();
        }

        private bool cryptoHidehasChanged()
        {
            // Compares the checkbox with the hide state that was current when the settings were
            // read.
            if (cbCryptoHide.Checked != currentCryptoHide)
            {
                return true;
            }

            return false;
        }

        private void cryptoHide_Click(object sender, EventArgs e)
        {
            tbCryptoKey.UseSystemPasswordChar = cbCryptoHide.Checked && (tbCryptoKey.Text != "<not shown>");

            // Three cases. If the checkbox is back at its original state, the key is restored and
            // the colour cleared. If it is newly checked, only the colour changes. If it is newly
            // unchecked, the key is shown again. Setting Text raises cryptoKey_TextChanged, so the
            // setBackColor calls here come after it and decide the final colour.
            if ((cbCryptoHide.Checked && currentCryptoHide) || (!cbCryptoHide.Checked && !currentCryptoHide))
            {
                // check value against original
                tbCryptoKey.Text = passphrase;
                setBackColor(tbCryptoKey, System.Drawing.SystemColors.Window);
            }
            else if (cbCryptoHide.Checked && !currentCryptoHide)
            {
                // Don't need to hide password since already hidden
                setBackColor(tbCryptoKey, Color.Yellow);
            }
            else
            {
                // If changing from hide and original key was hidden
                if (passphrase == "<not shown>")
                {
                    // When the original key was the placeholder there is no real key to show, so
                    // the box is emptied for a new one.
                    tbCryptoKey.Text = "";
                }
                else
                {
                    tbCryptoKey.Text = passphrase;
                }

                setBackColor(tbCryptoKey, Color.Yellow);
            }
        }

        private bool cryptoKeyIsValid()
        {
            // This function check ability to encrypt
            // If crypto is not checked we can only check if the key is not "<not shown>"
            // Valid crypto keys cannot be changed from "<not shown>" while crypto is off
            // So if crypto on and "<not shown>" we know !hide is also checked
            if (cbCryptoHide.Checked && tbCryptoKey.Text == "<not shown>")
            {
                // The placeholder is accepted only while hide is checked. With hide unchecked, the
                // "<not shown>" text fails the angle-bracket check below.
                return true;
            }

            char[] illegalChars = { '<', '>', ' ' };

            // check for illegal chars
            if (tbCryptoKey.Text.Contains(illegalChars[0]) || tbCryptoKey.Text.Contains(illegalChars[1])
                || tbCryptoKey.Text.Contains(illegalChars[2]))
            {
                return false;
            }

            // check length
            {
                // Length must be 6 to 16. For example, "abc12" (5 characters) fails and "abc123"
                // passes.
                if (tbCryptoKey.Text.Length < 6 || tbCryptoKey.Text.Length > 16)
                {
                    return false;
                }
            }

            return true;
        }

        private bool cryptoKeyhasChanged()
        {
            // When currentCryptoKey equals unknown_string, no change is reported.
            if (tbCryptoKey.Text != currentCryptoKey && unknown_string != currentCryptoKey)
            {
                return true;
            }

            return false;
        }

        private bool corpIdIsValid()
        {
            ushort tmp = 0;

            // Reads the same text box as the encryption key: in unencrypted mode the box holds the
            // Corporate ID. For example, "4095" passes, while "4096" and "-1" fail.
            if (ushort.TryParse(tbCryptoKey.Text, out tmp))
            {
                if (tmp <= 4095)
                {
                    return true;
                }
            }

            return false;
        }

        private bool corpIDhasChanged()
        {
            // Text comparison again, so "0100" differs from a stored 100. No change is reported
            // while currentCorpID equals unknown_uint.
            if (tbCryptoKey.Text != currentCorpID.ToString() && unknown_uint != currentCorpID)
            {
                return true;
            }

            return false;
        }

        private void cryptoKey_TextChanged(object sender, EventArgs e)
        {
            // Masking is updated even during refresh, so programmatic text changes are masked
            // correctly.
            tbCryptoKey.UseSystemPasswordChar = cbCryptoHide.Checked && (tbCryptoKey.Text != "<not shown>");

            // Crypto Key is used for CC_V1 as Corp ID
            // Crypto Key is used for CC_V2 as Encryption Key
            if (!bRefreshing)
            {
                // Crypto Key length limits are 6 to 16 chars for CryptoControl
                if (cbCryptoOn.Checked && encryption_supported)
                {
                    if (!cryptoKeyIsValid())
                    {
                        setBackColor(tbCryptoKey, Color.Red);
                    }
                    else if (cryptoKeyhasChanged())
                    {
                        setBackColor(tbCryptoKey, System.Drawing.Color.Yellow);
                    }
                    else
                    {
                        setBackColor(tbCryptoKey, System.Drawing.SystemColors.Window);
                    }
                }
                else
                {
                    // Corp ID limits are 0 to 4095

                    if (!corpIdIsValid())
                    {
                        setBackColor(tbCryptoKey, Color.Red);
                    }
                    else if (corpIDhasChanged())
                    {
                        setBackColor(tbCryptoKey, System.Drawing.Color.Yellow);
                    }
                    else
                    {
                        setBackColor(tbCryptoKey, System.Drawing.SystemColors.Window);
                    }
                }
            }
        }

        private void updateCryptoSettings()
        {
            // The hide box is visible only in encrypted mode and is reset before the text is
            // rewritten.
            cbCryptoHide.Visible = cbCryptoOn.Checked;
            cbCryptoHide.Checked = false;

            if (cbCryptoOn.Checked) // RADIO OPERATING IN ENCRYPTED MODE
            {
                if (passphrase == "<not shown>")
                {
                    // Hide is set before Text, so the TextChanged handler sees the final hide
                    // state when it decides on masking.
                    cbCryptoHide.Checked = true;
                }
                cryptoDesc.Text = "              Key:"; // This label is pretty and the extra spaces line it up correctly
                tbCryptoKey.Text = passphrase;

                // An empty passphrase leaves the box red and focused, and the method returns at
                // once.
                if (string.Empty == tbCryptoKey.Text)
                {
                    this.setBackColor(tbCryptoKey, Color.Red);
                    tbCryptoKey.Focus();
                    return;
                }
            }
            else  // RADIO OPERATING IN UNENCRYPTED MODE
            {
                // Change the CheckBox text
                cryptoDesc.Text = "Corporate ID:";
                // In unencrypted mode the box shows the stored Corporate ID instead of the
                // passphrase.
                tbCryptoKey.Text = currentCorpID.ToString();

                if (string.Empty == tbCryptoKey.Text)
                {
                    this.setBackColor(tbCryptoKey, Color.Red);
                    tbCryptoKey.Focus();
                }
            }
        }

        private bool cryptoOnHasChanged()
        {
            // currentCryptoOn is compared as 1 for on and 0 for off. For example, a stored 1 with
            // the box unchecked reports a change. A stored unknown_uint never does.
            if (((cbCryptoOn.Checked && (1 != currentCryptoOn)) || (!cbCryptoOn.Checked && (currentCryptoOn != 0)))
                 && (unknown_uint != currentCryptoOn))
            {
                return true;
            }

            return false;
        }

        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            if (bRemoteConfig)
            {
                // Under remote config the checkbox is forced back to checked, and the crypto
                // fields are left alone.
                cbCryptoOn.CheckState = CheckState.Checked;
                return;
            }

            updateCryptoSettings();

            if (!bRefreshing)
            {
                if (cryptoOnHasChanged())
                {
                    setBackColor(cbCryptoOn, Color.Yellow);
                }
                else
                {
                    // Control, not Window, is the default background used for the checkbox.
                    setBackColor(cbCryptoOn, SystemColors.Control);
                }
            }
        }

        private bool modbusIdIsValid()
        {
            byte tmp = 0;
            // byte.TryParse rejects anything above 255; the range check then limits the ID to 1 to
            // 240.
            if (byte.TryParse(modbusidbox.Text, out tmp))
            {
                if (tmp >= 1 && tmp <= 240)
                {
                    return true;
                }
            }
            return false;
        }

        private bool modbusIdHasChanged()
        {
            // A stored modbusId of 255 suppresses the change mark.
            if (modbusidbox.Text != modbusId.ToString() && 255 != modbusId)
            {
                return true;
            }

            return false;
        }

        private void modbusidbox_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!modbusIdIsValid())
                {
                    setBackColor(modbusidbox, Color.Red);
                }
                else if (modbusIdHasChanged())
                {
                    setBackColor(modbusidbox, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(modbusidbox, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool nodeNameIsValid()
        {
            // An empty name is accepted. Otherwise the name must have no spaces and be at most 10
            // characters.
            if( nodenamebox.Text == "" || (!(nodenamebox.Text.Contains(' ')) && nodenamebox.Text.Length <= 10))
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }

        private bool nodeNameHasChanged()
        {
            if (nodenamebox.Text != nodeName && unknown_string != nodeName)
            {
                return true;
            }

            return false;
        }

        private void nodenamebox_TextChanged(object sender, EventArgs e)
        {
            // Setting Text inside its own TextChanged handler raises the event again. The second
            // pass finds no spaces and leaves the text unchanged. For example, pasted "pump a"
            // becomes "pump_a".
            nodenamebox.Text = nodenamebox.Text.Replace(' ', '_');

            if (!bRefreshing)
            {
                if (!nodeNameIsValid())
                {
                    setBackColor(nodenamebox, Color.Red);
                }
                else if (nodeNameHasChanged())
                {
                    setBackColor(nodenamebox, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(nodenamebox, System.Drawing.SystemColors.Window);
                }
            }
        }

        private void nodenamebox_KeyDown(object sender, KeyEventArgs e)
        {
            // A typed space is swallowed and replaced by an underscore at the caret. The
            // underscore is added only while the name is shorter than 10 characters; any selected
            // text is not replaced.
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;

                if (nodenamebox.Text.Length < 10)
                {
                    int pos = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    // Assigning Text moves the caret, so it is put back just after the inserted
                    // underscore.
                    nodenamebox.SelectionStart = pos + 1;
                }
            }
        }

        private bool checkinIntervalHasChanged()
        {
            // Compares seconds from readCheckinbox with checkinIntSeconds; a stored 65535
            // suppresses the change mark.
            if (readCheckinbox() != checkinIntSeconds && 65535 != checkinIntSeconds)
            {
                return true;
            }

            return false;
        }

        private void checkinbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (checkinIntervalHasChanged())
                {
                    setBackColor(checkinbox, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(checkinbox, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool baudRateHasChanged()
        {
            // Compares the factor byte, not the baud rate itself. A stored factor that casts to
            // 255 suppresses the change mark.
            if (readBaudboxFactor() != (byte)baudRateFactor && 255 != (byte)baudRateFactor)
            {
                return true;
            }

            return false;
        }

        private void baudbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (baudRateHasChanged())
                {
                    setBackColor(baudbox, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(baudbox, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool uartModeHasChanged()
        {
            // Compares the byte from readUartbox with uartMode; a stored value that casts to 255
            // suppresses the change mark.
            if (readUartbox() != (byte)uartMode && 255 != (byte)uartMode)
            {
                return true;
            }

            return false;
        }

        private void uartbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (uartModeHasChanged())
                {
                    setBackColor(uartbox, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(uartbox, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool modeHasChanged()
        {
            // The list index is translated into cic_data.mode numbering before the comparison.
            int modeIndex = mode_o.SelectedIndex;

            // Variable Speed pump modes are not defined in mode_o list
            if (cic_data.bVariableSpeedPump && 1 < modeIndex)
            {
                // With a variable-speed pump, list positions above 1 are shifted up by one. For
                // example, index 2 compares against mode 3, and mode 2 has no list entry.
                modeIndex++;
            }

            // Nothing counts as changed until cic_data.isSynced is set.
            if (modeIndex != (int)cic_data.mode && cic_data.isSynced)
            {
                return true;
            }

            return false;
        }

        private void mode_o_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (modeHasChanged())
                {
                    setBackColor(mode_o, Color.Yellow);
                }
                else
                {
                    setBackColor(mode_o, SystemColors.Window);
                }
            }
        }

        private bool contractHourIsValid()
        {
            DateTime time_o;
            // The picker value is turned into a string and parsed back using the current culture.
            if (DateTime.TryParse(contractHour_o.Value.ToString(), out time_o))
            {
                return true;
            }

            return false;
        }

        private bool contractHourHasChanged()
        {
            DateTime time_o;
            if (DateTime.TryParse(contractHour_o.Value.ToString(), out time_o))
            {
                ushort set_hour = Convert.ToUInt16(time_o.Hour);
                ushort set_minute = Convert.ToUInt16(time_o.Minute);

                // Only hour and minute are compared. For example, 06:30 against a stored hour 6
                // and minute 0 counts as changed.
                if (set_hour != cic_data.contractHour || set_minute != cic_data.contractMinute)
                {
                    if (cic_data.isSynced)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void contractHour_ValueChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!contractHourIsValid())
                {
                    setBackColor(contractHour_o, Color.Red);
                }
                else if (contractHourHasChanged())
                {
                    setBackColor(contractHour_o, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(contractHour_o, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool pumpOnTimeIsValid()
        {
            float tmp;
            if (float.TryParse(POT_o.Text, out tmp))
            {
                // Accepts any parsed value up to 180.
                if (tmp <= 180)
                {
                    return true;
                }
            }

            return false;
        }

        private bool pumpOnTimeHasChanged()
        {
            // The device stores tenths, so a POT of 125 is compared as the text "12.5". A typed
            // "12.50" differs as text and shows yellow.
            if (POT_o.Text != (cic_data.POT / 10f).ToString() && cic_data.isSynced)
            {
                return true;
            }

            return false;
        }

        private void POT_o_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!pumpOnTimeIsValid())
                {
                    setBackColor(POT_o, Color.Red);
                }
                else if (pumpOnTimeHasChanged())
                {
                    setBackColor(POT_o, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(POT_o, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool pumpIntervalIsValid()
        {
            float tmp;
            if (float.TryParse(POI_o.Text, out tmp))
            {
                // Same upper limit of 180 as the pump on-time.
                if (tmp <= 180)
                {
                    return true;
                }
            }

            return false;
        }

        private bool pumpIntervalHasChanged()
        {
            // POI is also held in tenths and compared as text, as with POT.
            if (POI_o.Text != (cic_data.POI / 10f).ToString() && cic_data.isSynced)
            {
                return true;
            }

            return false;
        }

        private void POI_o_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!pumpIntervalIsValid())
                {
                    setBackColor(POI_o, Color.Red);
                }
                else if (pumpIntervalHasChanged())
                {
                    setBackColor(POI_o, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(POI_o, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool qtsPerUnitVolumeIsValid()
        {
            float tmp;
            if (float.TryParse(tbQtsPerUnitVolume.Text, out tmp))
            {
                return true;
            }

            return false;
        }

        private bool qtsPerUnitVolumeHasChanged()
        {
            // The stored value is formatted with five decimals, so 0.5 compares as "0.50000". A
            // typed "0.5" shows yellow even though the numbers match.
            if (tbQtsPerUnitVolume.Text != cic_data.quartsPerUnitVolume.ToString("0.00000") && cic_data.isSynced)
            {
                return true;
            }

            return false;
        }

        private void tbQtsPerUnitVolume_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!qtsPerUnitVolumeIsValid())
                {
                    setBackColor(tbQtsPerUnitVolume, Color.Red);
                }
                else if (qtsPerUnitVolumeHasChanged())
                {
                    setBackColor(tbQtsPerUnitVolume, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(tbQtsPerUnitVolume, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool timebaseHasChanged()
        {
            // The timebase index is compared directly with cic_data.Timebase, with no translation.
            if (timebase_o.SelectedIndex != cic_data.Timebase && cic_data.isSynced)
            {
                return true;
            }

            return false;
        }

        private void timebase_o_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (timebaseHasChanged())
                {
                    setBackColor(timebase_o, Color.Yellow);
                }
                else
                {
                    setBackColor(timebase_o, SystemColors.Window);
                }
            }
        }

        private bool dosingAmountIsValid()
        {
            float tmp;
            if (float.TryParse(tbDosingAmount.Text, out tmp))
            {
                return true;
            }

            return false;
        }

        private bool dosingAmountHasChanged()
        {
            // Compared with the default ToString of dosingAmount, so formatting differences also
            // show as changes.
            if (tbDosingAmount.Text != cic_data.dosingAmount.ToString() && cic_data.isSynced)
            {
                return true;
            }

            return false;
        }

        private void tbDosingAmount_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!dosingAmountIsValid())
                {
                    setBackColor(tbDosingAmount, Color.Red);
                }
                else if (dosingAmountHasChanged())
                {
                    setBackColor(tbDosingAmount, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(tbDosingAmount, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool clockIsValid()
        {
            DateTime time;
            // Uses the same string round-trip as the contract hour.
            if (DateTime.TryParse(clockselect.Value.ToString(), out time))
            {
                return true;
            }

            return false;
        }

        private bool hasClockChanged()
        {
            // Compares the full DateTime value, not just the hour and minute.
            if (clockselect.Value != cic_data.curTime && cic_data.isSynced)
            {
                return true;
            }

            return false;
        }

        private void clockselect_ValueChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (!clockIsValid())
                {
                    setBackColor(clockselect, Color.Red);
                }
                else if (hasClockChanged())
                {
                    setBackColor(clockselect, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(clockselect, System.Drawing.SystemColors.Window);
                }
            }
        }

        private ushort readCheckinbox()
        {
            // Maps the list position to an interval in seconds. Index 0, and no selection (-1),
            // return default_checkin_interval, and index 8 returns total_mask.
            switch (checkinbox.SelectedIndex)
            {
                case 0: return default_checkin_interval;     // default
                case 1: return 120;
                case 2: return 270;
                case 3: return 600;
                case 4: return 900;
                case 5: return 1800;
                case 6: return 3600;
                case 7: return 5;
                case 8: return total_mask;
                default: return default_checkin_interval;
            }
        }

        private byte readBaudboxFactor()
        {

            switch (baudbox.SelectedIndex)
            {
                // Each factor is the baud rate divided by 1200. For example, 9600 / 1200 = 8 and
                // 57600 / 1200 = 48. No selection gives 8, the factor for 9600.
                case 0: return 1;  // 1200
                case 1: return 2;  // 2400
                case 2: return 4;  // 4800
                case 3: return 8;  // 9600
                case 4: return 16; // 19200
                case 5: return 32; // 38400
                case 6: return 48;      // 57600
                default: return 8;
            }
        }
        private ushort readBaudbox()
        {

            // Returns the baud rate itself; the highest, 57600, still fits in a ushort. No
            // selection gives 9600.
            switch (baudbox.SelectedIndex)
            {
                case 0: return 1200;
                case 1: return 2400;
                case 2: return 4800;
                case 3: return 9600;
                case 4: return 19200;
                case 5: return 38400;
                case 6: return 57600;
                default: return 9600;
            }
        }

        private byte readUartbox()
        {
            // Maps the list position to the byte compared with uartMode; no selection gives 0x00,
            // the same as index 0.
            switch (uartbox.SelectedIndex)
            {
                case 0: return 0x00;
                case 1: return 0xC0;
                case 2: return 0x80;
                case 3: return 0x08;
                case 4: return 0xC8;
                case 5: return 0x88;
                default: return 0x00;
            }
        }

        /////
        // Data verification functions
        /////
        public string READ_radioSettings()
        {
            // Each error is one line starting with "-". An empty result under remote config, or
            // with no radio detected, means nothing was checked.
            String errors = "";

            if (!bRemoteConfig)
            {
                if (radio_detected)
                {
                    if (!range_mode_supported)
                    {
                        errors += "-Radio Range is not supported. Update to radio firmware 2.48 or later" + "\n";
                    }

                    ushort group = 0;
                    // Same 0 to 8189 rule as radioGroupIsValid, with separate messages for
                    // unparsable and out-of-range text.
                    if (!ushort.TryParse(cbRadioGroup.Text, out group))
                    {
                        errors += "-Radio Group" + "\n";
                    }
                    else if (group < 0 || group > 8189)
                    {
                        errors += "-Radio Group: Groups are numbered 0 to 8189" + "\n";
                    }

                    // Unlike cryptoKeyIsValid, this check makes no exception for the placeholder,
                    // so "<not shown>" gives the angle-bracket message.
                    if (cbCryptoOn.Checked && encryption_supported)
                    {
                        char[] illegalCryptoChars = { '<', '>', ' ' };

                        if (tbCryptoKey.Text.Contains(illegalCryptoChars[0]) || tbCryptoKey.Text.Contains(illegalCryptoChars[1])
                            || tbCryptoKey.Text.Contains(illegalCryptoChars[2]))
                        {
                            errors += "-Encryption Key: May not contain angle brackets or spaces" + "\n";
                        }
                        else if (tbCryptoKey.Text.Length < 6 || tbCryptoKey.Text.Length > 16)
                        {
                            errors += "-Encryption Key: Must be between 6 and 16 characterss" + "\n";
                        }
                    }
                    else
                    {
                        // Same Corporate ID rule as corpIdIsValid: 0 to 4095, read from the crypto
                        // key box.
                        ushort corpID = 0;
                        if (!ushort.TryParse(tbCryptoKey.Text, out corpID))
                        {
                            errors += "-Corporate ID" + "\n";
                        }
                        else if (corpID > 4095)
                        {
                            errors += "-Corp ID: Must be a number between 0 and 4095" + "\n";
                        }
                    }
                }
            }

            return errors;
        }

        public string READ_deviceSettings()
        {
            String errors = "";

            // An empty combo text is reported on its own. Otherwise the interval from
            // readCheckinbox must lie within 5 to 7200 seconds. For example, index 7 gives 5 and
            // passes.
            if (checkinbox.Text == "")
            {
                errors += "-Checkin Interval" + "\n";
            }
            else if (readCheckinbox() < 5 || readCheckinbox() > 7200)
            {
                errors += "-Checkin Interval: Must be in the range (5sec - 7200sec)" + "\n";
            }

            // An empty node name passes this check, matching nodeNameIsValid.
            if(nodenamebox.Text.Contains( ' ') || nodenamebox.Text.Length > 10 )
            {
                errors += "-Node Name: Must be 1 - 10 characters and cannot include spaces" + "\n";
            }

            byte tmp = 0;
            if (!byte.TryParse(modbusidbox.Text, out tmp))
            {
                errors += "-Modbus ID" + "\n";
            }
            else if (tmp < 1 || tmp > index_mask)
            {
                errors += "-Modbus ID: Valid IDs are 1 to 240" + "\n";
            }

            return errors;
        }
    }
}
