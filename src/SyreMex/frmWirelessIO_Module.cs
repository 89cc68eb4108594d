/*
 * Handles the module form's settings-file menu items, the module-settings XML import and export,
 * and the encryption key and corporate ID controls. The save and load dialogs receive this form as
 * their source of both primary and module settings. Import fills the analog, relay and debounce
 * boxes from a WIRELESS_IO_MODULE file, runs the four read calls, and then writes everything with
 * setAllSettings unless offline. Export fetches the current values with ConnectUpdate unless
 * offline, then saves the same boxes under the same element names. Both advance the caller's
 * progress bar by fractions of the step they are given. The crypto controls share passphrase and
 * corporateID and send radio commands through mbcommand.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Wireless I/O module form's menu handlers for settings files, and its module settings import/export
    public partial class frmWirelessIO_Module
    {
        #region Settings files
        private void saveSettingsToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With the port closed and the button still reading "Offline", the offline handler
            // runs first. The offline flag on the next line is taken after that.
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            saveSettings = new frmSettingsSave("WIRELESS_IO_MODULE", !serialPort.IsOpen);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.EnableMIOMSettings(this);
            saveSettings.SetAvailableSettings(new string[] { "Primary Settings", "Module Settings" });
            saveSettings.EnableAllAvailableSettings();
            // Unlike the load dialog, the save dialog starts with every available setting enabled
            // and checked.
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            loadSettings = new frmSettingsLoad("WIRELESS_IO_MODULE", !serialPort.IsOpen);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.EnableMIOMSettings(this);
            loadSettings.SetAvailableSettings(new string[] { "Primary Settings", "Module Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
        }

        // the module settings: analog scaling, analog fail outputs, relay failsafes and input debounce, written with setAllSettings
        public bool importMultiIOModuleSettings(string path, int step, ProgressBar bar, bool offline)
        {
            XMLSettings xml = new XMLSettings();
            // The file is rejected if it fails to load or if its settings element's type is
            // anything other than WIRELESS_IO_MODULE.
            if (!xml.loadFromFile(path) || xml.findElementGetAttribute("settings", "type") != "WIRELESS_IO_MODULE")
                return false;
            for (int i = 0; i < 4; i++)
            {
                analog_scaleLowValues[i].Text = xml.findElementGetChildText("scalelow" + i);
                analog_scaleHighValues[i].Text = xml.findElementGetChildText("scalehigh" + i);
                analog_adjustValues[i].Text = xml.findElementGetChildText("scaleadjust" + i);
                analog_failValues[i].Text = xml.findElementGetChildText("failoutput" + i);
                // An analog channel's fail output counts as selected exactly when the file gives
                // it non-empty text.
                analog_failSelects[i].Checked = analog_failValues[i].Text != "";
            }
            for (int i = 0; i < 2; i++)
            {
                // Only the exact text "True" checks the failsafe. This matches what
                // Checked.ToString() writes on export.
                relay_failsafeButtons[i].Checked = xml.findElementGetChildText("relayfailsafe" + i) == "True";
                debounce.debounce_Values[i].Text = xml.findElementGetChildText("debounce" + i);
            }
            // The step is split in two halves by integer division. A step of 5 adds 2 here and 2
            // on success, so 1 is never added.
            bar.Value += step / 2;
            readScaleData();
            readAnalogFailData();
            readRelayFailsafeData();
            readDebounceData();
            // When offline, nothing is written to the device and the import counts as successful.
            if (offline || setAllSettings())
            {
                bar.Value += step / 2;
                return true;
            }
            return false;
        }

        public bool exportMultiIOModuleSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Three equal thirds by integer division. A step of 10 adds 3, 3 and 3, for 9 in
            // total.
            int histep = step / 3;
            bar.Value += histep;
            // When not offline, the device must answer ConnectUpdate before anything is saved.
            // Otherwise the export returns false with only the first third added.
            if (offline || ConnectUpdate())
            {
                bar.Value += histep;
                XMLSettings xml = new XMLSettings();
                xml.addElement("settings", "type", "WIRELESS_IO_MODULE");
                for (int i = 0; i < 4; i++)
                {
                    xml.addElementwithChildText("scalelow" + i, analog_scaleLowValues[i].Text);
                    xml.addElementwithChildText("scalehigh" + i, analog_scaleHighValues[i].Text);
                    xml.addElementwithChildText("scaleadjust" + i, analog_adjustValues[i].Text);
                    xml.addElementwithChildText("failoutput" + i, analog_failValues[i].Text);
                }
                for (int i = 0; i < 2; i++)
                {
                    xml.addElementwithChildText("relayfailsafe" + i, relay_failsafeButtons[i].Checked.ToString());
                    xml.addElementwithChildText("debounce" + i, debounce.debounce_Values[i].Text);
                }
                bar.Value += histep;
                return xml.saveToFile(path);
            }
            return false;
        }
        #endregion

        #region Encryption key / corporate ID (as the sibling forms' handlers on the same controls)
        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            // Switching modes always clears write-only. It is set again only when the stored
            // passphrase equals the "<not shown>" marker.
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
                // In corporate ID mode, the same text box shows the current corporate ID instead
                // of the key.
                cryptoKey.Text = corporateID.ToString();
            }
        }

        private void cryptoSet_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the blocking commands run and is enabled again on
            // every path at the end.
            cryptoSet.Enabled = false;
            if (cryptoOn.Checked && encryption_supported)
            {
                // A key may not contain "<", ">" or spaces and must be 6 to 16 characters long.
                // When a rejected key was meant to be write-only, the box is cleared.
                if (cryptoKey.Text.Contains("<") || cryptoKey.Text.Contains(">") || cryptoKey.Text.Contains(" "))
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
                else if ((cryptoAP.Checked && MessageBox.Show("Are you sure you want to set your encryption key write-only? It will be unrecoverable!", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                         || !cryptoAP.Checked)
                {
                    mbstatuslabel.Text = "Setting encryption key...";
                    // The command prefixes the key with "w" for write-only or "r" for readable, so
                    // abc123 becomes "radio key rabc123". It is skipped when the key is unchanged
                    // and readable.
                    if ((cryptoKey.Text == passphrase && !cryptoAP.Checked) || mbcommand(WIOMCommand.RADIO_KEY, "radio key " + (cryptoAP.Checked ? "w" : "r") + cryptoKey.Text, 8))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting encryption key";
                    }
                }
            }
            else
            {
                ushort corpID;
                // A corporate ID must parse as a ushort no greater than 4095. For example, "5000"
                // is refused and "-1" fails to parse.
                if (!ushort.TryParse(cryptoKey.Text, out corpID) || corpID > 4095)
                {
                    MessageBox.Show("This Corporate ID is invalid. Make sure it's a number between 0 and 4095.", "Invalid Corporate ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (encryption_supported)
                    {
                        mbstatuslabel.Text = "Erasing encryption key...";
                        // On devices that support encryption, the key is erased before the
                        // corporate ID is set. The erase is skipped when the passphrase is already
                        // empty.
                        if (passphrase == "" || mbcommand(WIOMCommand.RADIO_KEY, "radio key e", 8))
                        {
                            mbstatuslabel.Text = "Success";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out setting encryption key";
                        }
                    }
                    // The box is rewritten with the parsed number, so "0042" becomes "42".
                    cryptoKey.Text = corpID.ToString();
                    mbstatuslabel.Text = "Setting corporate ID...";
                    // The corporate ID is sent whether or not the erase succeeded, so the final
                    // status describes the corporate ID alone. Nothing is sent if the ID is
                    // unchanged.
                    if (corpID == corporateID || mbcommand(WIOMCommand.RADIO_CORPID, "radio corpid " + corpID.ToString(), 16))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting corporate ID";
                    }
                }
            }
            cryptoSet.Enabled = true;
        }

        private void crypto_hidePWField(object sender, EventArgs e)
        {
            // The key is masked only while write-only is checked and the box holds something other
            // than the "<not shown>" marker.
            cryptoKey.UseSystemPasswordChar = (cryptoAP.Checked && cryptoKey.Text != "<not shown>");
        }

        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            new frmCryptoHelp().ShowDialog();
        }
        #endregion

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }
    }
}
