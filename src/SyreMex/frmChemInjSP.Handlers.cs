/*
 * Ties the SP form's controls to the controller and to settings files. Most Set buttons lock the
 * buttons, copy the fields into cic_data with readChemInjSettings, then send one "cic <controller>
 * ..." text command through SendCommand and unlock. On success they put "Success" in
 * mbstatuslabel; on timeout they reset curCommand to NONE, and a few first check it for ABORT to
 * choose their message. Every write to mbstatuslabel also drives the Passed/Failed/Active
 * indicator through mbstatuslabel_TextChanged. The import and export methods move the radio and
 * controller settings through XMLSettings files, advance a shared progress bar, and write to the
 * device only when not offline.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    // The SP form's handlers that its designer wires, its helpers and its settings import/export
    public partial class frmChemInjSP
    {
        /// <summary>
        /// Returns curCommand, the command the form is waiting on; the handlers below read it for
        /// ABORT after a failed SendCommand and reset it to NONE after a timeout.
        /// </summary>
        public SerialCommand GetCurrentSerialCommand()
        {
            return curCommand;
        }

        /// <summary>
        /// Replaces the pending command; because handlers compare curCommand with ABORT after a
        /// failed send, setting it changes which failure message they show.
        /// </summary>
        public void SetCurrentSerialCommand(SerialCommand cmd)
        {
            curCommand = cmd;
        }

        #region Primary settings boxes
        /// <summary>
        /// A group outside 0 to the item count minus one leaves both the box and row 9 of
        /// mbconfiglist untouched.
        /// </summary>
        private void set_radiogroupbox(int group)
        {
            if ((group >= 0) && (group < radiogroupbox.Items.Count))
            {
                radiogroupbox.SelectedIndex = group;
                mbconfiglist.Items[9].SubItems[1].Text = group.ToString();
            }
        }

        private void set_radionetworkbox(int net)
        {
            // The reported number is shifted and wrapped: net 19 gives (19 - 16) % 8 = 3, and net
            // 27 also gives 3. A value below 16 gives a negative C# remainder (10 gives -6) and is
            // ignored. Row 8 shows the mapped index, not net.
            int network = (net - 16) % 8;
            if ((network >= 0) && (network < radionetworkbox.Items.Count))
            {
                radionetworkbox.SelectedIndex = network;
                mbconfiglist.Items[8].SubItems[1].Text = network.ToString();
            }
        }

        // the intervals of the check-in box's items, in seconds
        private static readonly int[] checkinIntervals = { 60, 120, 270, 600, 900, 1800, 3600, 5, 15 };

        private void set_checkinbox(decimal checkin)
        {
            // The decimal is truncated before the lookup, so 120.7 finds 120 and selects index 1;
            // the array's order must match the box's item order.
            int index = Array.IndexOf(checkinIntervals, (int)checkin);
            if (index >= 0)
            {
                checkinbox.SelectedIndex = index;
                // The row shows the item's display text, not the raw number of seconds.
                mbconfiglist.Items[12].SubItems[1].Text = checkinbox.Items[index].ToString();
            }
            else
            {
                //setCheckin reads a non-standard interval back as a number of seconds
                checkinbox.SelectedIndex = -1;
                // With no matching item, say 45, the box shows "45" with nothing selected and row
                // 12 shows "45 seconds".
                checkinbox.Text = checkin.ToString();
                mbconfiglist.Items[12].SubItems[1].Text = checkin.ToString() + " seconds";
            }
        }
        #endregion

        #region Controller settings
        // the mode box lists DISABLED, MANUAL, ENABLED; ENABLED is mode 5
        private void readChemInjSettings(int controller)
        {
            // Box indexes 0 and 1 are cast straight to the enum, so they rely on the enum's first
            // two values following the list order; only index 2 is translated.
            cic_data[controller].mode = mode_o.SelectedIndex == 2 ? Chem_Inj_Data_SP.CIC_OP_MODE.ENABLED : (Chem_Inj_Data_SP.CIC_OP_MODE)mode_o.SelectedIndex;
            // Only the picker's hour and minute are kept; its date part is ignored.
            cic_data[controller].contractHour = (ushort)contractHour_o.Value.Hour;
            cic_data[controller].contractMinute = (ushort)contractHour_o.Value.Minute;

            float val;
            // Text that does not parse leaves the previous value in cic_data, so a later command
            // sends the old number.
            if (float.TryParse(AUTOVOL.Text, out val))
            {
                cic_data[controller].autoVolume = val;
            }
            if (float.TryParse(KFACTOR.Text, out val))
            {
                cic_data[controller].kfactor = val;
            }
        }

        private void fillChemInjSettings(int controller)
        {
            // Inverse of readChemInjSettings: ENABLED shows as index 2, any other mode at its
            // numeric value.
            mode_o.SelectedIndex = cic_data[controller].mode == Chem_Inj_Data_SP.CIC_OP_MODE.ENABLED ? 2 : (int)cic_data[controller].mode;
            // The fixed date only carries the time for the picker; hour and minute come from the
            // controller data.
            contractHour_o.Value = new DateTime(2014, 1, 1, (int)cic_data[controller].contractHour, (int)cic_data[controller].contractMinute, 0);
            AUTOVOL.Text = cic_data[controller].autoVolume.ToString("0.000");
            KFACTOR.Text = cic_data[controller].kfactor.ToString("0.000");
            PR_o.Text = cic_data[controller].ProdRate.ToString();
            DR_o.Text = cic_data[controller].DosingAmount.ToString();
            // POT and POI are held in tenths and shown divided by ten, so 125 shows as 12.5.
            POT_o.Text = (cic_data[controller].POT / 10.0f).ToString();
            POI_o.Text = (cic_data[controller].POI / 10.0f).ToString();

            DateTime ni = new DateTime(2014, 1, 1, 0, 0, 0);
            // A lastCalTime equal to this fixed midnight value counts as never calibrated and is
            // shown yellow with "Not Calibrated".
            if (cic_data[controller].lastCalTime != ni)
            {
                LASTCALTIME_o.BackColor = SystemColors.Control;
                LASTCALTIME_o.Text = cic_data[controller].lastCalTime.ToString();
            }
            else
            {
                LASTCALTIME_o.BackColor = Color.Yellow;
                LASTCALTIME_o.Text = "Not Calibrated";
            }
            PUMPCONST_o.Text = cic_data[controller].pumpConstant.ToString("0.000000");
            PUMPCONST_o.BackColor = cic_data[controller].pumpConstant == 0.0f ? Color.Yellow : SystemColors.Control;
            // A zero pump constant is highlighted in any type, but the warning label appears only
            // for STAND_PIPE.
            pumpnotcalwarning.Visible = cic_data[controller].pumpConstant == 0.0f && curType == Chem_Inj_Data_SP.CIC_TYPE.STAND_PIPE;
        }

        private bool setControllerMode(int controller)
        {
            mbstatuslabel.Text = "Setting controller mode...";
            // Sends the mode's numeric value, so controller 0 in ENABLED sends "cic 0 mode 5".
            // Only this setter refills the fields on success; on timeout curCommand goes back to
            // NONE so no command stays pending.
            if (SendCommand(SerialCommand.CIC_MODE, "cic " + controller.ToString() + " mode " + ((int)cic_data[controller].mode).ToString(), 5))
            {
                mbstatuslabel.Text = "Success";
                fillChemInjSettings(controller);
                return true;
            }
            mbstatuslabel.Text = "Timed out setting controller mode";
            curCommand = SerialCommand.NONE;
            return false;
        }

        private bool setContractHour(int controller)
        {
            mbstatuslabel.Text = "Setting controller contract hour...";
            // Hour and minute go unpadded, so 6:05 is sent as "cic 0 contrhr 6:5".
            if (SendCommand(SerialCommand.CIC_CONTRHR, "cic " + controller.ToString() + " contrhr " + cic_data[controller].contractHour.ToString() + ":" + cic_data[controller].contractMinute.ToString(), 5))
            {
                mbstatuslabel.Text = "Success";
                return true;
            }
            mbstatuslabel.Text = "Timed out setting controller contract hour";
            curCommand = SerialCommand.NONE;
            return false;
        }

        private bool setAutoVolMode(int controller)
        {
            mbstatuslabel.Text = "Setting controller sample amount...";
            // Default float formatting: an amount of 2.5 on controller 0 goes as "cic 0 autovol
            // 2.5".
            if (SendCommand(SerialCommand.CIC_AUTOVOL, "cic " + controller.ToString() + " autovol " + cic_data[controller].autoVolume.ToString(), 5))
            {
                mbstatuslabel.Text = "Success";
                return true;
            }
            mbstatuslabel.Text = "Timed out setting controller sample amount";
            curCommand = SerialCommand.NONE;
            return false;
        }

        private bool setGearMeter(int controller)
        {
            mbstatuslabel.Text = "Setting gear meter K Factor...";
            // Same success and timeout handling as the other setters, with the K factor in default
            // float formatting.
            if (SendCommand(SerialCommand.CIC_KFACTOR, "cic " + controller.ToString() + " kfactor " + cic_data[controller].kfactor.ToString(), 5))
            {
                mbstatuslabel.Text = "Success";
                return true;
            }
            mbstatuslabel.Text = "Timed out setting gear meter K Factor";
            curCommand = SerialCommand.NONE;
            return false;
        }

        private void setMode_Click(object sender, EventArgs e)
        {
            lockButtons();
            // All fields are copied into cic_data, but only this button's own setting is sent;
            // other edited values change in cic_data without reaching the controller.
            readChemInjSettings(curController);
            setControllerMode(curController);
            unlockButtons();
        }

        private void setContrHr_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setContractHour(curController);
            unlockButtons();
        }

        private void setAutoVol_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setAutoVolMode(curController);
            unlockButtons();
        }

        private void setKfactor_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setGearMeter(curController);
            unlockButtons();
        }

        // the estimated daily volume (qt) of AUTO TRACKING: production (bbl/hr) over a day, dosed in ppm, 168 qt a bbl
        private void DR_o_TextChanged(object sender, EventArgs e)
        {
            ushort pr, dr;
            // Either box empty, non-numeric, above 65535 or zero clears the estimate instead of
            // showing a number.
            if (ushort.TryParse(PR_o.Text, out pr) && ushort.TryParse(DR_o.Text, out dr) && pr != 0 && dr != 0)
            {
                // 100 bbl/hr at 50 ppm gives 100 * 24 * 168 * 50 / 1000000 = 20.160.
                autotrackestimate.Text = (pr * 24.0f * 168.0f * dr / 1000000.0f).ToString("0.000");
            }
            else
            {
                autotrackestimate.Text = "";
            }
        }
        #endregion

        #region Valve, reported values
        private void valveOpen_Click(object sender, EventArgs e)
        {
            // With neither link open the click does nothing and leaves the status unchanged;
            // "valve 0" opens, the close handler sends "valve 1".
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller valve open...";
                if (SendCommand(SerialCommand.CIC_VALVE, "cic " + curController.ToString() + " valve 0", 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller valve open";
                    curCommand = SerialCommand.NONE;
                }
            }
        }

        private void valveClose_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller valve closed...";
                if (SendCommand(SerialCommand.CIC_VALVE, "cic " + curController.ToString() + " valve 1", 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller valve closed";
                    curCommand = SerialCommand.NONE;
                }
            }
        }

        private void updateButton_Click(object sender, EventArgs e)
        {
            lockButtons();

            for (int i = 0; i < reportlist.Items.Count; i++)
            {
                // Column 2 of every row is reset to Unknown before querying, so a row the replies
                // do not refresh is not left showing an old value.
                reportlist.Items[i].SubItems[2].Text = "Unknown";
            }
            mbstatuslabel.Text = "Updating reported values...";
            // The parameter read runs only after checkin succeeds; a checkin timeout unlocks the
            // buttons and returns early.
            if (SendCommand(SerialCommand.CHECKIN, "checkin", 5))
            { mbstatuslabel.Text = "Success"; }
            else
            {
                mbstatuslabel.Text = "Timed out updating reported values";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return;
            }
            mbstatuslabel.Text = "Reading controller parameters...";
            if (SendCommand(SerialCommand.CIC_SHOW, "cic " + curController.ToString() + " show", 5))
            { mbstatuslabel.Text = "Success"; }
            else if (curCommand != SerialCommand.ABORT)
            {
                mbstatuslabel.Text = "Timed out reading controller parameters";
                curCommand = SerialCommand.NONE;
            }
            unlockButtons();
        }

        // a selected register row needs nothing
        private void reportlist_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keys the indicator off keywords in the lowercased status text, only while connected:
        /// "Success" shows green Passed; "Timed out ...", "Process was aborted" and the like show
        /// red Failed; "Hourly logging is not supported ..." blanks it; anything else, such as
        /// "Setting controller clock...", shows blue Active. Success is checked first.
        /// </summary>
        private void mbstatuslabel_TextChanged(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                string s = mbstatuslabel.Text.ToLower();
                if (s.Contains("success"))
                {
                    status.ForeColor = Color.ForestGreen;
                    status.Text = "Passed";
                }
                else if (s.Contains("timed out") || s.Contains("cancelled") || s.Contains("aborted") || s.Contains("failed"))
                {
                    status.ForeColor = Color.Red;
                    status.Text = "Failed";
                }
                else if (s.Contains("invalid") || s.Contains("not supported"))
                {
                    status.Text = "";
                }
                else
                {
                    status.ForeColor = Color.Blue;
                    status.Text = "Active";
                }
            }
        }
        #endregion

        #region Clock
        private void setClock_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                lockButtons();
                mbstatuslabel.Text = "Setting controller clock...";
                DateTime cal = clockselect.Value;
                // Fields go unpadded and space separated: day of week as .NET numbers it (Sunday
                // 0), month, day, two-digit year, hour, minute, second, so 9 seconds is sent as 9.
                if (SendCommand(SerialCommand.CLOCK, "clock set " + ((int)cal.DayOfWeek).ToString() + " " + cal.Month.ToString() + " " + cal.Day.ToString() + " " + cal.ToString("yy") + " " + cal.Hour.ToString() + " " + cal.Minute.ToString() + " " + cal.Second.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    // An abort is reported apart from a timeout; either way curCommand returns to
                    // NONE.
                    mbstatuslabel.Text = curCommand == SerialCommand.ABORT ? "Process was aborted" : "Timed out setting controller clock";
                    curCommand = SerialCommand.NONE;
                }
                unlockButtons();
            }
        }

        private void readClock_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                lockButtons();
                mbstatuslabel.Text = "Reading controller clock...";
                if (SendCommand(SerialCommand.CLOCK, "clock", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = curCommand == SerialCommand.ABORT ? "Process was aborted" : "Timed out reading controller clock";
                    curCommand = SerialCommand.NONE;
                }
                unlockButtons();
            }
        }

        private void syncClockwithPC_Click(object sender, EventArgs e)
        {
            // Uses the PC's local time and reuses the Set handler, so the connection check and
            // command format are the same.
            clockselect.Value = DateTime.Now;
            setClock_Click(this, new EventArgs());
        }
        #endregion

        #region Encryption key / corporate ID
        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            // Each switch clears write-only first, then ticks it again only when the stored
            // passphrase is the "<not shown>" placeholder; the same text box then holds the key or
            // the corporate ID.
            cryptoAP.Visible = cryptoOn.Checked;
            cryptoAP.Checked = false;
            if (cryptoOn.Checked)
            {
                cryptoDesc.Text = "              Key:";
                cryptoBox.Text = "Set Encryption Key";
                cryptoKey.Text = passphrase;
                if (passphrase == "<not shown>")
                {
                    cryptoAP.Checked = true;
                }
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                cryptoBox.Text = "Set Corporate ID";
                cryptoKey.Text = corporateID.ToString();
            }
        }

        private void cryptoSet_Click(object sender, EventArgs e)
        {
            // The button is disabled for the whole operation and re-enabled at the end on every
            // path.
            cryptoSet.Enabled = false;

            // The key branch needs both the check box and encryption_supported; otherwise the text
            // is handled as a corporate ID even when cryptoOn is checked.
            if (cryptoOn.Checked && encryption_supported)
            {
                // The "<not shown>" placeholder itself fails this check, as it has angle brackets
                // and a space.
                if ((cryptoKey.Text.Contains("<")) || (cryptoKey.Text.Contains(">")) || (cryptoKey.Text.Contains(" ")))
                {
                    MessageBox.Show("Encryption keys may not contain angle brackets or spaces.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (cryptoKey.TextLength < 6 || cryptoKey.TextLength > 16)
                {
                    // Lengths 6 to 16 inclusive pass; 5 or 17 characters are refused.
                    MessageBox.Show("Encryption keys must be between 6 and 16 characters.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else if (!cryptoAP.Checked || MessageBox.Show("Are you sure you want to set your encryption key write-only? It will be unrecoverable!", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    mbstatuslabel.Text = "Setting encryption key...";
                    // The key follows a one-letter prefix with no space: 'w' for write-only, 'r'
                    // otherwise, so key abcdef readable goes as "radio key rabcdef".
                    if (SendCommand(SerialCommand.RADIO_KEY, "radio key " + (cryptoAP.Checked ? 'w' : 'r') + cryptoKey.Text, 8))
                        mbstatuslabel.Text = "Success";
                    else
                        mbstatuslabel.Text = "Timed out setting encryption key";
                }
            }
            else //set corpid
            {
                UInt16 val;
                // Non-numeric or negative text fails the parse, and 5000 fails the range; 0 to
                // 4095 is accepted.
                if (!UInt16.TryParse(cryptoKey.Text, out val) || val > 4095)
                {
                    MessageBox.Show("This Corporate ID is invalid. Make sure it's a number between 0 and 4095.", "Invalid Corporate ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // With encryption supported and a non-empty passphrase, the key is erased
                    // first; a timeout here only sets a status that the next line replaces, and
                    // the corporate ID is sent either way.
                    if (encryption_supported && passphrase != "")
                    {
                        mbstatuslabel.Text = "Erasing encryption key...";
                        if (!SendCommand(SerialCommand.RADIO_KEY, "radio key e", 8))
                            mbstatuslabel.Text = "Timed out setting encryption key";
                    }
                    mbstatuslabel.Text = "Setting corporate ID...";
                    if (SendCommand(SerialCommand.RADIO_CORPID, "radio corpid " + val.ToString(), 16))
                        mbstatuslabel.Text = "Success";
                    else
                        mbstatuslabel.Text = "Timed out setting corporate ID";
                }
            }

            cryptoSet.Enabled = true;
        }

        private void crypto_hidePWField(object sender, EventArgs e)
        {
            // Masks the text only for a write-only key, never the placeholder, so "<not shown>"
            // stays readable.
            cryptoKey.UseSystemPasswordChar = cryptoAP.Checked && cryptoKey.Text != "<not shown>";
        }

        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            frmCryptoHelp crypto = new frmCryptoHelp();
            crypto.ShowDialog();
        }
        #endregion

        #region Menus
        // the SP reads no hourly log: its firmware gives none to this form (hourly_log_supported is never set)
        private void hourlyVolumeLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only sets the status text, which the indicator handler blanks through its "not
            // supported" case.
            mbstatuslabel.Text = "Hourly logging is not supported by this controller";
        }

        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The debug window is reused rather than recreated; it is disposed only when this form
            // closes.
            debug.Show();
            debug.Focus();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        private void firmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ToolkitLocale.Website);
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }

        private void updateAvailable_Click(object sender, EventArgs e)
        {
            // The update banners run the same handlers as the firmware menu items.
            upgradeMainboardFirmwareToolStripMenuItem_Click(this, e);
        }

        private void radioupdateAvailable_Click(object sender, EventArgs e)
        {
            upgradeRadioFirmwareToolStripMenuItem_Click(this, e);
        }

        private void bootloaderUpdateAvailable_Click(object sender, EventArgs e)
        {
            // The upload dialog is prepared and shown modally, and ConnectUpdate runs after it
            // closes.
            nfm.SetUploadFile("cic2_bootloader", 3, true);
            nfm.ShowDialog();
            ConnectUpdate();
        }

        private void frmMultiIO_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shutdown order: close the log, stop both readers by their flags, let pending
            // messages run with DoEvents before closing the port, close the TCP stream only if
            // connected, then close and dispose the child forms.
            ChemInjlog.Close();

            serialReaderEnabled = false;
            if (serialPort.IsOpen)
            {
                Application.DoEvents();
                serialPort.Close();
            }

            tcpReaderEnabled = false;
            tcpSocketOpened = false;
            tcpSocketPollStatus = false;
            if (tcpSocket.Connected && tcpSocket.Client != null)
            {
                tcpSocket.GetStream().Close();
            }
            tcpSocket.Close();

            //and close all other forms
            debug.Close();
            debug.Dispose();
            nfm.Close();
            nfm.Dispose();
            // These three dialogs exist only once their menus or warning were used, so each is
            // checked for null.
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
        #endregion

        #region Settings files
        private void saveSettingsToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unconnected with the button reading "Offline", the form is switched to offline
            // first; the dialog then gets true for offline when neither link is open.
            if (!serialPort.IsOpen && !tcpSocketOpened && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            // A new dialog each time, kept in the field so FormClosing can dispose it.
            saveSettings = new frmSettingsSave("CHEM_INJ_CONTROLLER", (!serialPort.IsOpen && !tcpSocketOpened));
            saveSettings.EnablePrimarySettings(this);
            saveSettings.EnableChemInjSettings(this);
            saveSettings.SetAvailableSettings(new String[] { "Primary Settings", "Chemical Injection Controller Settings" });
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !tcpSocketOpened && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            loadSettings = new frmSettingsLoad("CHEM_INJ_CONTROLLER", (!serialPort.IsOpen && !tcpSocketOpened));
            loadSettings.EnablePrimarySettings(this);
            loadSettings.EnableChemInjSettings(this);
            loadSettings.SetAvailableSettings(new String[] { "Primary Settings", "Chemical Injection Controller Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
            // Refills the controller fields, as importChemInjSettings may have changed cic_data
            // during the load.
            fillChemInjSettings(curController);
        }

        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Eight settings share the step: step 80 gives pStep 10 per setting and 80 in all.
            int pStep = step / 8;
            XMLSettings i = new XMLSettings();
            // A file that fails to load or whose settings type is not CHEM_INJ_CONTROLLER returns
            // false before any box changes.
            if (!i.loadFromFile(path) || i.findElementGetAttribute("settings", "type") != "CHEM_INJ_CONTROLLER")
                return false;

            radiorangebox.Text = i.findElementGetChildText("range");
            // Online, each box is written to the device right after it is filled; the first
            // failure returns false, leaving later boxes and the bar as they were. Offline only
            // fills the boxes.
            if (!offline && !setRadioRange()) return false;
            bar.Value += pStep;
            radionetworkbox.Text = i.findElementGetChildText("network");
            if (!offline && !setRadioNetwork()) return false;
            bar.Value += pStep;
            radiogroupbox.Text = i.findElementGetChildText("group");
            if (!offline && !setRadioGroup()) return false;
            bar.Value += pStep;
            checkinbox.SelectedIndex = -1; //Mono keeps the old item when the text is no item
            checkinbox.Text = i.findElementGetChildText("checkin");
            if (!offline && !setCheckin()) return false;
            bar.Value += pStep;
            nodenamebox.Text = i.findElementGetChildText("name");
            if (!offline && !setNodeName()) return false;
            bar.Value += pStep;
            modbusidbox.Text = i.findElementGetChildText("modbusid");
            if (!offline && !setModbusID()) return false;
            bar.Value += pStep;
            baudbox.Text = i.findElementGetChildText("baud");
            if (!offline && !setBaud()) return false;
            bar.Value += pStep;
            uartbox.Text = i.findElementGetChildText("uart");
            if (!offline && !setUART()) return false;
            bar.Value += pStep;
            return true;
        }

        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // The step is split in three: before connecting, after connecting and after building
            // the file.
            int pStep = step / 3;
            bar.Value += pStep;
            // Online, ConnectUpdate must succeed first or nothing is saved and false is returned.
            if (offline || ConnectUpdate())
            {
                bar.Value += pStep;
                XMLSettings i = new XMLSettings();
                i.addElement("settings", "type", "CHEM_INJ_CONTROLLER");
                // Saved under the same element names importSettings reads back, as the boxes'
                // display text.
                i.addElementwithChildText("range", radiorangebox.Text);
                i.addElementwithChildText("network", radionetworkbox.Text);
                i.addElementwithChildText("group", radiogroupbox.Text);
                i.addElementwithChildText("checkin", checkinbox.Text);
                i.addElementwithChildText("name", nodenamebox.Text);
                i.addElementwithChildText("modbusid", modbusidbox.Text);
                i.addElementwithChildText("baud", baudbox.Text);
                i.addElementwithChildText("uart", uartbox.Text);
                bar.Value += pStep;
                return i.saveToFile(path);
            }
            return false;
        }

        // the controller settings this form writes: mode, contract hour, sample amount and K factor
        public bool importChemInjSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Half the step after parsing, half after the writes.
            int pStep = step / 2;
            XMLSettings i = new XMLSettings();
            // Needs type CHEM_INJ_SETTINGS and a Controller1 element; only controller 0 is filled,
            // from the names ending in 1.
            if (!i.loadFromFile(path) || i.findElementGetAttribute("settings", "type") != "CHEM_INJ_SETTINGS" || !i.findElement("Controller1"))
                return false;

            byte parseByte;
            float parseFloat;
            // A missing field or one outside the byte range, such as 300, keeps the current value;
            // the mode byte is cast to the enum unchecked.
            if (byte.TryParse(i.findElementGetChildText("Mode1"), out parseByte))
            { cic_data[0].mode = (Chem_Inj_Data_SP.CIC_OP_MODE)parseByte; }
            if (byte.TryParse(i.findElementGetChildText("ContractHour1"), out parseByte))
            { cic_data[0].contractHour = parseByte; }
            if (byte.TryParse(i.findElementGetChildText("ContractMinute1"), out parseByte))
            { cic_data[0].contractMinute = parseByte; }
            if (float.TryParse(i.findElementGetChildText("AutoVolume1"), out parseFloat))
            { cic_data[0].autoVolume = parseFloat; }
            if (float.TryParse(i.findElementGetChildText("KFactor1"), out parseFloat))
            { cic_data[0].kfactor = parseFloat; }
            bar.Value += pStep;

            // Online, writes run in order mode, contract hour, sample amount, K factor; && stops
            // at the first timeout, so later ones are not sent, and a successful mode write
            // refills the fields from controller 0.
            if (offline || (setControllerMode(0) && setContractHour(0) && setAutoVolMode(0) && setGearMeter(0)))
            {
                bar.Value += pStep;
                return true;
            }
            return false;
        }

        public bool exportChemInjSettings(string path, int step, ProgressBar bar, bool offline)
        {
            int pStep = step / 3;
            bar.Value += pStep;
            if (offline || ConnectUpdate())
            {
                bar.Value += pStep;
                XMLSettings i = new XMLSettings();
                i.addElement("settings", "type", "CHEM_INJ_SETTINGS");
                i.addElement("Controller1");
                // The mode is stored as its byte value, matching the byte parse in
                // importChemInjSettings.
                i.addElementwithChildText("Mode1", ((byte)cic_data[0].mode).ToString());
                i.addElementwithChildText("ContractHour1", cic_data[0].contractHour.ToString());
                i.addElementwithChildText("ContractMinute1", cic_data[0].contractMinute.ToString());
                i.addElementwithChildText("AutoVolume1", cic_data[0].autoVolume.ToString());
                i.addElementwithChildText("KFactor1", cic_data[0].kfactor.ToString());
                // Closes the Controller1 element opened above before the file is saved.
                i.endElement();
                bar.Value += pStep;
                return i.saveToFile(path);
            }
            return false;
        }
        #endregion
    }
}
