/*
 * Handles the menu commands and the per-field edit feedback of the chemical injection controller
 * form. Menu handlers open helper windows, run firmware loaders, or send zero and clear commands.
 * Each of them chooses between a direct serial link and remote configuration through
 * bRemoteConfig. The field handlers share one pattern: an IsValid check, then a HasChanged check
 * against the last values read from the device (cic_data or the current* fields), with
 * setBackColor painting red for invalid, yellow for edited and the normal color otherwise. Every
 * such handler does nothing while bRefreshing is set, and a HasChanged check stays false until the
 * device value is known, as marked by isSynced or a sentinel value.
 */
using System;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Drawing;
using System.Security.Cryptography;

namespace SyreMex
{
    public partial class frmChemInjV3LiteBCO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Opens the settings-import dialog with the primary and chemical injection sections. The
        /// dialog is told it works offline when the port is closed and remote configuration is off.
        /// In that case, if the button still reads "Offline", the offline mode is entered first so
        /// the loaded values land in an offline form. After the modal dialog closes, connected
        /// sessions refresh an open system settings window, and the Modbus fields are refilled in
        /// every case.
        /// </summary>
        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Offline or online load?
            if (!serialPort.IsOpen && (false == bRemoteConfig) && ("Offline" == btnOffline.Text))
            {
                offlineButton_Click(this, null);
            }

            // The second argument is true only for an offline load, the same condition as the test
            // above minus the button text.
            loadSettings = new frmSettingsLoad("CHEM_INJ_CONTROLLER", (!serialPort.IsOpen && (false == bRemoteConfig)));
            loadSettings.EnablePrimarySettings(this as ImportExport_PrimarySettings);
            loadSettings.EnableChemInjSettings(this as ImportExport_ChemInj);

            string[] currenttabs = { "Primary Settings", "Chemical Injection Controller Settings"};
            loadSettings.SetAvailableSettings(currenttabs);

            loadSettings.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks until the import dialog closes, so the refresh steps below see the
            // values it loaded.
            loadSettings.ShowDialog();
            this.Focus();

            // Only refresh the system settings window when it exists and a device is reachable.
            if (null != settings && (serialPort.IsOpen || bRemoteConfig))
            {
                settings.FILL_systemSettings();
            }

            FILL_modbusSettings();

        }
        #region FileMenu
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region OptionsMenu
        /// <summary>
        /// Creates the system settings window on first use and reuses it afterwards, so its state
        /// persists between openings. Its fields are filled from the device only when a serial port
        /// is open or remote configuration is active.
        /// </summary>
        private void systemSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (null == settings)
            {
                settings = new frmChemInjV3LiteBCO_settings(this);
            }

            settings.Show();
            settings.BringToFront();
            if (serialPort.IsOpen || bRemoteConfig)
                settings.FILL_systemSettings();
        }

        /// <summary>
        /// Masks the key box only when hiding is requested and the box holds something other than
        /// the "&lt;not shown&gt;" placeholder, which stays readable.
        /// </summary>
        private void crypto_hidePWField(object sender, EventArgs e)
        {
            tbCryptoKey.UseSystemPasswordChar = (cbCryptoHide.Checked && !tbCryptoKey.Text.Equals("<not shown>"));
        }

        /// <summary>
        /// Shows the existing pressure zero window without creating it, so zeroForm has to exist
        /// before this menu item is used.
        /// </summary>
        private void pressureSensorZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zeroForm.Show();
            zeroForm.Focus();
        }

        private void setSpecificGravityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            specGrav.Show();
            specGrav.Focus();
        }

        /// <summary>
        /// The Modbus window is created once and reused; getModbusSettings runs on every open so it
        /// shows current values before it is displayed.
        /// </summary>
        private void modbusSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (null == mbSettings)
            {
                mbSettings = new frmChemInjV3_modbus(this);
            }
            mbSettings.getModbusSettings();
            mbSettings.Show();
            mbSettings.BringToFront();
        }
        #endregion
        #region UtilsMenu
        /// <summary>
        /// Runs a firmware upgrade only on a direct serial connection, never in remote
        /// configuration. The reader thread is stopped so the loader dialog has the port to itself,
        /// then a new reader thread is started, since a .NET Thread object cannot be started twice.
        /// If the device then resets to defaults, this form closes and the parent opens a new one
        /// on the same COM port; otherwise the displayed info is just refreshed.
        /// </summary>
        private void upgradeMainboardFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (false == bRemoteConfig)
            {
                if (serialPort.IsOpen)
                {
                    // STAGE 1 - Stop worker thread
                    serialReaderEnabled = false;

                    // ShowDialog blocks here until the loader closes, so the reader stays disabled
                    // for the whole upload.
                    frmNodeLoad nodeBurn = new frmNodeLoad(serialPort, "Chemical_Injection_V3_Lite_BCO", frmMain.FirmwareDir);
                    nodeBurn.ShowDialog();
                    // STAGE 4: Restart reading thread
                    serialReaderEnabled = true;
                    // A fresh Thread object is needed for each restart; the background flag keeps
                    // it from holding the process open on exit.
                    reader = new Thread(SerialReader);
                    reader.IsBackground = true;
                    reader.Start();

                    // STAGE 5: Reset device to defaults.
                    if (true == ResetToDefaults_BusyWait())
                    {
                        // If succesful reset, go through connection process (with offline being false).
                        string priorComPort = this.cbComList.Text;
                        // The COM port name was captured before Close, so the parent can open a
                        // fresh form on the same port with the same manual calibration flag.
                        this.Close();
                        theParentForm.newChemInjV3(priorComPort, bDeviceIsManualCal);
                    }
                    else
                    {
                        // A failed reset keeps this form open and only reloads the device
                        // information.
                        RefreshInfo_BusyWait();
                    }
                }
                else
                {
                    statuslabel.Text = "Open a COM port before Upgrading Firmware";
                }
            }
        }

        /// <summary>
        /// Follows the same stop, load and restart sequence as the mainboard upgrade, but only when
        /// a radio module was detected. The form stays open afterwards, with its display refreshed.
        /// </summary>
        private void upgradeRadioFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (false == bRemoteConfig)
            {
                if (true == radio_detected)
                {
                    if (serialPort.IsOpen)
                    {
                        // STAGE 1 - Stop worker thread
                        serialReaderEnabled = false;

                        frmRadioLoad radioBurn = new frmRadioLoad(serialPort, "spiNode_300mw", frmMain.FirmwareDir, "");
                        radioBurn.ShowDialog();

                        // STAGE 4: Restart reading thread
                        serialReaderEnabled = true;
                        reader = new Thread(SerialReader);
                        reader.IsBackground = true;
                        reader.Start();
                        // STAGE 5: Refresh the user interface
                        RefreshInfo_BusyWait();
                    }
                    else
                    {
                        statuslabel.Text = "Open a COM port before Upgrading Firmware";
                    }
                }
                else
                {
                    statuslabel.Text = "Radio Not Detected";
                    MessageBox.Show("Radio module not detected. Plug in radio module and reboot device.", "Radio Not Detected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }           
        }

        /// <summary>
        /// In remote configuration the parent's debug terminal is used instead of this form's own.
        /// </summary>
        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (true == bRemoteConfig)
            {
                theParent.debugTerminalToolStripMenuItem_Click(this, null);
            }
            else
            {
                // The debug window is shown without a null check, so it has to exist already.
                debug.Show();
                debug.Focus();
            }
        }

        #endregion
        #region ToolkitMenu
        /// <summary>
        /// Locks the buttons for the duration so no second command starts mid-operation. Remote
        /// configuration clears volumes through RC_SET_clearVolumes, while a direct link sends the
        /// zero command over serial. With neither path available, success stays false and the
        /// timeout message is shown. On success the register display is reloaded by reusing the
        /// update button handler.
        /// </summary>
        private void zeroTotalVolumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool success = false;

            lockButtons();
            statuslabel.Text = "Zeroing total volume...";
            if (bRemoteConfig)
            {
                success = RC_SET_clearVolumes();
            }
            else if (serialPort.IsOpen)
            {
                success = SendCommand(SerialCommand.CIC_ZERO, "cic 0 zero", 5);
            }

            if (true == success)
            {
                btnUpdateRegisters_Click(sender, e);
                statuslabel.Text = "Success";
            }
            else
            {
                statuslabel.Text = "Timed out zeroing total volume";
            }

            unlockButtons();

        }
        /// <summary>
        /// Remote configuration needs both the clear and a follow-up error status read to succeed,
        /// while a direct link sends only the clear command. As in the zero handler, having no
        /// connection leaves success false and reports a timeout.
        /// </summary>
        private void clearInjectionErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool success = false;

            lockButtons();
            statuslabel.Text = "Clearing injection errors...";
            if (bRemoteConfig)
            {
                success = RC_SET_errorStatusClear();
                if (true == success)
                {
                    success = RC_GET_errorStatus();
                }
            }
            else if (serialPort.IsOpen)
            {
                success = SendCommand(SerialCommand.CIC_CLEAR, "cic 0 clear", 5);
            }
            if (true == success)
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
        /// Places the batch log beside the main window, against its right edge and level with its
        /// top, then pulls it left by however much it would overrun the primary screen's working
        /// area. Example: a window at X 100 with width 800 gives X 900; a log 500 wide would reach
        /// 1400, so with a working-area right edge of 1280 it moves 120 to the left, to X 780. This
        /// does nothing in remote configuration.
        /// </summary>
        private void batchHistoryLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (false == bRemoteConfig)
            {
                //try placing log parallel to main window
                batchLog.StartPosition = FormStartPosition.Manual;
                Point batchLogLocation = new Point(this.Location.X + this.Width, this.Location.Y);
                if (Screen.PrimaryScreen.WorkingArea.Right < (batchLogLocation.X + batchLog.Width))
                {
                    // Subtracting the overrun puts the log's right edge exactly on the working
                    // area's right edge.
                    batchLogLocation.X = batchLogLocation.X - (batchLogLocation.X + batchLog.Width - Screen.PrimaryScreen.WorkingArea.Right);
                }
                batchLog.Location = batchLogLocation;

                batchLog.Show();
                batchLog.Focus();
                batchLog.BringToFront();
            }
        }
        /// <summary>
        /// Launches the Windows Device Manager snap-in through the shell.
        /// </summary>
        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("devmgmt.msc");
        }
        #endregion
        #region HelpMenu
        /// <summary>
        /// Opens the address held in ToolkitLocale.Website with the system's default handler.
        /// </summary>
        private void prinotiaWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(ToolkitLocale.Website);
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }
        #endregion

        /////////EVENTS  - Basically all events updates backcolor. Some events require certain things be true (like valid)

        private void statuslabel_TextChanged(object sender, EventArgs e)
        {
            // While the busy-wait window is visible, status text is forwarded to it and the label
            // is hidden, so each message appears in one place only.
            if ((null != busyWait) && (busyWait.Visible))
            {
                statuslabel.Visible = false;
                busyWait.HandleMessage(statuslabel.Text);
            }
            else
            {
                statuslabel.Visible = true;
            }
        }
        #region RadioBox
        /// <summary>
        /// Compares the selected index with the range index last read. Returns false while that
        /// index is the unknown_uint sentinel, so nothing looks edited before the device reports.
        /// </summary>
        private bool radioRangehasChanged()
        {
            if ((radiorangebox.SelectedIndex != (int)currentRadioRangeIdx) && (unknown_uint != currentRadioRangeIdx))
            {
                return true;
            }
            return false;
        }

        private void radiorangebox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                // Yellow means the selection differs from the last value read; returning to that
                // value restores the normal color.
                if (true == radioRangehasChanged())
                {
                    setBackColor(radiorangebox, Color.Yellow);
                }
                else
                {
                    setBackColor(radiorangebox, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Works like radioRangehasChanged, but for the network list against currentNetworkIndex.
        /// </summary>
        private bool radioNetworkhasChanged()
        {
            if ((cbRadioNetwork.SelectedIndex != (int)currentNetworkIndex) && (unknown_uint != currentNetworkIndex))
            {
                return true;
            }
            return false;
        }

        private void radionetworkbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (true == radioNetworkhasChanged())
                {
                    setBackColor(cbRadioNetwork, Color.Yellow);
                }
                else
                {
                    setBackColor(cbRadioNetwork, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Accepts a whole number from 0 to 8189 inclusive. uint parsing already rejects negative
        /// and fractional text, so "8190", "-1" and "3.5" all fail.
        /// </summary>
        private bool radioGroupIsValid()
        {
            uint tmp = 0;
            if ((uint.TryParse(cbRadioGroup.Text, out tmp)) && (0 <= tmp) && (8189 >= tmp))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Compares as text, so "007" counts as a change from a stored 7 even though the number is
        /// the same.
        /// </summary>
        private bool radioGroupHasChanged()
        {
            if ((false == cbRadioGroup.Text.Equals(currentRadioGroup.ToString())) && (unknown_uint != currentRadioGroup))
            {
                return true;
            }
            return false;
        }

        private void radioGroupBoxChanged()
        {
            if (!bRefreshing)
            {
                // Validity is checked before change, so an entry that is invalid shows red even if
                // it also differs.
                if (false == radioGroupIsValid())
                {
                    setBackColor(cbRadioGroup, Color.Red);
                }
                else if (true == radioGroupHasChanged())
                {
                    setBackColor(cbRadioGroup, Color.Yellow);
                }
                else
                {
                    setBackColor(cbRadioGroup, SystemColors.Window);
                }
            }
        }

        private void radiogroupbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            radioGroupBoxChanged();
        }
        #endregion

        /// <summary>
        /// When I have a checkbox, I choose to have the label change to tell the user whats happening.
        /// </summary>
        #region CryptoTab

        private bool cryptoHidehasChanged()
        {
            // The stored hide flag has no unknown state, so any difference counts as a change.
            if (cbCryptoHide.Checked != currentCryptoHide)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Handles the hide checkbox in three cases. If the box now matches the stored hide
        /// setting, the passphrase is put back and the color reset. Turning hiding on when the
        /// stored setting was off marks the box yellow. Turning it off when the stored setting was
        /// on also marks it yellow. In that last case the box is emptied if the passphrase is only
        /// the "&lt;not shown&gt;" placeholder, so a real key must be typed; otherwise the stored
        /// passphrase is shown.
        /// </summary>
        private void cryptoHide_Click(object sender, EventArgs e)
        {
            tbCryptoKey.UseSystemPasswordChar = (cbCryptoHide.Checked && !tbCryptoKey.Text.Equals("<not shown>"));
            if ((cbCryptoHide.Checked && currentCryptoHide == true) || (cbCryptoHide.Checked == false && currentCryptoHide == false))
            {
                tbCryptoKey.Text = passphrase;
                setBackColor(tbCryptoKey, SystemColors.Window);
            }
            else if (cbCryptoHide.Checked && currentCryptoHide == false)
            {
                setBackColor(tbCryptoKey, Color.Yellow);
            }
            else
            {
                if (true == "<not shown>".Equals(passphrase))
                {
                    // An empty box then fails the 6-character minimum in cryptoKeyIsValid until a
                    // new key is entered.
                    tbCryptoKey.Text = "";
                }
                else
                {
                    tbCryptoKey.Text = passphrase;
                }
                setBackColor(tbCryptoKey, Color.Yellow);
            }
        }
        /// <summary>
        /// A key must be 6 to 16 characters with no angle brackets or spaces, so "pump1234" passes
        /// while "abc" and "my key" fail. The "&lt;not shown&gt;" placeholder passes only while
        /// hiding is on. With hiding off it fails on its angle brackets and space.
        /// </summary>
        private bool cryptoKeyIsValid()
        {
            if (cbCryptoHide.Checked && true == tbCryptoKey.Text.Equals("<not shown>"))
            {
                return true;
            }
            if ((tbCryptoKey.Text.Contains("<")) || (tbCryptoKey.Text.Contains(">")) || (tbCryptoKey.Text.Contains(" ")))
            {
                return false;
            }
            if (6 > tbCryptoKey.Text.Length || 16 < tbCryptoKey.Text.Length)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns false while currentCryptoKey still holds the unknown_string sentinel.
        /// </summary>
        private bool cryptoKeyhasChanged()
        {
            if ((tbCryptoKey.Text != currentCryptoKey) && (unknown_string != currentCryptoKey))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// With encryption off, tbCryptoKey holds the corporate ID instead of a key, which is
        /// accepted as a whole number from 0 to 4095.
        /// </summary>
        private bool corpIdIsValid()
        {
            UInt32 tmp = 0;
            if ((true == UInt32.TryParse(tbCryptoKey.Text, out tmp)) && (4095 >= tmp))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the text with the stored ID, and reports nothing while currentCorpID is the
        /// unknown_uint sentinel.
        /// </summary>
        private bool corpIDhasChanged()
        {
            if ((tbCryptoKey.Text != currentCorpID.ToString()) && (unknown_uint != currentCorpID))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// One text box serves two fields, so the checks used depend on cbCryptoOn: key rules when
        /// encryption is on, corporate ID rules when it is off. The masking is updated first on
        /// every edit, even during a refresh, so the placeholder text is shown unmasked whenever it
        /// is in the box.
        /// </summary>
        private void cryptoKey_TextChanged(object sender, EventArgs e)
        {
            tbCryptoKey.UseSystemPasswordChar = (cbCryptoHide.Checked && !tbCryptoKey.Text.Equals("<not shown>"));

            if (false == bRefreshing)
            {
                if (cbCryptoOn.Checked)
                {
                    if (false == cryptoKeyIsValid())
                    {
                        setBackColor(tbCryptoKey, Color.Red);
                    }
                    else if (true == cryptoKeyhasChanged())
                    {
                        setBackColor(tbCryptoKey, Color.Yellow);
                    }
                    else
                    {
                        setBackColor(tbCryptoKey, SystemColors.Window);
                    }
                }
                else
                {
                    if (false == corpIdIsValid())
                    {
                        setBackColor(tbCryptoKey, Color.Red);
                    }
                    else if (true == corpIDhasChanged())
                    {
                        setBackColor(tbCryptoKey, Color.Yellow);
                    }
                    else
                    {
                        setBackColor(tbCryptoKey, SystemColors.Window);
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the shared text box when the encryption checkbox changes. Hiding is cleared
        /// first and turned back on only when the stored passphrase is the placeholder. With
        /// encryption on, the label and box show the key; with it off, they show the corporate ID.
        /// An empty result is marked red and focused so the user fills it in. Setting Text here can
        /// also fire cryptoKey_TextChanged, which recolors the box unless bRefreshing is set.
        /// </summary>
        private void updateCryptoSettings()
        {
            cbCryptoHide.Checked = false;
            if (cbCryptoOn.Checked)
            {
                if (true == "<not shown>".Equals(passphrase))
                {
                    cbCryptoHide.Checked = true;
                }

                cryptoDesc.Text = "              Key:";
                tbCryptoKey.Text = passphrase;

                if (String.Empty == tbCryptoKey.Text)
                {
                    setBackColor(tbCryptoKey, Color.Red);
                    tbCryptoKey.Focus();
                }
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                tbCryptoKey.Text = currentCorpID.ToString();
                if (String.Empty == tbCryptoKey.Text)
                {
                    setBackColor(tbCryptoKey, Color.Red);
                    tbCryptoKey.Focus();
                }
            }
        }

        /// <summary>
        /// The stored flag is compared as 1 for checked and 0 for unchecked, and any mismatch
        /// counts unless currentCryptoOn is still unknown_uint. Example: with currentCryptoOn at 1
        /// and the box unchecked, this returns true.
        /// </summary>
        private bool cryptoOnHasChanged()
        {
            if ((((cbCryptoOn.Checked) && (1 != currentCryptoOn)) ||
                ((!cbCryptoOn.Checked) && (0 != currentCryptoOn)))
                && (unknown_uint != currentCryptoOn))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// In remote configuration the checkbox is forced back to checked, so encryption cannot be
        /// switched off there. Otherwise the shared text box is reloaded first, and then the
        /// checkbox color shows whether it differs from the stored flag. The checkbox uses the
        /// Control color rather than Window as its normal background.
        /// </summary>
        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            if (true == bRemoteConfig)
            {
                cbCryptoOn.CheckState = CheckState.Checked;     
            }
            else
            {
                updateCryptoSettings();

                if (!bRefreshing)
                {
                    if (true == cryptoOnHasChanged())
                    {
                        setBackColor(cbCryptoOn, Color.Yellow);
                    }
                    else
                    {
                        setBackColor(cbCryptoOn, SystemColors.Control);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Basic stuff.
        /// 
        /// Has changed == we know currenthasloaded & what it is is different.
        /// 
        /// </summary>
        #region SystemTab

        #region Modbus
        private bool modbusIdIsValid()
        {
            // Accepts 1 through 240. Byte parsing already rejects anything outside 0 to 255, and
            // the two comparisons then drop 0 and everything from 241 up.
            Byte tmp = 0;
            if ((true == Byte.TryParse(modbusidbox.Text, out tmp)) && (0 < tmp) && (241 > tmp))
            {
                return true;
            }
            return false;
        }

        private bool modbusIdHasChanged()
        {
            // A value of 255 marks a Modbus ID not yet read, so no change is reported until a real
            // ID arrives.
            if ((modbusidbox.Text != modbusId.ToString()) && (255 != modbusId))
            {
                return true;
            }
            return false;
        }

        private void modbusidbox_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (false == modbusIdIsValid())
                {
                    setBackColor(modbusidbox, Color.Red);
                }
                else if (true == modbusIdHasChanged())
                {
                    setBackColor(modbusidbox, Color.Yellow);
                }
                else
                {
                    setBackColor(modbusidbox, SystemColors.Window);
                }
            }
        }
        #endregion

        #region BasicSettings
        /// <summary>
        /// An empty name is allowed; any other name must have no spaces and at most 10 characters.
        /// </summary>
        private bool nodeNameIsValid()
        {
            if ((true == nodenamebox.Text.Equals("")) ||
                ((false == nodenamebox.Text.Contains(" ")) && (10 >= nodenamebox.Text.Length)))
            {
                return true;
            }
            return false;
        }
        private bool nodeNameHasChanged()
        {
            // Reports nothing while nodeName is the unknown_string sentinel.
            if ((nodenamebox.Text != nodeName) && (unknown_string != nodeName))
            { 
                return true;
            }
            return false;
        }

        private void nodenamebox_TextChanged(object sender, EventArgs e)
        {
            // Catches spaces that arrive without a key press, such as pasted text, which the
            // KeyDown handler does not see.
            nodenamebox.Text = nodenamebox.Text.Replace(' ', '_'); // disallow spaces, replace with underscores   
            
            if (!bRefreshing)
            {
                if (false == nodeNameIsValid())
                {
                    setBackColor(nodenamebox, Color.Red);
                }
                else if (true == nodeNameHasChanged())
                {
                    setBackColor(nodenamebox, Color.Yellow);
                }
                else
                {
                    setBackColor(nodenamebox, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Typed spaces are swallowed and replaced by an underscore at the caret. The underscore is
        /// added only while the name is under 10 characters, matching the length limit in
        /// nodeNameIsValid.
        /// </summary>
        private void nodenamebox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                // Supress spaces in the nodenamebox
                e.Handled = true;
                e.SuppressKeyPress = true;

                if (nodenamebox.Text.Length < 10)
                {
                    int originalIdx = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    // Assigning Text resets the caret, so it is put back just after the inserted
                    // underscore.
                    nodenamebox.SelectionStart = originalIdx + 1;
                }
            }
        }

        /// <summary>
        /// Compares the interval decoded from the list with checkinIntSeconds; a value of 65535
        /// marks an interval not yet read.
        /// </summary>
        private bool checkinIntervalHasChanged()
        {
            if ((readCheckinbox() != checkinIntSeconds) && (65535 != checkinIntSeconds))
            {
                return true;
            }
            return false;
        }

        private void checkinbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (true == checkinIntervalHasChanged())
                {
                    setBackColor(checkinbox, Color.Yellow);
                }
                else
                {
                    setBackColor(checkinbox, SystemColors.Window);
                }
            }
        }
        /// <summary>
        /// Compares the selected baud factor, not the rate itself, with baudRateFactor; a value of
        /// 255 marks it unknown.
        /// </summary>
        private bool baudRateHasChanged()
        {
            if ((readBaudboxFactor() != baudRateFactor) && (255 != baudRateFactor))
            {
                return true;
            }
            return false;
        }
        private void baudbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (true == baudRateHasChanged())
                {
                    setBackColor(baudbox, Color.Yellow);
                }
                else
                {
                    setBackColor(baudbox, SystemColors.Window);
                }
            }
        }
        /// <summary>
        /// Compares the selected UART code with uartMode; a value of 255 marks it unknown.
        /// </summary>
        private bool uartModeHasChanged()
        {
            if ((readUartbox() != uartMode) && (255 != uartMode))
            {
                return true;
            }
            return false;
        }
        private void uartbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (true == uartModeHasChanged())
                {
                    setBackColor(uartbox, Color.Yellow);
                }
                else
                {
                    setBackColor(uartbox, SystemColors.Window);
                }
            }
        }
        #endregion

        #endregion
        #region ChemicalInjTab
        /// <summary>
        /// List positions map to device modes in one of two ways. When bModeEnumChangeSupported is
        /// set, getModeIntFromIndex converts the index first; otherwise the index is compared with
        /// cic_data.mode directly. Either way, no change is reported until cic_data is synced.
        /// </summary>
        private bool modeHasChanged()
        {
            if (true == bModeEnumChangeSupported)
            {
                if ((getModeIntFromIndex(cbMode.SelectedIndex) != (int)cic_data.mode) && (cic_data.isSynced))
                { 
                    return true;
                }
            }
            else
            { 
                if ((cbMode.SelectedIndex != (int)cic_data.mode) && (cic_data.isSynced))
                { 
                    return true; 
                } 
            }; 
            return false;
        }

        private void cbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (true == modeHasChanged())
                {
                    setBackColor(cbMode, Color.Yellow);
                }
                else
                {
                    setBackColor(cbMode, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Converts the picker's value to text and parses it back; the result says only whether
        /// that round trip succeeds.
        /// </summary>
        private bool contractHourIsValid()
        {
            DateTime chHourCheck;
            if (DateTime.TryParse(dtpContractHour.Value.ToString(), out chHourCheck))
            {
                return(true);
            }
            return false;
        }

        /// <summary>
        /// Only hour and minute are compared with the stored contract time, so a different date or
        /// different seconds do not count as a change. Any exception in the conversion is swallowed
        /// and the method returns false. No change is reported until cic_data is synced.
        /// </summary>
        private bool contractHourHasChanged()
        {
            DateTime contractHour;
            if (DateTime.TryParse(dtpContractHour.Value.ToString(), out contractHour))
            {
                try
                { 
                    UInt16 newhour = (UInt16)contractHour.Hour;
                    UInt16 newminute = (UInt16)contractHour.Minute;
                    if ((newhour != cic_data.contractHour) || (newminute != cic_data.contractMinute))
                    {
                        if (cic_data.isSynced)
                        { 
                            return(true);
                        }
                    }
                }
                catch { }
            }            
            return false;
        }

        private void contractHour_ValueChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (false == contractHourIsValid())
                {
                    setBackColor(dtpContractHour, Color.Red);
                }
                else if (true == contractHourHasChanged())
                {
                    setBackColor(dtpContractHour, Color.Yellow);
                }
                else
                {
                    setBackColor(dtpContractHour, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Compares the list index directly with the stored unit code, so list positions have to
        /// line up with the code values.
        /// </summary>
        private bool bavBctUnitHasChanged()
        {
            if ((cbBavBctUnits.SelectedIndex != cic_data.bavBctUnits) && (cic_data.isSynced))
            {
                return (true);
            }
            return false;
        }


        private void cbBavBctUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (true == bavBctUnitHasChanged())
                {
                    setBackColor(cbBavBctUnits, Color.Yellow);
                }
                else
                {
                    setBackColor(cbBavBctUnits, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Parses the text into the field tmpBavBct, which stays set even when later checks fail,
        /// then checks it against the unit chosen in cbBavBctUnits. Index 0 means hours: the value
        /// must be at most MAX_BCT_HOURS, and its minutes a multiple of MIN_BCT_INCREMENT_MINS;
        /// with the 15 the message states, 1.25 gives 75 minutes and passes. Any other index means
        /// days: the value must be at most MAX_BCT_DAYS, and its hours a multiple of 6, so 0.25
        /// gives 6 and passes while 0.1 gives 2.4 and fails.
        /// </summary>
        private bool bavBctIsValid(out String errMsg)
        {
            bool isValid = false;
            errMsg = "";

            if (true == Single.TryParse(tbBavBct.Text, out tmpBavBct))
            {
                if (0 == cbBavBctUnits.SelectedIndex)
                {
                    float bctHours = (float)(Convert.ToSingle(tmpBavBct));
                    float bctMinutes = Convert.ToSingle(tmpBavBct) * 60;

                    if (MAX_BCT_HOURS < bctHours)
                    {
                        errMsg = "-BAV Batch Cycle Time: Must be <= 768 hrs.\n";
                    }
                    else if (0 != bctMinutes % MIN_BCT_INCREMENT_MINS)
                    {
                        errMsg = "-BAV Batch Cycle Time: Must be in 15 minute increments.\n";
                    }
                    else
                    {
                        isValid = true;
                    }
                }
                else
                {
                    float bctDays = (float)(Convert.ToSingle(tmpBavBct));
                    float bctHours = Convert.ToSingle(tmpBavBct) * 24;
                    if (MAX_BCT_DAYS < bctDays)
                    {
                        errMsg = "-BAV Batch Cycle Time: Must be <= 32 days.\n";
                    }
                    else if (0 != bctHours % 6)
                    {
                        errMsg = "-BAV Batch Cycle Time: Must be in 6 hour increments.\n";
                    }
                    else
                    {
                        isValid = true;
                    }
                }
            }
            else
            {
                errMsg = "-BAV Batch Cycle Time: Unable to parse.\n";
            }
            return isValid;
        }

        /// <summary>
        /// Compares text with the stored value's ToString, so "24.0" reads as changed from a stored
        /// 24.
        /// </summary>
        private bool bavBctHasChanged()
        {
            if ((tbBavBct.Text != cic_data.bavBct.ToString()) && (cic_data.isSynced))
            {
                return(true);
            }
            return false;
        }

        private void tbBavBct_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                string errMsg;
                if (false == bavBctIsValid(out errMsg))
                {
                    setBackColor(tbBavBct, Color.Red);
                }
                else if (true == bavBctHasChanged())
                {
                    setBackColor(tbBavBct, Color.Yellow);
                }
                else
                {
                    setBackColor(tbBavBct, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Parses into tmpBavVol and accepts anything up to MAX_VOL_QTS; only this upper limit is
        /// applied.
        /// </summary>
        private bool bavVolumeIsValid()
        {
            if ((true == Single.TryParse(tbBavVolume.Text, out tmpBavVol)) && (MAX_VOL_QTS >= tmpBavVol))
            {
                return true;
            }
            return false;
        }

        private bool bavVolumeHasChanged()
        {
            if ((tbBavVolume.Text != cic_data.bavVolume.ToString()) && (cic_data.isSynced))
            {
                return true;
            }
            return false;
        }

        private void tbBavVolume_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (false == bavVolumeIsValid())
                {
                    setBackColor(tbBavVolume, Color.Red);
                }
                else if (true == bavVolumeHasChanged())
                {
                    setBackColor(tbBavVolume, Color.Yellow);
                }
                else
                {
                    setBackColor(tbBavVolume, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Uses the same direct index-to-code comparison as the BAV unit list.
        /// </summary>
        private bool battBctUnitstHasChanged()
        {
            if ((cbBattBctUnits.SelectedIndex != cic_data.battBctUnits) && (cic_data.isSynced))
            {
                return (true);
            }
            return false;
        }

        private void cbBattBctUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (true == battBctUnitstHasChanged())
                {
                    setBackColor(cbBattBctUnits, Color.Yellow);
                }
                else
                {
                    setBackColor(cbBattBctUnits, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Applies the same hours and days rules as bavBctIsValid to the BATT fields, leaving the
        /// parsed value in tmpBattBct and prefixing its messages with BATT.
        /// </summary>
        private bool battBctIsValid(out string errMsg)
        {
            bool isValid = false;
            errMsg = "";

            if (true == Single.TryParse(tbBattBct.Text, out tmpBattBct))
            {
                if (0 == cbBattBctUnits.SelectedIndex)
                {
                    float bctHours = (float)(Convert.ToSingle(tmpBattBct));
                    float bctMinutes = Convert.ToSingle(tmpBattBct) * 60;
                    if (MAX_BCT_HOURS < bctHours)
                    {
                        errMsg = "-BATT Batch Cycle Time: Must be <= 768 hrs.\n";
                    }
                    else if (0 != bctMinutes % MIN_BCT_INCREMENT_MINS)
                    {
                        errMsg = "-BATT Batch Cycle Time: Must be in 15 minute increments.\n";
                    }
                    else
                    {
                        isValid = true;
                    }
                }
                else
                {
                    float bctDays = (float)(Convert.ToSingle(tmpBattBct));
                    float bctHours = Convert.ToSingle(tmpBattBct) * 24;
                    if (MAX_BCT_DAYS < bctDays)
                    {
                        errMsg = "-BATT Batch Cycle Time: Must be <= 32 days.\n";
                    }
                    else if (0 != bctHours % 6)
                    {
                        errMsg = "-BATT Batch Cycle Time: Must be in 6 hour increments.\n";
                    }
                    else
                    {
                        isValid = true;
                    }
                }
            }
            else
            {
                errMsg = "-BATT Batch Cycle Time: Unable to parse.\n";
            }
            return isValid;
        }

        private bool battBctHasChanged()
        {
            if ((tbBattBct.Text != cic_data.battBct.ToString()) && (cic_data.isSynced))
            {
                return (true);
            }
            return false;
        }

        private void tbBattBct_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                string errMsg;
                if (false == battBctIsValid(out errMsg))
                {
                    setBackColor(tbBattBct, Color.Red);
                }
                else if (true == battBctHasChanged())
                {
                    setBackColor(tbBattBct, Color.Yellow);
                }
                else
                {
                    setBackColor(tbBattBct, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Parses into tmpBattRatio and checks it only against the upper limit MAX_BATT_RATIO.
        /// </summary>
        private bool battRatioIsValid()
        {
            if ((true == Single.TryParse(tbBattRatio.Text, out tmpBattRatio)) && (MAX_BATT_RATIO >= tmpBattRatio))
            {
                return true;
            }
            return false;
        }

        private bool battRatioHasChanged()
        {
            if ((tbBattRatio.Text != cic_data.battRatio.ToString()) && (cic_data.isSynced))
            {
                return true;
            }
            return false;
        }

        private void tbBattRatio_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (false == battRatioIsValid())
                {
                    setBackColor(tbBattRatio, Color.Red);
                }
                else if (true == battRatioHasChanged())
                {
                    setBackColor(tbBattRatio, Color.Yellow);
                }
                else
                {
                    setBackColor(tbBattRatio, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Accepts any number that parses; the parsed value is then discarded.
        /// </summary>
        private bool batvMasterVolumeIsValid()
        {
            float masterVolume;
            if (true == Single.TryParse(tbBatvMasterVolume.Text, out masterVolume))
            {
                return true;
            }
            return false;
        }

        private bool batvMasterVolumeHasChanged()
        {
            if ((tbBatvMasterVolume.Text != cic_data.batvMasterVolume.ToString()) && (cic_data.isSynced))
            {
                return true;
            }
            return false;
        }

        private void tbBatvMasterVolume_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (false == batvMasterVolumeIsValid())
                {
                    setBackColor(tbBatvMasterVolume, Color.Red);
                }
                else if (true == batvMasterVolumeHasChanged())
                {
                    setBackColor(tbBatvMasterVolume, Color.Yellow);
                }
                else
                {
                    setBackColor(tbBatvMasterVolume, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Parses into tmpBatvVol and checks it against MAX_VOL_QTS only.
        /// </summary>
        private bool batvVolumeIsValid()
        {
            if ((true == Single.TryParse(tbBatvVolume.Text, out tmpBatvVol)) && (MAX_VOL_QTS >= tmpBatvVol))
            {
                return true;
            }
            return false;
        }

        private bool batvVolumeHasChanged()
        {
            if ((tbBatvVolume.Text != cic_data.batvVolume.ToString()) && (cic_data.isSynced))
            {
                return true;
            }
            return false;
        }

        private void tbBatvVolume_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (false == batvVolumeIsValid())
                {
                    setBackColor(tbBatvVolume, Color.Red);
                }
                else if (true == batvVolumeHasChanged())
                {
                    setBackColor(tbBatvVolume, Color.Yellow);
                }
                else
                {
                    setBackColor(tbBatvVolume, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Parses into tmpBodVol and checks it against MAX_VOL_QTS only.
        /// </summary>
        private bool bodVolumeIsValid()
        {
            if ((true == Single.TryParse(tbBodVolume.Text, out tmpBodVol)) && (MAX_VOL_QTS >= tmpBodVol))
            {
                return true;
            }
            return false;
        }

        private bool bodVolumeHasChanged()
        {
            if ((tbBodVolume.Text != cic_data.bodVolume.ToString()) && (cic_data.isSynced))
            {
                return true;
            }
            return false;
        }

        private void tbBodVolume_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (false == bodVolumeIsValid())
                {
                    setBackColor(tbBodVolume, Color.Red);
                }
                else if (true == bodVolumeHasChanged())
                {
                    setBackColor(tbBodVolume, Color.Yellow);
                }
                else
                {
                    setBackColor(tbBodVolume, SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// Uses the same text round trip as contractHourIsValid.
        /// </summary>
        private bool clockIsValid()
        {
            DateTime clock;
            if (DateTime.TryParse(clockselect.Value.ToString(), out clock))
            {
                return (true);
            }
            return false;
        }

        /// <summary>
        /// Unlike the contract hour, the whole DateTime is compared, so any difference down to the
        /// tick counts as a change.
        /// </summary>
        private bool hasClockChanged()
        {
            if ((clockselect.Value != cic_data.curTime) && (cic_data.isSynced))
            {
                return (true);
            }
            return false;
        }

        private void clockselect_ValueChanged(object sender, EventArgs e)
        {
            if (!bRefreshing)
            {
                if (false == clockIsValid())
                {
                    setBackColor(clockselect, Color.Red);
                }
                else if (true == hasClockChanged())
                {
                    setBackColor(clockselect, Color.Yellow);
                }
                else
                {
                    setBackColor(clockselect, SystemColors.Window);
                }
            }
        }
        #endregion

        /******************************************************************************
         * Combobox Readers.  Some read by index, some just read text.
         *****************************************************************************/
        #region  ComboReaders
        private UInt16 readCheckinbox()
        {
          // Maps list positions to check-in intervals. Position 0 and any unexpected index,
          // including -1 when nothing is selected, fall back to default_checkin_interval. The
          // result is what checkinIntervalHasChanged compares with checkinIntSeconds.
          switch (checkinbox.SelectedIndex)
          {
              case 0:return default_checkin_interval;
              case 1:return 120;
              case 2:return 270;
              case 3:return 600;
              case 4:return 900;
              case 5:return 1800;
              case 6:return 3600;
              case 7:return 5;
              case 8:return total_mask;
              default:return default_checkin_interval;
          }
        }
        /// <summary>
        /// Returns the multiple of 1200 baud for each position that readBaudbox turns into a rate:
        /// position 6 gives 48, and 1200 × 48 = 57600. Unknown positions fall back to 8, which is
        /// 9600, matching readBaudbox's default.
        /// </summary>
        private Byte readBaudboxFactor()
        { 
          switch (baudbox.SelectedIndex)
          {
              case 0:return 1;
              case 1:return 2;
              case 2:return 4;
              case 3:return 8;
              case 4:return 16;
              case 5:return 32;
              case 6:return 48;
              default:return 8;
          }
        }
        /// <summary>
        /// Returns the rate for each list position; unknown positions default to 9600.
        /// </summary>
        private UInt16 readBaudbox()
        {
          switch (baudbox.SelectedIndex)
          {
              case 0:return 1200;
              case 1:return 2400;
              case 2:return 4800;
              case 3:return 9600;
              case 4:return 19200;
              case 5:return 38400;
              case 6:return 57600;
              default:return 9600;
          }
        }
        /// <summary>
        /// Returns the UART mode code for the selected position, which uartModeHasChanged compares
        /// with uartMode; position 0 and unknown positions give 0.
        /// </summary>
        private Byte readUartbox()
        {
          switch (uartbox.SelectedIndex)
          {
              case 0:return 0;           
              case 1:return 192;          
              case 2:return 128;            
              case 3:return 8;             
              case 4:return 200;              
              case 5:return 136;
              default:return 0;
          }
        }
        #endregion
    }
}
