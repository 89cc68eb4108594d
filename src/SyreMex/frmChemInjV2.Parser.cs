/*
 * Interprets each line of text the controller sends over the serial link, using the pending
 * command held in curCommand to decide which reply format to expect. Each call cleans the raw
 * chunk, runs a couple of checks that apply whatever command is pending, and then dispatches on
 * curCommand. A line that matches updates the cic_data entries, the mbconfiglist and reportlist
 * rows or other form controls, and, if it is the closing line of its reply, sets curCommand to
 * NONE, or to ABORT on failure. A line that does not match reaches the default branch and is
 * dropped with curCommand unchanged, so a multi-line reply is consumed over many calls. Some
 * replies depend on earlier ones: flags set from the radio firmware line steer later radio
 * parsing, and the corporate ID read earlier fills the key text when encryption is off.
 */
namespace SyreMex
{
    #region USING DIRECTIVES

    using System;
    using System.Configuration;
    using System.Globalization;
    using System.Windows.Forms;

    #endregion USING DIRECTIVES

    public partial class frmChemInjV2 : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        #region METHODS

        /// <summary>
        /// Handles one received chunk s per call and returns nothing; all results go to fields and
        /// controls. The caller is expected to have set curCommand to the command whose reply is
        /// arriving, because the same text can mean different things under different commands. s
        /// may still carry its CR/LF ending.
        /// </summary>
        private void StringParser(string s) {
            const char cr = (char)0x0D;
            const char nl = (char)0x0A;
            // Single-character delimiter arrays reused by the Split calls below: colon for "label:
            // value" replies, comma for log rows and space for sentence-style replies.
            char[] colonDelimiter = { ':' };
            char[] commaDelimiter = { ',' };
            char[] spaceDelimiter = { ' ' };
            // Shared scratch array; each branch fills it from its own Split before reading it, so
            // no branch depends on what an earlier call left in it.
            String[] subStr;

            // Only trailing CR and LF are removed here. For example ">Device Name: X\r\n" becomes
            // ">Device Name: X", then " Device Name: X" after the replace, then "Device Name: X"
            // after the trim.
            String cleanStr = s.TrimEnd(new char[] { cr, nl });
            // Every '>' is turned into a space, not just one at the start of the line, and the
            // trim that follows removes any spaces this leaves at either end.
            cleanStr = cleanStr.Replace('>', ' ');
            cleanStr = cleanStr.Trim();

            // Check for false string
            if (s.ToLower().Contains("fenletec") || s.ToLower().Contains("freewave")) {
                // The warning is shown only when the cleaned text also mentions "module", in any
                // case, besides one of the two marker words.
                if (cleanStr.ToLower().Contains("module")) {
                    // A new warning window is created only when none exists yet or the last one
                    // has been closed and disposed, so repeated matching lines do not stack
                    // windows.
                    if ((rebootWarning == null) || (rebootWarning.IsDisposed)) {
                        // The locale entry at index 20 and the DC message kind are passed to the
                        // warning form as they stand.
                        rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[20], frmRebootWarning.RB_MSG.DC);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }
            }

            // Non-sticky return?
            if ((curCommand == SerialCommand.RETURN) && s.Contains("\n")) {
                curCommand = SerialCommand.NONE;
                return;
            }

            // Each case accepts only the reply lines of the command last sent. "goto default"
            // reaches a bare break, so a line that does not fit is ignored and curCommand stays
            // pending for the next line. Lines of a multi-line reply therefore arrive one per
            // call, and only the branch for the closing line resets curCommand.
            switch (curCommand) {
                //
                // Device info commands
                //
                case SerialCommand.INFO:
                    // The INFO reply is recognised by four labels: Device Name, AP Firmware, Engr.
                    // Revision and Radio Firmware. Only the Radio Firmware line ends the command,
                    // so it is expected to arrive last.
                    if (cleanStr.Contains("Device Name")) {
                        // The split is on every colon, so a value that itself contains a colon
                        // gives more than two parts and is rejected by the length test.
                        subStr = cleanStr.Split(colonDelimiter);

                        if (subStr.Length != 2) {
                            goto default;
                        }
                        subStr[1] = subStr[1].Trim();
                        // The trimmed value must match this text exactly, case included. Any other
                        // device type string takes the else branch.
                        if (subStr[1] == "CHEMICAL INJECTION CONTROLLER V2") {
                            // Row 0 of the configuration list shows the short device type once the
                            // expected controller is confirmed.
                            mbconfiglist.Items[0].SubItems[1].Text = "CIC";
                        } else {
                            // ABORT is set before the modal box is shown. ABORT has no case of its
                            // own, so every later line of this INFO reply falls to default and is
                            // ignored.
                            curCommand = SerialCommand.ABORT;

                            // The detected string is appended to the message so the user can see
                            // what the device reported.
                            String msg = "A different device type has been detected.\n" +
                                "\n" +
                                "Please confirm that the connected device is a Chemical Injection Controller V2\n" +
                                "\n" +
                                "Details:\n" +
                                "  Supported Device Type: CHEMICAL INJECTION CONTROLLER V2\n" +
                                "  Detected Device Type  : " + subStr[1];
                            String caption = "Device Type Conflict";
                            MessageBoxButtons answer = MessageBoxButtons.OK;
                            MessageBoxIcon picture = MessageBoxIcon.Exclamation;
                            // MessageBox.Show is modal, so this call does not return until the
                            // user dismisses the box.
                            MessageBox.Show(msg, caption, answer, picture);
                        }
                    }

                    else if (cleanStr.Contains("AP Firmware")) {
                        subStr = cleanStr.Split(colonDelimiter);
                        if (subStr.Length != 2) {
                            goto default;
                        }
                        subStr[1] = subStr[1].Trim();
                        // TrimStart removes every leading 'r', so "r1.05" becomes "1.05" before it
                        // is displayed and parsed.
                        subStr[1] = subStr[1].TrimStart(new char[] { 'r' });               // strip leading 'r' that case appear for old releases
                        // The cleaned text goes into row 4 before any numeric parsing, so it is
                        // shown even when the formats below reject it.
                        mbconfiglist.Items[4].SubItems[1].Text = subStr[1];
                        String[] temp2;

                        // Split on '.' for 2 or 3 number revision
                        temp2 = subStr[1].Split('.');
                        // Two-part form: the whole value is parsed with the invariant culture, so
                        // "1.05" gives 1.05 whatever the PC's locale. The engineering revision is
                        // reset to 0 because a separate Engr. Revision line may follow and set it.
                        if (temp2.Length == 2) {
                            decimal apVersion;
                            // The TryParse result is not checked; when parsing fails, apVersion
                            // comes out as 0 and curAPversion becomes 0.
                            decimal.TryParse(subStr[1], NumberStyles.Number, CultureInfo.InvariantCulture, out apVersion);
                            curAPversion = apVersion;
                            curEngrRevison = 0.0M;
                        } else if (temp2.Length == 3) {
                            // Three-part form: major plus minor/100, with the third part as the
                            // engineering revision. For example "2.7.4" gives 2 + 7/100 = 2.07 and
                            // curEngrRevison 4, while "2.15.0" gives 2.15 and 0.
                            decimal aa = 0.0M, bb = 0.0M, cc = 0.0M;
                            temp2 = subStr[1].Split('.');
                            // These three parses use the current culture, and any part that fails
                            // to parse contributes 0.
                            decimal.TryParse(temp2[0], out aa);
                            decimal.TryParse(temp2[1], out bb);
                            decimal.TryParse(temp2[2], out cc);
                            curAPversion = aa + (bb / 100.0M);
                            curEngrRevison = cc;
                        } else {
                            // One part (no dot) or four or more parts go to default. The raw text
                            // already written to row 4 stays on screen and the version fields keep
                            // their earlier values.
                            goto default;
                        }
                    }

                    else if (cleanStr.Contains("Engr. Revision")) {
                        // Same "label: value" split as the other INFO lines; a value with an extra
                        // colon is rejected.
                        subStr = cleanStr.Split(colonDelimiter);
                        if (subStr.Length != 2) {
                            goto default;
                        }
                        subStr[1] = subStr[1].Trim();

                        // The engineering revision is appended to the firmware text already in row
                        // 4, so this line relies on the AP Firmware line having arrived earlier in
                        // the same reply. For example "1.05" followed by revision "3" shows
                        // "1.05.3".
                        mbconfiglist.Items[4].SubItems[1].Text += "." + subStr[1];
                        decimal engrRevision;
                        // Parsed with the current culture; if parsing fails, curEngrRevison
                        // becomes 0 and the appended text is still shown.
                        decimal.TryParse(subStr[1], out engrRevision);
                        curEngrRevison = engrRevision;
                    }

                    else if (cleanStr.Contains("Radio Firmware")) {
                        // If the line does not split into exactly two parts, only the flag update
                        // and the end of the command below run, and the radio fields keep their
                        // previous values.
                        subStr = cleanStr.Split(colonDelimiter);
                        if (subStr.Length == 2) {
                            decimal rVers = 0.0M;
                            subStr[1] = subStr[1].Trim();
                            subStr[1] = subStr[1].TrimStart(new char[] { 'r' });            // strip leading 'r' that case appear for old releases
                            // Parsed with the invariant culture; rVers stays 0 both when the text
                            // is "0" and when it cannot be parsed, and both cases are treated as
                            // no radio.
                            decimal.TryParse(subStr[1], NumberStyles.Number, CultureInfo.InvariantCulture, out rVers);
                            // The version is stored before the sleeping adjustment below, so a
                            // reported 130.5 is kept as 130.5 here while 2.5 is used for display
                            // and the feature checks.
                            curRADIOversion = rVers;

                            // A zero version marks the radio as absent and shows "N/A" in row 5.
                            // None of the capability flags below are touched in this case, so they
                            // keep whatever values they held before.
                            if (rVers == 0.0M) {
                                mbconfiglist.Items[5].SubItems[1].Text = "N/A";
                                radio_detected = false;
                            } else {
                                radio_detected = true;
                            }
                            if (radio_detected) {
                                // A value of 128 or more carries an offset of 128 that is removed,
                                // and " (sleeping)" is added to the displayed text. For example
                                // "130.5" becomes 2.5 and is shown as "2.5 (sleeping)".
                                if (rVers >= 128.0M) {
                                    rVers -= 128.0M;
                                    subStr[1] = rVers.ToString() + " (sleeping)";
                                }
                                mbconfiglist.Items[5].SubItems[1].Text = subStr[1];
                                // All thresholds below are compared with the adjusted version. The
                                // corporate-ID flag is only ever set to true here, never cleared,
                                // so a later older radio does not turn it off through this path.
                                if (rVers >= 2.38M)     // If radio is v2.38 or higher, enable corpID features
                                {
                                    radio_corpID_supported = true;
                                }
                                // The bootload flag is only cleared here, for versions below 2;
                                // nothing in this method sets it back to true.
                                if (rVers < 2) {
                                    radio_bootload_supported = false;
                                }
                                // Range mode is set both ways from the 2.48 threshold. The
                                // RADIO_SHOW power branch reads it, so an INFO reply has to be
                                // parsed before RADIO_SHOW for the range row to be filled
                                // correctly.
                                if ((rVers >= 2.48M)) {
                                    range_mode_supported = true;
                                } else {
                                    range_mode_supported = false;
                                }
                                // Below 2.5 one chained assignment clears the encryption flag and
                                // unchecks and disables the checkbox. At 2.5 or above this code
                                // leaves all three as they are.
                                if (rVers < 2.5M)       // If radio is NOT v2.50 or higher, disable crypto features
                                {
                                    encryption_supported = cryptoOn.Checked = cryptoOn.Enabled = false;
                                }

                                // The adjusted version and a fixed image name are passed to
                                // frmMain's update check, and its boolean result sets whether the
                                // update indicator is visible.
                                if (frmMain.checkforRadioUpdate("spiNode_300mw", rVers)) {
                                    radioupdateAvailable.Visible = true;
                                } else {
                                    radioupdateAvailable.Visible = false;
                                }

                                // The " (sleeping)" suffix is added only in the offset branch
                                // above, so the warning is shown exactly when the reported version
                                // carried the offset.
                                if (subStr[1].Contains("sleeping"))
                                    radioWarning.Visible = true;
                                else
                                    radioWarning.Visible = false;
                            }
                        }

                        // Runs once this reply's version fields have been stored, whether or not
                        // the Radio Firmware line split into two parts.
                        setVersionDependentFlags();
                        // The Radio Firmware line closes the INFO reply.
                        curCommand = SerialCommand.NONE;
                    }

                    else {
                        // Any other INFO line is ignored and the command stays pending for the
                        // remaining lines.
                        goto default;
                    }
                    break;

                case SerialCommand.DEVNAME:
                    // The space split counts words. "DEVICE NAME set to" has 4 tokens and means
                    // the name is empty. "DEVICE NAME set to PUMP1" has 5 tokens, and the fifth is
                    // the name. A name containing spaces gives more tokens and goes to default.
                    if (cleanStr.Contains("DEVICE NAME set to")) {
                        subStr = cleanStr.Split(spaceDelimiter);
                        if (subStr.Length == 4) {
                            // An empty name is shown as "not set" in row 2 and as a blank text
                            // box, and the command ends.
                            mbconfiglist.Items[2].SubItems[1].Text = "not set";
                            nodenamebox.Text = "";
                            curCommand = SerialCommand.NONE;
                        } else if (subStr.Length == 5) {
                            // The fifth token becomes both the row 2 text and the editable name
                            // box.
                            mbconfiglist.Items[2].SubItems[1].Text = subStr[4].Trim();
                            nodenamebox.Text = subStr[4].Trim();
                            curCommand = SerialCommand.NONE;
                        } else {
                            goto default;
                        }
                    } else {
                        goto default;
                    }
                    break;

                //
                // Radio commands: radio_link, rssi, radio_power, radio_group, node_address, network
                //
                case SerialCommand.RADIO:
                    // "NOT CONNECTED" has to be tested before "CONNECTED", because the shorter
                    // text is contained in the longer one and would otherwise match a disconnected
                    // report.
                    if (cleanStr.Contains("NOT CONNECTED")) {
                        mbconfiglist.Items[3].SubItems[1].Text = "DISCONNECTED";
                        curCommand = SerialCommand.NONE;
                    } else if (cleanStr.Contains("RSSI=")) {
                        // "RSSI=-72" splits into "RSSI" and "-72", which shows "Connected -72dBm".
                        // A value outside the sbyte range -128..127 fails TryParse and goes to
                        // default.
                        subStr = cleanStr.Split(new char[] { '=' });
                        sbyte rssi;
                        if ((subStr.Length != 2) || !sbyte.TryParse(subStr[1], out rssi)) {
                            goto default;
                        }

                        // The RSSI line does not end the command; the reply is closed by a later
                        // CONNECTED, NOT CONNECTED or invalid-operand line.
                        mbconfiglist.Items[3].SubItems[1].Text = "Connected " + rssi.ToString() + "dBm";
                    } else if (cleanStr.Contains("CONNECTED")) {
                        // A later CONNECTED line overwrites row 3 only while it still says
                        // "Unknown", so a signal-strength text already shown is kept.
                        if (mbconfiglist.Items[3].SubItems[1].Text == "Unknown") {
                            mbconfiglist.Items[3].SubItems[1].Text = "CONNECTED";
                        }
                        curCommand = SerialCommand.NONE;
                    } else if (cleanStr.Contains("* invalid operand")) {
                        // An invalid-operand reply marks the link state as "Unknown", which also
                        // lets the next CONNECTED line replace it.
                        mbconfiglist.Items[3].SubItems[1].Text = "Unknown";
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.RADIO_POWER:
                    // The echoed power confirmation only ends the command; the value in it is not
                    // read.
                    if (cleanStr.Contains("----power =")) {
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.RADIO_SHOW:
                    // GROUP
                    if (cleanStr.Contains("Radio group select")) {
                        subStr = cleanStr.Split(spaceDelimiter);
                        int groupID = 0;
                        if (!int.TryParse(subStr[3], out groupID)) {
                            goto default;
                        }
                        // The parsed integer goes straight to set_radiogroupbox.
                        set_radiogroupbox(groupID);
                        break;
                    }

                    // POWER
                    else if (cleanStr.Contains("radio_power =")) {
                        // Power line: the value after '=' is trimmed and trailing dashes are
                        // removed, so "radio_power = 10--" gives "10".
                        subStr = cleanStr.Split(new char[] { '=' });
                        if (subStr.Length != 2) {
                            goto default;
                        }
                        subStr[1] = subStr[1].Trim();
                        subStr[1] = subStr[1].TrimEnd(new char[] { '-' });
                        // The parsed value is shown in row 10 in its plain integer form.
                        short pwr = short.Parse(subStr[1]);
                        mbconfiglist.Items[10].SubItems[1].Text = pwr.ToString();
                        // With range mode available, a power of exactly -20 is shown as Short
                        // Range (combo index 1) and every other power as Long Range (index 0).
                        if (range_mode_supported == true) { // Range Mode is only supported on radio v2.48 or higher
                            if (pwr == -20) {
                                mbconfiglist.Items[11].SubItems[1].Text = "Short Range";
                                radiorangebox.SelectedIndex = 1;
                            } else {
                                mbconfiglist.Items[11].SubItems[1].Text = "Long Range";
                                radiorangebox.SelectedIndex = 0;
                            }
                        } else {
                            // While the flag is false, including when no INFO reply has set it
                            // yet, row 11 says "not supported" and the range combo is left
                            // unchanged.
                            mbconfiglist.Items[11].SubItems[1].Text = "not supported";
                        }
                    }

                    // NODE ADDRESS
                    else if (cleanStr.Contains("node_address =")) {
                        // Node address: after trimming spaces and trailing dashes the text goes
                        // into row 6 as it is, without a numeric check.
                        subStr = cleanStr.Split(new char[] { '=' });
                        if (subStr.Length != 2) {
                            goto default;
                        }
                        subStr[1] = subStr[1].Trim();
                        subStr[1] = subStr[1].TrimEnd(new char[] { '-' });
                        mbconfiglist.Items[6].SubItems[1].Text = subStr[1];
                    }

                    // CORPORATE ID
                    else if (cleanStr.Contains("corporate ID =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        // TryParse writes straight into the corporateID field and ignores the
                        // surrounding spaces. When parsing fails the field is set to 0 before
                        // default is reached.
                        if ((subStr.Length != 2) || !int.TryParse(subStr[1], out corporateID)) {
                            goto default;
                        }

                        subStr[1] = subStr[1].Trim();
                        // Once RADIO_KEY has marked row 7 as "<Encrypted>", it keeps that text and
                        // the corporate ID is not shown there.
                        if (mbconfiglist.Items[7].SubItems[1].Text != "<Encrypted>") {
                            mbconfiglist.Items[7].SubItems[1].Text = subStr[1];
                        }

                        // Update encryption key
                        if (!cryptoOn.Checked) {
                            cryptoKey.Text = subStr[1];
                        }
                    }

                    // NETWORK
                    else if (cleanStr.Contains("network =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        int network;
                        if (subStr.Length != 2) {
                            goto default;
                        }
                        // Trailing dashes are removed before the integer parse, as for the power
                        // and node address lines.
                        subStr[1] = subStr[1].Trim();
                        subStr[1] = subStr[1].TrimEnd(new char[] { '-' });

                        if (!int.TryParse(subStr[1], out network)) {
                            goto default;
                        }

                        // The parsed network number goes straight to set_radionetworkbox.
                        set_radionetworkbox(network);
                    }

                    // other
                    else if (cleanStr.Contains("uart1_baud =")) {
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.RADIO_CAL:
                    // The label text contains a fixed run of spaces, so the match depends on the
                    // device printing exactly that spacing.
                    if (cleanStr.Contains("key         =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        int calID;
                        // After '=' the value is trimmed, its first two characters are dropped and
                        // the rest is parsed as hex. For example " 0x1A2B" becomes "1A2B", which
                        // is 6699.
                        if ((subStr[1].Length < 2) || !int.TryParse(subStr[1].Trim().Substring(2), System.Globalization.NumberStyles.HexNumber, null, out calID)) {
                            goto default;
                        }
                        // The command ends before the warning box, so the modal box does not hold
                        // the command pending.
                        curCommand = SerialCommand.NONE;
                        // Any calibration key other than this one constant shows the
                        // not-calibrated warning.
                        if (calID != 0x2001) {
                            MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.PROGRAM_ID:
                    if (cleanStr.Contains("MODBUS Slave ID")) {
                        // RemoveEmptyEntries drops empty pieces, such as one produced by "::".
                        // byte.TryParse accepts surrounding spaces and 0..255, so "MODBUS Slave
                        // ID: 247" gives 247 and "300" goes to default.
                        subStr = cleanStr.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);

                        byte id = 0;
                        if ((subStr.Length != 2) || !byte.TryParse(subStr[1], out id)) {
                            goto default;
                        }

                        // The id is written back in its canonical form, so " 007" appears as "7"
                        // in both row 1 and the text box.
                        mbconfiglist.Items[1].SubItems[1].Text = id.ToString();
                        modbusidbox.Text = id.ToString();

                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.PROGRAM_LIST:
                    // PROGRAM_LIST is a multi-line reply; each labelled line updates one setting,
                    // and only the UART Mode line ends the command.
                    if (cleanStr.Contains("Controller Type")) {
                        subStr = cleanStr.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        byte cicType;
                        // Here the controller type is read as a decimal number, whereas
                        // PROGRAM_TYPE below reads it as hex, so the text "10" becomes 10 here and
                        // 16 there.
                        if ((subStr.Length != 2) || !byte.TryParse(subStr[1], out cicType)) {
                            goto default;
                        }
                        // The byte is cast to CIC_TYPE without a range check, and switchType
                        // receives whatever value results.
                        switchType((Chem_Inj_Data_V2.CIC_TYPE)cicType);
                    } else if (cleanStr.Contains("Pump Type")) {
                        subStr = cleanStr.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        byte pumpType;
                        if ((subStr.Length != 2) || !byte.TryParse(subStr[1], out pumpType)) {
                            goto default;
                        }
                        // The pump type is cast and stored without a range check; any value 0..255
                        // becomes a CIC_PUMP_TYPE.
                        curPumpType = (Chem_Inj_Data_V2.CIC_PUMP_TYPE)pumpType;
                    } else if (cleanStr.Contains("MODBUS Slave ID")) {
                        subStr = cleanStr.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        byte id;
                        if ((subStr.Length != 2) || !byte.TryParse(subStr[1], out id)) {
                            goto default;
                        }
                        mbconfiglist.Items[1].SubItems[1].Text = id.ToString();
                        modbusidbox.Text = id.ToString();
                    } else if (cleanStr.Contains("RS485 Baud Rate")) {
                        subStr = cleanStr.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        int baud;
                        // The baud rate is read as a decimal int, e.g. "RS485 Baud Rate: 9600"
                        // calls set_baudbox(9600).
                        if ((subStr.Length != 2) || !int.TryParse(subStr[1], out baud)) {
                            goto default;
                        }
                        set_baudbox(baud);
                    } else if (cleanStr.Contains("RS485 UART Mode")) {
                        subStr = cleanStr.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        int uartMode;
                        // The UART mode is read as hex, e.g. "1F" gives 31. This line closes
                        // PROGRAM_LIST.
                        if ((subStr.Length != 2) || !int.TryParse(subStr[1].Trim(), System.Globalization.NumberStyles.HexNumber, null, out uartMode)) {
                            goto default;
                        }
                        set_uartbox(uartMode);
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.PROGRAM_BAUD:
                    // Single-line reply; the same decimal baud parsing as in PROGRAM_LIST, but
                    // this line ends the command.
                    if (cleanStr.Contains("RS485 Baud Rate")) {
                        subStr = cleanStr.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        int baud;
                        if ((subStr.Length != 2) || !int.TryParse(subStr[1], out baud)) {
                            goto default;
                        }
                        set_baudbox(baud);
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.PROGRAM_UART:
                    // Single-line reply; the UART mode is read as hex, as in PROGRAM_LIST.
                    if (cleanStr.Contains("RS485 UART Mode")) {
                        subStr = cleanStr.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        int uartMode;
                        if ((subStr.Length != 2) || !int.TryParse(subStr[1].Trim(), System.Globalization.NumberStyles.HexNumber, null, out uartMode)) {
                            goto default;
                        }
                        set_uartbox(uartMode);
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.PROGRAM_TYPE:
                    if (cleanStr.Contains("Controller Type")) {
                        subStr = cleanStr.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        byte cicType;
                        // Here the controller type is read as hex, unlike the decimal read in
                        // PROGRAM_LIST.
                        if ((subStr.Length != 2) || !byte.TryParse(subStr[1].Trim(), System.Globalization.NumberStyles.HexNumber, null, out cicType)) {
                            goto default;
                        }
                        switchType((Chem_Inj_Data_V2.CIC_TYPE)cicType);
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CHECKIN_INTERVAL:
                    // The reply is split on spaces and must have exactly six tokens, with the
                    // value fifth. For example "Checkin Interval set to 15 min" gives 15.
                    if (cleanStr.Contains("Checkin Interval set to")) {
                        subStr = cleanStr.Split(spaceDelimiter);
                        decimal val;

                        if (subStr.Length != 6) {
                            goto default;
                        }
                        // Parsed with the current culture; if it fails, the box is not updated but
                        // the command still ends below.
                        if (decimal.TryParse(subStr[4], out val)) {
                            set_checkinbox(val);
                        }
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                //
                // Radio config commands: corporateID, key, network
                //
                case SerialCommand.RADIO_CORPID:
                    // Substring(19) skips "----corporate ID = ", which is exactly 19 characters,
                    // so the reply has to begin with that prefix. The next step drops the last
                    // four characters, e.g. "----corporate ID = 5678----" gives "5678".
                    if (cleanStr.Contains("----corporate ID =")) {
                        String id = cleanStr.Substring(19);
                        id = id.Substring(0, id.Length - 4);
                        // As in RADIO_SHOW, row 7 keeps "<Encrypted>" once set, and the key box
                        // shows the ID only while encryption is off.
                        if (mbconfiglist.Items[7].SubItems[1].Text != "<Encrypted>") {
                            mbconfiglist.Items[7].SubItems[1].Text = id;
                        }
                        if (!cryptoOn.Checked) {
                            cryptoKey.Text = id;
                        }
                        // The result is not checked; text that does not parse sets corporateID to
                        // 0.
                        int.TryParse(id, out corporateID);
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.RADIO_KEY:
                    // Substring(5) skips "Key: ", so the reply has to start with that label. The
                    // key box is switched to plain display before any of the three outcomes is
                    // shown.
                    if (cleanStr.Contains("Key: ")) {
                        cryptoKey.UseSystemPasswordChar = false;
                        String key = cleanStr.Substring(5);

                        // "Not Set" turns both encryption boxes off and shows the stored
                        // corporateID in the key box and row 7, so the corporate ID reply needs to
                        // have been parsed before this one. The passphrase is cleared.
                        if (key == "Not Set") {
                            cryptoOn.Checked = cryptoAP.Checked = false;
                            cryptoKey.Text = mbconfiglist.Items[7].SubItems[1].Text = corporateID.ToString();
                            passphrase = "";
                        } else if (key == "Not Readable") {
                            cryptoOn.Checked = true;
                            cryptoKey.Text = passphrase = "<not shown>";
                            mbconfiglist.Items[7].SubItems[1].Text = "<Encrypted>";
                            cryptoAP.Checked = true;
                        } else {
                            cryptoOn.Checked = true;
                            cryptoAP.Checked = false;
                            cryptoKey.Text = passphrase = key;
                            mbconfiglist.Items[7].SubItems[1].Text = "<Encrypted>";
                        }
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.RADIO_GROUP:
                case SerialCommand.RADIO_NETWORK:
                    // Both commands end on either the echoed group confirmation or an
                    // invalid-operand reply; neither value is read.
                    if (cleanStr.Contains("----network group =")) {
                        curCommand = SerialCommand.NONE;
                    } else if (cleanStr.Contains("* invalid operand")) {
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                //
                // Unsolicited status output, checkin and calibration responses
                //
                case SerialCommand.NONE:
                // Unsolicited status lines and the replies to checkin and calibration commands
                // share this block. curCommand is reset only by the specific closing lines further
                // down.
                case SerialCommand.CHECKIN:
                case SerialCommand.CIC_0_CALSTART:
                case SerialCommand.CIC_0_CALFINISH:
                case SerialCommand.CIC_0_CALABORT:
                    {
                        // Status lines have the form key=value. The value is the last '=' piece,
                        // and the controller index is the last character of the key. For example
                        // "mode1=2" gives index 1 and mode 2. Values here are decimal unless a
                        // base is passed.
                        if (cleanStr.Contains("mode0=") || cleanStr.Contains("mode1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort newMode = Convert.ToUInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].mode = (Chem_Inj_Data_V2.CIC_OP_MODE)newMode;
                        } else if (cleanStr.Contains("Units0=") || cleanStr.Contains("Units1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort newUnits = Convert.ToUInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].units = newUnits;
                        } else if (cleanStr.Contains("Pr0=") || cleanStr.Contains("Pr1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort newPr = Convert.ToUInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].ProdRate = newPr;
                        } else if (cleanStr.Contains("Dr0=") || cleanStr.Contains("Dr1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort newDr = Convert.ToUInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].DosingAmount = newDr;
                        } else if (cleanStr.Contains("Errors0=") || cleanStr.Contains("Errors1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort newErrors = Convert.ToUInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].ErrorStatus = newErrors;
                        } else if (cleanStr.Contains("calcPOT0=") || cleanStr.Contains("calcPOT1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort newCalcPOT = Convert.ToUInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].calcPOT = newCalcPOT;
                        } else if (cleanStr.Contains("calcPOI0=") || cleanStr.Contains("calcPOI1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort newCalcPOI = Convert.ToUInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].calcPOI = newCalcPOI;
                        } else if (cleanStr.Contains("POT0=") || cleanStr.Contains("POT1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort newPOT = Convert.ToUInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].POT = newPOT;
                        } else if (cleanStr.Contains("POI0=") || cleanStr.Contains("POI1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort newPOI = Convert.ToUInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].POI = newPOI;
                        } else if (cleanStr.Contains("LastCalHrs0=") || cleanStr.Contains("LastCalHrs1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort newPOI = Convert.ToUInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].hoursSinceCal = newPOI;
                        } else if (cleanStr.Contains("Temp0=") || cleanStr.Contains("Temp1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            short temperature = Convert.ToInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].internalTemp = temperature;
                        } else if (cleanStr.Contains("ai0=") || cleanStr.Contains("ai1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort mV = Convert.ToUInt16(subStr[subStr.Length - 1].Replace("mV", "").Replace("uA", "").Trim(), 16);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].analog_mV = mV;
                        } else if (cleanStr.Contains("isense0=") || cleanStr.Contains("isense1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort mA = Convert.ToUInt16(subStr[subStr.Length - 1].Replace("mA", "").Replace("V", "").Trim(), 16);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].pump_current = mA;
                        } else if (cleanStr.Contains("state0=") || cleanStr.Contains("state1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort value = Convert.ToUInt16(subStr[subStr.Length - 1], 16);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].digital_in_state = value;
                        } else if (cleanStr.Contains("counter0=") || cleanStr.Contains("counter1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            uint value = Convert.ToUInt32(subStr[subStr.Length - 1], 16);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].digital_in_counts = value;
                        } else if (cleanStr.Contains("Da0=") || cleanStr.Contains("Da1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            // Eight hex digits carry the bit pattern of an IEEE single. GetBytes
                            // and ToSingle use the same machine byte order, so the bits pass
                            // through unchanged: "3F800000" gives 1.0.
                            Single quartsPerHr = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(subStr[subStr.Length - 1], 16)), 0);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].autoVolume = quartsPerHr;
                            // The hourly value is multiplied by 24 for the daily figure, e.g. 0.5
                            // qt/hr gives 12.0.
                            cic_data[index].autoVolumePerDay = quartsPerHr * 24.0f;
                        } else if (cleanStr.Contains("CalcDQ0=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            Single dailyQuarts = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(subStr[subStr.Length - 1], 16)), 0);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].dailyQuarts = dailyQuarts;
                        } else if (cleanStr.Contains("CalcPPM0=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort value = Convert.ToUInt16(subStr[subStr.Length - 1]);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].dosingPPM = value;
                        } else if (cleanStr.Contains("scaled0=") || cleanStr.Contains("scaled1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            Single value = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(subStr[subStr.Length - 1], 16)), 0);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].analog_scaled = value;
                        } else if (cleanStr.Contains("depth0=") || cleanStr.Contains("depth1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            Single value = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(subStr[subStr.Length - 1], 16)), 0);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            // The depth line is the one that triggers a refresh of the data view
                            // for the displayed controller.
                            cic_data[index].tankLevel = value;
                            // No refresh happens during a CHECKIN, because the battery line that
                            // closes a checkin refreshes the view instead, and none happens for a
                            // controller that is not on screen. The break leaves the switch.
                            if ((curCommand == SerialCommand.CHECKIN) || (index != curController)) {
                                break;
                            }
                            fillCICData(curController);
                        } else if (cleanStr.Contains("volumeThis0=") || cleanStr.Contains("volumeThis1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            Single value = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(subStr[subStr.Length - 1], 16)), 0);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].volPumpedThisPeriod = value;
                        } else if (cleanStr.Contains("volumeLast0=") || cleanStr.Contains("volumeLast1=")) {
                            subStr = cleanStr.Split(new char[] { '=' });
                            Single value = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(subStr[subStr.Length - 1], 16)), 0);
                            int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].volPumpedLastPeriod = value;
                            // The volumeLast line is the one that marks its cic_data entry as
                            // valid.
                            cic_data[index].isValid = true;
                        } else if (cleanStr.Contains("CIC ") && cleanStr.Contains(" PUMP ")) {
                            // Space split of a line such as "CIC 1 PUMP ON": the third token from
                            // the end is the index, 1 here, and the last token must be exactly
                            // "ON" for true; any other word gives false.
                            subStr = cleanStr.Split(new char[] { ' ' });
                            int index = int.Parse(subStr[subStr.Length - 3].Trim().Substring(subStr[subStr.Length - 3].Length - 1, 1));
                            cic_data[index].pumpOn = (subStr[subStr.Length - 1] == "ON") ? true : false;
                            // Relay status is redrawn only when the reporting controller is the
                            // one on screen.
                            if (index != curController) {
                                break;
                            }
                            fillCICRelayStatus(index);
                        } else if (cleanStr.Contains("CIC ") && cleanStr.Contains(" VALVE ")) {
                            subStr = cleanStr.Split(new char[] { ' ' });
                            int index = int.Parse(subStr[subStr.Length - 3].Trim().Substring(subStr[subStr.Length - 3].Length - 1, 1));
                            // "CLOSED" gives true; any other last word, such as "OPEN", gives
                            // false.
                            cic_data[index].valveClosed = (subStr[subStr.Length - 1] == "CLOSED") ? true : false;
                            if (index != curController) {
                                break;
                            }
                            fillCICRelayStatus(index);
                        } else if (cleanStr.Contains("battery")) {
                            // AT+RELAY command will print out battery as string "(xxxxmV)"
                            subStr = cleanStr.Split(new char[] { ' ' });
                            // The last word must end with ')', as in "(3650mV)"; otherwise the
                            // line goes to default and nothing is refreshed.
                            if (!subStr[subStr.Length - 1].EndsWith(")")) {
                                goto default;
                            }
                            // Both parentheses are trimmed, leaving "3650mV".
                            subStr[subStr.Length - 1] = subStr[subStr.Length - 1].Trim(new char[] { '(', ')' });

                            // The data and error views for the displayed controller are refreshed
                            // before the battery value is written.
                            fillCICData(curController);
                            fillCICErrorStatus(curController);

                            // The report row depends on rev_27_features_supported: row 23 when
                            // set, row 19 otherwise. The "mV" suffix is removed, so "3650" is what
                            // is shown.
                            if (rev_27_features_supported) {
                                reportlist.Items[23].SubItems[2].Text = subStr[subStr.Length - 1].Replace("mV", "");
                            } else {
                                reportlist.Items[19].SubItems[2].Text = subStr[subStr.Length - 1].Replace("mV", "");
                            }

                            // The battery line closes a pending CHECKIN; under NONE or a
                            // calibration command it only updates the display.
                            if (curCommand == SerialCommand.CHECKIN) {
                                curCommand = SerialCommand.NONE;
                            }
                        } else if (cleanStr.Contains("Checkin already in progress") || cleanStr.Contains("No Neighbors in 5 Checkins")) {
                            // Both messages end a pending checkin even though no data follows.
                            if (curCommand == SerialCommand.CHECKIN) {
                                curCommand = SerialCommand.NONE;
                            }
                        } else if (cleanStr.Contains("Pump Constant (qt/hr) =")) {
                            // The value is the fifth space-separated token: "Pump Constant (qt/hr)
                            // = 1.25" splits into Pump, Constant, (qt/hr), =, 1.25.
                            subStr = cleanStr.Split(new char[] { ' ' });
                            if (subStr.Length < 5)
                                goto default;
                            // Convert.ToSingle uses the current culture, so the decimal separator
                            // has to match the PC's locale.
                            Single pumpConst = Convert.ToSingle(subStr[4]);
                            cic_data[0].pumpConstant = pumpConst;
                            fillChemInjSettings(0);     // NOTE: ONLY IMPLEMENTED FOR SINGLE CIC (index0)
                        } else if (cleanStr.Contains("CIC 0 Calibration Started") || cleanStr.Contains("CIC 0 Cal Update Started")) {
                            cic_data[0].calActive = true;
                            // The relay view is redrawn only when controller 0 is the one on
                            // screen.
                            if (curController == 0) {
                                fillCICRelayStatus(0);
                            }
                            if (curCommand == SerialCommand.CIC_0_CALSTART) {
                                curCommand = SerialCommand.NONE;
                            }
                        } else if (cleanStr.Contains("CIC 0 Cal in Progress") || cleanStr.Contains("CIC 0 Cal Update in Progress")) {
                            cic_data[0].calActive = true;
                            if (curController == 0) {
                                fillCICRelayStatus(0);
                            }
                            if (curCommand == SerialCommand.CIC_0_CALSTART) {
                                curCommand = SerialCommand.NONE;
                            }
                        } else if (cleanStr.Contains("CIC 0 Calibration Successful: Pump Constant =") || cleanStr.Contains("CIC 0 Cal Update Successful: Pump Constant =")) {
                            cic_data[0].calActive = false;
                            if (curController == 0) {
                                fillCICRelayStatus(0);
                            }
                            if (curCommand == SerialCommand.CIC_0_CALFINISH) {
                                curCommand = SerialCommand.NONE;
                            }
                        } else if (cleanStr.Contains("CIC 0 Calibration Aborted") || cleanStr.Contains("CIC 0 Cal Update Aborted")) {
                            cic_data[0].calActive = false;
                            if (curController == 0) {
                                fillCICRelayStatus(0);
                            }
                            if (curCommand == SerialCommand.CIC_0_CALABORT) {
                                curCommand = SerialCommand.NONE;
                            }
                        } else if (cleanStr.Contains("CIC 0 Calibration Failed:") || cleanStr.Contains("CIC 0 Cal Update Failed:")) {
                            cic_data[0].calActive = false;
                            if (curController == 0) {
                                fillCICRelayStatus(0);
                            }
                            if (curCommand == SerialCommand.CIC_0_CALFINISH) {
                                curCommand = SerialCommand.NONE;
                            }
                        } else if (cleanStr.Contains("CIC 0 PUMP")) {
                            // Last word "ON" gives true for controller 0's pump; any other word
                            // gives false.
                            subStr = cleanStr.Split(new char[] { ' ' });
                            cic_data[0].pumpOn = (subStr[subStr.Length - 1] == "ON") ? true : false;
                            if (curController != 0) {
                                break;
                            }
                            fillCICRelayStatus(0);     // NOTE: ONLY IMPLEMENTED FOR SINGLE CIC (index0)
                        } else if (cleanStr.Contains("CIC 0 VALVE")) {
                            // Last word "CLOSED" gives true for controller 0's valve; any other
                            // word gives false.
                            subStr = cleanStr.Split(new char[] { ' ' });
                            cic_data[0].valveClosed = (subStr[subStr.Length - 1] == "CLOSED") ? true : false;
                            if (curController != 0) {
                                break;
                            }
                            fillCICRelayStatus(0);     // NOTE: ONLY IMPLEMENTED FOR SINGLE CIC (index0)
                        } else {
                            goto default;
                        }
                    }
                    break;

                case SerialCommand.PROGRAM_RELAY:
                    // The echoed "Setting Relay" text ends the command; nothing in it is read.
                    if (cleanStr.Contains("Setting Relay")) {
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CLOCK:
                    if (cleanStr.Contains("Current Time:")) {
                        DateTime clockTime;
                        // IndexOf finds the first colon, the one after the label, so colons in the
                        // time of day stay in the value. DateTime.TryParse uses the current
                        // culture.
                        if (DateTime.TryParse(cleanStr.Substring(cleanStr.IndexOf(':') + 1).Trim(), out clockTime)) {
                            clockselect.Value = clockTime;
                            curCommand = SerialCommand.NONE;
                        } else {
                            // A time that does not parse is treated as an unset clock: the user is
                            // told, and the command is aborted, not ended.
                            MessageBox.Show("The clock is not set.\nPlease set the clock to the current time.", "Clock Not Set", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            curCommand = SerialCommand.ABORT;
                        }
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.PROGRAM_COUNTCLR:
                    // Only this exact confirmation clears counter 0's count and redraws controller
                    // 0's data.
                    if (cleanStr.Contains("Counter 1 Cleared to 0x00000000")) {
                        cic_data[0].digital_in_counts = 0;
                        fillCICData(0);
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_ZERO:
                    if (cleanStr.Contains("CIC 0 Total Volume Zeroed") || cleanStr.Contains("CIC 1 Total Volume Zeroed")) {
                        // For "CIC 1 Total Volume Zeroed" the five tokens put the index fourth
                        // from the end, giving 1. Only this period's volume is zeroed.
                        subStr = cleanStr.Split(new char[] { ' ' });
                        int index = int.Parse(subStr[subStr.Length - 4].Trim().Substring(subStr[subStr.Length - 4].Length - 1, 1));
                        cic_data[index].volPumpedThisPeriod = 0.0f;
                        if (index == curController) {
                            fillCICData(index);
                        }
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_CLEAR:
                    if (cleanStr.Contains("CIC 0 Errors Cleared")) {
                        // For "CIC 0 Errors Cleared" the index is third from the end. Only the
                        // controller 0 text is matched.
                        subStr = cleanStr.Split(new char[] { ' ' });
                        int index = int.Parse(subStr[subStr.Length - 3].Trim().Substring(subStr[subStr.Length - 3].Length - 1, 1));
                        cic_data[index].ErrorStatus = 0;
                        if (index == curController) {
                            fillCICErrorStatus(index);
                        }
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_PUMP:
                    if (cleanStr.Contains("CIC ") && cleanStr.Contains(" PUMP ")) {
                        // Same token layout as the unsolicited pump line, but here the line also
                        // ends the command.
                        subStr = cleanStr.Split(new char[] { ' ' });
                        int index = int.Parse(subStr[subStr.Length - 3].Trim().Substring(subStr[subStr.Length - 3].Length - 1, 1));
                        cic_data[index].pumpOn = (subStr[subStr.Length - 1] == "ON") ? true : false;
                        if (index == curController) {
                            fillCICRelayStatus(index);
                        }
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_VALVE:
                    if (cleanStr.Contains("CIC ") && cleanStr.Contains(" VALVE ")) {
                        // Same layout as the pump reply; "CLOSED" gives true and the line ends the
                        // command.
                        subStr = cleanStr.Split(new char[] { ' ' });
                        int index = int.Parse(subStr[subStr.Length - 3].Trim().Substring(subStr[subStr.Length - 3].Length - 1, 1));
                        cic_data[index].valveClosed = (subStr[subStr.Length - 1] == "CLOSED") ? true : false;
                        if (index == curController) {
                            fillCICRelayStatus(index);
                        }
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_MODE:
                    {
                        if (cleanStr.Contains("MODE0 =") || cleanStr.Contains("MODE1 = ")) {
                            // "MODE1 = 2" splits into "MODE1 " and " 2". The value is trimmed and
                            // parsed as decimal, and the key is trimmed so that its last character
                            // is the digit, not a space.
                            subStr = cleanStr.Split(new char[] { '=' });
                            ushort newMode = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                            subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                            int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                            cic_data[index].mode = (Chem_Inj_Data_V2.CIC_OP_MODE)newMode;
                            curCommand = SerialCommand.NONE;
                        } else {
                            goto default;
                        }
                    }
                    break;

                case SerialCommand.CIC_MINLEVEL:
                    // Same "KEY = value" layout as CIC_MODE; "MINLEVEL0 = 25" stores 25 for
                    // controller 0.
                    if (cleanStr.Contains("MINLEVEL0 =") || cleanStr.Contains("MINLEVEL1 = ")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newMinLevel = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].MinTankLevel = newMinLevel;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_CONTRHR:
                    if (cleanStr.Contains("CONTRHR0 =") || cleanStr.Contains("CONTRHR1 =")) {
                        // The key is trimmed to read the index, then the value is split on ':' and
                        // must give exactly two parts, hour and minute.
                        subStr = cleanStr.Split(new char[] { '=' });
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        // For example "CONTRHR0 = 06:30" gives hour 6 and minute 30 for controller
                        // 0.
                        subStr = subStr[subStr.Length - 1].Trim().Split(new char[] { ':' });
                        if (subStr.Length != 2)
                            goto default;
                        ushort contractHr = Convert.ToUInt16(subStr[0]);
                        ushort contractMin = Convert.ToUInt16(subStr[1]);
                        cic_data[index].contractHour = contractHr;
                        cic_data[index].contractMinute = contractMin;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_SCALE:
                    // The value is split on spaces and must give exactly three tokens. The first
                    // is the low end and the third the high end; the middle token is not read, so
                    // "0.0 to 100.0" gives 0 and 100.
                    if (cleanStr.Contains("SCALE0 =") || cleanStr.Contains("SCALE1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));

                        subStr = subStr[subStr.Length - 1].Trim().Split(new char[] { ' ' });
                        if (subStr.Length != 3)
                            goto default;
                        float newLow = Convert.ToSingle(subStr[0]);
                        float newHigh = Convert.ToSingle(subStr[2]);

                        cic_data[index].scaleLow = newLow;
                        cic_data[index].scaleHigh = newHigh;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_SG:
                    // Parsed with Convert.ToSingle in the current culture, e.g. "SG0 = 1.05"
                    // stores 1.05.
                    if (cleanStr.Contains("SG0 =") || cleanStr.Contains("SG1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        float newSg = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].specificGravity = newSg;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_OFFS:
                    // Same layout and culture-based float parse as SG, storing the sensor offset.
                    if (cleanStr.Contains("OFFS0 =") || cleanStr.Contains("OFFS1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        float newOffs = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].sensorOffset = newOffs;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_UNITS:
                    // Decimal ushort, stored as the units code without interpretation.
                    if (cleanStr.Contains("UNITS0 =") || cleanStr.Contains("UNITS1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newUnits = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].units = newUnits;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_PR:
                    // Decimal ushort stored as ProdRate, e.g. "PR1 = 120" gives 120 for controller
                    // 1.
                    if (cleanStr.Contains("PR0 =") || cleanStr.Contains("PR1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newPR = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].ProdRate = newPR;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_DR:
                    // Decimal ushort stored as DosingAmount.
                    if (cleanStr.Contains("DR0 =") || cleanStr.Contains("DR1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newDR = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].DosingAmount = newDR;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_AUTOVOL:
                    // The hourly value is also stored multiplied by 24, e.g. "AUTOVOL0 = 0.5"
                    // gives 0.5 and 12.0.
                    if (cleanStr.Contains("AUTOVOL0 = ") || cleanStr.Contains("AUTOVOL1 = ")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newAV = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].autoVolume = newAV;
                        cic_data[index].autoVolumePerDay = newAV * 24.0f;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_AUTOCALINT:
                    // Decimal ushort stored as autoCalInterval.
                    if (cleanStr.Contains("AUTOCALINT0 =") || cleanStr.Contains("AUTOCALINT1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newAR = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].autoCalInterval = newAR;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_POT:
                    // Decimal ushort stored as POT for the index named in the key.
                    if (cleanStr.Contains("POT0 =") || cleanStr.Contains("POT1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newVal = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].POT = newVal;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_POI:
                    // Decimal ushort stored as POI.
                    if (cleanStr.Contains("POI0 =") || cleanStr.Contains("POI1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newVal = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].POI = newVal;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_CALTIME:
                    // The CALTIME value is stored in calRunCycles.
                    if (cleanStr.Contains("CALTIME0 =") || cleanStr.Contains("CALTIME1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newVal = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].calRunCycles = newVal;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_TDIAM:
                    // Culture-based float stored as sightTubeDiam.
                    if (cleanStr.Contains("TDIAM0 =") || cleanStr.Contains("TDIAM1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newVal = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].sightTubeDiam = newVal;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_KFACTOR:
                    // Culture-based float stored as kfactor.
                    if (cleanStr.Contains("KFACTOR0 =") || cleanStr.Contains("KFACTOR1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newVal = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].kfactor = newVal;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_HIGHTEMP:
                    // Culture-based float stored as hightempShutoff.
                    if (cleanStr.Contains("HIGHTEMP0 =") || cleanStr.Contains("HIGHTEMP1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newVal = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].hightempShutoff = newVal;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_PRESS_SENSOR:
                    // Convert.ToByte accepts 0..255; anything larger or non-numeric throws instead
                    // of reaching default.
                    if (cleanStr.Contains("PRESS.SENSOR0 =") || cleanStr.Contains("PRESS.SENSOR1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        byte newVal = Convert.ToByte(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].pressureSensor = newVal;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_TEMP_SENSOR:
                    // Same byte parse as the pressure sensor, stored as tempSensor.
                    if (cleanStr.Contains("TEMP.SENSOR0 =") || cleanStr.Contains("TEMP.SENSOR1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        byte newVal = Convert.ToByte(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].tempSensor = newVal;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_FLC_MINCHANGE:
                    // Culture-based float stored as minChangeFLC.
                    if (cleanStr.Contains("FLC.MINCHANGE0 =") || cleanStr.Contains("FLC.MINCHANGE1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newVal = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].minChangeFLC = newVal;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_FLC_INTERVAL:
                    // Decimal UInt32 stored as intervalFLC.
                    if (cleanStr.Contains("FLC.INTERVAL0 =") || cleanStr.Contains("FLC.INTERVAL1 = ")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        UInt32 newVal = Convert.ToUInt32(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].intervalFLC = newVal;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_FLC_FAILCOUNT:
                    // Decimal ushort stored as maxFailCountFLC.
                    if (cleanStr.Contains("FLC.FAILCOUNT0 =") || cleanStr.Contains("FLC.FAILCOUNT1 = ")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newVal = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].maxFailCountFLC = newVal;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                // CIC_SHOW is a multi-line dump using the uppercase labels. Each line updates one
                // field, and nothing ends the command until the ERRORS line. Decimal and float
                // values use the " = " form, while the live readings use the compact "KEY=" form
                // with the same hex encodings as the unsolicited lines.
                case SerialCommand.CIC_SHOW:
                    if (cleanStr.Contains("MODE0 =") || cleanStr.Contains("MODE1 = ")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newMode = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].mode = (Chem_Inj_Data_V2.CIC_OP_MODE)newMode;
                    } else if (cleanStr.Contains("MINLEVEL0 =") || cleanStr.Contains("MINLEVEL1 = ")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newMinLevel = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].MinTankLevel = newMinLevel;
                    } else if (cleanStr.Contains("SCALE0 =") || cleanStr.Contains("SCALE1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));

                        // Same three-token range as CIC_SCALE: first token low, third high, middle
                        // ignored.
                        subStr = subStr[subStr.Length - 1].Trim().Split(new char[] { ' ' });
                        if (subStr.Length != 3)
                            goto default;
                        float newLow = Convert.ToSingle(subStr[0]);
                        float newHigh = Convert.ToSingle(subStr[2]);

                        cic_data[index].scaleLow = newLow;
                        cic_data[index].scaleHigh = newHigh;
                    } else if (cleanStr.Contains("CALCPOT0 =") || cleanStr.Contains("CALCPOT1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newVal = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].calcPOT = newVal;
                    } else if (cleanStr.Contains("CALCPOI0 =") || cleanStr.Contains("CALCPOI1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newVal = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].calcPOI = newVal;
                    } else if (cleanStr.Contains("POT0 =") || cleanStr.Contains("POT1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newVal = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].POT = newVal;
                    } else if (cleanStr.Contains("POI0 =") || cleanStr.Contains("POI1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newVal = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].POI = newVal;
                    } else if (cleanStr.Contains("UNITS0 =") || cleanStr.Contains("UNITS1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newUnits = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].units = newUnits;
                    } else if (cleanStr.Contains("PR0 =") || cleanStr.Contains("PR1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newPR = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].ProdRate = newPR;
                    } else if (cleanStr.Contains("DR0 =") || cleanStr.Contains("DR1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newDR = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].DosingAmount = newDR;
                    } else if (cleanStr.Contains("AUTOVOL0 = ") || cleanStr.Contains("AUTOVOL1 = ")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newAV = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].autoVolume = newAV;
                        cic_data[index].autoVolumePerDay = newAV * 24.0f;
                    } else if (cleanStr.Contains("CALCDQ0 =") || cleanStr.Contains("CALCDQ1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newDQ = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].dailyQuarts = newDQ;
                    } else if (cleanStr.Contains("CALCPPM0 =") || cleanStr.Contains("CALCPPM1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newPPM = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].dosingPPM = newPPM;
                    } else if (cleanStr.Contains("AUTOCALINT0 =") || cleanStr.Contains("AUTOCALINT1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newAR = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].autoCalInterval = newAR;
                    } else if (cleanStr.Contains("CALTIME0 =") || cleanStr.Contains("CALTIME1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newVal = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].calRunCycles = newVal;
                    } else if (cleanStr.Contains("LASTCAL0 =") || cleanStr.Contains("LASTCAL1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        DateTime newTime;
                        // The timestamp is parsed with the current culture; one that does not
                        // parse goes to default and leaves lastCalTime unchanged.
                        if (!DateTime.TryParse(subStr[subStr.Length - 1].Trim(), out newTime)) {
                            goto default;
                        }
                        cic_data[index].lastCalTime = newTime;
                    } else if (cleanStr.Contains("CONTRHR0 =") || cleanStr.Contains("CONTRHR1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        subStr = subStr[subStr.Length - 1].Trim().Split(new char[] { ':' });
                        if (subStr.Length != 2)
                            goto default;
                        ushort contractHr = Convert.ToUInt16(subStr[0]);
                        ushort contractMin = Convert.ToUInt16(subStr[1]);
                        cic_data[index].contractHour = contractHr;
                        cic_data[index].contractMinute = contractMin;
                    } else if (cleanStr.Contains("SG0 =") || cleanStr.Contains("SG1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        float newSg = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].specificGravity = newSg;
                    } else if (cleanStr.Contains("OFFS0 =") || cleanStr.Contains("OFFS1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        float newOffs = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].sensorOffset = newOffs;
                    } else if (cleanStr.Contains("TDIAM0 =") || cleanStr.Contains("TDIAM1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newVal = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].sightTubeDiam = newVal;
                    } else if (cleanStr.Contains("KFACTOR0 =") || cleanStr.Contains("KFACTOR1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newVal = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].kfactor = newVal;
                    } else if (cleanStr.Contains("PRESS.SENSOR0 =") || cleanStr.Contains("PRESS.SENSOR1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        byte newVal = Convert.ToByte(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].pressureSensor = newVal;
                    } else if (cleanStr.Contains("TEMP.SENSOR0 =") || cleanStr.Contains("TEMP.SENSOR1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        byte newVal = Convert.ToByte(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].tempSensor = newVal;
                    } else if (cleanStr.Contains("HIGHTEMP0 =") || cleanStr.Contains("HIGHTEMP1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newVal = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].hightempShutoff = newVal;
                    } else if (cleanStr.Contains("PUMPCONST0 =") || cleanStr.Contains("PUMPCONST1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        float newVal = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].pumpConstant = newVal;
                    } else if (cleanStr.Contains("PUMP0 =") || cleanStr.Contains("PUMP1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        // The last word "ON" gives true; anything else gives false.
                        bool newVal = (subStr[subStr.Length - 1].Trim() == "ON") ? true : false;
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].pumpOn = newVal;
                    } else if (cleanStr.Contains("VALVE0 =") || cleanStr.Contains("VALVE1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        // The last word "CLOSED" gives true; anything else gives false.
                        bool newVal = (subStr[subStr.Length - 1].Trim() == "CLOSED") ? true : false;
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].valveClosed = newVal;
                    } else if (cleanStr.Contains("TEMP0=") || cleanStr.Contains("TEMP1=")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        // Signed decimal, as for the unsolicited Temp line.
                        short newInternalTemp = Convert.ToInt16(subStr[subStr.Length - 1]);
                        int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].internalTemp = newInternalTemp;
                    } else if (cleanStr.Contains("AI0=") || cleanStr.Contains("AI1=")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        // Hex after the unit suffix is removed, as for the unsolicited ai line.
                        ushort newAnalogMV = Convert.ToUInt16(subStr[subStr.Length - 1].Replace("mV", "").Replace("uA", "").Trim(), 16);
                        int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].analog_mV = newAnalogMV;
                    } else if (cleanStr.Contains("ISENSE0=") || cleanStr.Contains("ISENSE1=")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newMA = Convert.ToUInt16(subStr[subStr.Length - 1].Replace("mA", "").Replace("V", "").Trim(), 16);
                        int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].pump_current = newMA;
                    } else if (cleanStr.Contains("STATE0=") || cleanStr.Contains("STATE1=")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newState = Convert.ToUInt16(subStr[subStr.Length - 1], 16);
                        int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].digital_in_state = newState;
                    } else if (cleanStr.Contains("COUNTER0=") || cleanStr.Contains("COUNTER1=")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        uint newCounter = Convert.ToUInt32(subStr[subStr.Length - 1], 16);
                        int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].digital_in_counts = newCounter;
                    } else if (cleanStr.Contains("SCALED0=") || cleanStr.Contains("SCALED1=")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        // Hex bit pattern decoded as a single, as in the unsolicited scaled line.
                        Single newValue = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(subStr[subStr.Length - 1], 16)), 0);
                        int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].analog_scaled = newValue;
                    } else if (cleanStr.Contains("DEPTH0=") || cleanStr.Contains("DEPTH1=")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newValue = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(subStr[subStr.Length - 1], 16)), 0);
                        int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].tankLevel = newValue;
                        // The refresh runs only when the depth belongs to the controller on
                        // screen.
                        if ((curCommand == SerialCommand.CHECKIN) || (index != curController)) {
                            break;
                        }
                        fillCICData(curController);
                    } else if (cleanStr.Contains("VOLUMETHIS0=") || cleanStr.Contains("VOLUMETHIS1=")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newValue = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(subStr[subStr.Length - 1], 16)), 0);
                        int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].volPumpedThisPeriod = newValue;
                    } else if (cleanStr.Contains("VOLUMELAST0=") || cleanStr.Contains("VOLUMELAST1=")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newValue = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(subStr[subStr.Length - 1], 16)), 0);
                        int index = int.Parse(subStr[subStr.Length - 2].Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].volPumpedLastPeriod = newValue;
                        // As in the unsolicited form, the volumeLast line marks the entry valid.
                        cic_data[index].isValid = true;
                    } else if (cleanStr.Contains("FLC.MINCHANGE0 =") || cleanStr.Contains("FLC.MINCHANGE1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        Single newVal = Convert.ToSingle(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].minChangeFLC = newVal;
                    } else if (cleanStr.Contains("FLC.INTERVAL0 =") || cleanStr.Contains("FLC.INTERVAL1 = ")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        UInt32 newVal = Convert.ToUInt32(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].intervalFLC = newVal;
                    } else if (cleanStr.Contains("FLC.FAILCOUNT0 =") || cleanStr.Contains("FLC.FAILCOUNT1 = ")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newVal = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].maxFailCountFLC = newVal;
                    } else if (cleanStr.Contains("ERRORS0 =") || cleanStr.Contains("ERRORS1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        ushort newErr = Convert.ToUInt16(subStr[subStr.Length - 1].Trim());
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        cic_data[index].ErrorStatus = newErr;

                        if (index == curController) {
                            fillChemInjSettings(curController);
                            fillCICRelayStatus(curController);
                            fillCICErrorStatus(curController);
                        }
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                //
                // Logging commands: 
                //   CIC_LOG_TYPE: log_type
                //   CIC_LOG_SHOW: log_show
                //   CIC_LOG_ERASE: log_erase
                //
                case SerialCommand.CIC_LOG_TYPE:
                    if (cleanStr.Contains("Log Type")) {
                        // Empty entries are dropped, so repeated spaces do not shift tokens; "Log
                        // Type 1" gives 1 as the third token.
                        subStr = cleanStr.Split(spaceDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        int logType;
                        if ((subStr.Length < 3) || !int.TryParse(subStr[2], out logType)) {
                            goto default;
                        }
                        // A type of 1 selects the pump-constant column; every other value selects
                        // volume pumped. The column header is retitled to match.
                        if (logType == 1) {
                            hourlyVolume.pumpConst.Checked = true;
                            hourlyVolume.volumeLog.Columns[1].Text = "Pump Constant (qt/hr)";
                        } else {
                            hourlyVolume.volPumped.Checked = true;
                            hourlyVolume.volumeLog.Columns[1].Text = "Vol. Pumped (qt)";
                        }
                        hourlyVolume.volumeLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_LOG_SHOW:
                    // Each log row is comma-separated with at least five fields, a leading marker
                    // followed by four numbers.
                    if (cleanStr.Contains("LOG")) {
                        subStr = cleanStr.Split(commaDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        if (subStr.Length < 5) {
                            goto default;
                        }

                        UInt32 epochTime;
                        Single CPvalue;
                        ushort eventFlags;
                        ushort jobTimeRaw;
                        decimal QTvolPumped = 0.0M;
                        decimal jobTime = 0.0M;
                        decimal pumpConstant = 0.0M;
                        // All four numeric fields must parse, or the row goes to default and is
                        // not added. Single.TryParse uses the current culture.
                        if (!UInt32.TryParse(subStr[1], out epochTime) || !Single.TryParse(subStr[2], out CPvalue)
                                || !ushort.TryParse(subStr[3], out eventFlags) || !ushort.TryParse(subStr[4], out jobTimeRaw)) {
                            goto default;
                        }

                        // The first number counts seconds from midnight at the start of 2000, so
                        // 86400 lands one day after that start.
                        DateTime entryTime = new DateTime(2000, 1, 1, 0, 0, 0).AddSeconds(epochTime);
                        // The fourth field divided by 10000 gives the volume column, e.g. 12340
                        // gives 1.234.
                        QTvolPumped = (Decimal)eventFlags / 10000.0M;
                        // 65535, the largest ushort, marks a row without the last two values; both
                        // columns are then left blank.
                        if (jobTimeRaw != 65535) {
                            jobTime = (Decimal)jobTimeRaw / 100.0M;
                            // For example a raw 2500 gives 25.00, shown as "25.0", and 1.8 * 25 +
                            // 32 = 77, shown as "77.0".
                            pumpConstant = 1.8M * jobTime + 32.0M;
                        }

                        ListViewItem lvItem = hourlyVolume.volumeLog.Items.Add(entryTime.ToString("MM/dd/yy HH:mm"));
                        lvItem.SubItems.Add(CPvalue.ToString("0.000000"));
                        lvItem.SubItems.Add(QTvolPumped.ToString("0.000"));
                        if (jobTimeRaw != 65535) {
                            lvItem.SubItems.Add(jobTime.ToString("0.0"));
                            lvItem.SubItems.Add(pumpConstant.ToString("0.0"));
                        } else {
                            lvItem.SubItems.Add("");
                            lvItem.SubItems.Add("");
                        }

                        // Every row that is added moves cmdEnd forward, by 10 s over TCP and 5 s
                        // otherwise, so a long listing keeps extending that deadline while rows
                        // keep arriving.
                        cmdEnd = DateTime.Now.AddSeconds(TCPbox.Checked ? 10 : 5);
                    } else {
                        // A line that is exactly "!" ends the listing; the columns are resized
                        // once, then the command ends.
                        if (string.Compare(cleanStr, "!") == 0) {
                            hourlyVolume.volumeLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                            curCommand = SerialCommand.NONE;
                        } else {
                            goto default;
                        }
                    }
                    break;

                case SerialCommand.CIC_LOG_ERASE:
                    // The erase command reports only its completion marker, a line that is exactly
                    // "!".
                    if (string.Compare(cleanStr, "!") == 0) {
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.CIC_0_MARKCAL:
                    // Same LASTCAL parsing as in CIC_SHOW, but here the line also ends the
                    // command.
                    if (cleanStr.Contains("LASTCAL0 =") || cleanStr.Contains("LASTCAL1 =")) {
                        subStr = cleanStr.Split(new char[] { '=' });
                        subStr[subStr.Length - 2] = subStr[subStr.Length - 2].Trim();
                        int index = int.Parse(subStr[subStr.Length - 2].Trim().Substring(subStr[subStr.Length - 2].Length - 1, 1));
                        DateTime newTime;
                        if (!DateTime.TryParse(subStr[subStr.Length - 1].Trim(), out newTime)) {
                            goto default;
                        }
                        cic_data[index].lastCalTime = newTime;
                        curCommand = SerialCommand.NONE;
                    } else {
                        goto default;
                    }
                    break;

                //
                // SFFS commands: sffs_create, sffs_write, sffs_delete, sffs_open, sffs_close, sffs_read, sffs_checkhdr, sffs_checkfwi
                //  - reset is special, doesn't respond
                //
                case SerialCommand.SFFS_CREATE:
                case SerialCommand.SFFS_WRITE:
                case SerialCommand.SFFS_BOOTUPGRADE:
                case SerialCommand.SFFS_APPUPGRADE:
                case SerialCommand.SFFS_RADIOUPGRADE:
                case SerialCommand.SFFS_ERASE:
                case SerialCommand.SFFS_WRITE_DATA:
                case SerialCommand.SFFS_CHECKFILE:
                    // Any line containing "OK" counts as success, and one containing "FAILED"
                    // aborts. "OK" is tested first, so a line containing both counts as success.
                    if (cleanStr.Contains("OK")) {
                        curCommand = SerialCommand.NONE;
                    } else if (cleanStr.Contains("FAILED")) {
                        curCommand = SerialCommand.ABORT;
                    } else {
                        goto default;
                    }
                    break;

                case SerialCommand.SFFS_BLINFO:
                    // Split on '=' and space, so "BLVER=3" gives "BLVER" and "3", and 3 becomes
                    // bootloader_version.
                    subStr = cleanStr.Split(new char[] { '=', ' ' });
                    if (subStr[0] == "BLVER") {
                        bootloader_version = int.Parse(subStr[1]);
                        curCommand = SerialCommand.NONE;

                        // The update indicator follows the result of frmMain's mainboard update
                        // check for the bootloader version just read.
                        bootloaderUpdateAvailable.Visible = frmMain.checkforMainboardUpdate("cic2_bootloader", bootloader_version, false);
                    } else {
                        // Unlike other cases, a line that does not fit also ends the command, so
                        // only the first line after the request is considered.
                        curCommand = SerialCommand.NONE;
                        goto default;
                    }
                    break;

                // These commands get no parsing here: their lines fall through to default, are
                // ignored, and curCommand is left as it is.
                case SerialCommand.SFFS_DELETE:
                case SerialCommand.SFFS_OPEN:
                case SerialCommand.SFFS_CLOSE:
                case SerialCommand.SFFS_READ:
                case SerialCommand.SFFS_CHECKHDR:
                case SerialCommand.SFFS_CHECKFWI:

                //
                // Other commands
                //
                case SerialCommand.ID:
                case SerialCommand.SENSOR_TCZERO:
                case SerialCommand.SENSOR_TCZERO_SHOW:
                case SerialCommand.SENSOR_TCZERO_RESET:
                case SerialCommand.SENSOR_FLZERO:
                case SerialCommand.SENSOR_FLZERO_SHOW:
                case SerialCommand.SENSOR_FLZERO_RESET:
                case SerialCommand.FLOAT_READ:
                case SerialCommand.PROGRAM_SHUNT:
                case SerialCommand.DEBOUNCE:
                case SerialCommand.CIC_THEIGHT:
                case SerialCommand.CIC_CALDELAY:
                case SerialCommand.CIC_ZEROGET:
                case SerialCommand.CIC_ZEROSET:
                case SerialCommand.CIC_ZERORESET:
                case SerialCommand.CIC_MD:
                case SerialCommand.PROGRAM_STEP:
                case SerialCommand.PROGRAM_TFID:
                case SerialCommand.PROGRAM_WAIT:
                case SerialCommand.PROGRAM_WAIT2:
                case SerialCommand.PROGRAM_GAIN:
                case SerialCommand.LIST:
                case SerialCommand.RADIO_STATS:
                // Status command
                case SerialCommand.STATUS:
                // Shared target of every goto default: the line is dropped and no state changes.
                default:
                    break;
            }
        }

        #endregion METHODS
    }
}
