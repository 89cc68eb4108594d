/*
 * Configures a flow totalizer over a serial port from this form's controls. Each setter validates
 * a control, locks the buttons, posts a status message and sends one text command through
 * SendCommand; on failure it resets curCommand to NONE before unlocking. Every write to
 * statuslabel.Text is read back by statuslabel_TextChanged, which turns the wording into the
 * Passed, Failed or Active indicator, so status strings also act as a result signal.
 * importSettings replays an XML file through the same setters in a fixed chain inside program mode
 * and stops at the first failure, while exportSettings writes the controls under the same element
 * names. Offline mode only fills controls, and flags such as bLCDAlwaysOnSupported let steps the
 * device lacks count as passed.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmTotalizerV2 : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {
        /// <summary>
        /// Runs on every status message change while the port is open and maps the wording to the
        /// indicator. The tests run in order, so a message containing Success is Passed even if it
        /// also holds a failure word. Example: "Timed out setting K factor" gives red Failed,
        /// "Invalid K Factor..." blanks the indicator, and a "Logging to" message keeps whatever
        /// the indicator showed before. Matching is case-sensitive, so each word is tested in both
        /// capitalisations.
        /// </summary>
        private void statuslabel_TextChanged(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                if (statuslabel.Text.Contains("Success"))
                {
                    status.ForeColor = Color.ForestGreen;
                    status.Text = "Passed";
                }
                else if (statuslabel.Text.Contains("timed out") ||
                  statuslabel.Text.Contains("Timed out") ||
                  statuslabel.Text.Contains("Cancelled") ||
                  statuslabel.Text.Contains("cancelled") ||
                  statuslabel.Text.Contains("Aborted") ||
                  statuslabel.Text.Contains("aborted") ||
                  statuslabel.Text.Contains("Failed") ||
                  statuslabel.Text.Contains("failed"))
                {
                    status.ForeColor = Color.Red;
                    status.Text = "Failed";
                }
                //The following statuses do not indicate success / failure.
                else if (statuslabel.Text.Contains("Invalid") ||
                  statuslabel.Text.Contains("invalid") ||
                  statuslabel.Text.Contains("Not supported") ||
                  statuslabel.Text.Contains("not supported") ||
                  statuslabel.Text.Contains("Modbus ID forced to"))
                {
                    status.Text = "";
                }
                else if (statuslabel.Text.Contains("Logging to") ||
                  statuslabel.Text.Contains("Logging Disabled"))
                {
                    ; // these statuses don't imply anything new w.r.t. the connection state
                }
                else
                {
                    // Any other message, such as a "Setting ..." progress text posted just before
                    // a command is sent, marks the link as active in blue.
                    status.ForeColor = Color.Blue;
                    status.Text = "Active";
                }
            }
        }

        /// <summary>
        /// When the form first appears with the port already open, runs the connect/update handler
        /// once, passing a null EventArgs.
        /// </summary>
        private void frmA2_Shown(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                btnConnectUpdate_Click(this, null);
            }
        }

        /// <summary>
        /// Forwards the update-available link to the firmware-upgrade menu handler, so both start
        /// the same upgrade path.
        /// </summary>
        private void updateAvailable_Click(object sender, EventArgs e)
        {
            upgradeMainboardFirmwareToolStripMenuItem_Click(this, e);
        }

        /// <summary>
        /// Estimates battery life by table lookup from the check-in period text and the LCD
        /// setting. The first word must parse as an unsigned number and counts as seconds unless
        /// the second word contains "minute". Example: "2 minutes" gives 2*60 = 120, which shows
        /// 3.4 years with the LCD always on and 4.9 years otherwise. "30 seconds" gives 30, which
        /// is in neither table, so it shows Unknown. An empty box, a visible radioWarning or an
        /// unparsable first word also end in Unknown through found_match.
        /// </summary>
        private void updateBatteryLife(object sender, EventArgs e)
        {
            bool found_match = false;
            if (checkinbox.Text != "" && !radioWarning.Visible)
            {
                // The split is on single spaces, so a leading space makes the first element empty
                // and the parse then fails.
                string[] checkin_numbers = checkinbox.Text.Split(' ');
                uint period;
                if (checkin_numbers.Length >= (1) && uint.TryParse(checkin_numbers[0], out period))
                {
                    if (checkin_numbers.Length > 1 && checkin_numbers[1].Contains("minute"))
                    {
                        // Minutes are turned into seconds so both tables can be keyed in seconds
                        // only.
                        period = period * 60;
                    }
                    // An always-on LCD selects the table with shorter estimates; for example, 60 s
                    // is 3.1 years here against 4.1 years in the other table.
                    if (LCDAlwaysOnToolStripMenuItem.Checked)
                    {
                        switch (period)
                        {
                            case 5:
                                lblbattlife.Text = "0.8 years";
                                break;
                            case 15:
                                lblbattlife.Text = "1.7 years";
                                break;
                            case 60:
                                lblbattlife.Text = "3.1 years";
                                break;
                            case 120:
                                lblbattlife.Text = "3.4 years";
                                break;
                            case 300:
                                lblbattlife.Text = "3.7 years";
                                break;
                            case 600:
                                lblbattlife.Text = "4.0 years";
                                break;
                            case 1800:
                                lblbattlife.Text = "4.1 years";
                                break;
                            case 3600:
                                lblbattlife.Text = "4.3 years";
                                break;
                            default:
                                lblbattlife.Text = "Unknown";
                                break;
                        }
                    }
                    else
                    {
                        switch (period)
                        {
                            case 5:
                                lblbattlife.Text = "0.9 years";
                                break;
                            case 15:
                                lblbattlife.Text = "2.1 years";
                                break;
                            case 60:
                                lblbattlife.Text = "4.1 years";
                                break;
                            case 120:
                                lblbattlife.Text = "4.9 years";
                                break;
                            case 300:
                                lblbattlife.Text = "5.5 years";
                                break;
                            case 600:
                                lblbattlife.Text = "6.2 years";
                                break;
                            case 1800:
                                lblbattlife.Text = "6.5 years";
                                break;
                            case 3600:
                                lblbattlife.Text = "6.8 years";
                                break;
                            default:
                                lblbattlife.Text = "Unknown";
                                break;
                        }
                    }
                    // Set for any parsed period, including one that hit a default case, because
                    // the switch has already written Unknown.
                    found_match = true;
                }
            }
            if (!found_match)
            {
                lblbattlife.Text = "Unknown";
            }
        }

        /// <summary>
        /// Swallows the Space key and inserts an underscore at the caret instead, but only while
        /// the name is under 10 characters, so typing spaces cannot push it past 10. Example: text
        /// "ab|c" with the caret at 2 becomes "ab_c", and the caret is put back at 3 because
        /// replacing Text moves it. Selected text is not replaced; the underscore goes in at the
        /// selection start.
        /// </summary>
        private void nodenamebox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (nodenamebox.Text.Length < 10)
                {
                    int caretPos = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = caretPos + 1;
                }
            }
        }

        /// <summary>
        /// Handles spaces that arrive without a Space key press, such as pasted text, by replacing
        /// every space with an underscore. The 10-character limit from KeyDown is not applied here.
        /// </summary>
        private void nodenamebox_TextChanged(object sender, EventArgs e)
        {
            nodenamebox.Text = nodenamebox.Text.Replace(' ', '_');
        }

        #region Import / Export Settings
        /// <summary>
        /// Loads an XML settings file into the controls and, unless offline, writes each value to
        /// the device in a fixed order. It returns true only if every step passes, and the file's
        /// settings type must be FLOW_TOTALIZER_V2. Each nested if is one stage: fill a control,
        /// then call its setter. The first failing setter drops to the shared exit, which leaves
        /// program mode when online and returns false. Offline, every setter call is skipped by the
        /// short-circuit, so the result is true whenever the type matches and parsing does not
        /// throw.
        /// </summary>
        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // The bar advances 16 times on full success, so the tick is step/16. With step 160
            // each tick is 10 and the bar gains 160; with step 100 the tick is 6 and it gains only
            // 96 because of integer division. On failure the bar stays where the last passed stage
            // left it.
            int progressTickSize = step / 16;
            XMLSettings xml = new XMLSettings();
            bar.Value += progressTickSize;
            xml.loadFromFile(path);
            if (xml.findElementGetAttribute("settings", "type") == "FLOW_TOTALIZER_V2")
            {
                // Online, program mode is entered before the first write. If that fails, nothing
                // is written and the shared exit still calls changeProgramMode(false).
                if (offline || changeProgramMode(true))
                {
                    // Falls back to the slaveid element when modbusid comes back null or empty, so
                    // files that use either name still load.
                    string modbusId = xml.findElementGetChildText("modbusid");
                    if (string.IsNullOrEmpty(modbusId))
                    {
                        modbusId = xml.findElementGetChildText("slaveid");
                    }
                    modbusidbox.Text = modbusId;
                    if (offline || setModbusID())
                    {
                        bar.Value += progressTickSize;
                        nodenamebox.Text = xml.findElementGetChildText("name");
                        if (offline || setNodeName())
                        {
                            bar.Value += progressTickSize;
                            string network = xml.findElementGetChildText("network");
                            string group = xml.findElementGetChildText("group");
                            // Network and group are applied only when both are present. Otherwise
                            // this stage is skipped and counted as passed, and both controls keep
                            // their current values.
                            if (!string.IsNullOrEmpty(network) && !string.IsNullOrEmpty(group))
                            {
                                radionetworkbox.Text = network;
                                radiogroupbox.Text = group;
                                // This stage is not nested like the others, so a failed radio
                                // write leaves program mode and returns false right here.
                                if (!offline && !setRadioNetworkandGroup())
                                {
                                    if (!offline)
                                    {
                                        changeProgramMode(false);
                                    }
                                    return false;
                                }
                            }
                            bar.Value += progressTickSize;
                            checkinbox.Text = xml.findElementGetChildText("checkin");
                            if (offline || setCheckin())
                            {
                                bar.Value += progressTickSize;
                                // Combo boxes are restored from stored indexes, not device unit
                                // codes, which matches what exportSettings writes.
                                cbVolumeUnits.SelectedIndex = Convert.ToInt16(xml.findElementGetChildText("volumeUnits"));
                                if (offline || setVolumeUnits())
                                {
                                    bar.Value += progressTickSize;
                                    cbTimebaseUnits.SelectedIndex = Convert.ToInt16(xml.findElementGetChildText("timebaseUnits"));
                                    if (offline || setTimebaseUnits())
                                    {
                                        bar.Value += progressTickSize;
                                        cbKfactorUnits.SelectedIndex = Convert.ToInt16(xml.findElementGetChildText("kfactorUnits"));
                                        if (offline || setKfactorUnits())
                                        {
                                            bar.Value += progressTickSize;
                                            kfactor.Text = xml.findElementGetChildText("kfactor");
                                            if (offline || setKFactor())
                                            {
                                                bar.Value += progressTickSize;
                                                byte hr;
                                                byte min;
                                                // Contract hour and minute must both parse as bytes
                                                // to change the picker. If either is missing, the
                                                // picker keeps its old time, and setContractHour
                                                // still sends that time. Only the time part of this
                                                // DateTime is used.
                                                if (byte.TryParse(xml.findElementGetChildText("ContractHour"), out hr) &&
                                                    byte.TryParse(xml.findElementGetChildText("ContractMinute"), out min))
                                                {
                                                    contractHour.Value = new DateTime(2014, 1, 1, hr, min, 0);
                                                }
                                                if (offline || setContractHour())
                                                {
                                                    bar.Value += progressTickSize;
                                                    byte day;
                                                    // Only the day part of this DateTime is read later,
                                                    // by setDayofMonth and exportSettings.
                                                    if (byte.TryParse(xml.findElementGetChildText("ContractDayOfMonth"), out day))
                                                    {
                                                        contractDayofMonth.Value = new DateTime(2014, 1, day);
                                                    }
                                                    // When the device lacks monthly totals, the day is
                                                    // loaded into the control but not sent, and the
                                                    // stage passes.
                                                    if (offline || !bMonthlyTotalsSupported || setDayofMonth())
                                                    {
                                                        bar.Value += progressTickSize;
                                                        // Offline, the LCD setting is always taken from the
                                                        // file; online, only when the device supports it.
                                                        // The setter gets showStatus false so the import
                                                        // does not post a status message per step.
                                                        if (offline || bLCDAlwaysOnSupported)
                                                        {
                                                            LCDAlwaysOnToolStripMenuItem.Checked = Convert.ToBoolean(xml.findElementGetChildText("LcdAlwaysOn"));
                                                        }
                                                        if (offline || !bLCDAlwaysOnSupported || setLcdAlwaysOn(LCDAlwaysOnToolStripMenuItem.Checked, false))
                                                        {
                                                            bar.Value += progressTickSize;
                                                            // Modbus register logging follows the same pattern
                                                            // as the LCD stage.
                                                            if (offline || bLogRegistersSupported)
                                                            {
                                                                LogViaModbusToolStripMenuItem.Checked = Convert.ToBoolean(xml.findElementGetChildText("LogMbRegisters"));
                                                            }
                                                            if (offline || !bLogRegistersSupported || setLogViaMB(LogViaModbusToolStripMenuItem.Checked, false))
                                                            {
                                                                bar.Value += progressTickSize;
                                                                // The zero-button options are always loaded into the
                                                                // zeroBtnOptions dialog's controls. The resettable
                                                                // mode and period are loaded only when
                                                                // bResettableModesSupported is set, even offline. An
                                                                // unparsable mode or an empty period leaves those
                                                                // controls unchanged.
                                                                zeroBtnOptions.rbDaily.Checked = Convert.ToBoolean(xml.findElementGetChildText("ZeroModeDaily"));
                                                                zeroBtnOptions.cbZeroTotal.Checked = Convert.ToBoolean(xml.findElementGetChildText("ZeroTotalEnable"));
                                                                zeroBtnOptions.cbZeroBatch.Checked = Convert.ToBoolean(xml.findElementGetChildText("ZeroBatchEnable"));
                                                                if (bResettableModesSupported)
                                                                {
                                                                    int mode;
                                                                    if (int.TryParse(xml.findElementGetChildText("resettableMode"), out mode))
                                                                    {
                                                                        zeroBtnOptions.resettableMode.SelectedIndex = mode;
                                                                    }
                                                                    if (!string.IsNullOrEmpty(xml.findElementGetChildText("resettablePeriod")))
                                                                    {
                                                                        zeroBtnOptions.resettablePeriod.Text = xml.findElementGetChildText("resettablePeriod");
                                                                    }
                                                                }
                                                                // batchModeSet on the dialog sends the zero-button
                                                                // options, and is skipped when the device lacks
                                                                // them.
                                                                if (offline || !bButtonZeroOptionsSupported || zeroBtnOptions.batchModeSet())
                                                                {
                                                                    bar.Value += progressTickSize;
                                                                    // The display configuration is stored as one number.
                                                                    // fillDisplayConfig unpacks it into the dialog
                                                                    // before setDisplayConfig(false) sends it.
                                                                    displayConfig.fillDisplayConfig(Convert.ToUInt16(xml.findElementGetChildText("displayConfig")));
                                                                    if (offline || !bDisplayConfigSupported || displayConfig.setDisplayConfig(false))
                                                                    {
                                                                        bar.Value += progressTickSize;
                                                                        tbLowFlowCutoff.Text = xml.findElementGetChildText("lowFlowCutoff");
                                                                        if (offline || !bLowFlowCutoffSupported || setLowFlowCutoff())
                                                                        {
                                                                            bar.Value += progressTickSize;
                                                                            // On the success path, program mode is left before
                                                                            // returning true, matching the failure exit below.
                                                                            if (!offline)
                                                                            {
                                                                                changeProgramMode(false);
                                                                            }
                                                                            return true;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Shared exit for a wrong file type and for any stage that failed.
            if (!offline)
            {
                changeProgramMode(false);
            }
            return false;
        }

        /// <summary>
        /// Writes the current controls to an XML file under the element names importSettings reads.
        /// It returns saveToFile's result, or false when the online ConnectUpdate fails, in which
        /// case nothing is written. Booleans are written with bool.ToString, giving True or False,
        /// which Convert.ToBoolean reads back on import.
        /// </summary>
        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Three ticks are added: before the refresh, after it, and after the XML is built. For
            // example, step 30 gives 10 per tick.
            int progressTickSize = step / 3;
            bar.Value += progressTickSize;
            if (offline || this.ConnectUpdate())
            {
                bar.Value += progressTickSize;
                XMLSettings xml = new XMLSettings();
                xml.addElement("settings", "type", "FLOW_TOTALIZER_V2");
                xml.addElementwithChildText("modbusid", modbusidbox.Text);
                xml.addElementwithChildText("name", nodenamebox.Text);
                xml.addElementwithChildText("network", radionetworkbox.Text);
                xml.addElementwithChildText("group", radiogroupbox.Text);
                xml.addElementwithChildText("checkin", checkinbox.Text);
                xml.addElementwithChildText("volumeUnits", cbVolumeUnits.SelectedIndex.ToString());
                xml.addElementwithChildText("timebaseUnits", cbTimebaseUnits.SelectedIndex.ToString());
                xml.addElementwithChildText("kfactorUnits", cbKfactorUnits.SelectedIndex.ToString());
                xml.addElementwithChildText("kfactor", kfactor.Text);
                xml.addElementwithChildText("lowFlowCutoff", tbLowFlowCutoff.Text);
                // The contract time is stored as separate hour and minute values, matching the two
                // byte parses on import.
                xml.addElementwithChildText("ContractHour", contractHour.Value.Hour.ToString());
                xml.addElementwithChildText("ContractMinute", contractHour.Value.Minute.ToString());
                xml.addElementwithChildText("ContractDayOfMonth", contractDayofMonth.Value.Day.ToString());
                xml.addElementwithChildText("LcdAlwaysOn", LCDAlwaysOnToolStripMenuItem.Checked.ToString());
                xml.addElementwithChildText("LogMbRegisters", LogViaModbusToolStripMenuItem.Checked.ToString());
                xml.addElementwithChildText("ZeroModeDaily", zeroBtnOptions.rbDaily.Checked.ToString());
                xml.addElementwithChildText("ZeroTotalEnable", zeroBtnOptions.cbZeroTotal.Checked.ToString());
                xml.addElementwithChildText("ZeroBatchEnable", zeroBtnOptions.cbZeroBatch.Checked.ToString());
                xml.addElementwithChildText("resettableMode", zeroBtnOptions.resettableMode.SelectedIndex.ToString());
                xml.addElementwithChildText("resettablePeriod", zeroBtnOptions.resettablePeriod.Text);
                // fetchDisplayConfig packs the display configuration into one number, the reverse
                // of fillDisplayConfig on import.
                xml.addElementwithChildText("displayConfig", displayConfig.fetchDisplayConfig().ToString());
                bar.Value += progressTickSize;
                return xml.saveToFile(path);
            }
            return false;
        }

        /// <summary>
        /// With no open port and offline mode not yet on, first switches to offline mode. The
        /// dialog's second argument is true whenever the port is closed. The form registers itself
        /// through EnablePrimarySettings, since it implements ImportExport_PrimarySettings, and
        /// every available setting is enabled and checked. Focus returns to this form after the
        /// modal dialog closes.
        /// </summary>
        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !b_offline_mode)
            {
                offlineButton_Click(this, null);
            }
            saveSettings = new frmSettingsSave("FLOW_TOTALIZER_V2", !serialPort.IsOpen);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.SetAvailableSettings(new[] { "Primary Setting" });
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            Focus();
        }

        /// <summary>
        /// Same offline setup as the save handler, but it does not enable or check every setting up
        /// front.
        /// </summary>
        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !b_offline_mode)
            {
                offlineButton_Click(this, null);
            }
            loadSettings = new frmSettingsLoad("FLOW_TOTALIZER_V2", !serialPort.IsOpen);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.SetAvailableSettings(new[] { "Primary Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            Focus();
        }
        #endregion

        /// <summary>
        /// Switches the shared cryptoKey box between the encryption key (cryptoOn checked) and the
        /// corporate ID, and relabels the description and group title to match. cryptoAP is hidden
        /// while encryption is off and unchecked on every toggle. It is then checked again when the
        /// stored passphrase is the placeholder "&lt;not shown&gt;", so a hidden key reopens with
        /// cryptoAP set.
        /// </summary>
        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Applies either the encryption key or the corporate ID, depending on cryptoOn and
        /// encryption_supported. The button stays disabled until the method ends, so it cannot be
        /// pressed again mid-command. The corporate ID branch also runs when cryptoOn is checked
        /// but encryption_supported is false.
        /// </summary>
        private void cryptoSet_Click(object sender, EventArgs e)
        {
            cryptoSet.Enabled = false;
            if (cryptoOn.Checked && encryption_supported)
            {
                // A key must contain no angle brackets or spaces and must be 6 to 16 characters
                // long. For example, "abc12" fails on length and "my key01" fails on the space.
                // With cryptoAP checked, a rejected key is cleared from the box.
                if (cryptoKey.Text.Contains("<") ||
                    cryptoKey.Text.Contains(">") ||
                    cryptoKey.Text.Contains(" "))
                {
                    MessageBox.Show("Encryption keys may not contain angle brackets or spaces.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (cryptoAP.Checked)
                    {
                        cryptoKey.Text = "";
                    }
                }
                else if (cryptoKey.TextLength < 6 || cryptoKey.TextLength > 16)
                {
                    MessageBox.Show("Encryption keys must be between 6 and 16 characters.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (cryptoAP.Checked)
                    {
                        cryptoKey.Text = "";
                    }
                }
                else if ((cryptoAP.Checked
                          && MessageBox.Show("Are you sure you want to set your encryption key write-only? It will be unrecoverable!",
                                             "Confirmation",
                                             MessageBoxButtons.YesNo,
                                             MessageBoxIcon.Warning) == DialogResult.Yes)
                         || !cryptoAP.Checked)
                {
                    statuslabel.Text = "Setting encryption key...";
                    // An unchanged key with cryptoAP off counts as success without sending
                    // anything. Otherwise the command is "radio key" followed directly by w or r
                    // and then the key. For example, key abcdef12 with cryptoAP off sends "radio
                    // key rabcdef12".
                    if ((cryptoKey.Text == passphrase && !cryptoAP.Checked)
                        || SendCommand(SerialCommand.RADIO_KEY, "radio key " + (cryptoAP.Checked ? "w" : "r") + cryptoKey.Text, 8))
                    {
                        // statuslabel_TextChanged reads each of these messages, so "Success" turns
                        // the indicator green and "Timed out..." turns it red.
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out setting encryption key";
                    }
                }
            }
            else
            {
                ushort corpID;
                // ushort.TryParse already rejects text, negatives and values above 65535. The
                // extra check narrows the range to 0 to 4095, so both "4096" and "-1" show the
                // error.
                if (!ushort.TryParse(cryptoKey.Text, out corpID) || corpID > 4095)
                {
                    MessageBox.Show("This Corporate ID is invalid. Make sure it's a number between 0 and 4095.", "Invalid Corporate ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Switching to a corporate ID first erases any encryption key. An empty
                    // passphrase is taken to mean there is no key, and the erase is skipped. The
                    // erase result only sets the status and does not stop the corporate ID step.
                    if (encryption_supported)
                    {
                        //clear encryption key command
                        statuslabel.Text = "Erasing encryption key...";
                        if (passphrase == "" || SendCommand(SerialCommand.RADIO_KEY, "radio key e", 8))
                        {
                            statuslabel.Text = "Success";
                        }
                        else
                        {
                            statuslabel.Text = "Timed out setting encryption key";
                        }
                    }

                    // Writes back the parsed value, so "0042" shows as 42.
                    cryptoKey.Text = corpID.ToString();

                    statuslabel.Text = "Setting corporate ID...";
                    // An unchanged corporate ID is reported as success without sending anything.
                    if (corpID == corporateID
                        || SendCommand(SerialCommand.RADIO_CORPID, "radio corpid " + corpID.ToString(), 16))
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out setting corporate ID";
                    }
                }
            }
            cryptoSet.Enabled = true;
        }

        /// <summary>
        /// Masks the key while cryptoAP is checked, except when the box holds the "&lt;not
        /// shown&gt;" placeholder, which stays readable. With cryptoAP off, the key is shown in
        /// plain text.
        /// </summary>
        private void crypto_hidePWField(object sender, EventArgs e)
        {
            //make sure we obfuscate the key in case someone has AP set and
            //it's reported as a blank string
            cryptoKey.UseSystemPasswordChar = (cryptoAP.Checked && cryptoKey.Text != "<not shown>");
        }

        /// <summary>
        /// Points the upload dialog at the bootloader file and shows it modally. ConnectUpdate runs
        /// once the dialog closes, whatever the dialog's result.
        /// </summary>
        private void blUpdateAvailable_Click(object sender, EventArgs e)
        {
            nfm.SetUploadFile("sentinel_bootloader", 3, true);
            nfm.ShowDialog();
            ConnectUpdate();
        }

        /// <summary>
        /// Opens the encryption help window modally, creating a new instance on each click.
        /// </summary>
        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            new frmCryptoHelp().ShowDialog();
        }

        /// <summary>
        /// Sends a clock read while the port is open; this method shows only the outcome, not the
        /// clock value. On failure, curCommand tells an abort (ABORT) from a timeout before it is
        /// reset to NONE. Buttons are unlocked on both paths.
        /// </summary>
        private void readClock_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                statuslabel.Text = "Reading controller clock...";
                if (SendCommand(SerialCommand.CLOCK, "clock", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    if (curCommand == SerialCommand.ABORT)
                    {
                        statuslabel.Text = "Process was aborted";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out reading controller clock";
                    }
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return;
                }
                unlockButtons();
            }
        }

        /// <summary>
        /// Busy-waits on the UI thread, for up to about one second, until the wall-clock second
        /// changes. The time sent therefore starts near the beginning of a second instead of
        /// partway through one. clockselect is then set to the new current time, and setClock_Click
        /// does the sending.
        /// </summary>
        private void syncClockwithPC_Click(object sender, EventArgs e)
        {
            DateTime sync = DateTime.Now;
            DateTime current_time;

            // wait for the second to change
            do
            {
                current_time = DateTime.Now;
            } while (sync.Second == current_time.Second);

            clockselect.Value = DateTime.Now;
            setClock_Click(this, new EventArgs());
        }

        /// <summary>
        /// Sends the chosen date and time as "clock set &lt;weekday&gt; &lt;month&gt; &lt;day&gt;
        /// &lt;yy&gt; &lt;hour&gt; &lt;minute&gt; &lt;second&gt;". Weekday is DayOfWeek as a
        /// number, with Sunday as 0. No field is zero-padded except the two-digit year, so a
        /// Tuesday at 14:07:09 sends 2 for the weekday and 14 7 9 for the time. The value first
        /// goes through ToString and TryParse, and a failed round trip shows Invalid Time Format
        /// without sending.
        /// </summary>
        private void setClock_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                statuslabel.Text = "Setting controller clock...";
                DateTime date;
                if (DateTime.TryParse(clockselect.Value.ToString(), out date))
                {
                    int day = (int)date.DayOfWeek;
                    if (SendCommand(SerialCommand.CLOCK, "clock set " + day.ToString() + " " + date.Month.ToString() + " " + date.Day.ToString() + " " + date.ToString("yy") + " " + date.Hour.ToString() + " " + date.Minute.ToString() + " " + date.Second.ToString(), 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        // Same abort-versus-timeout split as readClock_Click, including the early
                        // unlock and return.
                        if (curCommand == SerialCommand.ABORT)
                        {
                            statuslabel.Text = "Process was aborted";
                        }
                        else
                        {
                            statuslabel.Text = "Timed out setting controller clock";
                        }
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return;
                    }
                }
                else
                {
                    statuslabel.Text = "Invalid Time Format";
                }
                unlockButtons();
            }
        }

        /// <summary>
        /// Sends the volume unit and, only on success, refreshes through ConnectUpdate.
        /// </summary>
        private void setVolumeUnits_Click(object sender, EventArgs e)
        {
            if (setVolumeUnits())
            {
                ConnectUpdate();
            }
        }

        /// <summary>
        /// Returns false without sending when the port is closed. getVolumeUnits turns the combo
        /// index into the device unit code before sending; for example, index 2 sends "FTV2 units
        /// volume 7".
        /// </summary>
        private bool setVolumeUnits()
        {
            bool success = false;
            if (serialPort.IsOpen)
            {
                lockButtons();
                statuslabel.Text = "Setting volume units...";
                success = SendCommand(SerialCommand.FTV2_UNITS, "FTV2 units volume " + getVolumeUnits().ToString(), 5);
                if (success)
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting volume units";
                    curCommand = SerialCommand.NONE;
                }
                unlockButtons();
            }
            return success;
        }

        /// <summary>
        /// Maps a device unit code to the combo index, the reverse of getVolumeUnits. Code 7
        /// selects index 2 and code 4 selects index 4. Any other code, such as 1 or 5, clears the
        /// selection to -1. The method always returns true.
        /// </summary>
        private bool fillVolumeUnits(int units)
        {
            switch (units)
            {
                case 2: // GALLONS
                    cbVolumeUnits.SelectedIndex = 0;
                    break;
                case 3: // ACFT
                    cbVolumeUnits.SelectedIndex = 1;
                    break;
                case 4: // KGAL
                    cbVolumeUnits.SelectedIndex = 4;
                    break;
                case 6: // CUBIC FEET
                    cbVolumeUnits.SelectedIndex = 3;
                    break;
                case 7: // CUBIC METERS
                    cbVolumeUnits.SelectedIndex = 2;
                    break;
                case 8: // LITERS
                    cbVolumeUnits.SelectedIndex = 5;
                    break;
                case 9: // MLITERS
                    cbVolumeUnits.SelectedIndex = 6;
                    break;
                default:
                    cbVolumeUnits.SelectedIndex = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Maps the selected combo index to the device unit code. With nothing selected (-1), it
        /// also selects index 0 as a side effect and returns 2, so a cleared box sends code 2.
        /// </summary>
        private int getVolumeUnits()
        {
            switch (cbVolumeUnits.SelectedIndex)
            {
                case 0:
                    // GALLONS
                    return 2;
                case 1:
                    // ACFT
                    return 3;
                case 2:
                    // CUBIC METERS
                    return 7;
                case 3:
                    // CUBIC FEET
                    return 6;
                case 4:
                    // KGAL
                    return 4;
                case 5:
                    // LITERS
                    return 8;
                case 6:
                    // MLITERS
                    return 9;
                default:
                    cbVolumeUnits.SelectedIndex = 0;
                    return 2;
            }
        }

        /// <summary>
        /// Unlike the volume and timebase handlers, this one does not call ConnectUpdate after
        /// success.
        /// </summary>
        private void setKfactorUnits_Click(object sender, EventArgs e)
        {
            setKfactorUnits();
        }

        /// <summary>
        /// Same flow as setVolumeUnits but for the K factor units; for example, index 3 sends "FTV2
        /// units kfactor 6". The last SendCommand argument is 10 here rather than 5.
        /// </summary>
        private bool setKfactorUnits()
        {
            bool success = false;
            if (serialPort.IsOpen)
            {
                lockButtons();
                statuslabel.Text = "Setting kfactor units...";
                success = SendCommand(SerialCommand.FTV2_UNITS, "FTV2 units kfactor " + getKfactorUnits().ToString(), 10);
                if (success)
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting kfactor units";
                    curCommand = SerialCommand.NONE;
                }
                unlockButtons();
            }
            return success;
        }

        /// <summary>
        /// Uses the same code-to-index table as fillVolumeUnits, so both combo boxes must list
        /// their units in the same order for a code to show the same unit.
        /// </summary>
        private bool fillKfactorUnits(int units)
        {
            switch (units)
            {
                case 2: // GALLONS
                    cbKfactorUnits.SelectedIndex = 0;
                    break;
                case 3: // ACFT
                    cbKfactorUnits.SelectedIndex = 1;
                    break;
                case 4: // KGAL
                    cbKfactorUnits.SelectedIndex = 4;
                    break;
                case 6: // CUBIC FEET
                    cbKfactorUnits.SelectedIndex = 3;
                    break;
                case 7: // CUBIC METERS
                    cbKfactorUnits.SelectedIndex = 2;
                    break;
                case 8: // LITERS
                    cbKfactorUnits.SelectedIndex = 5;
                    break;
                case 9: // MLITERS
                    cbKfactorUnits.SelectedIndex = 6;
                    break;
                default:
                    cbKfactorUnits.SelectedIndex = -1;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Inverse of fillKfactorUnits. As in getVolumeUnits, an empty selection is reset to index
        /// 0 and sent as code 2.
        /// </summary>
        private int getKfactorUnits()
        {
            switch (cbKfactorUnits.SelectedIndex)
            {
                case 0:
                    // GALLONS
                    return 2;
                case 1:
                    // ACFT
                    return 3;
                case 2:
                    // CUBIC METERS
                    return 7;
                case 3:
                    // CUBIC FEET
                    return 6;
                case 4:
                    // KGAL
                    return 4;
                case 5:
                    // LITERS
                    return 8;
                case 6:
                    // MLITERS
                    return 9;
                default:
                    // If it's not set, GALLONS is default.
                    cbKfactorUnits.SelectedIndex = 0;
                    return 2;
            }
        }

        /// <summary>
        /// Sends the timebase unit and refreshes through ConnectUpdate only on success.
        /// </summary>
        private void setTimebaseUnits_Click(object sender, EventArgs e)
        {
            if (setTimebaseUnits())
            {
                ConnectUpdate();
            }
        }

        /// <summary>
        /// Sends the combo index itself as the timebase value, with no code table, after checking
        /// that it is 0 to 3. An empty selection (-1) posts an Invalid message, which blanks the
        /// indicator. It returns before the buttons are locked, so that path needs no unlock.
        /// </summary>
        public bool setTimebaseUnits()
        {
            if (serialPort.IsOpen)
            {
                int units = cbTimebaseUnits.SelectedIndex;
                if (units < 0 || units > 3)
                {
                    statuslabel.Text = "Invalid timebase units: Selections are numbered 0 to 3";
                    return false;
                }
                lockButtons();
                statuslabel.Text = "Setting timebase units...";
                if (SendCommand(SerialCommand.FTV2_UNITS, "FTV2 units timebase " + units.ToString(), 10))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting timebase units";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the K factor with no refresh afterwards.
        /// </summary>
        private void btnSetKfactor_Click(object sender, EventArgs e)
        {
            setKFactor();
        }

        /// <summary>
        /// The local float shadows the kfactor text box, hence this.kfactor. Parsing and ToString
        /// both use the current culture, so the number is sent in that culture's format.
        /// Non-numeric text posts an Invalid message without locking the buttons; a closed port
        /// returns false without any status.
        /// </summary>
        public bool setKFactor()
        {
            if (serialPort.IsOpen)
            {
                float kfactor;
                if (float.TryParse(this.kfactor.Text, out kfactor))
                {
                    lockButtons();
                    statuslabel.Text = "Setting K factor";
                    if (SendCommand(SerialCommand.PROGRAM_KFACTOR, "program kfactor " + kfactor.ToString(), 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out setting K factor";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                statuslabel.Text = "Invalid K Factor. Must be a decimal number.";
            }
            return false;
        }

        /// <summary>
        /// Refreshes through ConnectUpdate only when the cutoff was sent.
        /// </summary>
        private void btnSetLowFlowCutoff_Click(object sender, EventArgs e)
        {
            if (setLowFlowCutoff())
            {
                ConnectUpdate();
            }
        }

        /// <summary>
        /// Same flow as setKFactor: the text must parse as a float. For example, "0.25" sends "FTV2
        /// LOW_FLOW_CUTOFF 0.25" in a culture that uses a decimal point. Otherwise an Invalid
        /// message is posted and false is returned.
        /// </summary>
        public bool setLowFlowCutoff()
        {
            if (serialPort.IsOpen)
            {
                float lowFlowCutoff;
                if (float.TryParse(this.tbLowFlowCutoff.Text, out lowFlowCutoff))
                {
                    lockButtons();
                    statuslabel.Text = "Setting Low Flow Cutoff";
                    if (SendCommand(SerialCommand.FTV2_LOW_FLOW_CUTOFF, "FTV2 LOW_FLOW_CUTOFF " + lowFlowCutoff.ToString(), 5))
                    {
                        statuslabel.Text = "Success";
                    }
                    else
                    {
                        statuslabel.Text = "Timed out setting Low Flow Cutoff";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                statuslabel.Text = "Invalid Low Flow Cutoff. Must be a decimal number.";
            }
            return false;
        }

        /// <summary>
        /// Sends the contract time with no refresh.
        /// </summary>
        private void setContrHr_Click(object sender, EventArgs e)
        {
            setContractHour();
        }

        /// <summary>
        /// Takes the hour and minute from the contract time picker and sends them as "FTV2
        /// contractPeriod H:M" without padding, so 6:05 goes out as "6:5". If the ToString and
        /// TryParse round trip fails, date keeps its default value and 0:0 is sent. Here the status
        /// is posted before the buttons are locked.
        /// </summary>
        public bool setContractHour()
        {
            if (serialPort.IsOpen)
            {
                DateTime date = new DateTime();
                DateTime.TryParse(contractHour.Value.ToString(), out date);
                ushort hour = Convert.ToUInt16(date.Hour);
                ushort minute = Convert.ToUInt16(date.Minute);
                statuslabel.Text = "Setting controller contract period...";
                lockButtons();
                if (SendCommand(SerialCommand.FTV2_CONTRACT_PERIOD, "FTV2 contractPeriod " + hour.ToString() + ":" + minute.ToString(), 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting controller contract period";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        /// <summary>
        /// After a Yes, sends FTV2_CLEAR_VOL with the ALL keyword. The clear handlers below follow
        /// the same pattern with other keywords, and none of them lock buttons or refresh. A closed
        /// port or a No answer does nothing.
        /// </summary>
        private void zeroAllFlowTotalsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen &&
                DialogResult.Yes == MessageBox.Show("This will zero all flow totals.\n\nAre you sure that you want to proceed?", "Zero Today's Flow Total", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                statuslabel.Text = "Zeroing all flow totals...";
                if (SendCommand(SerialCommand.FTV2_CLEAR_VOL, "FTV2 CLEAR ALL", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out zeroing all flow totals";
                    curCommand = SerialCommand.NONE;
                }
            }
        }

        /// <summary>
        /// Same as the all-totals handler, with the TODAY keyword.
        /// </summary>
        private void zeroTodaysFlowTotalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen &&
                DialogResult.Yes == MessageBox.Show("This will zero today's flow total.\n\nAre you sure that you want to proceed?", "Zero Today's Flow Total", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                statuslabel.Text = "Zeroing today's flow total...";
                if (SendCommand(SerialCommand.FTV2_CLEAR_VOL, "FTV2 CLEAR TODAY", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out zeroing today's flow total";
                    curCommand = SerialCommand.NONE;
                }
            }
        }

        /// <summary>
        /// Same as the all-totals handler, with the YESTERDAY keyword.
        /// </summary>
        private void zeroYesterdaysFlowTotalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen &&
                DialogResult.Yes == MessageBox.Show("This will zero yesterday's flow total.\n\nAre you sure that you want to proceed?", "Zero Yesterday's Flow Total", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                statuslabel.Text = "Zeroing yesterday's flow total...";
                if (SendCommand(SerialCommand.FTV2_CLEAR_VOL, "FTV2 CLEAR YESTERDAY", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out zeroing yesterday's flow total";
                    curCommand = SerialCommand.NONE;
                }
            }
        }

        /// <summary>
        /// Same as the all-totals handler, with the THISMONTH keyword.
        /// </summary>
        private void zeroCurrentMonthsFlowTotalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen &&
                DialogResult.Yes == MessageBox.Show("This will zero the current month's flow total.\n\nAre you sure that you want to proceed?", "Zero Current Month's Flow Total", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                statuslabel.Text = "Zeroing current month's flow total...";
                if (SendCommand(SerialCommand.FTV2_CLEAR_VOL, "FTV2 CLEAR THISMONTH", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out zeroing current month's flow total";
                    curCommand = SerialCommand.NONE;
                }
            }
        }

        /// <summary>
        /// Same as the all-totals handler, with the LASTMONTH keyword.
        /// </summary>
        private void zeroLastMonthsFlowTotalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen &&
                DialogResult.Yes == MessageBox.Show("This will zero last month's flow total.\n\nAre you sure that you want to proceed?", "Zero Last Month's Flow Total", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                statuslabel.Text = "Zeroing last month's flow total...";
                if (SendCommand(SerialCommand.FTV2_CLEAR_VOL, "FTV2 CLEAR LASTMONTH", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out zeroing last month's flow total";
                    curCommand = SerialCommand.NONE;
                }
            }
        }

        /// <summary>
        /// Uses its own command, FTV2_ZERO_VOLUMERESETTABLE, instead of a CLEAR keyword, but
        /// otherwise follows the same confirm-then-send pattern.
        /// </summary>
        private void zeroResettableFlowTotalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen &&
                DialogResult.Yes == MessageBox.Show("This will zero the resettable flow total.\n\nAre you sure that you want to proceed?", "Zero Resettable Flow Total", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))
            {
                statuslabel.Text = "Zeroing resettable flow total...";
                if (SendCommand(SerialCommand.FTV2_ZERO_VOLUMERESETTABLE, "FTV2 ZERO_VOLUMERESETTABLE", 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out zeroing resettable flow total";
                    curCommand = SerialCommand.NONE;
                }
            }
        }

        /// <summary>
        /// Sends the contract day with no refresh.
        /// </summary>
        private void btnSetDayofMonth_Click(object sender, EventArgs e)
        {
            setDayofMonth();
        }

        /// <summary>
        /// Sends only the day part of the picker's date; for example, day 15 gives "FTV2
        /// contractDayofMonth 15". The command is tracked under the MODQ_CONTRACT_DAY_OF_MONTH enum
        /// value.
        /// </summary>
        public bool setDayofMonth()
        {
            if (serialPort.IsOpen)
            {
                statuslabel.Text = "Setting contract day of month...";
                lockButtons();
                if (SendCommand(SerialCommand.MODQ_CONTRACT_DAY_OF_MONTH, "FTV2 contractDayofMonth " + contractDayofMonth.Value.Day.ToString(), 5))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out setting contract day of month";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Requests the opposite of the menu item's current state. It then recomputes the battery
        /// estimate from whatever Checked is at that point, since the LCD setting selects the
        /// table.
        /// </summary>
        private void LCDAlwaysOnToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setLcdAlwaysOn(!LCDAlwaysOnToolStripMenuItem.Checked, true);
            updateBatteryLife(this, e);
        }

        // the reply checks or unchecks the menu item; showStatus: report the outcome in the status bar
        public bool setLcdAlwaysOn(bool on, bool showStatus)
        {
            // Returns false with no status when the port is closed. On failure, curCommand is
            // reset, and the timeout is posted only when showStatus is set.
            if (serialPort.IsOpen)
            {
                if (SendCommand(SerialCommand.FTV2_LCD_ALWAYS_ON, "FTV2 LCD_ALWAYS_ON " + (on ? "TRUE" : "FALSE"), 5))
                {
                    if (showStatus) statuslabel.Text = "Success";
                    return true;
                }
                if (showStatus) statuslabel.Text = "Timed out setting LCD always on";
                curCommand = SerialCommand.NONE;
            }
            return false;
        }

        /// <summary>
        /// Requests the opposite of the current logging state. Unlike the LCD handler, it does not
        /// recompute the battery estimate.
        /// </summary>
        private void LogViaModbusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            setLogViaMB(!LogViaModbusToolStripMenuItem.Checked, true);
        }

        // the reply checks or unchecks the menu item; showStatus: report the outcome in the status bar
        public bool setLogViaMB(bool on, bool showStatus)
        {
            // Sends enable or disable; success and failure handling match setLcdAlwaysOn.
            if (serialPort.IsOpen)
            {
                if (SendCommand(SerialCommand.FTV2_LOG_REGISTERS, "ftv2 log registers " + (on ? "enable" : "disable"), 5))
                {
                    if (showStatus) statuslabel.Text = "Success";
                    return true;
                }
                if (showStatus) statuslabel.Text = "Timed out setting log via Modbus registers";
                curCommand = SerialCommand.NONE;
            }
            return false;
        }

        // the low flow cutoff is a flow rate: volume units per timebase
        private void updateLowFlowCutoffUnits()
        {
            // Joins the volume combo text and the timebase combo text with one space, so an empty
            // selection leaves that part of the label blank.
            lblLowFlowCutoffUnits.Text = cbVolumeUnits.Text + " " + cbTimebaseUnits.Text;
        }

        /// <summary>
        /// Clears the log list before the read, so rows from the reply are not mixed with older
        /// ones. The window is shown even when the port is closed or the read fails. With a closed
        /// port it keeps its earlier rows; after a failed read it shows whatever arrived after the
        /// clear.
        /// </summary>
        private void dailyLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                dailyVolume.volumeLog.Items.Clear();
                statuslabel.Text = "Reading daily log...";
                if (SendCommand(SerialCommand.FTV2_LOG_SHOW, "ftv2 log show", 10))
                {
                    statuslabel.Text = "Success";
                }
                else
                {
                    statuslabel.Text = "Timed out reading daily log";
                    curCommand = SerialCommand.NONE;
                }
            }
            dailyVolume.Show();
            dailyVolume.BringToFront();
        }

        /// <summary>
        /// Shows the zero-button options modally with this form as owner. The same zeroBtnOptions
        /// instance is the one importSettings and exportSettings read and fill.
        /// </summary>
        private void zeroBtnOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zeroBtnOptions.ShowDialog(this);
        }

        /// <summary>
        /// Opens the display configuration dialog modally. It is the same instance whose
        /// fillDisplayConfig and fetchDisplayConfig are used by import and export.
        /// </summary>
        private void displayConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            displayConfig.ShowDialog(this);
        }

        /// <summary>
        /// Shows the radio statistics window without blocking and brings it forward, so a window
        /// that is already open is raised rather than duplicated.
        /// </summary>
        private void radioStatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radioStatsConfig.Show();
            radioStatsConfig.BringToFront();
        }

        /// <summary>
        /// Opens help through the static launchHelp method on frmMain.
        /// </summary>
        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }
    }
}
