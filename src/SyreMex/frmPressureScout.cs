/*
 * Runs the configuration window for a pressure sensor node, either over a local serial port or,
 * when bRemoteConfig is set, through the parent gateway window as over-the-air frames. Reads fetch
 * each setting into current* fields, then FILL_ methods copy those fields into the controls.
 * Writes send the control values and then read everything back, so the controls end up showing
 * what the device reports. Long reads and writes run inside a modal frmBusyWait, which receives
 * progress through statuslabel text changes. Settings also round-trip to an XML file straight from
 * the control texts.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SyreMex
{
    // What no fragment of frmPressureScout held: button locking, the read and the apply of the settings, the
    // check-in, the menu handlers and dialogs, settings import/export, and the remote configuration through a
    // gateway (over-the-air frames, as frmChemInjV3's). Follows the sibling frmLinkScout on the same control names.
    public partial class frmPressureScout
    {
        /// <summary>
        /// Disables every action button and settings group; unlockButtons re-enables only what the
        /// current connection mode allows.
        /// </summary>
        public void lockButtons()
        {
            btnRefreshInfo.Enabled = false;
            btnApplyAllSettings.Enabled = false;
            btnUpdateRegisters.Enabled = false;
            gbSettingsRadio.Enabled = false;
            gbSettingsDevice.Enabled = false;
            gbSettingsScale.Enabled = false;
        }

        /// <summary>
        /// Three modes, tried in order. Remote configuration leaves the radio group and the
        /// register-update button disabled. An open port enables everything. Offline mode enables
        /// only the settings groups, so values can be edited for a file but not sent. If none of
        /// these holds, nothing is re-enabled.
        /// </summary>
        public void unlockButtons()
        {
            if (bRemoteConfig)
            {
                btnRefreshInfo.Enabled = true;
                btnApplyAllSettings.Enabled = true;
                gbSettingsDevice.Enabled = true;
                gbSettingsScale.Enabled = true;
            }
            else if (!btnOffline.Enabled) // a port is open
            {
                btnRefreshInfo.Enabled = true;
                btnApplyAllSettings.Enabled = true;
                btnUpdateRegisters.Enabled = true;
                gbSettingsRadio.Enabled = true;
                gbSettingsDevice.Enabled = true;
                gbSettingsScale.Enabled = true;
            }
            else if (b_offline_mode)
            {
                gbSettingsRadio.Enabled = true;
                gbSettingsDevice.Enabled = true;
                gbSettingsScale.Enabled = true;
            }
        }

        private void setBackColor(Control control, Color newColor)
        {
            control.BackColor = newColor;
        }

        /// <summary>
        /// cryptoKey serves two purposes: it holds the passphrase while encryption is on and the
        /// corporate ID while it is off, and cryptoDesc is relabelled to match. The unknown_string
        /// and unknown_uint sentinels show as an empty box. cryptoHide is ticked when the stored
        /// passphrase equals the same placeholder text that ApplyAllSettings declines to send.
        /// </summary>
        private void updateCryptoSettings()
        {
            cryptoHide.Visible = cryptoOn.Checked;
            if (cryptoOn.Checked)
            {
                cryptoHide.Checked = currentPassphrase == "<not shown>";
                cryptoDesc.Text = "              Key:";
                cryptoKey.Text = currentPassphrase == unknown_string ? "" : currentPassphrase;
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                cryptoKey.Text = currentCorpID == unknown_uint ? "" : currentCorpID.ToString();
            }
        }

        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            // In remote configuration the crypto controls are left as they are.
            if (!bRemoteConfig)
                updateCryptoSettings();
        }

        private void chkbxAlarm_CheckedChanged(object sender, EventArgs e)
        {
            // Each value box is editable only while its own checkbox is ticked.
            alarmHiVal.Enabled = chkbxAlarmHi.Checked;
            alarmLoVal.Enabled = chkbxAlarmLo.Checked;
            updateAlarmFlag();
        }

        // a scale of 0 to the sensor's span (no offset) in one of the alternate units is that unit, else custom
        private void inferScalingType()
        {
            // Defaults to index 1 and keeps it for any nonzero low, any known nonzero offset, or a
            // zero span.
            currentScaleTypeIndex = 1;
            if (currentScaleLow != 0 || (currentScaleOffset != 0 && currentScaleOffset != unknown_float) || sensorSpan == 0)
                return;
            string[] units = { "Bar", "Kpa", "in H2O", "ft H2O" };
            double[] factors = { BAR_PER_PSI, KPA_PER_PSI, IN_H2O_PER_PSI, FT_H2O_PER_PSI };
            // A unit matches when its name is in the combo and the scale high lies within 1% of
            // span times its factor. For example, with a span of 100 and a factor of 2, a high of
            // 199.5 matches (tolerance 2), but 197 does not. The loop never breaks, so if several
            // units match, the last one wins.
            for (int i = 0; i < units.Length; i++)
            {
                if (scalingType.Items.Contains(units[i]) && Math.Abs(currentScaleHigh - sensorSpan * factors[i]) < 0.01 * sensorSpan * factors[i])
                    currentScaleTypeIndex = (uint)scalingType.Items.IndexOf(units[i]);
            }
        }

        /// <summary>
        /// Parses the number before the first space and converts it to seconds when the text
        /// mentions minutes. For example, "5 minutes" gives 300 and "30 seconds" gives 30. A text
        /// with no space, or a non-numeric first word, gives 0.
        /// </summary>
        private uint getCheckinBox()
        {
            uint tmp = 0;
            if (checkinbox.Text.Contains(" ") && uint.TryParse(checkinbox.Text.Substring(0, checkinbox.Text.IndexOf(' ')), out tmp) && checkinbox.Text.Contains("minute"))
                tmp *= 60;
            return tmp;
        }

        private bool RefreshInfo_BusyWait()
        {
            // With neither a remote link nor an open port, it returns false without showing the
            // dialog.
            if (!bRemoteConfig && !serialPort.IsOpen)
                return false;
            // bRefreshing stays set for as long as the modal dialog blocks, and is cleared only
            // after it closes. The dialog runs the remote or serial reader, and its WasSuccessful
            // flag is the result.
            bRefreshing = true;
            if (bRemoteConfig)
                busyWait = new frmBusyWait(this, RC_getAllParameters);
            else
                busyWait = new frmBusyWait(this, RefreshInfo);
            busyWait.ShowDialog();
            bRefreshing = false;
            return busyWait.WasSuccessful;
        }

        private bool get(SerialCommand cmd, string text, string doing)
        {
            // Setting the status first means statuslabel_TextChanged forwards the step name to the
            // busy dialog before the command blocks.
            statuslabel.Text = doing + "...";
            return SendCommand(cmd, text, 5);
        }

        public bool RefreshInfo()
        {
            if (!serialPort.IsOpen)
                return false;

            // Marks every config list entry "Unknown" first, so a read that fails partway leaves
            // no stale values in the list.
            for (int x = 0; x < a2configlist.Items.Count; x++)
                a2configlist.Items[x].SubItems[1].Text = "Unknown";
            foundBadFirmware = false;

            SendString("");
            // Only this first read reports an abort. A failure in any later read just stops the
            // chain.
            if (!get(SerialCommand.INFO, "info", "Getting version numbers"))
            {
                if (curCommand == SerialCommand.ABORT)
                    statuslabel.Text = "Failed: Process was aborted";
                return false;
            }
            // The || chain stops at the first failed read and returns false before any FILL_ call,
            // so the controls keep their earlier values.
            if (!get(SerialCommand.LIST, "program list", "Getting Modbus ID")
                || !get(SerialCommand.DEVNAME, "program devname", "Getting node name")
                || !get(SerialCommand.PROGRAM_SAMPLECOUNT, "program samplecount", "Getting samples per checkin")
                || !get(SerialCommand.CHECKIN_INTERVAL, "program checkin", "Getting checkin interval")
                || !get(SerialCommand.RADIO, "radio", "Checking Radio Connection"))
                return false;
            // The radio calibration read is made only when the unlocked setting is on.
            if (Properties.Settings.Default.unlockedFenleTec && !get(SerialCommand.RADIO_CAL, "radio cal", "Checking Radio Calibration"))
                return false;
            if (!get(SerialCommand.RADIO_SHOW, "radio show", "Getting radio settings")
                || !get(SerialCommand.RADIO_KEY, "radio key", "Getting encryption key")
                || !get(SerialCommand.SCALE, "scale", "Getting scaling")
                || !get(SerialCommand.SENSOR_ALARM1, "sensor alarm1", "Getting high alarm")
                || !get(SerialCommand.SENSOR_ALARM2, "sensor alarm2", "Getting low alarm"))
                return false;

            // Runs only after every read succeeded, turning the current* fields gathered by the
            // replies into control values.
            FILL_modbusid();
            FILL_nodename();
            FILL_checkinInterval();
            FILL_sampleInterval();
            FILL_radioNetwork();
            FILL_radioGroup();
            FILL_settingsEncryption();
            FILL_scalingSettings();
            FILL_alarmHiVal();
            FILL_alarmLoVal();
            return true;
        }

        private void btnRefreshInfo_Click(object sender, EventArgs e)
        {
            RefreshInfo_BusyWait();
        }

        private void frmPressureScout_Shown(object sender, EventArgs e)
        {
            // Reads the device automatically when the window first appears, but only if a
            // connection already exists.
            if (serialPort.IsOpen || bRemoteConfig)
                RefreshInfo_BusyWait();
        }

        private void btnApplyAllSettings_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || bRemoteConfig)
            {
                // The result is ignored here; the outcome reaches the user through the status
                // text.
                busyWait = new frmBusyWait(this, ApplyAllSettings);
                busyWait.ShowDialog();
            }
        }

        // writes every setting shown, then reads them back
        public bool ApplyAllSettings()
        {
            // Scaling values are parsed only when a scaling type other than index 0 is selected,
            // and each alarm value only when its checkbox is ticked. Anything left unparsed stays
            // 0, so an unchecked alarm is sent as 0, which parseTag reads back as the alarm being
            // off.
            float low = 0, high = 0, offset = 0, alarmHigh = 0, alarmLow = 0;
            bool scaled = scalingType.SelectedIndex > 0;
            if ((scaled && (!float.TryParse(txtScaleLow.Text, out low) || !float.TryParse(txtScaleHigh.Text, out high) || !float.TryParse(txtScaleOffset.Text, out offset)))
                || (chkbxAlarmHi.Checked && !float.TryParse(alarmHiVal.Text, out alarmHigh))
                || (chkbxAlarmLo.Checked && !float.TryParse(alarmLoVal.Text, out alarmLow)))
            {
                statuslabel.Text = "Failed: invalid scaling or alarm value";
                return false;
            }
            // An unparsable interval gives 0 seconds.
            uint checkin = getCheckinBox();
            if (bRemoteConfig)
                return RC_applyAllSettings(checkin, scaled, low, high, alarmHigh, alarmLow);

            // with alarms on, the device samples every 5 or 15 s and checks in every so many samples
            uint sample = checkin, samples = 1;
            // For example, a 300 s check-in with samplebox index 1 sends a sample interval of 15
            // and a count of 20; with index 0 it sends 5 and 60. A 10 s check-in with 15 s samples
            // gives 10/15 = 0, which Math.Max raises to 1. Without alarms, or with a non-standard
            // interval, the check-in goes out unchanged with a count of 1.
            if (b_alarms_enabled && samplebox.SelectedIndex >= 0 && standardCheckinIntervalStrings.Contains(checkin.ToString()))
            {
                sample = samplebox.SelectedIndex == 1 ? 15u : 5u;
                samples = Math.Max(1, checkin / sample);
            }
            if (cryptoOn.Checked)
            {
                // The key is prefixed with "w" or "r" according to cryptoHide. When the box still
                // shows the placeholder, nothing is sent and the device keeps its key.
                if (cryptoKey.Text != "<not shown>" && !get(SerialCommand.RADIO_KEY, "radio key " + (cryptoHide.Checked ? "w" : "r") + cryptoKey.Text, "Setting encryption key"))
                    return false;
            }
            else if (!get(SerialCommand.RADIO_KEY, "radio key e", "Erasing encryption key")
                || !get(SerialCommand.RADIO_CORPID, "radio corpid " + cryptoKey.Text, "Setting corporate ID"))
                return false;
            // The network number is the combo index plus 16, so index 0 sends "radio network 16".
            // A blank node name is sent as a single space. The && chain stops at the first failed
            // write, and any earlier writes stay applied. The final RefreshInfo reloads the
            // controls from the device.
            return get(SerialCommand.RADIO_NETWORK, "radio network " + (cbRadioNetwork.SelectedIndex + 16), "Setting radio network")
                && get(SerialCommand.RADIO_GROUP, "radio group " + cbRadioGroup.Text, "Setting radio group")
                && get(SerialCommand.ID, "program id " + modbusidbox.Text, "Setting Modbus ID")
                && get(SerialCommand.DEVNAME, "program devname " + (nodenamebox.Text.Trim() == "" ? " " : nodenamebox.Text), "Setting node name")
                && get(SerialCommand.PROGRAM_SAMPLECOUNT, "program samplecount " + samples, "Setting samples per checkin")
                && get(SerialCommand.CHECKIN_INTERVAL, "program checkin " + sample, "Setting checkin interval")
                && get(SerialCommand.SCALE, scaled ? "scale " + low + " " + high + " " + offset : "scale none", "Setting scaling")
                && get(SerialCommand.SENSOR_ALARM1, "sensor alarm1 " + alarmHigh, "Setting high alarm")
                && get(SerialCommand.SENSOR_ALARM2, "sensor alarm2 " + alarmLow, "Setting low alarm")
                && RefreshInfo();
        }

        private void btnForceCheckin_Click(object sender, EventArgs e)
        {
            forceCheckin();
        }

        private void btnUpdateRegisters_Click(object sender, EventArgs e)
        {
            forceCheckin();
        }

        private void forceCheckin()
        {
            if (bRemoteConfig)
            {
                RC_forceCheckin();
            }
            else if (serialPort.IsOpen)
            {
                // The button doubles as a cancel control: when idle it starts a check-in that
                // waits 30 instead of the usual 5. While any command is running, pressing it sets
                // ABORT instead.
                if (SerialCommand.NONE == curCommand)
                {
                    btnUpdateRegisters.Text = "Cancel report";
                    // Here the label is restored only when sending fails; the abort branch
                    // restores it too.
                    if (!SendCommand(SerialCommand.CHECKIN, "checkin", 30))
                        btnUpdateRegisters.Text = "Update Reported Sensor Values";
                }
                else
                {
                    curCommand = SerialCommand.ABORT;
                    btnUpdateRegisters.Text = "Update Reported Sensor Values";
                }
            }
        }

        private void statuslabel_TextChanged(object sender, EventArgs e)
        {
            // While the busy dialog is up, status text goes to it and the label is hidden;
            // otherwise the label shows the text itself.
            if (busyWait != null && busyWait.Visible)
            {
                statuslabel.Visible = false;
                busyWait.HandleMessage(statuslabel.Text);
            }
            else
            {
                statuslabel.Visible = true;
            }
        }

        private void analogSensorZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refreshes the zero form's contents before showing it.
            zerofrm.updateForm();
            zerofrm.Show();
            zerofrm.BringToFront();
        }

        private void sensorCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            calfrm.Show();
            calfrm.BringToFront();
        }

        private void specificGravityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Over serial, the specific gravity is read first; the dialog opens even if that read
            // fails.
            if (!bRemoteConfig)
                get(SerialCommand.PROGRAM_SPECGRAV, "program specgrav", "Getting specific gravity");
            specGravity.Show();
            specGravity.BringToFront();
        }

        private void radioStatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radioStatsConfig.Show();
            radioStatsConfig.BringToFront();
        }

        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (bRemoteConfig)
            {
                // Remote configuration uses the parent window's terminal instead of this form's
                // own.
                theParent.debugTerminalToolStripMenuItem_Click(this, null);
            }
            else
            {
                debug.Show();
                debug.Focus();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("devmgmt.msc");
        }

        private void firmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(ToolkitLocale.Website);
        }

        private void upgradeMainboardFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Firmware upgrades are not offered over a remote link.
            if (bRemoteConfig)
                return;
            // Uses the file-manager upload when the device supports it with bootloader version 2
            // or later. Otherwise it falls back to the direct loader over the open port. Both
            // paths re-read the device afterwards.
            if (sffs_supported && bootloader_version >= 2)
            {
                nfm.SetUploadFile(ToolkitLocale.FirmwareLocation_PressureScout, frmNodeFileManager.TYPE_MAINBOARD, false);
                nfm.ShowDialog();
                RefreshInfo_BusyWait();
            }
            else if (serialPort.IsOpen)
            {
                // the loader takes over the port, so pause the background reader
                serialReaderEnabled = false;
                frmNodeLoad nodeLoad = new frmNodeLoad(serialPort, ToolkitLocale.FirmwareLocation_PressureScout, frmMain.FirmwareDir);
                nodeLoad.ShowDialog();
                serialReaderEnabled = true;
                // Starts a fresh background SerialReader thread once the loader dialog closes.
                // IsBackground keeps it from holding the process open at exit.
                reader = new Thread(SerialReader);
                reader.IsBackground = true;
                reader.Start();
                RefreshInfo_BusyWait();
            }
            else
            {
                MessageBox.Show("Failed: open a COM port before upgrading firmware.", "Update Mainboard Firmware", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void updateAvailable_Click(object sender, EventArgs e)
        {
            upgradeMainboardFirmwareToolStripMenuItem_Click(this, e);
        }

        private void blUpdateAvailable_Click(object sender, EventArgs e)
        {
            // upload the bootloader binary to the flash bank 3
            nfm.SetUploadFile("sentinel_bootloader", 3, true);
            nfm.ShowDialog();
            // Re-reads the device once the upload dialog closes.
            RefreshInfo_BusyWait();
        }

        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            new frmCryptoHelp().ShowDialog();
        }

        private void frmPressureScout_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In remote configuration the close is always cancelled, and the window hides only if
            // the user accepts the logged changes. The helper windows are hidden either way.
            if (bRemoteConfig)
            {
                if (confirmChanges())
                    this.Hide();
                zerofrm.Hide();
                calfrm.Hide();
                specGravity.Hide();
                radioStatsConfig.Hide();
                e.Cancel = true;
                return;
            }
            // Stops logging and the reader flag before the port is closed. Application.DoEvents
            // lets pending UI messages run first.
            if (SENTINELlog != null) SENTINELlog.Close();
            if (busyWait != null) busyWait.Dispose();
            serialReaderEnabled = false;
            if (serialPort.IsOpen)
            {
                Application.DoEvents();
                serialPort.Close();
            }
            autoRefreshTimer.Stop();
            autoRefreshTimer.Dispose();
            // Disposes each helper window, skipping any that were never created.
            foreach (Form f in new Form[] { debug, zerofrm, calfrm, specGravity, radioStatsConfig, rebootWarning })
            {
                if (f != null)
                    f.Dispose();
            }
        }

        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // The progress step is split into two halves, one after the controls are filled and
            // one after applying. For example, a step of 10 adds 5 and 5, while a step of 7 adds 3
            // and 3.
            int offset = step / 2;
            XMLSettings doc = new XMLSettings();
            doc.loadFromFile(path);
            // A file of another device type is rejected before any control changes.
            if ("PRESSURE_SCOUT" != doc.findElementGetAttribute("settings", "type"))
                return false;

            cbRadioNetwork.Text = doc.findElementGetChildText("network");
            cbRadioGroup.Text = doc.findElementGetChildText("group");
            modbusidbox.Text = doc.findElementGetChildText("modbusid");
            nodenamebox.Text = doc.findElementGetChildText("name");
            checkinbox.Text = doc.findElementGetChildText("checkin");
            samplebox.Text = doc.findElementGetChildText("sample");
            scalingType.Text = doc.findElementGetChildText("scaletype");
            txtScaleLow.Text = doc.findElementGetChildText("scalelow");
            txtScaleHigh.Text = doc.findElementGetChildText("scalehigh");
            txtScaleOffset.Text = doc.findElementGetChildText("scaleoffset");
            alarmHiVal.Text = doc.findElementGetChildText("alarmhigh");
            // Each alarm checkbox is ticked unless the file holds the word "Disabled", mirroring
            // exportSettings.
            chkbxAlarmHi.Checked = alarmHiVal.Text != "Disabled";
            alarmLoVal.Text = doc.findElementGetChildText("alarmlow");
            chkbxAlarmLo.Checked = alarmLoVal.Text != "Disabled";
            bar.Value += offset;

            // In offline mode the file only fills the controls; otherwise the values are written
            // to the device as well.
            if (offline || ApplyAllSettings())
            {
                bar.Value += offset;
                return true;
            }
            return false;
        }

        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // The progress step is split into thirds. For example, a step of 9 adds 3 at the
            // start, 3 after the read, and 3 after the save.
            int offset = step / 3;
            bar.Value += offset;
            // Re-reads the device first, so the file reflects its current state. A failed read
            // returns false before anything is written.
            if (bRemoteConfig)
            {
                if (!RC_getAllParameters())
                    return false;
            }
            else if (!offline && !RefreshInfo())
            {
                return false;
            }
            bar.Value += offset;

            XMLSettings doc = new XMLSettings();
            doc.addElement("settings", "type", "PRESSURE_SCOUT");
            doc.addElementwithChildText("network", cbRadioNetwork.Text);
            doc.addElementwithChildText("group", cbRadioGroup.Text);
            doc.addElementwithChildText("modbusid", modbusidbox.Text);
            doc.addElementwithChildText("name", nodenamebox.Text);
            doc.addElementwithChildText("checkin", checkinbox.Text);
            doc.addElementwithChildText("sample", samplebox.Text);
            doc.addElementwithChildText("scaletype", scalingType.Text);
            doc.addElementwithChildText("scalelow", txtScaleLow.Text);
            doc.addElementwithChildText("scalehigh", txtScaleHigh.Text);
            doc.addElementwithChildText("scaleoffset", txtScaleOffset.Text);
            // An unchecked alarm is written as "Disabled" instead of its value.
            doc.addElementwithChildText("alarmhigh", chkbxAlarmHi.Checked ? alarmHiVal.Text : "Disabled");
            doc.addElementwithChildText("alarmlow", chkbxAlarmLo.Checked ? alarmLoVal.Text : "Disabled");
            if (doc.saveToFile(path))
            {
                bar.Value += offset;
                return true;
            }
            return false;
        }

        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no port, no remote link and no offline mode, it switches to offline mode first,
            // so the dialog opens in offline mode.
            if (!serialPort.IsOpen && !bRemoteConfig && !b_offline_mode)
                offlineButton_Click(this, null);

            saveSettings = new frmSettingsSave("PRESSURE_SCOUT", b_offline_mode);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.SetAvailableSettings(new string[] { "Primary Settings" });
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !bRemoteConfig && !b_offline_mode)
                offlineButton_Click(this, null);

            // Only files of this device type are offered.
            loadSettings = new frmSettingsLoad(new string[] { "PRESSURE_SCOUT" }, b_offline_mode);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.SetAvailableSettings(new string[] { "Primary Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
        }

        #region remote configuration
        public void init_changelog()
        {
            // Clears the list of changes that confirmChanges lists for the user.
            changeLog = new System.Collections.ArrayList();
        }

        public bool confirmChanges()
        {
            // With no logged changes it returns true without asking.
            if (changeLog.Count == 0)
                return true;

            string message = "The following configuration changes have been made to Modbus ID " + theParent.configModbusDevice + ":\n\n";
            foreach (string change in changeLog)
                message += "- " + change + '\n';
            message += "\nWould you like to continue?";
            // The default button is No. Declining keeps the log and returns false, so FormClosing
            // keeps the window visible.
            if (DialogResult.Yes == MessageBox.Show(message, "Confirm Configuration Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
            {
                init_changelog();
                return true;
            }
            return false;
        }

        // sends one over-the-air request through the gateway and waits for ParseConfigResponse to end it
        private bool RC_send(sfConfig.NCConfigCommand cmd, byte[] payload, string doing)
        {
            statuslabel.Text = doing + "...";
            // A new sequence number makes ParseConfigResponse ignore replies to earlier requests.
            // The packet masks are reset for multi-packet replies, and curOtaCommand tells the
            // parser how to read the payload.
            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;
            ota_frame frame = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)cmd, payload);
            curOtaCommand = cmd;
            bool bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, busyWait);
            // The status becomes "Success" or a timeout message naming the step, in lower case.
            statuslabel.Text = bRes ? "Success" : "Timed out " + doing.ToLower();
            return bRes;
        }

        private bool RC_set(sfConfig.NCConfigTag tag, byte[] value, string change)
        {
            // The payload is the tag byte followed by the value bytes; for example, a two-byte
            // check-in value makes a three-byte payload.
            byte[] payload = new byte[value.Length + 1];
            payload[0] = (byte)tag;
            value.CopyTo(payload, 1);
            if (!RC_send(sfConfig.NCConfigCommand.SET_PARAM, payload, change))
                return false;
            // A change is added to the changeLog and the gateway log only after it was sent
            // successfully.
            changeLog.Add(change);
            theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + change, true);
            return true;
        }

        public bool RC_getAllParameters()
        {
            // An empty payload requests every parameter. Only the controls whose fields parseTag
            // fills are refreshed afterwards.
            if (!RC_send(sfConfig.NCConfigCommand.GET_ALL_PARAMS, new byte[0], "Getting all parameters"))
                return false;
            FILL_modbusid();
            FILL_nodename();
            FILL_checkinInterval();
            FILL_scalingSettings();
            FILL_alarmHiVal();
            FILL_alarmLoVal();
            return true;
        }

        public bool RC_setRadioStats(byte[] bytes)
        {
            if (!RC_send(sfConfig.NCConfigCommand.SET_PARAM, bytes, "Setting radio stats"))
                return false;
            // The caller builds the bytes; the log reads byte 1 as the enable flag and byte 2 as
            // the hour count. Unlike RC_set, this writes nothing to the gateway log.
            changeLog.Add("Set Radio Stats to " + (bytes[1] == 1 ? "enabled" : "disabled") + ", every " + bytes[2] + " hours");
            return true;
        }

        public bool RC_sensorZero(sfConfig.NCZeroModeAction action)
        {
            if (!RC_send(sfConfig.NCConfigCommand.ZERO, new byte[] { (byte)action }, "Zeroing sensor"))
                return false;
            // GET_ACTV_ZERO_ADC only reads the value, so it is not logged. Its reply is handled in
            // ParseConfigResponse.
            if (action != sfConfig.NCZeroModeAction.GET_ACTV_ZERO_ADC)
                changeLog.Add(action == sfConfig.NCZeroModeAction.SET_ZERO_ACTV_ADC ? "Zeroed sensor" : "Reset sensor zero");
            return true;
        }

        public bool RC_setSpecificGravity(float gravity)
        {
            // The float goes out as four bytes in BitConverter's machine order, and is logged with
            // three decimals.
            return RC_set(sfConfig.NCConfigTag.CHEM_INJ_SPEC_GRAV, BitConverter.GetBytes(gravity), "Set Specific Gravity to " + gravity.ToString("0.000"));
        }

        private bool RC_forceCheckin()
        {
            return RC_send(sfConfig.NCConfigCommand.CHECKIN, new byte[0], "Forcing device to checkin");
        }

        private bool RC_applyAllSettings(uint checkin, bool scaled, float low, float high, float alarmHigh, float alarmLow)
        {
            byte id;
            // The Modbus ID must fit in a byte (0 to 255), or nothing is sent.
            if (!byte.TryParse(modbusidbox.Text, out id))
            {
                statuslabel.Text = "Failed: invalid Modbus ID";
                return false;
            }
            // The node name goes in a fixed 10-byte field, zero-padded, with the text cut to 10
            // characters.
            byte[] name = new byte[10];
            Encoding.Default.GetBytes(nodenamebox.Text, 0, Math.Min(10, nodenamebox.Text.Length), name, 0);
            // A scale type index of -1, meaning nothing selected, is sent as 0.
            byte scaleType = (byte)Math.Max(0, scalingType.SelectedIndex);
            // Casting the check-in to ushort keeps only its low 16 bits. Scale low and high are
            // sent only when scaled, as shorts truncated toward zero, so 2.7 becomes 2. The chain
            // stops at the first failure, leaving earlier writes applied and logged, and ends with
            // a full read-back.
            return RC_set(sfConfig.NCConfigTag.CHECKIN_SENT, BitConverter.GetBytes((ushort)checkin), "Set Checkin Interval to " + checkinbox.Text)
                && RC_set(sfConfig.NCConfigTag.MODBUS_ID, new byte[] { id }, "Set Modbus ID to " + id)
                && RC_set(sfConfig.NCConfigTag.NAME, name, "Set Node Name to " + nodenamebox.Text)
                && RC_set(sfConfig.NCConfigTag.SCALE_TYPE_A, new byte[] { scaleType }, "Set Scaling to " + scalingType.Text)
                && (!scaled || (RC_set(sfConfig.NCConfigTag.SCALE_LOW_A, BitConverter.GetBytes((short)low), "Set Scale Low to " + low)
                    && RC_set(sfConfig.NCConfigTag.SCALE_HIGH_A, BitConverter.GetBytes((short)high), "Set Scale High to " + high)))
                && RC_set(sfConfig.NCConfigTag.SENSOR_ALARM_HIGH, BitConverter.GetBytes(alarmHigh), "Set High Alarm to " + alarmHigh)
                && RC_set(sfConfig.NCConfigTag.SENSOR_ALARM_LOW, BitConverter.GetBytes(alarmLow), "Set Low Alarm to " + alarmLow)
                && RC_getAllParameters();
        }

        // the gateway hands on each "OTA RSP <frame>" line while an over-the-air request waits
        public void ParseConfigResponse(string response)
        {
            // Lines without the prefix, with fewer than three space-separated parts, with another
            // sequence number, or with a status other than SUCCESS in the command byte are all
            // ignored.
            if (!response.StartsWith("OTA RSP "))
                return;
            string[] parts = response.Split(' ');
            if (parts.Length < 3)
                return;
            ota_frame frame = new ota_frame(parts[2]);
            if (frame.seqnum != seqnum || frame.command != (byte)sfConfig.NCConfigStatus.SUCCESS)
                return;

            if (curOtaCommand == sfConfig.NCConfigCommand.GET_ALL_PARAMS)
            {
                // The packet byte holds the total count in its low bits and the 1-based index in
                // the upper nibble. For example, total 3 and index 2 set bit value 2 toward a
                // target of 7, and the request ends only when all three bits are set. Order does
                // not matter, and a repeated packet sets the same bit again.
                packet_total = frame.packet_index & total_mask;
                packet_index = (frame.packet_index & index_mask) >> 4;
                packet_mask |= 1 << (packet_index - 1);
                packet_mask_target = (1 << packet_total) - 1;
                int idx = 0, tagsize;
                // Tags are read while at least two bytes remain. The loop stops at a tag of
                // unknown length or a truncated value, and drops the rest of that packet.
                while (idx + 1 < frame.payload.Length && 0 != (tagsize = parseTag(frame, idx)))
                    idx += tagsize;
                if (packet_mask != packet_mask_target)
                    return;
            }
            else if (curOtaCommand == sfConfig.NCConfigCommand.ZERO && frame.payload.Length >= 5)
            {
                // A zero reply of at least 5 bytes carries a float at offset 1.
                zerofrm.updateZeroOffset((decimal)BitConverter.ToSingle(frame.payload, 1));
            }
            // Clearing both commands ends the wait in RC_send. Any reply other than GET_ALL_PARAMS
            // does so on its first successful response.
            theParent.curCommand = frmGW.GWCommand.NONE;
            curOtaCommand = sfConfig.NCConfigCommand.NONE;
        }

        // reads one tag and its value; returns the bytes used, 0 for a tag of unknown length
        private int parseTag(ota_frame frame, int index)
        {
            sfConfig.NCConfigTag tag = (sfConfig.NCConfigTag)frame.payload[index];
            int length = sfConfig.getLengthfromTag(tag);
            // It also returns 0 when the value would run past the end of the payload.
            if (length == 0 || index + 1 + length > frame.payload.Length)
                return 0;
            int v = index + 1;
            switch (tag)
            {
                case sfConfig.NCConfigTag.CHECKIN_SENT:
                    currentCheckinIntSeconds = BitConverter.ToUInt16(frame.payload, v);
                    isCheckinIntervalStandard = standardCheckinIntervalStrings.Contains(currentCheckinIntSeconds.ToString());
                    break;
                case sfConfig.NCConfigTag.MODBUS_ID:
                    currentModbusId = frame.payload[v];
                    break;
                case sfConfig.NCConfigTag.NAME:
                    // Trailing NULs are trimmed, so the zero-padded 10-byte name compares equal to
                    // the typed text.
                    currentNodeName = Encoding.Default.GetString(frame.payload, v, length).TrimEnd('\0');
                    break;
                case sfConfig.NCConfigTag.SCALE_TYPE_A:
                    currentScaleTypeIndex = frame.payload[v];
                    break;
                case sfConfig.NCConfigTag.SCALE_LOW_A:
                    currentScaleLow = BitConverter.ToInt16(frame.payload, v);
                    break;
                case sfConfig.NCConfigTag.SCALE_HIGH_A:
                    currentScaleHigh = BitConverter.ToInt16(frame.payload, v);
                    break;
                case sfConfig.NCConfigTag.SENSOR_ALARM_HIGH:
                    currentAlarmHiVal = BitConverter.ToSingle(frame.payload, v);
                    // An alarm value of 0 means that alarm is off.
                    currentAlarmHighOn = currentAlarmHiVal == 0 ? 0u : 1u;
                    break;
                case sfConfig.NCConfigTag.SENSOR_ALARM_LOW:
                    currentAlarmLowVal = BitConverter.ToSingle(frame.payload, v);
                    currentAlarmLowOn = currentAlarmLowVal == 0 ? 0u : 1u;
                    break;
                case sfConfig.NCConfigTag.RADIO_STATS:
                    // The radio stats go straight into the dialog's controls instead of a current*
                    // field.
                    radioStatsConfig.chkRadioStatsEnable.Checked = frame.payload[v] == 1;
                    radioStatsConfig.tbRadioStatsInterval.Text = frame.payload[v + 1].ToString();
                    break;
            }
            // For example, a two-byte tag at index 4 uses bytes 4 to 6 and returns 3, so the next
            // tag starts at 7. Tags of known length that are not listed are skipped the same way.
            return 1 + length;
        }
        #endregion
    }
}
