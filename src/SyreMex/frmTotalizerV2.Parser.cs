/*
 * Turns each line of text received from the connected device's serial console into updates of the
 * Flow Totalizer V2 form. StringParser first normalises the line and then dispatches on the shared
 * curCommand field, which records which command's reply is awaited. Each reply handler looks for a
 * marker phrase and extracts values by splitting on spaces, colons, commas or equals signs. It
 * writes those values into configlist, reportlist, the daily-volume view and other controls. When
 * the line that finishes the reply is seen, it sets curCommand to NONE, or to ABORT on a reported
 * failure or device mismatch; other lines are ignored, so one reply can span many calls.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmTotalizerV2 : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {
        /// <summary>
        /// Handles one received line s. A line that does not fit the awaited reply changes nothing.
        /// Nothing follows the switch, so break and return inside the cases both simply end the
        /// call. The indexes into configlist.Items and reportlist.Items are fixed row positions, so
        /// those lists must already hold the rows used here, or the ListView indexer throws.
        /// </summary>
        private void StringParser(string s)
        {
            // Scratch result of splitting str, shared by every case; each case assigns it before
            // reading it, so no value carries over between calls.
            string[] array;
            // Separators for the three reply shapes handled below: space-separated lines whose
            // value is usually the last token, 'label: value' lines in the INFO reply, and
            // comma-separated records in the log dump.
            char[] separator = { ' ' };
            char[] colonSeparator = { ':' };
            char[] commaSeparator = { ',' };
            char cr = '\r';
            char lf = '\n';
            // Only trailing CR and LF are removed here. Each '>' then becomes a space and the
            // result is trimmed, so a '>' at either end disappears. Example: '> K Factor =
            // 1.250\r\n' becomes 'K Factor = 1.250'. A '>' in the middle of a line instead leaves
            // extra spaces, which change the token counts that several cases check.
            string str = s.TrimEnd(new char[] { cr, lf });
            str = str.Replace('>', ' ');
            str = str.Trim();
            // Runs before the command dispatch, so it applies whatever curCommand holds. The test
            // is on the raw line and ignores case, and either of the two names counts.
            if (s.ToLower().Contains("fenletec") || s.ToLower().Contains("lanteria"))
            {
                // The 'module' test uses the normalised str, while the name test above uses the
                // raw s. A disposed warning counts the same as a missing one. This means repeated
                // banner lines never stack windows, but a warning the user has closed can appear
                // again.
                if (str.ToLower().Contains("module") && ((rebootWarning == null) || rebootWarning.IsDisposed))
                {
                    rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[0x2d], frmRebootWarning.RB_MSG.BATT);
                    // Show is modeless, so parsing of later lines continues while the warning is
                    // open; BringToFront keeps it above the main form.
                    rebootWarning.Show();
                    rebootWarning.BringToFront();
                }
            }
            // A RETURN command completes on any received text that still holds CRLF. This test
            // looks at the raw s because str has already had those characters trimmed away. While
            // RETURN is awaited, text without CRLF falls into the ignored group below.
            if ((curCommand == SerialCommand.RETURN) && s.Contains("\r\n"))
            {
                curCommand = SerialCommand.NONE;
            }
            else
            {
                // Multi-line replies leave curCommand unchanged on their intermediate lines and
                // clear it only on the line that completes them. Once it is NONE, later lines are
                // parsed as check-in output instead.
                switch (curCommand)
                {
                    // Replies to these commands are not interpreted. Apart from the RETURN test
                    // above, this method never changes curCommand while one of them is awaited.
                    case SerialCommand.ABORT:
                    case SerialCommand.REBOOT:
                    case SerialCommand.RETURN:
                    case SerialCommand.PROGRAM_DEVNAME:
                    case SerialCommand.PROGRAM_ENDIAN:
                    case SerialCommand.PROGRAM_ERASE:
                    case SerialCommand.PROGRAM_MAP:
                    case SerialCommand.PROGRAM_ID:
                    case SerialCommand.PROGRAM_STEP:
                    case SerialCommand.PROGRAM_TFID:
                    case SerialCommand.PROGRAM_WAIT2:
                    case SerialCommand.PROGRAM_GAIN:
                    case SerialCommand.STATUS:
                    case SerialCommand.RADIO_POWER:
                    case SerialCommand.SFFS_DELETE:
                    case SerialCommand.SFFS_OPEN:
                    case SerialCommand.SFFS_CLOSE:
                    case SerialCommand.SFFS_READ:
                    case SerialCommand.SFFS_CHECKHDR:
                    case SerialCommand.SFFS_CHECKFWI:
                    case SerialCommand.MONITOR:
                        return;

                    // Acknowledgement-only reply: it waits for its confirmation phrase and then
                    // clears curCommand; every other line is ignored.
                    case SerialCommand.PROGRAM_MODE:
                        if (!str.Contains("PROGRAM MODE"))
                        {
                            return;
                        }
                        curCommand = SerialCommand.NONE;
                        return;

                    // Same acknowledgement pattern. The wait time echoed in the line is not read.
                    case SerialCommand.PROGRAM_WAIT:
                        if (!str.Contains("Wait time set to"))
                        {
                            return;
                        }
                        curCommand = SerialCommand.NONE;
                        return;

                    // The K factor is the last space-separated token. Example: 'K Factor = 1.25'
                    // gives four tokens, the last parses to 1.25, and the box shows 1.250.
                    // curCommand is cleared even when parsing fails, so a garbled value ends the
                    // command and leaves the box unchanged.
                    case SerialCommand.PROGRAM_KFACTOR:
                        if (!str.Contains("K Factor ="))
                        {
                            return;
                        }
                    {
                        decimal kFactorValue;
                        array = str.Split(separator);
                        if (decimal.TryParse(array[array.Length - 1], out kFactorValue))
                        {
                            kfactor.Text = kFactorValue.ToString("0.000");
                        }
                        curCommand = SerialCommand.NONE;
                        return;
                    }
                    // The LIST reply spans several lines. The wait-time line is consumed without
                    // clearing curCommand. Only the node-ID line or the invalid-address message
                    // completes the command.
                    case SerialCommand.LIST:
                        if (str.Contains("current wait time is"))
                        {
                            // The line must split into exactly seven space-separated tokens, with
                            // the raw count in the fifth (index 4). That count is divided by 20 to
                            // give sensorOnTime: 100 gives 5, and 65535 gives 3276.75, which is
                            // stored as 0 instead. decimal.Parse throws if that token is not a
                            // number.
                            array = str.Split(separator);
                            if (array.Length != 7)
                            {
                                return;
                            }
                            decimal waitTime = decimal.Parse(array[4]);
                            waitTime /= 20M;
                            sensorOnTime = (waitTime == 3276.75M) ? 0M : waitTime;
                        }
                        else
                        {
                            // Exactly four tokens are expected. The fourth is the ID, and it is
                            // copied both into configuration row 1 and into the Modbus ID box.
                            if (str.Contains("current node ID"))
                            {
                                array = str.Split(separator);
                                if (array.Length != 4)
                                {
                                    return;
                                }
                                configlist.Items[1].SubItems[1].Text = array[3];
                                modbusidbox.Text = array[3];
                                curCommand = SerialCommand.NONE;
                                return;
                            }
                            // Any other LIST line is ignored. The out-of-range message sets
                            // configuration row 1 to 'Invalid' and ends the command.
                            if (!str.Contains("Invalid slave address needs to be in the range of 1-240"))
                            {
                                return;
                            }
                            configlist.Items[1].SubItems[1].Text = "Invalid";
                            curCommand = SerialCommand.NONE;
                        }
                        return;

                    // INFO arrives as 'label: value' lines, one per call, each handled by its own
                    // branch. Only the Radio Firmware line clears curCommand, and a device-name
                    // mismatch sets it to ABORT; the Vendor, Device Name, AP Firmware and Engr.
                    // Revision lines leave it set.
                    case SerialCommand.INFO:
                        if (str.Contains("Vendor"))
                        {
                            // Exactly one colon is required. A value that itself contains a colon
                            // splits into more than two parts, and the line is skipped.
                            array = str.Split(colonSeparator);
                            if (array.Length != 2)
                            {
                                return;
                            }
                            ToolkitLocale.HandleVendorName(this, array[1].Trim());
                        }
                        else if (str.Contains("Device Name"))
                        {
                            // Same single-colon rule as the Vendor line above.
                            array = str.Split(colonSeparator);
                            if (array.Length != 2)
                            {
                                return;
                            }
                            array[1] = array[1].Trim();
                            // The trimmed name must equal the supported name exactly, including
                            // case. A match records TOTALIZERV2 in configuration row 0.
                            if (array[1] == "FLOW TOTALIZER V2")
                            {
                                configlist.Items[0].SubItems[1].Text = "TOTALIZERV2";
                            }
                            else
                            {
                                // curCommand becomes ABORT before the modal message box opens. The
                                // mismatch is therefore already recorded while the box waits for
                                // the user, and the remaining INFO lines are ignored.
                                curCommand = SerialCommand.ABORT;
                                string text = "A different device type has been detected.\n\nPlease confirm that the connected device is a Flow Totalizer V2\n\nDetails:\n  Supported Device Type: FLOW TOTALIZER V2\n  Detected Device Type  : " + array[1];
                                string caption = "Device Type Conflict";
                                MessageBoxButtons buttons = MessageBoxButtons.OK;
                                MessageBoxIcon icon = MessageBoxIcon.Exclamation;
                                MessageBox.Show(text, caption, buttons, icon);
                            }
                        }
                        else if (str.Contains("AP Firmware"))
                        {
                            decimal apVersion;
                            decimal majorVersion;
                            decimal minorVersion;
                            decimal engrRevision;
                            array = str.Split(colonSeparator);
                            if (array.Length != 2)
                            {
                                return;
                            }
                            // A leading 'r' is removed, and the remaining text is shown as-is in
                            // configuration row 4. The Engr. Revision line later appends to that
                            // same text.
                            array[1] = array[1].Trim();
                            array[1] = array[1].TrimStart(new char[] { 'r' });
                            configlist.Items[4].SubItems[1].Text = array[1];
                            string[] versionParts = array[1].Split(new char[] { '.' });
                            // A two-part version such as 'r1.05' is parsed whole with the
                            // invariant culture, giving 1.05. The engineering revision is reset to
                            // 0. If parsing fails, curAPversion becomes 0.
                            if (versionParts.Length == 2)
                            {
                                decimal.TryParse(array[1], NumberStyles.Number, CultureInfo.InvariantCulture, out apVersion);
                                curAPversion = apVersion;
                                curEngrRevison = 0M;
                            }
                            else if (versionParts.Length != 3)
                            {
                                return;
                            }
                            else
                            {
                                // Three parts combine as major + minor/100, so '2.3.7' gives
                                // curAPversion 2.03 and curEngrRevison 7. A part that fails to
                                // parse counts as 0, because TryParse sets its output to zero on
                                // failure.
                                majorVersion = minorVersion = engrRevision = 0M;
                                versionParts = array[1].Split(new char[] { '.' });
                                decimal.TryParse(versionParts[0], out majorVersion);
                                decimal.TryParse(versionParts[1], out minorVersion);
                                decimal.TryParse(versionParts[2], out engrRevision);
                                curAPversion = majorVersion + (minorVersion / 100M);
                                curEngrRevison = engrRevision;
                            }
                        }
                        else
                        {
                            decimal engrRevisionValue;
                            // This appends '.' and the revision to whatever row 4 already shows,
                            // so it depends on the AP Firmware line having arrived earlier in the
                            // same reply. The parsed value replaces curEngrRevison, or sets it to
                            // 0 if parsing fails.
                            if (str.Contains("Engr. Revision"))
                            {
                                array = str.Split(colonSeparator);
                                if (array.Length != 2)
                                {
                                    return;
                                }
                                array[1] = array[1].Trim();
                                configlist.Items[4].SubItems[1].Text = configlist.Items[4].SubItems[1].Text + "." + array[1];
                                decimal.TryParse(array[1], out engrRevisionValue);
                                curEngrRevison = engrRevisionValue;
                            }
                            else
                            {
                                // Radio Firmware is the INFO line that finishes the reply. It
                                // fills the radio row, updates the encryption controls and the
                                // warning, refreshes the derived state and clears curCommand.
                                if (!str.Contains("Radio Firmware"))
                                {
                                    return;
                                }
                                array = str.Split(colonSeparator);
                                if (array.Length != 2)
                                {
                                    return;
                                }
                                array[1] = array[1].Trim();
                                array[1] = array[1].TrimStart(new char[] { 'r' });
                                // Parsed with the invariant culture. A value that is not a number
                                // makes decimal.Parse throw a FormatException out of this method,
                                // and curCommand is then not cleared.
                                decimal radioVersion = decimal.Parse(array[1], CultureInfo.InvariantCulture);
                                // Values of 128 or more have 128 subtracted, and the displayed
                                // text is marked sleeping. Example: 130.5 becomes 2.5 and shows
                                // '2.5 (sleeping)'.
                                if (radioVersion >= 128M)
                                {
                                    radioVersion -= 128M;
                                    array[1] = radioVersion.ToString() + " (sleeping)";
                                }
                                // Tested after the 128 is removed. Below 2.5,
                                // encryption_supported, the checkbox tick and its Enabled state
                                // are all set false. This code never sets them back to true for
                                // higher versions.
                                if (radioVersion < 2.5M)
                                {
                                    encryption_supported = cryptoOn.Checked = cryptoOn.Enabled = false;
                                }
                                configlist.Items[5].SubItems[1].Text = array[1];
                                // The sleeping marker only appears when the raw value was 128 or
                                // more, so the radio warning is hidden in exactly that case.
                                if (array[1].Contains("sleeping"))
                                {
                                    radioWarning.Visible = false;
                                }
                                else
                                {
                                    radioWarning.Visible = true;
                                }
                                // Called only once the last INFO line arrives. By then this reply
                                // has already set curAPversion, curEngrRevison and the radio
                                // fields from its earlier lines.
                                updateBatteryLife(this, new EventArgs());
                                setVersionDependentFlags();
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        return;

                    // Acknowledgement only; the echoed ID is not read back into the form.
                    case SerialCommand.ID:
                        if (!str.Contains("Modbus ID set to"))
                        {
                            return;
                        }
                        curCommand = SerialCommand.NONE;
                        return;

                    case SerialCommand.CHECKIN_INTERVAL:
                        {
                            decimal interval;
                            // Both capitalisations of the confirmation are accepted. The line must
                            // have six space-separated tokens, with the value fifth and the unit
                            // word sixth. Example: 'Checkin Interval set to 15 minutes' passes 15
                            // and true, because any unit word other than 'seconds' sets the flag.
                            // A parse failure still ends the command.
                            if (!str.Contains("Checkin Interval set to") && !str.Contains("Checkin interval set to"))
                            {
                                return;
                            }
                            array = str.Split(separator);
                            if (array.Length != 6)
                            {
                                return;
                            }
                            if (decimal.TryParse(array[4], out interval))
                            {
                                set_checkinbox(interval, array[5] != "seconds");
                            }
                            curCommand = SerialCommand.NONE;
                            return;
                        }
                    case SerialCommand.DEVNAME:
                        if (!str.Contains("DEVICE NAME set to"))
                        {
                            return;
                        }
                        // Four tokens ('DEVICE NAME set to') mean the name is empty, so the row
                        // reads 'not set' and the box is cleared. Five tokens carry a one-word
                        // name. A name containing spaces gives more tokens, so that line is
                        // ignored and curCommand stays set.
                        array = str.Split(separator);
                        if (array.Length == 4)
                        {
                            configlist.Items[2].SubItems[1].Text = "not set";
                            nodenamebox.Text = "";
                            curCommand = SerialCommand.NONE;
                        }
                        else
                        {
                            if (array.Length != 5)
                            {
                                return;
                            }
                            configlist.Items[2].SubItems[1].Text = array[4].Trim();
                            nodenamebox.Text = array[4].Trim();
                            curCommand = SerialCommand.NONE;
                        }
                        return;

                    // Order matters, because 'NOT CONNECTED' also contains 'CONNECTED' and must be
                    // tested first. The RSSI line fills the row without ending the command. The
                    // plain CONNECTED line ends it, but replaces the row text only while it still
                    // reads 'Unknown', so an RSSI reading already written is kept.
                    case SerialCommand.RADIO:
                        if (str.Contains("NOT CONNECTED"))
                        {
                            configlist.Items[3].SubItems[1].Text = "DISCONNECTED";
                            curCommand = SerialCommand.NONE;
                        }
                        else if (str.Contains("RSSI="))
                        {
                            sbyte rssi;
                            array = str.Split(new char[] { '=' });
                            // RSSI must fit a signed byte. 'RSSI=-72' shows 'Connected -72dBm'.
                            // Values outside -128..127 fail TryParse, and the line is skipped.
                            if ((array.Length != 2) || !sbyte.TryParse(array[1], out rssi))
                            {
                                return;
                            }
                            configlist.Items[3].SubItems[1].Text = "Connected " + rssi.ToString() + "dBm";
                        }
                        else if (str.Contains("CONNECTED"))
                        {
                            if (configlist.Items[3].SubItems[1].Text == "Unknown")
                            {
                                configlist.Items[3].SubItems[1].Text = "CONNECTED";
                            }
                            curCommand = SerialCommand.NONE;
                        }
                        else
                        {
                            // An 'invalid operand' reply resets the row to 'Unknown' and ends the
                            // command. Any other unrecognised line is ignored.
                            if (!str.Contains("* invalid operand"))
                            {
                                return;
                            }
                            configlist.Items[3].SubItems[1].Text = "Unknown";
                            curCommand = SerialCommand.NONE;
                        }
                        return;

                    case SerialCommand.RADIO_SHOW:
                        {
                            int groupSelect;
                            int networkNumber;
                            uint radioMode;
                            short radioPower;
                            // RADIO_SHOW prints one setting per line, and each recognised line
                            // updates its own control. Only the uart1_baud line ends the command,
                            // so any setting that arrives after it is not read by this case.
                            if (str.Contains("Radio group select"))
                            {
                                // The group number is taken from the fourth space-separated token
                                // (index 3). A non-numeric token skips the line.
                                array = str.Split(separator);
                                if (!int.TryParse(array[3], out groupSelect))
                                {
                                    return;
                                }
                                set_radiogroupbox(groupSelect);
                            }
                            else if (str.Contains("radio_power ="))
                            {
                                array = str.Split(new char[] { '=' });
                                if (array.Length != 2)
                                {
                                    return;
                                }
                                array[1] = array[1].Trim();
                                // The value is parsed as unsigned 16-bit and then cast to short,
                                // so values above 32767 show as negative: 65535 displays as -1.
                                // Text that is not a number makes ushort.Parse throw.
                                radioPower = (short)ushort.Parse(array[1]);
                                configlist.Items[11].SubItems[1].Text = radioPower.ToString();
                            }
                            else if (str.Contains("radio_mode ="))
                            {
                                array = str.Split(new char[] { '=' });
                                if (array.Length != 2)
                                {
                                    return;
                                }
                                array[1] = array[1].Trim();
                                if (!uint.TryParse(array[1], out radioMode))
                                {
                                    return;
                                }
                                // A mode of 0 shows the first entry of renvoVik.strRadioMode.
                                // Every non-zero mode shows the entry at index 3.
                                configlist.Items[8].SubItems[1].Text = (radioMode == 0) ? renvoVik.strRadioMode[(int)radioMode] : renvoVik.strRadioMode[3];
                            }
                            else if (str.Contains("node_address ="))
                            {
                                array = str.Split(new char[] { '=' });
                                if (array.Length != 2)
                                {
                                    return;
                                }
                                array[1] = array[1].Trim();
                                // The node address is shown as text in row 6 without being parsed.
                                configlist.Items[6].SubItems[1].Text = array[1];
                            }
                            else if (str.Contains("corporate ID ="))
                            {
                                array = str.Split(new char[] { '=' });
                                // corporateID is written by TryParse itself. If the line has two
                                // parts but the value does not parse, corporateID becomes 0 and
                                // the line is skipped. int.TryParse accepts the surrounding
                                // spaces, so it runs before the Trim below.
                                if ((array.Length != 2) || !int.TryParse(array[1], out corporateID))
                                {
                                    return;
                                }
                                array[1] = array[1].Trim();
                                // Row 7 is not overwritten while it shows '<Encrypted>', and the
                                // key box mirrors the ID only while encryption is unticked.
                                // RADIO_CORPID below treats these controls the same way.
                                if (configlist.Items[7].SubItems[1].Text != "<Encrypted>")
                                {
                                    configlist.Items[7].SubItems[1].Text = array[1];
                                }
                                if (!cryptoOn.Checked)
                                {
                                    cryptoKey.Text = array[1];
                                }
                            }
                            else if (str.Contains("network ="))
                            {
                                array = str.Split(new char[] { '=' });
                                if (array.Length != 2)
                                {
                                    return;
                                }
                                array[1] = array[1].Trim();
                                // Trailing '-' characters are stripped before the network number
                                // is parsed, so '5----' gives 5.
                                array[1] = array[1].TrimEnd(new char[] { '-' });
                                if (!int.TryParse(array[1], out networkNumber))
                                {
                                    return;
                                }
                                set_radionetworkbox(networkNumber);
                            }
                            else if (str.Contains("uart1_baud ="))
                            {
                                // uart1_baud ends RADIO_SHOW; its value is not read.
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        return;

                    case SerialCommand.RADIO_MODE:
                        // Acknowledgement only; the echoed mode is not read back.
                        if (!str.Contains("----mode ="))
                        {
                            return;
                        }
                        curCommand = SerialCommand.NONE;
                        return;

                    case SerialCommand.RADIO_CAL:
                        {
                            int calibrationKey;
                            // The text after '=' is trimmed, and its first two characters are
                            // dropped before it is parsed as hexadecimal, so a two-character
                            // prefix such as '0x' is expected. Example: ' 0x1F' parses to 31. A
                            // value that does not parse leaves curCommand set.
                            if (!str.Contains("key         ="))
                            {
                                return;
                            }
                            array = str.Split(new char[] { '=' });
                            if ((array[1].Length < 2) || !int.TryParse(array[1].Trim().Substring(2), NumberStyles.HexNumber, null, out calibrationKey))
                            {
                                return;
                            }
                            // Cleared before the modal box, so the command counts as finished
                            // while the user reads the calibration warning. Only a key that
                            // differs from the expected constant shows the warning.
                            curCommand = SerialCommand.NONE;
                            if (calibrationKey != 0x2001)
                            {
                                MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            return;
                        }
                    case SerialCommand.RADIO_CORPID:
                        {
                            string corpId;
                            if (!str.Contains("----corporate ID ="))
                            {
                                return;
                            }
                            // Assumes the trimmed line begins with the marker. It skips a fixed 19
                            // characters, one more than the 18-character marker, and then drops
                            // the last 4 characters of what remains.
                            corpId = str.Substring(0x13);
                            corpId = corpId.Substring(0, corpId.Length - 4);
                            if (configlist.Items[7].SubItems[1].Text != "<Encrypted>")
                            {
                                configlist.Items[7].SubItems[1].Text = corpId;
                            }
                            if (!cryptoOn.Checked)
                            {
                                cryptoKey.Text = corpId;
                            }
                            // corporateID is refreshed from the same text. A failed parse sets it
                            // to 0, and the command ends either way.
                            int.TryParse(corpId, out corporateID);
                            curCommand = SerialCommand.NONE;
                            return;
                        }
                    case SerialCommand.RADIO_KEY:
                        {
                            string key;
                            // There are three outcomes. 'Not Set' turns encryption off and shows
                            // corporateID in place of a key, so it relies on a corporate ID read
                            // earlier. 'Not Readable' marks encryption on with a placeholder and
                            // ticks cryptoAP. Any other text is taken as the passphrase itself and
                            // unticks cryptoAP.
                            if (!str.Contains("Key: "))
                            {
                                return;
                            }
                            // Masking is switched off before any text is written, so whichever key
                            // or placeholder follows is displayed unmasked in cryptoKey.
                            cryptoKey.UseSystemPasswordChar = false;
                            key = str.Substring("Key: ".Length);
                            if (key == "Not Set")
                            {
                                cryptoOn.Checked = cryptoAP.Checked = false;
                                // The chained assignment puts the same corporateID text into both
                                // the key box and configuration row 7, and passphrase is emptied.
                                cryptoKey.Text = configlist.Items[7].SubItems[1].Text = corporateID.ToString();
                                passphrase = "";
                            }
                            else if (key == "Not Readable")
                            {
                                cryptoOn.Checked = true;
                                cryptoKey.Text = passphrase = "<not shown>";
                                configlist.Items[7].SubItems[1].Text = "<Encrypted>";
                                cryptoAP.Checked = true;
                            }
                            else
                            {
                                cryptoOn.Checked = true;
                                cryptoAP.Checked = false;
                                cryptoKey.Text = passphrase = key;
                                configlist.Items[7].SubItems[1].Text = "<Encrypted>";
                            }
                            curCommand = SerialCommand.NONE;
                            return;
                        }
                    case SerialCommand.RADIO_GROUP:
                    case SerialCommand.RADIO_NETWORK:
                        // RADIO_GROUP and RADIO_NETWORK share one confirmation phrase, so either
                        // command ends on it.
                        if (!str.Contains("----network group ="))
                        {
                            return;
                        }
                        curCommand = SerialCommand.NONE;
                        return;

                    case SerialCommand.RADIO_STATS:
                        // The enable flag ticks the box only when its value is exactly 1. Each
                        // single-value line ends the command only when its value parses, and for
                        // the interval only when it lies in 1..24.
                        if (str.Contains("Radio Stats Enabled"))
                        {
                            uint statsEnabled;
                            array = str.Split(separator);
                            if (uint.TryParse(array[array.Length - 1], out statsEnabled))
                            {
                                radioStatsConfig.chkRadioStatsEnable.Checked = 1 == statsEnabled;
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else if (str.Contains("Radio Stats Interval"))
                        {
                            uint statsInterval;
                            array = str.Split(separator);
                            if (uint.TryParse(array[array.Length - 1], out statsInterval) && (statsInterval > 0) && (statsInterval <= 24))
                            {
                                radioStatsConfig.tbRadioStatsInterval.Text = statsInterval.ToString();
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else if (str.Contains("Radio Stats Settings"))
                        {
                            uint settingsEnabled;
                            uint settingsInterval;
                            // The combined line carries the flag in the fourth token and the
                            // interval in the fifth, as in 'Radio Stats Settings 1 12'. It ends
                            // the command even when neither value is valid.
                            array = str.Split(separator);
                            if (uint.TryParse(array[3], out settingsEnabled))
                            {
                                radioStatsConfig.chkRadioStatsEnable.Checked = 1 == settingsEnabled;
                            }
                            if (uint.TryParse(array[4], out settingsInterval) && (settingsInterval > 0) && (settingsInterval <= 24))
                            {
                                radioStatsConfig.tbRadioStatsInterval.Text = settingsInterval.ToString();
                            }
                            curCommand = SerialCommand.NONE;
                        }
                        return;

                    // Periodic check-in output and forced check-in replies share this branch. Each
                    // line carries one named value as its last space-separated token, and a value
                    // that fails to parse leaves the cell as it was. The Contains tests run in
                    // this order, so a line is taken by the first name it contains; a 'low
                    // battery' line, for instance, matches 'battery'.
                    case SerialCommand.NONE:
                    case SerialCommand.CHECKIN:
                        if (str.Contains("battery"))
                        {
                            array = str.Split(separator);
                            // Example: 'battery (3600mV)' has last token '(3600mV)'. Trimming the
                            // parentheses and removing 'mV' leaves '3600', which goes into report
                            // row 12.
                            array[array.Length - 1] = array[array.Length - 1].Trim(new char[] { '(', ')' });
                            reportlist.Items[12].SubItems[2].Text = array[array.Length - 1].Replace("mV", "");
                        }
                        else if (str.Contains("low batt"))
                        {
                            ushort lowBattery;
                            array = str.Split(separator);
                            // The unit and threshold lines accept only values that fit a ushort
                            // (0..65535). Each of them writes its number into a fixed report row.
                            if (ushort.TryParse(array[array.Length - 1], out lowBattery))
                            {
                                reportlist.Items[11].SubItems[2].Text = lowBattery.ToString();
                            }
                        }
                        else if (str.Contains("volumeUnits"))
                        {
                            ushort volumeUnits;
                            array = str.Split(separator);
                            if (ushort.TryParse(array[array.Length - 1], out volumeUnits))
                            {
                                reportlist.Items[0].SubItems[2].Text = volumeUnits.ToString();
                            }
                        }
                        else if (str.Contains("kFactorUnits"))
                        {
                            ushort kFactorUnits;
                            array = str.Split(separator);
                            if (ushort.TryParse(array[array.Length - 1], out kFactorUnits))
                            {
                                reportlist.Items[1].SubItems[2].Text = kFactorUnits.ToString();
                            }
                        }
                        else if (str.Contains("timebaseUnits"))
                        {
                            ushort timebaseUnits;
                            array = str.Split(separator);
                            if (ushort.TryParse(array[array.Length - 1], out timebaseUnits))
                            {
                                reportlist.Items[2].SubItems[2].Text = timebaseUnits.ToString();
                            }
                        }
                        else if (str.Contains("volumeToDate"))
                        {
                            float volumeToDate;
                            array = str.Split(separator);
                            // Float values are shown with the default float formatting of the
                            // current culture, so they are not rounded to a fixed number of
                            // places.
                            if (float.TryParse(array[array.Length - 1], out volumeToDate))
                            {
                                reportlist.Items[3].SubItems[2].Text = volumeToDate.ToString();
                            }
                        }
                        else if (str.Contains("volumeLastPeriod"))
                        {
                            float lastPeriod;
                            array = str.Split(separator);
                            if (float.TryParse(array[array.Length - 1], out lastPeriod))
                            {
                                dailyVolume.lblPreviousBatch.Text = "Previous Batch Flow Total: " + lastPeriod.ToString();
                                reportlist.Items[4].SubItems[2].Text = lastPeriod.ToString();
                            }
                        }
                        else if (str.Contains("volumeThisPeriod"))
                        {
                            float thisPeriod;
                            array = str.Split(separator);
                            if (float.TryParse(array[array.Length - 1], out thisPeriod))
                            {
                                dailyVolume.lblCurrentBatch.Text = "Current Batch Flow Total: " + thisPeriod.ToString();
                                reportlist.Items[5].SubItems[2].Text = thisPeriod.ToString();
                            }
                        }
                        else if (str.Contains("volumeThisMonth"))
                        {
                            float thisMonth;
                            array = str.Split(separator);
                            if (float.TryParse(array[array.Length - 1], out thisMonth))
                            {
                                dailyVolume.lblCurrentMonthFlowTotal.Text = "Current Month Flow Total: " + thisMonth.ToString();
                                reportlist.Items[10].SubItems[2].Text = thisMonth.ToString();
                            }
                            forcecheckin.Text = "Update Reported Sensor Values";
                            curCommand = SerialCommand.NONE;
                        }
                        else if (str.Contains("volumeLastMonth"))
                        {
                            float lastMonth;
                            array = str.Split(separator);
                            if (float.TryParse(array[array.Length - 1], out lastMonth))
                            {
                                dailyVolume.lbPreviousMonthFlowTotal.Text = "Previous Month Flow Total: " + lastMonth.ToString();
                            }
                        }
                        else if (str.Contains("flowAvg"))
                        {
                            float flowAvg;
                            array = str.Split(separator);
                            if (float.TryParse(array[array.Length - 1], out flowAvg))
                            {
                                reportlist.Items[6].SubItems[2].Text = flowAvg.ToString();
                            }
                        }
                        else if (str.Contains("flowInstant"))
                        {
                            float flowInstant;
                            array = str.Split(separator);
                            if (float.TryParse(array[array.Length - 1], out flowInstant))
                            {
                                reportlist.Items[7].SubItems[2].Text = flowInstant.ToString();
                            }
                        }
                        else if (str.Contains("K factor"))
                        {
                            float reportedKFactor;
                            array = str.Split(separator);
                            if (float.TryParse(array[array.Length - 1], out reportedKFactor))
                            {
                                // The K factor is shown with three decimals, matching the K Factor
                                // reply handled earlier.
                                reportlist.Items[8].SubItems[2].Text = reportedKFactor.ToString("0.000");
                            }
                            if (!bResettableTotalSupported)
                            {
                                forcecheckin.Text = "Update Reported Sensor Values";
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else if (str.Contains("volumeResettable"))
                        {
                            float resettableVolume;
                            array = str.Split(separator);
                            if (float.TryParse(array[array.Length - 1], out resettableVolume))
                            {
                                reportlist.Items[9].SubItems[2].Text = resettableVolume.ToString();
                            }
                            if (!bMonthlyTotalsSupported)
                            {
                                forcecheckin.Text = "Update Reported Sensor Values";
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        return;

                    // A BOOTLOADER_V1 line ends the command without recording a version. Every
                    // other line also ends it, so only the first line after the request is used.
                    case SerialCommand.SFFS_BLINFO:
                        if (str.Contains("BOOTLOADER_V1"))
                        {
                            curCommand = SerialCommand.NONE;
                        }
                        else
                        {
                            // The line is split on both '=' and space, so 'BLVER=3' gives
                            // ['BLVER', '3'] and bootloader_version 3. That value is passed to
                            // frmMain.checkforMainboardUpdate to show or hide the update marker.
                            // int.Parse throws if the second part is not a number.
                            array = str.Split(new char[] { '=', ' ' });
                            if (array[0] == "BLVER")
                            {
                                bootloader_version = int.Parse(array[1]);
                                curCommand = SerialCommand.NONE;
                                blUpdateAvailable.Visible = frmMain.checkforMainboardUpdate("node_bootloader", bootloader_version, false);
                            }
                            else
                            {
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        return;

                    case SerialCommand.SFFS_CREATE:
                    case SerialCommand.SFFS_WRITE:
                    case SerialCommand.SFFS_BOOTUPGRADE:
                    case SerialCommand.SFFS_APPUPGRADE:
                    case SerialCommand.SFFS_RADIOUPGRADE:
                    case SerialCommand.SFFS_ERASE:
                    case SerialCommand.SFFS_WRITE_DATA:
                    case SerialCommand.SFFS_CHECKFILE:
                        {
                            // During a radio upgrade, the text after '=' on a Version line becomes
                            // nfm.fwUpPrompt. The line is then still checked for OK or FAILED
                            // below.
                            if ((curCommand == SerialCommand.SFFS_RADIOUPGRADE) && str.Contains("Version"))
                            {
                                array = str.Split(new char[] { '=' });
                                nfm.fwUpPrompt = array[1].Trim();
                            }
                            // During an app upgrade, only a line containing both tested words is
                            // considered, and OK or FAILED are never checked. Each token starting
                            // with a lowercase 'r' overwrites fwUpPrompt with that token minus the
                            // 'r' and ends the command, so the last such token wins. The same line
                            // can also open the reboot warning at the top of the method.
                            if (curCommand == SerialCommand.SFFS_APPUPGRADE)
                            {
                                if (!str.Contains("Fenletec") || !str.Contains("module"))
                                {
                                    return;
                                }
                                array = str.Split(separator);
                                foreach (string word in array)
                                {
                                    if (word.StartsWith("r"))
                                    {
                                        nfm.fwUpPrompt = word.TrimStart(new char[] { 'r' });
                                        curCommand = SerialCommand.NONE;
                                    }
                                }
                                return;
                            }
                            // OK is tested before FAILED, so a line containing both counts as
                            // success. Lines containing neither leave curCommand unchanged.
                            if (str.Contains("OK"))
                            {
                                curCommand = SerialCommand.NONE;
                            }
                            else if (str.Contains("FAILED"))
                            {
                                curCommand = SerialCommand.ABORT;
                            }
                            return;
                        }

                    case SerialCommand.FTV2_BATCHMODE:
                        {
                            // The trailing space in the marker means a value must follow. A
                            // two-token line such as 'BATCHMODE true' is expected, and
                            // bool.TryParse accepts true or false in any letter case.
                            if (!str.Contains("BATCHMODE "))
                            {
                                break;
                            }
                            array = str.Split(separator);
                            if (array.Length == 2)
                            {
                                bool result;
                                if (bool.TryParse(array[1], out result))
                                {
                                    // Batch mode shows the batch labels and hides the monthly
                                    // ones. The month-zeroing menu items are enabled only when
                                    // monthly totals are supported and batch mode is off.
                                    bBatchMode = result;
                                    dailyVolume.lblCurrentBatch.Visible = bBatchMode;
                                    dailyVolume.lblPreviousBatch.Visible = bBatchMode;
                                    dailyVolume.lblCurrentMonthFlowTotal.Visible = !bBatchMode;
                                    dailyVolume.lbPreviousMonthFlowTotal.Visible = !bBatchMode;
                                    zeroThisMonthFlowTotalToolStripMenuItem.Enabled = bMonthlyTotalsSupported && !bBatchMode;
                                    zeroLastMonthsFlowTotalToolStripMenuItem.Enabled = bMonthlyTotalsSupported && !bBatchMode;
                                    zeroBtnOptions.enableBatchMode(bBatchMode);
                                    displayConfig.enableBatchMode(bBatchMode);
                                }
                                // Any two-token line ends the command, even if its value failed to
                                // parse. Another matching line is treated as a failure only if it
                                // contains ERROR.
                                curCommand = SerialCommand.NONE;
                            }
                            else if (str.Contains("ERROR"))
                            {
                                curCommand = SerialCommand.ABORT;
                            }
                            break;
                        }
                    case SerialCommand.FTV2_GRANDTOTAL_ZERO_ENABLE:
                        {
                            // Same two-token pattern as BATCHMODE: the flag is passed on when it
                            // parses, and a line containing ERROR aborts.
                            if (!str.Contains("GRANDTOTAL_ZERO_ENABLE "))
                            {
                                break;
                            }
                            array = str.Split(separator);
                            if (array.Length == 2)
                            {
                                bool grandTotalZeroEnable;
                                if (bool.TryParse(array[1], out grandTotalZeroEnable))
                                {
                                    zeroBtnOptions.enableBatchGrandTotalZeroEnable(grandTotalZeroEnable);
                                }
                                curCommand = SerialCommand.NONE;
                            }
                            else if (str.Contains("ERROR"))
                            {
                                curCommand = SerialCommand.ABORT;
                            }
                            break;
                        }
                    case SerialCommand.FTV2_BATCH_ZERO_ENABLE:
                        {
                            // Same pattern again, this time for the batch zero flag.
                            if (!str.Contains("BATCH_ZERO_ENABLE "))
                            {
                                break;
                            }
                            array = str.Split(separator);
                            if (array.Length == 2)
                            {
                                bool batchZeroEnable;
                                if (bool.TryParse(array[1], out batchZeroEnable))
                                {
                                    zeroBtnOptions.enableBatchZeroEnable(batchZeroEnable);
                                }
                                curCommand = SerialCommand.NONE;
                            }
                            else if (str.Contains("ERROR"))
                            {
                                curCommand = SerialCommand.ABORT;
                            }
                            break;
                        }
                    case SerialCommand.FTV2_ZERO_VOLUMERESETTABLE:
                        {
                            // The confirmation alone zeroes the resettable total shown in report
                            // row 9; no value is read from the line.
                            if (!str.Contains("RESETTABLE_TOTAL_ZEROED"))
                            {
                                break;
                            }
                            reportlist.Items[9].SubItems[2].Text = "0";
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                    case SerialCommand.FTV2_RESETTABLE_MODE:
                        {
                            if (!str.Contains("Resettable Mode ="))
                            {
                                break;
                            }
                            // RemoveEmptyEntries drops empty pieces, for example from a trailing
                            // '='. The value must fit a byte (0..255). byte.TryParse allows
                            // surrounding spaces, and any two-part line ends the command.
                            array = str.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                            if (array.Length != 2)
                            {
                                break;
                            }
                            byte resettableMode;
                            if (byte.TryParse(array[1], out resettableMode))
                            {
                                zeroBtnOptions.setResettableMode(resettableMode);
                            }
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                    case SerialCommand.FTV2_RESETTABLE_PERIOD:
                        {
                            if (!str.Contains("Resettable Period ="))
                            {
                                break;
                            }
                            // Same rules as the resettable mode line above.
                            array = str.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                            if (array.Length != 2)
                            {
                                break;
                            }
                            byte resettablePeriod;
                            if (byte.TryParse(array[1], out resettablePeriod))
                            {
                                zeroBtnOptions.setResettablePeriod(resettablePeriod);
                            }
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                    case SerialCommand.FTV2_DISPLAY_CONFIG:
                        {
                            if (!str.Contains("Display Config = "))
                            {
                                break;
                            }
                            array = str.Split(new char[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                            ushort displayConfigValue;
                            // The command ends as soon as the marker is seen. The 16-bit value is
                            // passed on only when it parses.
                            if ((array.Length == 2) && ushort.TryParse(array[1], out displayConfigValue))
                            {
                                displayConfig.fillDisplayConfig(displayConfigValue);
                            }
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                    case SerialCommand.CLOCK:
                        {
                            DateTime time;
                            if (!str.Contains("Current Time:"))
                            {
                                break;
                            }
                            // Everything after the first colon is parsed as a date and time in the
                            // current culture. If that fails, the clock is treated as unset: the
                            // user is warned and the command aborts, with ABORT set only after the
                            // modal box closes.
                            if (DateTime.TryParse(str.Substring((str.IndexOf(':') + 1)).Trim(), out time))
                            {
                                clockselect.Value = time;
                                curCommand = SerialCommand.NONE;
                            }
                            else
                            {
                                MessageBox.Show("The clock is not set.\nPlease set the clock to the current time.", "Clock Not Set", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                curCommand = SerialCommand.ABORT;
                            }
                            break;
                        }
                    case SerialCommand.MODQ_CONTRACT_DAY_OF_MONTH:
                        {
                            if (!str.Contains("contractDayofMonth ="))
                            {
                                break;
                            }
                            array = str.Split(separator);
                            ushort dayOfMonth;
                            // The day is placed in January of a fixed year, so any day from 1 to
                            // 31 is accepted. A 0, or a number above 31, makes the DateTime
                            // constructor throw ArgumentOutOfRangeException.
                            if (!ushort.TryParse(array[array.Length - 1].Trim(), out dayOfMonth))
                            {
                                break;
                            }
                            contractDayofMonth.Value = new DateTime(0x7de, 1, (int)dayOfMonth);
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                    case SerialCommand.FTV2_UNITS:
                        {
                            // Each Units line ends the command even when its value fails to parse.
                            // Volume units go to fillVolumeUnits and K-factor units go to
                            // fillKfactorUnits.
                            if (str.Contains("Volume Units ="))
                            {
                                ushort volumeUnitsValue;
                                array = str.Split(separator);
                                if (ushort.TryParse(array[array.Length - 1], out volumeUnitsValue))
                                {
                                    fillVolumeUnits(volumeUnitsValue);
                                }
                                curCommand = SerialCommand.NONE;
                            }
                            else if (str.Contains("K-Factor Units ="))
                            {
                                int kFactorUnitsValue;
                                array = str.Split(separator);
                                if (int.TryParse(array[array.Length - 1], out kFactorUnitsValue))
                                {
                                    fillKfactorUnits(kFactorUnitsValue);
                                }
                                curCommand = SerialCommand.NONE;
                            }
                            else
                            {
                                if (!str.Contains("Timebase Units ="))
                                {
                                    break;
                                }
                                int timebaseUnitsValue;
                                array = str.Split(separator);
                                if (int.TryParse(array[array.Length - 1], out timebaseUnitsValue))
                                {
                                    // Only timebase values 0..3 select an entry in
                                    // cbTimebaseUnits. Any other number leaves the selection
                                    // unchanged and only reports the problem in the status bar.
                                    if ((timebaseUnitsValue >= 0) && (timebaseUnitsValue <= 3))
                                    {
                                        cbTimebaseUnits.SelectedIndex = timebaseUnitsValue;
                                    }
                                    else
                                    {
                                        statuslabel.Text = "Invalid Timebase units: Selections are numbered 0 to 3";
                                    }
                                }
                                curCommand = SerialCommand.NONE;
                            }
                            break;
                        }
                    case SerialCommand.FTV2_CONTRACT_PERIOD:
                        {
                            if (!str.Contains("contractPeriod ="))
                            {
                                break;
                            }
                            array = str.Split(separator);
                            array[array.Length - 2] = array[array.Length - 2].Trim();
                            // The last token must be 'hour:minute'. '6:30' sets contractHour to
                            // 06:30 on a fixed date. Convert.ToUInt16 throws on non-numbers, and
                            // the DateTime constructor throws for an hour above 23 or a minute
                            // above 59.
                            string[] timeParts = array[array.Length - 1].Trim().Split(new char[] { ':' });
                            if (timeParts.Length != 2)
                            {
                                break;
                            }
                            ushort hour = Convert.ToUInt16(timeParts[0]);
                            ushort minute = Convert.ToUInt16(timeParts[1]);
                            contractHour.Value = new DateTime(0x7de, 1, 1, (int)hour, (int)minute, 0);
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                    case SerialCommand.FTV2_CLEAR_VOL:
                        {
                            if (!str.Contains("Clear"))
                            {
                                break;
                            }
                            array = str.Split(separator);
                            array[array.Length - 2] = array[array.Length - 2].Trim();
                            // The last token names what was cleared. string.Compare here is
                            // case-sensitive, so an unrecognised word zeroes nothing but still
                            // ends the command.
                            string strA = array[array.Length - 1].Trim();
                            // 'All' zeroes report rows 3, 4, 5, 9 and 10 and all four daily-volume
                            // labels. The other words each zero only their matching row and label;
                            // LastMonth zeroes only the label.
                            if (string.Compare("All", strA) == 0)
                            {
                                reportlist.Items[3].SubItems[2].Text = "0";
                                reportlist.Items[4].SubItems[2].Text = "0";
                                reportlist.Items[5].SubItems[2].Text = "0";
                                reportlist.Items[9].SubItems[2].Text = "0";
                                reportlist.Items[10].SubItems[2].Text = "0";
                                dailyVolume.lblCurrentMonthFlowTotal.Text = "Current Month Flow Total: 0";
                                dailyVolume.lbPreviousMonthFlowTotal.Text = "Previous Month Flow Total: 0";
                                dailyVolume.lblCurrentBatch.Text = "Current Batch Flow Total: 0";
                                dailyVolume.lblPreviousBatch.Text = "Previous Batch Flow Total: 0";
                            }
                            else if (string.Compare("Yesterday", strA) == 0)
                            {
                                reportlist.Items[4].SubItems[2].Text = "0";
                                dailyVolume.lblPreviousBatch.Text = "Previous Batch Flow Total: 0";
                            }
                            else if (string.Compare("Today", strA) == 0)
                            {
                                reportlist.Items[5].SubItems[2].Text = "0";
                                dailyVolume.lblCurrentBatch.Text = "Current Batch Flow Total: 0";
                            }
                            else if (string.Compare("ThisMonth", strA) == 0)
                            {
                                reportlist.Items[10].SubItems[2].Text = "0";
                                dailyVolume.lblCurrentMonthFlowTotal.Text = "Current Month Flow Total: 0";
                            }
                            else if (string.Compare("LastMonth", strA) == 0)
                            {
                                dailyVolume.lbPreviousMonthFlowTotal.Text = "Previous Month Flow Total: 0";
                            }
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                    case SerialCommand.FTV2_LOG_SHOW:
                        // The log dump is a series of comma-separated LOG records, mixed with the
                        // same volume summary lines seen in a check-in, and it ends with a lone
                        // '!'. Field 0 of a record is not read. A record with fewer than five
                        // fields, or any field that fails to parse, is skipped.
                        if (str.Contains("LOG"))
                        {
                            uint logSeconds;
                            float logVolume;
                            ushort logUnits;
                            ushort logFactor;
                            array = str.Split(commaSeparator, StringSplitOptions.RemoveEmptyEntries);
                            if (array.Length < 5)
                            {
                                return;
                            }
                            if (!uint.TryParse(array[1], out logSeconds) || !float.TryParse(array[2], out logVolume) || !ushort.TryParse(array[3], out logUnits) || !ushort.TryParse(array[4], out logFactor))
                            {
                                return;
                            }
                            // Seconds are counted from midnight on the first of January of a fixed
                            // base year. Example: 'LOG,86400,12.5,2,1000' adds a row stamped one
                            // day after that base, with 12.5, gallons and factor 1.000.
                            DateTime logTime = new DateTime(0x7d0, 1, 1, 0, 0, 0).AddSeconds((double)logSeconds);
                            // The factor arrives in thousandths, so 1250 becomes 1.250.
                            decimal factor = logFactor / 1000.0M;
                            ListViewItem item = dailyVolume.volumeLog.Items.Add(logTime.ToString("MM/dd/yy HH:mm"));
                            item.SubItems.Add(logVolume.ToString());
                            // A unit code not listed here adds no unit cell, so that row's factor
                            // lands in the unit column.
                            switch (logUnits)
                            {
                                case 2:
                                    item.SubItems.Add("gallons");
                                    break;

                                case 3:
                                    item.SubItems.Add("barrels");
                                    break;

                                case 4:
                                    item.SubItems.Add("cubic centimeters");
                                    break;

                                case 6:
                                    item.SubItems.Add("liters");
                                    break;

                                case 7:
                                    item.SubItems.Add("cubic meters");
                                    break;

                                case 8:
                                    item.SubItems.Add("cubic feet");
                                    break;

                                case 9:
                                    item.SubItems.Add("thousand cubic feet");
                                    break;
                            }
                            item.SubItems.Add(factor.ToString("0.000"));
                        }
                        else if (str.Contains("volumeLastMonth"))
                        {
                            float logLastMonth;
                            array = str.Split(separator);
                            if (!float.TryParse(array[array.Length - 1], out logLastMonth))
                            {
                                return;
                            }
                            dailyVolume.lbPreviousMonthFlowTotal.Text = "Previous Month Flow Total: " + logLastMonth.ToString();
                        }
                        else if (str.Contains("volumeThisMonth"))
                        {
                            float logThisMonth;
                            array = str.Split(separator);
                            if (!float.TryParse(array[array.Length - 1], out logThisMonth))
                            {
                                return;
                            }
                            dailyVolume.lblCurrentMonthFlowTotal.Text = "Current Month Flow Total: " + logThisMonth.ToString();
                            reportlist.Items[10].SubItems[2].Text = logThisMonth.ToString();
                        }
                        else if (str.Contains("volumeThisPeriod"))
                        {
                            float logThisPeriod;
                            array = str.Split(separator);
                            if (!float.TryParse(array[array.Length - 1], out logThisPeriod))
                            {
                                return;
                            }
                            dailyVolume.lblCurrentBatch.Text = "Current Batch Flow Total: " + logThisPeriod.ToString();
                        }
                        else if (str.Contains("volumeLastPeriod"))
                        {
                            float logLastPeriod;
                            array = str.Split(separator);
                            if (!float.TryParse(array[array.Length - 1], out logLastPeriod))
                            {
                                return;
                            }
                            dailyVolume.lblPreviousBatch.Text = "Previous Batch Flow Total: " + logLastPeriod.ToString();
                            reportlist.Items[4].SubItems[2].Text = logLastPeriod.ToString();
                        }
                        else
                        {
                            // A lone '!' ends the dump: columns are sized to their headers and
                            // curCommand is cleared. Rows added earlier stay in volumeLog, because
                            // this method never clears it.
                            if (str != "!")
                            {
                                break;
                            }
                            dailyVolume.volumeLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                            curCommand = SerialCommand.NONE;
                        }
                        break;

                    case SerialCommand.FTV2_LOG_REGISTERS:
                        // 'Disabled' does not contain 'Enabled' with a capital E, so the two
                        // replies cannot be confused. Either one sets the Modbus logging menu
                        // check and ends the command.
                        if (!str.Contains("Enabled"))
                        {
                            if (str.Contains("Disabled"))
                            {
                                LogViaModbusToolStripMenuItem.Checked = false;
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else
                        {
                            LogViaModbusToolStripMenuItem.Checked = true;
                            curCommand = SerialCommand.NONE;
                        }
                        break;

                    case SerialCommand.FTV2_LOG_ERASE:
                        // The erase command ends only on a line that, once trimmed, is exactly
                        // '!'.
                        if (str == "!")
                        {
                            curCommand = SerialCommand.NONE;
                        }
                        break;

                    case SerialCommand.FTV2_LCD_ALWAYS_ON:
                        // TRUE and FALSE are matched in upper case only. Row 13 and the menu check
                        // both follow the value, and any other line is ignored.
                        if (str.Contains("TRUE"))
                        {
                            configlist.Items[13].SubItems[1].Text = "Yes";
                            LCDAlwaysOnToolStripMenuItem.Checked = true;
                            curCommand = SerialCommand.NONE;
                        }
                        else if (str.Contains("FALSE"))
                        {
                            configlist.Items[13].SubItems[1].Text = "No";
                            LCDAlwaysOnToolStripMenuItem.Checked = false;
                            curCommand = SerialCommand.NONE;
                        }
                        break;

                    case SerialCommand.FTV2_LOW_FLOW_CUTOFF:
                        {
                            if (!str.Contains("Low Flow Cutoff ="))
                            {
                                break;
                            }
                            // Exactly one '=' is required. The value is shown with four decimals,
                            // so '0.5' displays as 0.5000, and the command ends even if the value
                            // fails to parse.
                            array = str.Split(new char[] { '=' });
                            if (array.Length != 2)
                            {
                                break;
                            }
                            float lowFlowCutoff;
                            if (float.TryParse(array[1].Trim(new char[] { ' ' }), out lowFlowCutoff))
                            {
                                tbLowFlowCutoff.Text = lowFlowCutoff.ToString("0.0000");
                            }
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                }
            }
        }
    }
}
