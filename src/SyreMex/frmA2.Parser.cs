/*
 * Interprets one line of firmware console output at a time, using curCommand, the command most
 * recently sent over the serial port, to decide which fields to read. Matching lines are parsed
 * and copied into the form's list views, text boxes and check boxes. Some text is also kept in
 * fields such as sensorOn, corporateID, curAPversion and bootloader_version. A branch sets
 * curCommand to NONE once a reply is complete, or to ABORT when the device reports a problem.
 * Lines that don't match, or commands with no parsing case, leave curCommand as it is, so
 * multi-line replies are read one line per call. With NONE or CHECKIN active, unsolicited check-in
 * lines fill the monitor report lists.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Timers;

namespace SyreMex
{
    public partial class frmA2 : System.Windows.Forms.Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {

        // For Parsing command responses back from the firmware.
        private void StringParser(string resp)
        {
            // First determine if the Firmware is ECan or not.
            if (resp.ToLower().Contains("fenletec") || resp.ToLower().Contains("lanteria"))
            {
                // A reboot warning is raised when the line contains either of the two banner
                // strings and also "module". All three tests are case-insensitive because they run
                // on a lower-cased copy. This check runs before the RETURN filter below, so the
                // warning can appear even while a RETURN reply is being skipped.
                if (resp.ToLower().Contains("module"))
                {
                    // Only one warning window is kept. A new one is created only when none exists
                    // yet or the previous one has been closed and disposed, so repeated banner
                    // lines don't stack windows.
                    if (rebootWarning == null || rebootWarning.IsDisposed)
                    {
                        rebootWarning = new frmRebootWarning(deviceName, frmRebootWarning.RB_MSG.BATT);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }
            }

            // The variable outparams holds the argv type output that is returned by the Serial Port via RS232.
            char[] delimscr = { '\r', '\n' };
            char[] delims = { ' ' };
            char[] delimc = { ':' };
            char[] delimcom = { ',' };
            // TrimEnd strips any trailing run of CR and LF characters from the working copy. The
            // raw resp keeps them, and the RETURN check below depends on that.
            string response = resp.TrimEnd(delimscr);

            // Before we do anything, if we are in the middle of the RETURN commmand just ignore everything
            // until the final CR- LF is given in the output from the module
            if (curCommand == SerialCommand.RETURN)
            {
                // The test uses resp and not response, because response has already lost its
                // trailing CR-LF and would never match. A chunk with no CR-LF pair is dropped and
                // RETURN stays active. The chunk holding the CR-LF ends the skip, and that chunk
                // is not parsed either.
                if (resp.Contains("\r\n"))
                {
                    curCommand = SerialCommand.NONE;
                    return;
                }
                else
                {
                    // Partial output while RETURN is active is discarded without touching any
                    // state.
                    return;
                }
            }

            // Trim the terminal output and replace the ">"
            response = response.Replace('>', ' ');
            // Every '>' in the line has been turned into a space and the result is trimmed. A
            // prompt such as "> Debounce: 5,6" becomes "Debounce: 5,6", but a '>' inside a value
            // would also be blanked.
            response = response.Trim();

            // Now switch on the last command sent and how we are to parse the result it gave us.
            // Any unhandled results are examined by the default:

            // Each command has this basic framework.  Depending on what the command output is 
            // we attempt to parse it to grab any useful data to present to the user.  When a 
            // successful parse has occured, we set "curCommand" to NONE so the next valid
            // result can be shown, ignoring any subsequent terminations received from the device
            switch (curCommand)
            {
                // None of these commands reads anything here. curCommand stays unchanged, so every
                // later line is routed back to this no-op case until something else resets
                // curCommand.
                case SerialCommand.ABORT:
                case SerialCommand.REBOOT:
                case SerialCommand.RETURN:
                case SerialCommand.PROGRAM_DEVNAME:
                case SerialCommand.PROGRAM_ENDIAN:
                case SerialCommand.PROGRAM_ERASE:
                case SerialCommand.PROGRAM_MAP:
                case SerialCommand.PROGRAM_ID:
                case SerialCommand.PROGRAM_STEP: // Not applicable to A2
                case SerialCommand.PROGRAM_TFID: // Not applicable to A2
                case SerialCommand.PROGRAM_WAIT2: // Not applicable to A2
                case SerialCommand.PROGRAM_GAIN: 
                case SerialCommand.RADIO_STATS:
                case SerialCommand.MONITOR:
                case SerialCommand.RADIO_MODE: // Not applicable to A2
                case SerialCommand.PROGRAM_KFACTOR: 
                case SerialCommand.PROGRAM_DEBOUNCE: 
                case SerialCommand.SENSOR_MODE:
                case SerialCommand.HART_SHOW:
                case SerialCommand.HART_SCAN:
                case SerialCommand.HART_ID:
                case SerialCommand.HART_SELECT:
                case SerialCommand.HART_FIND:
                case SerialCommand.HART_ADDR:
                case SerialCommand.SENSOR_FAIL: // Not applicable to A2
                case SerialCommand.PROGRAM_SPECGRAV: // Not applicable to A2
                case SerialCommand.PROGRAM_SAMPLECOUNT: // Not applicable to A2
                    {

                        break;
                    }
                case SerialCommand.DEBOUNCE:
                    {
                        // Lines without the "Debounce: " label are ignored and DEBOUNCE stays
                        // active for the next line.
                        if (!response.Contains("Debounce: "))
                        {
                            break;
                        }
                        // For "Debounce: 10, 20", splitting on ':' gives "Debounce" and " 10, 20".
                        // Any line with a second colon gives three parts and is rejected.
                        string[] outparams1 = response.Split(delimc, StringSplitOptions.RemoveEmptyEntries);
                        if (outparams1.Length != 2)
                            break;

                        // The value part is split on commas. At least two entries must be present,
                        // although only the first is used below. For " 10, 20" this gives "10" and
                        // " 20".
                        outparams1 = outparams1[1].Trim().Split(delimcom, StringSplitOptions.RemoveEmptyEntries);
                        if(outparams1.Length <2)
                        {
                            break;
                        }

                        // The value is parsed into a one-element array slot. Anything outside
                        // 0–65535 or non-numeric fails TryParse and leaves the command pending.
                        ushort[] x = new ushort[1];
                        if (!UInt16.TryParse(outparams1[0], out x[0]))
                        {
                            break;
                        }

                        // The debounce form may not be open. In that case the value is dropped,
                        // but the command is still completed below.
                        if ( debounce != null)
                            debounce.debounce_Values[0].Text = x[0].ToString();

                        // Returning here has the same effect as break, because no code follows the
                        // switch.
                        curCommand = SerialCommand.NONE;
                        return;
                    }

                case SerialCommand.PROGRAM_SHUNT:
                    {
                        // Update the Text box to contain the shunt value.
                        if (!response.Contains("Shunt Resistance ="))
                            break;

                        // The value is taken from the last space-separated token. For "Shunt
                        // Resistance = 0.25", that token is "0.25".
                        string[] outparams1 = response.Split(new char[] { ' ' });

                        float temp;
                        // The format "0.#####" keeps up to five decimals and drops trailing zeros.
                        // 0.25 is shown as "0.25", and 0.1234567 as "0.12346". On a parse failure
                        // the box keeps its old text.
                        if (Single.TryParse(outparams1[outparams1.Length - 1], out temp))
                            shuntbox.Text = temp.ToString("0.#####");

                        // The command is completed whenever the label is present, even if the
                        // number failed to parse.
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                case SerialCommand.PROGRAM_MODE:  // 1-channel only
                    {
                        // Only the acknowledgement text is checked. Nothing from the line is
                        // stored.
                        if (!response.Contains("PROGRAM MODE"))
                            break;

                        curCommand = SerialCommand.NONE;
                        break;
                    }
                case SerialCommand.SENSOR:
                    {
                        // The mapping is inverted: checkins being disabled means the sensor is
                        // powered, so sensorOn becomes true and the calibration button offers
                        // "Turn OFF". The enabled message sets the opposite state.
                        if (response.Contains("CHECKINS HAVE BEEN DISABLED"))
                        {
                            sensorOn = true;

                            if (cal != null)
                                cal.sensorpower.Text = "Turn OFF";

                            curCommand = SerialCommand.NONE;
                        }
                        else if (response.Contains("CHECKINS HAVE BEEN ENABLED"))
                        {
                            sensorOn = false;

                            if (cal != null)
                                cal.sensorpower.Text = "Turn ON";

                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }

                case SerialCommand.LIST:
                    {
                        // The wait-time line doesn't clear curCommand, so LIST keeps parsing later
                        // lines. The command ends only on the node ID line or the
                        // invalid-slave-address line.
                        if (response.Contains("current wait time is"))
                        {
                            // Display the wait time somewhere.
                            string[] outparams1 = response.Split(delims);
                            // Only a seven-token line is accepted. The fifth token (index 4) holds
                            // the raw tick count.
                            if (outparams1.Length != 7)
                                break;

                            decimal wait = 0;
                            // Decimal.Parse throws on a non-numeric token rather than skipping it.
                            // After division by 20, a raw 100 becomes 5 seconds.
                            wait = Decimal.Parse(outparams1[4]);
                            wait /= 20; // scale back from ticks to seconds
                            // A raw value of 65535 scales to exactly 3276.75 and is stored as an
                            // on-time of 0. Any other value, including the -0.05 produced by a raw
                            // -1, is stored as is.
                            sensorOnTime = wait == 3276.75m ? 0 : wait;

                            // The always-on display applies only when the device supports it.
                            // Otherwise 3276.75 or -0.05 falls through and is shown as a plain
                            // number of seconds.
                            if (bSensorAlwaysOnSupported)
                            {
                                // Either sentinel sets all four always-on indicators and forces
                                // sensorOn true. The break skips the numeric display below, and
                                // the command stays LIST.
                                if (wait == 3276.75m || wait == -0.05m)
                                {
                                    a2configlist.Items[14].SubItems[1].Text = "Always On";
                                    sensoronbox.Text = "";
                                    alwaysonsensor.Checked = true;
                                    alwaysOn = true;
                                    sensorOn = true;
                                    if (cal != null)
                                        cal.sensorpower.Text = "Always ON";
                                    break;
                                }
                            }

                            // Row 14 of the config list and the on-time box both show the scaled
                            // seconds value, such as "5".
                            a2configlist.Items[14].SubItems[1].Text = wait.ToString();

                            sensoronbox.Text = wait.ToString();
                            alwaysonsensor.Checked = false;
                            alwaysOn = false;

                            // The calibration button is reset only when sensorOn is false. This
                            // keeps a "Turn OFF" label set by the SENSOR case from being
                            // overwritten.
                            if (cal != null && sensorOn == false)
                                cal.sensorpower.Text = "Turn ON";
                        }
                        else if (response.Contains("current node ID"))
                        {
                            string[] outparams1 = response.Split(delims);
                            // Exactly four tokens are required, and the fourth (index 3) is the
                            // node ID. It is copied as text without numeric validation into row 1
                            // and both Modbus ID boxes.
                            if (outparams1.Length != 4)
                                break;

                            a2configlist.Items[1].SubItems[1].Text = outparams1[3];
                            modbusidbox.Text = modbusidbox2.Text = outparams1[3];
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                        else if (response.Contains("Invalid slave address needs to be in the range of 1-240"))
                        {
                            // A slave address out of range is shown as "Invalid" in row 1, and the
                            // LIST command ends.
                            a2configlist.Items[1].SubItems[1].Text = "Invalid";
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                        break;
                    }

                case SerialCommand.CHECKIN_INTERVAL:
                    {
                        // Both capitalisations of the confirmation are accepted. Only a six-token
                        // line is parsed: index 4 is the amount and index 5 is the unit word.
                        if (response.Contains("Checkin Interval set to") || response.Contains("Checkin interval set to"))
                        {
                            string[] outparams1 = response.Split(delims);
                            if (outparams1.Length != 6)
                                break;

                            decimal t;
                            // The second argument is true whenever the unit word is anything other
                            // than "seconds". The command is completed even if the amount doesn't
                            // parse.
                            if (decimal.TryParse(outparams1[4], out t))
                                set_checkinbox(t, outparams1[5] != "seconds");
                            curCommand = SerialCommand.NONE;
                        }
                        else if (response.Contains("* invalid operand"))
                        {
                            // An invalid operand reply is shown as "Rotary Switch" in row 12, and
                            // the command completes normally.
                            a2configlist.Items[12].SubItems[1].Text = "Rotary Switch";
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                        else if (response.Contains("Checkin Interval set by Rotary Switch"))
                        {
                            // When the interval comes from the rotary switch, the command is set
                            // to ABORT instead of NONE. Later lines then fall into the no-op ABORT
                            // case.
                            curCommand = SerialCommand.ABORT;
                            break;
                        }
                        break;
                    }

                case SerialCommand.INFO:
                    {
                        if (response.Contains("Device Name"))
                        {
                            // "Device Name: SENSOR2 POT" splits on ':' into two parts. Any line
                            // with more or fewer colons is ignored.
                            string[] outparams1 = response.Split(delimc);
                            if (outparams1.Length != 2)
                                break;

                            outparams1[1] = outparams1[1].Trim();

                            // Check to see if this is actually a A2 node.
                            if (!outparams1[1].Equals("SENSOR2") &&
                                !outparams1[1].Equals("SENSOR2 POT") &&
                                !outparams1[1].Equals("SENSOR2 CATHODIC"))
                            {
                                // Any name other than the three accepted ones sets ABORT and shows
                                // a modal warning that includes the detected name. a2_type and the
                                // config list are left untouched.
                                curCommand = SerialCommand.ABORT;
                                string whattosay = "A different device type has been detected.\n\n";
                                whattosay += "Please confirm that the connected device is an A2 - Two Channel Sensor Interface\n\n";
                                whattosay += "Details:\n";
                                whattosay += "  Supported Device Type: SENSOR2\n";
                                whattosay += "  Detected Device Type  : " + outparams1[1];
                                string caption = "Device Type Conflict";
                                MessageBoxButtons buttons = MessageBoxButtons.OK;
                                MessageBoxIcon icon = MessageBoxIcon.Warning;
                                DialogResult notusedherebutmaybelater;
                                notusedherebutmaybelater = MessageBox.Show(whattosay, caption, buttons, icon);
                                break;
                            }

                            // "CATHODIC" is tested first, then "POT", and anything else that
                            // passed the check above is treated as analog. Each branch sets the
                            // type, calls switchConfig and then writes the type label into row 0.
                            if (outparams1[1].Contains("CATHODIC"))
                            {
                                a2_type = A2Type.CATHODIC;
                                switchConfig();
                                a2configlist.Items[0].SubItems[1].Text = "CATHODIC";
                            }
                            else if (outparams1[1].Contains("POT"))
                            {
                                a2_type = A2Type.POTENTIOMETER;
                                switchConfig();
                                a2configlist.Items[0].SubItems[1].Text = "A2 POT";
                            }
                            else
                            {
                                a2_type = A2Type.ANALOG;
                                switchConfig();
                                a2configlist.Items[0].SubItems[1].Text = "A2 ANLG";
                            }
                        }
                        else if (response.Contains("AP Firmware"))
                        {
                            // The AP firmware line doesn't end INFO, so the engineering revision
                            // and radio firmware lines that follow are still parsed under the same
                            // command.
                            string[] outparams1 = response.Split(delimc);
                            if (outparams1.Length != 2)
                                break;

                            outparams1[1] = outparams1[1].Trim();
                            // r for node!
                            outparams1[1] = outparams1[1].TrimStart(new char[] { 'r' });

                            // Any leading 'r' characters have been stripped from the value, so
                            // "r3.12" is shown as "3.12".
                            a2configlist.Items[4].SubItems[1].Text = outparams1[1];

                            decimal version;
                            // The invariant culture makes '.' the decimal separator whatever the
                            // PC's regional settings are. If the parse fails, version is 0 and
                            // curAPversion becomes 0.
                            decimal.TryParse(outparams1[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out version);
                            curAPversion = version;
                            // The engineering revision is reset here so that a value left from an
                            // earlier read isn't kept when the Engr. Revision line is missing.
                            curEngrRevison = 0;
                        }
                        else if (response.Contains("Engr. Revision"))
                        {
                            string[] outparams1 = response.Split(delimc);
                            if (outparams1.Length != 2)
                                break;

                            outparams1[1] = outparams1[1].Trim();

                            // This appends to the AP version already in row 4, so it depends on
                            // the AP Firmware line arriving first. An AP of "3.12" with a revision
                            // of "4" shows "3.12.4".
                            a2configlist.Items[4].SubItems[1].Text += "." + outparams1[1];

                            decimal version;
                            decimal.TryParse(outparams1[1], out version);
                            curEngrRevison = version;
                        }
                        else if (response.Contains("Radio Firmware"))
                        {
                            string[] outparams1 = response.Split(delimc);
                            if (outparams1.Length != 2)
                                break;

                            outparams1[1] = outparams1[1].Trim();
                            // r for radio!
                            outparams1[1] = outparams1[1].TrimStart(new char[] { 'r' });

                            // if the radio is in sleep mode, remove 128 from the version and note
                            // that the radio is in sleep mode.
                            decimal version = 0;
                            // This is a strict parse, so a non-numeric value throws. Any leading
                            // 'r' has been removed above.
                            version = Decimal.Parse(outparams1[1], System.Globalization.CultureInfo.InvariantCulture);
                            // A value of 128 or more is treated as sleeping: 128 is subtracted and
                            // " (sleeping)" is appended. For example, 130.5 becomes 2.5 with the
                            // text "2.5 (sleeping)".
                            if (version >= 128)
                            {
                                version -= 128;
                                outparams1[1] = version.ToString() + " (sleeping)";
                            }

                            a2configlist.Items[5].SubItems[1].Text = outparams1[1];

                            // Each version test only moves its flag in one direction. A flag that
                            // is not set here keeps whatever value it had before this line.
                            if (version >= 2.38m)
                                radio_corpID_supported = true;

                            if (version < 2.0m)
                                radio_bootload_supported = false;

                            if (version >= 2.48m)
                                range_mode_supported = true;

                            // Below 2.5, encryption is switched off in three places at once: the
                            // checkbox is disabled, the checkbox is unchecked, and the supported
                            // flag is cleared.
                            if (version < 2.5m)
                            {
                                cryptoOn.Enabled = cryptoOn.Checked = encryption_supported = false;
                            }

                            // The update indicator follows the result of comparing the radio
                            // version against the "spiNode_sleep_300mw" firmware entry.
                            if (frmMain.checkforRadioUpdate("spiNode_sleep_300mw", version))
                                radioupdateAvailable.Visible = true;
                            else
                                radioupdateAvailable.Visible = false;

                            // The sleep state is read back from the text suffix added above, not
                            // from the raw number. A sleeping radio hides the warning label, and
                            // an awake one shows it.
                            if (outparams1[1].Contains("sleeping"))
                            {
                                bRadioSleeping = true;
                                radioWarning.Visible = false;
                            }
                            else
                            {
                                bRadioSleeping = false;
                                radioWarning.Visible = true;
                            }

                            // The radio firmware line completes INFO. The battery estimate and
                            // version-dependent flags are refreshed here, after all version fields
                            // from the earlier lines are set.
                            updateBatteryLife();
                            setVersionDependentFlags();
                            curCommand = SerialCommand.NONE;

                        }
                        break;
                    }

                case SerialCommand.RADIO:
                    {
                        if (response.Contains("NOT CONNECTED"))
                        {
                            // "NOT CONNECTED" is tested before "CONNECTED", because the second is
                            // a substring of the first and would otherwise match a disconnected
                            // reply.
                            a2configlist.Items[3].SubItems[1].Text = "DISCONNECTED";
                            curCommand = SerialCommand.NONE;
                        }
                        else if (response.Contains("RSSI="))
                        {
                            // rssi parser
                            string[] d = response.Split(new char[] { '=' });
                            // An RSSI line must split into exactly two parts on '='. The value
                            // must fit a signed byte (-128 to 127), so "RSSI=-72" gives "Connected
                            // -72dBm".
                            if (d.Length != 2)
                                break;

                            sbyte rssi;
                            if (!sbyte.TryParse(d[1], out rssi))
                                break;

                            // The RSSI line leaves curCommand as RADIO, so a later CONNECTED line
                            // can still complete the command.
                            a2configlist.Items[3].SubItems[1].Text = "Connected " + rssi.ToString() + "dBm";
                            break;
                        }
                        else if (response.Contains("CONNECTED"))
                        {
                            // The plain "CONNECTED" text only replaces "Unknown". It doesn't
                            // overwrite an RSSI reading or another status already shown.
                            if (a2configlist.Items[3].SubItems[1].Text == "Unknown")
                            {
                                a2configlist.Items[3].SubItems[1].Text = "CONNECTED";
                            }
                            curCommand = SerialCommand.NONE;
                        }
                        else if (response.Contains("* invalid operand"))
                        {
                            // An invalid operand reply puts row 3 back to "Unknown" and ends the
                            // command.
                            a2configlist.Items[3].SubItems[1].Text = "Unknown";
                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }

                case SerialCommand.RADIO_SHOW:
                    {
                        if (response.Contains("Radio group select"))
                        {
                            string[] outparams1 = response.Split(delims);

                            int x;
                            // The group number is taken from the fourth space-separated token
                            // (index 3). A non-numeric token leaves both boxes unchanged.
                            if (!int.TryParse(outparams1[3], out x))
                                break;

                            // A number that indexes an existing entry selects that entry in both
                            // group boxes and writes it to row 9.
                            if (x >= 0 && x < radiogroupbox.Items.Count)
                            {
                                radiogroupbox.SelectedIndex = radiogroupbox2.SelectedIndex = x;
                                a2configlist.Items[9].SubItems[1].Text = outparams1[3];
                            }
                            else if (x <= 8189 && this.Expanded_Network_Groups_supported)
                            {
                                // Numbers beyond the list, up to 8189, are written as free text
                                // into both boxes, but only when expanded network groups are
                                // supported.
                                radiogroupbox.Text = x.ToString();
                                radiogroupbox2.Text = x.ToString();
                                a2configlist.Items[9].SubItems[1].Text = outparams1[3];
                            }
                            else
                            {
                                // Any other value clears both selections. Row 9 keeps its previous
                                // text.
                                radiogroupbox.SelectedIndex = radiogroupbox2.SelectedIndex = -1;
                            }
                        }
                        else if (response.Contains("radio_power ="))
                        {
                            string[] outparams1 = response.Split(new char[] { '=' });
                            if (outparams1.Length != 2)
                                break;

                            outparams1[1] = outparams1[1].Trim();
                            // After the '=' split, trailing '-' characters are trimmed and the
                            // text is parsed as an unsigned 16-bit value, then cast to short. Row
                            // 10 shows the result.
                            outparams1[1] = outparams1[1].TrimEnd(new char[] { '-' });
                            short x = (short)UInt16.Parse(outparams1[1]);

                            a2configlist.Items[10].SubItems[1].Text = x.ToString();
                            // Without range-mode support, row 11 reads "not supported". With
                            // support, the power value picks the range: -20 maps to Short Range
                            // (index 1) and any other value to Long Range (index 0).
                            if (range_mode_supported)
                            {
                                if (x == -20) // in dBm
                                {
                                    a2configlist.Items[11].SubItems[1].Text = "Short Range";
                                    radiorangebox.SelectedIndex
                                        = radiorangebox2.SelectedIndex = 1;
                                }
                                else
                                {
                                    a2configlist.Items[11].SubItems[1].Text = "Long Range";
                                    radiorangebox.SelectedIndex
                                        = radiorangebox2.SelectedIndex = 0;
                                }
                            }
                            else
                            {
                                a2configlist.Items[11].SubItems[1].Text = "not supported";
                            }

                        }
                        else if (response.Contains("node_address ="))
                        {
                            string[] outparams1 = response.Split(new char[] { '=' });
                            if (outparams1.Length != 2)
                                break;

                            outparams1[1] = outparams1[1].Trim();
                            // The node address is copied as trimmed text into row 6 without any
                            // parsing.
                            a2configlist.Items[6].SubItems[1].Text = outparams1[1];
                        }
                        else if (response.Contains("corporate ID ="))
                        {
                            string[] outparams1 = response.Split(new char[] { '=' });
                            if (outparams1.Length != 2)
                                break;

                            // int.TryParse accepts the untrimmed value because the default number
                            // style allows surrounding whitespace. On failure, corporateID may
                            // already have been overwritten with 0, and the display is left alone.
                            if (!int.TryParse(outparams1[1], out corporateID))
                                break;

                            outparams1[1] = outparams1[1].Trim();
                            // Row 7 keeps "<Encrypted>" when encryption is shown. The key box
                            // receives the corporate ID only while encryption is unchecked.
                            if (this.a2configlist.Items[7].SubItems[1].Text != "<Encrypted>")
                                this.a2configlist.Items[7].SubItems[1].Text = outparams1[1];

                            if (!cryptoOn.Checked)
                                cryptoKey.Text = outparams1[1];

                        }
                        else if (response.Contains("network ="))
                        {
                            string[] outparams1 = response.Split(new char[] { '=' });
                            if (outparams1.Length != 2)
                                break;

                            outparams1[1] = outparams1[1].Trim();
                            // Trailing '-' characters are removed before the network number is
                            // parsed and passed to set_radionetworkbox.
                            outparams1[1] = outparams1[1].TrimEnd(new char[] { '-' });

                            int x;
                            if (!int.TryParse(outparams1[1], out x))
                                break;
                            set_radionetworkbox(x);
                        }
                        else if (response.Contains("uart1_baud ="))
                        {
                            // The uart1_baud line is the one that completes RADIO_SHOW. Any fields
                            // that arrive after it are no longer parsed under this command.
                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }
                case SerialCommand.RADIO_CAL:
                    {
                        if (response.Contains("key         ="))
                        {
                            string[] outparams1 = response.Split(new char[] { '=' });

                            // Only values of at least two characters are parsed. The first two
                            // characters of the trimmed value are skipped and the rest is read as
                            // hex, so "0x1A2B" gives 6699.
                            if (outparams1[1].Length >= 2)
                            {
                                int keyint;
                                if (!int.TryParse(outparams1[1].Trim().Substring(2), System.Globalization.NumberStyles.HexNumber, null, out keyint))
                                    break;

                                // The command is completed before the check below, so the modal
                                // warning doesn't leave RADIO_CAL pending.
                                curCommand = SerialCommand.NONE;

                                // Any parsed key other than 8193 shows the not-calibrated warning.
                                if (keyint != 8193)
                                {
                                    System.Windows.Forms.MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }

                        break;
                    }
                case SerialCommand.SCALE:
                    {
                        if (response.Contains("LOOP A"))
                        {
                            string[] elements = response.Split(new char[] { ' ' });
                            // A ten-token LOOP line is parsed. Tokens 3, 9 and 6 are passed in
                            // that order, after stripping a trailing ':' from the first and a
                            // trailing ',' from the other two. A four-token line means the loop is
                            // unconfigured.
                            if (elements.Length == 10)
                            {
                                set_scaleboxA(elements[3].TrimEnd(new char[] { ':' }), elements[9].TrimEnd(new char[] { ',' }), elements[6].TrimEnd(new char[] { ',' }));
                            }
                            else if (elements.Length == 4) // unconfigured
                            {
                                set_scaleboxA("None", "N/A", "N/A");
                            }
                        }

                        if (response.Contains("LOOP B"))
                        {
                            string[] elements = response.Split(new char[] { ' ' });
                            // Potentiometer units always show loop B as unconfigured, whatever the
                            // firmware reports.
                            if (elements.Length == 10 && !isPotentiometer)
                            {
                                set_scaleboxB(elements[3].TrimEnd(new char[] { ':' }), elements[9].TrimEnd(new char[] { ',' }), elements[6].TrimEnd(new char[] { ',' }));
                            }
                            else if (elements.Length == 4 || isPotentiometer) // unconfigured or pot not supported
                            {
                                set_scaleboxB("None", "N/A", "N/A");
                            }
                            // The LOOP B line completes SCALE, so LOOP A must arrive before it to
                            // be read. A line containing both labels is processed by both blocks.
                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }
                case SerialCommand.ID:
                    {
                        // The Modbus ID acknowledgement only completes the command. The new ID
                        // isn't read back here.
                        if (response.Contains("Modbus ID set to"))
                        {
                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }
                case SerialCommand.RADIO_POWER:
                    {
                        // The power acknowledgement completes the command without reading the
                        // value.
                        if (response.Contains("----power ="))
                        {
                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }
                case SerialCommand.RADIO_CORPID:
                    {
                        if (response.Contains("----corporate ID ="))
                        {
                            // The text after the "----corporate ID = " prefix is kept, and then
                            // its last four characters are dropped. This assumes the label is at
                            // the start of the line; a shorter remainder would throw.
                            string temp = response.Substring("----corporate ID = ".Length);
                            temp = temp.Substring(0, temp.Length - 4);
                            if (this.a2configlist.Items[7].SubItems[1].Text != "<Encrypted>")
                                this.a2configlist.Items[7].SubItems[1].Text = temp;

                            if (!cryptoOn.Checked)
                                cryptoKey.Text = temp;

                            // corporateID is updated last. If the parse fails, corporateID becomes
                            // 0 while the display keeps the text.
                            Int32.TryParse(temp, out this.corporateID);
                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }
                case SerialCommand.RADIO_KEY:
                    {
                        if (response.Contains("Key: "))
                        {
                            // Password masking is turned off, so whatever the key box receives
                            // below is shown in clear.
                            cryptoKey.UseSystemPasswordChar = false;

                            string val = response.Substring("Key: ".Length);
                            // "Not Set" turns encryption off and shows the corporate ID in both
                            // the key box and row 7. It also empties the passphrase.
                            if (val == "Not Set")
                            {
                                cryptoOn.Checked = cryptoAP.Checked = false;
                                cryptoKey.Text = this.a2configlist.Items[7].SubItems[1].Text = this.corporateID.ToString();
                                this.passphrase = "";
                            }
                            else if (val == "Not Readable")
                            {
                                // "Not Readable" marks encryption as on and sets cryptoAP. The
                                // placeholder "<not shown>" is stored as both the passphrase and
                                // the box text.
                                cryptoOn.Checked = true;

                                this.passphrase = cryptoKey.Text = "<not shown>";

                                this.a2configlist.Items[7].SubItems[1].Text = "<Encrypted>";
                                cryptoAP.Checked = true;
                            }
                            else
                            {
                                // Any other value is taken as the readable passphrase. It is
                                // stored and displayed, and row 7 is masked as "<Encrypted>".
                                cryptoOn.Checked = true;
                                cryptoAP.Checked = false;
                                this.passphrase = cryptoKey.Text = val;

                                this.a2configlist.Items[7].SubItems[1].Text = "<Encrypted>";
                            }
                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }
                case SerialCommand.RADIO_GROUP:
                case SerialCommand.RADIO_NETWORK:
                    {
                        // Group and network commands share one handler. Either confirmation or an
                        // invalid operand completes it, while a rotary switch setting turns it
                        // into ABORT.
                        if (response.Contains("----network group ="))
                        {
                            curCommand = SerialCommand.NONE;
                        }
                        else if (response.Contains("* invalid operand"))
                        {
                            curCommand = SerialCommand.NONE;
                        }
                        else if (response.Contains("Radio Network set by Rotary Switch"))
                        {
                            curCommand = SerialCommand.ABORT;
                        }
                        break;
                    }
                case SerialCommand.PROGRAM_WAIT:
                    {
                        // Only the acknowledgement is checked; the wait value isn't read back.
                        if (response.Contains("Wait time set to"))
                        {
                            curCommand = SerialCommand.NONE;
                        }

                        break;
                    }
                case SerialCommand.STATECHANGE:
                    {
                        if (response.Contains("State Change Checkin"))
                        {
                            string[] elements = response.Split(new char[] { ' ' });
                            // Exactly four tokens are needed, such as "State Change Checkin ON". A
                            // token other than "ON" or "OFF" still completes the command without
                            // changing the display.
                            if (elements.Length != 4)
                                break;

                            if (elements[3] == "ON")
                            {
                                a2configlist.Items[13].SubItems[1].Text = "On";
                                statechangebox.Text = statechangebox2.Text = "On";
                            }
                            else if (elements[3] == "OFF")
                            {
                                a2configlist.Items[13].SubItems[1].Text = "Off";
                                statechangebox.Text = statechangebox2.Text = "Off";
                            }

                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }

                case SerialCommand.STATELATCH:
                    {
                        // the response to check the latch status uses space and : to delimit the values
                        if (response.Contains("State Change Latch"))
                        {
                            // Splitting on both spaces and colons with empty entries removed turns
                            // "State Change Latch 1: time=30 delay=5" into six tokens. Index 3 is
                            // the channel number.
                            string[] elements = response.Split(new char[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);

                            // the response should have more than 4 elements
                            if (elements.Length <= 4)
                                break;

                            // the fourth element is the channel
                            int ch;
                            if (!Int32.TryParse(elements[3], out ch))
                                break;

                            int time, delay;

                            // if the channel should be off, we can handle this, turn off the channel
                            if (elements[4] == "OFF")
                            {
                                // An "OFF" fifth token disables that channel's latch with zero
                                // time and delay.
                                stateLatch.setChannelLatch(ch, false, 0, 0);
                            }
                            // if the latch is on, then we can get the values also
                            else if (elements.Length == 6 &&
                                Int32.TryParse(elements[4].Substring(elements[4].IndexOf('=') + 1), out time) &&
                                Int32.TryParse(elements[5].Substring(elements[5].IndexOf('=') + 1), out delay))
                            {
                                // In the on case, each value is read after its '=' sign. The
                                // example above gives channel 1, time 30 and delay 5. A line with
                                // a different token count, or with unparseable values, changes
                                // nothing.
                                stateLatch.setChannelLatch(ch, true, time, delay);
                            }

                            // Only the channel 2 line completes STATELATCH, so the channel 1 line
                            // must come before it to be read under this command.
                            if (ch == 2)
                                curCommand = SerialCommand.NONE;
                        }
                        break;
                    }


                case SerialCommand.SENSOR_CAL_LOW:
                    {
                        if (response.Contains("CAL:"))
                        {
                            string[] sections = response.Split(new char[] { ' ' });
                            // A four-token CAL line containing both CL and UL is treated as the
                            // low reading. Token 3 is split on '=', so "UL=12.5" gives 12.5, which
                            // is shown with the low units. cal is used without a null check here.
                            if (sections.Length == 4 && response.Contains("CL") && response.Contains("UL")) // Uncalibrated Reading reported correctly
                            {
                                decimal ul;
                                if (decimal.TryParse(sections[3].Split(new char[] { '=' })[1], out ul))
                                    cal.lbluncallowval.Text = "Uncalibrated Low Reading: " + ul.ToString() + " " + cal.unitslow.Text;
                                // The command is completed even if the uncalibrated value failed
                                // to parse. A CAL line containing ERROR turns it into ABORT
                                // instead.
                                curCommand = SerialCommand.NONE;
                            }
                            else if (response.Contains("ERROR"))
                                curCommand = SerialCommand.ABORT;
                        }
                        break;
                    }
                case SerialCommand.SENSOR_CAL_HIGH:
                case SerialCommand.SENSOR_CAL_SHOW:
                case SerialCommand.SENSOR_CAL_RESET:
                    {
                        if (response.Contains("CAL:"))
                        {
                            string[] sections = response.Split(new char[] { ' ' });
                            // The uncalibrated high line updates its label but doesn't complete
                            // the command. High, show and reset all end on the SCALE/OFFS line.
                            if (sections.Length == 4 && response.Contains("CH") && response.Contains("UH")) // Uncalibrated Reading reported correctly
                            {
                                decimal uh;
                                if (decimal.TryParse(sections[3].Split(new char[] { '=' })[1], out uh))
                                    cal.lbluncalhighval.Text = "Uncalibrated High Reading: " + uh.ToString() + " " + cal.unitshigh.Text;
                            }
                            else if (sections.Length == 4 && response.Contains("SCALE") && response.Contains("OFFS"))
                            {
                                decimal scale, offs;
                                // Tokens 2 and 3 must read like "SCALE=1.02" and "OFFS=-0.3". If
                                // either fails to parse, both labels stay unchanged and the
                                // command remains pending.
                                if (!decimal.TryParse(sections[2].Split(new char[] { '=' })[1], out scale))
                                    break;

                                if(!decimal.TryParse(sections[3].Split(new char[] { '=' })[1], out offs))
                                    break;

                                cal.lblgainfactor.Text = "Gain Factor: " + scale.ToString();
                                cal.lbloffset.Text = "Offset: " + offs.ToString() + " " + cal.unitshigh.Text;
                                curCommand = SerialCommand.NONE;
                                break;
                            }
                            else if (response.Contains("ERROR"))
                                curCommand = SerialCommand.ABORT;
                        }
                        break;
                    }
                case SerialCommand.SENSOR_ZERO:
                case SerialCommand.SENSOR_ZERO_RESET:
                case SerialCommand.SENSOR_ZERO_SHOW:
                    {
                        if (response.Contains("ZERO:"))
                        {
                            string[] sections = response.Split(new char[] { ' ' });
                            // A three-token ZERO line with OFFS carries the offset in token 2
                            // after '=', for example "OFFS=0.15" gives 0.15. That value is passed
                            // to the zero form.
                            if (sections.Length == 3 && response.Contains("OFFS")) // Reset worked, let's return to reset the main screen
                            {
                                decimal offs;
                                if (!decimal.TryParse(sections[2].Split(new char[] { '=' })[1], out offs))
                                    break;

                                // zero is used without a null check, and the command is only
                                // completed after the display update.
                                zero.updateZeroDisplay(offs);
                                curCommand = SerialCommand.NONE;
                            }
                            else if (response.Contains("ERROR"))
                                curCommand = SerialCommand.ABORT;
                        }
                        break;
                    }

                case SerialCommand.SCALE_ADJ: // not applicable to A2
                    {

                        break;
                    }

                case SerialCommand.DEVNAME:
                    {
                        if (response.Contains("DEVICE NAME set to"))
                        {
                            string[] elements = response.Split(new char[] { ' ' });

                            // Four tokens means the name is empty, so "not set" is shown and both
                            // name boxes are cleared.
                            if (elements.Length == 4)
                            {
                                this.a2configlist.Items[2].SubItems[1].Text = "not set";
                                this.nodenamebox.Text = nodenamebox2.Text = "";
                                curCommand = SerialCommand.NONE;
                                break;
                            }

                            // Only a five-token line is read, so a name that contains a space
                            // produces more tokens and is ignored. The command then stays pending.
                            if (elements.Length != 5)
                                break;

                            this.a2configlist.Items[2].SubItems[1].Text = elements[4].Trim();
                            this.nodenamebox.Text = nodenamebox2.Text = elements[4].Trim();
                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }

                case SerialCommand.COUNTCLR:
                    {
                        if (response.Contains("HW Counter") && response.Contains("Cleared to 0x00000000"))
                        {
                            // Both the label and the all-zero hex confirmation must appear, and
                            // the line must split into six non-empty tokens.
                            string[] elements = response.Split(delims, StringSplitOptions.RemoveEmptyEntries);
                            if (elements.Length != 6)
                                break;

                            // update the report sheet
                            reportlist.Items[3].SubItems[2].Text = "0";
                            // Report row 3, the counter row also filled by the counter1 check-in
                            // line, is set to "0" before completing.
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                        break;
                    }

                case SerialCommand.SENSOR_ALARM1:
                    {
                        // update the alarms settings, failure for reported value of 0 (Disabled)
                        if (response.Contains("AlarmA High = "))
                        {
                            float val;

                            // The number after the first '=' is parsed. A value of exactly 0
                            // disables the high alarm field and unchecks its box. Any other value
                            // enables the field and shows the value.
                            if (!float.TryParse(response.Substring(response.IndexOf('=') + 1), out val))
                                break;

                            if (val == 0)
                            {
                                alarmAHiVal.Text = "Disabled";
                                alarmAHiVal.Enabled = false;
                                chkbxAlarmAHi.Checked = false;
                            }
                            else
                            {
                                alarmAHiVal.Text = val.ToString();
                                alarmAHiVal.Enabled = true;
                                chkbxAlarmAHi.Checked = true;
                            }

                            // Row 21 copies the field's text, so it shows either "Disabled" or the
                            // numeric value.
                            this.a2configlist.Items[21].SubItems[1].Text = alarmAHiVal.Text;

                            curCommand = SerialCommand.NONE;
                            break;
                        }
                        else if (response.Contains("AlarmA Low = "))
                        {
                            float val;

                            // The low threshold follows the same 0-means-disabled rule as the high
                            // one and writes its text to row 22.
                            if (!float.TryParse(response.Substring(response.IndexOf('=') + 1), out val))
                                break;

                            if (val == 0)
                            {
                                alarmALoVal.Text = "Disabled";
                                alarmALoVal.Enabled = false;
                                chkbxAlarmALo.Checked = false;
                            }
                            else
                            {
                                alarmALoVal.Text = val.ToString();
                                alarmALoVal.Enabled = true;
                                chkbxAlarmALo.Checked = true;
                            }

                            this.a2configlist.Items[22].SubItems[1].Text = alarmALoVal.Text;
                            curCommand = SerialCommand.NONE;
                            break;
                        }
                        break;
                    }

                case SerialCommand.SENSOR_ALARM2:
                    {
                        // update the alarms settings, failure for reported value of 0 (Disabled)
                        if (response.Contains("AlarmB High = "))
                        {
                            float val;

                            // Channel B's high alarm follows the same rule as channel A's, with
                            // the result mirrored into row 23.
                            if (!float.TryParse(response.Substring(response.IndexOf('=') + 1), out val))
                                break;

                            if (val == 0)
                            {
                                alarmBHiVal.Text = "Disabled";
                                alarmBHiVal.Enabled = false;
                                chkbxAlarmBHi.Checked = false;
                            }
                            else
                            {
                                alarmBHiVal.Text = val.ToString();
                                alarmBHiVal.Enabled = true;
                                chkbxAlarmBHi.Checked = true;
                            }

                            this.a2configlist.Items[23].SubItems[1].Text = alarmBHiVal.Text;

                            curCommand = SerialCommand.NONE;
                            break;
                        }
                        else if (response.Contains("AlarmB Low = "))
                        {
                            float val;

                            // Channel B's low alarm follows the same rule as channel A's, with the
                            // result mirrored into row 24.
                            if (!float.TryParse(response.Substring(response.IndexOf('=') + 1), out val))
                                break;

                            if (val == 0)
                            {
                                alarmBLoVal.Text = "Disabled";
                                alarmBLoVal.Enabled = false;
                                chkbxAlarmBLo.Checked = false;
                            }
                            else
                            {
                                alarmBLoVal.Text = val.ToString();
                                alarmBLoVal.Enabled = true;
                                chkbxAlarmBLo.Checked = true;
                            }

                            this.a2configlist.Items[24].SubItems[1].Text = alarmBLoVal.Text;

                            curCommand = SerialCommand.NONE;
                            break;
                        }
                        break;
                    }
                case SerialCommand.SFFS_CREATE:
                case SerialCommand.SFFS_WRITE:
                case SerialCommand.SFFS_BOOTUPGRADE:
                case SerialCommand.SFFS_APPUPGRADE:
                case SerialCommand.SFFS_RADIOUPGRADE:
                case SerialCommand.SFFS_ERASE:
                case SerialCommand.SFFS_WRITE_DATA:
                case SerialCommand.SFFS_CHECKFILE:
                    {
                        // for radio upgrades, request the version
                        if (curCommand == SerialCommand.SFFS_RADIOUPGRADE && response.Contains("Version"))
                        {
                            // During a radio upgrade, the text after the first '=' on a line
                            // containing "Version" becomes the firmware prompt. The line isn't
                            // required to contain '=' before indexing.
                            string[] segments = response.Split(new char[] { '=' });
                            nfm.fwUpPrompt = segments[1].Trim();
                        }

                        // for node upgrades with ECan firmware look at the main screen to determine the upgrade firmware version
                        if (curCommand == SerialCommand.SFFS_APPUPGRADE)
                        {
                            // This check is case-sensitive, unlike the banner test at the top of
                            // the method.
                            if(response.Contains("Fenletec") && response.Contains("module"))
                            {
                                string[] delims1 = new string[] { " " };
                                string[] segments = response.Split(delims1, StringSplitOptions.RemoveEmptyEntries);

                                foreach (string elem in segments)
                                {
                                    // Every space-separated token starting with a lowercase 'r'
                                    // overwrites the prompt, so the last such token wins. The
                                    // command is completed only if at least one such token exists.
                                    if (elem.StartsWith("r"))
                                    {
                                        nfm.fwUpPrompt = elem.TrimStart(new char[] { 'r' });
                                        curCommand = SerialCommand.NONE;
                                    }
                                }
                            }

                            // For app upgrades the handler always stops here. The OK and FAILED
                            // checks below are never applied to SFFS_APPUPGRADE.
                            break;
                        }

                        // only applicable to some firmware, also see above to check the upgrade version
                        if (response.Contains("OK"))
                        {
                            // For the other SFFS commands, a line containing "OK" completes the
                            // command and one containing "FAILED" aborts it. A line with both
                            // counts as OK because that test runs first.
                            curCommand = SerialCommand.NONE;
                        }
                        else if (response.Contains("FAILED"))
                        {
                            curCommand = SerialCommand.ABORT;
                        }

                        break;
                    }
                case SerialCommand.SFFS_BLINFO:
                    {
                        // Splitting on '=' and space turns "BLVER=12" into "BLVER" and "12". Any
                        // other first token simply completes the command with no version stored.
                        string[] segments = response.Split(new char[] { '=', ' ' });
                        if (segments[0] == "BLVER")
                        {
                            // Int32.Parse throws on a non-integer value. The command is completed
                            // before the update check, which compares the version against the
                            // "node_bootloader" entry.
                            bootloader_version = Int32.Parse(segments[1]);
                            curCommand = SerialCommand.NONE;
                            if (frmMain.checkforMainboardUpdate("node_bootloader", (decimal)this.bootloader_version, false))
                                bootloaderUpdateAvailable.Visible = true;
                            else
                                bootloaderUpdateAvailable.Visible = false;
                        }
                        else
                            curCommand = SerialCommand.NONE;

                        break;
                    }

                case SerialCommand.SFFS_CHECKHDR:
                case SerialCommand.SFFS_CHECKFWI:
                case SerialCommand.SFFS_OPEN:
                case SerialCommand.SFFS_CLOSE:
                case SerialCommand.SFFS_DELETE:
                case SerialCommand.SFFS_READ:
                    {
                        // These SFFS commands have no parsing case, so curCommand stays set until
                        // other code changes it.
                        break;
                    }

                case SerialCommand.NONE:
                case SerialCommand.CHECKIN:
                    {
                        // update the monitor tab of the GUI
                        string[] segments = response.Split(new char[] { ' ' });

                        // Lines that arrive with no pending command, or during a check-in, are
                        // matched in order. Because of that, longer labels have to be tested
                        // before the shorter labels they contain.
                        if (response.Contains("battery"))
                        {
                            // The battery line is read only when its last token ends in ')'. For
                            // "(3600mV)", the parentheses and "mV" are stripped, leaving "3600" in
                            // both report lists.
                            if (!segments[segments.Length - 1].EndsWith(")"))
                                break;

                            segments[segments.Length - 1] = segments[segments.Length - 1].Trim(new char[] { '(', ')' });
                            reportlist.Items[18].SubItems[2].Text = segments[segments.Length - 1].Replace("mV", "");
                            cathodicreportlist.Items[11].SubItems[2].Text = segments[segments.Length - 1].Replace("mV", "");

                        }
                        else if (response.Contains("low batt"))
                        {
                            // The low-battery threshold keeps its "mV" suffix in reportlist but
                            // not in cathodicreportlist.
                            reportlist.Items[17].SubItems[2].Text = segments[segments.Length - 1];
                            cathodicreportlist.Items[10].SubItems[2].Text = segments[segments.Length - 1].Replace("mV", "");
                        }
                        else if (response.Contains("420 loop A"))
                        {
                            // possibilities are
                            // "420 loopA: CURRENT CONFIGURATION: None",
                            // "420 loopA: CURRENT CONFIGURATION: Shunt (0.00mV, Out-of-Range)",
                            // "420 loopA: CURRENT CONFIGURATION: Shunt (17.00mV, 0.00uA)",
                            string[] segments2 = response.Split(new char[] { ' '});

                            // The last token decides how the loop A line is read. "uA" means the
                            // previous token is a current, "mV" means the previous token is a
                            // voltage, and otherwise the last token is read as a hex count.
                            if (segments2[segments2.Length - 1] == "uA")
                            {
                                // This is a loop with a current sense
                                decimal outuA;
                                // A current that fails to parse is shown as 0 rather than keeping
                                // the previous value.
                                if (decimal.TryParse(segments2[segments2.Length - 2], out outuA))
                                {
                                    reportlist.Items[5].SubItems[2].Text = outuA.ToString();
                                }
                                else
                                {
                                    reportlist.Items[5].SubItems[2].Text = "0";
                                }
                            }
                            else if (segments2[segments2.Length-1] == "mV")
                            {
                                // The millivolt reading is copied as text without parsing.
                                reportlist.Items[7].SubItems[2].Text = segments2[segments2.Length-2];
                            }
                            else
                            {                                
                                // The raw reading is read as base 16, so "1F4" shows as 500. A
                                // token that isn't hex makes Convert throw out of this method.
                                int x = System.Convert.ToInt32(segments2[segments2.Length - 1], 16);
                                reportlist.Items[0].SubItems[2].Text = x.ToString();
                            }
                        }
                        else if (response.Contains("420 loop B"))
                        {
                            string[] segments2 = response.Split(new char[] { ' ' });

                            // Loop B uses the same three forms as loop A but writes to report rows
                            // 6, 8 and 1.
                            if (segments2[segments2.Length - 1] == "uA")
                            {
                                // This is a loop with a current sense
                                decimal outuA;
                                if (decimal.TryParse(segments2[segments2.Length - 2], out outuA))
                                {
                                    reportlist.Items[6].SubItems[2].Text = outuA.ToString();
                                }
                                else
                                {
                                    reportlist.Items[6].SubItems[2].Text = "0";
                                }
                            }
                            else if (segments2[segments2.Length - 1] == "mV")
                            {
                                reportlist.Items[8].SubItems[2].Text = segments2[segments2.Length - 2];
                            }
                            else
                            {
                                int x = Convert.ToInt32(segments2[segments2.Length - 1], 16);
                                reportlist.Items[1].SubItems[2].Text = x.ToString();
                            }
                        }
                        else if (response.Contains("state1"))
                        {
                            // The state value is hex and is shown in decimal in both report lists.
                            int x = Convert.ToInt32(segments[segments.Length - 1], 16);
                            reportlist.Items[2].SubItems[2].Text = x.ToString();
                            cathodicreportlist.Items[2].SubItems[2].Text = x.ToString();
                        }
                        else if (response.Contains("counter1"))
                        {
                            // The counter is parsed unsigned, so the full 32-bit range up to
                            // FFFFFFFF displays without going negative.
                            uint x = Convert.ToUInt32(segments[segments.Length - 1], 16);
                            reportlist.Items[3].SubItems[2].Text = x.ToString();
                            cathodicreportlist.Items[6].SubItems[2].Text = x.ToString();
                        }
                        else if (response.Contains("instfreq1"))
                        {
                            // "instfreq1" is tested before "freq1" because it contains that text.
                            // A reading of 0xFFFF is not displayed, but the rest of this branch
                            // still runs.
                            int x = Convert.ToInt32(segments[segments.Length - 1], 16);
                            if(x != 0xFFFF)
                            {
                                reportlist.Items[10].SubItems[2].Text = x.ToString();
                                cathodicreportlist.Items[5].SubItems[2].Text = x.ToString();
                            }

                            // The instfreq1 line restores both check-in button labels and
                            // completes the pending command, which marks the end of a forced
                            // check-in.
                            a2forcecheckin.Text = "Update Reported Sensor Values";
                            a2forcecheckin_cathodic.Text = "Update Reported Sensor Values";
                            this.curCommand = SerialCommand.NONE;
                        }
                        else if (response.Contains("freq1"))
                        {
                            // A frequency of 0xFFFF is skipped and leaves the previous value
                            // shown. This line doesn't complete any command.
                            int x = Convert.ToInt32(segments[segments.Length - 1], 16);
                            if (x == 0xFFFF)
                                break;

                            reportlist.Items[4].SubItems[2].Text = x.ToString();
                            cathodicreportlist.Items[3].SubItems[2].Text = x.ToString();
                        }
                        else if (response.Contains("Cnt/Minute"))
                        {
                            // The counts-per-minute value uses the same hex reading and 0xFFFF
                            // skip as the frequency line.
                            int x = Convert.ToInt32(segments[segments.Length - 1], 16);

                            if (x == 0xFFFF)
                                break;

                            reportlist.Items[9].SubItems[2].Text = x.ToString();
                            cathodicreportlist.Items[4].SubItems[2].Text = x.ToString();
                        }
                        else if (response.Contains("scaled loop A"))
                        {
                            // Scaled loop values are copied as text from the last token, with no
                            // parsing.
                            reportlist.Items[11].SubItems[2].Text = segments[segments.Length - 1];
                        }
                        else if (response.Contains("scaled loop B"))
                        {
                            reportlist.Items[12].SubItems[2].Text = segments[segments.Length - 1];
                        }
                        else if (response.Contains("rectifier_f") && response.Contains("="))
                        {
                            // The filtered cathodic values are copied as text. "rectifier_f" and
                            // "shunt_f" are tested before "rectifier" and "shunt", which would
                            // otherwise also match them.
                            cathodicreportlist.Items[7].SubItems[2].Text = segments[segments.Length - 1];
                            break;
                        }
                        else if (response.Contains("shunt_f") && response.Contains("="))
                        {
                            cathodicreportlist.Items[8].SubItems[2].Text = segments[segments.Length - 1];
                            break;
                        }
                        else if (response.Contains("amps_f") && response.Contains("="))
                        {
                            cathodicreportlist.Items[9].SubItems[2].Text = segments[segments.Length - 1];
                            break;
                        }
                        else if (response.Contains("rectifier") && response.Contains("="))
                        {
                            // The raw rectifier and shunt readings are hex values shown in decimal
                            // in the first two cathodic rows.
                            int x = Convert.ToInt32(segments[segments.Length - 1], 16);
                            cathodicreportlist.Items[0].SubItems[2].Text = x.ToString();
                            break;
                        }
                        else if (response.Contains("shunt") && response.Contains("="))
                        {
                            int x = Convert.ToInt32(segments[segments.Length - 1], 16);
                            cathodicreportlist.Items[1].SubItems[2].Text = x.ToString();
                            break;
                        }
                        else if (response.Contains("Invalid: slave address needs to be in the range of 1-240"))
                        {
                            // The invalid DIP-switch Modbus ID sets ABORT first and then shows a
                            // blocking error dialog.
                            curCommand = SerialCommand.ABORT;
                            System.Windows.Forms.MessageBox.Show("The DIP switch is set to an Invalid Modbus ID. Please set it to a valid Modbus ID and reboot the device.\n\nValid Modbus IDs are 1 to 240.", "Invalid Modbus ID", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
						else if(response.Contains("Checkin already in progress") || response.Contains("No Neighbors in 5 Checkins"))
                        {
                                
                            // A check-in that is refused, or that finds no neighbours, resets the
                            // buttons and completes the command just as the instfreq1 line does.
                            a2forcecheckin.Text = "Update Reported Sensor Values";
                            a2forcecheckin_cathodic.Text = "Update Reported Sensor Values";
                            this.curCommand = SerialCommand.NONE;
                            break;
                        }
                        else if (response.Contains("alarmA_HighIsSet") && response.Contains("="))
                        {
                            // Each alarm flag value is copied as text from the last token into
                            // report rows 13 to 16.
                            reportlist.Items[13].SubItems[2].Text = segments[segments.Length - 1];
                            break;
                        }
                        else if (response.Contains("alarmA_LowIsSet") && response.Contains("="))
                        {
                            reportlist.Items[14].SubItems[2].Text = segments[segments.Length - 1];
                            break;
                        }
                        else if (response.Contains("alarmB_HighIsSet") && response.Contains("="))
                        {
                            reportlist.Items[15].SubItems[2].Text = segments[segments.Length - 1];
                            break;
                        }
                        else if (response.Contains("alarmB_LowIsSet") && response.Contains("="))
                        {
                            reportlist.Items[16].SubItems[2].Text = segments[segments.Length - 1];
                            break;
                        }
                        else if (response.Contains("CHECKINS HAVE BEEN ENABLED"))
                        {
                            // This mirrors the SENSOR case for this message, but curCommand is
                            // left unchanged.
                            sensorOn = false;

                            if (cal != null)
                                cal.sensorpower.Text = "Turn ON";
                        }
                        break;
                    }
                // Commands without a case here are ignored, and curCommand keeps its value.
                default:
                    {
                        break;
                    }
            }
        }
    }
}
