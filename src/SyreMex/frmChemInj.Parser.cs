/*
 * Turns one line of text from the controller's serial console into form state, choosing how to
 * read it by the command currently awaited in curCommand. The raw line is cleaned of line endings
 * and the '>' prompt, checked for a radio-module banner that opens the reboot warning window, and
 * then dispatched through a switch on curCommand. Each case matches fixed substrings, splits out a
 * value, and writes it into the mbconfiglist grid, an input control, or the cic_data entry chosen
 * by a trailing 0 or 1 digit. A case sets curCommand to NONE (or ABORT) when it sees the line it
 * treats as the end of a reply, so later lines fall to the NONE branch, which also takes
 * unsolicited status, check-in and calibration lines. Radio flags set from the firmware version,
 * such as range_mode_supported, are read again by a later case in this same method.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;



namespace SyreMex
{
    #region frmChemInj class

    public partial class frmChemInj : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj
    {

        /// <summary>
        /// Called once per received line, with s being the raw line including any trailing carriage
        /// return or line feed. Results go out only through fields, grid cells, controls and
        /// message boxes. Many cases use Convert.ToUInt16, Convert.ToSingle, Int32.Parse or
        /// UInt16.Parse with no try block, so a value that is not a number in the expected form
        /// throws out of this method to its caller. Most cases end their command only on one
        /// specific line, so the order in which the device sends a reply decides which lines are
        /// still read under that command.
        /// </summary>
        private void StringParser(string s)
        {

            // Only trailing line endings are removed from str; the raw s keeps them, which is why
            // the RETURN check further down has to test s rather than str.
            char[] trimanswerbuffer = { '\r', '\n' };
            // Shared by the "key: value" replies below; splitting "AP Firmware: r1.23" on it gives
            // "AP Firmware" and " r1.23".
            char[] colonDelimiter = new char[] { ':' };
            char[] commaDelimiter = new char[] { ',' };
            string[] tok;

            //trim the string
            string str = s.TrimEnd(trimanswerbuffer);
            // Every '>' becomes a space, not only a prompt at the start, so a value containing '>'
            // is changed too; the Trim that follows removes the spaces left where a prompt stood
            // at either end.
            str = str.Replace('>', ' ');
            str = str.Trim();

            // The outer test lowercases the raw s, so the two identifiers match in any letter
            // case, while the inner "module" test reads the cleaned str and is case sensitive;
            // both must appear in the same line for the warning to open.
            if ((s.ToLower().Contains("fenletec") || s.ToLower().Contains("freewave")))
            {
                if (str.ToLower().Contains("module"))
                {
                    // Keeps to one warning window at a time: a new frmRebootWarning is created
                    // only when none exists yet or the previous one has been closed and disposed,
                    // and an already open one is left untouched.
                    if ((rebootWarning == null) || (rebootWarning.IsDisposed == true))
                    {
                        rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[19], frmRebootWarning.RB_MSG.DC);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }
            }

            // A pending RETURN is ended by the first raw line that carried a line feed, and the
            // early return means that line reaches no case at all, not even the NONE branch. The
            // test must look at s because str has had its newline trimmed off.
            if ((curCommand == CICommand.RETURN) && (s.Contains("\n"))) { curCommand = CICommand.NONE; return; }

            // There is no default case, so curCommand values with no case here, such as ABORT or a
            // RETURN whose line had no line feed, leave the line ignored.
            switch (curCommand)
            {

                #region INFO
                // The INFO reply is read as several lines; only the Radio Firmware line ends the
                // command, so the device name and AP firmware lines are recorded under INFO only
                // when they arrive before it.
                case CICommand.INFO:

                    if (str.Contains("Device Name"))
                    {
                        // "Device Name: <type>" splits into exactly two tokens; a type text
                        // holding another colon gives three tokens and falls into the empty else,
                        // leaving the grid untouched.
                        tok = str.Split(new char[] { ':' });
                        if (tok.Length == 2)
                        {
                            tok[1] = tok[1].Trim();
                            // The comparison is exact after Trim, so letter case and every word
                            // matter; the two longer names tested next do not match this first
                            // test and get their own messages.
                            if (tok[1] == "CHEMICAL INJECTION CONTROLLER")
                            {
                                // Row 0 of the grid holds the device type shown to the user.
                                mbconfiglist.Items[0].SubItems[1].Text = "CIC";
                            }
                            else if (tok[1] == "CHEMICAL INJECTION CONTROLLER HYDRA")
                            {
                                // For either of the two alternative firmware names the user is
                                // told to auto-detect again and the form closes itself; curCommand
                                // is not changed on this path.
                                MessageBox.Show("This Chemical Injection Controller is running Hydra firmware. If it was just upgraded, please auto-detect the device again from the main menu.", "CIC/Hydra Detected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                this.Close();
                            }
                            else if (tok[1] == "CHEMICAL INJECTION CONTROLLER HYDRA V2")
                            {
                                MessageBox.Show("This Chemical Injection Controller is running Hydra V2 firmware. If it was just upgraded, please auto-detect the device again from the main menu.", "CIC/HydraV2 Detected", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                this.Close();
                            }
                            else
                            {
                                // ABORT has no case in this switch, so setting it before the
                                // message makes every later line be ignored until curCommand is
                                // changed elsewhere.
                                curCommand = CICommand.ABORT;
                                MessageBox.Show("A different device type has been detected.\n\nPlease confirm that the connected device is a Chemical Injection Controller\n\nDetails:\n  Supported Device Type: CHEMICAL INJECTION CONTROLLER\n  Detected Device Type  : " + tok[1], "Device Type Conflict", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                        else { }
                    }

                    else if (str.Contains("AP Firmware"))
                    {
                        tok = str.Split(colonDelimiter);
                        if (tok.Length == 2)
                        {
                            tok[1] = tok[1].Trim();
                            // The leading 'r' is stripped before parsing, so " r1.23" becomes
                            // "1.23"; the grid's row 4 shows this stripped text, not the parsed
                            // number.
                            tok[1] = tok[1].TrimStart(new char[] { 'r' });
                            mbconfiglist.Items[4].SubItems[1].Text = tok[1];


                            decimal result;
                            // The invariant culture makes '.' the decimal point whatever the PC's
                            // regional settings are. A failed parse leaves result at 0, and that 0
                            // is still stored in curAPversion and passed to the update check
                            // below.
                            Decimal.TryParse(tok[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out result);
                            curAPversion = result;

                            // The visibility of updateAvailable is decided purely by
                            // frmMain.checkforMainboardUpdate's answer for the parsed version, so
                            // the label is hidden again when a later reply reports no update.
                            if (frmMain.checkforMainboardUpdate("Chemical_Injection", result, false))
                            {
                                updateAvailable.Visible = true;
                            }
                            else
                            {
                                updateAvailable.Visible = false;
                            }
                        }
                        else { }
                    }

                    else if (str.Contains("Radio Firmware"))
                    {
                        tok = str.Split(colonDelimiter);
                        if (tok.Length == 2)
                        {
                            decimal radioversion = 0.0m;
                            tok[1] = tok[1].Trim();
                            tok[1] = tok[1].TrimStart(new char[] { 'r' });
                            // "Radio Firmware: r130.5" becomes "130.5" after the trims and parses
                            // to 130.5; the invariant culture keeps '.' as the decimal point.
                            Decimal.TryParse(tok[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out radioversion);
                            curRADIOversion = radioversion;

                            //check if it's out of range. 
                            if (radioversion == 0.0m)
                            {
                                mbconfiglist.Items[5].SubItems[1].Text = "N/A";
                                radio_detected = false;
                                curCommand = CICommand.NONE;
                            }
                            else
                            {
                                radio_detected = true;

                                //remove 128 and add (sleeping)
                                if (radioversion >= 128)
                                {
                                    radioversion -= 128;
                                    tok[1] = radioversion.ToString() + " (sleeping)";
                                }

                                mbconfiglist.Items[5].SubItems[1].Text = tok[1];
                                // With 2.5, corp ID support turns on (2.5 ≥ 2.38) and bootloading
                                // is left as it was (2.5 is not below 2). Neither flag is set to
                                // its other value here, so a version on the other side of its
                                // threshold keeps whatever the field already held.
                                if (radioversion >= 2.38m)
                                {
                                    radio_corpID_supported = true;
                                }
                                if (radioversion < 2)
                                {
                                    radio_bootload_supported = false;
                                }

                                // Unlike the two flags above, range_mode_supported is set both
                                // ways. RADIO_SHOW reads it when the radio_power line arrives, so
                                // INFO has to run before RADIO_SHOW for grid row 11 and the range
                                // box to be filled.
                                if (radioversion >= 2.48m)
                                {
                                    range_mode_supported = true;
                                    
                                }
                                else
                                {
                                    range_mode_supported = false;
                                }

                                // The update check gets the reduced version, so a sleeping radio
                                // at 130.5 is checked as 2.5.
                                if (frmMain.checkforRadioUpdate("spiNode_300mw", radioversion))
                                {
                                    radioupdateAvailable.Visible = true;
                                }
                                else
                                {
                                    radioupdateAvailable.Visible = false;
                                }

                                // The warning keys off the display text built above, so it appears
                                // exactly when the raw version was 128 or more.
                                if (tok[1].Contains("sleeping"))
                                {
                                    radioWarning.Visible = true;

                                }
                                else
                                {
                                    radioWarning.Visible = false;
                                }

                                // The Radio Firmware line is the last INFO line read, so the
                                // command ends here.
                                curCommand = CICommand.NONE;
                            }
                        }
                        else { }
                    }

                    break;
                #endregion

                #region RADIO
                case CICommand.RADIO:

                    // "NOT CONNECTED" must be tested before the plain "CONNECTED" branch because
                    // it contains that word; with the branches swapped a missing link would be
                    // reported as connected.
                    if (str.Contains("NOT CONNECTED"))
                    {
                        mbconfiglist.Items[3].SubItems[1].Text = "DISCONNECTED";
                        curCommand = CICommand.NONE;
                    }
                    else if (str.Contains("RSSI="))
                    {
                        // "RSSI=-65" splits into "RSSI" and "-65"; the sbyte parse accepts -128 to
                        // 127, so the row becomes "Connected -65dBm". Text outside that range or
                        // not numeric leaves the row unchanged, and in both cases the RADIO
                        // command stays pending.
                        tok = str.Split(new char[] { '=' });
                        if ((tok.Length == 2) && (sbyte.TryParse(tok[1], out _)))
                        {
                            mbconfiglist.Items[3].SubItems[1].Text = "Connected " + sbyte.Parse(tok[1]).ToString() + "dBm";
                        }
                        else { }
                    }
                    else if (str.Contains("CONNECTED"))
                    {
                        // A plain CONNECTED line overwrites only the "Unknown" placeholder, so an
                        // RSSI reading written earlier in the same reply is kept; the RADIO
                        // command ends either way.
                        if (mbconfiglist.Items[3].SubItems[1].Text == "Unknown")
                        {
                            mbconfiglist.Items[3].SubItems[1].Text = "CONNECTED";
                        }
                        curCommand = CICommand.NONE;
                    }
                    else if (str.Contains("* invalid operand"))
                    {
                        // Resetting the row to "Unknown" also lets a later CONNECTED line write
                        // its text again, since that branch only overwrites this placeholder.
                        mbconfiglist.Items[3].SubItems[1].Text = "Unknown";
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region RADIO_POWER
                case CICommand.RADIO_POWER:
                    // Only the echo line matters here; the power value it carries is not read, and
                    // RADIO_SHOW is what fills the power row.
                    if (str.Contains("----power ="))
                    {
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region RADIO_SHOW:
                // RADIO_SHOW collects several radio settings from one dump; only the uart1_baud
                // line ends it, so lines that come after it are read by the NONE branch instead.
                case CICommand.RADIO_SHOW:
                    if (str.Contains("Radio group select"))
                    {
                        // The line is split on single spaces and the fourth word (index 3) is
                        // taken as the group number, e.g. "Radio group select 2" gives 2. Doubled
                        // spaces create empty tokens that shift this index, and a value that is
                        // not an integer is skipped.
                        tok = str.Split(new char[] { ' ' });

                        int result;
                        if (Int32.TryParse(tok[3], out result))
                        {
                            set_radiogroupbox(result);
                        }
                    }
                    else if (str.Contains("radio_power ="))
                    {
                        tok = str.Split(new char[] { '=' });

                        if (tok.Length == 2)
                        {
                            tok[1] = tok[1].Trim();
                            // Trailing dashes after the number are removed before parsing, e.g.
                            // "12---" becomes "12".
                            tok[1] = tok[1].TrimEnd(new char[] { '-' }); //get rid of garbage on the end
                            // The text is parsed as an unsigned 16-bit value and then cast to
                            // short, so 65516 becomes -20; grid row 10 shows the signed result.
                            short result = (short)UInt16.Parse(tok[1]);
                            mbconfiglist.Items[10].SubItems[1].Text = result.ToString();

                            //set the range mode
                            if (range_mode_supported)
                            {
                                // When range mode is supported, -20 selects Short Range (box index
                                // 1) and any other value Long Range (index 0). Without support,
                                // row 11 says "not supported" and radiorangebox keeps its previous
                                // selection.
                                if (result == -20)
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
                                mbconfiglist.Items[11].SubItems[1].Text = "not supported";
                            }
                        }
                    }
                    else if (str.Contains("node_address ="))
                    {
                        tok = str.Split(new char[] { '=' });
                        if (tok.Length == 2)
                        {
                            tok[1] = tok[1].Trim();
                            tok[1] = tok[1].TrimEnd(new char[] { '-' }); //get rid of garbage on the end
                            // Row 6 shows the node address as text after the same dash trimming;
                            // it is not parsed as a number.
                            mbconfiglist.Items[6].SubItems[1].Text = tok[1];
                        }
                    }
                    else if (str.Contains("corporate ID ="))
                    {
                        tok = str.Split(new char[] { '=' });
                        if (tok.Length == 2)
                        {
                            tok[1] = tok[1].Trim();
                            // The corporate ID is only whitespace-trimmed, so any trailing dashes
                            // stay in what row 7 shows.
                            mbconfiglist.Items[7].SubItems[1].Text = tok[1];
                        }
                    }
                    else if (str.Contains("network ="))
                    {
                        tok = str.Split(new char[] { '=' });
                        if (tok.Length == 2)
                        {
                            tok[1] = tok[1].Trim();
                            tok[1] = tok[1].TrimEnd(new char[] { '-' }); //get rid of garbage on the end
                            int result;
                            // Only an integer network number reaches set_radionetworkbox; anything
                            // else is skipped and the command carries on.
                            if (Int32.TryParse(tok[1], out result))
                            {
                                set_radionetworkbox(result);
                            }
                        }
                    }
                    else if (str.Contains("uart1_baud ="))
                    {
                        // The uart1_baud line is treated as the end of the RADIO_SHOW dump; its
                        // value is not read.
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region RADIO_CAL

                case CICommand.RADIO_CAL:
                    // The run of spaces in the match text must equal the device's padding exactly,
                    // or the line is never recognised and RADIO_CAL stays pending.
                    if (str.Contains("key         ="))
                    {
                        tok = str.Split(new char[] { '=' });
                        int key = 0x2001;
                        // The length check guards Substring(2), which drops the first two
                        // characters of the trimmed value, such as a 0x prefix, before the rest is
                        // read as hexadecimal. If the parse fails, key is overwritten with 0, the
                        // branch is skipped and the command stays pending.
                        if ((tok[1].Length >= 2) && (Int32.TryParse(tok[1].Trim().Substring(2), System.Globalization.NumberStyles.HexNumber, null, out key)))
                        {
                            curCommand = CICommand.NONE;
                            // Any parsed key other than 0x2001 brings up the not-calibrated
                            // message; the command has already been ended just above in both
                            // cases.
                            if (key != 0x2001)
                            {  //radio is not calibrated
                                MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        }
                    }
                    break;
                #endregion

                #region DEVNAME
                case CICommand.DEVNAME:
                    if (str.Contains("DEVICE NAME set to"))
                    {
                        // "DEVICE NAME set to" alone is four words and means no name is set; with
                        // five words the fifth is the name. A name containing a space gives more
                        // words, matches neither branch and leaves DEVNAME pending.
                        tok = str.Split(new char[] { ' ' });
                        if (tok.Length == 4)
                        {
                            mbconfiglist.Items[2].SubItems[1].Text = "not set";
                            nodenamebox.Text = "";
                            curCommand = CICommand.NONE;
                        }
                        else if (tok.Length == 5)  //this is what we want
                        {
                            mbconfiglist.Items[2].SubItems[1].Text = tok[4].Trim();
                            nodenamebox.Text = tok[4].Trim();
                            curCommand = CICommand.NONE;
                        }
                        else { }
                    }
                    break;
                #endregion

                #region PROGRAM_ID
                case CICommand.PROGRAM_ID:
                    if (str.Contains("MODBUS Slave ID"))
                    {
                        // RemoveEmptyEntries drops empty pieces, and Byte.TryParse accepts
                        // surrounding spaces, so "MODBUS Slave ID: 5" gives 5; values outside 0 to
                        // 255 fail and keep the command pending.
                        tok = str.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        byte result;
                        if ((tok.Length == 2) && (Byte.TryParse(tok[1], out result)))
                        {
                            mbconfiglist.Items[1].SubItems[1].Text = result.ToString();
                            modbusidbox.Text = result.ToString();
                            curCommand = CICommand.NONE;
                        }
                    }
                    break;
                #endregion

                #region PROGRAM_LIST
                case CICommand.PROGRAM_LIST:
                    // PROGRAM_LIST reads four settings lines and ends only on the UART mode line,
                    // so the type, slave ID and baud lines are read under this command only when
                    // they come before it.
                    if (str.Contains("Controller Type"))
                    {
                        tok = str.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        byte result;
                        if ((tok.Length == 2) && (Byte.TryParse(tok[1], out result)))
                        {
                            // The byte is cast straight to CIC_TYPE with no range check and handed
                            // to switchType; the controller type here is read as decimal.
                            switchType((Chem_Inj_Data.CIC_TYPE)result);
                        }
                    }
                    else if (str.Contains("MODBUS Slave ID"))
                    {
                        tok = str.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        byte result;
                        if ((tok.Length == 2) && (Byte.TryParse(tok[1], out result)))
                        {
                            mbconfiglist.Items[1].SubItems[1].Text = result.ToString();
                            modbusidbox.Text = result.ToString();
                        }
                    }
                    else if (str.Contains("RS485 Baud Rate"))
                    {
                        tok = str.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        int result;
                        if ((tok.Length == 2) && (Int32.TryParse(tok[1], out result)))
                        {
                            // The baud rate is read as a decimal integer, e.g. "RS485 Baud Rate:
                            // 9600" gives 9600 for set_baudbox.
                            set_baudbox(result);
                        }
                    }
                    else if (str.Contains("RS485 UART Mode"))
                    {
                        tok = str.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        int result;
                        // The UART mode is read as hexadecimal after trimming, e.g. "1A" gives 26
                        // for set_uartbox; this line ends PROGRAM_LIST.
                        if ((tok.Length == 2) && (Int32.TryParse(tok[1].Trim(), System.Globalization.NumberStyles.HexNumber, null, out result)))
                        {
                            set_uartbox(result);
                            curCommand = CICommand.NONE;
                        }
                    }

                    break;
                #endregion

                #region PROGRAM_BAUD
                case CICommand.PROGRAM_BAUD:
                    if (str.Contains("RS485 Baud Rate"))
                    {
                        tok = str.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        int result;
                        if ((tok.Length == 2) && (Int32.TryParse(tok[1], out result)))
                        {
                            set_baudbox(result);
                            // The baud rate echoed after programming ends PROGRAM_BAUD once it
                            // parses; a non-numeric value keeps the command pending.
                            curCommand = CICommand.NONE;
                        }
                    }
                    break;
                #endregion

                #region PROGRAM_UART
                case CICommand.PROGRAM_UART:
                    if (str.Contains("RS485 UART Mode"))
                    {
                        tok = str.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        int result;
                        if ((tok.Length == 2) && (Int32.TryParse(tok[1].Trim(), System.Globalization.NumberStyles.HexNumber, null, out result)))
                        {
                            set_uartbox(result);
                            // Same hexadecimal reading as in PROGRAM_LIST, but here the mode line
                            // is the only line the command waits for.
                            curCommand = CICommand.NONE;
                        }
                    }
                    break;
                #endregion

                #region PROGRAM_TYPE
                case CICommand.PROGRAM_TYPE:
                    if (str.Contains("Controller Type"))
                    {
                        tok = str.Split(colonDelimiter, StringSplitOptions.RemoveEmptyEntries);
                        byte result;
                        // Here the controller type is read as hexadecimal, e.g. "0A" gives 10,
                        // whereas PROGRAM_LIST reads the same line as decimal; for 0 to 9 both
                        // readings agree.
                        if ((tok.Length == 2) && (Byte.TryParse(tok[1].Trim(), System.Globalization.NumberStyles.HexNumber, null, out result)))
                        {
                            switchType((Chem_Inj_Data.CIC_TYPE)result);
                            curCommand = CICommand.NONE;
                        }
                    }
                    break;
                #endregion

                #region CHECKIN_INTERVAL
                case CICommand.CHECKIN_INTERVAL:
                    if (str.Contains("Checkin Interval set to"))
                    {
                        // The line must be exactly six space-separated words with the number as
                        // the fifth, e.g. "Checkin Interval set to 15 min" gives "15". The command
                        // ends on any six-word line, even when the number fails to parse, in which
                        // case the box is not updated.
                        tok = str.Split(new char[] { ' ' });
                        if (tok.Length == 6)
                        {
                            decimal result;
                            // Decimal.TryParse here uses the PC's current culture, unlike the
                            // invariant-culture firmware parses above.
                            if (Decimal.TryParse(tok[4], out result))
                            {
                                set_checkinbox(result);
                            }
                            curCommand = CICommand.NONE;
                        }
                    }
                    break;
                #endregion

                #region RADIO_CORPID
                case CICommand.RADIO_CORPID:
                    // Only the echo line ends the command; the value it carries is not read.
                    if (str.Contains("----corporate ID ="))
                    {
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region RADIO_GROUP/NETWORK
                case CICommand.RADIO_GROUP:
                case CICommand.RADIO_NETWORK:
                    // Group and network changes share one end marker, and an "invalid operand"
                    // reply also ends them, so a rejected value does not leave the command
                    // waiting.
                    if (str.Contains("----network group ="))
                    {
                        curCommand = CICommand.NONE;
                    }
                    else if (str.Contains("* invalid operand"))
                    {
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region PROGRAM_RELAY
                case CICommand.PROGRAM_RELAY:
                    // Only the confirmation line is needed to end PROGRAM_RELAY; the relay state
                    // it reports is not read here.
                    if (str.Contains("Setting Relay"))
                    {
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CLOCK
                case CICommand.CLOCK:
                    if (str.Contains("Current Time:"))
                    {
                        DateTime result;
                        // Everything after the first colon is parsed, so colons inside the time
                        // text survive; DateTime.TryParse uses the PC's current culture.
                        if (DateTime.TryParse(str.Substring(str.IndexOf(':') + 1).Trim(), out result))
                        {
                            // The parsed time is shown in clockselect and the command ends.
                            clockselect.Value = result;
                            curCommand = CICommand.NONE;
                        }
                        else
                        {
                            // A time that cannot be parsed is taken to mean the clock is unset:
                            // the user is warned and curCommand becomes ABORT, which no case
                            // handles, so later lines are ignored.
                            MessageBox.Show("The clock is not set.\nPlease set the clock to the current time.", "Clock Not Set", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            curCommand = CICommand.ABORT;
                        }
                    }
                    break;
                #endregion

                #region CIC_PUMP
                case CICommand.CIC_PUMP:
                    if ((str.Contains("CIC ")) && (str.Contains(" PUMP ")))
                    {
                        // "CIC 1 PUMP ON" splits into four words: the third from last ("1") picks
                        // the controller and the last ("ON") the state, so any other last word
                        // means off.
                        tok = str.Split(new char[] { ' ' });
                        int con = Int32.Parse(tok[tok.Length - 3].Trim().Substring(tok[tok.Length - 3].Length - 1, 1));
                        cic_data[con].pumpOn = (tok[tok.Length - 1] == "ON") ? true : false;
                        // The relay panel is redrawn only when the reported controller is the one
                        // on screen; the stored state is updated either way.
                        if (con == curController) { fillCICRelayStatus(con); }
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion
                #region CIC_VALVE
                case CICommand.CIC_VALVE:
                    if ((str.Contains("CIC ")) && (str.Contains(" VALVE ")))
                    {
                        tok = str.Split(new char[] { ' ' });
                        int con = Int32.Parse(tok[tok.Length - 3].Trim().Substring(tok[tok.Length - 3].Length - 1, 1));
                        // Here the last word "CLOSED" means closed and any other word open.
                        cic_data[con].valveClosed = (tok[tok.Length - 1] == "CLOSED") ? true : false;
                        if (con == curController) { fillCICRelayStatus(con); }
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_AUX
                case CICommand.CIC_AUX:
                    if ((str.Contains("CIC ")) && (str.Contains(" AUX ")))
                    {
                        tok = str.Split(new char[] { ' ' });
                        int con = Int32.Parse(tok[tok.Length - 3].Trim().Substring(tok[tok.Length - 3].Length - 1, 1));
                        // Same word positions as the pump and valve lines, with "ON" as the only
                        // word that turns aux on.
                        cic_data[con].auxOn = (tok[tok.Length - 1] == "ON") ? true : false;
                        if (con == curController) { fillCICRelayStatus(con); }
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_MODE
                case CICommand.CIC_MODE:
                    // "MODE1 = 2" splits on '=' into "MODE1 " and " 2"; the key's last character
                    // picks controller 1 and the right side becomes the mode.
                    if ((str.Contains("MODE0 =") || (str.Contains("MODE1 = "))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        // The key is trimmed before its length is used for Substring(Length - 1);
                        // without this the trailing space would be picked instead of the digit and
                        // Int32.Parse would throw.
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        // The number is cast straight to CIC_OP_MODE with no range check.
                        cic_data[con].mode = (Chem_Inj_Data.CIC_OP_MODE)result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_CONTRHR
                case CICommand.CIC_CONTRHR:
                    if ((str.Contains("CONTRHR0 =") || (str.Contains("CONTRHR1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        // The right side is split on ':' into hour and minute, e.g. "8:30" gives 8
                        // and 30; any other form is skipped and CIC_CONTRHR stays pending.
                        string[] hour = tok[tok.Length - 1].Trim().Split(new char[] { ':' });
                        if (hour.Length == 2)
                        {
                            UInt16 result = System.Convert.ToUInt16(hour[0]);
                            UInt16 minute = System.Convert.ToUInt16(hour[1]);
                            cic_data[con].contractHour = result;
                            cic_data[con].contractMinute = minute;
                            curCommand = CICommand.NONE;
                        }
                    }
                    break;
                #endregion

                #region CIC_SCALE
                case CICommand.CIC_SCALE:
                    if ((str.Contains("SCALE0 =") || (str.Contains("SCALE1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        // The right side must be three space-separated words whose first and third
                        // are the low and high values, e.g. "0 - 100" gives 0 and 100; the middle
                        // word is not read. Convert.ToSingle uses the current culture.
                        string[] hour = tok[tok.Length - 1].Trim().Split(new char[] { ' ' });
                        if (hour.Length == 3)
                        {
                            float rangeLow = System.Convert.ToSingle(hour[0]);
                            float rangeHigh = System.Convert.ToSingle(hour[2]);
                            cic_data[con].scaleLow = rangeLow;
                            cic_data[con].scaleHigh = rangeHigh;
                            curCommand = CICommand.NONE;
                        }
                    }
                    break;
                #endregion

                #region CIC_SG
                case CICommand.CIC_SG:
                    if ((str.Contains("SG0 =") || (str.Contains("SG1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // The value is parsed with Convert.ToSingle and the current culture, then
                        // stored as specificGravity for the controller named by the key's digit.
                        float result = System.Convert.ToSingle(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].specificGravity = result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_OFFS
                case CICommand.CIC_OFFS:
                    if ((str.Contains("OFFS0 =") || (str.Contains("OFFS1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // A float offset read the same way as the SG value, stored as
                        // sensorOffset.
                        float result = System.Convert.ToSingle(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].sensorOffset = result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_PR
                case CICommand.CIC_PR:
                    if ((str.Contains("PR0 =") || (str.Contains("PR1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // ProdRate is an unsigned 16-bit value, so 0 to 65535; a negative or
                        // larger number throws.
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].ProdRate = result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_DR
                case CICommand.CIC_DR:
                    if ((str.Contains("DR0 =") || (str.Contains("DR1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // DosingAmount has the same unsigned 16-bit range as ProdRate.
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].DosingAmount = result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_UNITS
                case CICommand.CIC_UNITS:
                    if ((str.Contains("UNITS0 =") || (str.Contains("UNITS1 = "))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // The number is cast straight to CIC_DOSING_UNIT with no range check and
                        // stored as gasUnit.
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].gasUnit = (Chem_Inj_Data.CIC_DOSING_UNIT)result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_PRODTHRESH
                case CICommand.CIC_PRODTHRESH:
                    if ((str.Contains("PRODTHRESH0 =") || (str.Contains("PRODTHRESH1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // gasProdThresh takes an unsigned 16-bit value.
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].gasProdThresh = result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_STAYON
                case CICommand.CIC_STAYON:
                    if ((str.Contains("STAYON0 =") || (str.Contains("STAYON1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // gasStayOn takes an unsigned 16-bit value and, like the other
                        // single-value cases, the line ends the command.
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].gasStayOn = result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion
                #region CIC_AUTOCALINT
                case CICommand.CIC_AUTOCALINT:
                    if ((str.Contains("AUTOCALINT0 =") || (str.Contains("AUTOCALINT1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // autoCalInterval takes an unsigned 16-bit value for the controller named
                        // by the key's digit.
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].autoCalInterval = result;
                        curCommand = CICommand.NONE;
                    }
                    break;


                #endregion

                #region CIC_POT
                case CICommand.CIC_POT:
                    if ((str.Contains("POT0 =") || (str.Contains("POT1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // POT is stored as an unsigned 16-bit value and the line ends CIC_POT.
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].POT = result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_POI
                case CICommand.CIC_POI:
                    if ((str.Contains("POI0 =") || (str.Contains("POI1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // POI is stored as an unsigned 16-bit value and the line ends CIC_POI.
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].POI = result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_CALTIME
                case CICommand.CIC_CALTIME:
                    if ((str.Contains("CALTIME0 =") || (str.Contains("CALTIME1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // calRunTime takes an unsigned 16-bit value.
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].calRunTime = result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion
                #region CIC_TDIAM
                case CICommand.CIC_TDIAM:
                    if ((str.Contains("TDIAM0 =") || (str.Contains("TDIAM1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // sightTubeDiam is a float read with the current culture.
                        float result = System.Convert.ToSingle(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].sightTubeDiam = result;
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_SHOW
                // CIC_SHOW reads the whole settings dump for a controller. Each line updates one
                // field in cic_data for the controller named by its digit, and nothing is drawn
                // until the ERRORS line, which refreshes the panels and ends the command.
                case CICommand.CIC_SHOW:
                    
                    if ((str.Contains("MODE0 =") || (str.Contains("MODE1 = "))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].mode = (Chem_Inj_Data.CIC_OP_MODE)result;
 
                    }
                    else if ((str.Contains("SCALE0 =") || (str.Contains("SCALE1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        string[] hour = tok[tok.Length - 1].Trim().Split(new char[] { ' ' });
                        if (hour.Length == 3)
                        {
                            float rangeLow = System.Convert.ToSingle(hour[0]);
                            float rangeHigh = System.Convert.ToSingle(hour[2]);
                            cic_data[con].scaleLow = rangeLow;
                            cic_data[con].scaleHigh = rangeHigh;
                        }
                    }
                    else if ((str.Contains("CALCPOT0 =") || (str.Contains("CALCPOT1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].calcPOT = result;
                    }
                    else if ((str.Contains("CALCPOI0 =") || (str.Contains("CALCPOI1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].calcPOI = result;
                    }
                    else if ((str.Contains("POT0 =") || (str.Contains("POT1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].POT = result;
                    }
                    else if ((str.Contains("POI0 =") || (str.Contains("POI1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].POI = result;
                    }
                    else if ((str.Contains("PR0 =") || (str.Contains("PR1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].ProdRate = result;
                    }
                    else if ((str.Contains("DR0 =") || (str.Contains("DR1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].DosingAmount = result;
                    }
                    else if ((str.Contains("AUTOCALINT0 =") || (str.Contains("AUTOCALINT1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].autoCalInterval = result;
                    }
                    else if ((str.Contains("CALTIME0 =") || (str.Contains("CALTIME1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].calRunTime = result;
                    }
                    else if ((str.Contains("LASTCAL0 =") || (str.Contains("LASTCAL1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });  
                        DateTime result;
                        // The time is the last '='-separated piece, so any colons in it are kept;
                        // a time that fails to parse leaves lastCalTime unchanged.
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        if (DateTime.TryParse(tok[tok.Length - 1].Trim(), out result))
                        {
                            cic_data[con].lastCalTime = result;
                        }
                        
                    }
                    else if ((str.Contains("CONTRHR0 =") || (str.Contains("CONTRHR1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        string[] hour = tok[tok.Length - 1].Trim().Split(new char[] { ':' });
                        if (hour.Length == 2)
                        {
                            UInt16 result = System.Convert.ToUInt16(hour[0]);
                            UInt16 minute = System.Convert.ToUInt16(hour[1]);
                            cic_data[con].contractHour = result;
                            cic_data[con].contractMinute = minute;
                        }
                       
                    }
                    else if ((str.Contains("SG0 =") || (str.Contains("SG1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        float result = System.Convert.ToSingle(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].specificGravity = result;
                    }
                    else if ((str.Contains("OFFS0 =") || (str.Contains("OFFS1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        float result = System.Convert.ToSingle(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].sensorOffset = result;
                    }
                    else if ((str.Contains("TDIAM0 =") || (str.Contains("TDIAM1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        float result = System.Convert.ToSingle(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].sightTubeDiam = result;
                    }
                    else if ((str.Contains("PUMPCONST0 =") || (str.Contains("PUMPCONST1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        float result = System.Convert.ToSingle(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        // pumpConstant is a float read with the current culture.
                        cic_data[con].pumpConstant = result;
                    }
                    else if ((str.Contains("PUMP0 =") || (str.Contains("PUMP1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // "PUMP0 = ON" turns the pump on and any other value off; in this dump the
                        // state is read from the right side of '=' rather than from word
                        // positions.
                        bool result = (tok[tok.Length - 1].Trim() == "ON") ? true : false;
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].pumpOn = result;
                    }
                    else if ((str.Contains("VALVE0 =") || (str.Contains("VALVE1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // Only "CLOSED" marks the valve closed.
                        bool result = (tok[tok.Length - 1].Trim() == "CLOSED") ? true : false;
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].valveClosed = result;
                    }
                    else if ((str.Contains("AUX0 =") || (str.Contains("AUX1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        // Only "ON" marks aux on.
                        bool result = (tok[tok.Length - 1].Trim() == "ON") ? true : false;
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].auxOn = result;
                    }
                    else if ((str.Contains("UNITS0 =") || (str.Contains("UNITS1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].gasUnit = (Chem_Inj_Data.CIC_DOSING_UNIT)result;
                    }
                    else if ((str.Contains("PRODTHRESH0 =") || (str.Contains("PRODTHRESH1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].gasProdThresh = result;
                    }
                    else if ((str.Contains("STAYON0 =") || (str.Contains("STAYON1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].gasStayOn = result;
                    }
                    else if ((str.Contains("ERRORS0 =") || (str.Contains("ERRORS1 ="))))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Trim());
                        tok[tok.Length - 2] = tok[tok.Length - 2].Trim();
                        int con = Int32.Parse(tok[tok.Length - 2].Trim().Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].ErrorStatus = result;
                        if (con == curController)
                        {
                            fillChemInjSettings(curController);
                            fillCICRelayStatus(curController);
                            fillCICErrorStatus(curController);
                        }
                        curCommand = CICommand.NONE;
                    }
                    break;
                #endregion

                #region CIC_ASYNC
                // NONE and the calibration and check-in waits share this branch, which reads
                // unsolicited "key=value" lines such as "mode0=3". Here the parts are not trimmed,
                // so the controller digit must be the last character before '='.
                case CICommand.NONE:
                case CICommand.CIC_0_CALSTART:
                case CICommand.CIC_1_CALSTART:
                case CICommand.CIC_0_CALFINISH:
                case CICommand.CIC_1_CALFINISH:
                case CICommand.CIC_0_CALABORT:
                case CICommand.CIC_1_CALABORT:
                case CICommand.CHECKIN:
                    if ((str.Contains("mode0=")) || (str.Contains("mode1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1]);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        // As in CIC_MODE, the mode number is cast to CIC_OP_MODE with no range
                        // check.
                        cic_data[con].mode = (Chem_Inj_Data.CIC_OP_MODE)result;
                    }
                    else if ((str.Contains("Pr0=")) || (str.Contains("Pr1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1]);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].ProdRate = result;
                    }
                    else if ((str.Contains("Dr0=")) || (str.Contains("Dr1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1]);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].DosingAmount = result;
                    }
                    else if ((str.Contains("Errors0=")) || (str.Contains("Errors1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1]);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        // ErrorStatus is stored without redrawing anything; the battery line
                        // further down is what triggers the redraw.
                        cic_data[con].ErrorStatus = result;
                    }
                    else if ((str.Contains("calcPOT0=")) || (str.Contains("calcPOT1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1]);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].calcPOT = result;
                    }
                    else if ((str.Contains("calcPOI0=")) || (str.Contains("calcPOI1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1]);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].calcPOI = result;
                    }
                    else if ((str.Contains("POT0=")) || (str.Contains("POT1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1]);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].POT = result;
                    }
                    else if ((str.Contains("POI0=")) || (str.Contains("POI1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1]);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].POI = result;
                    }
                    else if ((str.Contains("LastCalHrs0=")) || (str.Contains("LastCalHrs1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1]);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        // hoursSinceCal takes an unsigned 16-bit value.
                        cic_data[con].hoursSinceCal = result;
                    }
                    else if ((str.Contains("Temp0=")) || (str.Contains("Temp1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        // A signed 16-bit parse lets negative temperatures through, e.g.
                        // "Temp0=-5" gives -5.
                        short result = System.Convert.ToInt16(tok[tok.Length - 1]);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].internalTemp = result;
                    }
                    else if ((str.Contains("ai0=")) || (str.Contains("ai1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        // The unit suffix is removed and the rest read as hexadecimal, e.g.
                        // "ai0=1F4uA" gives 500 stored in analog_uA. The field is picked by which
                        // unit the whole line contains, so a value with neither unit is parsed and
                        // then dropped.
                        UInt16 result = System.Convert.ToUInt16(tok[tok.Length - 1].Replace("uA", "").Replace("mV", "").Trim(), 16);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        if (str.Contains("uA")) { cic_data[con].analog_uA = result; }
                        else if (str.Contains("mV")) { cic_data[con].analog_mV = result; }
                    }
                    else if ((str.Contains("depth0=")) || (str.Contains("depth1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        // The hex text is the bit pattern of an IEEE 754 single, e.g.
                        // "depth0=3F800000" gives 1.0. GetBytes and ToSingle both use the
                        // machine's byte order, so the pattern passes through unchanged.
                        float result = System.BitConverter.ToSingle(System.BitConverter.GetBytes(System.Convert.ToUInt32(tok[tok.Length - 1], 16)), 0);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].tankLevel = result;
                    }
                    else if ((str.Contains("scaled0=")) || (str.Contains("scaled1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        // The same hex-to-float reinterpretation fills analog_scaled.
                        float result = System.BitConverter.ToSingle(System.BitConverter.GetBytes(System.Convert.ToUInt32(tok[tok.Length - 1], 16)), 0);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].analog_scaled = result;
                    }
                    else if ((str.Contains("volume0=")) || (str.Contains("volume1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        // The same hex-to-float reinterpretation fills tankVol.
                        float result = System.BitConverter.ToSingle(System.BitConverter.GetBytes(System.Convert.ToUInt32(tok[tok.Length - 1], 16)), 0);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].tankVol = result;
                    }
                    else if ((str.Contains("volumeThis0=")) || (str.Contains("volumeThis1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        // The same hex-to-float reinterpretation fills volPumpedThisPeriod.
                        float result = System.BitConverter.ToSingle(System.BitConverter.GetBytes(System.Convert.ToUInt32(tok[tok.Length - 1], 16)), 0);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].volPumpedThisPeriod = result;
                    }
                    else if ((str.Contains("volumeLast0=")) || (str.Contains("volumeLast1=")))
                    {
                        tok = str.Split(new char[] { '=' });
                        float result = System.BitConverter.ToSingle(System.BitConverter.GetBytes(System.Convert.ToUInt32(tok[tok.Length - 1], 16)), 0);
                        int con = Int32.Parse(tok[tok.Length - 2].Substring(tok[tok.Length - 2].Length - 1, 1));
                        cic_data[con].volPumpedLastPeriod = result;
                        // In this method isValid is set only here, when the last-period volume for
                        // that controller arrives.
                        cic_data[con].isValid = true;
                    }
                    else if ((str.Contains("CIC ")) && (str.Contains(" PUMP ")))
                    {
                        tok = str.Split(new char[] { ' ' });
                        int con = Int32.Parse(tok[tok.Length - 3].Trim().Substring(tok[tok.Length - 3].Length - 1, 1));
                        cic_data[con].pumpOn = (tok[tok.Length - 1] == "ON") ? true : false;
                        if (con == curController) { fillCICRelayStatus(con); }
                    }
                    else if ((str.Contains("CIC ")) && (str.Contains(" VALVE ")))
                    {
                        tok = str.Split(new char[] { ' ' });
                        int con = Int32.Parse(tok[tok.Length - 3].Trim().Substring(tok[tok.Length - 3].Length - 1, 1));
                        cic_data[con].valveClosed = (tok[tok.Length - 1] == "CLOSED") ? true : false;
                        if (con == curController) { fillCICRelayStatus(con); }
                    }
                    else if ((str.Contains("CIC ")) && (str.Contains(" AUX ")))
                    {
                        tok = str.Split(new char[] { ' ' });
                        int con = Int32.Parse(tok[tok.Length - 3].Trim().Substring(tok[tok.Length - 3].Length - 1, 1));
                        cic_data[con].auxOn = (tok[tok.Length - 1] == "ON") ? true : false;
                        if (con == curController) { fillCICRelayStatus(con); }
                    }
                    else if ((str.Contains("battery")))
                    {
                        tok = str.Split(new char[] { ' ' });
                        // Only a battery line whose last word ends in ')' is used, e.g. "(199mV)";
                        // others are ignored.
                        if (tok[tok.Length - 1].EndsWith(")"))
                        {
                            tok[tok.Length - 1] = tok[tok.Length - 1].Trim(new char[] { '(', ')' });//(199mV)
                            // The battery line is treated as the end of a status burst: data and
                            // error panels are redrawn for curController, not for a controller
                            // named in the line.
                            fillCICData(curController);
                            fillCICErrorStatus(curController);

                            //Record BATTERY Snapshot
                            reportlist.Items[17].SubItems[2].Text = tok[tok.Length - 1].Replace("mV", "");
                            // The battery line ends a pending CHECKIN; under any other command in
                            // this branch the command is left as it is.
                            if (curCommand == CICommand.CHECKIN)
                            {
                                curCommand = CICommand.NONE;
                            }
                        }
                    }
                    else if ((str.Contains("Checkin already in progress")) || (str.Contains("No Neighbors in 5 Checkins")))
                    {
                        // Either of these messages ends a pending CHECKIN even though no data came
                        // with it.
                        if (curCommand == CICommand.CHECKIN)
                        {
                            curCommand = CICommand.NONE;
                        }
                    }
                    else if ((str.Contains("CIC 0 Calibration Started")))
                    {
                        // calActive is always updated, but only the matching pending
                        // CIC_0_CALSTART is ended, so an unsolicited notice does not cancel
                        // another command.
                        cic_data[0].calActive = true;
                        if (curController == 0) { fillCICRelayStatus(0); }
                        if (curCommand == CICommand.CIC_0_CALSTART)
                        {
                            curCommand = CICommand.NONE;
                        }
                    }
                    else if ((str.Contains("CIC 0 Calibration Successful: Pump Constant =")))
                    {
                        // Success and failure both clear calActive and both end a pending
                        // CIC_0_CALFINISH.
                        cic_data[0].calActive = false;
                        if (curController == 0) { fillCICRelayStatus(0); }
                        if (curCommand == CICommand.CIC_0_CALFINISH)
                        {
                            curCommand = CICommand.NONE;
                        }
                    }
                    else if ((str.Contains("CIC 0 Calibration Aborted")))
                    {
                        cic_data[0].calActive = false;
                        if (curController == 0) { fillCICRelayStatus(0); }
                        // An abort notice ends only CIC_0_CALABORT; under a pending CALFINISH it
                        // just clears the flag.
                        if (curCommand == CICommand.CIC_0_CALABORT)
                        {
                            curCommand = CICommand.NONE;
                        }
                    }
                    else if ((str.Contains("CIC 0 Calibration Failed:")))
                    {
                        cic_data[0].calActive = false;
                        if (curController == 0) { fillCICRelayStatus(0); }
                        if (curCommand == CICommand.CIC_0_CALFINISH)
                        {
                            curCommand = CICommand.NONE;
                        }
                    }
                    else if ((str.Contains("CIC 0 PUMP")))
                    {
                        tok = str.Split(new char[] { ' ' });
                        // Controller 0 is fixed by the branch, and the last word gives the state,
                        // with "ON" as the only value that means on.
                        cic_data[0].pumpOn = (tok[tok.Length - 1] == "ON") ? true : false;
                        if (curController == 0) { fillCICRelayStatus(0); }
                    }
                    else if ((str.Contains("CIC 0 VALVE")))
                    {
                        tok = str.Split(new char[] { ' ' });
                        // Controller 0 is fixed by the branch, and only "CLOSED" marks the valve
                        // closed.
                        cic_data[0].valveClosed = (tok[tok.Length - 1] == "CLOSED") ? true : false;
                        if (curController == 0) { fillCICRelayStatus(0); }
                    }
                    else if ((str.Contains("CIC 1 Calibration Started")))
                    {
                        // The controller 1 branches repeat the controller 0 logic with index 1 and
                        // the CIC_1_* commands.
                        cic_data[1].calActive = true;
                        if (curController == 1) { fillCICRelayStatus(1); }
                        if (curCommand == CICommand.CIC_1_CALSTART)
                        {
                            curCommand = CICommand.NONE;
                        }
                    }
                    else if ((str.Contains("CIC 1 Calibration Successful: Pump Constant =")))
                    {
                        // Success and failure both clear calActive and both end a pending
                        // CIC_1_CALFINISH.
                        cic_data[1].calActive = false;
                        if (curController == 1) { fillCICRelayStatus(1); }
                        if (curCommand == CICommand.CIC_1_CALFINISH)
                        {
                            curCommand = CICommand.NONE;
                        }
                    }
                    else if ((str.Contains("CIC 1 Calibration Aborted")))
                    {
                        cic_data[1].calActive = false;
                        if (curController == 1) { fillCICRelayStatus(1); }
                        // An abort notice ends only CIC_1_CALABORT; under a pending CALFINISH it
                        // just clears the flag.
                        if (curCommand == CICommand.CIC_1_CALABORT)
                        {
                            curCommand = CICommand.NONE;
                        }
                    }
                    else if ((str.Contains("CIC 1 Calibration Failed:")))
                    {
                        cic_data[1].calActive = false;
                        if (curController == 1) { fillCICRelayStatus(1); }
                        if (curCommand == CICommand.CIC_1_CALFINISH)
                        {
                            curCommand = CICommand.NONE;
                        }
                    }
                    else if ((str.Contains("CIC 1 PUMP")))
                    {
                        tok = str.Split(new char[] { ' ' });
                        // Controller 1 is fixed by the branch, and only "ON" means the pump is on.
                        cic_data[1].pumpOn = (tok[tok.Length - 1] == "ON") ? true : false;
                        if (curController == 1) { fillCICRelayStatus(1); }
                    }
                    else if ((str.Contains("CIC 1 VALVE")))
                    {
                        tok = str.Split(new char[] { ' ' });
                        // Controller 1 is fixed by the branch, and only "CLOSED" marks the valve
                        // closed.
                        cic_data[1].valveClosed = (tok[tok.Length - 1] == "CLOSED") ? true : false;
                        if (curController == 1) { fillCICRelayStatus(1); }
                    }
                    break;
                #endregion
            }
            // Every case leaves through this single return.
            return;
        }
   }
    #endregion
}
