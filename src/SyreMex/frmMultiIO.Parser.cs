/*
 * Interprets one piece of text received from the connected device, normally a single line, and
 * turns it into form state and on-screen values. The text is normalised first. It is then matched
 * against the replies expected for the pending command held in curCommand. A case that recognises
 * its closing line sets curCommand to NONE, which marks the command as finished. Every line then
 * also passes through a chain of checks for module connection, checkin and report lines. Those
 * checks use curCheckinModule to decide which entry of curCheckinData the values that follow
 * belong to. A checkin runs from its "Started" line, through the value lines, to the battery line,
 * which marks that module's data valid and refreshes the display.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmMultiIO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
    {
        /// <summary>
        /// Returns nothing. Its results are changes to curCommand, curCheckinModule,
        /// curCheckinData, several capability flags and many controls. String.Contains is an
        /// ordinal, case-sensitive match, so every text test below must match the device's exact
        /// capitalisation, except the one check that lowers both sides first.
        /// </summary>
        void StringParser(string s)
        {
            string[] temp;
            char[] trimchars = new char[] { '\r', '\n' };
            // tokens (':') and commatokens (',') are shared by several branches; other branches
            // build their separator arrays inline.
            char[] tokens = new char[] { ':' };
            char[] commatokens = new char[] { ',' };
            // Only CR and LF are removed from the end at this point. Spaces are handled by the
            // Trim two steps later. The raw s is kept for the checks that need the line ending.
            string work = s.TrimEnd(trimchars);
            // Every '>' becomes a space, so a leading prompt is removed by the Trim that follows.
            // A '>' inside a line turns into a space and shifts the word positions that the
            // Split(' ') calls below depend on; those word counts also assume single spaces, since
            // Split without options keeps empty entries.
            work = work.Replace('>', ' ');
            work = work.Trim();

            // The two keywords are looked for in the raw s, while "module" is looked for in work.
            // Both sides are lowered, so capitalisation doesn't matter here, unlike the rest of
            // the method. This check runs for every line, whatever curCommand holds.
            if (s.ToLower().Contains("fenletec") || s.ToLower().Contains("lanteria"))
            {
                if (work.ToLower().Contains("module"))
                {
                    // A warning window that is still open is reused, so repeated matching lines
                    // don't open more windows. A window that has been closed and disposed is
                    // replaced by a new one.
                    if (rebootWarning == null || rebootWarning.IsDisposed)
                    {
                        rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[15], frmRebootWarning.RB_MSG.DC);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }
            }

            //Special check for string with return character in it
            if (curCommand == MIOCommand.RETURN && s.Contains("\n")) //only set this for a real return terminator
            {
                // The test reads the raw s because work has already lost its line ending.
                // Returning here skips both the command switch and the checkin chain for this
                // text.
                curCommand = MIOCommand.NONE;
                return;
            }

            // Each case looks only for the replies that belong to the pending command. A line that
            // doesn't match leaves curCommand unchanged, so the command stays pending until its
            // closing line arrives. Lines no case handles still reach the checkin chain after the
            // switch.
            switch (curCommand)
            {
                // The command completes once the device echoes the PROGRAM MODE text; no value is
                // read from it.
                case MIOCommand.PROGRAM_MODE:
                    if (work.Contains("PROGRAM MODE"))
                    {
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                // INFO spans several lines and is completed only by the Radio Firmware line, so
                // the Device Name, Vendor and AP Firmware lines are read while it is pending. Each
                // handled line must split into exactly two parts on ':', so a value that contains
                // another colon is ignored.
                case MIOCommand.INFO:
                    if (work.Contains("Device Name"))
                    {
                        // temp2[0] is the first space-separated word of the value, so "Device
                        // Name: MULTI_IO_STICK" yields MULTI_IO_STICK. The type decisions below
                        // compare only that word.
                        temp = work.Split(tokens);
                        if (temp.Length == 2)
                        {
                            temp[1] = temp[1].Trim();
                            String[] temp2 = temp[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            if (temp2[0].Contains("MODBUS"))
                            {
                                // For a MODBUS device the port name is read from mbcomList before
                                // this form is closed. theParentForm.newMODBUS is then called with
                                // that port and 0, and ABORT is set so the remaining queued
                                // commands are not carried on here.
                                string port = mbcomList.Text;
                                Close();
                                theParentForm.newMODBUS(port, 0);
                                curCommand = MIOCommand.ABORT;
                                return;
                            }
                            else if (temp2[0] != "MULTI_IO_STICK")
                            {
                                curCommand = MIOCommand.ABORT; //If this is the wrong type, abort the command stack
                                // The message shows the whole trimmed value after the colon
                                // (temp[1]), not only the first word that was compared.
                                string msg = "A different device type has been detected.\n\nPlease confirm that the connected device is a Multi-IO Stick\n\nDetails:\n  Supported Device Type: MULTI_IO_STICK\n  Detected Device Type  : " + temp[1];
                                string title = "Device Type Conflict";
                                MessageBoxButtons buttons = MessageBoxButtons.OK;
                                MessageBoxIcon icon = MessageBoxIcon.Warning;
                                DialogResult result = MessageBox.Show(msg, title, buttons, icon);
                            }
                            else if (temp2[0] == "MULTI_IO_STICK")
                            {
                                // Row 0 of mbconfiglist shows the device type. curCommand stays
                                // INFO, so the following Vendor and firmware lines are still read.
                                mbconfiglist.Items[0].SubItems[1].Text = "MULTI-IO";
                            }
                        }
                    }
                    else if (work.Contains("Vendor"))
                    {
                        temp = work.Split(tokens);
                        if (temp.Length == 2)
                        {
                            // The trimmed vendor text is passed to ToolkitLocale.HandleVendorName
                            // together with this form.
                            ToolkitLocale.HandleVendorName(this, temp[1].Trim());
                        }
                    }
                    else if (work.Contains("AP Firmware"))
                    {
                        temp = work.Split(tokens);
                        if (temp.Length == 2)
                        {
                            // A leading 'r' is stripped and the rest is parsed with the invariant
                            // culture, so "r0.9" gives 0.9 whatever the PC's decimal separator is.
                            // Row 4 shows the stripped text, not the parsed number. If parsing
                            // fails, temp_version stays 0. That switches every capability below
                            // off, switches encryption off and selects the standard network group
                            // list.
                            temp[1] = temp[1].Trim();
                            temp[1] = temp[1].TrimStart(new char[] { 'r' });
                            mbconfiglist.Items[4].SubItems[1].Text = temp[1];
                            decimal temp_version = 0m;
                            decimal.TryParse(temp[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out temp_version);
                            curAPversion = temp_version;
                            // Each feature flag is a minimum-version test. Tracing 0.9:
                            // single-module settings (0.3 and up), failsafe (0.5), debounce (0.8)
                            // and relay alarm (0.9) are all on, encryption is left alone (not
                            // below 0.72) and expanded groups apply (0.06 and up). With 0.4, only
                            // single-module settings and expanded groups are on, and encryption is
                            // switched off.
                            if (temp_version >= 0.3m)
                            {
                                supports_single_module_settings = true;
                            }
                            else
                            {
                                supports_single_module_settings = false;
                            }
                            if (temp_version >= 0.5m)
                            {
                                failsafe_supported = true;
                            }
                            else
                            {
                                failsafe_supported = false;
                            }
                            // curAPversion was just given the same value as temp_version, so
                            // mixing the two in these tests gives the same outcome.
                            if (curAPversion >= 0.8m)
                            {
                                debounce_supported = true;
                            }
                            else
                            {
                                debounce_supported = false;
                            }
                            if (curAPversion >= 0.9m) 
                            {
                                relay_alarm_supported = true;
                            }
                            else
                            {
                                relay_alarm_supported = false;
                            }
                            // Encryption is only ever switched off here. Firmware at 0.72 or above
                            // leaves cryptoOn and encryption_supported as they were, and the Radio
                            // Firmware line can still switch them off.
                            if(curAPversion < 0.72m)
                            {
                                cryptoOn.Checked = cryptoOn.Enabled = encryption_supported = false;
                            }
                            /***** Check for Updates *****/
                            if (frmMain.checkforMainboardUpdate("multi_io_stick", temp_version, false))
                            {
                                // updateAvailable follows the result of
                                // frmMain.checkforMainboardUpdate for "multi_io_stick" at the
                                // parsed version. The indicator is therefore hidden again whenever
                                // the check returns false.
                                updateAvailable.Visible = true;
                            }
                            else
                            {
                                updateAvailable.Visible = false;
                            }
                            // The DataSource is rebound to swap the group list. The expanded list
                            // uses an editable DropDown, and the standard list uses DropDownList,
                            // which allows picking only. SelectedIndex -1 clears the selection, so
                            // no choice from the previous list carries over to the new one.
                            if (curAPversion >= 0.06m)
                            {
                                Expanded_Network_Groups_supported = true;
                                radiogroupbox.DataSource = sfNetwork.NetworkGroupSelections_Expanded;
                                radiogroupbox.DropDownStyle = ComboBoxStyle.DropDown;
                                radiogroupbox.SelectedIndex = -1;
                            }
                            else
                            {
                                Expanded_Network_Groups_supported = false;
                                radiogroupbox.DataSource = sfNetwork.NetworkGroupSelections;
                                radiogroupbox.DropDownStyle = ComboBoxStyle.DropDownList;
                                radiogroupbox.SelectedIndex = -1;
                            }
                        }
                    }
                    else if (work.Contains("Radio Firmware"))
                    {
                        temp = work.Split(tokens);
                        if (temp.Length == 2)
                        {
                            // Uses the same 'r' stripping and invariant parse as the AP line. A
                            // value of 128 or more has 128 removed and is labelled as sleeping:
                            // "130.50" becomes 2.50, and row 5 shows "2.50 (sleeping)". The
                            // version tests below use the reduced number.
                            temp[1] = temp[1].Trim();
                            temp[1] = temp[1].TrimStart(new char[] { 'r' });
                            decimal temp_version = 0;
                            decimal.TryParse(temp[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out temp_version);
                            if (temp_version >= 128)
                            {
                                temp_version -= 128;
                                temp[1] = temp_version.ToString() + " (sleeping)";
                            }
                            mbconfiglist.Items[5].SubItems[1].Text = temp[1];
                            // Here radio_corpID_supported is only ever set to true and
                            // radio_bootload_supported only ever set to false; the opposite
                            // outcomes keep the value each field already held.
                            // range_mode_supported is set both ways, and its value when RADIO_SHOW
                            // later parses radio_power decides how the range is shown.
                            if (temp_version >= 2.38m)
                            {
                                radio_corpID_supported = true;
                            }
                            if (temp_version < 2)
                            {
                                radio_bootload_supported = false;
                            }
                            if (temp_version < 2.48m)
                            {
                                range_mode_supported = false;
                            }
                            else
                            {
                                range_mode_supported = true;
                            }
                            // Below 2.5, encryption is forced off, in addition to any switch-off
                            // from the AP version test.
                            if (temp_version < 2.5m)
                            {
                                cryptoOn.Checked = cryptoOn.Enabled = encryption_supported = false;
                            }
                            // The radio update check receives the number after 128 has been
                            // removed, so a sleeping radio is compared by its reduced version.
                            if (frmMain.checkforRadioUpdate("spiNode_300mw",temp_version))
                            {
                                radioupdateAvailable.Visible = true;
                            }
                            else
                            {
                                radioupdateAvailable.Visible = false;
                            }
                            // The warning depends on the label text built above, that is, on
                            // whether 128 was removed.
                            if (temp[1].Contains("sleeping"))
                            {
                                radioWarning.Visible = true;
                            }
                            else
                            {
                                radioWarning.Visible = false;
                            }
                            // Only this line completes INFO, and only when it splits into exactly
                            // two parts on ':'.
                            curCommand = MIOCommand.NONE;
                        }
                    }
                    break;
                case MIOCommand.RADIO:
                    // NOT CONNECTED is tested before CONNECTED because it contains that word. The
                    // RSSI test also comes earlier and does not complete the command, so a later
                    // CONNECTED line, an invalid-operand reply or a NOT CONNECTED line finishes
                    // it.
                    if (work.Contains("NOT CONNECTED"))
                    {
                        mbconfiglist.Items[3].SubItems[1].Text = "DISCONNECTED";
                        curCommand = MIOCommand.NONE;
                    }
                    else if (work.Contains("RSSI="))
                    {
                        temp = work.Split(new char[] { '=' });
                        if (temp.Length == 2)
                        {
                            sbyte temp_rssi;
                            // sbyte accepts -128 to 127, so "RSSI=-67" shows "Connected -67dBm" in
                            // row 3. A value that is out of range or not numeric leaves the row
                            // unchanged.
                            if (sbyte.TryParse(temp[1], out temp_rssi))
                            {
                                mbconfiglist.Items[3].SubItems[1].Text = "Connected " + temp_rssi.ToString() + "dBm";
                            }
                        }
                    }
                    else if (work.Contains("CONNECTED"))
                    {
                        // The plain CONNECTED text is written only over "Unknown", so an RSSI
                        // reading that is already shown is kept.
                        if (mbconfiglist.Items[3].SubItems[1].Text == "Unknown")
                            mbconfiglist.Items[3].SubItems[1].Text = "CONNECTED";
                        curCommand = MIOCommand.NONE;
                    }
                    else if(work.Contains("* invalid operand"))
                    {
                        // When the device rejects the command, the state is shown as Unknown and
                        // the command is completed, so it doesn't stay pending.
                        mbconfiglist.Items[3].SubItems[1].Text = "Unknown";
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.RADIO_POWER:
                    // The command completes on the power confirmation; no value is read from it.
                    if (work.Contains("----power ="))
                    {
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.RADIO_SHOW:
                    // RADIO_SHOW reads a multi-line listing and is completed only by the
                    // uart1_baud line, so every value handled here must arrive before that line.
                    // The group number is the fourth space-separated word: "Radio group select 2"
                    // passes 2 to set_radiogroupbox.
                    if (work.Contains("Radio group select"))
                    {
                        temp = work.Split(new char[] { ' ' });
                        int temp_group;
                        if (int.TryParse(temp[3], out temp_group))
                        {
                            set_radiogroupbox(temp_group);
                        }
                    }
                    else if (work.Contains("radio_power ="))
                    {
                        temp = work.Split(new char[] { '=' });
                        if (temp.Length == 2)
                        {
                            // Trailing '-' characters are removed. The text is then parsed as an
                            // unsigned 16-bit number and reinterpreted as signed, so "65516"
                            // becomes -20. That value shows Short Range and selects index 1 of
                            // radiorangebox. Every other value shows Long Range at index 0. Row 10
                            // shows the signed number.
                            temp[1] = temp[1].Trim();
                            temp[1] = temp[1].TrimEnd(new char[] { '-' });
                            Int16 temp_power = (Int16)UInt16.Parse(temp[1]);
                            mbconfiglist.Items[10].SubItems[1].Text = temp_power.ToString();
                            if (range_mode_supported)
                            {
                                if(temp_power == -20)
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
                            {
                                // When range mode isn't supported, only row 11's text changes and
                                // radiorangebox keeps its selection.
                                mbconfiglist.Items[11].SubItems[1].Text = "not supported";
                            }
                        }
                    }
                    else if (work.Contains("node_address ="))
                    {
                        temp = work.Split(new char[] { '=' });
                        if (temp.Length == 2)
                        {
                            // Row 6 shows the node address text as reported, minus any trailing
                            // dashes; it is not parsed.
                            temp[1] = temp[1].Trim();
                            temp[1] = temp[1].TrimEnd(new char[] { '-' });
                            mbconfiglist.Items[6].SubItems[1].Text = temp[1];
                        }
                    }
                    else if (work.Contains("corporate ID ="))
                    {
                        temp = work.Split(new char[] { '=' });
                        // The TryParse inside the condition writes corporateID, so the field
                        // changes whenever the line has exactly two parts. A non-numeric value
                        // sets it to 0 and skips the display updates. Row 7 is left alone while it
                        // shows "<Encrypted>", the marker written by RADIO_KEY. The key box
                        // mirrors the ID only while encryption is unchecked.
                        if (temp.Length == 2 && int.TryParse(temp[1].Trim().TrimEnd(new char[] { '-' }), out corporateID))
                        {
                            temp[1] = temp[1].Trim().TrimEnd(new char[] { '-' });
                            if (mbconfiglist.Items[7].SubItems[1].Text != "<Encrypted>")
                            {
                                mbconfiglist.Items[7].SubItems[1].Text = temp[1];
                            }
                            if (!cryptoOn.Checked)
                            {
                                cryptoKey.Text = temp[1];
                            }
                        }
                    }
                    else if (work.Contains("network ="))
                    {
                        temp = work.Split(new char[] { '=' });
                        if (temp.Length == 2)
                        {
                            temp[1] = temp[1].Trim();
                            temp[1] = temp[1].TrimEnd(new char[] { '-' });
                            int radioGroupID;
                            // The network number reaches set_radionetworkbox only if it parses as
                            // an int; otherwise the line is ignored.
                            if (int.TryParse(temp[1], out radioGroupID))
                            {
                                set_radionetworkbox(radioGroupID);
                            }
                        }
                    }
                    else if(work.Contains("uart1_baud ="))
                    {
                        // The uart1_baud line is taken as the end of the RADIO_SHOW listing.
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.RADIO_CAL:
                    // The match text includes the padding spaces before '=', so the device's
                    // spacing must be matched exactly.
                    if (work.Contains("key         ="))
                    {
                        temp = work.Split(new char[] { '=' });
                        int temp_key;
                        // After trimming, the value's first two characters are skipped and the
                        // rest is read as hex. " 0x2001" gives 0x2001, the only value that doesn't
                        // raise the calibration warning. If the value doesn't parse, the command
                        // stays pending.
                        if (temp[1].Length >= 2 && int.TryParse(temp[1].Trim().Substring(2), System.Globalization.NumberStyles.HexNumber, null, out temp_key))
                        {
                            // The command is marked complete before the blocking message box is
                            // shown.
                            curCommand = MIOCommand.NONE;
                            if (temp_key != 0x2001)
                            {
                                MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    break;
                case MIOCommand.PROGRAM_ID:
                    // The command completes on the Modbus ID confirmation; the new ID is not read
                    // from this text.
                    if (work.Contains("Modbus ID set to"))
                    {
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.LIST:
                    // The line needs exactly four words. The fourth, such as 5 in "current node ID
                    // 5", goes to modbusidbox and row 1. Any other word count leaves the command
                    // pending.
                    if (work.Contains("current node ID"))
                    {
                        temp = work.Split(new char[] { ' ' });
                        if (temp.Length == 4)
                        {
                            modbusidbox.Text = temp[3];
                            mbconfiglist.Items[1].SubItems[1].Text = temp[3];
                            curCommand = MIOCommand.NONE;
                        }
                    }
                    break;
                case MIOCommand.DEVNAME:
                    // Four words means no name was set, so row 2 shows "not set" and the name box
                    // is emptied. With five words, the fifth is the name. A name that contains
                    // spaces gives more words, matches neither branch and leaves the command
                    // pending.
                    if (work.Contains("DEVICE NAME set to"))
                    {
                        temp = work.Split(new char[] { ' ' });
                        if (temp.Length == 4)
                        {
                            mbconfiglist.Items[2].SubItems[1].Text = "not set";
                            nodenamebox.Text = "";
                            curCommand = MIOCommand.NONE;
                        }
                        else if (temp.Length == 5)
                        {
                            mbconfiglist.Items[2].SubItems[1].Text = temp[4].Trim();
                            nodenamebox.Text = temp[4].Trim();
                            curCommand = MIOCommand.NONE;
                        }
                    }
                    break;
                case MIOCommand.CHECKIN_INTERVAL:
                    // Both capitalisations of "interval" are accepted.
                    if (work.Contains("Checkin Interval set to") || work.Contains("Checkin interval set to"))
                    {
                        temp = work.Split(new char[] { ' ' });
                        // Six words are required. In "Checkin Interval set to 30 seconds", the
                        // fifth word is the value (with any 'S' trimmed from either end) and the
                        // sixth picks the unit, so set_checkinbox gets 30 and false. Any unit word
                        // other than "seconds" gives true. This parse uses the current culture,
                        // and the command ends even if the number fails.
                        if (temp.Length == 6)
                        {
                            temp[4] = temp[4].Trim(new char[] { 'S' });
                            decimal temp_val;
                            if (decimal.TryParse(temp[4], out temp_val))
                            {
                                set_checkinbox(temp_val, (temp[5] == "seconds" ? 0 : 1) != 0);
                            }
                            curCommand = MIOCommand.NONE;
                        }
                    }
                    break;
                case MIOCommand.RADIO_CORPID:
                    if (work.Contains("----corporate ID ="))
                    {
                        // The marker "----corporate ID =" is 18 characters long, so Substring(19)
                        // also skips the character after '='. The last four characters of what
                        // remains are then dropped. Both steps expect the trimmed line to start
                        // with the marker and to be long enough. corporateID becomes 0 if the
                        // remaining text isn't a number, and the command completes either way.
                        string temp_cid = work.Substring(19);
                        temp_cid = temp_cid.Substring(0, temp_cid.Length - 4);
                        if (mbconfiglist.Items[7].SubItems[1].Text != "<Encrypted>")
                        {
                            mbconfiglist.Items[7].SubItems[1].Text = temp_cid;
                        }
                        if (!cryptoOn.Checked)
                        {
                            cryptoKey.Text = temp_cid;
                        }
                        int.TryParse(temp_cid, out corporateID);
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.RADIO_KEY:
                    // Substring(5) takes everything after the first five characters, so the line
                    // is expected to start with "Key: ". There are three outcomes. "Not Set" turns
                    // encryption off and shows corporateID again. "Not Readable" turns encryption
                    // on with a placeholder. Any other text is stored as the readable passphrase.
                    if (work.Contains("Key: "))
                    {
                        // Password masking is turned off in all three outcomes, so the key box
                        // shows the ID, the placeholder or the passphrase as plain text.
                        cryptoKey.UseSystemPasswordChar = false;
                        String temp_key = work.Substring(5);
                        if (temp_key == "Not Set")
                        {
                            cryptoOn.Checked = cryptoAP.Checked = false;
                            // Row 7 gets the ID back. Because it no longer reads "<Encrypted>",
                            // later corporate ID lines can update it again.
                            cryptoKey.Text = mbconfiglist.Items[7].SubItems[1].Text = corporateID.ToString();
                            passphrase = "";
                        }
                        else if (temp_key == "Not Readable")
                        {
                            cryptoOn.Checked = true;
                            // passphrase is set to the placeholder text itself. cryptoAP is
                            // checked only in this branch.
                            cryptoKey.Text = passphrase = "<not shown>";
                            mbconfiglist.Items[7].SubItems[1].Text = "<Encrypted>";
                            cryptoAP.Checked = true;
                        }
                        else
                        {
                            cryptoOn.Checked = true;
                            cryptoAP.Checked = false;
                            cryptoKey.Text = passphrase = temp_key;
                            mbconfiglist.Items[7].SubItems[1].Text = "<Encrypted>";
                        }
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.RADIO_GROUP:
                case MIOCommand.RADIO_NETWORK:
                    // The group and network commands share one completion: either the network
                    // group confirmation or an invalid-operand reply.
                    if (work.Contains("----network group ="))
                    {
                        curCommand = MIOCommand.NONE;
                    }
                    else if (work.Contains("* invalid operand"))
                    {
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.PROGRAM_RELAY:
                    // These four program commands (relay, unlatch, counter clear and gain) only
                    // wait for their confirmation text; nothing is parsed from it.
                    if (work.Contains("Setting Relay"))
                    {
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.PROGRAM_UNLATCH:
                    if (work.Contains("Unlatching Relay"))
                    {
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.PROGRAM_COUNTCLR:
                    if (work.Contains("Clearing Counter"))
                    {
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.PROGRAM_GAIN:
                    if (work.Contains("Setting Gain Factor on Module"))
                    {
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.PROGRAM_COMMFAIL:
                    if (work.Contains("Comm Failsafe set to"))
                    {
                        // Six words are required, and the fifth must parse as a byte and also
                        // appear among the combo box's items. A value that fails either test
                        // leaves the box unchanged, but the command is still completed.
                        temp = work.Split(new char[] { ' ' });
                        byte temp_timer;
                        if (temp.Length == 6 && byte.TryParse(temp[4], out temp_timer) && commfailsafetimer.Items.Contains(temp[4]))
                        {
                            commfailsafetimer.Text = temp_timer.ToString();
                        }
                        curCommand = MIOCommand.NONE;
                    }
                    else if (work.Contains("Comm Failsafe is OFF"))
                    {
                        // The OFF reply is shown as "Disabled", the text that the Failsafe Not
                        // Supported check below compares the three timer boxes against.
                        commfailsafetimer.Text = "Disabled";
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.PROGRAM_MESGFAIL:
                    if (work.Contains("Mesg Failsafe set to"))
                    {
                        // Same word layout and rules as the Comm Failsafe reply, applied to
                        // mesgfailsafetimer.
                        temp = work.Split(new char[] { ' ' });
                        byte temp_timer;
                        if (temp.Length == 6 && byte.TryParse(temp[4], out temp_timer) && mesgfailsafetimer.Items.Contains(temp[4]))
                        {
                            mesgfailsafetimer.Text = temp_timer.ToString();
                        }
                        curCommand = MIOCommand.NONE;
                    }
                    else if (work.Contains("Mesg Failsafe is OFF"))
                    {
                        mesgfailsafetimer.Text = "Disabled";
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.PROGRAM_MODFAIL:
                    if (work.Contains("Module Failsafe set to"))
                    {
                        // Same word layout and rules as the Comm Failsafe reply, applied to
                        // modfailsafetimer.
                        temp = work.Split(new char[] { ' ' });
                        byte temp_timer;
                        if (temp.Length == 6 && byte.TryParse(temp[4], out temp_timer) && modfailsafetimer.Items.Contains(temp[4]))
                        {
                            modfailsafetimer.Text = temp_timer.ToString();
                        }
                        curCommand = MIOCommand.NONE;
                    }
                    else if (work.Contains("Module Failsafe is OFF"))
                    {
                        modfailsafetimer.Text = "Disabled";
                        curCommand = MIOCommand.NONE;
                    }
                    break;
                case MIOCommand.PROGRAM_FAILMASK:
                case MIOCommand.PROGRAM_FAILMASK_SHOW_SINGLE:
                case MIOCommand.PROGRAM_FAILMASK_SHOW_ALL:
                    if (work.Contains("FailMask"))
                    {
                        // The three FailMask variants share this parsing. The module number is the
                        // single character just before the first ':' and is used directly as a
                        // zero-based index into curCheckinData. The mask is the text after the
                        // last ':' read as hex; HexNumber allows surrounding spaces, so "...3: 0F"
                        // stores 15 for module 3.
                        temp = work.Split(new char[] { ':' });
                        byte temp_module;
                        byte temp_failmask;
                        if (temp.Length >= 2 && byte.TryParse(temp[0].Substring(temp[0].Length - 1, 1), out temp_module) && byte.TryParse(temp[temp.Length - 1], System.Globalization.NumberStyles.HexNumber, null, out temp_failmask))
                        {
                            curCheckinData[temp_module].set_RLY_failmask(temp_failmask);
                            // The plain command completes on its first reply. SHOW_SINGLE waits
                            // through replies for other modules until the selected module's line
                            // arrives. SHOW_ALL waits for a module number of 7 or more. A listing
                            // that stops earlier leaves the command pending.
                            if (curCommand == MIOCommand.PROGRAM_FAILMASK)
                            {
                                curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1.
                            }
                            else if (curCommand == MIOCommand.PROGRAM_FAILMASK_SHOW_SINGLE)
                            {
                                if (temp_module == curModuleSelected)
                                {
                                    curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1 after a polling loop.
                                }
                            }
                            else if (curCommand == MIOCommand.PROGRAM_FAILMASK_SHOW_ALL)
                            {
                                if (temp_module >= 7)
                                {
                                    curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing all.
                                }
                            }
                        }
                    }
                    break;
                case MIOCommand.PROGRAM_RELAY_ALARM:
                case MIOCommand.PROGRAM_RELAY_ALARM_SHOW_SINGLE:
                case MIOCommand.PROGRAM_RELAY_ALARM_SHOW_ALL:
                    if (work.Contains("RelayAlarm"))
                    {
                        // The text between the first and second colon must hold at least five
                        // comma-separated byte values, which are relay alarm channels 0 to 4; each
                        // channel is cleared before it is set. The values are stored only for the
                        // SHOW variants, so the plain command's echo just completes it and leaves
                        // curCheckinData as it was.
                        temp = work.Split(new char[] { ':' });
                        byte temp_module;
                        if (temp.Length >= 2 && byte.TryParse(temp[0].Substring(temp[0].Length - 1, 1), out temp_module))
                        {
                            var temp2 = temp[1].Split(new char[] { ',' });
                            if (temp2.Length >= 5)
                            {
                                byte temp_ch0, temp_ch1, temp_ch2, temp_ch3, temp_ch4;
                                if (byte.TryParse(temp2[0], out temp_ch0) && byte.TryParse(temp2[1], out temp_ch1) && byte.TryParse(temp2[2], out temp_ch2) && byte.TryParse(temp2[3], out temp_ch3) && byte.TryParse(temp2[4], out temp_ch4) && curCommand != MIOCommand.PROGRAM_RELAY_ALARM)
                                {
                                    curCheckinData[temp_module].clear_RLY_Alarm_Channel(0);
                                    curCheckinData[temp_module].set_RLY_Alarm_Channel(0, temp_ch0);
                                    curCheckinData[temp_module].clear_RLY_Alarm_Channel(1);
                                    curCheckinData[temp_module].set_RLY_Alarm_Channel(1, temp_ch1);
                                    curCheckinData[temp_module].clear_RLY_Alarm_Channel(2);
                                    curCheckinData[temp_module].set_RLY_Alarm_Channel(2, temp_ch2);
                                    curCheckinData[temp_module].clear_RLY_Alarm_Channel(3);
                                    curCheckinData[temp_module].set_RLY_Alarm_Channel(3, temp_ch3);
                                    curCheckinData[temp_module].clear_RLY_Alarm_Channel(4);
                                    curCheckinData[temp_module].set_RLY_Alarm_Channel(4, temp_ch4);
                                }
                                if (curCommand == MIOCommand.PROGRAM_RELAY_ALARM)
                                {
                                    curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1.
                                }
                                else if (curCommand == MIOCommand.PROGRAM_RELAY_ALARM_SHOW_SINGLE)
                                {
                                    if (temp_module == curModuleSelected)
                                    {
                                        curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1 after a polling loop.
                                    }
                                }
                                else if (curCommand == MIOCommand.PROGRAM_RELAY_ALARM_SHOW_ALL)
                                {
                                    if (temp_module >= 7)
                                    {
                                        curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing all.
                                    }
                                }
                            }
                        }
                    }
                    break;
                case MIOCommand.PROGRAM_DDICHAN:
                case MIOCommand.PROGRAM_DDICHAN_SHOW_SINGLE:
                case MIOCommand.PROGRAM_DDICHAN_SHOW_ALL:
                    if (work.Contains("DDIChan"))
                    {
                        // DDIChan is a single byte after the last ':'. Unlike the other per-module
                        // alarm settings, it is stored for the plain command too. A value that
                        // isn't a byte skips both the store and the completion, so the command
                        // stays pending.
                        temp = work.Split(new char[] { ':' });
                        byte temp_module;
                        byte temp_ddichan;
                        if (temp.Length >= 2 && byte.TryParse(temp[0].Substring(temp[0].Length - 1, 1), out temp_module) && byte.TryParse(temp[(temp.Length - 1)], out temp_ddichan))
                        {
                            curCheckinData[temp_module].DI_Alarm_Chan = temp_ddichan;
                            if (curCommand == MIOCommand.PROGRAM_DDICHAN)
                            {
                                curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1.
                            }
                            else if (curCommand == MIOCommand.PROGRAM_DDICHAN_SHOW_SINGLE)
                            {
                                if (temp_module == curModuleSelected)
                                {
                                    curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1 after a polling loop.
                                }
                            }
                            else if (curCommand == MIOCommand.PROGRAM_DDICHAN_SHOW_ALL)
                            {
                                if (temp_module >= 7)
                                {
                                    curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing all.
                                }
                            }
                        }
                    }
                    break;
                case MIOCommand.PROGRAM_AAICHAN:
                case MIOCommand.PROGRAM_AAICHAN_SHOW_SINGLE:
                case MIOCommand.PROGRAM_AAICHAN_SHOW_ALL:
                    if (work.Contains("AAIChan"))
                    {
                        // Four byte values for analog alarm channels 0 to 3. As with RelayAlarm,
                        // they are stored only for the SHOW variants, and completion follows the
                        // FailMask rules.
                        temp = work.Split(new char[] { ':' });
                        byte temp_module;
                        if (temp.Length >= 2 && byte.TryParse(temp[0].Substring(temp[0].Length - 1, 1), out temp_module))
                        {
                            var temp2 = temp[1].Split(new char[] { ',' });
                            if (temp2.Length >= 4)
                            {
                                byte temp_ch0, temp_ch1, temp_ch2, temp_ch3;
                                if (byte.TryParse(temp2[0], out temp_ch0) && byte.TryParse(temp2[1], out temp_ch1) && byte.TryParse(temp2[2], out temp_ch2) && byte.TryParse(temp2[3], out temp_ch3) && curCommand != MIOCommand.PROGRAM_AAICHAN)
                                {
                                    curCheckinData[temp_module].setAnalog_Alarm_Channel(0, temp_ch0);
                                    curCheckinData[temp_module].setAnalog_Alarm_Channel(1, temp_ch1);
                                    curCheckinData[temp_module].setAnalog_Alarm_Channel(2, temp_ch2);
                                    curCheckinData[temp_module].setAnalog_Alarm_Channel(3, temp_ch3);
                                }
                                if (curCommand == MIOCommand.PROGRAM_AAICHAN)
                                {
                                    curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1.
                                }
                                else if (curCommand == MIOCommand.PROGRAM_AAICHAN_SHOW_SINGLE)
                                {
                                    if (temp_module == curModuleSelected)
                                    {
                                        curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1 after a polling loop.
                                    }
                                }
                                else if (curCommand == MIOCommand.PROGRAM_AAICHAN_SHOW_ALL)
                                {
                                    if (temp_module >= 7)
                                    {
                                        curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing all.
                                    }
                                }
                            }
                        }
                    }
                    break;
                case MIOCommand.PROGRAM_AAITHRESH:
                case MIOCommand.PROGRAM_AAITHRESH_SHOW_SINGLE:
                case MIOCommand.PROGRAM_AAITHRESH_SHOW_ALL:
                    if (work.Contains("AAIThresh"))
                    {
                        // Same layout as AAIChan but with unsigned 16-bit thresholds (0 to 65535),
                        // again stored only for the SHOW variants.
                        temp = work.Split(new char[] { ':' });
                        byte temp_module;
                        if (temp.Length >= 2 && byte.TryParse(temp[0].Substring(temp[0].Length - 1, 1), out temp_module))
                        {
                            var temp2 = temp[1].Split(new char[] { ',' });
                            if (temp2.Length >= 4)
                            {
                                UInt16 temp_ch0, temp_ch1, temp_ch2, temp_ch3;
                                if (UInt16.TryParse(temp2[0], out temp_ch0) && UInt16.TryParse(temp2[1], out temp_ch1) && UInt16.TryParse(temp2[2], out temp_ch2) && UInt16.TryParse(temp2[3], out temp_ch3) && curCommand != MIOCommand.PROGRAM_AAITHRESH)
                                {
                                    curCheckinData[temp_module].setAnalog_Alarm_Threshold(0, temp_ch0);
                                    curCheckinData[temp_module].setAnalog_Alarm_Threshold(1, temp_ch1);
                                    curCheckinData[temp_module].setAnalog_Alarm_Threshold(2, temp_ch2);
                                    curCheckinData[temp_module].setAnalog_Alarm_Threshold(3, temp_ch3);
                                }
                                if (curCommand == MIOCommand.PROGRAM_AAITHRESH)
                                {
                                    curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1.
                                }
                                else if (curCommand == MIOCommand.PROGRAM_AAITHRESH_SHOW_SINGLE)
                                {
                                    if (temp_module == curModuleSelected)
                                    {
                                        curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1 after a polling loop.
                                    }
                                }
                                else if (curCommand == MIOCommand.PROGRAM_AAITHRESH_SHOW_ALL)
                                {
                                    if (temp_module >= 7)
                                    {
                                        curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing all.
                                    }
                                }
                            }
                        }
                    }
                    break;
                case MIOCommand.SCALE:
                case MIOCommand.SCALE_SHOW_SINGLE:
                case MIOCommand.SCALE_SHOW_ALL:
                    if (work.Contains("SCALE") && work.Contains("Mod=") && work.Contains("Ch="))
                    {
                        // Lines start "SCALE Mod=m Ch=c", followed either by "Disabled" or by two
                        // more key=value words for the low and high limits; only the text after
                        // each '=' is read. Disabled stores 0 for both limits. A module or channel
                        // that fails to parse keeps its initial value of 0.
                        byte temp_module = 0;
                        byte temp_channel = 0;
                        Int16 temp_low = 0;
                        Int16 temp_high = 0;
                        temp = work.Split(new char[] { ' ' });
                        if (temp.Length >= 4)
                        {
                            string[] temp2 = temp[1].Split(new char[] { '=' });
                            if (temp2.Length >= 2)
                            {
                                byte.TryParse(temp2[1], out temp_module);
                            }
                            temp2 = temp[2].Split(new char[] { '=' });
                            if (temp2.Length >= 2)
                            {
                                byte.TryParse(temp2[1], out temp_channel);
                            }
                            if (temp[3] == "Disabled")
                            {
                                curCheckinData[temp_module].setAnalog_Scale_Low(temp_channel, 0);
                                curCheckinData[temp_module].setAnalog_Scale_High(temp_channel, 0);
                            }
                            else if (temp.Length >= 5)
                            {
                                temp2 = temp[3].Split(new char[] { '=' });
                                if (temp2.Length >= 2)
                                {
                                    // A low or high value that fails to parse is stored as 0,
                                    // because TryParse sets its out value to 0 on failure.
                                    Int16.TryParse(temp2[1], out temp_low);
                                    curCheckinData[temp_module].setAnalog_Scale_Low(temp_channel, temp_low);
                                }
                                temp2 = temp[4].Split(new char[] { '=' });
                                if (temp2.Length >= 2)
                                {
                                    Int16.TryParse(temp2[1], out temp_high);
                                    curCheckinData[temp_module].setAnalog_Scale_High(temp_channel, temp_high);
                                }
                            }
                            // Scale values are stored for the plain command as well. SHOW_SINGLE
                            // completes on the selected module's line with channel 7 or above, and
                            // SHOW_ALL on the line with module 7 and channel 7 or above.
                            if (curCommand == MIOCommand.SCALE)
                            {
                                curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1.
                            }
                            else if (curCommand == MIOCommand.SCALE_SHOW_SINGLE)
                            {
                                if (temp_module == curModuleSelected)
                                {
                                    if (temp_channel >= 7)
                                    {
                                        curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1 after a polling loop.
                                    }
                                }
                            }
                            else if (curCommand == MIOCommand.SCALE_SHOW_ALL)
                            {
                                if (temp_module >= 7 && temp_channel >= 7)
                                {
                                    curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing all.
                                }
                            }
                        }
                    }
                    break;
                case MIOCommand.PROGRAM_DEBOUNCE:
                case MIOCommand.PROGRAM_DEBOUNCE_SHOW_SINGLE:
                case MIOCommand.PROGRAM_DEBOUNCE_SHOW_ALL:
                    if (work.Contains("Debounce"))
                    {
                        // Requires exactly one ':' and exactly six comma-separated values after
                        // it, with empty entries dropped. All six must parse as UInt16 before any
                        // is stored. The values are stored for the plain command too. A six-value
                        // line completes the command even if a value fails to parse.
                        temp = work.Split(new char[] { ':' });
                        byte temp_module;
                        if (temp.Length == 2 && byte.TryParse(temp[0].Substring(temp[0].Length - 1, 1), out temp_module))
                        {
                            temp = temp[1].Trim().Split(commatokens, StringSplitOptions.RemoveEmptyEntries);
                            if (temp.Length == 6)
                            {
                                UInt16[] ms = new UInt16[6];
                                if (UInt16.TryParse(temp[0], out ms[0]) && UInt16.TryParse(temp[1], out ms[1]) && UInt16.TryParse(temp[2], out ms[2]) && UInt16.TryParse(temp[3], out ms[3]) && UInt16.TryParse(temp[4], out ms[4]) && UInt16.TryParse(temp[5], out ms[5]))
                                {
                                    curCheckinData[temp_module].setDebounce(0, ms[0]);
                                    curCheckinData[temp_module].setDebounce(1, ms[1]);
                                    curCheckinData[temp_module].setDebounce(2, ms[2]);
                                    curCheckinData[temp_module].setDebounce(3, ms[3]);
                                    curCheckinData[temp_module].setDebounce(4, ms[4]);
                                    curCheckinData[temp_module].setDebounce(5, ms[5]);
                                }
                                if (curCommand == MIOCommand.PROGRAM_DEBOUNCE)
                                {
                                    curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1.
                                }
                                else if (curCommand == MIOCommand.PROGRAM_DEBOUNCE_SHOW_SINGLE)
                                {
                                    if (temp_module == curModuleSelected)
                                    {
                                        curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing 1 after a polling loop.
                                    }
                                }
                                else if (curCommand == MIOCommand.PROGRAM_DEBOUNCE_SHOW_ALL)
                                {
                                    if (temp_module >= 7)
                                    {
                                        curCommand = MIOCommand.NONE; //release the front of the dispatch queue when changing all.
                                    }
                                }
                            }
                        }
                    }
                    break;
            }
            // This chain runs for every line after the switch, whatever curCommand holds. The
            // branches are exclusive, so their order decides which one a line reaches. Because
            // Contains is case-sensitive, "Disconnected" does not match the later "Connected"
            // test.
            if (work.Contains("Checkin") && work.Contains("Started"))
            {
                if (work.Contains("Module"))
                {
                    // Every module button returns to the normal colour first, and then only the
                    // announced module turns green.
                    foreach (var moduleButton in moduleButtons)
                    {
                        moduleButton.BackColor = SystemColors.Control;
                    }
                    // For "Checkin Started: Module 3", the part after the colon splits into
                    // "Module" and "3", giving curCheckinModule 2. The line numbers modules 1 to
                    // 8, while the arrays are zero-based.
                    temp = work.Split(tokens, StringSplitOptions.RemoveEmptyEntries);
                    if (temp.Length >= 2)
                    {
                        temp = temp[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (temp.Length >= 2)
                        {
                            int listenMod;
                            // A number outside 1 to 8, or non-numeric text, leaves
                            // curCheckinModule unchanged after the buttons have been reset.
                            if (int.TryParse(temp[1], out listenMod) && listenMod > 0 && listenMod <= 8)
                            {
                                curCheckinModule = listenMod - 1;
                                moduleButtons[curCheckinModule].BackColor = Color.Green;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    // A Started line without "Module" clears curCheckinModule, so the value lines
                    // that follow are not stored for any module.
                    curCheckinModule = MODULE_NONE;
                    return;
                }
            }
            else if (work.Contains("Module") && work.Contains("Disconnected"))
            {
                // The module number is the second space-separated word: "Module 4 Disconnected"
                // gives 4 and index 3. A failed parse gives 0, which the range test rejects.
                temp = work.Split(new char[] { ' ' });
                if (temp.Length > 2)
                {
                    byte temp_module;
                    byte.TryParse(temp[1], out temp_module);
                    if (temp_module >= 1 && temp_module <= 8)
                    {
                        // The module's data is marked invalid and its button turns red. If it is
                        // the module on display, the display is cleared.
                        curCheckinData[temp_module - 1].IsValid = false;
                        moduleButtons[temp_module - 1].BackColor = Color.Red;

                        if (curModuleSelected == (temp_module - 1))
                        {
                            clearModuleDataDisplayed();
                        }

                        if (curCommand == MIOCommand.CHECKIN)
                        {
                            // A disconnect also completes a pending CHECKIN instead of waiting for
                            // its battery line.
                            curCommand = MIOCommand.NONE; //released after next checkin with this command - clear that command
                            return;
                        }
                    }
                }
            }
            else if (work.Contains("Module") && work.Contains("Connected"))
            {
                // Only lines without "Disconnected" reach this branch. The data is marked invalid
                // even for a module that connected. It becomes valid again only when a battery
                // line ends that module's checkin.
                temp = work.Split(new char[] { ' ' });
                if (temp.Length > 2)
                {
                    byte temp_module;
                    byte.TryParse(temp[1], out temp_module);
                    if (temp_module >= 1 && temp_module <= 8)
                    {
                        curCheckinData[temp_module - 1].IsValid = false;

                        // A "Not Connected" line is handled the same way as a disconnect.
                        if (work.Contains("Not"))
                        {
                            moduleButtons[temp_module - 1].BackColor = Color.Red;

                            if (curModuleSelected == (temp_module - 1))
                            {
                                clearModuleDataDisplayed();
                            }

                            if (curCommand == MIOCommand.CHECKIN)
                            {
                                curCommand = MIOCommand.NONE; //released after next checkin with this command - clear that command
                                return;
                            }
                        }
                        else
                        {
                            moduleButtons[temp_module - 1].BackColor = SystemColors.Control;
                            return;
                        }
                    }
                }
            }
            else if (work.Contains("Module") && work.Contains("Failsafe Not Supported"))
            {
                // The information box is shown only when at least one of the three failsafe timers
                // is set to something other than "Disabled"; otherwise the line has no effect.
                temp = work.Split(new char[] { ' ' });
                if (temp.Length > 2)
                {
                    byte temp_module;
                    byte.TryParse(temp[1], out temp_module);
                    if (    temp_module >= 1 && temp_module <= 8 &&
                            (commfailsafetimer.Text != "Disabled" || mesgfailsafetimer.Text != "Disabled" || modfailsafetimer.Text != "Disabled")
                        )
                    {
                        MessageBox.Show("Module " + temp_module.ToString() + " does not support Failsafe Options.\nPlease upgrade to Multi-IO Module version 0.04 or newer.", "Failsafe Not Supported", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }
            else if (work.Contains("battery"))
            {
                // The battery line closes a checkin. Its last word must end with ')'. The brackets
                // and "mV" are removed, so "(3012mV)" puts 3012 in row 12 of reportlist.
                temp = work.Split(new char[] { ' ' });
                if (temp[temp.Length - 1].EndsWith(")"))
                {
                    temp[temp.Length - 1] = temp[temp.Length - 1].Trim(new char[] { '(', ')' });
                    reportlist.Items[12].SubItems[2].Text = temp[temp.Length - 1].Replace("mV", "");
                    // The module whose values were collected since its Started line is marked
                    // valid, and its green button returns to normal. The display refreshes only
                    // when that module is the selected one. curCheckinModule is then cleared, so
                    // later value lines are not stored until the next Started line.
                    if (curCheckinModule != MODULE_NONE)
                    {
                        curCheckinData[curCheckinModule].IsValid = true;
                        moduleButtons[curCheckinModule].BackColor = SystemColors.Control;
                    }
                    if (curCheckinModule == curModuleSelected)
                    {
                        updateModuleDataDisplayed(curModuleSelected);
                    }
                    curCheckinModule = MODULE_NONE;
                    if (curCommand == MIOCommand.CHECKIN)
                    {
                        curCommand = MIOCommand.NONE;
                        return;
                    }
                }
            }
            else if (work.Contains("type="))
            {
                // type= and the report values below are hex text after the last '='. Convert with
                // base 16 throws FormatException on text that isn't hex. Type 2 gets a label, so
                // "type=02" shows "2 (Multi-IO)".
                temp = work.Split(new char[] { '=' });
                int temp_type = Convert.ToInt32(temp[temp.Length - 1], 16);
                reportlist.Items[0].SubItems[2].Text = temp_type.ToString();
                if (temp_type == 2)
                {
                    reportlist.Items[0].SubItems[2].Text += " (Multi-IO)";
                }
                return;
            }
            else if (work.Contains("modules="))
            {
                // The module count is shown in decimal in row 1, so "modules=08" shows 8.
                temp = work.Split(new char[] { '=' });
                int temp_modules = Convert.ToInt32(temp[temp.Length - 1], 16);
                reportlist.Items[1].SubItems[2].Text = temp_modules.ToString();
                return;
            }
            else if (work.StartsWith("mask="))
            {
                // StartsWith is used instead of Contains so that di_mask=, relay_mask= and
                // ai_mode_mask= lines, which also contain "mask=", fall through to their own
                // branches below. The value is kept in curModuleBitmask and shown with its 8-bit
                // binary form: "mask=0B" shows "11 (00001011)".
                temp = work.Split(new char[] { '=' });
                byte temp_mask = Convert.ToByte(temp[temp.Length - 1], 16);
                curModuleBitmask = temp_mask;
                reportlist.Items[2].SubItems[2].Text = temp_mask.ToString() + " (" + Convert.ToString(temp_mask, 2).PadLeft(8, '0') + ")";
                return;
            }
            else if (work.StartsWith("latched="))
            {
                // Shown the same way as mask=, in row 11, but not stored.
                temp = work.Split(new char[] { '=' });
                byte temp_mask = Convert.ToByte(temp[temp.Length - 1], 16);
                reportlist.Items[11].SubItems[2].Text = temp_mask.ToString() + " (" + Convert.ToString(temp_mask, 2).PadLeft(8, '0') + ")";
                return;
            }
            else if (work.Contains("ddi0="))
            {
                // Each ddiN value goes to reportlist row N+3 (ddi0 in row 3 through ddi7 in row
                // 10), converted from hex to decimal, so "ddi0=1A" shows 26.
                temp = work.Split(new char[] { '=' });
                int temp_val = Convert.ToInt32(temp[temp.Length - 1], 16);
                reportlist.Items[3].SubItems[2].Text = temp_val.ToString();
                return;
            }
            else if (work.Contains("ddi1="))
            {
                temp = work.Split(new char[] { '=' });
                int temp_val = Convert.ToInt32(temp[temp.Length - 1], 16);
                reportlist.Items[4].SubItems[2].Text = temp_val.ToString();
                return;
            }
            else if (work.Contains("ddi2="))
            {
                temp = work.Split(new char[] { '=' });
                int temp_val = Convert.ToInt32(temp[temp.Length - 1], 16);
                reportlist.Items[5].SubItems[2].Text = temp_val.ToString();
                return;
            }
            else if (work.Contains("ddi3="))
            {
                temp = work.Split(new char[] { '=' });
                int temp_val = Convert.ToInt32(temp[temp.Length - 1], 16);
                reportlist.Items[6].SubItems[2].Text = temp_val.ToString();
                return;
            }
            else if (work.Contains("ddi4="))
            {
                temp = work.Split(new char[] { '=' });
                int temp_val = Convert.ToInt32(temp[temp.Length - 1], 16);
                reportlist.Items[7].SubItems[2].Text = temp_val.ToString();
                return;
            }
            else if (work.Contains("ddi5="))
            {
                temp = work.Split(new char[] { '=' });
                int temp_val = Convert.ToInt32(temp[temp.Length - 1], 16);
                reportlist.Items[8].SubItems[2].Text = temp_val.ToString();
                return;
            }
            else if (work.Contains("ddi6="))
            {
                temp = work.Split(new char[] { '=' });
                int temp_val = Convert.ToInt32(temp[temp.Length - 1], 16);
                reportlist.Items[9].SubItems[2].Text = temp_val.ToString();
                return;
            }
            else if (work.Contains("ddi7="))
            {
                temp = work.Split(new char[] { '=' });
                int temp_val = Convert.ToInt32(temp[temp.Length - 1], 16);
                reportlist.Items[10].SubItems[2].Text = temp_val.ToString();
                return;
            }
            else if (work.Contains("ai_mode_mask="))
            {
                // This and the following value lines are stored only during a module's checkin.
                // That means curCheckinModule was set by a Started line, lies inside
                // curCheckinData and has an entry. Otherwise the value is parsed and then
                // discarded.
                temp = work.Split(new char[] { '=' });
                byte temp_val = Convert.ToByte(temp[temp.Length - 1], 16);
                if (curCheckinModule != MODULE_NONE && curCheckinModule < curCheckinData.Length && curCheckinData[curCheckinModule] != null)
                {
                    curCheckinData[curCheckinModule].Analog_Mode_Mask = temp_val;
                    return;
                }
            }
            else if (work.Contains("ai0=") || work.Contains("ai1=") || work.Contains("ai2=") || work.Contains("ai3=") || work.Contains("ai4=") || work.Contains("ai5=") || work.Contains("ai6=") || work.Contains("ai7="))
            {
                // The channel is the last character before the last '=', so only single-digit
                // channels are read. "ai3=01F4" stores 500 as channel 3's analog reading.
                temp = work.Split(new char[] { '=' });
                UInt16 temp_val = Convert.ToUInt16(temp[temp.Length - 1], 16);
                int temp_channel = int.Parse(temp[temp.Length - 2].Substring(temp[temp.Length - 2].Length - 1, 1));
                if (curCheckinModule != MODULE_NONE && curCheckinModule < curCheckinData.Length && curCheckinData[curCheckinModule] != null)
                {
                    curCheckinData[curCheckinModule].setAnalog_Reading(temp_channel, temp_val);
                    return;
                }
            }
            else if (work.Contains("di_mask="))
            {
                // Stored as the checkin module's digital input mask, read from two hex digits into
                // a byte.
                temp = work.Split(new char[] { '=' });
                byte temp_val = Convert.ToByte(temp[temp.Length - 1], 16);
                if (curCheckinModule != MODULE_NONE && curCheckinModule < curCheckinData.Length && curCheckinData[curCheckinModule] != null)
                {
                    curCheckinData[curCheckinModule].DI_Mask = temp_val;
                    return;
                }
            }
            else if (work.Contains("relay_mask="))
            {
                // Stored as the checkin module's relay mask, read from hex into a byte.
                temp = work.Split(new char[] { '=' });
                byte temp_val = Convert.ToByte(temp[temp.Length - 1], 16);
                if (curCheckinModule != MODULE_NONE && curCheckinModule < curCheckinData.Length && curCheckinData[curCheckinModule] != null)
                {
                    curCheckinData[curCheckinModule].RLY_Mask = temp_val;
                    return;
                }
            }
            else if (work.Contains("scaled0=") || work.Contains("scaled1=") || work.Contains("scaled2=") || work.Contains("scaled3=") || work.Contains("scaled4=") || work.Contains("scaled5=") || work.Contains("scaled6=") || work.Contains("scaled7="))
            {
                // The hex text is the bit pattern of a 32-bit float. The UInt32 is turned into
                // bytes and read back as a Single, so "scaled0=3F800000" gives 1.0 for channel 0.
                // Both BitConverter calls use the machine's byte order, so the round trip keeps
                // the bits unchanged.
                temp = work.Split(new char[] { '=' });
                Single temp_val = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(temp[temp.Length - 1], 16)),0);
                int temp_channel = int.Parse(temp[temp.Length - 2].Substring(temp[temp.Length - 2].Length - 1, 1));
                if (curCheckinModule != MODULE_NONE && curCheckinModule < curCheckinData.Length && curCheckinData[curCheckinModule] != null)
                {
                    curCheckinData[curCheckinModule].setAnalog_Scaled_Reading(temp_channel, temp_val);
                    return;
                }
            }
            else if (work.Contains("counter0=") || work.Contains("counter1=") || work.Contains("counter2=") || work.Contains("counter3=") || work.Contains("counter4=") || work.Contains("counter5="))
            {
                // Counters are 32-bit hex values for channels 0 to 5 only. "counter2=0000000A"
                // stores 10 for channel 2.
                temp = work.Split(new char[] { '=' });
                UInt32 temp_val = Convert.ToUInt32(temp[temp.Length - 1], 16);
                int temp_channel = int.Parse(temp[temp.Length - 2].Substring(temp[temp.Length - 2].Length - 1, 1));
                if (curCheckinModule != MODULE_NONE && curCheckinModule < curCheckinData.Length && curCheckinData[curCheckinModule] != null)
                {
                    curCheckinData[curCheckinModule].setCounter(temp_channel, temp_val);
                    return;
                }
            }
            else if (work.Contains("Checkin already in progress") || work.Contains("No Neighbors in 5 Checkins"))
            {
                // Either reply completes a pending CHECKIN without any module data being stored.
                if (curCommand == MIOCommand.CHECKIN)
                {
                    curCommand = MIOCommand.NONE;
                    return;
                }
            }
        }
    }
}
