/*
 * Reads each line of ASCII text from a D2 counter and updates the form's state and controls from
 * it. Each line is first cleaned by stripping line endings and the '>' prompt. It is then routed
 * by the pending command in curCommand. Each case looks for the reply its command expects, fills
 * rows of d2configlist (settings) or reportlist (counter report), and resets curCommand to NONE
 * once the closing line arrives, so the lines of a multi-line reply keep landing in the same case.
 * Firmware replies also set the feature flags other members read. Only when no command, or a
 * check-in, is pending does text reach the report parser at the end.
 */
namespace SyreMex
{
    using System;
    using System.IO.Ports;
    using System.IO.Compression;
    using System.Management;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;

    public partial class frmCounter : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_RemoteSwitch
    {
        #region String parsing

        /// <summary>
        /// function to parse ascii responses
        /// </summary>
        /// <param name="s">string s being parsed</param>
        private void StringParser(string s)
        {
            // split holds the line-ending characters cut from the end of each line. split_prompt
            // breaks replies on single spaces, so a run of spaces yields empty tokens and the
            // token counts tested below depend on exact spacing.
            char[] split = { '\r', '\n' };
            char[] split_prompt = { ' ' };
            String[] sarr;

            // Trailing CR/LF go first. Then each '>' prompt becomes a space, which Trim removes
            // along with the surrounding blanks, so "> Vendor: X\r\n" becomes "Vendor: X". The
            // cases below match on refined; only the marker and RETURN checks look at the raw
            // text.
            String refined = s.TrimEnd(split);
            refined = refined.Replace('>', ' ');
            refined = refined.Trim();

            // The raw text is lowercased before the search, so either marker word matches in any
            // letter case; the "module" test then runs on the cleaned line.
            if ((s.ToLower().Contains("fenletec") || s.ToLower().Contains("lanteria")))
            {
                if (refined.ToLower().Contains("module"))
                {
                    // A new warning window is opened only when none exists or the previous one has
                    // been closed and disposed, so repeated lines don't stack windows.
                    if (this.rebootWarning == null || this.rebootWarning.IsDisposed)
                    {
                        this.rebootWarning = new frmRebootWarning(this.deviceName, frmRebootWarning.RB_MSG.DC);
                        this.rebootWarning.Show();
                        this.rebootWarning.BringToFront();
                    }
                }
            }

            /* D2 return to main */
            if (this.curCommand == D2Command.RETURN && s.Contains("\r\n"))
            {
                // RETURN is finished by any line carrying a CR LF pair. The raw s is tested
                // because refined has already lost its line ending. The line is consumed here and
                // reaches neither the switch nor the report parser.
                this.curCommand = D2Command.NONE;
                return;
            }

            /*
             * Split plain text into parameters and process the parameter set
             */
            switch (this.curCommand)
            {
                // Each case tests only for the reply its command produces. Lines that don't match
                // return without changing anything, so echoes and intermediate lines are dropped
                // while the command stays pending.
                case D2Command.PROGRAM_MODE:
                    if (refined.Contains("PROGRAM MODE"))
                    {
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.LIST:
                    if (refined.Contains("current node ID"))
                    {
                        // "current node ID 7" splits into four tokens with the ID last; it goes to
                        // row 1 and the Modbus ID box. Any other token count leaves LIST pending.
                        sarr = refined.Split(split_prompt);
                        if (sarr.Length == 4)
                        {
                            this.d2configlist.Items[1].SubItems[1].Text = sarr[3];
                            this.modbusidbox.Text = sarr[3];

                            this.curCommand = D2Command.NONE;
                            return;
                        }
                    }
                    return;
                case D2Command.INFO:
                    // INFO stays pending across several reply lines (device name, vendor, firmware
                    // versions) and ends only at the "Radio Firmware" branch, so that line is
                    // expected last.
                    if (refined.Contains("Device Name"))
                    {
                        // The split on ':' must give exactly two parts, so a value that itself
                        // contains a colon is ignored.
                        sarr = refined.Split(new char[] { ':' });
                        if (sarr.Length == 2)
                        {
                            sarr[1] = sarr[1].Trim();

                            // Any type other than the two accepted ones sets curCommand to ABORT.
                            // No case matches ABORT, so later lines fall to the default case and
                            // are dropped. The warning box blocks until it is dismissed.
                            if (sarr[1] != "COUNTER_INTERFACE" && sarr[1] != "COUNTER_INTERFACE_REMOTE_SWITCH")
                            {
                                this.curCommand = D2Command.ABORT;
                                string msg = "A different device type has been detected.\n\nPlease confirm that the connected device is a D2 Counter or Counter Stick\n\nDetails:\n  Supported Device Type: COUNTER_INTERFACE" +
                                    "\n  Detected Device Type  : " + sarr[1];
                                string title = "Device Type Conflict";
                                MessageBoxButtons buttons = MessageBoxButtons.OK;
                                MessageBoxIcon icon = MessageBoxIcon.Warning;
                                MessageBox.Show(msg, title, buttons, icon);
                                return;
                            }

                            if (sarr[1] == "COUNTER_INTERFACE_REMOTE_SWITCH")
                            {
                                // The detected type selects the form layout through switchConfig,
                                // and row 0 gets a matching label.
                                this.switchConfig(frmCounter.CounterType.REMOTE_SWITCH);
                                this.d2configlist.Items[0].SubItems[1].Text = "REMOTE SW";
                            }
                            else
                            {
                                this.switchConfig(frmCounter.CounterType.COUNTER);
                                this.d2configlist.Items[0].SubItems[1].Text = "COUNTER";
                            }
                            return;
                        }
                    }
                    else if (refined.Contains("Vendor"))
                    {
                        sarr = refined.Split(new char[] { ':' });
                        if (sarr.Length == 2)
                        {
                            // The trimmed vendor name is handed to ToolkitLocale together with
                            // this form; INFO stays pending.
                            ToolkitLocale.HandleVendorName(this, sarr[1].Trim());
                            return;
                        }
                    }
                    else if (refined.Contains("AP Firmware"))
                    {
                        sarr = refined.Split(new char[] { ':' });
                        if (sarr.Length == 2)
                        {
                            sarr[1] = sarr[1].Trim();
                            // The version arrives with a leading 'r', e.g. "r0.23"; dropping it
                            // leaves "0.23" for row 4 and for parsing. The invariant culture makes
                            // '.' the decimal separator on any PC locale.
                            sarr[1] = sarr[1].TrimStart(new char[] { 'r' });
                            this.d2configlist.Items[4].SubItems[1].Text = sarr[1];

                            decimal ap_fw;
                            // A failed parse leaves ap_fw at 0, so every "below version" branch
                            // applies. Example: 0.23 turns on corporate ID, relay toggle, relay
                            // mode, message failsafe, state change check-in and RSD support,
                            // leaves latch support off (needs 0.29) and disables encryption (needs
                            // 0.72).
                            decimal.TryParse(sarr[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out ap_fw);
                            // ap_corpID_supported is only ever raised here and bootload_supported
                            // only lowered, so a value set elsewhere survives a version that fails
                            // the test.
                            if (ap_fw >= 0.12m)
                            {
                                this.ap_corpID_supported = true;
                            }
                            if (ap_fw < 0.02m)
                            {
                                this.bootload_supported = false;
                            }
                            if (ap_fw >= 0.19m)
                            {
                                this.relay_toggle_supported = true;
                                // The relay toggle menu item is shown or hidden with the flag, so
                                // firmware older than 0.19 hides the setting.
                                this.relayToggleTimeSettingToolStripMenuItem.Visible = true;
                            }
                            else
                            {
                                this.relayToggleTimeSettingToolStripMenuItem.Visible = false;
                            }
                            if (ap_fw >= 0.14m)
                            {
                                this.relay_mode_supported = true;
                            }
                            else
                            {
                                // Below 0.14, the relay 1 mode, relay 2 mode and relay alarm rows
                                // (14, 16 and 18) read "not supported" instead of a value.
                                this.d2configlist.Items[14].SubItems[1].Text = "not supported";
                                this.d2configlist.Items[16].SubItems[1].Text = "not supported";
                                this.d2configlist.Items[18].SubItems[1].Text = "not supported";
                            }
                            if (ap_fw >= 0.16m)
                            {
                                this.relay_mesg_failsafe_supported = true;
                            }
                            else
                            {
                                // Row 19, the relay timeout, needs 0.16 in the same way.
                                this.d2configlist.Items[19].SubItems[1].Text = "not supported";
                            }
                            if (ap_fw >= 0.22m)
                            {
                                // State change check-in, RSD and latch support are set both ways,
                                // so an older version clears flags a newer reading had raised.
                                this.state_change_checkin_supported = true;
                            }
                            else
                            {
                                this.d2configlist.Items[13].SubItems[1].Text = "not supported";
                                this.state_change_checkin_supported = false;
                            }
                            if (ap_fw >= 0.23m)
                            {
                                this.RSD_supported = true;
                            }
                            else
                            {
                                this.RSD_supported = false;
                            }
                            if (ap_fw >= 0.29m)
                            {
                                this.state_change_latch_supported = true;
                            }
                            else
                            {
                                this.state_change_latch_supported = false;
                            }
                            if (ap_fw < 0.72m)
                            {
                                // The chained assignment stores false in cryptoOn.Enabled, then
                                // cryptoOn.Checked, then encryption_supported, so old firmware
                                // both clears and locks the checkbox. The radio branch applies the
                                // same rule, and nothing here sets encryption support back on.
                                this.encryption_supported = this.cryptoOn.Checked = this.cryptoOn.Enabled = false;
                            }

                            // frmMain compares the parsed version with the available mainboard
                            // firmware, and the update indicator follows its answer.
                            if (frmMain.checkforMainboardUpdate("counter_stick", ap_fw, false))
                            {
                                this.updateAvailable.Visible = true;
                            }
                            else
                            {
                                this.updateAvailable.Visible = false;
                            }
                            return;
                        }
                    }
                    else if (refined.Contains("Radio Firmware"))
                    {
                        sarr = refined.Split(new char[] { ':' });
                        if (sarr.Length == 2)
                        {
                            sarr[1] = sarr[1].Trim();
                            sarr[1] = sarr[1].TrimStart(new char[] { 'r' });
                            decimal radio_fw;
                            radio_fw = 0;
                            decimal.TryParse(sarr[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out radio_fw);
                            // Radio versions of 128 or more carry a sleep marker. Subtracting 128
                            // turns 130.45 into 2.45, shown as "2.45 (sleeping)". The thresholds
                            // below compare the corrected value.
                            if (radio_fw >= 128)
                            {
                                radio_fw -= 128;
                                sarr[1] = radio_fw.ToString() + " (sleeping)";
                            }
                            this.d2configlist.Items[5].SubItems[1].Text = sarr[1];

                            // Example: 2.45 gives corporate ID support, keeps bootloading, has no
                            // range mode (needs 2.48) and disables encryption (needs 2.5).
                            if (radio_fw >= 2.38m)
                            {
                                this.radio_corpID_supported = true;
                            }
                            if (radio_fw < 2)
                            {
                                this.radio_bootload_supported = false;
                            }
                            if (radio_fw < 2.48m)
                            {
                                this.range_mode_supported = false;
                            }
                            else
                            {
                                this.range_mode_supported = true;
                            }
                            if (radio_fw < 2.5m)
                            {
                                this.encryption_supported = this.cryptoOn.Checked = this.cryptoOn.Enabled = false;
                            }
                            if (frmMain.checkforRadioUpdate("spiNode_300mw", radio_fw))
                            {
                                this.radioupdateAvailable.Visible = true;
                            }
                            else
                            {
                                this.radioupdateAvailable.Visible = false;
                            }
                            // The "(sleeping)" suffix added above is what raises the radio
                            // warning, whatever the corrected version is.
                            if (sarr[1].Contains("sleeping"))
                            {
                                this.radioWarning.Visible = true;
                            }
                            else
                            {
                                this.radioWarning.Visible = false;
                            }

                            // This line closes the INFO exchange.
                            this.curCommand = D2Command.NONE;
                            return;
                        }
                    }
                    return;
                case D2Command.ID:
                    if (refined.Contains("Modbus ID set to"))
                    {
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.DEVNAME:
                    if (refined.Contains("DEVICE NAME set to"))
                    {
                        // "DEVICE NAME set to" with nothing after it gives four tokens and means
                        // no name is stored; with one more token, that token is the name. A name
                        // containing spaces yields more tokens, matches neither count, and leaves
                        // DEVNAME pending.
                        sarr = refined.Split(split_prompt);
                        if (sarr.Length == 4)
                        {
                            this.d2configlist.Items[2].SubItems[1].Text = "not set";
                            this.nodenamebox.Text = String.Empty;

                            this.curCommand = D2Command.NONE;
                            return;
                        }
                        if (sarr.Length == 5)
                        {
                            this.d2configlist.Items[2].SubItems[1].Text = sarr[4].Trim();
                            this.nodenamebox.Text = sarr[4].Trim();

                            this.curCommand = D2Command.NONE;
                            return;
                        }
                    }
                    return;
                case D2Command.RADIO:
                    // "NOT CONNECTED" must be tested before "CONNECTED", which it contains. A
                    // remote switch shows "GATEWAY" in row 3 whatever the link state.
                    if (refined.Contains("NOT CONNECTED"))
                    {
                        this.d2configlist.Items[3].SubItems[1].Text = "DISCONNECTED";
                        if (this.curType == CounterType.REMOTE_SWITCH)
                        {
                            this.d2configlist.Items[3].SubItems[1].Text = "GATEWAY";
                        }
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    if (refined.Contains("RSSI="))
                    {
                        // "RSSI=-72" is split on '=' and the value must fit an sbyte (-128 to
                        // 127); row 3 then reads "Connected -72dBm". The command stays pending
                        // until the CONNECTED line.
                        sarr = refined.Split(new char[] { '=' });
                        sbyte rssi;
                        if (sarr.Length == 2 && sbyte.TryParse(sarr[1], out rssi))
                        {
                            this.d2configlist.Items[3].SubItems[1].Text = "Connected " + rssi.ToString() + "dBm";
                            return;
                        }
                        return;
                    }
                    if (refined.Contains("CONNECTED"))
                    {
                        // The CONNECTED line overwrites row 3 only while it still reads "Unknown",
                        // so an RSSI reading shown earlier in the same reply is kept.
                        if (this.d2configlist.Items[3].SubItems[1].Text == "Unknown")
                        {
                            this.d2configlist.Items[3].SubItems[1].Text = "CONNECTED";
                        }
                        if (this.curType == CounterType.REMOTE_SWITCH)
                        {
                            this.d2configlist.Items[3].SubItems[1].Text = "GATEWAY";
                        }
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    if (refined.Contains("* invalid operand"))
                    {
                        // A rejected radio status command answers "* invalid operand", and row 3
                        // falls back to "Unknown".
                        this.d2configlist.Items[3].SubItems[1].Text = "Unknown";
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RADIO_POWER:
                    // RADIO_POWER completes once the firmware reports the new power; the value
                    // itself is read later by RADIO_SHOW.
                    if (refined.Contains("----power ="))
                    {
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RADIO_SHOW:
                    // RADIO_SHOW receives a block of setting lines, each handled by one branch. It
                    // ends only at the "uart1_baud =" line, which is expected last.
                    if (refined.Contains("Radio group select"))
                    {
                        // "Radio group select 3" carries the group as the fourth token. Row 9
                        // always shows it, but the combo box moves only when the number is a valid
                        // item index.
                        sarr = refined.Split(split_prompt);
                        int group;
                        if (!int.TryParse(sarr[3], out group))
                        {
                            return;
                        }
                        this.d2configlist.Items[9].SubItems[1].Text = sarr[3];
                        if (group >= 0 && group < this.radiogroupbox.Items.Count)
                        {
                            this.radiogroupbox.SelectedIndex = group;
                        }
                        return;
                    }
                    else if (refined.Contains("radio_power ="))
                    {
                        sarr = refined.Split(new char[] { '=' });
                        if (sarr.Length == 2)
                        {
                            sarr[1] = sarr[1].Trim();
                            // The power is read as an unsigned 16-bit value and shown signed:
                            // (short)65516 is -20. Convert.ToUInt16 throws on text that isn't a
                            // whole number from 0 to 65535.
                            ushort power = Convert.ToUInt16(sarr[1]);
                            this.d2configlist.Items[10].SubItems[1].Text = ((short)power).ToString();
                            if (this.range_mode_supported)
                            {
                                // With range mode supported, only 65516 (-20 signed) counts as
                                // short range, index 1 of the range box; every other value is long
                                // range, index 0.
                                if (power == 65516)
                                {
                                    this.d2configlist.Items[11].SubItems[1].Text = "Short Range";
                                    this.radiorangebox.SelectedIndex = 1;
                                }
                                else
                                {
                                    this.d2configlist.Items[11].SubItems[1].Text = "Long Range";
                                    this.radiorangebox.SelectedIndex = 0;
                                }
                            }
                            else
                            {
                                this.d2configlist.Items[11].SubItems[1].Text = "not supported";
                            }
                            return;
                        }
                    }
                    else if (refined.Contains("node_address ="))
                    {
                        sarr = refined.Split(new char[] { '=' });
                        if (sarr.Length == 2)
                        {
                            sarr[1] = sarr[1].Trim();
                            // The node address goes to row 6 as text, unparsed.
                            d2configlist.Items[6].SubItems[1].Text = sarr[1];
                            return;
                        }
                    }
                    else if (refined.Contains("corporate ID ="))
                    {
                        sarr = refined.Split(new char[] { '=' });
                        // TryParse writes straight into corporateID, so the field takes the parsed
                        // ID, or 0 if parsing fails. int.TryParse accepts surrounding blanks, so
                        // the untrimmed text still parses. Row 7 keeps "<Encrypted>" once
                        // encryption has been reported, and cryptoKey shows the ID only while
                        // encryption is off.
                        if (sarr.Length == 2 && int.TryParse(sarr[1], out this.corporateID))
                        {
                            sarr[1] = sarr[1].Trim();
                            if (this.d2configlist.Items[7].SubItems[1].Text != "<Encrypted>")
                            {
                                this.d2configlist.Items[7].SubItems[1].Text = sarr[1];
                            }
                            if (!this.cryptoOn.Checked)
                            {
                                this.cryptoKey.Text = sarr[1];
                            }
                            return;
                        }
                    }
                    else if (refined.Contains("network ="))
                    {
                        sarr = refined.Split(new char[] { '=' });
                        if (sarr.Length == 2)
                        {
                            sarr[1] = sarr[1].Trim();
                            // Trailing dashes after the number are dropped, so "5----" becomes 5
                            // before reaching set_radionetworkbox. A non-numeric value is ignored
                            // and RADIO_SHOW stays pending.
                            sarr[1] = sarr[1].TrimEnd(new char[] { '-' });
                            int nid;
                            if (!int.TryParse(sarr[1], out nid))
                            {
                                return;
                            }
                            this.set_radionetworkbox(nid);
                            return;
                        }
                    }
                    else if (refined.Contains("uart1_baud ="))
                    {
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RADIO_CAL:
                    if (refined.Contains("key         ="))
                    {
                        sarr = refined.Split(new char[] { '=' });
                        int key;
                        // The key is hex after a two-character prefix. "0x2001" loses its first
                        // two characters, and "2001" parses as hex to 8193, which passes the
                        // check. Any other key clears the command and shows the calibration
                        // warning. Unparsable text leaves RADIO_CAL pending with no warning.
                        if (sarr[1].Length < 2 || !int.TryParse(sarr[1].Trim().Substring(2), System.Globalization.NumberStyles.HexNumber, null, out key))
                        {
                            return;
                        }
                        this.curCommand = D2Command.NONE;
                        if (key != 8193)
                        {
                            MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return;
                    }
                    return;
                case D2Command.CHECKIN_INTERVAL:
                    // Both capitalisations of the reply are accepted. "Checkin Interval set to 30
                    // seconds" splits into six tokens: the number is token 4, the unit token 5.
                    // Any unit other than "seconds" passes true to set_checkinbox.
                    if (refined.Contains("Checkin Interval set to") || refined.Contains("Checkin interval set to"))
                    {
                        sarr = refined.Split(split_prompt);
                        if (sarr.Length == 6)
                        {
                            // Leading or trailing 'S' characters are cut from the number token
                            // before parsing. This decimal.TryParse uses the current culture,
                            // unlike the firmware parsing above.
                            sarr[4] = sarr[4].Trim(new char[] { 'S' });
                            decimal hold;
                            if (decimal.TryParse(sarr[4], out hold))
                            {
                                this.set_checkinbox(hold, sarr[5] == "seconds" ? false : true);
                            }
                            this.curCommand = D2Command.NONE;
                        }
                        return;
                    }
                    else if (refined.Contains("* invalid operand"))
                    {
                        // When the interval command is rejected with "* invalid operand", row 12
                        // and the check-in box show the rotary switch labels instead of a number.
                        this.d2configlist.Items[12].SubItems[1].Text = "Rotary Switch";
                        this.checkinbox.Text = "Switch";
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RADIO_CORPID:
                    if (refined.Contains("----corporate ID ="))
                    {
                        // The line must begin with the 19-character prefix "----corporate ID = ".
                        // Substring(19) keeps the rest and the last four characters are cut, so
                        // "----corporate ID = 1234----" yields "1234". The display rules match the
                        // RADIO_SHOW corporate ID branch.
                        String cID = refined.Substring(19);
                        cID = cID.Substring(0, cID.Length - 4);
                        if (this.d2configlist.Items[7].SubItems[1].Text != "<Encrypted>")
                        {
                            this.d2configlist.Items[7].SubItems[1].Text = cID;
                        }
                        if (!this.cryptoOn.Checked)
                        {
                            this.cryptoKey.Text = cID;
                        }
                        // A failed parse leaves corporateID at 0.
                        int.TryParse(cID, out this.corporateID);

                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RADIO_KEY:
                    if (refined.Contains("Key: "))
                    {
                        this.cryptoKey.UseSystemPasswordChar = false;
                        // "Key: " is five characters, so the rest is the key text. "Not Set" turns
                        // encryption off and shows the corporate ID in both the key box and row 7.
                        // "Not Readable" marks encryption on with a placeholder key and checks
                        // cryptoAP. Any other text becomes the passphrase and is shown unmasked.
                        String key = refined.Substring(5);
                        switch (key)
                        {
                            case "Not Set":
                                this.cryptoOn.Checked = this.cryptoAP.Checked = false;
                                this.cryptoKey.Text = (this.d2configlist.Items[7].SubItems[1].Text = this.corporateID.ToString());
                                this.passphrase = "";
                                break;
                            case "Not Readable":
                                this.cryptoOn.Checked = true;
                                this.cryptoKey.Text = (this.passphrase = "<not shown>");
                                this.d2configlist.Items[7].SubItems[1].Text = "<Encrypted>";
                                this.cryptoAP.Checked = true;
                                break;
                            default:
                                this.cryptoOn.Checked = true;
                                this.cryptoAP.Checked = false;
                                this.cryptoKey.Text = (this.passphrase = key);
                                this.d2configlist.Items[7].SubItems[1].Text = "<Encrypted>";
                                break;
                        }

                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RADIO_NETWORK:
                case D2Command.RADIO_GROUP:
                    // Network and group commands share one reply. A rejection clears the network
                    // box and still ends the command.
                    if (refined.Contains("----network group ="))
                    {
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    else if (refined.Contains("* invalid operand"))
                    {
                        this.radionetworkbox.Text = "";
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RELAY1:
                    if (refined.Contains("Relay Output 1 set"))
                    {
                        // "Relay Output 1 set HIGH" has five tokens with the state last: LOW shows
                        // "De-energized" and HIGH shows "Energized" in row 15. The command
                        // completes only when the token count matches.
                        sarr = refined.Split(split_prompt);
                        if (sarr.Length == 5)
                        {
                            if (sarr[4] == "LOW")
                            {
                                this.d2configlist.Items[15].SubItems[1].Text = "De-energized";
                            }
                            else if (sarr[4] == "HIGH")
                            {
                                this.d2configlist.Items[15].SubItems[1].Text = "Energized";
                            }
                            this.curCommand = D2Command.NONE;
                        }
                        return;
                    }
                    else if (refined.Contains("Relay 1 set as INPUT ONLY"))
                    {
                        // A relay configured as input gives this reply instead; its state row
                        // becomes "N/A".
                        this.d2configlist.Items[14].SubItems[1].Text = "Input";
                        this.d2configlist.Items[15].SubItems[1].Text = "N/A";
                        this.relay1mode.Text = "Input";
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    else if (refined.Contains("must specify a relay state: ON or OFF"))
                    {
                        // The firmware's demand for ON or OFF also ends the command, with nothing
                        // changed.
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RELAY2:
                    if (refined.Contains("Relay Output 2 set"))
                    {
                        // Relay 2 is handled the same way, using rows 16 and 17.
                        sarr = refined.Split(split_prompt);
                        if (sarr.Length == 5)
                        {
                            if (sarr[4] == "LOW")
                            {
                                this.d2configlist.Items[17].SubItems[1].Text = "De-energized";
                            }
                            else if (sarr[4] == "HIGH")
                            {
                                this.d2configlist.Items[17].SubItems[1].Text = "Energized";
                            }
                            this.curCommand = D2Command.NONE;
                        }
                        return;
                    }
                    else if (refined.Contains("Relay 2 set as INPUT ONLY"))
                    {
                        this.d2configlist.Items[16].SubItems[1].Text = "Input";
                        this.d2configlist.Items[17].SubItems[1].Text = "N/A";
                        this.relay2mode.Text = "Input";
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    else if (refined.Contains("must specify a relay state: ON or OFF"))
                    {
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RELAY1_MODE:
                    if (refined.Contains("Relay 1 set as INPUT/OUTPUT"))
                    {
                        this.d2configlist.Items[14].SubItems[1].Text = "Output";
                        this.relay1mode.Text = "Output";
                        // A mode change also shows the relay's high/low buttons for output mode
                        // and hides them for input.
                        this.btnrelay1high.Visible = this.btnrelay1low.Visible = true;
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    else if (refined.Contains("Relay 1 set as INPUT ONLY"))
                    {
                        this.d2configlist.Items[14].SubItems[1].Text = "Input";
                        this.d2configlist.Items[15].SubItems[1].Text = "N/A";
                        this.relay1mode.Text = "Input";
                        this.btnrelay1high.Visible = this.btnrelay1low.Visible = false;
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RELAY2_MODE:
                    if (refined.Contains("Relay 2 set as INPUT/OUTPUT"))
                    {
                        // Relay 2 mode mirrors relay 1, using rows 16 and 17 and its own buttons.
                        this.d2configlist.Items[16].SubItems[1].Text = "Output";
                        this.relay2mode.Text = "Output";
                        this.btnrelay2high.Visible = this.btnrelay2low.Visible = true;
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    else if (refined.Contains("Relay 2 set as INPUT ONLY"))
                    {
                        this.d2configlist.Items[16].SubItems[1].Text = "Input";
                        this.d2configlist.Items[17].SubItems[1].Text = "N/A";
                        this.relay2mode.Text = "Input";
                        this.btnrelay2high.Visible = this.btnrelay2low.Visible = false;
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RELAYALARM:
                    if (refined.Contains("Relay Alarm set to"))
                    {
                        // "Relay Alarm set to 10 min" splits into six tokens with the minutes as
                        // token 4. The combo box is set only when that exact text is one of its
                        // items, while row 18 shows the minutes either way. Unlike the relay
                        // output replies, the command completes even if the token count differs.
                        sarr = refined.Split(split_prompt);
                        if (sarr.Length == 6)
                        {
                            byte hold;
                            if (byte.TryParse(sarr[4], out hold) && this.failsafetimer.Items.Contains(sarr[4]))
                            {
                                this.d2configlist.Items[18].SubItems[1].Text = hold.ToString() + " min";
                                this.failsafetimer.Text = hold.ToString();
                            }
                            else
                            {
                                this.d2configlist.Items[18].SubItems[1].Text = hold.ToString() + " min";
                            }
                        }
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    else if (refined.Contains("Relay Alarm is OFF"))
                    {
                        this.d2configlist.Items[18].SubItems[1].Text = "Disabled";
                        this.failsafetimer.Text = "Disabled";
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RELAYTIMEOUT:
                    if (refined.Contains("Relay Timeout set to"))
                    {
                        // Relay timeout follows the alarm pattern, using row 19 and
                        // failsafetimer2.
                        sarr = refined.Split(split_prompt);
                        if (sarr.Length == 6)
                        {
                            byte hold;
                            if (byte.TryParse(sarr[4], out hold) && this.failsafetimer2.Items.Contains(sarr[4]))
                            {
                                this.d2configlist.Items[19].SubItems[1].Text = hold.ToString() + " min";
                                this.failsafetimer2.Text = hold.ToString();
                            }
                            else
                            {
                                this.d2configlist.Items[19].SubItems[1].Text = hold.ToString() + " min";
                            }
                        }
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    else if (refined.Contains("Relay Timeout is OFF"))
                    {
                        this.d2configlist.Items[19].SubItems[1].Text = "Disabled";
                        this.failsafetimer2.Text = "Disabled";
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RELAYTOGGLE:
                    if (refined.Contains("Relay Toggle set to"))
                    {
                        sarr = refined.Split(split_prompt);
                        if (sarr.Length == 6)
                        {
                            byte hold;
                            // The toggle time goes to the relay toggle dialog only if one exists;
                            // the command completes either way.
                            if (byte.TryParse(sarr[4], out hold) && this.relaytoggle != null)
                            {
                                this.relaytoggle.relaytogglebox.Text = hold.ToString();
                            }
                            this.curCommand = D2Command.NONE;
                        }
                        return;
                    }
                    return;
                case D2Command.STATECHANGE:
                    if (refined.Contains("State Change Checkin"))
                    {
                        // "State Change Checkin ON" carries the state as the fourth token and sets
                        // row 13 and statechangebox. Any other state changes nothing but still
                        // ends the command.
                        sarr = refined.Split(split_prompt);
                        if (sarr.Length == 4)
                        {
                            if (sarr[3] == "ON")
                            {
                                this.d2configlist.Items[13].SubItems[1].Text = "On";
                                this.statechangebox.Text = "On";
                            }
                            else if (sarr[3] == "OFF")
                            {
                                this.d2configlist.Items[13].SubItems[1].Text = "Off";
                                this.statechangebox.Text = "Off";
                            }
                            this.curCommand = D2Command.NONE;
                        }
                        return;
                    }
                    return;
                case D2Command.STATELATCH:
                    if (refined.Contains("State Change Latch"))
                    {
                        // Splitting on both spaces and colons, with empty entries removed, turns
                        // "State Change Latch 1: a=5 b=10" into six tokens: channel 1, then two
                        // values each read from after its '='. A token without '=' is parsed
                        // whole, because IndexOf gives -1 and the substring starts at 0.
                        sarr = refined.Split(new char[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                        int ch;
                        if (sarr.Length <= 4 || !int.TryParse(sarr[3], out ch))
                        {
                            return;
                        }
                        if (sarr[4] == "OFF")
                        {
                            this.stateLatch.setChannelLatch(ch, false, 0, 0);
                        }
                        else
                        {
                            int d1, d2;
                            if (sarr.Length == 6
                                && int.TryParse(sarr[4].Substring(sarr[4].IndexOf('=') + 1), out d1)
                                && int.TryParse(sarr[5].Substring(sarr[5].IndexOf('=') + 1), out d2))
                            {
                                this.stateLatch.setChannelLatch(ch, true, d1, d2);
                            }
                        }
                        // Channels arrive in order, and the command ends only after channel 2, so
                        // a missing channel 2 line leaves STATELATCH pending.
                        if (ch == 2)
                        {
                            this.curCommand = D2Command.NONE;
                            return;
                        }
                    }
                    return;
                case D2Command.COUNTCLR:
                    if (refined.Contains("HW Counter") && refined.Contains("Cleared to 0x00000000"))
                    {
                        // "HW Counter 2 Cleared to 0x00000000" gives six tokens with the channel
                        // as token 2. Channel 1 zeroes report row 1 and channel 2 row 5; any other
                        // number ends the command without a change.
                        sarr = refined.Split(split_prompt, StringSplitOptions.RemoveEmptyEntries);
                        int channelNumber;
                        if (sarr.Length != 6 || !int.TryParse(sarr[2], out channelNumber))
                        {
                            return;
                        }
                        if (channelNumber == 1)
                        {
                            this.reportlist.Items[1].SubItems[2].Text = "0";
                        }
                        else if (channelNumber == 2)
                        {
                            this.reportlist.Items[5].SubItems[2].Text = "0";
                        }

                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RSD_ERASE:
                case D2Command.RSD_SET:
                    // RSD erase and set finish at the first line containing '!'.
                    if (refined.Contains("!"))
                    {
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RSD_LIST:
                    if (refined.StartsWith("C"))
                    {
                        // Each link setting line starts with "C" and is passed to
                        // add_link_setting. The StartsWith test comes first, so a "C" line that
                        // also contains '!' counts as a setting, not the end.
                        add_link_setting(refined);
                        return;
                    }
                    else if (refined.Contains("!"))
                    {
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.RSD_MODE:
                    if (refined.Contains("RSD ENABLED"))
                    {
                        // The menu check mark follows the reported RSD mode.
                        this.enabledToolStripMenuItem.Checked = true;
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    else if (refined.Contains("RSD DISABLED"))
                    {
                        this.enabledToolStripMenuItem.Checked = false;
                        this.curCommand = D2Command.NONE;
                        return;
                    }
                    return;
                case D2Command.NONE:
                case D2Command.CHECKIN:
                    // Only NONE and CHECKIN break out to the report parser below; every other case
                    // returns, so lines a pending command doesn't match never update the report.
                    break;
                default:
                    return;
            }

            /*
             * Process Report Normal... 
             */
            if (refined.Contains("Relay Output 1 set"))
            {
                // Unsolicited relay state lines update rows 15 and 17 like the RELAY1/RELAY2
                // replies, but are skipped while that relay's mode row says "Input". The branches
                // below form one else-if chain, so a line updates at most one value.
                if (d2configlist.Items[14].SubItems[1].Text != "Input")
                {
                    sarr = refined.Split(split_prompt);
                    if (sarr.Length == 5)
                    {
                        if (sarr[4] == "LOW")
                        {
                            d2configlist.Items[15].SubItems[1].Text = "De-energized";
                        }
                        else if (sarr[4] == "HIGH")
                        {
                            d2configlist.Items[15].SubItems[1].Text = "Energized";
                        }
                    }
                }
            }
            else if (refined.Contains("Relay Output 2 set"))
            {
                if (d2configlist.Items[16].SubItems[1].Text != "Input")
                {
                    sarr = refined.Split(split_prompt);
                    if (sarr.Length == 5)
                    {
                        if (sarr[4] == "LOW")
                        {
                            d2configlist.Items[17].SubItems[1].Text = "De-energized";
                        }
                        else if (sarr[4] == "HIGH")
                        {
                            d2configlist.Items[17].SubItems[1].Text = "Energized";
                        }
                    }
                }
            }
            else if (refined.Contains("battery"))
            {
                sarr = refined.Split(split_prompt);
                // The battery value is taken from a last token in parentheses: "(3300mV)" loses
                // its brackets and "mV", and row 11 shows "3300".
                if (sarr[sarr.Length-1].EndsWith(")"))
                {
                    sarr[sarr.Length - 1] = sarr[sarr.Length - 1].Trim(new char[] { '(', ')' });
                    reportlist.Items[11].SubItems[2].Text = sarr[sarr.Length - 1].Replace("mV", "");
                }
            }
            else if (refined.Contains("shutdown"))
            {
                sarr = refined.Split(split_prompt);
                // The shutdown reason is the last token read as hex. Codes 0 to 7 map to labels in
                // row 10, with 4/5 and 6/7 sharing a label, and any other code shows "Unknown".
                // Convert.ToInt32 throws on a token that isn't hex.
                int reason = Convert.ToInt32(sarr[sarr.Length - 1], 16);
                switch (reason)
                {
                    case 0:
                        reportlist.Items[10].SubItems[2].Text = "None"; break;
                    case 1:
                        reportlist.Items[10].SubItems[2].Text = "Bootup"; break;
                    case 2:
                        reportlist.Items[10].SubItems[2].Text = "Msg Failsafe"; break;
                    case 3:
                        reportlist.Items[10].SubItems[2].Text = "Comm Failsafe"; break;
                    case 4:
                    case 5:
                        reportlist.Items[10].SubItems[2].Text = "Commanded"; break;
                    case 6:
                    case 7:
                        reportlist.Items[10].SubItems[2].Text = "RSD Comm"; break;
                    default:
                        reportlist.Items[10].SubItems[2].Text = "Unknown"; break;
                }
            }
            else if (refined.Contains("state1"))
            {
                sarr = refined.Split(split_prompt);
                // State counts are the last token in hex, so "1F" shows as 31, in row 0 for
                // channel 1 and row 4 for channel 2.
                int stateCount = Convert.ToInt32(sarr[sarr.Length - 1], 16);
                reportlist.Items[0].SubItems[2].Text = stateCount.ToString();
            }
            else if (refined.Contains("state2"))
            {
                sarr = refined.Split(split_prompt);
                int stateCount = Convert.ToInt32(sarr[sarr.Length - 1], 16);
                reportlist.Items[4].SubItems[2].Text = stateCount.ToString();
            }
            else if (refined.Contains("counter1"))
            {
                sarr = refined.Split(split_prompt);
                // Counters are read as unsigned 32-bit hex, so "0000012C" shows 300, and values up
                // to FFFFFFFF stay non-negative.
                uint count = Convert.ToUInt32(sarr[sarr.Length - 1], 16);
                reportlist.Items[1].SubItems[2].Text = count.ToString();
            }
            else if (refined.Contains("counter2"))
            {
                sarr = refined.Split(split_prompt);
                uint count = Convert.ToUInt32(sarr[sarr.Length - 1], 16);
                reportlist.Items[5].SubItems[2].Text = count.ToString();
            }
            else if (refined.Contains("instfreq1"))
            {
                // "instfreq1" is tested before "freq1" because any line containing it also
                // contains "freq1"; the same holds for channel 2. A reading of 0xFFFF leaves the
                // previous value on screen.
                sarr = refined.Split(split_prompt);
                int freq = Convert.ToInt32(sarr[sarr.Length - 1], 16);
                if (freq != 0xFFFF)
                {
                    reportlist.Items[3].SubItems[2].Text = freq.ToString();
                }
            }
            else if (refined.Contains("instfreq2"))
            {
                sarr = refined.Split(split_prompt);
                int freq = Convert.ToInt32(sarr[sarr.Length - 1], 16);
                if (freq != 0xFFFF)
                {
                    reportlist.Items[7].SubItems[2].Text = freq.ToString();
                }
            }
            else if (refined.Contains("freq1"))
            {
                // Average frequency lines use the same hex rule and skip 0xFFFF, filling rows 2
                // and 6.
                sarr = refined.Split(split_prompt);
                int freq = Convert.ToInt32(sarr[sarr.Length - 1], 16);
                if (freq != 0xFFFF)
                {
                    reportlist.Items[2].SubItems[2].Text = freq.ToString();
                }
            }
            else if (refined.Contains("freq2"))
            {
                sarr = refined.Split(split_prompt);
                int freq = Convert.ToInt32(sarr[sarr.Length - 1], 16);
                if (freq != 0xFFFF)
                {
                    reportlist.Items[6].SubItems[2].Text = freq.ToString();
                }
            }
            else if (refined.Contains("Cnt/Minute1"))
            {
                sarr = refined.Split(split_prompt);
                // Counts per minute follow the same hex rule and skip 0xFFFF, filling rows 8 and
                // 9.
                int cpm = Convert.ToInt32(sarr[sarr.Length - 1], 16);
                if (cpm != 0xFFFF)
                {
                    reportlist.Items[8].SubItems[2].Text = cpm.ToString();
                }
            }
            else if (refined.Contains("Cnt/Minute2"))
            {
                sarr = refined.Split(split_prompt);
                int cpm = Convert.ToInt32(sarr[sarr.Length - 1], 16);
                if (cpm != 0xFFFF)
                {
                    reportlist.Items[9].SubItems[2].Text = cpm.ToString();
                }
                // Cnt/Minute2 is treated as the last line of a check-in report: the check-in
                // button text is restored and curCommand is cleared, even when the value itself
                // was 0xFFFF.
                this.d2forcecheckin.Text = "Update Reported Counter Values";
                this.curCommand = D2Command.NONE;
            }
            else if (refined.Contains("Checkin already in progress") || refined.Contains("No Neighbors in 5 Checkins"))
            {
                // Either of these messages also ends a check-in attempt, restoring the button text
                // and clearing the command.
                this.d2forcecheckin.Text = "Update Reported Counter Values";
                this.curCommand = D2Command.NONE;
            }
        }

        #endregion
    }
}
