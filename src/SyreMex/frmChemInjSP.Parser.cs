/*
 * Turns text from the controller's serial link into form state. StringParser normalizes each piece
 * of text and picks a parser from the curCommand field, which names the command whose reply is
 * awaited. Matched lines fill mbconfiglist rows, the per-controller cic_data records, capability
 * flags and controls, and some call fill methods to redraw the selected controller. A reply that
 * spans several lines is handled over several calls: the branch for its last expected line sets
 * curCommand to NONE, and a device mismatch or reported failure sets ABORT. With NONE, checkin or
 * a calibration command pending, compact status lines are parsed too.
 */
using System;
using System.Data;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows.Forms;
using SyreMex.Properties;
using System.IO.Compression;
namespace SyreMex
{
    public partial class frmChemInjSP : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Handles one piece of serial text against the current curCommand. Matching is by
        /// substring, so inside a case the order of the else-if tests matters wherever one tag is
        /// contained in another. Text that matches no test changes neither the stored values nor
        /// curCommand, so the awaited reply stays pending.
        /// </summary>
        private void StringParser(string s)
        {
            char[] replaceChars = new char[] { '\r', '\n' };
            char[] delimiterChars = new char[] { ':' };
            char[] delimiterChars3 = new char[] { ' ' };
            // returned is the normalized text: trailing CR and LF removed, every '>' turned into a
            // space, and the result trimmed at both ends. For example "> Device Name: X\r\n"
            // becomes "Device Name: X". The raw s is still used for the marker check and the
            // newline check that follow.
            string returned = s.TrimEnd(replaceChars);
            returned = returned.Replace('>', ' ');
            returned = returned.Trim();

            // This test runs on the raw, lowercased text before any command handling, so it fires
            // whatever curCommand is. The inner word test uses the normalized text, also
            // lowercased.
            if (s.ToLower().Contains("fenletec") || s.ToLower().Contains("freewave"))
            {
                if (returned.ToLower().Contains("module"))
                {
                    // A warning form is created only when none exists or the previous one has been
                    // disposed, so repeated matching lines raise a single window instead of
                    // stacking new ones.
                    if (rebootWarning == null || rebootWarning.IsDisposed)
                    {
                        rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[(int)DEVICE_ID.ChemInjSP], frmRebootWarning.RB_MSG.DC);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }
            }

            // During RETURN, the first piece of raw text that contains a newline ends the command
            // and nothing else in it is parsed. A piece without a newline falls through to the
            // switch, where RETURN has no case of its own and so reaches default.
            if (curCommand == SerialCommand.RETURN)
            {
                if (s.Contains("\n"))
                {
                    curCommand = SerialCommand.NONE;
                    return;
                }
            }


            // Every early return after a failed length or parse check in the cases below comes
            // before curCommand is changed, so a malformed line never aborts anything; the command
            // simply keeps waiting for more text.
            switch (curCommand)
            {
                // INFO is answered by several lines. The Device Name and AP Firmware lines leave
                // the command pending, and the Radio Firmware line ends it on both of its paths,
                // so that line is expected last.
                case SerialCommand.INFO:
                    if (returned.Contains("Device Name"))
                    {
                        // Splitting on ':' must give exactly two parts. A value that itself
                        // contains a ':' gives three parts, and the whole line is then ignored
                        // with INFO still pending.
                        string[] tmp = returned.Split(delimiterChars);
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        // Trimming drops the space after the colon so the comparison below sees
                        // only the name.
                        tmp[1] = tmp[1].Trim();
                        // The comparison is exact and case-sensitive. Any other name switches to
                        // ABORT, shows the detected name to the user and returns before row 0 is
                        // written.
                        if (tmp[1] != "CHEMICAL INJECTION CONTROLLER SP")
                        {
                            curCommand = SerialCommand.ABORT;

                            string msg = "A different device type has been detected.\n\n" +
                                "Please confirm that the connected device is a Chemical Injection Controller SP\n\n" +
                                "Details:\n" +
                                "  Supported Device Type: CHEMICAL INJECTION CONTROLLER SP\n" +
                                "  Detected Device Type  : " + tmp[1];

                            string caption = "Device Type Conflict";
                            MessageBoxButtons buttons = MessageBoxButtons.OK;
                            MessageBoxIcon icon = MessageBoxIcon.Exclamation;
                            MessageBox.Show(msg, caption, buttons, icon);


                            return;
                        }
                        // Rows of mbconfiglist are addressed by fixed index throughout this
                        // method: 0 type, 1 slave ID, 2 name, 3 link state, 4 AP firmware, 5 radio
                        // firmware, 6 node address, 7 corporate ID, 10 radio power, 11 range.
                        // Reordering the list items changes which row each write lands in.
                        mbconfiglist.Items[0].SubItems[1].Text = "CIC";
                    }
                    else if (returned.Contains("AP Firmware"))
                    {
                        string[] tmp = returned.Split(delimiterChars);
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        tmp[1] = tmp[1].Trim();
                        // TrimStart removes every leading 'r', so "r0.15" becomes "0.15"; row 4
                        // shows this stripped text rather than the raw value.
                        tmp[1] = tmp[1].TrimStart('r');
                        mbconfiglist.Items[4].SubItems[1].Text = tmp[1];
                        // Invariant culture keeps '.' as the decimal point whatever the PC's
                        // locale is. If parsing fails, decApVersion is 0 and both thresholds below
                        // apply. Examples: 0.15 clears neither flag, 0.12 clears only
                        // hourly_log_supported, and 0.09 clears that and encryption as well.
                        decimal.TryParse(tmp[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal decApVersion);
                        curAPversion = decApVersion;
                        // These lines only ever clear the flags; nothing in this method sets
                        // hourly_log_supported or encryption_supported back to true.
                        if (curAPversion < 0.14m)
                            hourly_log_supported = false;
                        if (curAPversion < 0.1m)
                            encryption_supported = cryptoOn.Checked = cryptoOn.Enabled = false;

                        // sffs_supported is only set to true, and only when the unlock setting is
                        // on at the moment the AP firmware line is parsed; this method never
                        // clears it.
                        if (Settings.Default.unlockedFenleTec) sffs_supported = true;

                        // The update indicator is recomputed on every AP firmware line, so it is
                        // hidden again if a later check finds no update.
                        bool update_exists = frmMain.checkforMainboardUpdate("Chemical_Injection_SP", decApVersion, false);
                        if (update_exists)
                        {
                            updateAvailable.Visible = true;
                        } else
                        {
                            updateAvailable.Visible = false;
                        }
                    }
                    else if (returned.Contains("Radio Firmware"))
                    {
                        string[] tmp = returned.Split(delimiterChars);
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        // radioVersion starts at 0, and TryParse also leaves 0 on failure, so an
                        // unparsable version is handled exactly like a reported 0.
                        decimal radioVersion = 0.0m;
                        tmp[1] = tmp[1].Trim();
                        tmp[1] = tmp[1].TrimStart('r');
                        decimal.TryParse(tmp[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out radioVersion);

                        curRADIOversion = radioVersion;

                        // A version of 0 is treated as no radio: row 5 shows "N/A", radio_detected
                        // is cleared and INFO ends before any radio capability flag or update
                        // check is touched.
                        if (radioVersion == 0.0m)
                        {
                            mbconfiglist.Items[5].SubItems[1].Text = "N/A";
                            radio_detected = false;
                            curCommand = SerialCommand.NONE;
                            return;
                        }
                        else
                            radio_detected = true;

                        // Values of 128 or more carry an extra 128 that is removed and shown as a
                        // sleeping marker. For example, 130.5 becomes 2.5 and is displayed as "2.5
                        // (sleeping)", and the thresholds below are applied to 2.5.
                        if (radioVersion >= 128)
                        {
                            radioVersion -= 128;
                            tmp[1] = radioVersion.ToString() + " (sleeping)";
                        }
                        mbconfiglist.Items[5].SubItems[1].Text = tmp[1];
                        // The thresholds use the reduced version: 2.38 or more turns on corporate
                        // ID support, below 2 turns off bootloading, 2.48 or more enables range
                        // mode, and below 2.5 disables encryption. For 2.45 that gives corporate
                        // ID on, bootloading unchanged, range mode off and encryption off.
                        if (radioVersion >= 2.38m)
                            radio_corpID_supported = true;

                        if (radioVersion < 2)                         
                            radio_bootload_supported = false;

                        // Unlike the other radio flags, range_mode_supported is assigned on both
                        // sides, so it always reflects the most recent version read.
                        range_mode_supported = (radioVersion >= 2.48m);
                        if (radioVersion < 2.5m)
                            encryption_supported = cryptoOn.Checked = cryptoOn.Enabled = false;

                        // The update check receives the reduced version, without the 128 offset.
                        bool update_exists = frmMain.checkforRadioUpdate("spiNode_300mw", radioVersion);
                        if (update_exists)
                        {
                            radioupdateAvailable.Visible = true;
                        }
                        else
                        {
                            radioupdateAvailable.Visible = false;
                        }

                        // The warning is keyed off the display text, so it is visible exactly when
                        // the 128 offset was removed above.
                        if (tmp[1].Contains("sleeping")) radioWarning.Visible = true;
                        else radioWarning.Visible = false;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                // Test order matters here: "NOT CONNECTED" contains "CONNECTED", so this branch
                // has to come before the plain CONNECTED branch, or a disconnected link would be
                // reported as connected.
                case SerialCommand.RADIO:
                    if (returned.Contains("NOT CONNECTED"))
                    {

                        mbconfiglist.Items[3].SubItems[1].Text = "DISCONNECTED";
                        curCommand = SerialCommand.NONE;
                    }
                    else if (returned.Contains("RSSI="))
                    {
                        // An RSSI line updates row 3 but does not end RADIO; a later CONNECTED
                        // line does. sbyte limits the value to -128..127, so "RSSI=-72" shows
                        // "Connected -72dBm", and a value outside that range or one that is not
                        // numeric is ignored.
                        string[] tmp = returned.Split('=');
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        sbyte val = 0;
                        if (!sbyte.TryParse(tmp[1], out val))
                        {
                            return;
                        }
                        mbconfiglist.Items[3].SubItems[1].Text = "Connected " + val.ToString() + "dBm";
                    }
                    else if (returned.Contains("CONNECTED"))
                    {

                        // Row 3 is overwritten only while it still reads "Unknown", so an RSSI
                        // reading shown earlier in the same reply is kept.
                        if (mbconfiglist.Items[3].SubItems[1].Text == "Unknown")
                            mbconfiglist.Items[3].SubItems[1].Text = ("CONNECTED");
                        curCommand = SerialCommand.NONE;
                    }
                    else if (returned.Contains("* invalid operand"))
                    {
                        // An invalid-operand reply resets row 3 to "Unknown", which also lets the
                        // next CONNECTED line write to it again.
                        mbconfiglist.Items[3].SubItems[1].Text = "Unknown";
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                // RADIO_SHOW reads a multi-line dump in which each recognised line updates one
                // setting. Only the uart1_baud line ends the command, so any dump lines after it
                // are no longer parsed as part of this reply.
                case SerialCommand.RADIO_SHOW:
                    if (returned.Contains("Radio group select"))
                    {
                        // The group number is the fourth space-separated word of the line. A
                        // non-integer there returns early and leaves the group box unchanged.
                        string[] tmp = returned.Split(delimiterChars3);
                        int val = 0;
                        if (!int.TryParse(tmp[3], out val))
                        {
                            return;
                        }
                        set_radiogroupbox(val);
                    }
                    else if (returned.Contains("radio_power ="))
                    {
                        string[] tmp = returned.Split('=');
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        tmp[1] = tmp[1].Trim();
                        // TrimEnd removes any trailing '-' characters before the number is parsed;
                        // the node address and network lines below do the same.
                        tmp[1] = tmp[1].TrimEnd('-');
                        // The text is parsed as an unsigned 16-bit number, and the cast to short
                        // reinterprets it, so 65516 becomes -20. Unlike the TryParse branches,
                        // text that is not an unsigned number throws here.
                        short val = (short)UInt16.Parse(tmp[1]);
                        mbconfiglist.Items[10].SubItems[1].Text = val.ToString();

                        // With range mode supported, only -20 maps to Short Range and list index
                        // 1, and every other power maps to Long Range and index 0. Without range
                        // mode, row 11 says "not supported" and the range box is left as it is.
                        if (range_mode_supported)
                        {
                            if (val == -20)
                            {
                                mbconfiglist.Items[11].SubItems[1].Text = "Short Range";
                                radiorangebox.SelectedIndex = 1;
                            }
                            else
                            {
                                mbconfiglist.Items[11].SubItems[1].Text = "Long Range";
                                radiorangebox.SelectedIndex = 0;
                            }
                        }
                        else
                            mbconfiglist.Items[11].SubItems[1].Text = "not supported";

                    }
                    else if (returned.Contains("node_address ="))
                    {
                        string[] tmp = returned.Split('=');
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        tmp[1] = tmp[1].Trim();
                        tmp[1] = tmp[1].TrimEnd('-');
                        // The node address is shown as text without being parsed, so any value is
                        // accepted as long as the line contains exactly one '='.
                        mbconfiglist.Items[6].SubItems[1].Text = tmp[1];
                    }
                    else if (returned.Contains("corporate ID ="))
                    {
                        string[] tmp = returned.Split('=');
                        // TryParse writes straight into the corporateID field and accepts
                        // surrounding spaces. On failure it leaves corporateID at 0 and the rest
                        // of the branch is skipped.
                        if (tmp.Length != 2 || !int.TryParse(tmp[1], out corporateID))
                        {
                            return;
                        }
                        tmp[1] = tmp[1].Trim();
                        // Once a key has been read, row 7 keeps "<Encrypted>" and a plain
                        // corporate ID does not overwrite it. The key box shows the ID only while
                        // encryption is unchecked.
                        if (mbconfiglist.Items[7].SubItems[1].Text != "<Encrypted>")
                            mbconfiglist.Items[7].SubItems[1].Text = tmp[1];
                        if (!cryptoOn.Checked)
                        {
                            cryptoKey.Text = tmp[1];
                        }
                    }
                    else if (returned.Contains("network ="))
                    {
                        string[] tmp = returned.Split('=');
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        tmp[1] = tmp[1].Trim();
                        tmp[1] = tmp[1].TrimEnd('-');
                        int val = 0;
                        if (!int.TryParse(tmp[1], out val))
                        {
                            return;
                        }
                        set_radionetworkbox(val);
                    }
                    else if (returned.Contains("uart1_baud ="))
                    {
                        // uart1_baud is the last line the RADIO_SHOW handler waits for; the baud
                        // value on that line is not read.
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.RADIO_POWER:
                    // Only the acknowledgement tag is checked; the power value it reports is not
                    // parsed in this case.
                    if (returned.Contains("----power ="))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.RADIO_CAL:
                    // The tag includes an exact run of spaces, so the line matches only when the
                    // device pads the label to that same width.
                    if (returned.Contains("key         ="))
                    {
                        string[] tmp = returned.Split('=');
                        int NODE_AUTH = 0;


                        // The value is trimmed and its first two characters skipped before the hex
                        // parse: " 0x2001" becomes "2001", which is read as 0x2001. The length
                        // test is on the untrimmed text, and a value that does not parse leaves
                        // RADIO_CAL pending.
                        if (tmp[1].Length < 2 || !int.TryParse(tmp[1].Trim().Substring(2), System.Globalization.NumberStyles.HexNumber, null, out NODE_AUTH))
                        {
                            return;
                        }
                        // The command ends before the value is compared, so both outcomes close
                        // RADIO_CAL. Only the exact value 0x2001 passes silently; any other value
                        // shows the calibration warning.
                        curCommand = SerialCommand.NONE;
                        if (NODE_AUTH == 0x2001) return;
                        MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    break;

                case SerialCommand.RADIO_GROUP:
                case SerialCommand.RADIO_NETWORK:
                    // Group and network changes share one acknowledgement line. An invalid operand
                    // also ends them, so a rejected value does not leave the command waiting.
                    if (returned.Contains("----network group ="))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else if (returned.Contains("* invalid operand"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.RADIO_CORPID:
                    if (returned.Contains("----corporate ID ="))
                    {
                        // The ID is cut out by position: Substring(19) skips the 18-character tag
                        // plus one separator character, and the last four characters are then
                        // dropped. This assumes returned starts with the tag, which the trimming
                        // at the top of the method allows.
                        string corp = returned.Substring(19);
                        corp = corp.Substring(0, corp.Length - 4);
                        if (mbconfiglist.Items[7].SubItems[1].Text != "<Encrypted>")
                            mbconfiglist.Items[7].SubItems[1].Text = corp;
                        if (!cryptoOn.Checked)
                        {
                            cryptoKey.Text = corp;
                        }
                        // Unlike the RADIO_SHOW branch, a failed parse here does not stop the
                        // update: corporateID then becomes 0 while the text fields already hold
                        // corp.
                        int.TryParse(corp, out corporateID);
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.RADIO_KEY:
                    // The key is everything after the five characters "Key: ", which assumes the
                    // tag starts the normalized line. Masking is turned off first, so whatever
                    // text is put into the key box is shown in plain text.
                    if (returned.Contains("Key: "))
                    {
                        cryptoKey.UseSystemPasswordChar = false;
                        string key = returned.Substring(5);
                        // There are three outcomes. "Not Set" turns encryption off and puts the
                        // corporate ID back into the key box and row 7. "Not Readable" marks
                        // encryption on with a placeholder and checks cryptoAP. Any other text is
                        // taken as the readable passphrase and shown.
                        if (key == "Not Set")
                        {
                            cryptoOn.Checked = cryptoAP.Checked = false;
                            // This uses the corporateID field as last parsed from a corporate ID
                            // line, so the box shows the current ID only if that line was
                            // processed before the key reply.
                            cryptoKey.Text = mbconfiglist.Items[7].SubItems[1].Text = corporateID.ToString();
                            passphrase = "";
                        }
                        else if (key == "Not Readable")
                        {
                            cryptoOn.Checked = true;
                            cryptoKey.Text = passphrase = "<not shown>";
                            mbconfiglist.Items[7].SubItems[1].Text = "<Encrypted>";
                            cryptoAP.Checked = true;
                        }
                        else
                        {
                            cryptoOn.Checked = true;
                            cryptoAP.Checked = false;
                            cryptoKey.Text = passphrase = key;
                            mbconfiglist.Items[7].SubItems[1].Text = "<Encrypted>";
                        }
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.CHECKIN_INTERVAL:
                    if (returned.Contains("Checkin Interval set to"))
                    {
                        // "Checkin Interval set to" is four words, so a six-word line holds the
                        // value in word 4 followed by one more word; for "Checkin Interval set to
                        // 15 X" the interval is 15. A value that is not a decimal still ends the
                        // command but leaves the box untouched.
                        string[] tmp = returned.Split(delimiterChars3);
                        if (tmp.Length != 6)
                        {
                            return;
                        }
                        decimal interval;
                        if (decimal.TryParse(tmp[4], out interval))
                            set_checkinbox(interval);
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.DEVNAME:
                    if (returned.Contains("DEVICE NAME set to"))
                    {
                        // "DEVICE NAME set to" is four words. Exactly four words means an empty
                        // name, shown as "not set" with the box cleared, and five words means a
                        // one-word name. A name containing spaces gives more words, matches
                        // neither case and leaves DEVNAME pending.
                        string[] tmp = returned.Split(delimiterChars3);
                        if (tmp.Length == 4)
                        {
                            mbconfiglist.Items[2].SubItems[1].Text = "not set";
                            nodenamebox.Text = "";
                            curCommand = SerialCommand.NONE;
                            return;
                        }
                        if (tmp.Length != 5)
                        {
                            return;
                        }
                        mbconfiglist.Items[2].SubItems[1].Text = tmp[4].Trim();
                        nodenamebox.Text = tmp[4].Trim();
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.PROGRAM_ID:
                    if (returned.Contains("MODBUS Slave ID"))
                    {
                        // RemoveEmptyEntries drops empty pieces such as those from a doubled
                        // colon. byte.TryParse limits the ID to 0..255 and accepts the space after
                        // the colon.
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        byte sid;
                        if (tmp.Length != 2 || !byte.TryParse(tmp[1], out sid))
                        {
                            return;
                        }
                        mbconfiglist.Items[1].SubItems[1].Text = sid.ToString();
                        modbusidbox.Text = sid.ToString();
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                // PROGRAM_LIST reads a settings listing. The controller type, pump type, slave ID
                // and baud lines leave it pending, and only the RS485 UART Mode line ends it.
                case SerialCommand.PROGRAM_LIST:
                    if (returned.Contains("Controller Type"))
                    {
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        byte ctype;
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        if (!byte.TryParse(tmp[1], out ctype))
                        {
                            return;
                        }
                        // Here the type number is parsed as decimal, while the PROGRAM_TYPE case
                        // parses the same line as hex, so "10" gives 10 here and 16 there.
                        switchType((Chem_Inj_Data_SP.CIC_TYPE)ctype);
                    }
                    else if (returned.Contains("Pump Type"))
                    {
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        byte cptype;
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        if (!byte.TryParse(tmp[1], out cptype))
                        {
                            return;
                        }
                        // C# casts any byte into the enum, so a number with no named member is
                        // stored as that number.
                        curPumpType = (Chem_Inj_Data_SP.CIC_PUMP_TYPE)cptype;
                    }
                    else if (returned.Contains("MODBUS Slave ID"))
                    {
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        byte sid;
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        if (!byte.TryParse(tmp[1], out sid))
                        {
                            return;
                        }
                        mbconfiglist.Items[1].SubItems[1].Text = sid.ToString();
                        modbusidbox.Text = sid.ToString();
                    }
                    else if (returned.Contains("RS485 Baud Rate"))
                    {
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        int baud;
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        if (!int.TryParse(tmp[1], out baud))
                        {
                            return;
                        }
                        // The baud rate is parsed as a decimal int and passed on; choosing the
                        // matching box entry is left to set_baudbox.
                        set_baudbox(baud);
                    }
                    else if (returned.Contains("RS485 UART Mode"))
                    {
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        int uart;
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        // The UART mode is hexadecimal, so "1B" becomes 27. HexNumber does not
                        // accept a "0x" prefix, so text with one fails the parse and the line is
                        // ignored.
                        if (!int.TryParse(tmp[1].Trim(), System.Globalization.NumberStyles.HexNumber, null, out uart))
                        {
                            return;
                        }
                        set_uartbox(uart);
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                // The single-setting replies below use the same line formats and parsing as the
                // listing, but each one ends its command on that one line.
                case SerialCommand.PROGRAM_BAUD:
                    if (returned.Contains("RS485 Baud Rate"))
                    {
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        int baud;
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        if (!int.TryParse(tmp[1], out baud))
                        {
                            return;
                        }
                        set_baudbox(baud);
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.PROGRAM_UART:
                    if (returned.Contains("RS485 UART Mode"))
                    {
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        int uart;
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        if (!int.TryParse(tmp[1].Trim(), System.Globalization.NumberStyles.HexNumber, null, out uart))
                        {
                            return;
                        }
                        set_uartbox(uart);
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.PROGRAM_TYPE:
                    if (returned.Contains("Controller Type"))
                    {
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        byte ctype;
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        // Hex parse here, so "0A" becomes 10, unlike the decimal parse of the same
                        // line in PROGRAM_LIST.
                        if (!byte.TryParse(tmp[1].Trim(), System.Globalization.NumberStyles.HexNumber, null, out ctype))
                        {
                            return;
                        }
                        switchType((Chem_Inj_Data_SP.CIC_TYPE)ctype);
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.PROGRAM_RELAY:
                    // Only the acknowledgement text is checked; the relay state itself is not read
                    // back.
                    if (returned.Contains("Setting Relay"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CLOCK:
                    if (returned.Contains("Current Time:"))
                    {
                        DateTime ct;
                        // Everything after the first ':' is taken, so colons later in the value,
                        // such as those inside the time, are kept. DateTime.TryParse uses the PC's
                        // current culture to decide the field order.
                        string dates = returned.Substring(returned.IndexOf(':') + 1);
                        if (DateTime.TryParse(dates.Trim(), out ct))
                        {
                            clockselect.Value = ct;
                            curCommand = SerialCommand.NONE;
                        }
                        else
                        {
                            // Text that does not parse as a date and time is treated as an unset
                            // device clock: the user is warned and the command is aborted.
                            MessageBox.Show("The clock is not set.\nPlease set the clock to the current time.", "Clock Not Set",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            curCommand = SerialCommand.ABORT;
                        }
                    }
                    break;

                case SerialCommand.PROGRAM_COUNTCLR:
                    // Only the counter 1 message is matched, and it clears cic_data[0], so counter
                    // 1 is stored in the first controller record.
                    if (returned.Contains("Counter 1 Cleared to 0x00000000"))
                    {
                        cic_data[0].digital_in_counts = 0;
                        fillCICData(0);
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_ZERO:
                    // The controller index is the last character of the fourth word from the end.
                    // "CIC 1 Total Volume Zeroed" splits into five words, and index 5-4 = 1 holds
                    // "1", so cic_data[1] is zeroed. Only the period volume is cleared, and the
                    // screen is redrawn only if that controller is selected.
                    if (returned.Contains("CIC 0 Total Volume Zeroed") || returned.Contains("CIC 1 Total Volume Zeroed"))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        int contno = int.Parse(tmp[tmp.Length-4].Trim().Substring(tmp[tmp.Length-4].Length-1, 1));
                        cic_data[contno].volPumpedThisPeriod = 0;
                        if (contno == curController) fillCICData(contno);
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_CLEAR:
                    // Only controller 0's message matches. "CIC 0 Errors Cleared" has four words,
                    // and word 4-3 = 1 supplies the index 0.
                    if (returned.Contains("CIC 0 Errors Cleared"))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        int contno = int.Parse(tmp[tmp.Length - 3].Trim().Substring(tmp[tmp.Length - 3].Length - 1, 1));
                        cic_data[contno].ErrorStatus = 0;
                        if (contno == curController) fillCICErrorStatus(contno);
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_PUMP:
                    // The index comes from the third word from the end and the state from the last
                    // word, so "CIC 1 PUMP ON" gives cic_data[1].pumpOn = true. Any last word
                    // other than exactly "ON" means off.
                    if (returned.Contains("CIC ") && returned.Contains(" PUMP "))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        int contno = int.Parse(tmp[tmp.Length - 3].Trim().Substring(tmp[tmp.Length - 3].Length - 1, 1));
                        cic_data[contno].pumpOn = tmp[tmp.Length - 1] == "ON" ? true : false;
                        if (contno == curController) fillCICRelayStatus(contno);
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_VALVE:
                    // Same word layout as the pump reply; only an exact "OPEN" sets valveState to
                    // true.
                    if (returned.Contains("CIC ") && returned.Contains(" VALVE "))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        int contno = int.Parse(tmp[tmp.Length - 3].Trim().Substring(tmp[tmp.Length - 3].Length - 1, 1));
                        cic_data[contno].valveState = tmp[tmp.Length - 1] == "OPEN" ? true : false;
                        if (contno == curController) fillCICRelayStatus(contno);
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_MODE:
                    // This is the shared pattern for "NAME0 = value" replies: split on '=', parse
                    // the last piece as the value, and take the last character of the trimmed
                    // piece before it as the controller index. "MODE1 = 3" gives ["MODE1 ", " 3"],
                    // so controller 1 gets mode 3. Only one index digit is read, and Convert
                    // throws on a non-numeric value.
                    if (returned.Contains("MODE0 =") || returned.Contains("MODE1 = "))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].mode = (Chem_Inj_Data_SP.CIC_OP_MODE)val;
                        if (contno == curController) fillCICData(contno);
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_MINLEVEL:
                    if (returned.Contains("MINLEVEL0 =") || returned.Contains("MINLEVEL1 = "))
                    {
                        string[] tmp1 = returned.Split('=');
                        // MinTankLevel is stored without a redraw; among these single-setting
                        // replies, only mode, auto volume and k-factor call fillCICData.
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].MinTankLevel = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_CONTRHR:
                    if (returned.Contains("CONTRHR0 =") || returned.Contains("CONTRHR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        // The value is an hour and a minute separated by ':', so "CONTRHR0 = 6:30"
                        // gives hour 6 and minute 30. The ':' survives because the split above was
                        // on '='. Anything other than two parts leaves the command pending.
                        string[] tmp = tmp1[tmp1.Length - 1].Trim().Split(delimiterChars[0]);
                        if (tmp.Length != 2) { return; }
                        ushort hr = Convert.ToUInt16(tmp[0]);
                        ushort min = Convert.ToUInt16(tmp[1]);
                        cic_data[contno].contractHour = hr;
                        cic_data[contno].contractMinute = min;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_SCALE:
                    if (returned.Contains("SCALE0 =") || returned.Contains("SCALE1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        // The scale value is three space-separated words, with low first and high
                        // third, so "0 - 100" gives 0 and 100; the middle word is not read. Any
                        // other word count leaves the command pending.
                        string[] tmp = tmp1[tmp1.Length - 1].Trim().Split(delimiterChars3[0]);
                        if (tmp.Length != 3) { return; }
                        // Convert.ToSingle uses the PC's current culture for the decimal
                        // separator, unlike the invariant-culture parse used for firmware
                        // versions.
                        float low = Convert.ToSingle(tmp[0]);
                        float high = Convert.ToSingle(tmp[2]);
                        cic_data[contno].scaleLow = low;
                        cic_data[contno].scaleHigh = high;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_SG:
                    if (returned.Contains("SG0 =") || returned.Contains("SG1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        // The float form of the shared pattern; specific gravity is stored without
                        // a redraw.
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].specificGravity = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_OFFS:
                    if (returned.Contains("OFFS0 =") || returned.Contains("OFFS1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].sensorOffset = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_PR:
                    if (returned.Contains("PR0 =") || returned.Contains("PR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        // Production rate is stored as an unsigned 16-bit value, so a value above
                        // 65535 or below 0 throws.
                        cic_data[contno].ProdRate = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_DR:
                    if (returned.Contains("DR0 =") || returned.Contains("DR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].DosingAmount = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_AUTOVOL:
                    if (returned.Contains("AUTOVOL0 = ") || returned.Contains("AUTOVOL1 = "))
                    {
                        string[] tmp1 = returned.Split('=');
                        // Auto volume changes what the data view shows, so the selected controller
                        // is redrawn, as for mode and k-factor.
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].autoVolume = val;
                        if (contno == curController) fillCICData(contno);
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_AUTOCALINT:
                    if (returned.Contains("AUTOCALINT0 =") || returned.Contains("AUTOCALINT1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].autoCalInterval = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.CIC_POT:
                    if (returned.Contains("POT0 =") || returned.Contains("POT1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].POT = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.CIC_POI:
                    if (returned.Contains("POI0 =") || returned.Contains("POI1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].POI = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.CIC_CALTIME:
                    if (returned.Contains("CALTIME0 =") || returned.Contains("CALTIME1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].calRunCycles = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                case SerialCommand.CIC_TDIAM:
                    if (returned.Contains("TDIAM0 =") || returned.Contains("TDIAM1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].sightTubeDiam = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_KFACTOR:
                    if (returned.Contains("KFACTOR0 =") || returned.Contains("KFACTOR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].kfactor = val;
                        if (contno == curController) fillCICData(contno);
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_HIGHTEMP:
                    if (returned.Contains("HIGHTEMP0 =") || returned.Contains("HIGHTEMP1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].hightempShutoff = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_PRESS_SENSOR:
                    if (returned.Contains("PRESS.SENSOR0 =") || returned.Contains("PRESS.SENSOR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        // Convert.ToByte limits sensor selections to 0..255 and throws outside
                        // that range.
                        byte val = Convert.ToByte(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].pressureSensor = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_TEMP_SENSOR:
                    if (returned.Contains("TEMP.SENSOR0 =") || returned.Contains("TEMP.SENSOR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        byte val = Convert.ToByte(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].tempSensor = val;
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                // CIC_SHOW reads a full per-controller settings dump. Most values are stored
                // without a redraw. Only the final ERRORS line ends the command and then refreshes
                // the settings, relay and error displays together, so lines after it are not
                // handled as part of the dump.
                case SerialCommand.CIC_SHOW:
                    if (returned.Contains("MODE0 =") || returned.Contains("MODE1 = "))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].mode = (Chem_Inj_Data_SP.CIC_OP_MODE)val;
                    }
                    else if (returned.Contains("MINLEVEL0 =") || returned.Contains("MINLEVEL1 = "))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].MinTankLevel = val;
                    }

                    else if (returned.Contains("SCALE0 =") || returned.Contains("SCALE1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        string[] tmp = tmp1[tmp1.Length - 1].Trim().Split(delimiterChars3);
                        if (tmp.Length != 3) { return; }
                        float low = Convert.ToSingle(tmp[0]);
                        float high = Convert.ToSingle(tmp[2]);
                        cic_data[contno].scaleLow = low;
                        cic_data[contno].scaleHigh = high;
                    }
                    else if (returned.Contains("CALCPOT0 =") || returned.Contains("CALCPOT1 ="))
                    {
                        // This branch has to stay ahead of the POT test: "CALCPOT0 =" contains
                        // "POT0 =", so with the order reversed, calculated values would land in
                        // POT. The same holds for CALCPOI and POI.
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].calcPOT = val;
                    }
                    else if (returned.Contains("CALCPOI0 =") || returned.Contains("CALCPOI1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].calcPOI = val;
                    }
                    else if (returned.Contains("POT0 =") || returned.Contains("POT1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].POT = val;
                    }
                    else if (returned.Contains("POI0 =") || returned.Contains("POI1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].POI = val;
                    }

                    else if (returned.Contains("PR0 =") || returned.Contains("PR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].ProdRate = val;
                    }
                    else if (returned.Contains("DR0 =") || returned.Contains("DR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].DosingAmount = val;
                    }

                    else if (returned.Contains("AUTOVOL0 = ") || returned.Contains("AUTOVOL1 = "))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].autoVolume = val;
                    }
                    else if (returned.Contains("AUTOCALINT0 =") || returned.Contains("AUTOCALINT1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].autoCalInterval = val;
                    }

                    else if (returned.Contains("CALTIME0 =") || returned.Contains("CALTIME1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].calRunCycles = val;
                    }
                    else if (returned.Contains("LASTCAL0 =") || returned.Contains("LASTCAL1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        DateTime dt;
                        // A last-calibration value that does not parse as a date leaves the stored
                        // time unchanged and skips the rest of the line.
                        if (!DateTime.TryParse(tmp1[tmp1.Length - 1].Trim(), out dt)) { return; }
                        cic_data[contno].lastCalTime = dt;
                    }
                    else if (returned.Contains("CONTRHR0 =") || returned.Contains("CONTRHR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        string[] tmp = tmp1[tmp1.Length - 1].Trim().Split(delimiterChars[0]);
                        if (tmp.Length != 2) { return; }
                        ushort hr = Convert.ToUInt16(tmp[0]);
                        ushort min = Convert.ToUInt16(tmp[1]);
                        cic_data[contno].contractHour = hr;
                        cic_data[contno].contractMinute = min;
                    }
                    else if (returned.Contains("SG0 =") || returned.Contains("SG1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].specificGravity = val;
                    }
                    else if (returned.Contains("OFFS0 =") || returned.Contains("OFFS1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].sensorOffset = val;
                    }

                    else if (returned.Contains("TDIAM0 =") || returned.Contains("TDIAM1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].sightTubeDiam = val;
                    }
                    else if (returned.Contains("KFACTOR0 =") || returned.Contains("KFACTOR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].kfactor = val;
                    }
                    else if (returned.Contains("PRESS.SENSOR0 =") || returned.Contains("PRESS.SENSOR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        byte val = Convert.ToByte(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].pressureSensor = val;
                    }
                    else if (returned.Contains("TEMP.SENSOR0 =") || returned.Contains("TEMP.SENSOR1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        byte val = Convert.ToByte(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].tempSensor = val;
                    }
                    else if (returned.Contains("HIGHTEMP0 =") || returned.Contains("HIGHTEMP1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].hightempShutoff = val;
                    }

                    else if (returned.Contains("PUMPCONST0 =") || returned.Contains("PUMPCONST1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = Convert.ToSingle(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].pumpConstant = val;
                    }
                    else if (returned.Contains("PUMP0 =") || returned.Contains("PUMP1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        // Only an exact "ON" after trimming counts as on; any other text stores
                        // false.
                        bool val = tmp1[tmp1.Length - 1].Trim() == "ON" ? true : false;
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].pumpOn = val;
                    }
                    else if (returned.Contains("VALVE0 =") || returned.Contains("VALVE1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        bool val = tmp1[tmp1.Length - 1].Trim() == "OPEN" ? true : false;
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].valveState = val;
                        // The valve line is the only line in the dump that redraws the relay
                        // status on its own before the ERRORS line.
                        if (contno == curController) fillCICRelayStatus(contno);
                    }
                    else if (returned.Contains("ERRORS0 =") || returned.Contains("ERRORS1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Trim());
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].ErrorStatus = val;
                        // All three displays refresh from curController, which equals contno
                        // inside this check.
                        if (contno == curController) { fillChemInjSettings(curController); fillCICRelayStatus(curController); fillCICErrorStatus(curController); }
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                // Lines received during CIC_LOG_TYPE are ignored, and this method does not end
                // that command.
                case SerialCommand.CIC_LOG_TYPE:
                    break;
                case SerialCommand.CIC_LOG_ERASE:
                    // The erase is acknowledged by a line that is exactly "!" after normalization,
                    // so "!\r\n" and "> !" both match.
                    if (string.Compare(returned, "!") == 0)
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.CIC_0_MARKCAL:
                    // Same parse as the LASTCAL line in the dump, but here it completes
                    // CIC_0_MARKCAL. An unparsable date returns early and leaves the command
                    // pending.
                    if (returned.Contains("LASTCAL0 =") || returned.Contains("LASTCAL1 ="))
                    {
                        string[] tmp1 = returned.Split('=');
                        tmp1[tmp1.Length - 2] = tmp1[tmp1.Length - 2].Trim();
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Trim().Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        DateTime dt;
                        if (!DateTime.TryParse(tmp1[tmp1.Length - 1].Trim(), out dt)) { return; }
                        cic_data[contno].lastCalTime = dt;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                // These states share the status-line parser for lines in the compact "name0=value"
                // form without spaces. Tag matching is case-sensitive, so "mode0=" here never
                // matches the "MODE0 =" lines of the settings dump.
                case SerialCommand.NONE:
                case SerialCommand.CHECKIN:
                case SerialCommand.CIC_0_CALSTART:
                case SerialCommand.CIC_0_CALFINISH:
                case SerialCommand.CIC_0_CALABORT:

                    if (returned.Contains("mode0=") || returned.Contains("mode1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1]);
                        // There is no trimming here: the value goes straight to Convert, and the
                        // index is the last character of the piece before '=', so "mode1=2" stores
                        // mode 2 for controller 1.
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].mode = (Chem_Inj_Data_SP.CIC_OP_MODE)val;
                    }

                    else if (returned.Contains("Pr0=") || returned.Contains("Pr1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1]);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].ProdRate = val;
                    }
                    else if (returned.Contains("Dr0=") || returned.Contains("Dr1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1]);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].DosingAmount = val;
                    }
                    else if (returned.Contains("Errors0=") || returned.Contains("Errors1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1]);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].ErrorStatus = val;
                    }
                    else if (returned.Contains("calcPOT0=") || returned.Contains("calcPOT1="))
                    {
                        // "calcPOT0=" contains "POT0=", so this test has to stay ahead of the POT
                        // test below; calcPOI and POI follow the same rule.
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1]);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].calcPOT = val;
                    }
                    else if (returned.Contains("calcPOI0=") || returned.Contains("calcPOI1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1]);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].calcPOI = val;
                    }
                    else if (returned.Contains("POT0=") || returned.Contains("POT1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1]);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].POT = val;
                    }
                    else if (returned.Contains("POI0=") || returned.Contains("POI1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1]);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].POI = val;
                    }
          
                    else if (returned.Contains("LastCalHrs0=") || returned.Contains("LastCalHrs1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1]);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        // Hours since calibration are unsigned 16-bit, so the stored count tops
                        // out at 65535.
                        cic_data[contno].hoursSinceCal = val;
                    }
                    else if (returned.Contains("Temp0=") || returned.Contains("Temp1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        // Temperature is signed 16-bit, so negative readings parse.
                        short val = Convert.ToInt16(tmp1[tmp1.Length - 1]);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].internalTemp = val;
                    }
                    else if (returned.Contains("ai0=") || returned.Contains("ai1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        // Unit suffixes are removed before a base-16 parse, so "ai0=0FA0mV"
                        // becomes "0FA0", which is 4000.
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Replace("mV", "").Replace("uA", "").Trim(), 16); 
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].analog_mV = val;
                    }
                    else if (returned.Contains("isense0=") || returned.Contains("isense1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        // Pump current works the same way with "mA" or "V" stripped, so
                        // "isense1=01F4mA" stores 500 for controller 1.
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1].Replace("mA", "").Replace("V", "").Trim(), 16);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].pump_current = val;
                    }
                    else if (returned.Contains("state0=") || returned.Contains("state1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        // The digital input state is hex, so "state0=0003" is 3.
                        ushort val = Convert.ToUInt16(tmp1[tmp1.Length - 1], 16);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].digital_in_state = val;
                    }
                    else if (returned.Contains("counter0=") || returned.Contains("counter1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        // The counter uses the full 32-bit unsigned range in hex, so
                        // "counter0=0000012C" is 300.
                        uint val = Convert.ToUInt32(tmp1[tmp1.Length - 1], 16);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].digital_in_counts = val;
                    }
                    else if (returned.Contains("Da0=") || returned.Contains("Da1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        // The hex text is the raw bit pattern of a 32-bit float. It is parsed as
                        // an unsigned integer, turned into bytes and read back as a float, and
                        // both steps use the machine's byte order, so the bits are kept.
                        // "Da0=42C80000" gives 100.0, and "3F800000" gives 1.0.
                        float val = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(tmp1[tmp1.Length - 1], 16)), 0);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].autoVolume = val;
                    }
                    else if (returned.Contains("scaled0=") || returned.Contains("scaled1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(tmp1[tmp1.Length - 1], 16)), 0);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].analog_scaled = val;
                    }
                    else if (returned.Contains("depth0=") || returned.Contains("depth1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(tmp1[tmp1.Length - 1], 16)), 0);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].tankLevel = val;
                        // The tank level redraws the selected controller except during CHECKIN,
                        // when the battery line does the redraw.
                        if (curCommand != SerialCommand.CHECKIN && contno == curController) fillCICData(curController);
                    }
                    else if (returned.Contains("volumeThis0=") || returned.Contains("volumeThis1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(tmp1[tmp1.Length - 1], 16)), 0);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].volPumpedThisPeriod = val;
                    }
                    else if (returned.Contains("volumeLast0=") || returned.Contains("volumeLast1="))
                    {
                        string[] tmp1 = returned.Split('=');
                        float val = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(tmp1[tmp1.Length - 1], 16)), 0);
                        int contno = int.Parse(tmp1[tmp1.Length - 2].Substring(tmp1[tmp1.Length - 2].Length - 1, 1));
                        cic_data[contno].volPumpedLastPeriod = val;
                        // The last-period volume line is where this method marks a controller
                        // record as valid.
                        cic_data[contno].isValid = true;
                    }

                    else if (returned.Contains("CIC ") && returned.Contains(" PUMP "))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        // Same word positions as the CIC_PUMP reply, but no command is ended; a
                        // pump change reported without a request still updates the relay status
                        // for the selected controller.
                        int contno = int.Parse(tmp[tmp.Length - 3].Trim().Substring(tmp[tmp.Length - 3].Length - 1, 1));
                        cic_data[contno].pumpOn = tmp[tmp.Length - 1] == "ON" ? true : false;
                        if (contno == curController) fillCICRelayStatus(contno);
                    }
                    else if (returned.Contains("CIC ") && returned.Contains(" VALVE "))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        int contno = int.Parse(tmp[tmp.Length - 3].Trim().Substring(tmp[tmp.Length - 3].Length - 1, 1));
                        cic_data[contno].valveState = tmp[tmp.Length - 1] == "OPEN" ? true : false;
                        if (contno == curController) fillCICRelayStatus(contno);
                    }

                    else if (returned.Contains("battery"))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        // The battery reading is the last word and has to end in ')', or the line
                        // is skipped. "(3600mV)" loses its parentheses and then "mV", leaving
                        // "3600" in row 7, column 2 of reportlist.
                        if (!tmp[tmp.Length - 1].EndsWith(")")) break;
                        tmp[tmp.Length - 1] = tmp[tmp.Length - 1].Trim(new char[] { '(', ')' });
                        // This redraws data and errors for the selected controller rather than for
                        // a parsed index, and it ends CHECKIN if one is pending.
                        fillCICData(curController);
                        fillCICErrorStatus(curController);
                        reportlist.Items[7].SubItems[2].Text = tmp[tmp.Length - 1].Replace("mV", "");
                        if (curCommand == SerialCommand.CHECKIN) curCommand = SerialCommand.NONE;
                    }
                    else if (returned.Contains("Checkin already in progress") || returned.Contains("No Neighbors in 5 Checkins"))
                    {
                        // Either message releases a pending CHECKIN without any values being
                        // stored.
                        if (curCommand == SerialCommand.CHECKIN) curCommand = SerialCommand.NONE;
                    }
                    else if (returned.Contains("Pump Constant (qt/hr) ="))
                    {
                        // "Pump Constant (qt/hr) =" is four words, so word 4 is the value, and a
                        // line with fewer than five words is skipped. The value always goes to
                        // controller 0, whose settings are then redrawn.
                        string[] tmp = returned.Split(delimiterChars3);
                        if (tmp.Length < 5) break;

                        float val = Convert.ToSingle(tmp[4]);
                        cic_data[0].pumpConstant = val;
                        fillChemInjSettings(0);
                    }
                    else if (returned.Contains("CIC 0 Calibration Started"))
                    {
                        // Calibration messages cover controller 0 only. Each one sets calActive,
                        // redraws the relay status if controller 0 is selected, and ends the
                        // matching calibration command only when that command is the one pending,
                        // so another pending command is left alone.
                        cic_data[0].calActive = true;
                        if (curController == 0) fillCICRelayStatus(0);
                        if (curCommand == SerialCommand.CIC_0_CALSTART) curCommand = SerialCommand.NONE;
                    }
                    else if (returned.Contains("CIC 0 Calibration Successful: Pump Constant ="))
                    {
                        cic_data[0].calActive = false;
                        if (curController == 0) fillCICRelayStatus(0);
                        if (curCommand == SerialCommand.CIC_0_CALFINISH) curCommand = SerialCommand.NONE;
                    }
                    else if (returned.Contains("CIC 0 Calibration Aborted"))
                    {
                        cic_data[0].calActive = false;
                        if (curController == 0) fillCICRelayStatus(0);
                        if (curCommand == SerialCommand.CIC_0_CALABORT) curCommand = SerialCommand.NONE;
                    }
                    else if (returned.Contains("CIC 0 Calibration Failed:"))
                    {
                        cic_data[0].calActive = false;
                        if (curController == 0) fillCICRelayStatus(0);
                        // A failure ends CIC_0_CALFINISH, the same command that a success ends.
                        if (curCommand == SerialCommand.CIC_0_CALFINISH) curCommand = SerialCommand.NONE;
                    }
                    else if (returned.Contains("CIC 0 PUMP"))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        cic_data[0].pumpOn = tmp[tmp.Length - 1] == "ON" ? true : false;
                        if (curController == 0) fillCICRelayStatus(0);
                    }
                    else if (returned.Contains("CIC 0 VALVE"))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        cic_data[0].valveState = tmp[tmp.Length - 1] == "OPEN" ? true : false;
                        if (curController == 0) fillCICRelayStatus(0);
                    }
                    break;

                case SerialCommand.SFFS_CREATE:
                case SerialCommand.SFFS_WRITE:
                case SerialCommand.SFFS_BOOTUPGRADE:
                case SerialCommand.SFFS_APPUPGRADE:
                case SerialCommand.SFFS_RADIOUPGRADE:
                case SerialCommand.SFFS_ERASE:
                case SerialCommand.SFFS_WRITE_DATA:
                case SerialCommand.SFFS_CHECKFILE:
                    // "OK" is tested first, so a line containing both words counts as success. Any
                    // other text keeps the file command pending.
                    if (returned.Contains("OK"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else if (returned.Contains("FAILED"))
                    {
                        curCommand = SerialCommand.ABORT;
                    }
                    break;
                case SerialCommand.SFFS_BLINFO:
                    // The text is split on both '=' and ' ', so "BLVER=5" gives 5. A line that
                    // does not start with BLVER still ends the command but leaves
                    // bootloader_version as it was, and int.Parse throws on a version that is not
                    // an integer.
                    string[] tmpstr = returned.Split('=', ' ');
                    if (tmpstr[0] == "BLVER")
                    {
                        bootloader_version = int.Parse(tmpstr[1]);
                        curCommand = SerialCommand.NONE;
                        // The bootloader update indicator is recomputed each time a version is
                        // read.
                        bootloaderUpdateAvailable.Visible = frmMain.checkforMainboardUpdate("cic2_bootloader", bootloader_version, false);
                    }
                    else
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.SFFS_DELETE:
                case SerialCommand.SFFS_OPEN:
                case SerialCommand.SFFS_CLOSE:
                case SerialCommand.SFFS_READ:
                case SerialCommand.SFFS_CHECKHDR:
                case SerialCommand.SFFS_CHECKFWI:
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
                case SerialCommand.CIC_LOG_SHOW:
                // These commands have no reply parsing here. Their text is ignored and this method
                // does not change curCommand for them; RETURN text without a newline also lands
                // here.
                default:
                    break;
            }

        }
    }
}
