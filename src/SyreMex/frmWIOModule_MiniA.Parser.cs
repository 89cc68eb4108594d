/*
 * Interprets text received from the module and updates the form's cached settings, check-in data
 * and list views from it. A caller sets curCommand and sends a command through mbcommand or
 * SendCommand. Those methods spin with Application.DoEvents until StringParser sees the reply line
 * expected for that command and sets curCommand to NONE (or to ABORT on a zero error), or until a
 * timeout. When no command, or only CHECKIN, is pending, StringParser instead decodes hexadecimal
 * check-in fields into curCheckinData. updateModuleDataDisplayed and updateRelayControlButtons
 * then copy those values into reportlist rows and the relay button captions. curCommand is the
 * single field linking sender and parser, so only one command can be awaited at a time.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

namespace SyreMex
{
    public partial class frmWIOModule_MiniA : Form, IToolkitForm, ImportExport_PrimarySettings
    {
        
        
        
        /// <summary>
        /// Handles one chunk of received text. It first checks for a restart banner and the RETURN
        /// echo, then lets the branch for the pending curCommand pick values out of the line. Last,
        /// and only when NONE or CHECKIN was pending, it reads check-in fields. A recognised reply
        /// line ends a command by setting curCommand to NONE; lines that match nothing are ignored
        /// and leave the command pending.
        /// </summary>
        private void StringParser(string s)
        {
            // Separator arrays reused by the Split calls below.
            char[] linefeeds = { '\r', '\n' };
            char[] space = { ' ' };
            char[] colon = { ':' };
            char[] comma = { ',' };
            // Only trailing CR/LF is removed here; the untrimmed s is still what the banner and
            // RETURN checks look at, so a newline in s matters there even though line no longer
            // has one.
            string line = s.TrimEnd(linefeeds);
            
            // error handling Added Aug 2012: while troubleshooting crashes
            // zap the > chars
            line = line.Replace('>', ' ');
            // After '>' is replaced with spaces, trimming strips a leading prompt so Contains and
            // Substring see the reply itself, e.g. "> Key: abc" becomes "Key: abc".
            line = line.Trim();

            // Either of the two banner words anywhere in the raw text, together with "module" in
            // the cleaned line, is taken as the module announcing itself after a restart.
            if ((s.ToLower().Contains("fenletec") || s.ToLower().Contains("lanteria")) && line.ToLower().Contains("module"))
            {
                // At most one warning window is open at a time; a new one is created only if none
                // exists yet or the last one has been closed and disposed.
                if (rebootWarning == null || rebootWarning.IsDisposed)
                {
                    rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[49],frmRebootWarning.RB_MSG.DC);
                    rebootWarning.Show();
                    rebootWarning.BringToFront();
                }
            }

            // In RETURN mode the first text containing a newline completes the command, and
            // nothing else in that text is parsed.
            if (WIOMCommand.RETURN == curCommand && s.Contains("\n"))
            {
                curCommand = WIOMCommand.NONE;
                return;
            }
            string[] tokens;
            // Snapshot of the command before this line is handled; the check after the switch uses
            // it so the very line that completes a command is not parsed a second time as check-in
            // data.
            WIOMCommand pendingCommand = curCommand;
            switch(curCommand){
                case WIOMCommand.INFO:
                    {
                        // INFO replies arrive as several "Name: value" lines; each is split on ':'
                        // and skipped unless it gives exactly two parts, so a value that itself
                        // contains a colon is not used.
                        if (line.Contains("Vendor"))
                        {
                            tokens = line.Split(':');
                            if (2 == tokens.Length)
                            {
                                ToolkitLocale.HandleVendorName(this, tokens[1].Trim());
                            }
                        }
                        else if (line.Contains("AP Firmware"))
                        {
                            tokens = line.Split(':');
                            if (2 == tokens.Length)
                            {
                                tokens[1] = tokens[1].Trim();
                                tokens[1] = tokens[1].TrimStart('r');  // some versions lack the lowercase r
                                configlist.Items[0].SubItems[1].Text = tokens[1];
                                decimal num;
                                // Invariant culture makes "3.5" parse the same under any PC
                                // locale. Resetting curEngrRevison stops a revision from an
                                // earlier read being added to this new firmware number.
                                if (decimal.TryParse(tokens[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out num))
                                {
                                    curAPversion = num;
                                    curEngrRevison = 0;
                                }
                            }
                        }
                        else if (line.Contains("Engr. Revision"))
                        {
                            tokens = line.Split(':');
                            if (2 == tokens.Length)
                            {
                                tokens[1] = tokens[1].Trim();
                                // The revision is appended to the firmware text already shown in
                                // row 0, e.g. "3.5" becomes "3.5.12"; this relies on the AP
                                // Firmware line having arrived first.
                                configlist.Items[0].SubItems[1].Text += "." + tokens[1];
                                decimal num;
                                if (decimal.TryParse(tokens[1], out num))
                                {
                                    curEngrRevison = num;
                                }
                            }
                        }
                        else if (line.Contains("Radio Firmware"))
                        {
                            // The Radio Firmware line ends the INFO command, so the AP Firmware
                            // and Engr. Revision lines must already have been seen for the update
                            // checks below to use their values.
                            tokens = line.Split(':');
                            if (2 == tokens.Length)
                            {
                                tokens[1] = tokens[1].Trim();
                                tokens[1] = tokens[1].TrimStart('r');  // some versions lack the lowercase r
                                decimal number = 0;
                                number = decimal.Parse(tokens[1], System.Globalization.CultureInfo.InvariantCulture);

                                // number has the sleeping bit on => find 128 and subtract appropriately
                                if(number >= 128) {
                                    // Example: a reported 130 becomes 2 and is shown as "2
                                    // (sleeping)"; 127 and below are shown unchanged.
                                    number -= 128;
                                    tokens[1] = number.ToString() + " (sleeping)";
                                }
                                configlist.Items[1].SubItems[1].Text = tokens[1];
                                radioupdateAvailable.Visible = frmMain.checkforRadioUpdate("spiNode_300mw", number);
                                // The radio warning is visible exactly when the sleeping suffix
                                // was added above.
                                radioWarning.Visible = tokens[1].Contains("sleeping");
                                // Combines the two INFO values into one decimal by adding revision
                                // / 10000, e.g. firmware 3.5 with revision 12 gives 3.5012; a
                                // revision of 0 leaves the firmware number as it is.
                                decimal mainboardVersion = curAPversion;
                                if (0 != curEngrRevison)
                                {
                                    mainboardVersion += curEngrRevison / 10000;
                                }
                                updateAvailable.Visible = frmMain.checkforMainboardUpdate(ToolkitLocale.FirmwareLocation_WirelessRSD, mainboardVersion, false);
                                curCommand = WIOMCommand.NONE;
                            }
                        }
                    }
                    break;

                case WIOMCommand.RADIO:
                    {
                        // "NOT CONNECTED" is tested before "CONNECTED" because the second text is
                        // contained in the first; swapping the tests would report a disconnected
                        // radio as connected.
                        if (line.Contains("NOT CONNECTED"))
                        {
                            configlist.Items[3].SubItems[1].Text = "DISCONNECTED";
                            curCommand =  WIOMCommand.NONE;
                        }
                        else if (line.Contains("RSSI="))
                        {
                            // e.g. "RSSI=-67" shows "Connected -67dBm". sbyte limits accepted
                            // values to -128..127, others are ignored. The RSSI line does not end
                            // the command; the later CONNECTED line does.
                            tokens = line.Split('=');
                            sbyte number;
                            if (2 == tokens.Length && sbyte.TryParse(tokens[1], out number))
                            {
                                configlist.Items[3].SubItems[1].Text = "Connected " + number.ToString()+"dBm";
                            }
                        }
                        else if (line.Contains("CONNECTED"))
                        {
                            // Only the "Unknown" placeholder is replaced, so a signal strength
                            // written by an earlier RSSI line stays visible.
                            if (configlist.Items[3].SubItems[1].Text == "Unknown")
                            {
                                configlist.Items[3].SubItems[1].Text = "CONNECTED";
                            }
                            curCommand = WIOMCommand.NONE;
                        }
                        else if (line.Contains("* invalid operand"))
                        {
                            // An invalid-operand reply ends the command and puts row 3 back to the
                            // placeholder.
                            configlist.Items[3].SubItems[1].Text = "Unknown";
                            curCommand = WIOMCommand.NONE;
                        }
                    }
                    break;

                case WIOMCommand.RADIO_SHOW:
                    {
                        // Radio settings come one per line; each handled line updates one cur*
                        // field, and the uart1_baud line is treated as the end of the listing.
                        // Here the group number is the fourth space-separated word.
                        if (line.Contains("Radio group select"))
                        {
                            tokens = line.Split(' ');
                            int num;
                            if (int.TryParse(tokens[3], out num))
                            {
                                curRadioGroup = num;
                            }
                        }
                        else if (line.Contains("radio_power ="))
                        {
                            tokens = line.Split('=');
                            if (2 == tokens.Length)
                            {
                                tokens[1] = tokens[1].Trim();
                                // The power value arrives unsigned; the cast to short reinterprets
                                // 32768 and above as negative, so index 1 is chosen only when the
                                // unsigned reading is 65516 (-20), and any other value selects
                                // index 0.
                                ushort num = ushort.Parse(tokens[1]);
                                if (-20 == (short)num)   // -20dBm is the 100mW setting, comes as 0xFFE0
                                {
                                    curRadioRangeIdx = 1;
                                }
                                else
                                {
                                    curRadioRangeIdx = 0;
                                }
                            }
                        }
                        else if (line.Contains("radio_mode ="))
                        {
                            tokens = line.Split('=');
                            if (2 == tokens.Length)
                            {
                                tokens[1] = tokens[1].Trim();
                                int num;
                                if (int.TryParse(tokens[1], out num))
                                {
                                    // radio_mode is stored as a raw index with no range check
                                    // here.
                                    curRadioModeIdx = num;
                                }
                            }
                        }
                        else if (line.Contains("node_address ="))
                        {
                            tokens = line.Split('=');
                            if (2 == tokens.Length)
                            {
                                tokens[1] = tokens[1].Trim();
                                // The node address text is shown as received, without parsing.
                                configlist.Items[2].SubItems[1].Text = tokens[1];
                            }
                        }
                        else if (line.Contains("corporate ID ="))
                        {
                            tokens = line.Split('=');
                            if (2 == tokens.Length)
                            {
                                tokens[1] = tokens[1].Trim();
                                // hide this if encryption is on
                                if (!chkCryptoOn.Checked)
                                {
                                    // While the crypto checkbox is ticked the line is read but
                                    // curCorpID keeps its old value. Otherwise, text that does not
                                    // parse stores the unknown_uint marker.
                                    uint num = unknown_uint;
                                    if (uint.TryParse(tokens[1], out num))
                                    {
                                        curCorpID = num;
                                    }
                                    else
                                    {
                                        curCorpID = unknown_uint;
                                    }
                                }
                            }
                        }
                        else if (line.Contains("network ="))
                        {
                            tokens = line.Split('=');
                            if (2 == tokens.Length)
                            {
                                tokens[1] = tokens[1].Trim();
                                // e.g. "network = 19-" leaves "19", and (19 - 16) % 8 gives index
                                // 3. The C# remainder keeps the dividend's sign, so 10 gives -6,
                                // which the range check rejects along with any index past the
                                // combo box items.
                                tokens[1] = tokens[1].TrimEnd('-');     // remove "-" char
                                int baseNet;
                                if (int.TryParse(tokens[1], out baseNet))
                                {
                                    int netId = (baseNet - 16) % 8;
                                    if(netId >= 0 && netId < cbRadioNetwork.Items.Count){
                                        curNetworkIndex= netId;
                                    }                                    
                                }
                            }                            
                        }
                        else if (line.Contains("uart1_baud ="))
                        {
                            // Taken as the last line of the settings listing.
                            curCommand = WIOMCommand.NONE;
                        }
                    }
                    break;

                case WIOMCommand.RADIO_POWER:
                    {
                        // For the power, network/group and mode commands only the echoed "----...
                        // =" confirmation line matters; its value is not read.
                        if (line.Contains("----power ="))
                        {
                            curCommand = WIOMCommand.NONE;
                        }
                    }
                    break;

                case WIOMCommand.RADIO_CORPID:
                    {
                        if (line.Contains("----corporate ID ="))
                        {
                            // Assuming the line starts with the 18-character "----corporate ID ="
                            // prefix, Substring(19) drops that prefix plus one more character, and
                            // the next step drops the last four characters. The line therefore
                            // needs at least 23 characters.
                            string num = line.Substring(19);
                            num = num.Substring(0, num.Length - 4);
                            if (!chkCryptoOn.Checked)
                            {
                                uint number = unknown_uint;
                                if (uint.TryParse(num, out number))
                                {
                                    curCorpID = number;
                                }
                                else
                                {
                                    curCorpID = unknown_uint;
                                }
                            }
                            // Same rules as the show listing: the value is ignored while
                            // encryption is ticked, and the command ends either way.
                            curCommand = WIOMCommand.NONE;

                        }
                    }
                    break;

                case WIOMCommand.RADIO_KEY:
                    {
                        if (line.Contains("Key: "))
                        {
                            tbPassphrase.UseSystemPasswordChar = false;
                            // Takes everything after the first five characters, i.e. after "Key:
                            // ", so the cleaned line must begin with that label.
                            string text = line.Substring(5);
                            // Three outcomes: "Not Set" means encryption off; "Not Readable" means
                            // encryption on with the key hidden, shown as "<not shown>"; any other
                            // text is taken as the passphrase itself.
                            if ("Not Set" == text)
                            {
                                curEncryptionEnabled = 0;
                                curCryptoHide = 0;
                                curPassphrase = "";
                            }
                            else if ("Not Readable" == text)
                            {
                                curEncryptionEnabled = 1;
                                curCryptoHide = 1;
                                curPassphrase = "<not shown>";
                            }
                            else
                            {
                                curEncryptionEnabled = 1;
                                curCryptoHide = 0;
                                curPassphrase = text;
                            }
                            curCommand = WIOMCommand.NONE;
                        }
                        else if (line.Contains("Error "))    // the "Error" in "Error Opening"
                        {
                            curCommand = WIOMCommand.NONE;
                        }
                    }
                    break;

                case WIOMCommand.RADIO_NETWORK:
                case WIOMCommand.RADIO_GROUP:
                    {
                        if (line.Contains("----network group ="))
                        {
                            curCommand = WIOMCommand.NONE;
                        }
                    }
                    break;

                case WIOMCommand.RADIO_MODE:
                    {
                        if (line.Contains("----mode ="))
                        {
                            curCommand = WIOMCommand.NONE;
                        }
                    }
                    break;

                case WIOMCommand.RADIO_CAL:
                    {
                        if (line.Contains("key         ="))
                        {
                            tokens = line.Split('=');
                            int num;
                            // The calibration key is the hex value after '=', with its first two
                            // characters skipped after trimming, since hex parsing does not accept
                            // a prefix. The command ends only if that parses, and any value other
                            // than 8193 raises the calibration warning.
                            if (tokens[1].Length >= 2 && int.TryParse(tokens[1].Trim().Substring(2), System.Globalization.NumberStyles.HexNumber, null, out num))
                            {
                                curCommand = WIOMCommand.NONE;
                                if (8193 != num)
                                {
                                    MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }
                    }
                    break;

                case WIOMCommand.PROGRAM_LIST:
                case WIOMCommand.PROGRAM_ID:
                    {
						// The program listing and the ID query both read the "MODBUS Slave ID: n"
						// line. Only 1..240 is kept; an out-of-range or unparsable value leaves
						// curModbusId unchanged but still ends the command once the line splits
						// into two parts.
						if(line.Contains("MODBUS Slave ID")) {
							tokens = line.Split(colon, StringSplitOptions.RemoveEmptyEntries);
							if(2 == tokens.Length) {
								byte b;
								if(byte.TryParse(tokens[1], out b)) {
									if(b > 0 && b < 241) {
										curModbusId = b;
									}
								}
								curCommand = WIOMCommand.NONE;
							}
						}
                    }
                    break;

                case WIOMCommand.CHECKIN_INTERVAL:
                    {
                        // Split on single spaces, the reply must give exactly six words; the
                        // fifth, after "to", is the seconds value, kept only within 5..7200.
                        // Doubled spaces would add empty words and change the count.
                        if (line.Contains("Checkin Interval set to"))
                        {
                            tokens = line.Split(space);
                            if (6 == tokens.Length)
                            {
                                uint num;
                                if (uint.TryParse(tokens[4], out num))
                                {
                                    if(num >= 5 && num <= 7200) {
                                        curCheckinIntSeconds = num;
                                    }
                                }
                                curCommand = WIOMCommand.NONE;
                            }
                        }
                    }
                    break;

                case WIOMCommand.PROGRAM_RELAY:
                    {
                        // e.g. "Relay Output 2 set HIGH" gives five words: relay 2 becomes index
                        // 1, and HIGH stores 1 while any other last word stores 0. The list and
                        // button captions are refreshed at once.
                        if (line.Contains("Relay Output") && (line.Contains("set LOW") || line.Contains("set HIGH")))
                        {
                            //if we are responding to a command (don't rely on toolkit vars)
                            tokens = line.Split(space, StringSplitOptions.RemoveEmptyEntries);
							int num;
                            if (5 == tokens.Length && int.TryParse(tokens[2], out num))
                            {
                                curCheckinData.setRelayOutput(num - 1, (ushort)((tokens[4] == "HIGH") ? 1 : 0));
                                curCommand = WIOMCommand.NONE;
                                updateModuleDataDisplayed();
                                updateRelayControlButtons();
                            }
                        }
                    }
                    break;

                    case WIOMCommand.STATECHANGE:
                    {
                        // Exactly four space-separated words are expected, and the fourth is
                        // stored as text. A value containing a space gives more words and leaves
                        // the command pending.
                        if (line.Contains("State Change Checkin"))
                        {
                            tokens = line.Split(space);
                            if (4 == tokens.Length)
                            {
                                curStateChangeCheckin = tokens[3];
                                curCommand = WIOMCommand.NONE;
                            }
                        }
                    }
                    break;
                case WIOMCommand.STATELATCH:
                    {
                        if (line.Contains("State Change Latch"))
                        {
                            // Splitting on spaces and colons, e.g. "State Change Latch 1: low=10
                            // high=20", gives six tokens: the channel at index 3, then low and
                            // high as the text after '='. "OFF" clears that channel's latch. If
                            // stateLatchfrm is null the values are dropped. Only the line for
                            // channel 2 finishes the command; lines for other channels keep it
                            // pending.
                            tokens = line.Split(new char[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                            if (4 < tokens.Length)
                            {
                                int ndx;
                                if (int.TryParse(tokens[3], out ndx))
                                {
                                    if (tokens[4] == "OFF")
                                    {
                                        stateLatchfrm?.setChannelLatch(ndx, false, 0, 0);
                                    }
                                    else
                                    {
                                        int lowval, hival;
                                        if (6 == tokens.Length)
                                        {
                                            if (int.TryParse(tokens[4].Substring(tokens[4].IndexOf('=') + 1), out lowval))
                                            {
                                                if (int.TryParse(tokens[5].Substring(tokens[5].IndexOf('=') + 1), out hival))
                                                {
                                                    stateLatchfrm?.setChannelLatch(ndx, true, lowval, hival);
                                                }
                                            }
                                        }
                                    }
                                    //if it is ai2, command complete
                                    if(ndx == 2){
                                        curCommand = WIOMCommand.NONE;
                                    }
                                }
                            }                            
                        }
                    }
                    break;

                case WIOMCommand.DEVNAME:
                    {
                        // "DEVICE NAME set to" alone (four words) means an empty name, and a fifth
                        // word is the name. A name with spaces gives more words and leaves the
                        // command pending.
                        if (line.Contains("DEVICE NAME set to"))
                        {
                            tokens = line.Split(space);
                            if (4 == tokens.Length)
                            {
                                curNodeName = "";
                                curCommand = WIOMCommand.NONE;
                            }
                            else if (5 == tokens.Length)
                            {
                                curNodeName = tokens[4].Trim();
                                curCommand = WIOMCommand.NONE;
                            }
                        }
                    }
                    break;

                case WIOMCommand.PROGRAM_COUNTCLR:
                    {
                        // e.g. "Counter 2 Cleared to 0x00000000" gives five words; counter 2 is
                        // index 1, and its cached value is zeroed without waiting for a check-in.
                        if (line.Contains("Counter") && line.Contains("Cleared to 0x00000000"))
                        {
                            //if we are responding to a command (don't rely on toolkit vars)
                            tokens = line.Split(space, StringSplitOptions.RemoveEmptyEntries);
							int num;
							if (5 == tokens.Length && int.TryParse(tokens[1], out num)) {
								curCheckinData.setCounter(num - 1, 0);
								curCommand = WIOMCommand.NONE;
								updateModuleDataDisplayed();
							}
                        }
                    }
                    break;

                case WIOMCommand.PROGRAM_DEBOUNCE:
                    {
                        // e.g. "Debounce: 200, 200" is split on the colon, then on the comma, into
                        // the values for indexes 0 and 1. Both must parse as ushort for anything
                        // to be stored and the command to end.
                        if (line.Contains("Debounce: "))
                        {
                            tokens = line.Split(colon, StringSplitOptions.RemoveEmptyEntries);
                            if (2 == tokens.Length)
                            {
                                tokens = tokens[1].Trim().Split(comma,StringSplitOptions.RemoveEmptyEntries);
								if(2 == tokens.Length) {
									// Debounce: 200, 200
									ushort[] vals = new ushort[2];
									if(ushort.TryParse(tokens[0], out vals[0]) && ushort.TryParse(tokens[1], out vals[1])) {
										curCheckinData.setDebounce(0, vals[0]);
										curCheckinData.setDebounce(1, vals[1]);
										curCommand = WIOMCommand.NONE;
									}
								}
                            }
                        }
                    }
                    break;

                case WIOMCommand.PROGRAM_COMMFAIL:
                    {
                        if (line.Contains("Comm Failsafe set to"))
                        {
                            // The value is the fifth word, kept only if it parses as a byte and
                            // matches an entry of the comm failsafe combo box; otherwise the time
                            // becomes 0. The command ends on this line even when the word count is
                            // not six, leaving the time unchanged; "is OFF" also gives 0.
                            tokens = line.Split(space);
                            if (6 == tokens.Length)
                            {
                                byte outbyte;
                                if (byte.TryParse(tokens[4], out outbyte) && cbCommFailSafeTime.Items.Contains(tokens[4]))
                                {
                                    curCommFSTime = outbyte;
                                }
                                else
                                {
                                    curCommFSTime = 0;
                                }
                            }
                            curCommand = WIOMCommand.NONE;
                        }
                        else if (line.Contains("Comm Failsafe is OFF"))
                        {
                            curCommFSTime = 0;
                            curCommand = WIOMCommand.NONE;
                        }
                    }
                    break;

                case WIOMCommand.PROGRAM_MESGFAIL:
                    {
                        if (line.Contains("Mesg Failsafe set to"))
                        {
                            // Same rules as the comm failsafe reply, checked against the message
                            // failsafe combo box.
                            tokens = line.Split(space);
                            if (6 == tokens.Length)
                            {
                                byte outbyte;
                                if (byte.TryParse(tokens[4], out outbyte) && cbMsgFailSafeTime.Items.Contains(tokens[4]))
                                {
                                    curMsgFSTime = outbyte;
                                }
                                else
                                {
                                    curMsgFSTime = 0;
                                }
                            }
                            curCommand = WIOMCommand.NONE;
                        }
                        else if (line.Contains("Mesg Failsafe is OFF"))
                        {
                            curMsgFSTime = 0;
                            curCommand = WIOMCommand.NONE;
                        }
                    }
                    break;

                case WIOMCommand.PROGRAM_FAILMASK:
                    {
                        if (line.Contains("FailMask"))
                        {
                            // The hex text after the last colon becomes the relay fail mask, e.g.
                            // "03" gives 3; text that does not parse stores 0 rather than keeping
                            // the old mask.
                            tokens = line.Split(colon);
                            if(tokens.Length >= 2) {
                                byte failmask;
                                if (byte.TryParse(tokens[tokens.Length-1], System.Globalization.NumberStyles.HexNumber, null, out failmask))
                                {
                                    curCheckinData.set_RLY_failmask(failmask);
                                }
                                else
                                {
                                    curCheckinData.set_RLY_failmask(0);
                                }
                                curCommand = WIOMCommand.NONE;
                            }
                        }
                    }
                    break;

                case WIOMCommand.SCALE_ADJ:
                case WIOMCommand.SCALE_ADJ_SHOW_ALL:
                    {
                        if (line.Contains("SCALE_ADJ") && line.Contains("Ch="))
                        {
                            byte tmpChannel = 0;
							float tmpFloat = 0.0f;
                            // The second and third space-separated words carry values after '=':
                            // the channel and the adjustment. A part that fails to parse stays 0,
                            // so channel 0 or an adjustment of 0 is stored in that case.
                            tokens = line.Split(space);
                            if (3 <= tokens.Length)
                            {
                                string[] paramToks = tokens[1].Split('=');
                                if(2 <= paramToks.Length)
                                {
                                    byte.TryParse(paramToks[1], out tmpChannel); 
                                }
                                paramToks = tokens[2].Split('=');
                                if (2 <= paramToks.Length)
                                {
                                    float.TryParse(paramToks[1], out tmpFloat);
                                }
                                curCheckinData.setAnalog_Adjust_Float(tmpChannel, tmpFloat);
                            }

                            // although only necessary for SHOW ALL, it can't hurt to test every response for SCALE_ADJ
                            if (curCommand == WIOMCommand.SCALE_ADJ)
                            {
                                curCommand = WIOMCommand.NONE;
                            }
                            else if (curCommand == WIOMCommand.SCALE_ADJ_SHOW_ALL)
                            {
                                if (tmpChannel >= 0)
                                {
                                    curCommand = WIOMCommand.NONE;
                                }
                            }
                        }
                    }
                    break;

                case WIOMCommand.SCALE:
                case WIOMCommand.SCALE_SHOW_ALL:
                    {
                        if (line.Contains("SCALE") && line.Contains("Ch="))
                        {
                            byte tmpChannel = 0; float tmpFloat = 0.0f;
                            float hi = 0.0f, low = 0.0f;
                            // "SCALE" also matches SCALE_ADJ lines, but this branch runs only
                            // while a SCALE command is pending. The second word gives the channel;
                            // the third and fourth give the low and high limits after '=', and a
                            // failed parse stores 0 for that limit.
                            tokens = line.Split(space);
                            if (3 <= tokens.Length)
                            {
                                string[] paramToks = tokens[1].Split('=');
                                if (2 <= paramToks.Length)
                                {
                                    byte.TryParse(paramToks[1], out tmpChannel);
                                }

                                // "Disabled" as the third word stores 0 for both the low and the
                                // high limit of the channel.
                                if (tokens[2] == "Disabled")
                                {
                                    curCheckinData.setAnalog_Scale_Low_Float(tmpChannel, 0.0f);
                                    curCheckinData.setAnalog_Scale_High_Float(tmpChannel, 0.0f);
                                }
                                else if (4 <= tokens.Length)
                                {
                                    paramToks = tokens[2].Split('=');
                                    if (2 <= paramToks.Length)
                                    {
                                        float.TryParse(paramToks[1], out low);
                                        curCheckinData.setAnalog_Scale_Low_Float(tmpChannel, low);
                                    }
                                    paramToks = tokens[3].Split('=');
                                    if (2 <= paramToks.Length)
                                    {
                                        float.TryParse(paramToks[1], out hi);
                                        curCheckinData.setAnalog_Scale_High_Float(tmpChannel, hi);
                                    }
                                }

                                // although only necessary for SHOW ALL, it can't hurt to test every response for SCALE
                                if (curCommand == WIOMCommand.SCALE)
                                {
                                    curCommand = WIOMCommand.NONE;
                                }
                                else if (curCommand == WIOMCommand.SCALE_SHOW_ALL)
                                {
                                    if (tmpChannel >= 0)
                                    {
                                        curCommand = WIOMCommand.NONE;
                                    }
                                }
                            }
                        }
                    }
                    break;

                case WIOMCommand.SENSOR_ZERO:
                case WIOMCommand.SENSOR_ZERO_SHOW:
                case WIOMCommand.SENSOR_ZERO_RESET:
                    {
                        if (line.Contains("ZERO:"))
                        {
                            // An OFFS line of three words carries the offset after '=' in its
                            // third word. The zero form shows it and, if its entered zero value
                            // parses, shows the non-zeroed reading as that value minus the offset,
                            // e.g. 12.5 and 2.0 give 10.5. An ERROR line sets ABORT, which makes
                            // mbcommand return false.
                            tokens = line.Split(space);
                            if ((3 == tokens.Length)&&(line.Contains("OFFS")))
                            {
                                string[] paramToks = tokens[2].Split('=');
                                decimal tmpVal;
                                if(decimal.TryParse(paramToks[1], out tmpVal))
                                {
                                    zerofrm.lbloffset.Text = "Zero Offset: " + tmpVal.ToString() + " " + zerofrm.unitslow.Text;
                                    if (decimal.TryParse(zerofrm.zeroval.Text, out tmpVal))
                                    {
                                        tmpVal -= decimal.Parse(paramToks[1]);
                                        zerofrm.lblnonzeroed.Text = "Non-Zeroed Reading: " + tmpVal.ToString() + " " + zerofrm.unitslow.Text;
                                    }
                                    curCommand = WIOMCommand.NONE;
                                }
                            }
                            else if (line.Contains("ERROR"))
                            {
                                curCommand = WIOMCommand.ABORT;
                            }
                        }
                    }
                    break;


                default:
                    break;
            }

            // checkin data is only parsed while no command response is expected
            if (WIOMCommand.NONE != pendingCommand && WIOMCommand.CHECKIN != pendingCommand)
            {
                return;
            }

            // Check-in fields are "name=hex" pairs: the value is the part after the last '=', and
            // the channel is the last character of the part before it. Only the first matching
            // test in this chain runs per line, so test order matters where one name contains
            // another.
            if (line.Contains("ai_mode_mask="))
            {
                tokens = line.Split('=');
                // e.g. "ai_mode_mask=05" gives mask 5.
                byte mask = System.Convert.ToByte(tokens[tokens.Length - 1], 16);
                curCheckinData.Analog_Mode_Mask = mask;
            }
            else if (line.Contains("ai0="))
            {
                tokens = line.Split('=');
                // The unit suffix is removed before hex parsing, e.g. "ai0=01F4mV" yields 500 on
                // channel 0; only readings marked mV are stored, so a uA reading is parsed and
                // then dropped.
                ushort num = System.Convert.ToUInt16(tokens[tokens.Length - 1].Replace("uA","").Replace("mV","").Trim(), 16);
                int channel = int.Parse(tokens[tokens.Length-2].Substring(tokens[tokens.Length-2].Length-1,1));
                if (line.Contains("mV"))
                {
                    curCheckinData.setAnalog_Reading_mV(channel, num);
                }
            }
            else if (line.Contains("di0=") || line.Contains("di1="))
            {
                tokens = line.Split('=');
                ushort num = System.Convert.ToUInt16(tokens[tokens.Length - 1], 16);
                int channel = int.Parse(tokens[tokens.Length - 2].Substring(tokens[tokens.Length-2].Length-1,1));
                curCheckinData.setDigitalInput(channel, num);
            }
            else if (line.Contains("do0=") || line.Contains("do1="))
            {
                tokens = line.Split('=');
                ushort num = System.Convert.ToUInt16(tokens[tokens.Length - 1], 16);
                int channel = int.Parse(tokens[tokens.Length - 2].Substring(tokens[tokens.Length - 2].Length - 1, 1));
                // Relay states from a check-in refresh the list and buttons straight away, unlike
                // the inputs and counters.
                curCheckinData.setRelayOutput(channel, num);
                updateModuleDataDisplayed();
                updateRelayControlButtons();
            }
            else if (line.Contains("scaled0="))
            {
                tokens = line.Split('=');
                // get the hex data, into bytes, then convert to float
                float num = System.BitConverter.ToSingle( System.BitConverter.GetBytes( System.Convert.ToUInt32(tokens[tokens.Length-1], 16)),0);
                int channel = int.Parse(tokens[tokens.Length - 2].Substring(tokens[tokens.Length - 2].Length - 1, 1));
                curCheckinData.setAnalog_Scaled_Reading(channel, num);
            }
            else if (line.Contains("counter0=") || line.Contains("counter1="))
            {
                tokens = line.Split('=');
                uint num = System.Convert.ToUInt32(tokens[tokens.Length - 1], 16);
                int channel = int.Parse(tokens[tokens.Length - 2].Substring(tokens[tokens.Length - 2].Length - 1, 1));
                curCheckinData.setCounter(channel, num);
            }
            else if (line.Contains("instfreq0") || line.Contains("instfreq1"))
            {
                tokens = line.Split('=');
                ushort num = System.Convert.ToUInt16(tokens[tokens.Length - 1], 16);
                int channel = int.Parse(tokens[tokens.Length - 2].Substring(tokens[tokens.Length - 2].Length - 1, 1));
                curCheckinData.setInstFreq(channel, num);
            }
            else if (line.Contains("freq0") || line.Contains("freq1"))
            {
                tokens = line.Split('=');
                ushort num = System.Convert.ToUInt16(tokens[tokens.Length - 1], 16);
                int channel = int.Parse(tokens[tokens.Length - 2].Substring(tokens[tokens.Length - 2].Length - 1, 1));
                curCheckinData.setAvgFreq(channel, num);
            }
            else if (line.Contains("Cnt/Minute0") || line.Contains("Cnt/Minute1"))
            {
                tokens = line.Split('=');
                ushort num = System.Convert.ToUInt16(tokens[tokens.Length - 1], 16);
                int channel = int.Parse(tokens[tokens.Length - 2].Substring(tokens[tokens.Length - 2].Length - 1, 1));
                curCheckinData.setCPM(channel, num);
            }
            else if (line.Contains("battery"))
            {
                tokens = line.Split(' ');
                // The battery reading is the last word in parentheses, e.g. "(3300mV)" becomes
                // "3300" in row 14. This line also sets curCommand to NONE, ending a CHECKIN wait,
                // and refreshes rows 0–13, so it marks the end of a check-in.
                if (tokens[tokens.Length-1].EndsWith(")"))
                {
                    tokens[tokens.Length-1] = tokens[tokens.Length - 1].Trim(new char[] { '(', ')' });
                    reportlist.Items[14].SubItems[2].Text = tokens[tokens.Length - 1].Replace("mV", "");
                    btnUpdate.Text = "Update Reported Sensor Values";
                    curCommand = WIOMCommand.NONE;
                    updateModuleDataDisplayed();
                }
            }

            // Added for spontaneous message 2/18/13            
            if (line.Contains("Relay Output"))
            {
                //if we are responding to a command (don't rely on toolkit vars)
                if (line.Contains("set LOW") || line.Contains("set HIGH"))
                {
                    // Relay reports that arrive without a command update the cache the same way as
                    // a PROGRAM_RELAY reply. While any command other than CHECKIN is pending, the
                    // early return above keeps this block from running, so a reply is handled only
                    // once.
                    tokens = line.Split(space, StringSplitOptions.RemoveEmptyEntries);
					int num;
					if(5 == tokens.Length && int.TryParse(tokens[2], out num)) {
						curCheckinData.setRelayOutput(num - 1, (ushort)((tokens[4] == "HIGH") ? 1 : 0));
						updateModuleDataDisplayed();
						updateRelayControlButtons();
					}
                }
            }

        }
        /// <summary>
        /// Copies cached check-in values into column 2 of reportlist rows 0–13; the order of these
        /// assignments must match the row labels of reportlist, and row 14 is filled by the battery
        /// line in StringParser.
        /// </summary>
        private void updateModuleDataDisplayed()
        {
                reportlist.Items[0].SubItems[2].Text = ((decimal)(curCheckinData.getAnalog_Reading_mV(0))).ToString();
                reportlist.Items[1].SubItems[2].Text = (curCheckinData.getDigitalInput(0)).ToString();
                reportlist.Items[2].SubItems[2].Text = (curCheckinData.getDigitalInput(1)).ToString();
                reportlist.Items[3].SubItems[2].Text = (curCheckinData.getRelayOutput(0)).ToString();
                reportlist.Items[4].SubItems[2].Text = (curCheckinData.getRelayOutput(1)).ToString();
                reportlist.Items[5].SubItems[2].Text = (curCheckinData.getAnalog_Scaled_Reading(0)).ToString();
                reportlist.Items[6].SubItems[2].Text = (curCheckinData.getCounter(0)).ToString();
                reportlist.Items[7].SubItems[2].Text = (curCheckinData.getCounter(1)).ToString();
                reportlist.Items[8].SubItems[2].Text = (curCheckinData.getAvgFreq(0)).ToString();
                reportlist.Items[9].SubItems[2].Text = (curCheckinData.getInstFreq(0)).ToString();
                reportlist.Items[10].SubItems[2].Text = (curCheckinData.getCPM(0)).ToString();
                reportlist.Items[11].SubItems[2].Text = (curCheckinData.getAvgFreq(1)).ToString();
                reportlist.Items[12].SubItems[2].Text = (curCheckinData.getInstFreq(1)).ToString();
                reportlist.Items[13].SubItems[2].Text = (curCheckinData.getCPM(1)).ToString();
                // 14 will never be updated by checkin as it is AI2, battery voltage
        }

        /// <summary>
        /// Each relay button offers the opposite of the cached state: 0 shows the energize caption,
        /// any other value the de-energize caption.
        /// </summary>
        private void updateRelayControlButtons()
        {
            if (curCheckinData.getRelayOutput(0) == 0)
            {
                btnRelay1.Text = ENERGIZE_RELAY1;
            }
            else
            {
                btnRelay1.Text = DEENERGIZE_RELAY1;
            }

			if(curCheckinData.getRelayOutput(1) == 0) {
				btnRelay2.Text = ENERGIZE_RELAY2;
			}
			else {
				btnRelay2.Text = DEENERGIZE_RELAY2;
			}
        }

        /// <summary>
        /// Resets every row, including the battery row 14, to the "Unknown" placeholder.
        /// </summary>
        private void clearModuleDataDisplayed()
        {
            for (int i = 0; i < reportlist.Items.Count; i++)
            {
                reportlist.Items[i].SubItems[2].Text = "Unknown";
            }
        }
        /// <summary>
        /// Sends cmdstring and blocks the caller until the parser sets curCommand to NONE (true) or
        /// to ABORT (false), or until timeout seconds pass (false). Application.DoEvents keeps the
        /// UI message loop running during the wait. A null or closed port returns false at once
        /// without touching curCommand.
        /// </summary>
        public bool mbcommand(WIOMCommand cmd, string cmdstring, int timeout)
        {
			if(serialPort?.IsOpen ?? false) {
				// At 2400 baud the wait is doubled, e.g. 5 seconds becomes 10.
				if(2400 == serialPort.BaudRate) timeout *= 2;
				DateTime endTime = DateTime.Now.AddSeconds(timeout);
				// curCommand is set before sending so that a reply arriving quickly is matched
				// against this command.
				curCommand = cmd;
				SendString(cmdstring);
				while(WIOMCommand.NONE != curCommand && WIOMCommand.ABORT != curCommand) {
					Application.DoEvents();
					if(DateTime.Now >= endTime) break;
				}
				// On timeout curCommand is left as it was; SendCommand is what clears it.
				if((DateTime.Now >= endTime) || (WIOMCommand.ABORT == curCommand)) return false;
				return true;
			}
			else return false;
        }
        public bool SendCommand(WIOMCommand cmd, string cmdstring, int timeout)
        {
			// With a visible busy dialog, a failed attempt is retried until one succeeds or the
			// dialog is cancelled or disposed, in which case curCommand is cleared and false
			// returned. Otherwise a single attempt is made, and a failure clears curCommand so
			// later lines are parsed as check-in data again.
			bool success = true;
			if(busyWait != null && busyWait.Visible) {
				while(!mbcommand(cmd, cmdstring, timeout)) {
					busyWait.HandleTimeout();
					if(busyWait.WasCancelled || busyWait.Disposing || busyWait.IsDisposed) {
						curCommand = WIOMCommand.NONE;
						return false;
					}
				}
			}
			else {
				success = mbcommand(cmd, cmdstring, timeout);
				if(!success) curCommand = WIOMCommand.NONE;
			}

			//this hides the old status display
			mbstatuslabel.Text = "";

			return success;
        }

		/// <summary>
		/// The refresh button hands off to the busy-wait refresh routine.
		/// </summary>
		private void btnRefreshInfo_Click(object sender, EventArgs e) {
			RefreshInfo_BusyWait();
		}



    }
}
