/*
 * Handles the gateway form's settings panel, menu commands and shutdown. Each settings control is
 * compared with the value last read from the device, held in the current* fields, where -1 or
 * unknown_setting_string marks a value as unknown. A control turns red when its entry is invalid,
 * yellow when it differs from the device, and neutral otherwise, and the FILL_ methods load the
 * stored values back into the controls and clear that coloring. Menu handlers open firmware,
 * bootloader and file-manager dialogs over the open serial port or TCP socket, pausing the serial
 * reader thread around the older loader dialogs and refreshing device info afterwards. Closing the
 * form first settles any remote wake-up or connected-device session, which can cancel the close,
 * and only then stops timers and releases child windows, logs and connections.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using SyreMex.Properties;
using Timer = System.Timers.Timer;

namespace SyreMex
{
    public partial class frmGW : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_Gateway
    {
        #region ---- setting outline ----

        #region remote radio network
        /// <summary>
        /// Paints the network selector yellow when hasRadioNetworkChanged reports a difference from
        /// the device, and returns it to the window color when the selection matches again.
        /// </summary>
        private void radionetworkbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (hasRadioNetworkChanged())
            {
                setBackColor(radionetworkbox, System.Drawing.Color.Yellow);
            }
            else
            {
                setBackColor(radionetworkbox, System.Drawing.SystemColors.Window);
            }
        }
        /// <summary>
        /// Compares the hide checkbox with the stored hide state, where 1 means hidden, 0 shown and
        /// -1 unknown. An unknown state never counts as a change: currentCryptoHide 1 with the box
        /// unchecked returns true, while -1 returns false for either box state.
        /// </summary>
        private bool hasCryptoHideChanged()
        {
            if ((cryptoHide.Checked && 1 != currentCryptoHide ||
                !cryptoHide.Checked && currentCryptoHide != 0) && -1 != currentCryptoHide)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Keeps the key box in step with the hide checkbox, restoring or clearing the text and
        /// setting its highlight according to whether the checkbox now matches the device.
        /// </summary>
        private void cryptoHide_Click(object sender, EventArgs e)
        {
            // Masks the key only when hiding is on and the box does not hold the placeholder, so
            // the literal placeholder stays readable instead of turning into dots.
            cryptoKey.UseSystemPasswordChar = cryptoHide.Checked && cryptoKey.Text != "<not shown>";
            // When the checkbox is back at the stored state, the stored passphrase is put back and
            // the highlight cleared, which undoes any edit made in between.
            if (cryptoHide.Checked && 1 == currentCryptoHide ||
                !cryptoHide.Checked && currentCryptoHide == 0)
            {
                cryptoKey.Text = currentPassphrase;
                setBackColor(cryptoKey, System.Drawing.SystemColors.Window);
            }
            else if (cryptoHide.Checked && 1 != currentCryptoHide)
            {
                // Hiding was switched on for a key the device does not hide; the typed text is
                // kept and only flagged as a pending change.
                setBackColor(cryptoKey, System.Drawing.Color.Yellow);
            }
            else
            {
                // Hiding was switched off. If the device returned only the placeholder, there is
                // no real key to show, so the box is emptied and the user must type a new key,
                // which fails the 6-character minimum in isCryptoKeyValid until one is entered.
                if (currentPassphrase == "<not shown>")
                {
                    cryptoKey.Text = "";
                }
                else
                {
                    cryptoKey.Text = currentPassphrase;
                }
                setBackColor(cryptoKey, System.Drawing.Color.Yellow);
            }
        }
        /// <summary>
        /// Runs on every edit of the shared key box and recolors it with the checks for whichever
        /// setting the box currently holds.
        /// </summary>
        private void cryptoKey_TextChanged(object sender, EventArgs e)
        {
            // The mask is refreshed on each edit, so overwriting the placeholder starts hiding the
            // characters while hiding is on.
            cryptoKey.UseSystemPasswordChar = cryptoHide.Checked && cryptoKey.Text != "<not shown>";

            // The same box holds the encryption key when encryption is checked and supported, and
            // the corporate ID otherwise, so each mode uses its own validity and change checks.
            // Red means invalid, yellow means valid but different from the device, and the window
            // color means unchanged.
            if (cryptoOn.Checked && encryption_supported)
            {
                if (!isCryptoKeyValid())
                {
                    setBackColor(cryptoKey, System.Drawing.Color.Red);
                }
                else if (hasCryptoKeyChanged())
                {
                    setBackColor(cryptoKey, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(cryptoKey, System.Drawing.SystemColors.Window);
                }
            }
            else
            {
                if (!isCorpIDValid())
                {
                    setBackColor(cryptoKey, System.Drawing.Color.Red);
                }
                else if (hasCorpIDChanged())
                {
                    setBackColor(cryptoKey, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(cryptoKey, System.Drawing.SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Accepts only an integer from 0 to 8189 inclusive and caches the result in
        /// radioGroupIsValid. "8189" passes, while "8190", "-1" or "abc" fail.
        /// </summary>
        private bool isRadioGroupValid()
        {
            int value = -1;

            if (!Int32.TryParse(radiogroupbox.Text, out value))
            {
                radioGroupIsValid = false;
            }
            else if (value < 0 || value > 8189)
            {
                radioGroupIsValid = false;
            }
            else
            {
                radioGroupIsValid = true;
            }

            return radioGroupIsValid;
        }

        /// <summary>
        /// Parses the box text with int.Parse, so callers run it only after isRadioGroupValid has
        /// succeeded. A currentRadioGroup of -1 marks the device value as unknown and suppresses
        /// the highlight.
        /// </summary>
        private bool hasRadioGroupChanged()
        {
            if (int.Parse(radiogroupbox.Text) != currentRadioGroup && -1 != currentRadioGroup)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Validity is tested before change so that hasRadioGroupChanged never parses non-numeric
        /// text. The three outcomes map to red, yellow and the window color.
        /// </summary>
        private void checkRadioGroupBox()
        {
            if (!isRadioGroupValid())
            {
                setBackColor(radiogroupbox, System.Drawing.Color.Red);
            }
            else if (hasRadioGroupChanged())
            {
                setBackColor(radiogroupbox, System.Drawing.Color.Yellow);
            }
            else
            {
                setBackColor(radiogroupbox, System.Drawing.SystemColors.Window);
            }
        }

        /// <summary>
        /// Picking a list entry and typing into the editable combo box both run the same check.
        /// </summary>
        private void radiogroupbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkRadioGroupBox();
        }

        private void radiogroupbox_TextChanged(object sender, EventArgs e)
        {
            checkRadioGroupBox();
        }

        /// <summary>
        /// Uses the same rule as hasCryptoHideChanged, applied to the encryption switch: 1 means
        /// on, 0 off, and -1 unknown, which is never reported as changed.
        /// </summary>
        private bool hasCryptoOnChanged()
        {
            if ((cryptoOn.Checked && 1 != currentCryptoOn ||
                !cryptoOn.Checked && currentCryptoOn != 0) && -1 != currentCryptoOn)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Rebuilds the key area for the current state of the encryption checkbox. The hide option
        /// is visible only with encryption on; it is first cleared and then re-checked when the
        /// device returned the placeholder instead of a passphrase, so the placeholder is treated
        /// as a hidden key.
        /// </summary>
        private void updateCryptoSettings()
        {
            cryptoHide.Visible = cryptoOn.Checked;
            cryptoHide.Checked = false;
            if (cryptoOn.Checked)
            {
                if (currentPassphrase == "<not shown>")
                {
                    cryptoHide.Checked = true;
                }
                cryptoDesc.Text = "              Key:";
                // Loading the stored passphrase can raise cryptoKey_TextChanged, which recolors
                // the box. An empty value is then forced red and given focus to show that a key is
                // required.
                cryptoKey.Text = currentPassphrase;
                if (string.Empty == cryptoKey.Text)
                {
                    setBackColor(cryptoKey, System.Drawing.Color.Red);
                    cryptoKey.Focus();
                }
            }
            else
            {
                // With encryption off, the same box shows the corporate ID, and an empty ID is
                // likewise flagged red and focused.
                cryptoDesc.Text = "Corporate ID:";
                cryptoKey.Text = currentCorpID;
                if (string.Empty == cryptoKey.Text)
                {
                    setBackColor(cryptoKey, System.Drawing.Color.Red);
                    cryptoKey.Focus();
                }
            }
        }
        /// <summary>
        /// Rebuilds the key area first and then highlights the checkbox itself, which uses the
        /// Control color as its neutral background instead of the text-box Window color.
        /// </summary>
        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            updateCryptoSettings();

            if (hasCryptoOnChanged())
            {
                setBackColor(cryptoOn, System.Drawing.Color.Yellow);
            }
            else
            {
                setBackColor(cryptoOn, System.Drawing.SystemColors.Control);
            }
        }
        /// <summary>
        /// The placeholder check comes first because the placeholder contains angle brackets and
        /// would otherwise fail the character test. Otherwise the key must contain no '&lt;',
        /// '&gt;' or space and must be 6 to 16 characters long: "abc12" fails on its length of 5,
        /// and "abcdef" passes. The result is cached in cryptoKeyIsValid.
        /// </summary>
        private bool isCryptoKeyValid()
        {
            string keyStr = cryptoKey.Text;
            if (cryptoHide.Checked && keyStr == "<not shown>")
            {
                cryptoKeyIsValid = true;
            }
            else if (keyStr.Contains("<") || keyStr.Contains(">") || keyStr.Contains(" "))
            {
                cryptoKeyIsValid = false;
            }
            else if (keyStr.Length < 6 || keyStr.Length > 16)
            {
                cryptoKeyIsValid = false;
            }
            else
            {
                cryptoKeyIsValid = true;
            }
            return cryptoKeyIsValid;
        }
        /// <summary>
        /// Compares the box text with currentCryptoKey. When that field holds
        /// unknown_setting_string, the device key is unknown and no change is reported.
        /// </summary>
        private bool hasCryptoKeyChanged()
        {
            if (cryptoKey.Text != currentCryptoKey && unknown_setting_string != currentCryptoKey)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Parsing as UInt16 already rejects text, negative numbers and values above 65535. The
        /// extra check narrows the range to 0–4095, so "4095" passes and "4096" fails. The result
        /// is cached in corpIdIsValid.
        /// </summary>
        private bool isCorpIDValid()
        {
            ushort value;

            if (!UInt16.TryParse(cryptoKey.Text, out value))
            {
                corpIdIsValid = false;
            }
            else if (value > 4095)
            {
                corpIdIsValid = false;
            }
            else
            {
                corpIdIsValid = true;
            }

            return corpIdIsValid;
        }
        /// <summary>
        /// Compares the text with currentCorpID, and reports no change while the device value is
        /// unknown_setting_string.
        /// </summary>
        private bool hasCorpIDChanged()
        {
            if (cryptoKey.Text.ToString() != currentCorpID && unknown_setting_string != currentCorpID)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Compares the ID from the box numerically with currentModbusId. A stored value of -1
        /// marks an unknown device ID and never counts as changed.
        /// </summary>
        private bool hasGwModbusIdChanged()
        {
            if (int.Parse(gwmodbus.Text) != currentModbusId && -1 != currentModbusId)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the Modbus ID selector in yellow while it differs from the device and in the
        /// window color otherwise.
        /// </summary>
        private void gwmodbus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (hasGwModbusIdChanged())
            {
                setBackColor(gwmodbus, System.Drawing.Color.Yellow);
            }
            else
            {
                setBackColor(gwmodbus, System.Drawing.SystemColors.Window);
            }
        }

        /// <summary>
        /// Compares as text with the stored rate, so the box entry must match the number's ToString
        /// form, for example "9600". A stored -1 means unknown.
        /// </summary>
        private bool hasBaudrateChanged()
        {
            if (baudbox.Text != currentBaudrate.ToString() && -1 != currentBaudrate)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gives the baud selector the same yellow or neutral highlight as the other unvalidated
        /// selectors.
        /// </summary>
        private void baudbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (hasBaudrateChanged())
            {
                setBackColor(baudbox, System.Drawing.Color.Yellow);
            }
            else
            {
                setBackColor(baudbox, System.Drawing.SystemColors.Window);
            }
        }

        /// <summary>
        /// getUartBox turns the current selection into the mode code compared with currentUartMode;
        /// -1 means unknown.
        /// </summary>
        private bool hasUartModeChanged()
        {
            if (getUartBox() != currentUartMode && -1 != currentUartMode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Highlights the UART mode selector while its code differs from the device.
        /// </summary>
        private void uartbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (hasUartModeChanged())
            {
                setBackColor(uartbox, System.Drawing.Color.Yellow);
            }
            else
            {
                setBackColor(uartbox, System.Drawing.SystemColors.Window);
            }
        }

        /// <summary>
        /// Accepts 0 to 255 inclusive and caches the result in responseDelayIsValid. "255" passes,
        /// "256" fails, and a negative entry already fails the UInt16 parse.
        /// </summary>
        private bool isResponseDelayValid()
        {
            ushort value;

            if (!UInt16.TryParse(rspdelaybox.Text, out value))
            {
                responseDelayIsValid = false;
            }
            else if (value > 255)
            {
                responseDelayIsValid = false;
            }
            else
            {
                responseDelayIsValid = true;
            }

            return responseDelayIsValid;
        }

        /// <summary>
        /// Compares the box text with the stored delay's text form, and is skipped when the stored
        /// delay is -1.
        /// </summary>
        private bool hasResponseDelayChanged()
        {
            if (rspdelaybox.Text != currentResponseDelay.ToString() && -1 != currentResponseDelay)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same red, yellow and window order as the other validated boxes, so an invalid
        /// entry is never also checked for change.
        /// </summary>
        private void rspdelaybox_TextChanged(object sender, EventArgs e)
        {
            if (!isResponseDelayValid())
            {
                setBackColor(rspdelaybox, System.Drawing.Color.Red);
            }
            else if (hasResponseDelayChanged())
            {
                setBackColor(rspdelaybox, System.Drawing.Color.Yellow);
            }
            else
            {
                setBackColor(rspdelaybox, System.Drawing.SystemColors.Window);
            }
        }
        #endregion

        #region base network
        /// <summary>
        /// Selects the stored network index and clears any highlight left by the selection event it
        /// raises.
        /// </summary>
        private void FILL_radioNetworkBox()
        {
            radionetworkbox.SelectedIndex = currentNetworkIndex;
            setBackColor(radionetworkbox, System.Drawing.SystemColors.Window);
        }

        /// <summary>
        /// A group inside the list range is shown as is. An editable DropDown box also takes an
        /// out-of-range value as free text, while a DropDownList box shows "-1" instead: group 20
        /// with 16 items shows "20" in a DropDown box and "-1" in a DropDownList box.
        /// </summary>
        private void FILL_radioGroupBox()
        {
            if (currentRadioGroup >= 0 &&
                currentRadioGroup < radiogroupbox.Items.Count)
            {
                radiogroupbox.Text = currentRadioGroup.ToString();
            }
            else if (radiogroupbox.DropDownStyle == ComboBoxStyle.DropDown)
            {
                radiogroupbox.Text = currentRadioGroup.ToString();
            }
            else
            {
                radiogroupbox.Text = "-1";
            }
            // The neutral color is set last so it overrides whatever the text-changed check just
            // painted, including red for "-1".
            setBackColor(radiogroupbox, System.Drawing.SystemColors.Window);
        }

        /// <summary>
        /// Writes the stored Modbus ID into the selector and resets its highlight, so the unknown
        /// value -1 appears as "-1" without being colored.
        /// </summary>
        private void FILL_modbusIdBox()
        {
            gwmodbus.Text = currentModbusId.ToString();
            setBackColor(gwmodbus, System.Drawing.SystemColors.Window);
        }

        /// <summary>
        /// Assumes the combo box lists the eight rates in ascending order from 1200 to 115200, so
        /// 19200 selects index 4. Any other stored rate, including -1, leaves the box blank.
        /// </summary>
        private void FILL_baudBox()
        {
            switch (currentBaudrate)
            {
                case 1200:
                    baudbox.SelectedIndex = 0;
                    break;

                case 2400:
                    baudbox.SelectedIndex = 1;
                    break;

                case 4800:
                    baudbox.SelectedIndex = 2;
                    break;

                case 9600:
                    baudbox.SelectedIndex = 3;
                    break;

                case 19200:
                    baudbox.SelectedIndex = 4;
                    break;

                case 38400:
                    baudbox.SelectedIndex = 5;
                    break;

                case 57600:
                    baudbox.SelectedIndex = 6;
                    break;

                case 115200:
                    baudbox.SelectedIndex = 7;
                    break;

                default:
                    baudbox.Text = "";
                    break;
            }
            setBackColor(baudbox, System.Drawing.SystemColors.Window);
        }

        /// <summary>
        /// Each stored mode code selects a fixed entry index from 0 to 11, so the combo box items
        /// must stay in this order. An unlisted code, including -1, blanks the box.
        /// </summary>
        private void FILL_uartBox()
        {
            switch (currentUartMode)
            {
                case 0x23:
                    uartbox.SelectedIndex = 0;
                    break;

                case 0x03:
                    uartbox.SelectedIndex = 1;
                    break;

                case 0x0B:
                    uartbox.SelectedIndex = 2;
                    break;

                case 0x22:
                    uartbox.SelectedIndex = 3;
                    break;

                case 0x02:
                    uartbox.SelectedIndex = 4;
                    break;

                case 0x0A:
                    uartbox.SelectedIndex = 5;
                    break;

                case 0xA3:
                    uartbox.SelectedIndex = 6;
                    break;

                case 0x83:
                    uartbox.SelectedIndex = 7;
                    break;

                case 0x8B:
                    uartbox.SelectedIndex = 8;
                    break;

                case 0xA2:
                    uartbox.SelectedIndex = 9;
                    break;

                case 0x82:
                    uartbox.SelectedIndex = 10;
                    break;

                case 0x8A:
                    uartbox.SelectedIndex = 11;
                    break;

                default:
                    uartbox.Text = "";
                    break;
            }
            setBackColor(uartbox, System.Drawing.SystemColors.Window);
        }

        /// <summary>
        /// Shows the stored delay as text and resets the highlight; the unknown value appears as
        /// "-1".
        /// </summary>
        private void FILL_responseDelay()
        {
            rspdelaybox.Text = currentResponseDelay.ToString();
            setBackColor(rspdelaybox, System.Drawing.SystemColors.Window);
        }

        /// <summary>
        /// Changing cryptoOn.Checked raises cryptoOn_CheckedChanged, which already calls
        /// updateCryptoSettings, and the flag records that so the key area is rebuilt only once.
        /// When the stored state is -1 or already matches the checkbox, no event fires and
        /// updateCryptoSettings is called directly.
        /// </summary>
        private void FILL_settingsEncryption()
        {
            bool isResetCryptoEvent = false;

            if (0 == currentCryptoOn)
            {
                if (cryptoOn.Checked)
                {
                    cryptoOn.Checked = false;
                    isResetCryptoEvent = true;
                }
            }
            else if (1 == currentCryptoOn)
            {
                if (!cryptoOn.Checked)
                {
                    cryptoOn.Checked = true;
                    isResetCryptoEvent = true;
                }
            }

            if (!isResetCryptoEvent)
            {
                updateCryptoSettings();
            }
            // After the rebuild, the mask and both highlights are reset so the freshly loaded
            // values show as unchanged.
            cryptoKey.UseSystemPasswordChar = cryptoHide.Checked && cryptoKey.Text != "<not shown>";
            setBackColor(cryptoOn, System.Drawing.SystemColors.Control);
            setBackColor(cryptoKey, System.Drawing.SystemColors.Window);
        }
        #endregion
        #endregion

        #region ---- File ----
        #region firmware
        /// <summary>
        /// Chooses between two upload routes. The file-manager transfer is used when the device
        /// supports it, or is in its bootloader, and a serial or TCP link is open; otherwise the
        /// older serial-only loader dialog is used.
        /// </summary>
        private void updateFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bootload_supported)
            {
                if ((sffs_supported && sffs_bootload_supported || (sffs_bootload_supported && GW_is_in_bootloader)) && (serialPort.IsOpen || tcpSocketOpened))
                {
                    // Picks the newest gateway firmware file and reads its release notes from a
                    // .txt file with the same base name.
                    string filename = fileMgr.findNewestFirmware("modbusGW");
                    fileMgr.setReleaseNotes(frmMain.readReleaseNotes(Path.ChangeExtension(filename, ".txt")));

                    if (fileMgr.setUploadFile(filename))
                    {
                        // With the unlock setting, the file manager opens modeless and the handler
                        // returns at once, so no refresh follows. Otherwise it runs modally and
                        // device info is re-read after it closes.
                        if (Settings.Default.unlockedFenleTec)
                        {
                            fileMgr.Show();
                        }
                        else
                        {
                            fileMgr.ShowDialog();
                            btnRefreshInfo_Click(this, new EventArgs());
                        }
                    }
                }
                else if (serialPort.IsOpen)
                {
                    // The loader dialog takes over the serial port, so the reader loop is disabled
                    // first. Afterwards the flag is set again, a new background reader thread is
                    // started, and device info is refreshed.
                    serialReaderEnabled = false;
                    frmGWLoad gwLoader = new frmGWLoad(serialPort, "modbusGW", frmMain.FirmwareDir, false);
                    gwLoader.ShowDialog();
                    serialReaderEnabled = true;
                    reader = new Thread(new ThreadStart(SerialReader));
                    reader.IsBackground = true;
                    reader.Start();
                    btnRefreshInfo_Click(this, new EventArgs());
                }
                else
                {
                    MessageBox.Show("Open a COM port before Upgrading Firmware.", "Gateway Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("Gateway firmware upgrade is not supported.", "Gateway Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Requires both gateway and radio bootloading support. The file-manager route needs sffs
        /// support, sffs bootloading and an open link, without the bootloader-mode alternative used
        /// for gateway firmware.
        /// </summary>
        private void updateRadioFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bootload_supported && radio_bootload_supported)
            {
                if (sffs_supported && sffs_bootload_supported && (serialPort.IsOpen || tcpSocketOpened))
                {
                    if (Settings.Default.unlockedFenleTec)
                    {
                        string filename = fileMgr.findNewestFirmware("spiNode_300mw");
                        fileMgr.setReleaseNotes(frmMain.readReleaseNotes(Path.ChangeExtension(filename, ".txt")));
                        if (fileMgr.setUploadFile(filename))
                        {
                            fileMgr.Show();
                            return;
                        }
                    }
                    else
                    {
                        string filename = fileMgr.findNewestFirmware("spiNode_300mw");
                        fileMgr.setReleaseNotes(frmMain.readReleaseNotes(Path.ChangeExtension(filename, ".txt")));
                        if (fileMgr.setUploadFile(filename))
                        {
                            // After the modal transfer, device info is refreshed only when
                            // bRadioFwUpdateFailed is not set.
                            fileMgr.ShowDialog();
                            if (bRadioFwUpdateFailed == true)
                            {
                                return;
                            }
                            else
                            {
                                btnRefreshInfo_Click(this, new EventArgs());
                                return;
                            }
                        }
                    }
                }
                else if (serialPort.IsOpen)
                {
                    // Uses the same pause-and-restart of the serial reader thread as the gateway
                    // loader route.
                    serialReaderEnabled = false;
                    frmGWRadioLoad radioLoader = new frmGWRadioLoad(serialPort, "spiNode_300mw", frmMain.FirmwareDir);
                    radioLoader.ShowDialog();
                    serialReaderEnabled = true;
                    reader = new Thread(new ThreadStart(SerialReader));
                    reader.IsBackground = true;
                    reader.Start();
                    btnRefreshInfo_Click(this, new EventArgs());
                }
                else
                {
                    MessageBox.Show("Open a COM port before Upgrading Firmware.", "Radio Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show("Radio firmware upgrade is not supported.\nFlash radio module with version 2.00 or later", "Radio Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Requires an open serial or TCP link. The list is populated in either case, but the
        /// window is shown only when the developer unlock setting is on.
        /// </summary>
        private void nodeFirmwareManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                otaFileMgr.PopulateGWFW(null, null);
                if (Settings.Default.unlockedFenleTecDev)
                {
                    otaFileMgr.Show();
                }
            }
        }
        /// <summary>
        /// Offers the update only when a newer bootloader exists and either the gateway is a DIN
        /// model or its bootloader version is not 2.0.
        /// </summary>
        private void bootloaderUpdateAvailable_Click(object sender, EventArgs e)
        {
            if (frmMain.checkforMainboardUpdate("mbLoader", bootloader_version, true) && (isDINGateway || bootloader_version != 2.0M))
            {
                string message = "There is an update to the Gateway Bootloader. Would you like to apply the update now? (Recommended)";
                string caption = "Update Gateway Bootloader";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                MessageBoxIcon icon = MessageBoxIcon.Question;

                DialogResult result = MessageBox.Show(message, caption, buttons, icon);
                if (DialogResult.Yes == result)
                {
                    string filename = fileMgr.findNewestFirmware("mbLoader");
                    fileMgr.setReleaseNotes(frmMain.readReleaseNotes(Path.ChangeExtension(filename, ".txt")));

                    if (fileMgr.setUploadFile(filename))
                    {
                        // The upload starts before the dialog opens, so the modal window shows a
                        // transfer already under way; device info is refreshed once it closes.
                        fileMgr.startUploadingFile();
                        fileMgr.ShowDialog();
                        btnRefreshInfo_Click(this, new EventArgs());
                    }
                }
            }
        }
        #endregion

        public void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // BringToFront raises the terminal when it is already open behind other windows.
            debug.Show();
            debug.BringToFront();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region ---- Options ----
        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the Windows Device Manager console, where the available COM ports are listed.
            System.Diagnostics.Process.Start("devmgmt.msc");
        }
        #endregion

        #region ---- Help ----
        private void firmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Both help entries open an address from ToolkitLocale with the system's default
            // handler.
            System.Diagnostics.Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ToolkitLocale.Website);
        }
        #endregion

        #region ---- OnClosing ----
        /// <summary>
        /// Works in two phases. First any remote session is settled: a pending wake-up is
        /// cancelled, and a connected device must pass its configuration window's confirmation,
        /// where declining sets e.Cancel, brings that window forward and leaves everything open.
        /// Only when the close goes ahead does the second phase stop timers, close child windows
        /// and logs, and shut the serial and TCP links.
        /// </summary>
        private void frmGW_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (curState == RemoteState.REMOTE_WAKEUP_WAIT || curState == RemoteState.REMOTE_WAKEUP)
            {
                RemoteStateMachine(RemoteState.REMOTE_WAKEUP_CANCEL);
            }
            else if (curState == RemoteState.REMOTE_CONNECTED)
            {
                // Only the first non-null configuration window in this chain is asked to confirm,
                // so the order of the else-if branches decides which one that is.
                if (config != null)
                {
                    // Device type 45 gets extra checks on its program steps before the general
                    // change confirmation. No is the default button, so pressing Enter keeps the
                    // form open.
                    if (config.lastDevType == 45)
                    {
                        if (config.count_saved_programsteps() == 0)
                        {
                            DialogResult result = MessageBox.Show("The Modbus device that you configured has no Modbus program steps defined. The Modbus device does not have a Modbus ID, and therefore cannot be remotely configured beyond this point.\n\nAre you sure you want to proceed?", "Confirm Empty Program Steps", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                            if (result != DialogResult.Yes)
                            {
                                e.Cancel = true;
                                config.Show();
                                config.Focus();
                                return;
                            }
                        }
                        else if (config.count_unsaved_programsteps() > 0)
                        {
                            DialogResult result = MessageBox.Show("The Modbus device that you configured has unsaved Modbus program steps. The unsaved Modbus program steps will not take effect until saved.\n\nAre you sure you want to proceed?", "Confirm Unsaved Program Steps", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                            if (result != DialogResult.Yes)
                            {
                                e.Cancel = true;
                                config.Show();
                                config.Focus();
                                return;
                            }
                        }
                    }
                    // A false result from confirmChanges means the user chose to keep editing, so
                    // closing is cancelled and the configuration window is refocused.
                    if (config.confirmChanges())
                    {
                        config.Close();
                    }
                    else
                    {
                        e.Cancel = true;
                        config.Show();
                        config.Focus();
                        return;
                    }
                }
                else if (config_MIOM != null)
                {
                    if (config_MIOM.confirmChanges())
                    {
                        config_MIOM.Close();
                    }
                    else
                    {
                        e.Cancel = true;
                        config_MIOM.Show();
                        config_MIOM.Focus();
                        return;
                    }
                }
                else if (config_WIOM != null)
                {
                    if (config_WIOM.confirmChanges())
                    {
                        config_WIOM.Close();
                    }
                    else
                    {
                        e.Cancel = true;
                        config_WIOM.Show();
                        config_WIOM.Focus();
                        return;
                    }
                }
                else if (config_WRSD != null)
                {
                    if (config_WRSD.confirmChanges())
                    {
                        config_WRSD.Close();
                    }
                    else
                    {
                        e.Cancel = true;
                        config_WRSD.Show();
                        config_WRSD.Focus();
                        return;
                    }
                }
                else if (config_HART != null)
                {
                    if (config_HART.confirmChanges())
                    {
                        config_HART.Close();
                    }
                    else
                    {
                        e.Cancel = true;
                        config_HART.Show();
                        config_HART.Focus();
                        return;
                    }
                }
                else if (config_Chem_Inj != null)
                {
                    if (config_Chem_Inj.confirmChanges())
                    {
                        config_Chem_Inj.Close();
                    }
                    else
                    {
                        e.Cancel = true;
                        config_Chem_Inj.Show();
                        config_Chem_Inj.Focus();
                        return;
                    }
                }
                else if (config_PresScout != null)
                {
                    if (config_PresScout.confirmChanges())
                    {
                        config_PresScout.Close();
                    }
                    else
                    {
                        e.Cancel = true;
                        config_PresScout.Show();
                        config_PresScout.Focus();
                        return;
                    }
                }
                else if (config_LinkScout != null)
                {
                    if (config_LinkScout.confirmChanges())
                    {
                        config_LinkScout.Close();
                    }
                    else
                    {
                        e.Cancel = true;
                        config_LinkScout.Show();
                        config_LinkScout.Focus();
                        return;
                    }
                }
                else if (config_TiltScout != null)
                {
                    if (config_TiltScout.confirmChanges())
                    {
                        config_TiltScout.Close();
                    }
                    else
                    {
                        e.Cancel = true;
                        config_TiltScout.Show();
                        config_TiltScout.Focus();
                        return;
                    }
                }
                else if (config_ChemInjV3 != null)
                {
                    if (config_ChemInjV3.confirmChanges())
                    {
                        config_ChemInjV3.Close();
                    }
                    else
                    {
                        e.Cancel = true;
                        config_ChemInjV3.Show();
                        config_ChemInjV3.Focus();
                        return;
                    }
                }
                // Once the configuration window has been released, the remote device is sent to
                // sleep.
                RemoteStateMachine(RemoteState.REMOTE_GOTO_SLEEP);
            }
            // Both refresh timers are stopped before they are disposed.
            autoRefreshTimer.Stop();
            autoRefreshTimer.Dispose();
            mbshowAutoRefreshTimer.Stop();
            // Register view slots can be null when that view was never opened.
            for (int i = 0; i < RegisterViewList.Length; i++)
            {
                if (RegisterViewList[i] != null)
                {
                    RegisterViewList[i].Close();
                }
            }
            if (GWRegisterView != null)
            {
                GWRegisterView.Close();
            }

            mbshowAutoRefreshTimer.Dispose();

            if (busyWait != null)
            {
                busyWait.Close();
                busyWait.Dispose();
            }
            if (gw485 != null)
            {
                gw485.Close();
                gw485.Dispose();
            }
            Gatewaylog.Close();
            GW485Debuglog.Close();
            if (GWConfiglog != null)
            {
                GWConfiglog.Close();
            }
            // The reader flag is cleared before the port closes, and DoEvents processes queued
            // window messages before the close.
            serialReaderEnabled = false;
            if (serialPort.IsOpen)
            {
                Application.DoEvents();
                serialPort.Close();
            }
            // The TCP flags are cleared first so the reader and poll loops treat the link as gone.
            // The stream and client close inside a try whose empty catch ignores any exception
            // raised while closing.
            tcpReaderEnabled = false;
            tcpSocketOpened = false;
            tcpSocketPollStatus = false;
            if (tcpSocket != null)
            {
                try
                {
                    if (tcpSocket.Connected && tcpSocket.Client != null)
                    {
                        tcpSocket.GetStream().Close();
                    }
                    tcpSocket.Close();
                }
                catch
                {
                }
            }
            debug.Close();
            debug.Dispose();

            // The virtual serial port is deleted and its bus reset, and then the reference is
            // dropped.
            if (vsport != null)
            {
                vsport.Delete();
                vsport.ResetBus();
                vsport = null;
            }

            if (logWindow != null)
            {
                logWindow.Close();
                logWindow.Dispose();
            }
            if (networkMap != null)
            {
                networkMap.Close();
                networkMap.Dispose();
            }
            if (channelScan != null)
            {
                channelScan.Close();
                channelScan.Dispose();
            }
            // fileMgr, otaFileMgr, rsd, output, output_digital and remap are closed without null
            // checks, so they must exist for as long as this form does.
            fileMgr.Close();
            fileMgr.Dispose();
            otaFileMgr.Close();
            otaFileMgr.Dispose();
            if (eth != null)
            {
                eth.Close();
                eth = null;
            }
            if (PPMcalc != null)
            {
                PPMcalc.Close();
                PPMcalc = null;
            }
            if (eth_ip != null)
            {
                eth_ip.Close();
                eth_ip = null;
            }
            if (gw_list != null)
            {
                gw_list.Close();
                gw_list = null;
            }
            rsd.Close();
            rsd.Dispose();
            output.Close();
            output.Dispose();
            output_digital.Close();
            output_digital.Dispose();
            remap.Close();
            remap.Dispose();
            // Each configuration window has its change log re-initialised before it is closed and
            // disposed. The HART and LinkScout windows also have vsportReaderEnabled cleared
            // first.
            if (config != null)
            {
                config.init_changelog();
                config.Close();
                config.Dispose();
            }
            if (config_MIOM != null)
            {
                config_MIOM.init_changelog();
                config_MIOM.Close();
                config_MIOM.Dispose();
            }
            if (config_WIOM != null)
            {
                config_WIOM.init_changelog();
                config_WIOM.Close();
                config_WIOM.Dispose();
            }
            if (config_WRSD != null)
            {
                config_WRSD.init_changelog();
                config_WRSD.Close();
                config_WRSD.Dispose();
            }
            if (config_HART != null)
            {
                config_HART.init_changelog();
                config_HART.vsportReaderEnabled = false;
                config_HART.Close();
                config_HART.Dispose();
            }
            if (config_Chem_Inj != null)
            {
                config_Chem_Inj.init_changelog();
                config_Chem_Inj.Close();
                config_Chem_Inj.Dispose();
            }
            if (config_PresScout != null)
            {
                config_PresScout.init_changelog();
                config_PresScout.Close();
                config_PresScout.Dispose();
            }
            if (config_LinkScout != null)
            {
                config_LinkScout.init_changelog();
                config_LinkScout.vsportReaderEnabled = false;
                config_LinkScout.Close();
                config_LinkScout.Dispose();
            }
            if (config_TiltScout != null)
            {
                config_TiltScout.init_changelog();
                config_TiltScout.Close();
                config_TiltScout.Dispose();
            }
            if (config_ChemInjV3 != null)
            {
                config_ChemInjV3.init_changelog();
                config_ChemInjV3.Close();
                config_ChemInjV3.Dispose();
            }
            // The null-conditional calls close and dispose the reboot warning only if one was
            // created.
            rebootWarning?.Close();
            rebootWarning?.Dispose();
        }
        #endregion

        /// <summary>
        /// Opens the file manager only with an open link. Under the unlock setting it is modeless;
        /// otherwise it is modal and device info is refreshed afterwards.
        /// </summary>
        private void fileManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                if (Settings.Default.unlockedFenleTec)
                {
                    fileMgr.Show();
                }
                else
                {
                    fileMgr.ShowDialog();
                    btnRefreshInfo_Click(this, new EventArgs());
                }
            }
        }

        #region ---- control dynamic event ----
        /// <summary>
        /// Invalidates the resized column so its cells repaint at the new width, after checking
        /// that the index lies within the grid's column count.
        /// </summary>
        private void deviceList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (e.Column.Index < deviceList.Columns.Count)
            {
                deviceList.InvalidateColumn(e.Column.Index);
            }
        }
        #endregion

        /// <summary>
        /// At or below 3000 millivolts the cell is red and above it white, so 3000 gives red and
        /// 3001 white.
        /// </summary>
        private System.Drawing.Color getBatteryCellColor(int batteryMilliVolts)
        {
            if (3000 >= batteryMilliVolts)
            {
                return System.Drawing.Color.Red;
            }
            else
            {
                return System.Drawing.Color.White;
            }
        }
    }
}
