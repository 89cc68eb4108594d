/*
 * Parses one line of text received from the connected controller and applies it to the form,
 * reading the line according to the command that is currently pending in curCommand. The line is
 * first cleaned and checked for a reboot banner. A recognised reply then stores values in cic_data
 * or in form fields and refreshes list views through the FILL_ helpers. It usually ends by setting
 * curCommand to NONE to mark the command complete, or to ABORT when the device reports a failure.
 * Multi-line replies keep their command pending until the expected last line arrives. While
 * nothing is pending, unsolicited status, calibration and network lines are still applied.
 */
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;




namespace SyreMex
{
    public partial class frmChemInjV3LiteBCO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Called with one received line in s and returns nothing, so every effect is a write to
        /// curCommand, cic_data, form fields or controls. It touches WinForms controls directly and
        /// can open modal message boxes, so it must run on the UI thread. A modal box blocks this
        /// call, and therefore the handling of later lines, until the user closes it.
        /// </summary>
        private void StringParser(string s)
        {
            // Separator arrays for the Split overloads that take a char array, including the ones
            // that also take StringSplitOptions further down.
            char[] crLF = new char[] { '\r', '\n' };
            char[] colon = new char[] { ':' };
            char[] comma = new char[] { ',' };
            string[] a, b;
            // t is the working copy with trailing CR and LF removed. s keeps its line break so the
            // RETURN check below can still see the newline.
            string t = s.TrimEnd(crLF);

            // Every '>' anywhere in the line becomes a space, not only a leading prompt, and the
            // Trim below removes the padding, so "> OK" ends up as "OK".
            t = t.Replace('>', ' ');         //remove any > chars from being echoed back from terminal entry
            t = t.Trim();

            // device wants to reboot. popup a window to warn the user. 
            // don't rely on curCommand state because of the multitude of chances of 
            // that state to have been changed by response processing from other commands
            if (s.ToLower().Contains("fenletec") && t.ToLower().Contains("module"))
            {
                // At most one warning window is kept: a new one is made only when none exists or
                // the last one was closed. No warning is raised while REBOOT is the pending
                // command, because that restart was requested from here. One marker is looked for
                // in the raw line and the other in the cleaned line, both lower-cased.
                if (rebootWarning == null || rebootWarning.IsDisposed)
                {
                    if (curCommand != SerialCommand.REBOOT)
                    {
                        // Show is modeless, so parsing goes on while the window is open;
                        // BringToFront keeps it above this form.
                        rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[55], frmRebootWarning.RB_MSG.DC);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }
            }

            // Tested on s because t has already lost its line break. Any line ending with a
            // newline completes RETURN. A fragment without one falls through to the switch, where
            // RETURN has no case and the default drops the line.
            if (curCommand == SerialCommand.RETURN && s.Contains("\n"))
            {
                curCommand = SerialCommand.NONE;
                return;
            }

            // The switch value is read once on entry, so a case that changes curCommand affects
            // only the next line, not the rest of this one. Each case accepts only the text format
            // expected for its command.
            switch (curCommand)
            {
                //...........................................
                case SerialCommand.INFO:
                    // INFO replies arrive one labelled line at a time, and each branch handles one
                    // label. The device name is the text after the single colon; a name containing
                    // another colon gives more than two parts and the line is dropped.
                    if (t.Contains("Device Name"))
                    {
                        a = t.Split(':');
                        if (a.Length != 2) goto RESP_ERROR;
                        a[1] = a[1].Trim();
                        // Exact matches only. LITE BCO sets the BCO flag and the manual-cal flag,
                        // plain V3 clears both, and V3 LITE clears the BCO flag but sets manual
                        // cal. Only the LITE BCO name also renames list row 0 and the window
                        // caption.
                        if (a[1] == "CHEMICAL INJECTION CONTROLLER V3 LITE BCO")
                        {
                            // Row 0 and the window title both take the same locale product name,
                            // so they always match after this step.
                            this.lvConfigList.Items[0].SubItems[1].Text = ToolkitLocale.ProductNames[55];
                            this.Text = this.lvConfigList.Items[0].SubItems[1].Text;
                            bDeviceIsLiteBCO = true;
                            bDeviceIsManualCal = true;                          //Manual Cal is always true, but since PreBCO doesn't support 
                                                                                //the ManualCalDeviceType bit, we must set this here.
                        }
                        else if (a[1] == "CHEMICAL INJECTION CONTROLLER V3")
                        {
                            bDeviceIsLiteBCO = false;
                            bDeviceIsManualCal = false;         //Also Manual Cal is false for standard V3 due to lack of 
                                                                //ManualCalDeviceType bit support.
                        }
                        else if (a[1] == "CHEMICAL INJECTION CONTROLLER V3 LITE")
                        {
                            bDeviceIsLiteBCO = false;
                            bDeviceIsManualCal = true;
                        }
                        else
                        {
                            //tell the user that the device doesn't match the supported device type and RETURN 
                            //without parsing rest of INFO system level data
                            curCommand = SerialCommand.ABORT;
                            // ABORT, set just above, sends the remaining lines of this reply to
                            // the ABORT case, which discards them, so no further INFO data is
                            // stored. Nothing in this method moves curCommand out of ABORT. The
                            // message box is modal, so the return waits for the user.
                            string mmsg = "A different device type has been detected.\n\n" +
                                          "Please confirm that the connected device is a Chemical Injection Controller V3 Lite BCO\n\n" +
                                          "Details:\n" +
                                          "  Supported Device Type: CHEMICAL INJECTION CONTROLLER V3 LITE BCO\n" +
                                          "  Detected Device Type  : " + a[1];
                            string mcap = "Device Type Conflict";
                            MessageBoxButtons mb = MessageBoxButtons.OK;
                            MessageBoxIcon mi = MessageBoxIcon.Warning;
                            MessageBox.Show(mmsg, mcap, mb, mi);
                            return;
                        }
                    }
                    else if (t.Contains("AP Firmware"))
                    {
                        // Firmware line: the text after the colon loses surrounding spaces and any
                        // leading 'r' characters, and is shown in list row 1 before its format is
                        // checked.
                        decimal ver;
                        a = t.Split(':');
                        if (a.Length != 2) goto RESP_ERROR;
                        a[1] = a[1].Trim();
                        a[1] = a[1].TrimStart('r');
                        lvConfigList.Items[1].SubItems[1].Text = a[1];

                        // The dot count picks the format. Two parts are a plain decimal version.
                        // Three parts are major, minor and engineering revision. Any other count
                        // drops the line, but the row text set just above stays.
                        b = a[1].Split('.');
                        if (b.Length == 2)
                        {
                            // Parsed with the invariant culture, so '.' is the decimal separator
                            // whatever the PC's locale is. The engineering revision is reset to
                            // zero here; a later Engr. Revision line in the same reply replaces
                            // it.
                            decimal.TryParse(a[1], NumberStyles.Number, CultureInfo.InvariantCulture, out ver);
                            this.curAPversion = ver;
                            this.curEngrRevison = 0M;
                        }
                        else if (b.Length == 3)
                        {
                            // The minor part is scaled by one hundred: parts 3, 7 and 2 give
                            // curAPversion 3.07 and engineering revision 2, and a minor of 12
                            // gives 3.12. Parts that fail to parse count as zero.
                            decimal major = 0, minor = 0, engr = 0;
                            b = a[1].Split('.');
                            decimal.TryParse(b[0], out major);
                            decimal.TryParse(b[1], out minor);
                            decimal.TryParse(b[2], out engr);
                            this.curAPversion = major + (minor / 100M);
                            this.curEngrRevison = engr;
                        }
                        else goto RESP_ERROR;
                    }
                    else if (t.Contains("Engr. Revision"))
                    {
                        // Appends a dot and the revision to the firmware text already in row 1, so
                        // it relies on the AP Firmware line having come earlier in the same reply.
                        // The number parsed here replaces whatever revision the firmware line set.
                        decimal engr;
                        a = t.Split(':');
                        if (a.Length != 2) goto RESP_ERROR;
                        a[1] = a[1].Trim();
                        lvConfigList.Items[1].SubItems[1].Text += "." + a[1];
                        decimal.TryParse(a[1], out engr);
                        this.curEngrRevison = engr;
                    }
                    else if (t.Contains("Radio Firmware"))
                    {
                        // The radio version starts at zero, so a line that does not split into
                        // exactly two parts leaves the radio state as it was. The INFO command
                        // still completes below.
                        decimal radioVersion = 0.0M;
                        a = t.Split(':');
                        if (a.Length == 2)
                        {
                            a[1] = a[1].Trim();
                            a[1] = a[1].TrimStart('r');
                            // TryParse leaves zero on failure, so unparseable text and a reported
                            // 0 are handled the same way: row 2 shows N/A, radio_detected is
                            // cleared and the radio settings are reset.
                            decimal.TryParse(a[1], NumberStyles.Number, CultureInfo.InvariantCulture, out radioVersion);
                            if (radioVersion == 0.0M)
                            {
                                this.lvConfigList.Items[2].SubItems[1].Text = "N/A";
                                radio_detected = false;
                                this.CLEAR_radioSettings();
                            }
                            else
                            {
                                this.radio_detected = true;
                            }
                            if (this.radio_detected)
                            {
                                string s2 = radioVersion.ToString(CultureInfo.InvariantCulture);
                                // Values of 128 or more carry an offset that is removed for
                                // display and marked as sleeping; for example 131 is shown as "3
                                // (sleeping)". The update check below receives the reduced value.
                                if (radioVersion >= 128M)
                                {
                                    radioVersion -= 128M;
                                    s2 = radioVersion.ToString(CultureInfo.InvariantCulture) + " (sleeping)";
                                }
                                this.lvConfigList.Items[2].SubItems[1].Text = s2;
                                // The shown helper compares the version against a fixed model key;
                                // its answer only toggles the update indicator.
                                if (frmMain.checkforRadioUpdate("spiNode_300mw", radioVersion))
                                    radioupdateAvailable.Visible = true;
                                else
                                    radioupdateAvailable.Visible = false;
                                // The sleeping warning follows the raw text containing the word,
                                // separately from the 128 offset test above.
                                if (a[1].Contains("sleeping"))
                                    radioWarning.Visible = true;
                                else
                                    radioWarning.Visible = false;
                            }
                        }

                        // The Radio Firmware line is handled as the last line of the INFO reply.
                        // Version-dependent flags are recomputed from the values gathered above,
                        // then the command completes. Any INFO lines that arrive after it are
                        // handled under NONE.
                        setVersionDependentFlags();         // Check version dependency only in INFO, because we are checking
                                                            // all versions here and in the root folder for determining what is supported.

                        curCommand = SerialCommand.NONE;
                    }
                    else
                    {
                        // Unrecognised text during INFO is dropped and leaves the command pending.
                        goto RESP_ERROR;
                    }
                    break;
                //...........................................

                case SerialCommand.DEFAULT:
                    // DEFAULT completes on the first line containing "default"; any other line is
                    // dropped while it stays pending.
                    if (t.Contains("default"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.REBOOT:
                    // The reboot command completes on the "Using ID =" line. Until then REBOOT
                    // stays pending, which also keeps the reboot warning above suppressed.
                    if (t.Contains("Using ID ="))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.RADIO:
                    // NOT CONNECTED has to be tested before CONNECTED, because the longer text
                    // contains the shorter one and would otherwise be shown as connected.
                    if (t.Contains("NOT CONNECTED"))
                    {
                        this.radioStateMenuItem.Text = "Disconnected";
                        this.radioStateMenuItem.ForeColor = Color.Red;
                        this.radioStateMenuItem.BackColor = SystemColors.Control;
                        curCommand = SerialCommand.NONE;
                    }
                    else if (t.Contains("RSSI="))
                    {
                        // The value after '=' must fit a signed byte (-128 to 127), or the line is
                        // dropped. An RSSI line updates the menu item but does not complete the
                        // command; a later CONNECTED line does that.
                        a = t.Split('=');
                        sbyte rssi;
                        if (a.Length != 2 || !sbyte.TryParse(a[1], out rssi)) goto RESP_ERROR;
                        this.radioStateMenuItem.ForeColor = SystemColors.ControlText;
                        // Bands: -75 dBm or stronger is green, -90 through -76 is yellow, and
                        // anything weaker is red. For example, -80 gives yellow with the text
                        // "Connected -80dBm".
                        if (rssi >= -75)
                        {
                            this.radioStateMenuItem.Text = "Connected " + rssi.ToString() + "dBm";
                            this.radioStateMenuItem.BackColor = Color.LawnGreen;
                        }
                        else if (rssi >= -90)
                        {
                            this.radioStateMenuItem.Text = "Connected " + rssi.ToString() + "dBm";
                            this.radioStateMenuItem.BackColor = Color.Yellow;
                        }
                        else
                        {
                            this.radioStateMenuItem.Text = "Connected " + rssi.ToString() + "dBm";
                            this.radioStateMenuItem.BackColor = Color.Red;
                        }
                    }
                    else if (t.Contains("CONNECTED"))
                    {
                        // The text changes only while it still reads "Unknown", so a signal
                        // reading already shown by an RSSI line of the same reply is kept. The
                        // command completes either way.
                        if (this.radioStateMenuItem.Text == "Unknown")
                        {
                            this.radioStateMenuItem.Text = "Connected";
                            this.radioStateMenuItem.ForeColor = SystemColors.ControlText;
                            this.radioStateMenuItem.BackColor = Color.LawnGreen;
                        }
                        curCommand = SerialCommand.NONE;
                    }
                    else if (t.Contains("* invalid operand"))
                    {
                        // The device rejected the radio query, so the state is shown as unknown in
                        // neutral colours and the command completes.
                        this.radioStateMenuItem.Text = "Unknown";
                        this.radioStateMenuItem.ForeColor = SystemColors.ControlText;
                        this.radioStateMenuItem.BackColor = SystemColors.Control;
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;

                //...........................................
                case SerialCommand.RADIO_POWER:
                    if (t.Contains("----power ="))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;

                case SerialCommand.RADIO_SHOW:
                    // RADIO_SHOW is a multi-line reply: each branch stores one setting, and only
                    // the uart1_baud line completes the command. The group number is the fourth
                    // space-separated token; if it is not a number, the unknown_uint value is
                    // stored.
                    if (t.Contains("Radio group select"))
                    {
                        uint tmp = unknown_uint;
                        a = t.Split(' ');
                        if (uint.TryParse(a[3], out tmp))
                        {
                            this.currentRadioGroup = tmp;
                        }
                        else
                        {
                            this.currentRadioGroup = unknown_uint;
                        }
                    }
                    else if (t.Contains("radio_power ="))
                    {
                        // Trailing '-' characters are trimmed from the value.
                        a = t.Split('=');
                        if (a.Length != 2) goto RESP_ERROR;
                        a[1] = a[1].Trim();
                        a[1] = a[1].TrimEnd('-');
                        // Parsed as an unsigned 16-bit value and cast to short, which keeps the
                        // bit pattern, so 65516 becomes -20 and selects range index 1. Every other
                        // value selects index 0. The range controls are enabled once a power line
                        // has been read.
                        short pwr = (short)ushort.Parse(a[1]);
                        this.radiorangebox.Enabled = true;
                        this.lblRadioRange.Enabled = true;
                        if (pwr == -20)
                        {
                            this.currentRadioRangeIdx = 1;
                        }
                        else
                        {
                            this.currentRadioRangeIdx = 0;
                        }
                    }
                    else if (t.Contains("node_address ="))
                    {
                        a = t.Split('=');
                        if (a.Length != 2) goto RESP_ERROR;
                        a[1] = a[1].Trim();
                        a[1] = a[1].TrimEnd('-');
                        // The node address is shown as received text, without parsing, in list row
                        // 3.
                        lvConfigList.Items[3].SubItems[1].Text = a[1];
                    }
                    else if (t.Contains("corporate ID ="))
                    {
                        uint tmp;
                        a = t.Split('=');
                        if (a.Length != 2) goto RESP_ERROR;
                        a[1] = a[1].Trim();
                        // While the crypto checkbox is ticked, the reported corporate ID is
                        // ignored and currentCorpID keeps its value. Otherwise it is parsed, or
                        // set to unknown_uint when the text is not a number.
                        if (!cbCryptoOn.Checked)
                        {
                            tmp = unknown_uint;
                            if (uint.TryParse(a[1], out tmp))
                            {
                                this.currentCorpID = tmp;
                            }
                            else
                            {
                                this.currentCorpID = unknown_uint;
                            }
                        }
                    }
                    else if (t.Contains("network ="))
                    {
                        // The network value must parse as an unsigned number, or the line is
                        // dropped.
                        a = t.Split('=');
                        if (a.Length != 2) goto RESP_ERROR;
                        a[1] = a[1].Trim();
                        a[1] = a[1].TrimEnd('-');
                        uint id = 0;
                        if (!uint.TryParse(a[1], out id)) goto RESP_ERROR;
                        uint netidx = unknown_uint;
                        // The network id is mapped to a combo index as (id - 16) modulo 8, so id
                        // 19 gives index 3 and id 26 gives 2. The index is kept only when the
                        // combo has an entry at that position; otherwise unknown_uint is stored.
                        netidx = (id - 16) % 8;
                        if (netidx >= 0 && netidx < this.cbRadioNetwork.Items.Count)
                        {
                            this.currentNetworkIndex = netidx;
                        }
                        else
                        {
                            this.currentNetworkIndex = unknown_uint;
                        }
                    }
                    else if (t.Contains("uart1_baud ="))
                    {
                        // The uart1_baud line is the last line of the show reply, so the command
                        // completes here without reading its value.
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;

                //...........................................
                case SerialCommand.RADIO_CAL:
                    // Only the key line of the calibration reply is accepted.
                    if (!t.Contains("key         ="))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split('=');
                        // The text after '=' must be at least two characters long. "0x" is removed
                        // and the remainder is parsed as hexadecimal; if that fails, the line is
                        // dropped.
                        if (a[1].Length < 2 || !int.TryParse(a[1].Trim().Replace("0x", ""), NumberStyles.HexNumber, null, out int radioCalStatus))
                            goto RESP_ERROR;
                        curCommand = SerialCommand.NONE;
                        // The command is already complete before the check, so the reply counts as
                        // finished even while the modal warning is open. Any status other than
                        // 8193 raises the warning.
                        if (radioCalStatus != 8193)
                        {
                            MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    break;
                //...........................................
                case SerialCommand.RADIO_GROUP:
                    // A group change completes on the echoed new group or on an invalid operand
                    // reply; nothing is stored from either.
                    if (t.Contains("----network group ="))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else if (t.Contains("* invalid operand"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.RADIO_CORPID:
                    if (t.Contains("----corporate ID ="))
                    {
                        uint tmp;
                        // The value starts 19 characters in, one past the end of the 18-character
                        // marker, which assumes the marker opens the line. The last four
                        // characters are also cut off, so "----corporate ID = 1234----" yields
                        // "1234".
                        string s2 = t.Substring(19);
                        s2 = s2.Substring(0, s2.Length - 4);
                        if (!cbCryptoOn.Checked)
                        {
                            tmp = unknown_uint;
                            if (uint.TryParse(s2, out tmp))
                            {
                                this.currentCorpID = tmp;
                            }
                            else
                            {
                                this.currentCorpID = unknown_uint;
                            }
                        }
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.RADIO_KEY:
                    // Skips the 5-character "Key: " prefix. The key box is unmasked so whatever is
                    // stored below is shown in plain text.
                    if (t.Contains("Key: "))
                    {
                        this.tbCryptoKey.UseSystemPasswordChar = false;
                        string s2 = t.Substring(5);
                        // Three outcomes: "Not Set" turns crypto off and empties the key, "Not
                        // Readable" turns crypto on, hides the key and stores a placeholder, and
                        // any other text is taken as the key itself. currentCryptoKey and
                        // passphrase always get the same value.
                        if (s2 == "Not Set")
                        {
                            this.currentCryptoOn = 0;
                            this.currentCryptoHide = false;
                            this.currentCryptoKey = "";
                            passphrase = "";
                        }
                        else if (s2 == "Not Readable")
                        {
                            this.currentCryptoOn = 1;
                            this.currentCryptoHide = true;
                            this.currentCryptoKey = "<not shown>";
                            passphrase = "<not shown>";
                        }
                        else
                        {
                            this.currentCryptoOn = 1;
                            this.currentCryptoHide = false;
                            this.currentCryptoKey = s2;
                            passphrase = s2;
                        }
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................-
                case SerialCommand.RADIO_NETWORK:
                    // Handled the same way as the group command: the echoed group or an invalid
                    // operand completes it without storing anything.
                    if (t.Contains("----network group ="))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else if (t.Contains("* invalid operand"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.PROGRAM_RELAY:
                    // Completes on the relay confirmation; other lines are dropped while the
                    // command stays pending.
                    if (t.Contains("Setting Relay"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.CLOCK:
                    if (t.Contains("Current Time:"))
                    {
                        DateTime te;


                        // Everything after the first colon is the time text, so the colons inside
                        // the time itself survive. It is parsed with the invariant culture. If
                        // parsing fails, the user is warned and the command moves to ABORT instead
                        // of completing.
                        if (DateTime.TryParse(t.Substring(t.IndexOf(':') + 1).Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out te))
                        {
                            this.cic_data.curTime = te;
                            curCommand = SerialCommand.NONE;
                        }
                        else
                        {
                            MessageBox.Show("The clock is not set.\nPlease set the clock to the current time.", "Clock Not Set", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            curCommand = SerialCommand.ABORT;
                        }
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.CIC_ZERO:
                    // Either channel's confirmation resets the period volume to zero and refreshes
                    // register row 16. A failure reply also completes the command but leaves the
                    // value unchanged.
                    if (t.Contains("CIC 0 Total Volume Zeroed") || t.Contains("CIC 1 Total Volume Zeroed"))
                    {
                        cic_data.volPumpedThisPeriod = 0;
                        lvRegisterList.Items[16].SubItems[2].Text = cic_data.volPumpedThisPeriod.ToString();
                        curCommand = SerialCommand.NONE;
                    }
                    else if (t.Contains("Failed to Zero Total Volume"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.CIC_CLEAR:
                    // Only the channel 0 confirmation is accepted. It zeroes the stored error
                    // status and redraws the error display.
                    if (!t.Contains("CIC 0 Errors Cleared"))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split(' ');
                        cic_data.ErrorStatus = 0;
                        this.FILL_errorStatus();
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_PUMP:
                    // The reply must contain both "CIC " and " PUMP ". The pump counts as on only
                    // when the last space-separated token is exactly "ON"; any other token means
                    // off.
                    if (!t.Contains("CIC ") || !t.Contains(" PUMP ")) goto RESP_ERROR;
                    a = t.Split(' ');
                    cic_data.pumpOn = (a[a.Length - 1] == "ON");
                    this.FILL_pumpStatus();
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_VALVE:
                    // Like the pump reply: the valve counts as closed only when the final token is
                    // exactly "CLOSED".
                    if (!t.Contains("CIC ") || !t.Contains(" VALVE "))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split(' ');
                        cic_data.valveClosed = (a[a.Length - 1] == "CLOSED");
                        this.FILL_valveStatus();
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_MODE:
                    if (!t.Contains("MODE0 =") && !t.Contains("MODE1 = ")) goto RESP_ERROR;
                    a = t.Split('=');
                    ushort us1;
                    ushort.TryParse(a[a.Length - 1].Trim(), out us1);
                    // The number after the last '=' is cast straight to the mode enum without a
                    // range check. A failed parse leaves 0, so unparseable text stores the mode
                    // whose value is 0.
                    cic_data.mode = (Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE)us1;

                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_MINLEVEL:
                    // The single-value cases from here on share one pattern: check the label, take
                    // the text after the last '=', parse it, store it in cic_data and complete.
                    // Parse results are not checked, so text that does not parse stores 0 and the
                    // command still completes.
                    if (!t.Contains("MINLEVEL0 =") && !t.Contains("MINLEVEL1 = ")) goto RESP_ERROR;
                    a = t.Split('=');
                    ushort minTank;
                    ushort.TryParse(a[a.Length - 1].Trim(), out minTank);
                    cic_data.MinTankLevel = minTank;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_MIN_COLUMN_LEVEL:
                    // Only the channel 0 label is accepted for the column level, unlike the cases
                    // above that also take channel 1.
                    if (!t.Contains("MINCOLLEVEL0 ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    ushort minColumn;
                    ushort.TryParse(a[a.Length - 1].Trim(), out minColumn);
                    cic_data.MinColumnLevel = minColumn;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_VOLTAGE_ADJUST:
                    // The voltage adjustment is an unsigned 16-bit value, so a negative or
                    // oversized reply stores 0.
                    if (!t.Contains("VOLTAGEADJUST0 ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    ushort voltageAdjust;
                    ushort.TryParse(a[a.Length - 1].Trim(), out voltageAdjust);
                    cic_data.VoltageAdjust = voltageAdjust;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_CONTRHR:
                    if (!t.Contains("CONTRHR0 =") && !t.Contains("CONTRHR1 =")) goto RESP_ERROR;
                    a = t.Split('=');
                    // The value after '=' is split again on ':' and must give exactly hour and
                    // minute, so "CONTRHR0 = 6:30" passes 6 and 30 to the two save helpers.
                    b = a[a.Length - 1].Trim().Split(colon);
                    if (b.Length != 2) goto RESP_ERROR;
                    ushort.TryParse(b[0], out ushort chrHour);
                    ushort.TryParse(b[1], out ushort chrMin);
                    this.saveContractHour(chrHour);
                    this.saveContractMinute(chrMin);
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_TB:
                    // The time base is read as an unsigned 16-bit number.
                    if (!t.Contains("TB0 =") && !t.Contains("TB1 =")) goto RESP_ERROR;
                    a = t.Split('=');
                    ushort.TryParse(a[a.Length - 1].Trim(), out ushort TimeBase);
                    cic_data.Timebase = TimeBase;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_BAV_BCT_UNITS:
                    // "BAVBCTUNITS =" and "BAVBCT =" do not contain each other, because of the
                    // space before '=', so neither check can accept the other reply.
                    if (!t.Contains("BAVBCTUNITS ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    ushort.TryParse(a[a.Length - 1].Trim(), out ushort bavBctUnits);
                    cic_data.bavBctUnits = bavBctUnits;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_BAV_BCT:
                    // Float values are parsed with the invariant culture, so a reply such as
                    // "BAVBCT = 1.5" reads the same on any PC locale.
                    if (!t.Contains("BAVBCT ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float bavBct);
                    cic_data.bavBct = bavBct;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_BAV_VOLUME:
                    if (!t.Contains("BAVVOL ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float bavVolume);
                    cic_data.bavVolume = bavVolume;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_BATT_BCT_UNITS:
                    // As with the BAV pair, "BATTBCTUNITS =" cannot match the "BATTBCT =" check,
                    // so the unit and value replies stay apart.
                    if (!t.Contains("BATTBCTUNITS ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    ushort.TryParse(a[a.Length - 1].Trim(), out ushort battBctUnits);
                    cic_data.battBctUnits = battBctUnits;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_BATT_BCT:
                    if (!t.Contains("BATTBCT ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float battBct);
                    cic_data.battBct = battBct;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_BATT_RATIO:
                    if (!t.Contains("BATTRATIO ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float battRatio);
                    cic_data.battRatio = battRatio;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_BATV_MASTER_VOLUME:
                    // The master and plain volume labels do not overlap either, so each reply
                    // lands only in its own field.
                    if (!t.Contains("BATVMASTERVOL ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float batvMasterVolume);
                    cic_data.batvMasterVolume = batvMasterVolume;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_BATV_VOLUME:
                    if (!t.Contains("BATVVOL ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float batvVolume);
                    cic_data.batvVolume = batvVolume;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_BOD_VOLUME:
                    if (!t.Contains("BODVOL ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float bodVolume);
                    cic_data.bodVolume = bodVolume;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_PREFLUSH_UNITS:
                    // Units and times for the pre-flush, sync-flush and over-flush steps follow
                    // the same single-value pattern: units as unsigned 16-bit values and times as
                    // invariant-culture floats.
                    if (!t.Contains("PREFLUSHUNITS ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    ushort.TryParse(a[a.Length - 1].Trim(), out ushort preflushUnits);
                    cic_data.preflushUnits = preflushUnits;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_PREFLUSH_TIME:
                    if (!t.Contains("PREFLUSHTIME ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float preflushTime);
                    cic_data.preflushTime = preflushTime;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_SYNCFLUSH_PERCENT:
                    if (!t.Contains("SYNCFLUSH ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    ushort.TryParse(a[a.Length - 1].Trim(), out ushort syncflush);
                    cic_data.syncflush = syncflush;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_OVERFLUSH_UNITS:
                    if (!t.Contains("OVERFLUSHUNITS ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    ushort.TryParse(a[a.Length - 1].Trim(), out ushort overflushUnits);
                    cic_data.overflushUnits = overflushUnits;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_OVERFLUSH_TIME:
                    if (!t.Contains("OVERFLUSHTIME ="))
                        goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float overflushTime);
                    cic_data.overflushTime = overflushTime;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_MB_GET:
                case SerialCommand.CIC_MB_SET:
                    // MB_GET and MB_SET share one multi-line parser. The IP line also marks the
                    // network module as detected, and only the DHCP line or a not-detected line
                    // completes the command.
                    if (t.Contains("IP: "))
                    {
                        mbSettings.deviceDetected(true);
                        a = t.Split(colon);
                        if (a.Length != 2) goto RESP_ERROR;
                        // The address after the colon must have four dot-separated parts, each
                        // parsing as an unsigned 16-bit number, or the line is dropped before
                        // anything is stored. The default integer style allows the space that
                        // follows the colon.
                        b = a[1].Split('.');
                        if (b.Length != 4) goto RESP_ERROR;
                        ushort val1 = 0;
                        ushort val2 = 0;
                        ushort val3 = 0;
                        ushort val4 = 0;
                        if (!ushort.TryParse(b[0], out val1) ||
                            !ushort.TryParse(b[1], out val2) ||
                            !ushort.TryParse(b[2], out val3) ||
                            !ushort.TryParse(b[3], out val4))
                        {
                            goto RESP_ERROR;
                        }
                        this.cic_data.mbIPaddress[0] = val1;
                        this.cic_data.mbIPaddress[1] = val2;
                        this.cic_data.mbIPaddress[2] = val3;
                        this.cic_data.mbIPaddress[3] = val4;
                        this.FILL_modbusSettingsIP();
                    }
                    else if (t.Contains("GW: "))
                    {
                        // The gateway is parsed exactly like the IP line and fills mbGWaddress;
                        // only the detection call is absent.
                        a = t.Split(colon);
                        if (a.Length != 2) goto RESP_ERROR;
                        b = a[1].Split('.');
                        if (b.Length != 4) goto RESP_ERROR;
                        ushort val1 = 0;
                        ushort val2 = 0;
                        ushort val3 = 0;
                        ushort val4 = 0;
                        if (!ushort.TryParse(b[0], out val1) ||
                            !ushort.TryParse(b[1], out val2) ||
                            !ushort.TryParse(b[2], out val3) ||
                            !ushort.TryParse(b[3], out val4))
                        {
                            goto RESP_ERROR;
                        }
                        this.cic_data.mbGWaddress[0] = val1;
                        this.cic_data.mbGWaddress[1] = val2;
                        this.cic_data.mbGWaddress[2] = val3;
                        this.cic_data.mbGWaddress[3] = val4;
                        this.FILL_modbusSettingsGW();
                    }
                    else if (t.Contains("NET: "))
                    {
                        // The netmask uses the same four-part check and fills mbNetmask.
                        a = t.Split(colon);
                        if (a.Length != 2) goto RESP_ERROR;
                        b = a[1].Split('.');
                        if (b.Length != 4) goto RESP_ERROR;
                        ushort val1 = 0;
                        ushort val2 = 0;
                        ushort val3 = 0;
                        ushort val4 = 0;
                        if (!ushort.TryParse(b[0], out val1) ||
                            !ushort.TryParse(b[1], out val2) ||
                            !ushort.TryParse(b[2], out val3) ||
                            !ushort.TryParse(b[3], out val4))
                        {
                            goto RESP_ERROR;
                        }
                        this.cic_data.mbNetmask[0] = val1;
                        this.cic_data.mbNetmask[1] = val2;
                        this.cic_data.mbNetmask[2] = val3;
                        this.cic_data.mbNetmask[3] = val4;
                        this.FILL_modbusSettingsNET();
                    }
                    else if (t.Contains("DHCP: "))
                    {
                        // The DHCP line is the last line of the reply. Only a value of 1 ticks the
                        // checkbox; 0, any other number or unparseable text leaves it unticked.
                        a = t.Split(':');
                        ushort enabled;
                        ushort.TryParse(a[1], out enabled);
                        cic_data.mbUseDHCP = enabled;
                        mbSettings.useDHCP.Checked = (1 == cic_data.mbUseDHCP);
                        curCommand = SerialCommand.NONE;
                    }
                    else if (t.Contains("xPico: Not Detected") || t.Contains("xPico not detected"))
                    {
                        // When the module is absent, the reply ends without address lines, so
                        // detection is cleared and the command completes here.
                        mbSettings.deviceDetected(false);
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.PROGRAM_LIST:
                    // PROGRAM_LIST reads three lines in turn: slave ID, baud rate and UART mode.
                    // Only the UART mode line completes the command.
                    if (t.Contains("MODBUS Slave ID"))
                    {
                        // Empty entries are dropped so the split yields exactly label and value.
                        // The ID must fit a byte (0 to 255), or the line is dropped.
                        string[] data = t.Split(colon, StringSplitOptions.RemoveEmptyEntries);
                        if (data.Length != 2 ||
                            !byte.TryParse(data[1], out byte id))
                        {
                            goto RESP_ERROR;
                        }
                        modbusId = id;
                    }
                    else if (t.Contains("RS485 Baud Rate"))
                    {
                        string[] data = t.Split(colon, StringSplitOptions.RemoveEmptyEntries);
                        if (data.Length != 2 ||
                            !ushort.TryParse(data[1], out ushort baud))
                        {
                            goto RESP_ERROR;
                        }
                        // The rate is stored as a multiple of 1200 using integer division: 9600
                        // gives 8, 19200 gives 16 and 4800 gives 4. The parse accepts only rates
                        // up to 65535, and those give at most 54, so the byte cast cannot
                        // overflow.
                        baudRateFactor = (byte)(baud / 1200);
                    }
                    else if (t.Contains("RS485 UART Mode"))
                    {
                        string[] data = t.Split(colon, StringSplitOptions.RemoveEmptyEntries);
                        if (data.Length != 2 ||
                            !byte.TryParse(data[1].Trim().Replace("0x", ""), NumberStyles.HexNumber, null, out byte mode))
                        {
                            goto RESP_ERROR;
                        }
                        uartMode = mode;
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.PROGRAM_BAUD:
                    // The single-setting commands reuse the list parsing, but each completes on
                    // its own line.
                    if (t.Contains("RS485 Baud Rate"))
                    {
                        string[] data = t.Split(colon, StringSplitOptions.RemoveEmptyEntries);
                        if (data.Length != 2 ||
                            !ushort.TryParse(data[1], out ushort baud))
                        {
                            goto RESP_ERROR;
                        }
                        baudRateFactor = (byte)(baud / 1200);
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.PROGRAM_UART:
                    if (t.Contains("RS485 UART Mode"))
                    {
                        string[] data = t.Split(colon, StringSplitOptions.RemoveEmptyEntries);
                        if (data.Length != 2 ||
                            !byte.TryParse(data[1].Trim().Replace("0x", ""), NumberStyles.HexNumber, null, out byte mode))
                        {
                            goto RESP_ERROR;
                        }
                        uartMode = mode;
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.CHECKIN_INTERVAL:
                    if (!t.Contains("Checkin Interval set to"))
                        goto RESP_ERROR;
                    // The confirmation must split into exactly six space-separated tokens, and the
                    // fifth is the interval. If that token is not a number, the stored interval is
                    // unchanged but the command still completes.
                    a = t.Split(' ');
                    if (a.Length != 6) goto RESP_ERROR;
                    if (ushort.TryParse(a[4], out ushort interval))
                        checkinIntSeconds = interval;

                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.PROGRAM_ID:
                    if (t.Contains("MODBUS Slave ID"))
                    {
                        string[] data = t.Split(colon, StringSplitOptions.RemoveEmptyEntries);
                        if (data.Length != 2 ||
                            !byte.TryParse(data[1], out byte id))
                        {
                            goto RESP_ERROR;
                        }
                        modbusId = id;
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.DEVNAME:
                    if (t.Contains("DEVICE NAME set to"))
                    {
                        // Four tokens mean an empty name and five tokens mean a one-word name in
                        // the fifth. A name with spaces gives more tokens and the line is dropped.
                        a = t.Split(' ');
                        if (a.Length == 4)
                        {
                            this.nodeName = "";
                            curCommand = SerialCommand.NONE;
                        }
                        else if (a.Length == 5)
                        {
                            this.nodeName = a[4].Trim();
                            curCommand = SerialCommand.NONE;
                        }
                        else goto RESP_ERROR;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.ABORT:
                    // Once aborted, every line is dropped and the state is left as ABORT for the
                    // caller to reset.
                    goto RESP_ERROR;
                //...........................................
                case SerialCommand.CIC_ZEROGET:
                    // Get, set and reset of the zero point all report the resulting offset, and
                    // all three store it in the same zeroOffset field.
                    if (!t.Contains("ZEROGET0 =") && !t.Contains("ZEROGET1 =")) goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float zeroget);
                    cic_data.zeroOffset = zeroget;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_ZEROSET:
                    if (!t.Contains("ZEROSET0 =") && !t.Contains("ZEROSET1 =")) goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float zeroset);
                    cic_data.zeroOffset = zeroset;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_ZERORESET:
                    if (!t.Contains("ZERORESET0 =") && !t.Contains("ZERORESET1 =")) goto RESP_ERROR;
                    a = t.Split('=');
                    float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float zerorest);
                    cic_data.zeroOffset = zerorest;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_SCALE:
                    if (!t.Contains("SCALE0 =") && !t.Contains("SCALE1 ="))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split('=');
                        // The value after '=' must be exactly three space-separated tokens. The
                        // first is the low end, the third the high end, and the middle token is
                        // skipped.
                        b = a[a.Length - 1].Trim().Split(' ');
                        if (b.Length != 3) goto RESP_ERROR;
                        float.TryParse(b[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float scaleLo);
                        float.TryParse(b[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float scaleHi);
                        cic_data.scaleLow = scaleLo;
                        cic_data.scaleHigh = scaleHi;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_SG:
                    // The specific-gravity reply is stored in cic_data only; the MD case below
                    // also passes it on to the specific-gravity dialog.
                    if (!t.Contains("SG0 =") && !t.Contains("SG1 ="))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float sgGo);
                        cic_data.specificGravity = sgGo;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_MD:
                    // The MD query can be answered with either an MD line or an SG0 line. Both
                    // store the value as specific gravity and pass it to specGrav, so the dialog
                    // shows the same value whichever label came back.
                    if (!t.Contains("MD0 =") && !t.Contains("MD1 =") && !t.Contains("SG0 ="))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        if (t.Contains("MD0") || t.Contains("MD1"))
                        {
                            float md;
                            a = t.Split('=');
                            float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out md);
                            cic_data.specificGravity = md;
                            specGrav.updateSpecGrav(md);
                            curCommand = SerialCommand.NONE;
                        }
                        else // get back SG0 when querying for MD0
                        {
                            a = t.Split('=');
                            float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float sgGoBack);
                            cic_data.specificGravity = sgGoBack;
                            specGrav.updateSpecGrav(sgGoBack);
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_OFFS:
                    // The sensor offset, sight-tube diameter, top and bottom follow the same
                    // single-value float pattern.
                    if (!t.Contains("OFFS0 =") && !t.Contains("OFFS1 ="))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float offset);
                        cic_data.sensorOffset = offset;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_TDIAM:
                    if (!t.Contains("TDIAM0 =") && !t.Contains("TDIAM1 ="))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float sightTubeDiameter);
                        cic_data.sightTubeDiam = sightTubeDiameter;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_THEIGHT:
                    if (!t.Contains("THEIGHT0 =") && !t.Contains("THEIGHT1 ="))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float theight);
                        cic_data.sightTubeTop = theight;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_TOFFSET:
                    if (!t.Contains("TOFFSET0 =") && !t.Contains("TOFFSET1 ="))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float toffset);
                        cic_data.sightTubeBottom = toffset;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_TEMP_SENSOR:
                    // The temperature sensor setting is read as a byte of bits. Values above 255
                    // or non-numeric text store 0.
                    if (!t.Contains("TEMP.SENSOR0 =") && !t.Contains("TEMP.SENSOR1 =")) goto RESP_ERROR;
                    a = t.Split('=');
                    byte.TryParse(a[a.Length - 1].Trim(), out byte tempSensorBits);
                    cic_data.tempSensorBits = tempSensorBits;
                    curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                case SerialCommand.CIC_HIGHTEMP:
                    // The high-temperature shutoff is a float. Its label contains "TEMP" but this
                    // case is reached only when the high-temperature command is pending.
                    if (!t.Contains("HIGHTEMP0 =") && !t.Contains("HIGHTEMP1 ="))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float hitemp);
                        cic_data.hightempShutoff = hitemp;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_FLC_MINCHANGE:
                    if (!t.Contains("FLC.MINCHANGE0 =") && !t.Contains("FLC.MINCHANGE1 ="))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float flcminchange);
                        cic_data.minChangeFLC = flcminchange;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_FLC_INTERVAL:
                    // The interval is stored as an unsigned 32-bit number; negative text stores 0.
                    if (!t.Contains("FLC.INTERVAL0 =") && !t.Contains("FLC.INTERVAL1 = "))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split('=');
                        uint.TryParse(a[a.Length - 1].Trim(), out uint flcInterval);
                        cic_data.intervalFLC = flcInterval;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_SHOW:
                    // Switch sections share one scope, so d2 declared here is also the variable
                    // used by the log, mark-cal and last-cal-time branches further down.
                    DateTime d2;
                    // CIC_SHOW is a multi-line dump with one value per line. Each recognised line
                    // updates cic_data, and only the ERRORS0 line completes the command. Tests are
                    // in-order substring matches, so a label that contains another has to be
                    // tested first.
                    if (t.Contains("MODE0 ="))             // for newest LITE device, parse out the "mode"
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort xx);
                        cic_data.mode = (Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE)xx;
                    }
                    else if (t.Contains("MINLEVEL0 ="))  // for newest LITE device, parse out the "minlevel" 
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mxx);
                        cic_data.MinTankLevel = mxx;
                    }
                    else if (t.Contains("MINCOLLEVEL0 =")) // for newest LITE device, parse out the "MINCOLLEVEL" 
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.MinColumnLevel = mixx;
                    }
                    else if (t.Contains("VOLTAGEADJUST0 =")) // for newest LITE device, parse out the "VOLTAGEADJUST" 
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.VoltageAdjust = mixx;
                    }
                    else if (t.Contains("TOH ="))        // for newest LITE device, TOH status
                    {
                        // The hold warning is visible only when the final space-separated token is
                        // exactly "ON".
                        a = t.Split(' ');
                        TemporaryHoldWarning.Visible = (a[a.Length - 1] == "ON");
                    }
                    else if (t.Contains("PUMPCONSTANTMV0 =")) // for newest LITE device, parse out the "PUMPCONSTANTMV" 
                    {
                        // The pump voltage at calibration is a whole number of millivolts;
                        // "PUMPCONSTANTMV0 =" does not contain "PUMPCONST0 =", so the two lines
                        // cannot be confused.
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.voltageAtCalibration_mV = mixx;
                    }
                    else if (t.Contains("SCALE0 ="))      // for newest LITE device, parse out the "scale"
                    {
                        // The scale line is parsed like the CIC_SCALE reply, but here a wrong
                        // token count drops only this line and the dump continues.
                        a = t.Split('=');
                        b = a[a.Length - 1].Trim().Split(' ');
                        if (b.Length != 3) goto RESP_ERROR;
                        float.TryParse(b[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float scaleLO);
                        float.TryParse(b[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float scaleHI);
                        cic_data.scaleLow = scaleLO;
                        cic_data.scaleHigh = scaleHI;
                    }
                    else if (t.Contains("BAVBCTUNITS ="))
                    {
                        // These batch fields mirror the single-value commands above and share
                        // their label rules, so the units and value lines stay apart.
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.bavBctUnits = mixx;
                    }
                    else if (t.Contains("BAVBCT ="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.bavBct = mixx;
                    }
                    else if (t.Contains("BAVVOL ="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.bavVolume = mixx;
                    }
                    else if (t.Contains("BATTBCTUNITS ="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.battBctUnits = mixx;
                    }
                    else if (t.Contains("BATTBCT ="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.battBct = mixx;
                    }
                    else if (t.Contains("BATTRATIO ="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.battRatio = mixx;
                    }
                    else if (t.Contains("BATVMASTERVOL ="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.batvMasterVolume = mixx;
                    }
                    else if (t.Contains("BATVVOL ="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.batvVolume = mixx;
                    }
                    else if (t.Contains("BODVOL ="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.bodVolume = mixx;
                    }
                    else if (t.Contains("BATCHACTIVE ="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        // A batch-active line in the dump updates cic_data only; no display is
                        // refreshed here.
                        cic_data.batchActive = mixx;
                    }
                    else if (t.Contains("PREFLUSHUNITS ="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.preflushUnits = mixx;
                    }
                    else if (t.Contains("PREFLUSHTIME ="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.preflushTime = mixx;
                    }
                    else if (t.Contains("SYNCFLUSH ="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.syncflush = mixx;
                    }
                    else if (t.Contains("OVERFLUSHUNITS ="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.overflushUnits = mixx;
                    }
                    else if (t.Contains("OVERFLUSHTIME ="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.overflushTime = mixx;
                    }
                    else if (t.Contains("TB0 ="))          // for newest LITE device, parse out the "timebase"
                    {

                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mx);
                        cic_data.Timebase = mx;
                    }
                    else if (t.Contains("PUMPDQ0 ="))      // for newest LITE device, parse out the "PumpDailyQuarts" 

                    {

                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        cic_data.pumpDailyQuarts = mx;
                    }
                    else if (t.Contains("CALCDQ0 ="))     // for newest LITE device, parse out the "CalcDailyQuarts" 

                    {

                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        cic_data.calcDailyQuarts = mx;
                    }
                    else if (t.Contains("LASTCAL0 ="))    // for newest LITE device, parse out the "lastCalTime" 

                    {

                        // A date that does not parse drops only this line. CIC_SHOW stays pending,
                        // so later lines of the dump are still applied.
                        a = t.Split('=');
                        if (DateTime.TryParse(a[a.Length - 1].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d2))
                        {
                            cic_data.lastCalTime = d2;
                        }
                        else goto RESP_ERROR;
                    }
                    else if (t.Contains("LASTPUMPCONSTANT ="))    // for newest LITE device, parse out the "pumpConstant" 
                    {
                        // This label must split into exactly two parts, unlike most lines here,
                        // which take whatever follows the last '='.
                        a = t.Split('=');
                        if (a.Length != 2)
                        {
                            goto RESP_ERROR;
                        }
                        else
                        {
                            float.TryParse(a[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                            cic_data.lastPumpConstant = mx;
                        }
                    }
                    else if (t.Contains("CONTRHR0 ="))    // for newest LITE device, parse out the "CONTRHR" 

                    {

                        // The hour:minute pair is handled as in CIC_CONTRHR, but a malformed value
                        // drops only this line.
                        a = t.Split('=');
                        b = a[a.Length - 1].Trim().Split(colon);
                        if (b.Length == 2)
                        {
                            ushort.TryParse(b[0], out ushort mh);
                            ushort.TryParse(b[1], out ushort mm);
                            this.saveContractHour(mh);
                            this.saveContractMinute(mm);
                        }
                        else goto RESP_ERROR;
                    }
                    else if (t.Contains("SG0 ="))         // for newest LITE device, parse out the SG0  

                    {

                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        cic_data.specificGravity = mx;
                    }
                    else if (t.Contains("OFFS0 ="))        // for newest LITE device, parse out the OFFS0  

                    {

                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        cic_data.sensorOffset = mx;
                    }
                    else if (t.Contains("TDIAM0 ="))       // for newest LITE device, parse out the TDIAM0  

                    {

                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        cic_data.sightTubeDiam = mx;
                    }
                    else if (t.Contains("THEIGHT0 ="))     // for newest LITE device, parse out the THEIGHT  

                    {

                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        cic_data.sightTubeTop = mx;
                    }

                    else if (t.Contains("TOFFSET0 ="))     // for newest LITE device, parse out the TOFFSET0  

                    {

                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        cic_data.sightTubeBottom = mx;
                    }
                    else if (t.Contains("TEMP.SENSOR0 ="))
                    {
                        a = t.Split('=');
                        byte.TryParse(a[a.Length - 1].Trim(), out byte tsens);
                        cic_data.tempSensorBits = tsens;
                    }
                    else if (t.Contains("HIGHTEMP0 =")) // for newest LITE device, parse out the HIGHTEMP

                    {

                        // Tested before "TEMP0 =" because "HIGHTEMP0 =" contains that text and
                        // would otherwise be stored as the internal temperature.
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        cic_data.hightempShutoff = mx;
                    }
                    else if (t.Contains("PUMPCONST0 ="))   // for newest LITE device, parse out the pump calibration constant

                    {
                        // Parsed straight into the cic_data field. Register row 12 shows six
                        // decimals, so 0.0125 appears as "0.012500".
                        a = t.Split('=');
                        if (a.Length != 2) goto RESP_ERROR;
                        float.TryParse(a[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out cic_data.pumpConstantCurrent);
                        lvRegisterList.Items[12].SubItems[2].Text = (cic_data.pumpConstantCurrent).ToString("F6");
                    }
                    else if (t.Contains("PUMPCONSTANTCAL =")) // for newest LITE device, parse out the calibrated pump constant 
                    {
                        // A calibrated constant of exactly zero shows the not-calibrated warning
                        // label; any other value leaves the label as it was.
                        a = t.Split('=');
                        if (a.Length != 2) goto RESP_ERROR;
                        float.TryParse(a[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out cic_data.pumpConstant);
                        if (0f == cic_data.pumpConstant) lblPumpNotCalWarning.Visible = true;
                    }
                    else if (t.Contains("PUMP0 =")) // for newest LITE device, parse out the pump status

                    {

                        a = t.Split('=');
                        // The value after '=' is trimmed and compared with "ON", so "PUMP0 = ON"
                        // means running; the pump display is redrawn at once.
                        bool acPump = (a[a.Length - 1].Trim() == "ON");
                        cic_data.pumpOn = acPump;
                        this.FILL_pumpStatus();
                    }
                    else if (t.Contains("VALVE0 =")) // for newest LITE device, parse out the valve status

                    {

                        a = t.Split('=');
                        bool acValve = (a[a.Length - 1].Trim() == "CLOSED");
                        cic_data.valveClosed = acValve;
                        this.FILL_valveStatus();
                    }
                    else if (t.Contains("TEMP0 =")) // for newest LITE device, parse out the internal temperature

                    {

                        // The default integer style accepts the space after '=', so the value is
                        // parsed without an explicit Trim; it is signed to allow temperatures
                        // below zero.
                        a = t.Split('=');
                        short.TryParse(a[a.Length - 1], out short mx);
                        cic_data.internalTemp = mx;
                    }
                    else if (t.Contains("AI0 ="))         // for newest LITE device, parse out the analog input 

                    {

                        // Unit suffixes are removed before the decimal parse, so "1234mV" stores
                        // 1234. The unsolicited ai0= line below carries the same value in
                        // hexadecimal.
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Replace("mV", "").Replace("uA", "").Trim(), out ushort mx);
                        cic_data.analog_mV = mx;
                    }
                    else if (t.Contains("ISENSE0 ="))    // for newest LITE device, parse out the pump current 

                    {

                        // Both current readings strip "mA" and "V" before parsing a whole number.
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Replace("mA", "").Replace("V", "").Trim(), out ushort mx);
                        cic_data.pump_current = mx;
                    }
                    else if (t.Contains("AVGCURR0 =")) // for newest LITE device, parse out the average pump current 

                    {

                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Replace("mA", "").Replace("V", "").Trim(), out ushort mx);
                        cic_data.avg_current = mx;
                    }
                    else if (t.Contains("DEPTH0 =")) // for newest LITE device, parse out tankLevel 

                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        // Tank depth, this-period and last-period volumes are invariant-culture
                        // floats.
                        cic_data.tankLevel = mx;
                    }
                    else if (t.Contains("VOLUMETHIS0 ="))
                    {
                        // for newest LITE device, parse out the total volume pumped this period
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        cic_data.volPumpedThisPeriod = mx;
                    }
                    else if (t.Contains("VOLUMELAST0 ="))  // for newest LITE device, parse out the total volume pumped last period 

                    {

                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        cic_data.volPumpedLastPeriod = mx;
                    }
                    else if (t.Contains("FLC.MINCHANGE0 ="))
                    {

                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float flcminchange);
                        cic_data.minChangeFLC = flcminchange;
                    }
                    else if (t.Contains("FLC.INTERVAL0 ="))
                    {
                        a = t.Split('=');
                        uint.TryParse(a[a.Length - 1].Trim(), out uint flcInterval);
                        cic_data.intervalFLC = flcInterval;
                    }
                    else if (t.Contains("CALACTIVE ="))  // for newest LITE device, parse out the calibration status:

                    {
                        a = t.Split('=');
                        // Calibration is active only when the value is exactly "TRUE"; the status
                        // display is redrawn at once.
                        var calActive = (a[a.Length - 1].Trim() == "TRUE");
                        cic_data.calActive = calActive;
                        this.FILL_calStatus();
                    }
                    else if (t.Contains("ERRORS0 ="))     // for newest LITE device, parse out the error status 

                    {

                        // ERRORS0 is the last line of the dump, so the error display is refreshed
                        // and the command completes.
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mx);
                        cic_data.ErrorStatus = mx;
                        this.FILL_errorStatus();
                        curCommand = SerialCommand.NONE;
                    }
                    else
                    {
                        goto RESP_ERROR;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_LOG_SHOW:
                    // Declared at section level because a variable declared in one switch section
                    // is in scope across all the sections.
                    uint tim;
                    float maj;
                    float min;
                    DateTime d1;
                    // A log record is comma-separated: the second field is the major value, the
                    // third the minor value, and the fourth the time in seconds. Any record with
                    // fewer than four fields, or with a field that does not parse, is dropped.
                    if (t.Contains("LOG"))
                    {
                        a = t.Split(comma, StringSplitOptions.RemoveEmptyEntries);
                        if (a.Length < 4 || !uint.TryParse(a[3], out tim) ||
                            !float.TryParse(a[1], NumberStyles.Number, CultureInfo.InvariantCulture, out maj) ||
                            !float.TryParse(a[2], NumberStyles.Number, CultureInfo.InvariantCulture, out min))
                        {
                            goto RESP_ERROR;
                        }
                        // Record times count seconds from midnight at the start of the fixed epoch
                        // built here, so a time of 3660 shows as 01:01 on the epoch day.
                        d2 = new DateTime(2000, 1, 1, 0, 0, 0);
                        d1 = d2.AddSeconds(tim);

                        // Each record adds one row: time as MM/dd/yy HH:mm, major value with two
                        // decimals and minor value with one.
                        ListViewItem lvi = batchLog.logData.Items.Add(d1.ToString("MM/dd/yy HH:mm"));
                        lvi.SubItems.Add(maj.ToString("F2"));
                        lvi.SubItems.Add(min.ToString("F1"));
                        // Every accepted record moves cmdEnd to five seconds from now, so the
                        // value keeps tracking the latest record.
                        this.cmdEnd = DateTime.Now.AddSeconds(5);
                    }
                    else if (string.Compare(t, "!") == 0)
                    {
                        // A line that is exactly "!" ends the log. Columns are sized to their
                        // headers once, after all rows are in.
                        batchLog.logData.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                        curCommand = SerialCommand.NONE;
                    }
                    else
                    {
                        goto RESP_ERROR;
                    }
                    break;
                //...........................................
                case SerialCommand.CIC_LOG_ERASE:
                    // The erase completes only on a line that is exactly "!".
                    if (string.Compare(t, "!") == 0)
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.CIC_LOG_TYPE:
                    goto RESP_ERROR;
                //...........................................
                case SerialCommand.CIC_0_MARKCAL:
                    // Only a parsable last-calibration date completes the mark; any other line is
                    // dropped and the command stays pending.
                    if (!t.Contains("LASTCAL0 =") && !t.Contains("LASTCAL1 ="))
                    {
                        goto RESP_ERROR;
                    }
                    else
                    {
                        a = t.Split('=');
                        if (!DateTime.TryParse(a[a.Length - 1].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d2))
                        {
                            goto RESP_ERROR;
                        }
                        cic_data.lastCalTime = d2;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                //...........................................
                case SerialCommand.NONE:
                case SerialCommand.CHECKIN:
                case SerialCommand.CIC_0_CALSTART:
                case SerialCommand.CIC_0_CALFINISH:
                case SerialCommand.CIC_0_CALABORT:
                case SerialCommand.CIC_CAL_SETUP:
                case SerialCommand.CIC_CAL_SAVE:
                case SerialCommand.CIC_CAL_REDO:
                case SerialCommand.CIC_CAL_DONE:
                    // NONE, check-in and the calibration steps share one handler, so device lines
                    // are applied whatever was sent. These lines use lower-case, space-free labels
                    // such as "mode0=", which the upper-case CIC_SHOW labels do not match.
                    if (t.Contains("mode0="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1], out ushort md);
                        cic_data.mode = (Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE)md;
                        // When mode enum changes are supported, the combo index comes from
                        // getIndexFromMode. Otherwise the enum's numeric value is used directly as
                        // the index.
                        if (bModeEnumChangeSupported)
                        {
                            cbMode.SelectedIndex = this.getIndexFromMode(cic_data.mode);
                        }
                        else
                        {
                            int SelectedIndex = (int)cic_data.mode;
                            cbMode.SelectedIndex = SelectedIndex;
                        }
                    }
                    else if (t.Contains("Mv0="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1], out ushort mxx);
                        // The master volume is read as an unsigned 16-bit number from the text
                        // after '='.
                        cic_data.MasterVolume = mxx;
                    }
                    else if (t.Contains("Tb0="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1], out ushort mx);
                        cic_data.Timebase = mx;
                    }
                    else if (t.Contains("ERRORS0="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1], out ushort mx);
                        cic_data.ErrorStatus = mx;
                        this.FILL_errorStatus();
                        // The error status also goes into register row 5 as a plain number, after
                        // the error display is redrawn.
                        lvRegisterList.Items[5].SubItems[2].Text = cic_data.ErrorStatus.ToString();
                    }
                    //New Light CIC Registers:
                    else if (t.Contains("Temp0="))
                    {
                        a = t.Split('=');
                        short.TryParse(a[a.Length - 1], out short mx);
                        cic_data.internalTemp = mx;
                    }
                    else if (t.Contains("ai0="))
                    {
                        a = t.Split('=');
                        // Units and "0x" are removed and the rest is parsed as hexadecimal, so
                        // "0x01F4mV" stores 500.
                        ushort.TryParse(a[a.Length - 1].Replace("mV", "").Replace("uA", "").Trim().Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out ushort mx);
                        cic_data.analog_mV = mx;
                    }
                    else if (t.Contains("isense0="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Replace("mA", "").Replace("V", "").Trim().Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out ushort mx);
                        cic_data.pump_current = mx;
                    }
                    else if (t.Contains("avgcurr0="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Replace("mA", "").Replace("V", "").Trim().Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out ushort mx);
                        cic_data.avg_current = mx;
                    }
                    else if (t.Contains("PumpConst0="))
                    {
                        a = t.Split('=');
                        uint.TryParse(a[a.Length - 1].Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint mx);
                        // The hex text is the raw 32-bit pattern of a float. GetBytes and ToSingle
                        // use the same byte order, so the bits are reinterpreted unchanged;
                        // 0x3F800000 gives 1.0. The same method decodes the daily quarts, scaled
                        // input, depth and volume lines below.
                        float x = BitConverter.ToSingle(BitConverter.GetBytes(mx), 0);
                        cic_data.pumpConstantCurrent = x;
                        lvRegisterList.Items[12].SubItems[2].Text = (cic_data.pumpConstantCurrent).ToString("F6");

                    }
                    else if (t.Contains("PumpDQ0="))
                    {
                        a = t.Split('=');
                        uint.TryParse(a[a.Length - 1].Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint mx);
                        float x = BitConverter.ToSingle(BitConverter.GetBytes(mx), 0);
                        cic_data.pumpDailyQuarts = x;
                    }
                    else if (t.Contains("CalcDQ0="))
                    {
                        a = t.Split('=');
                        uint.TryParse(a[a.Length - 1].Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint mx);
                        float x = BitConverter.ToSingle(BitConverter.GetBytes(mx), 0);
                        cic_data.calcDailyQuarts = x;
                    }
                    else if (t.Contains("scaled0="))
                    {
                        a = t.Split('=');
                        uint.TryParse(a[a.Length - 1].Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint mx);
                        float x = BitConverter.ToSingle(BitConverter.GetBytes(mx), 0);
                        cic_data.analog_scaled = x;
                    }
                    else if (t.Contains("depth0="))
                    {
                        a = t.Split('=');
                        uint.TryParse(a[a.Length - 1].Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint mx);
                        float x = BitConverter.ToSingle(BitConverter.GetBytes(mx), 0);
                        cic_data.tankLevel = x;
                        // During a check-in the tank level is stored but the register row is not
                        // redrawn.
                        if (curCommand != SerialCommand.CHECKIN)
                            lvRegisterList.Items[total_mask].SubItems[2].Text = cic_data.tankLevel.ToString("F2");
                    }
                    else if (t.Contains("volumeThis0="))
                    {
                        a = t.Split('=');
                        uint.TryParse(a[a.Length - 1].Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint mx);
                        float x = BitConverter.ToSingle(BitConverter.GetBytes(mx), 0);
                        cic_data.volPumpedThisPeriod = x;
                    }
                    else if (t.Contains("volumeLast0="))
                    {
                        a = t.Split('=');
                        uint.TryParse(a[a.Length - 1].Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint mx);
                        float x = BitConverter.ToSingle(BitConverter.GetBytes(mx), 0);
                        cic_data.volPumpedLastPeriod = x;
                    }
                    else if (t.Contains("hightemp0="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mx);
                        cic_data.hightempShutoff = mx;

                    }
                    else if (t.Contains("bavBctUnits="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.bavBctUnits = mixx;
                    }
                    else if (t.Contains("bavBct="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.bavBct = mixx;
                    }
                    else if (t.Contains("bavVolume="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.bavVolume = mixx;
                    }
                    else if (t.Contains("battBctUnits="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.battBctUnits = mixx;
                    }
                    else if (t.Contains("battBct="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.battBct = mixx;
                    }
                    else if (t.Contains("battRatio="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.battRatio = mixx;
                    }
                    else if (t.Contains("batvMasterVolume="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.batvMasterVolume = mixx;
                    }
                    else if (t.Contains("batvVolume="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.batvVolume = mixx;
                    }
                    else if (t.Contains("bodVolume="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.bodVolume = mixx;
                    }
                    else if (t.Contains("preflushTimeUnits="))
                    {
                        // "preflushTimeUnits=" does not contain "preflushTime=", because "Units"
                        // comes before the '=', so the unit and time lines cannot be confused; the
                        // over-flush pair works the same way.
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.preflushUnits = mixx;
                    }
                    else if (t.Contains("preflushTime="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.preflushTime = mixx;
                    }
                    else if (t.Contains("syncflush="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.syncflush = mixx;
                    }
                    else if (t.Contains("overflushTimeUnits="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.overflushUnits = mixx;
                    }
                    else if (t.Contains("overflushTime="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        cic_data.overflushTime = mixx;
                    }
                    else if (t.Contains("batchAccumMstrVol="))
                    {
                        a = t.Split('=');
                        float.TryParse(a[a.Length - 1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float mixx);
                        // The accumulated master volume is an invariant-culture float stored only
                        // in cic_data.
                        cic_data.accumMasterVolume = mixx;
                    }
                    else if (t.Contains("batchActive="))
                    {
                        a = t.Split('=');
                        ushort.TryParse(a[a.Length - 1].Trim(), out ushort mixx);
                        cic_data.batchActive = mixx;
                    }
                    else if (t.Contains("battery"))
                    {
                        // The battery line is acted on only when its last token ends with ')'. For
                        // a token such as "(3600mV)", the brackets are stripped and the whole
                        // register list and error display are refreshed. Row 32 then shows "3600".
                        // This line also completes a pending check-in.
                        a = t.Split(' ');
                        if (a[a.Length - 1].EndsWith(")"))
                        {
                            a[a.Length - 1] = a[a.Length - 1].Trim(new char[] { '(', ')' });
                            this.FILL_registerList();
                            this.FILL_errorStatus();
                            lvRegisterList.Items[32].SubItems[2].Text = a[a.Length - 1].Replace("mV", "");
                            if (curCommand == SerialCommand.CHECKIN) curCommand = SerialCommand.NONE;
                        }
                    }
                    else if (t.Contains("Checkin already in progress") || t.Contains("No Neighbors in 5 Checkins"))
                    {
                        // Both messages also end a pending check-in, since no battery line will
                        // follow.
                        if (curCommand == SerialCommand.CHECKIN) curCommand = SerialCommand.NONE;
                    }
                    else if (t.Contains("CIC ") && t.Contains(" PUMP "))
                    {
                        // Pump state lines are applied only when they have exactly four tokens;
                        // the last must be "ON" for running.
                        a = t.Split(' ');
                        if (a.Length == 4)
                        {
                            cic_data.pumpOn = (a[a.Length - 1] == "ON");
                            this.FILL_pumpStatus();
                        }
                    }
                    else if (t.Contains("CIC ") && t.Contains(" VALVE "))
                    {
                        a = t.Split(' ');
                        cic_data.valveClosed = (a[a.Length - 1] == "CLOSED");
                        this.FILL_valveStatus();
                    }
                    else if (t.Contains("CIC 0 PUMP "))
                    {
                        a = t.Split(' ');
                        if (a.Length == 4)
                        {
                            cic_data.pumpOn = (a[a.Length - 1] == "ON");
                            this.FILL_pumpStatus();
                        }
                    }
                    else if (t.Contains("CIC 0 VALVE"))
                    {
                        a = t.Split(' ');
                        cic_data.valveClosed = (a[a.Length - 1] == "CLOSED");
                        this.FILL_valveStatus();
                    }
                    else if (t.Contains("CIC 0 TOH "))    // for newest LITE device, TOH status
                    {
                        a = t.Split(' ');
                        TemporaryHoldWarning.Visible = (a[a.Length - 1] == "ON");
                    }
                    else if (t.Contains("MANUAL CAL via LCD"))
                    {
                        // The LCD-driven calibration reply sets bCalibratingViaLCD and completes
                        // whichever of the five listed calibration steps is pending. Any other
                        // pending command is left as it was.
                        bCalibratingViaLCD = true;
                        if (curCommand == SerialCommand.CIC_CAL_SETUP)            // First command done - 'cic0 cal setup 12 2'
                        {
                            curCommand = SerialCommand.NONE;
                        }
                        else if (curCommand == SerialCommand.CIC_0_CALABORT)      // if user aborts manual cal when the LCD countdown is shown
                        {
                            curCommand = SerialCommand.NONE;                      // Exit the state machine.  Cal is aborted.
                        }
                        else if (curCommand == SerialCommand.CIC_0_CALSTART)      // The cal has started, and LCD shows a countdown
                        {
                            curCommand = SerialCommand.NONE;                      // Continue manual cal state machine to wait for results
                        }
                        else if (curCommand == SerialCommand.CIC_CAL_SAVE)        // if user aborts manual cal when the LCD shows SAVE/Cancel
                        {
                            curCommand = SerialCommand.NONE;                      // The manual cal has been aborted, so abort the save and exit cal state machine
                        }
                        else if (curCommand == SerialCommand.CIC_CAL_DONE)        // if user aborts manual cal when the LCD shows SAVE/Cancel after DONE
                        {
                            curCommand = SerialCommand.NONE;                      // The manual cal has been aborted, and result display has ended, so exit cal state machine
                        }
                    }
                    else if (t.Contains("MANUAL CAL failed due to batch active"))     // Cal Failed - Can't cal while batch is active
                    {
                        // Each failure message sets its own flag whatever is pending, but
                        // completes only a pending CAL_SETUP.
                        bManualCalBatchActive = true;
                        if (curCommand == SerialCommand.CIC_CAL_SETUP)                // First command done - 'cic0 cal setup 12 2'
                        {
                            curCommand = SerialCommand.NONE;                          // exit the manual cal state machine with failure
                        }
                    }
                    else if (t.Contains("MANUAL CAL in progress"))  // "Cal Failed - A Manual Cal Is Currently Running"
                    {
                        bManualCalInProgress = true;
                        if (curCommand == SerialCommand.CIC_CAL_SETUP)                // First command done - 'cic0 cal setup 12 2'
                        {
                            curCommand = SerialCommand.NONE;                          // exit the manual cal state machine with failure
                        }
                    }
                    else if (t.Contains("MANUAL CAL Invalid Param"))  // "Cal Failed - Invalid Parameter"
                    {
                        bManualCalInvalidParam = true;
                        if (curCommand == SerialCommand.CIC_CAL_SETUP)                // First command done - 'cic0 cal setup 12 2'
                        {
                            curCommand = SerialCommand.NONE;                          // exit the manual cal state machine with failure
                        }
                    }
                    else if (t.Contains("MANUAL CAL Waiting for Valve Close"))     // "Cal Failed - Manual Cal is waiting for the valve to close (before starting cal)."
                    {
                        // Besides ending CAL_SETUP, this message also completes a pending REDO,
                        // because the device restarts the calibration itself.
                        bManualCalWaitingValveClose = true;
                        if (curCommand == SerialCommand.CIC_CAL_SETUP)                // First command done - 'cic0 cal setup 12 2'
                        {
                            curCommand = SerialCommand.NONE;                          // exit the manual cal state machine with failure
                        }
                        else if (curCommand == SerialCommand.CIC_CAL_REDO)        // if user pressed "redo" when the LCD shows SAVE/Cancel, then
                        {                                                         // we got 'REDO' and we saw "MANUAL CAL Waiting for Valve Close".
                            curCommand = SerialCommand.NONE;                      // The cal should be restarted by the device, so exit cal state machine.
                        }
                    }
                    else if (t.Contains("MANUAL CAL not active")) // "Cal Failed - Manual Calibration is not in progress" but can be displayed even if try to "cic0 cal abort" after cancellation of the "cic0 cal # #" command
                    {
                        // Clears the active flag and redraws the status. Only a pending abort is
                        // completed, because this message can also follow an abort sent after a
                        // cancelled calibration.
                        cic_data.calActive = false;
                        this.FILL_calStatus();
                        if (curCommand == SerialCommand.CIC_0_CALABORT)
                        {
                            curCommand = SerialCommand.NONE;                      // Cal was not in progress.
                        }
                    }
                    else if (t.Contains("MANUAL CAL Cancelled"))  // Manual Cal Cancelled
                    {
                        // A cancel confirms either a host abort or one made on the LCD, so it
                        // completes a pending abort or a pending start.
                        bManualCancelled = true;
                        cic_data.calActive = false;
                        this.FILL_calStatus();
                        if (curCommand == SerialCommand.CIC_0_CALABORT)
                        {
                            curCommand = SerialCommand.NONE;                      // Abort Succeeded, so exit the state machine
                        }
                        else if (curCommand == SerialCommand.CIC_0_CALSTART)
                        {
                            curCommand = SerialCommand.NONE;                      // Abort Succeeded on LCD so exit the state machine
                        }
                    }
                    else if (t.Contains("MANUAL CAL not setup"))  // This happens when someone tries to start cal, and cal setup wasn't
                    {                                             // sent earlier when LCD first said "CAL..RDY", or after Abort was pressed
                        // Reported when a start arrives without a preceding setup. Calibration is
                        // marked inactive and only a pending start is completed.
                        bManualCalNotSetup = true;
                        cic_data.calActive = false;
                        this.FILL_calStatus();
                        if (curCommand == SerialCommand.CIC_0_CALSTART)           // Cal Failed - Manual Cal is not in progress.
                        {
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else if (t.Contains("MANUAL CAL Low Level"))  // Manual Cal Failed
                    {
                        // Low level ends the calibration as failed; only a pending start is
                        // completed.
                        bManualCalLowLevel = true;
                        cic_data.calActive = false;
                        this.FILL_calStatus();
                        if (curCommand == SerialCommand.CIC_0_CALSTART)
                        {
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else if (t.Contains("MANUAL CAL Started"))    // "Manual Cal Started"
                    {
                        // Marks calibration active and redraws the status without completing
                        // anything, so the start stays pending until a result line arrives.
                        cic_data.calActive = true;
                        this.FILL_calStatus();
                    }
                    else if (t.Contains("MANUAL CAL Failed"))     // "Manual Cal Failed" 
                    {
                        // "MANUAL CAL Failed" with capital F is a different message from the
                        // batch-active failure above, because Contains is case-sensitive.
                        bManualCalFailed = true;
                        cic_data.calActive = false;
                        this.FILL_calStatus();
                        if (curCommand == SerialCommand.CIC_0_CALSTART)
                        {
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else if (t.Contains("MANUAL CAL Success"))    // "Manual Cal Success"
                    {
                        // Success clears the active flag and sets its own flag. The new constants
                        // follow as comma-separated fields.
                        bManualCalSuccess = true;
                        cic_data.calActive = false;
                        this.FILL_calStatus();
                        // Try to extract new calibration constants
                        a = t.Split(comma);
                        // The second field is the pump constant. The voltage is read only when
                        // there are exactly three fields, so "MANUAL CAL Success, 0.0125, 12.1"
                        // fills both values.
                        if (2 <= a.Length)
                        {
                            float.TryParse(a[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out manualCalPumpConstant);
                            if (3 == a.Length)
                            {
                                float.TryParse(a[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out manualCalVoltage);
                            }
                        }
                        if (curCommand == SerialCommand.CIC_0_CALSTART)
                        {
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else if (t.Contains("MANUAL CAL Timed Out"))  // "Time-Limit Exceeded".  This needs to be committed to the state
                    {                                             // machine so the LCD can finish counting down and show valve results.
                        // A timeout ends either a pending setup or a pending start, and marks
                        // calibration inactive.
                        bManualCalTimedOut = true;
                        cic_data.calActive = false;
                        this.FILL_calStatus();
                        if (curCommand == SerialCommand.CIC_CAL_SETUP)
                        {
                            curCommand = SerialCommand.NONE;
                        }
                        else if (curCommand == SerialCommand.CIC_0_CALSTART)
                        {
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else if (t.Contains("MANUAL CAL Saved"))  // "MANUAL CAL Saved during user save.  Get the updated values
                    {
                        cic_data.calActive = false;
                        this.FILL_calStatus();
                        // The saved values follow '=' as "constant, millivolts", for example "=
                        // 0.0125, 12100". Register row 12 and the calibration display are
                        // refreshed even when no '=' part is present.
                        a = t.Split('=');
                        if (2 == a.Length)
                        {
                            string[] values = a[1].Split(comma);
                            float.TryParse(values[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out cic_data.pumpConstant);
                            ushort.TryParse(values[1].Trim(), out cic_data.voltageAtCalibration_mV);
                        }
                        lvRegisterList.Items[12].SubItems[2].Text = (cic_data.pumpConstant).ToString("F6");
                        this.FILL_calibrationData();
                        if (curCommand == SerialCommand.CIC_CAL_SAVE)
                        {
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else if (t.Contains("MANUAL CAL Done"))
                    {
                        // Completes only a pending DONE; under other commands the message is
                        // ignored.
                        if (curCommand == SerialCommand.CIC_CAL_DONE)
                        {
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else if (t.Contains("CIC 0 Calibration: Last Pump Constant ="))
                    {
                        // The last pump constant is parsed into cic_data from the text after '='.
                        a = t.Split('=');
                        float.TryParse(a[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out cic_data.lastPumpConstant);
                    }
                    else if (t.Contains("CIC 0 Calibration: Last Cal Time ="))
                    {
                        // A last-calibration time that does not parse is ignored here without
                        // dropping the rest of the line's handling.
                        a = t.Split('=');
                        if (DateTime.TryParse(a[a.Length - 1].Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d2))
                        {
                            cic_data.lastCalTime = d2;
                        }
                    }
                    else if (t.Contains("WARNING: Calibration time limit exceeded"))
                    {
                        // Only informs the user; no state or pending command is changed.
                        string mmsg = "The calibration timed out before reaching the bottom of the sight tube.\n\n" +
                                      "You may want to increase this time limit in the System Settings.";
                        string mcap = "Calibration Time Limit Exceeded";
                        MessageBoxButtons mb = MessageBoxButtons.OK;
                        MessageBoxIcon mi = MessageBoxIcon.Warning;
                        MessageBox.Show(mmsg, mcap, mb, mi);
                    }

                    // A second, independent chain runs for every line in these states, after the
                    // one above. Network module lines are stored here without changing curCommand.
                    // A malformed address drops the rest of this line's handling, but anything the
                    // first chain did stays applied.
                    if (t.Contains("IP: "))
                    {
                        mbSettings.deviceDetected(true);
                        a = t.Split(colon);
                        if (a.Length != 2) goto RESP_ERROR;
                        b = a[1].Split('.');
                        if (b.Length != 4) goto RESP_ERROR;
                        ushort val1 = 0;
                        ushort val2 = 0;
                        ushort val3 = 0;
                        ushort val4 = 0;
                        if(!ushort.TryParse(b[0], out val1) ||
                            !ushort.TryParse(b[1], out val2) ||
                            !ushort.TryParse(b[2], out val3) ||
                            !ushort.TryParse(b[3], out val4))
                        {
                            goto RESP_ERROR;
                        }
                        this.cic_data.mbIPaddress[0] = val1;
                        this.cic_data.mbIPaddress[1] = val2;
                        this.cic_data.mbIPaddress[2] = val3;
                        this.cic_data.mbIPaddress[3] = val4;
                        this.FILL_modbusSettingsIP();
                    }
                    else if (t.Contains("GW: "))
                    {
                        a = t.Split(colon);
                        if (a.Length != 2) goto RESP_ERROR;
                        b = a[1].Split('.');
                        if (b.Length != 4) goto RESP_ERROR;
                        ushort val1 = 0;
                        ushort val2 = 0;
                        ushort val3 = 0;
                        ushort val4 = 0;
                        if (!ushort.TryParse(b[0], out val1) ||
                            !ushort.TryParse(b[1], out val2) ||
                            !ushort.TryParse(b[2], out val3) ||
                            !ushort.TryParse(b[3], out val4))
                        {
                            goto RESP_ERROR;
                        }
                        this.cic_data.mbGWaddress[0] = val1;
                        this.cic_data.mbGWaddress[1] = val2;
                        this.cic_data.mbGWaddress[2] = val3;
                        this.cic_data.mbGWaddress[3] = val4;
                        this.FILL_modbusSettingsGW();
                    }
                    else if (t.Contains("NET: "))
                    {
                        a = t.Split(colon);
                        if (a.Length != 2) goto RESP_ERROR;
                        b = a[1].Split('.');
                        if (b.Length != 4) goto RESP_ERROR;
                        ushort val1 = 0;
                        ushort val2 = 0;
                        ushort val3 = 0;
                        ushort val4 = 0;
                        if (!ushort.TryParse(b[0], out val1) ||
                            !ushort.TryParse(b[1], out val2) ||
                            !ushort.TryParse(b[2], out val3) ||
                            !ushort.TryParse(b[3], out val4))
                        {
                            goto RESP_ERROR;
                        }
                        this.cic_data.mbNetmask[0] = val1;
                        this.cic_data.mbNetmask[1] = val2;
                        this.cic_data.mbNetmask[2] = val3;
                        this.cic_data.mbNetmask[3] = val4;
                        this.FILL_modbusSettingsNET();
                    }
                    else if (t.Contains("DHCP: "))
                    {
                        a = t.Split(':');
                        ushort enabled = 0;
                        ushort.TryParse(a[1], out enabled);
                        cic_data.mbUseDHCP = enabled;
                        mbSettings.useDHCP.Checked = (1 == cic_data.mbUseDHCP);
                    }
                    else if (t.Contains("xPico: Not Detected") || t.Contains("xPico not detected"))
                    {
                        mbSettings.deviceDetected(false);
                    }
                    break;

                //...........................................
                case SerialCommand.SFFS_CREATE:
                // All file-store steps share one rule: a line containing "OK" completes the step
                // and one containing "FAILED" aborts it. "OK" is tested first, so a line with both
                // counts as success.
                case SerialCommand.SFFS_WRITE:
                case SerialCommand.SFFS_BOOTUPGRADE:
                case SerialCommand.SFFS_APPUPGRADE:
                case SerialCommand.SFFS_RADIOUPGRADE:
                case SerialCommand.SFFS_ERASE:
                case SerialCommand.SFFS_WRITE_DATA:
                    if (t.Contains("OK"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else if (t.Contains("FAILED"))
                    {
                        curCommand = SerialCommand.ABORT;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.SFFS_CHECKFILE:
                    // The file check follows the same OK or FAILED rule as the other file-store
                    // steps.
                    if (t.Contains("OK"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    else if (t.Contains("FAILED"))
                    {
                        curCommand = SerialCommand.ABORT;
                    }
                    else goto RESP_ERROR;
                    break;
                //...........................................
                case SerialCommand.SFFS_BLINFO:
                    // Split on both '=' and ' ', so "BLVER=5" gives "BLVER" and "5". Any line
                    // completes the command; only a BLVER line stores a version.
                    a = t.Split('=', ' ');
                    if (a[0] == "BLVER")
                    {
                        this.bootloader_version = Int32.Parse(a[1]);
                        curCommand = SerialCommand.NONE;
                        if (!this.bRemoteConfig)
                        {
                            // The update check runs only for a local connection, when
                            // bRemoteConfig is false, and its answer sets the bootloader update
                            // indicator.
                            bootloaderUpdateAvailable.Visible = frmMain.checkforMainboardUpdate("cic2_bootloader", (decimal)this.bootloader_version, false);
                        }
                    }
                    else curCommand = SerialCommand.NONE;
                    break;
                //...........................................
                default:
                    // Commands without a case drop every line and stay pending.
                    goto RESP_ERROR;

            }

            // Normal exit after a case has handled the line.
            return;
        // Unmatched or malformed lines end here. Nothing is reset, so the line is discarded and
        // curCommand stays as it was, still waiting for a valid reply.
        RESP_ERROR:
            return;
        }
    }
}
