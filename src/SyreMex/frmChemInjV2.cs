/*
 * Gives the chemical injection controller V2 form access to its current serial command, and sets
 * either the radio's encryption key or its corporate ID from one text box. The Set handler checks
 * the text first. It skips the device when the value already matches the stored passphrase or
 * corporateID, and it reports each step in the status label.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The chemical injection controller V2 form's members that its fragments use and none defines:
    // the reader's delegate, the IHaveSerialPort command access and the encryption key's Set button
    public partial class frmChemInjV2
    {
        delegate void StringDelegate(string s);

        public SerialCommand GetCurrentSerialCommand()
        {
            return curCommand;
        }

        /// <summary>
        /// The calibration wizard's Stop handler uses this to set ABORT before it sends its own
        /// abort command.
        /// </summary>
        public void SetCurrentSerialCommand(SerialCommand cmd)
        {
            curCommand = cmd;
        }

        private void cryptoSet_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the handler blocks on SendCommand, and every path
            // re-enables it at the end.
            cryptoSet.Enabled = false;
            // The key path needs both the checkbox and device support; with either missing, the
            // text is handled as a corporate ID.
            if (cryptoOn.Checked && encryption_supported)
            {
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
                    // The length bounds are inclusive: a 5-character key is refused and a
                    // 16-character key passes.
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
                    // In read-back mode, an unchanged key counts as success without a send.
                    // Otherwise 'w' (write-only) or 'r' is prefixed to the key, so "abcdef" sent
                    // readable becomes "radio key rabcdef".
                    if ((cryptoKey.Text == passphrase && !cryptoAP.Checked) || SendCommand(SerialCommand.RADIO_KEY, "radio key " + (cryptoAP.Checked ? "w" : "r") + cryptoKey.Text, 8))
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
                // TryParse into ushort already refuses negatives, non-numbers and values above
                // 65535; the second test narrows the range to 0-4095.
                if (!ushort.TryParse(cryptoKey.Text, out corpID) || corpID > 4095)
                {
                    MessageBox.Show("This Corporate ID is invalid. Make sure it's a number between 0 and 4095.", "Invalid Corporate ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (encryption_supported)
                    {
                        mbstatuslabel.Text = "Erasing encryption key...";
                        if (passphrase == "" || SendCommand(SerialCommand.RADIO_KEY, "radio key e", 8))
                        {
                            mbstatuslabel.Text = "Success";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out setting encryption key";
                        }
                    }
                    // Writes back the parsed value, so "007" is shown as "7".
                    cryptoKey.Text = corpID.ToString();
                    mbstatuslabel.Text = "Setting corporate ID...";
                    if (corpID == corporateID || SendCommand(SerialCommand.RADIO_CORPID, "radio corpid " + corpID.ToString(), 16))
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
    }
}
