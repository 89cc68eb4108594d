/*
 * Handles the counter form's menus and buttons: settings save and load, standalone remote switch
 * mode, the encryption key or corporate ID, zeroing the counters, node-name spaces and the remote
 * switch rule tables. Import and export both walk primarySettings, one list of (box, file name,
 * device setter) entries, so a setting added there is saved, loaded and written to the device
 * together. The mode and zeroing handlers reset curCommand to NONE when d2command times out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace SyreMex
{
    // The counter form's handlers that its designer wires, and its settings import/export
    public partial class frmCounter
    {
        #region Settings files
        private string settingsType()
        {
            // The type string is written into the settings file's root element and compared on
            // import. A primary settings file saved by a counter is therefore refused by a remote
            // switch form, and the reverse.
            return curType == CounterType.COUNTER ? "COUNTER_INTERFACE" : "COUNTER_INTERFACE_REMOTE_SWITCH";
        }

        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With the port closed and the button still reading Offline, offlineButton_Click runs
            // first; the dialog is then told whether the port is closed.
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            saveSettings = new frmSettingsSave(settingsType(), !serialPort.IsOpen);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.SetAvailableSettings(new string[] { "Primary Settings" });
            // Only a remote switch form enables its rule tables and names them as available
            // settings; a counter offers only the primary settings.
            if (curType == CounterType.REMOTE_SWITCH)
            {
                saveSettings.EnableRemoteSwitchSettings(this);
                saveSettings.SetAvailableSettings(new string[] { "Remote Switch Settings" });
            }
            saveSettings.EnableAllAvailableSettings();
            // Every offered setting starts checked, so an unchanged save includes everything
            // available.
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        private void loadSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            loadSettings = new frmSettingsLoad(settingsType(), !serialPort.IsOpen);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.SetAvailableSettings(new string[] { "Primary Settings" });
            // Mirrors the save dialog, so both dialogs offer the same settings for each form type.
            if (curType == CounterType.REMOTE_SWITCH)
            {
                loadSettings.EnableRemoteSwitchSettings(this);
                loadSettings.SetAvailableSettings(new string[] { "Remote Switch Settings" });
            }
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
        }

        // each primary setting: its box, its name in the file and the setter that writes it to the device
        private List<Tuple<Control, string, Func<bool>>> primarySettings()
        {
            List<Tuple<Control, string, Func<bool>>> settings = new List<Tuple<Control, string, Func<bool>>>();
            // Only a counter has the Modbus ID, name, check-in, state change and failsafe entries.
            // Radio and relay entries follow for both types, so a counter lists 11 entries and a
            // remote switch 5.
            if (curType == CounterType.COUNTER)
            {
                settings.Add(Tuple.Create<Control, string, Func<bool>>(modbusidbox, "modbusid", setModbusID));
                settings.Add(Tuple.Create<Control, string, Func<bool>>(nodenamebox, "name", setNodeName));
                settings.Add(Tuple.Create<Control, string, Func<bool>>(checkinbox, "checkin", setCheckin));
                settings.Add(Tuple.Create<Control, string, Func<bool>>(statechangebox, "statechange", setStateChange));
                settings.Add(Tuple.Create<Control, string, Func<bool>>(failsafetimer, "commfailsafe", setCommFailsafe));
                settings.Add(Tuple.Create<Control, string, Func<bool>>(failsafetimer2, "mesgfailsafe", setMesgFailsafe));
            }
            settings.Add(Tuple.Create<Control, string, Func<bool>>(radionetworkbox, "network", setRadioNetwork));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(radiogroupbox, "group", setRadioGroup));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(radiorangebox, "range", setRadioRange));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(relay1mode, "relay1mode", setRelay1Mode));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(relay2mode, "relay2mode", setRelay2Mode));
            return settings;
        }

        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            XMLSettings xml = new XMLSettings();
            // The file is refused before any box changes when it fails to load or its type differs
            // from this form's.
            if (!xml.loadFromFile(path) || xml.findElementGetAttribute("settings", "type") != settingsType())
                return false;

            //go into programming mode if done online
            if (!offline && !changeProgramMode(true))
                return false;

            List<Tuple<Control, string, Func<bool>>> settings = primarySettings();
            bool result = true;
            // Each box is filled from the file in list order and, when online, written to the
            // device at once. The first failing setter stops the loop, so later boxes keep their
            // old values.
            foreach (Tuple<Control, string, Func<bool>> setting in settings)
            {
                setting.Item1.Text = xml.findElementGetChildText(setting.Item2);
                if (!offline && !setting.Item3())
                {
                    result = false;
                    break;
                }
                // Integer division: with a step of 100 and 11 settings each pass adds 9, so the
                // bar gains 99. A step smaller than the count adds nothing.
                bar.Value += step / settings.Count;
            }

            // Programming mode is left whether or not every setter succeeded.
            if (!offline)
                changeProgramMode(false);
            return result;
        }

        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // The step is split in three parts: before connecting, after connecting and before
            // saving. A step of 100 gives 33 per part, 99 in all. When ConnectUpdate returns
            // false, only the first part is added.
            int barStep = step / 3;
            bar.Value += barStep;
            if (offline || ConnectUpdate())
            {
                bar.Value += barStep;
                XMLSettings xml = new XMLSettings();
                xml.addElement("settings", "type", settingsType());
                // Uses the same list as import, so each name written is one that import reads
                // back.
                foreach (Tuple<Control, string, Func<bool>> setting in primarySettings())
                    xml.addElementwithChildText(setting.Item2, setting.Item1.Text);
                bar.Value += barStep;
                return xml.saveToFile(path);
            }
            return false;
        }

        // the remote switch rules, in the .rsw format of the rule tables' Save/Load buttons
        public bool importRemoteSwitchSettings(string path, bool offline)
        {
            // The rule tables are filled from the file first. Offline, the import ends there;
            // online, WriteRemoteSwitch then sends the tables.
            using (StreamReader file = new StreamReader(path))
            {
                if (!readRSDFile(file))
                    return false;
            }
            return offline || WriteRemoteSwitch();
        }

        public bool exportRemoteSwitchSettings(string path, bool offline)
        {
            // Online, the rules are read from the device first, and no file is opened when that
            // read fails.
            if (!offline && !ReadRemoteSwitch())
                return false;
            using (StreamWriter file = new StreamWriter(path))
            {
                return writeRSDFile(file);
            }
        }
        #endregion

        // turns the counter into a standalone remote switch or back; the device then names its other type
        private void enabledToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Needs an open port; otherwise the click does nothing.
            if (!serialPort.IsOpen)
                return;

            // Only the failure path calls unlockButtons here. After success, the form is left to
            // ConnectUpdate.
            lockButtons();
            d2statuslabel.Text = "Setting standalone remote switch mode...";
            // The checked state is read before the change, so a checked item sends "rsd mode off"
            // and an unchecked one "rsd mode on": the click asks for the opposite of what is
            // shown.
            if (d2command(D2Command.RSD_MODE, "rsd mode " + (enabledToolStripMenuItem.Checked ? "off" : "on"), 5))
            {
                d2statuslabel.Text = "Success";
                ConnectUpdate();
            }
            else
            {
                d2statuslabel.Text = "Timed out setting standalone remote switch mode";
                curCommand = D2Command.NONE;
                unlockButtons();
            }
        }

        #region Encryption key / corporate ID
        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            cryptoAP.Visible = cryptoOn.Checked;
            // Write-only is cleared on every toggle, then set again below only when the stored
            // passphrase is the "<not shown>" placeholder.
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
                // Switching to corporate ID mode replaces whatever key text was in the box with
                // the stored ID.
                cryptoKey.Text = corporateID.ToString();
            }
        }

        private void cryptoSet_Click(object sender, EventArgs e)
        {
            cryptoSet.Enabled = false;

            // The key path needs both the checkbox and device support; otherwise the text is taken
            // as a corporate ID.
            if (cryptoOn.Checked && encryption_supported)
            {
                if ((cryptoKey.Text.Contains("<")) || (cryptoKey.Text.Contains(">")) || (cryptoKey.Text.Contains(" ")))
                {
                    MessageBox.Show("Encryption keys may not contain angle brackets or spaces.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // In write-only mode a refused key is also cleared from the box.
                    if (cryptoAP.Checked)
                    {
                        cryptoKey.Text = "";
                    }
                }
                else if (cryptoKey.TextLength < 6 || cryptoKey.TextLength > 16)
                {
                    // The bounds are inclusive, so 6 and 16 characters both pass.
                    MessageBox.Show("Encryption keys must be between 6 and 16 characters.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (cryptoAP.Checked)
                    {
                        cryptoKey.Text = "";
                    }
                }
                else if ((cryptoAP.Checked && (MessageBox.Show("Are you sure you want to set your encryption key write-only? It will be unrecoverable!", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)) ||
                    !cryptoAP.Checked)
                {
                    d2statuslabel.Text = "Setting encryption key...";
                    // An unchanged key in read-back mode counts as success without a send.
                    // Otherwise 'w' or 'r' is placed before the key, so "abcdef" in write-only
                    // mode becomes "radio key wabcdef".
                    if ((cryptoKey.Text == passphrase && !cryptoAP.Checked) || d2command(D2Command.RADIO_KEY, "radio key " + (cryptoAP.Checked ? 'w' : 'r') + cryptoKey.Text, 8))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out setting encryption key";
                    }
                }
            }
            else //set corpid
            {
                UInt16 val;
                // UInt16 parsing refuses negatives, text and values above 65535; the second test
                // limits the ID to 0-4095.
                if (!UInt16.TryParse(cryptoKey.Text, out val) || val > 4095)
                {
                    MessageBox.Show("This Corporate ID is invalid. Make sure it's a number between 0 and 4095.", "Invalid Corporate ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (encryption_supported)
                    {
                        d2statuslabel.Text = "Erasing encryption key...";
                        // With encryption supported, a corporate ID first erases the key. An
                        // already empty passphrase skips the erase and counts as success.
                        if (passphrase == "" || d2command(D2Command.RADIO_KEY, "radio key e", 8))
                        {
                            d2statuslabel.Text = "Success";
                        }
                        else
                        {
                            d2statuslabel.Text = "Timed out setting encryption key";
                        }
                    }
                    // Shows the parsed form, so "0042" becomes "42".
                    cryptoKey.Text = val.ToString();
                    d2statuslabel.Text = "Setting corporate ID...";
                    // Skipped when the ID equals the stored corporateID.
                    if (val == corporateID || d2command(D2Command.RADIO_CORPID, "radio corpid " + (val).ToString(), 16))
                    {
                        d2statuslabel.Text = "Success";
                    }
                    else
                    {
                        d2statuslabel.Text = "Timed out setting corporate ID";
                    }
                }
            }

            cryptoSet.Enabled = true;
        }

        private void crypto_hidePWField(object sender, EventArgs e)
        {
            // The key is masked only in write-only mode and never while it holds the "<not shown>"
            // placeholder, which stays readable.
            cryptoKey.UseSystemPasswordChar = cryptoAP.Checked && cryptoKey.Text != "<not shown>";
        }

        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            frmCryptoHelp crypto = new frmCryptoHelp();
            crypto.ShowDialog();
        }
        #endregion

        #region Zero counters
        private void zeroBothCountersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
                return;

            d2statuslabel.Text = "Zeroing counter 1...";

            // Counters are cleared one after the other. A timeout on counter 1 means counter 2 is
            // never tried, and a timeout on counter 2 leaves counter 1 already zeroed.
            if (!d2command(D2Command.COUNTCLR, "countclr 1", 5))
            {
                d2statuslabel.Text = "Timed out zeroing all counters";
                curCommand = D2Command.NONE;
                return;
            }

            d2statuslabel.Text = "Zeroing counter 2...";

            if (!d2command(D2Command.COUNTCLR, "countclr 2", 5))
            {
                d2statuslabel.Text = "Timed out zeroing all counters";
                curCommand = D2Command.NONE;
                return;
            }

            d2statuslabel.Text = "Success";
        }

        private void zeroCounter1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
                return;

            d2statuslabel.Text = "Zeroing counter 1...";
            // Unlike the both-counters handler, only counter 1 is cleared here.
            if (d2command(D2Command.COUNTCLR, "countclr 1", 5))
            {
                d2statuslabel.Text = "Success";
            }
            else
            {
                d2statuslabel.Text = "Timed out zeroing counter 1";
                curCommand = D2Command.NONE;
            }
        }

        private void zeroCounter2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
                return;

            d2statuslabel.Text = "Zeroing counter 2...";
            // Only counter 2 is cleared; counter 1 keeps its count.
            if (d2command(D2Command.COUNTCLR, "countclr 2", 5))
            {
                d2statuslabel.Text = "Success";
            }
            else
            {
                d2statuslabel.Text = "Timed out zeroing counter 2";
                curCommand = D2Command.NONE;
            }
        }
        #endregion

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }

        private void nodenamebox_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking the key handled and suppressed keeps the space out of the box whatever the
            // length.
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // At 10 or more characters the space is dropped and nothing is inserted.
                if (nodenamebox.Text.Length < 10)
                {
                    //Insert an underscore instead because the counter doesn't support spaces
                    int idx = nodenamebox.SelectionStart;
                    // Assigning Text moves the caret, so the saved index puts it back just after
                    // the underscore: "ab|cd" becomes "ab_|cd".
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = idx + 1;
                }
            }
        }

        private void nodenamebox_TextChanged(object sender, EventArgs e)
        {
            // Catches spaces that arrive without a Space key press, such as pasted text.
            nodenamebox.Text = nodenamebox.Text.Replace(' ', '_');
        }

        #region Remote switch rule tables
        private void clearRSDtables_Click(object sender, EventArgs e)
        {
            // Both tables are reset row by row. The type column (1) is set to None before the rest
            // of each row gets its defaults.
            for (int i = 0; i < NUM_ROWS; i++)
            {
                chan1rules[1, i].Value = "None";
                clearRSDrow(ref chan1rules, i);
                chan2rules[1, i].Value = "None";
                clearRSDrow(ref chan2rules, i);
            }
        }

        // a rule whose type is None: the rest of the row goes back to its defaults
        private void clearRSDrow(ref DataGridView dg, int row)
        {
            // Column 2 is refreshed through obroFen.updateRegisterAddressComboBox for the None
            // type. The other columns get fixed defaults, and 8 to 10 are emptied.
            obroFen.updateRegisterAddressComboBox(dg, row, "None", 2);
            dg[0, row].Value = "0";
            dg[3, row].Value = "16bit UINT";
            dg[4, row].Value = "Greater than";
            dg[5, row].Value = "0";
            dg[6, row].Value = "Less than";
            dg[7, row].Value = "0";
            dg[8, row].Value = "";
            dg[9, row].Value = "";
            dg[10, row].Value = "";
        }

        private void chan1rules_Resize(object sender, EventArgs e)
        {
            fitRows(chan1rules);
        }

        private void chan2rules_Resize(object sender, EventArgs e)
        {
            fitRows(chan2rules);
        }

        // the rules share the table's height, so all of them show without scrolling
        private static void fitRows(DataGridView dg)
        {
            // Integer division spreads the space below the header over NUM_ROWS rows: a 250-pixel
            // client with a 25-pixel header and 9 rows gives 25 pixels each. When the result falls
            // below the template's minimum height, the rows keep their current heights.
            int height = (dg.ClientSize.Height - dg.ColumnHeadersHeight) / NUM_ROWS;
            if (height >= dg.RowTemplate.MinimumHeight)
                foreach (DataGridViewRow row in dg.Rows)
                    row.Height = height;
        }
        #endregion
    }
}
