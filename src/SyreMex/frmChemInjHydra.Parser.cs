/*
 * Turns each reply line from the controller's console into form state. StringParser looks at
 * curCommand, the command awaiting its answer, and fills mbconfiglist rows, the radio and
 * encryption controls and the cic_data injection record. It sets curCommand back to NONE, or to
 * ABORT, when the line that ends that answer arrives. Replies to setting and show commands go
 * through parseSetting, while checkin reports, handled under NONE and CHECKIN, use their own
 * lowercase, partly hexadecimal format decoded with hexFloat. Radio firmware parsing sets the
 * feature flags that later branches and cryptoSet_Click consult, and the passphrase and
 * corporateID fields kept by the parser let cryptoSet_Click skip commands that would change
 * nothing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace SyreMex
{
    // frmChemInjHydra: the reply parser and the handlers that the designer wires but no first-commit file holds.
    // The parser follows the sibling parsers of frmChemInj and frmChemInjSP (same controller family and console);
    // "cic N ..." replies are "NAMEn = value" lines, n the injection 0-5.
    public partial class frmChemInjHydra
    {
        /// <summary>
        /// Handles one received line and keeps no buffer, so each branch must recognise its line by
        /// a marker substring and decide from that line alone whether the pending command is
        /// answered. Leaving curCommand unchanged means more lines are still expected.
        /// </summary>
        private void StringParser(string s)
        {
            char[] replaceChars = new char[] { '\r', '\n' };
            char[] delimiterChars = new char[] { ':' };
            char[] delimiterChars3 = new char[] { ' ' };
            // Line endings are trimmed and every '>' becomes a space, so a '>' at either end
            // disappears with the final Trim; e.g. "> CONNECTED\r\n" becomes "CONNECTED".
            string returned = s.TrimEnd(replaceChars);
            returned = returned.Replace('>', ' ');
            returned = returned.Trim();

            // This check runs on the raw line before the switch, so the reboot warning can appear
            // during any command. Only one warning window exists at a time: a new one is made only
            // when none was made yet or the last one was closed.
            if (s.ToLower().Contains("fenletec") || s.ToLower().Contains("freewave"))
            {
                if (returned.ToLower().Contains("module"))
                {
                    if (rebootWarning == null || rebootWarning.IsDisposed)
                    {
                        rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[23], frmRebootWarning.RB_MSG.DC);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }
            }

            // Inside a case the marker tests run in order and the first match wins, so a marker
            // that is a substring of another must be tested after it.
            switch (curCommand)
            {
                case CICommand.INFO:
                    if (returned.Contains("Device Name"))
                    {
                        // Exactly two parts are required, so a value that itself holds a colon
                        // makes the line be ignored.
                        string[] tmp = returned.Split(delimiterChars);
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        tmp[1] = tmp[1].Trim();
                        // The type shown here is read back on the AP firmware line to choose the
                        // V2 or non-V2 update check, so the device name line must be parsed first
                        // for that choice to be right.
                        if (tmp[1] == "CHEMICAL INJECTION CONTROLLER HYDRA")
                        {
                            mbconfiglist.Items[0].SubItems[1].Text = "CIC Hydra";
                        }
                        else if (tmp[1] == "CHEMICAL INJECTION CONTROLLER HYDRA V2")
                        {
                            mbconfiglist.Items[0].SubItems[1].Text = "CIC Hydra V2";
                        }
                        else
                        {
                            curCommand = CICommand.ABORT;
                            MessageBox.Show("A different device type has been detected.\n\n" +
                                "Please confirm that the connected device is a Chemical Injection Controller Hydra\n\n" +
                                "Details:\n" +
                                "  Supported Device Type: CHEMICAL INJECTION CONTROLLER HYDRA\n" +
                                "  Detected Device Type  : " + tmp[1], "Device Type Conflict", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    else if (returned.Contains("AP Firmware"))
                    {
                        string[] tmp = returned.Split(delimiterChars);
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        // A leading 'r' is stripped, e.g. " r2.51" becomes "2.51"; if TryParse
                        // still fails, curAPversion becomes 0.
                        tmp[1] = tmp[1].Trim().TrimStart('r');
                        mbconfiglist.Items[4].SubItems[1].Text = tmp[1];
                        decimal.TryParse(tmp[1], NumberStyles.Number, CultureInfo.InvariantCulture, out curAPversion);
                        updateAvailable.Visible = frmMain.checkforMainboardUpdate(mbconfiglist.Items[0].SubItems[1].Text.Contains("V2")
                            ? "Chemical_Injection_HydraV2" : "Chemical_Injection_Hydra", curAPversion, false);
                    }
                    else if (returned.Contains("Radio Firmware"))
                    {
                        string[] tmp = returned.Split(delimiterChars);
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        decimal radioVersion;
                        tmp[1] = tmp[1].Trim().TrimStart('r');
                        decimal.TryParse(tmp[1], NumberStyles.Number, CultureInfo.InvariantCulture, out radioVersion);
                        curRADIOversion = radioVersion;

                        // A version of 0, which is also what a failed parse gives, is taken as no
                        // radio: the row shows N/A and identification ends without touching the
                        // feature flags.
                        if (radioVersion == 0.0m)
                        {
                            mbconfiglist.Items[5].SubItems[1].Text = "N/A";
                            radio_detected = false;
                            curCommand = CICommand.NONE;
                            return;
                        }
                        radio_detected = true;

                        // Values of 128 and above carry a sleep flag: e.g. 130.5 gives 2.5, shown
                        // as "2.5 (sleeping)", and the thresholds below use 2.5. radioWarning is
                        // shown from that same suffix.
                        if (radioVersion >= 128)
                        {
                            radioVersion -= 128;
                            tmp[1] = radioVersion.ToString() + " (sleeping)";
                        }
                        mbconfiglist.Items[5].SubItems[1].Text = tmp[1];
                        // corpID support can only become true here and bootload support only
                        // false, so their other states come from elsewhere. range_mode_supported
                        // is assigned outright, and below 2.5 encryption is switched off together
                        // with the cryptoOn box.
                        if (radioVersion >= 2.38m)
                            radio_corpID_supported = true;
                        if (radioVersion < 2)
                            radio_bootload_supported = false;
                        range_mode_supported = (radioVersion >= 2.48m);
                        if (radioVersion < 2.5m)
                            encryption_supported = cryptoOn.Checked = cryptoOn.Enabled = false;

                        radioupdateAvailable.Visible = frmMain.checkforRadioUpdate("spiNode_300mw", radioVersion);
                        radioWarning.Visible = tmp[1].Contains("sleeping");
                        // The radio firmware line ends the INFO command.
                        curCommand = CICommand.NONE;
                    }
                    break;

                case CICommand.RADIO:
                    // "NOT CONNECTED" must be tested before "CONNECTED", which it contains.
                    if (returned.Contains("NOT CONNECTED"))
                    {
                        mbconfiglist.Items[3].SubItems[1].Text = "DISCONNECTED";
                        curCommand = CICommand.NONE;
                    }
                    else if (returned.Contains("RSSI="))
                    {
                        // An RSSI line fills the row but does not end the command; the CONNECTED
                        // line does, and it overwrites the row only while it still reads
                        // "Unknown", so an RSSI text such as "Connected -70dBm" stays.
                        string[] tmp = returned.Split('=');
                        sbyte val;
                        if (tmp.Length == 2 && sbyte.TryParse(tmp[1], out val))
                            mbconfiglist.Items[3].SubItems[1].Text = "Connected " + val.ToString() + "dBm";
                    }
                    else if (returned.Contains("CONNECTED"))
                    {
                        if (mbconfiglist.Items[3].SubItems[1].Text == "Unknown")
                            mbconfiglist.Items[3].SubItems[1].Text = "CONNECTED";
                        curCommand = CICommand.NONE;
                    }
                    else if (returned.Contains("* invalid operand"))
                    {
                        mbconfiglist.Items[3].SubItems[1].Text = "Unknown";
                        curCommand = CICommand.NONE;
                    }
                    break;

                case CICommand.RADIO_SHOW:
                    if (returned.Contains("Radio group select"))
                    {
                        // The group is the fourth space-separated word, e.g. "Radio group select
                        // 4" gives 4.
                        string[] tmp = returned.Split(delimiterChars3);
                        int val;
                        if (tmp.Length > 3 && int.TryParse(tmp[3], out val))
                            set_radiogroupbox(val);
                    }
                    else if (returned.Contains("radio_power ="))
                    {
                        string[] tmp = returned.Split('=');
                        if (tmp.Length != 2)
                        {
                            return;
                        }
                        // Trailing dashes are cut, and the text is read as unsigned and cast to
                        // short, so 65516 becomes -20. Only -20 counts as short range (list index
                        // 1); every other value shows Long Range (index 0).
                        short val = (short)UInt16.Parse(tmp[1].Trim().TrimEnd('-'));
                        mbconfiglist.Items[10].SubItems[1].Text = val.ToString();
                        if (range_mode_supported)
                        {
                            mbconfiglist.Items[11].SubItems[1].Text = val == -20 ? "Short Range" : "Long Range";
                            radiorangebox.SelectedIndex = val == -20 ? 1 : 0;
                        }
                        else
                            mbconfiglist.Items[11].SubItems[1].Text = "not supported";
                    }
                    else if (returned.Contains("node_address ="))
                    {
                        string[] tmp = returned.Split('=');
                        if (tmp.Length == 2)
                            mbconfiglist.Items[6].SubItems[1].Text = tmp[1].Trim().TrimEnd('-');
                    }
                    else if (returned.Contains("corporate ID ="))
                    {
                        string[] tmp = returned.Split('=');
                        // TryParse writes corporateID directly; cryptoSet_Click compares against
                        // it to skip resending an unchanged corporate ID.
                        if (tmp.Length != 2 || !int.TryParse(tmp[1].Trim().TrimEnd('-'), out corporateID))
                        {
                            return;
                        }
                        // While an encryption key is in use the row keeps "<Encrypted>". With
                        // encryption off, cryptoKey doubles as the corporate ID entry that
                        // cryptoSet_Click reads.
                        if (mbconfiglist.Items[7].SubItems[1].Text != "<Encrypted>")
                            mbconfiglist.Items[7].SubItems[1].Text = corporateID.ToString();
                        if (!cryptoOn.Checked)
                            cryptoKey.Text = corporateID.ToString();
                    }
                    else if (returned.Contains("network ="))
                    {
                        string[] tmp = returned.Split('=');
                        int val;
                        if (tmp.Length == 2 && int.TryParse(tmp[1].Trim().TrimEnd('-'), out val))
                            set_radionetworkbox(val);
                    }
                    else if (returned.Contains("uart1_baud ="))
                    {
                        // The uart1_baud line ends the radio listing, so any lines after it are
                        // handled by the NONE case.
                        curCommand = CICommand.NONE;
                    }
                    break;

                case CICommand.RADIO_POWER:
                    if (returned.Contains("----power ="))
                        curCommand = CICommand.NONE;
                    break;

                case CICommand.RADIO_CAL:
                    if (returned.Contains("key         ="))
                    {
                        string[] tmp = returned.Split('=');
                        int NODE_AUTH;
                        // The value's first two characters are skipped and the rest is read as
                        // hexadecimal; a value shorter than two characters, or one that does not
                        // parse, leaves the command pending.
                        if (tmp[1].Trim().Length < 2 || !int.TryParse(tmp[1].Trim().Substring(2), NumberStyles.HexNumber, null, out NODE_AUTH))
                        {
                            return;
                        }
                        // The command ends before the warning box, and only a value of exactly
                        // 0x2001 avoids the warning.
                        curCommand = CICommand.NONE;
                        if (NODE_AUTH != 0x2001)
                            MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    break;

                case CICommand.RADIO_GROUP:
                case CICommand.RADIO_NETWORK:
                    // Group and network changes share this end marker, and a rejected operand also
                    // ends either one.
                    if (returned.Contains("----network group =") || returned.Contains("* invalid operand"))
                        curCommand = CICommand.NONE;
                    break;

                case CICommand.RADIO_CORPID:
                    if (returned.Contains("----corporate ID ="))
                    {
                        // The corporate ID is cut by position: the first 19 characters and the
                        // last 4 are dropped, so the marker must start the line. corporateID keeps
                        // its old value if what remains is not a number.
                        string corp = returned.Substring(19);
                        corp = corp.Substring(0, corp.Length - 4);
                        if (mbconfiglist.Items[7].SubItems[1].Text != "<Encrypted>")
                            mbconfiglist.Items[7].SubItems[1].Text = corp;
                        if (!cryptoOn.Checked)
                            cryptoKey.Text = corp;
                        int.TryParse(corp, out corporateID);
                        curCommand = CICommand.NONE;
                    }
                    break;

                case CICommand.RADIO_KEY:
                    if (returned.Contains("Key: "))
                    {
                        // After a read the key is shown in plain text; crypto_hidePWField can mask
                        // it again.
                        cryptoKey.UseSystemPasswordChar = false;
                        string key = returned.Substring(5);
                        // "Not Set" means no key, so the box falls back to the corporate ID and
                        // passphrase is emptied. "Not Readable" means a write-only key, so a
                        // placeholder is shown and cryptoAP is ticked. Anything else is the
                        // readable key itself. cryptoSet_Click compares against passphrase to skip
                        // resending an unchanged key or an unneeded erase.
                        if (key == "Not Set")
                        {
                            cryptoOn.Checked = cryptoAP.Checked = false;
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
                        curCommand = CICommand.NONE;
                    }
                    break;

                case CICommand.CHECKIN_INTERVAL:
                    if (returned.Contains("Checkin Interval set to"))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        decimal interval;
                        // The value is the fifth of exactly six space-separated words, e.g.
                        // "Checkin Interval set to 15" plus one more word gives 15. The command
                        // ends even if the number fails to parse.
                        if (tmp.Length == 6 && decimal.TryParse(tmp[4], out interval))
                            set_checkinbox(interval);
                        curCommand = CICommand.NONE;
                    }
                    break;

                case CICommand.DEVNAME:
                    if (returned.Contains("DEVICE NAME set to"))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        // "DEVICE NAME set to" alone is four words, which means an empty name;
                        // with five words the name is the last one. Any other count, such as a
                        // name containing spaces, leaves the command pending.
                        if (tmp.Length == 4)
                        {
                            mbconfiglist.Items[2].SubItems[1].Text = "not set";
                            nodenamebox.Text = "";
                            curCommand = CICommand.NONE;
                        }
                        else if (tmp.Length == 5)
                        {
                            mbconfiglist.Items[2].SubItems[1].Text = tmp[4].Trim();
                            nodenamebox.Text = tmp[4].Trim();
                            curCommand = CICommand.NONE;
                        }
                    }
                    break;

                case CICommand.PROGRAM_ID:
                case CICommand.PROGRAM_LIST:
                case CICommand.PROGRAM_BAUD:
                case CICommand.PROGRAM_UART:
                    // The three PROGRAM lines can arrive under any of the four commands, and each
                    // command ends on its own line: PROGRAM_ID on the slave ID, PROGRAM_BAUD on
                    // the baud rate, and the UART mode line ends every one except PROGRAM_ID.
                    if (returned.Contains("MODBUS Slave ID"))
                    {
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        byte sid;
                        // Parsing as byte limits the slave ID to 0-255; any other value is ignored
                        // and the command stays pending.
                        if (tmp.Length == 2 && byte.TryParse(tmp[1], out sid))
                        {
                            mbconfiglist.Items[1].SubItems[1].Text = sid.ToString();
                            modbusidbox.Text = sid.ToString();
                            if (curCommand == CICommand.PROGRAM_ID)
                                curCommand = CICommand.NONE;
                        }
                    }
                    else if (returned.Contains("RS485 Baud Rate"))
                    {
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        int baud;
                        if (tmp.Length == 2 && int.TryParse(tmp[1], out baud))
                        {
                            set_baudbox(baud);
                            if (curCommand == CICommand.PROGRAM_BAUD)
                                curCommand = CICommand.NONE;
                        }
                    }
                    else if (returned.Contains("RS485 UART Mode"))
                    {
                        string[] tmp = returned.Split(delimiterChars, StringSplitOptions.RemoveEmptyEntries);
                        int uart;
                        // The UART mode is hexadecimal, e.g. "1A" gives 26.
                        if (tmp.Length == 2 && int.TryParse(tmp[1].Trim(), NumberStyles.HexNumber, null, out uart))
                        {
                            set_uartbox(uart);
                            if (curCommand != CICommand.PROGRAM_ID)
                                curCommand = CICommand.NONE;
                        }
                    }
                    break;

                case CICommand.CLOCK:
                    if (returned.Contains("Current Time:"))
                    {
                        DateTime ct;
                        // The time is everything after the first colon, so colons inside the time
                        // itself are kept. DateTime.TryParse uses the current culture, and a value
                        // that does not parse is taken as an unset clock and aborts.
                        if (DateTime.TryParse(returned.Substring(returned.IndexOf(':') + 1).Trim(), out ct))
                        {
                            clockselect.Value = ct;
                            curCommand = CICommand.NONE;
                        }
                        else
                        {
                            MessageBox.Show("The clock is not set.\nPlease set the clock to the current time.", "Clock Not Set",
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            curCommand = CICommand.ABORT;
                        }
                    }
                    break;

                case CICommand.CIC_ZERO:
                    if (returned.Contains("Total Volume Zeroed"))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        // The second space-separated word is the injection number. cic_data is
                        // updated for that injection, but the display refreshes only when it is
                        // the injection being shown.
                        int contno = int.Parse(tmp[1]);
                        cic_data.volPumpedThisPeriod[contno] = 0;
                        if (contno == curInjection) fillCICData(contno);
                        curCommand = CICommand.NONE;
                    }
                    break;

                case CICommand.CIC_CLEAR:
                    if (returned.Contains("Errors Cleared"))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        int contno = int.Parse(tmp[1]);
                        cic_data.ErrorStatus[contno] = 0;
                        if (contno == curInjection) fillCICErrorStatus(contno);
                        curCommand = CICommand.NONE;
                    }
                    break;

                case CICommand.CIC_PUMP:
                case CICommand.CIC_VALVE:
                    if (returned.StartsWith("CIC ") && (returned.Contains(" PUMP ") || returned.Contains(" VALVE ")))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        // The injection number is the third-from-last word and the state is the
                        // last. A pump line also needs a number in that position, and it sets the
                        // single pumpOn flag that all injections share.
                        int contno = int.Parse(tmp[tmp.Length - 3]);
                        if (returned.Contains(" PUMP "))
                            cic_data.pumpOn = tmp[tmp.Length - 1] == "ON";
                        else
                            cic_data.valveOpen[contno] = tmp[tmp.Length - 1] == "OPEN";
                        fillCICRelayStatus();
                        curCommand = CICommand.NONE;
                    }
                    break;

                // Each of these ends on the first line that parseSetting accepts, whichever
                // setting that line names.
                case CICommand.CIC_MODE:
                case CICommand.CIC_CONTRHR:
                case CICommand.CIC_PRESS_SENSOR:
                case CICommand.CIC_SCALE:
                case CICommand.CIC_SG:
                case CICommand.CIC_OFFS:
                case CICommand.CIC_MINLEVEL:
                case CICommand.CIC_TEMP_SENSOR:
                case CICommand.CIC_HIGHTEMP:
                case CICommand.CIC_KFACTOR:
                case CICommand.CIC_PR:
                case CICommand.CIC_DR:
                case CICommand.CIC_AUTOVOL:
                case CICommand.CIC_POT:
                    // the device answers a setting with its new value
                    if (parseSetting(returned))
                        curCommand = CICommand.NONE;
                    break;

                case CICommand.CIC_SHOW:
                    // A show listing is stored line by line into cic_data, and the views are
                    // filled once, when the errors line of injection 5, the highest index, is
                    // read; that line marks the end of the listing.
                    if (parseSetting(returned) && returned.StartsWith("ERRORS5 ="))
                    {
                        fillCICData(curInjection);
                        fillChemInjSettings();
                        fillCICRelayStatus();
                        fillCICErrorStatus(curInjection);
                        curCommand = CICommand.NONE;
                    }
                    break;

                // NONE also takes unrequested lines, so checkin reports are read whether or not a
                // checkin was asked for; only a pending CHECKIN is ended here.
                case CICommand.NONE:
                case CICommand.CHECKIN:
                    // the report a checkin sends: "namen=value", hexadecimal for the floats and analog readings
                    if (returned.Contains("battery"))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        // The last word must be in parentheses, e.g. "(3600mV)" is shown as
                        // "3600". The views are refreshed only on this battery line, so values
                        // read from other report lines wait in cic_data until then.
                        if (!tmp[tmp.Length - 1].EndsWith(")")) break;
                        fillCICData(curInjection);
                        fillCICErrorStatus(curInjection);
                        reportlist.Items[6].SubItems[2].Text = tmp[tmp.Length - 1].Trim(new char[] { '(', ')' }).Replace("mV", "");
                        if (curCommand == CICommand.CHECKIN) curCommand = CICommand.NONE;
                    }
                    else if (returned.Contains("Checkin already in progress") || returned.Contains("No Neighbors in 5 Checkins"))
                    {
                        if (curCommand == CICommand.CHECKIN) curCommand = CICommand.NONE;
                    }
                    else if (returned.StartsWith("CIC ") && returned.Contains(" PUMP "))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        cic_data.pumpOn = tmp[tmp.Length - 1] == "ON";
                        fillCICRelayStatus();
                    }
                    else if (returned.StartsWith("CIC ") && returned.Contains(" VALVE "))
                    {
                        string[] tmp = returned.Split(delimiterChars3);
                        cic_data.valveOpen[int.Parse(tmp[tmp.Length - 3])] = tmp[tmp.Length - 1] == "OPEN";
                        fillCICRelayStatus();
                    }
                    else if (returned.Contains("="))
                    {
                        string[] tmp1 = returned.Split('=');
                        string name = tmp1[0].Trim();
                        int contno;
                        // The last character of the name is the injection number, a single digit
                        // 0-5; e.g. "POT3 = 120" gives key "POT" and injection 3. Lines that do
                        // not fit this pattern are skipped.
                        if (tmp1.Length != 2 || name.Length < 2 || !int.TryParse(name.Substring(name.Length - 1), out contno) || contno > 5)
                            break;
                        string val = tmp1[1].Trim();
                        switch (name.Substring(0, name.Length - 1))
                        {
                            // mode, Temp, ai, scaled and depth are not kept per injection, so when
                            // several injections report, the last line's value is what remains.
                            case "mode":
                                cic_data.mode = (Chem_Inj_Data_Hydra.CIC_OP_MODE)Convert.ToUInt16(val);
                                break;
                            case "Temp":
                                cic_data.internalTemp = Convert.ToInt16(val);
                                break;
                            case "ai":
                                // The unit suffix picks the field and the number is hexadecimal,
                                // e.g. "3E8uA" stores 1000 in analog_uA.
                                if (val.EndsWith("uA")) cic_data.analog_uA = Convert.ToUInt16(val.Replace("uA", "").Trim(), 16);
                                else if (val.EndsWith("mV")) cic_data.analog_mV = Convert.ToUInt16(val.Replace("mV", "").Trim(), 16);
                                break;
                            case "scaled":
                                cic_data.analog_scaled = hexFloat(val);
                                break;
                            case "depth":
                                cic_data.tankLevel = hexFloat(val);
                                break;
                            case "Pr":
                                cic_data.ProdRate[contno] = Convert.ToUInt16(val);
                                break;
                            case "Dr":
                                cic_data.DosingAmount[contno] = Convert.ToUInt16(val);
                                break;
                            case "Errors":
                                cic_data.ErrorStatus[contno] = Convert.ToUInt16(val);
                                break;
                            case "calcPOT":
                                cic_data.calcPOT[contno] = Convert.ToUInt16(val);
                                break;
                            case "POT":
                                cic_data.POT[contno] = Convert.ToUInt16(val);
                                break;
                            case "isense":
                                cic_data.pump_current[contno] = Convert.ToUInt16(val.Replace("mA", "").Trim(), 16);
                                break;
                            case "Da":
                                cic_data.autoVolume[contno] = hexFloat(val);
                                // The per-day figure is 24 times the reported value, e.g. 1.5
                                // gives 36.
                                cic_data.autoVolumePerDay[contno] = cic_data.autoVolume[contno] * 24;
                                break;
                            case "volumeThis":
                                cic_data.volPumpedThisPeriod[contno] = hexFloat(val);
                                break;
                            case "volumeLast":
                                cic_data.volPumpedLastPeriod[contno] = hexFloat(val);
                                // isValid becomes true only when a volumeLast line is read.
                                cic_data.isValid = true;
                                break;
                        }
                    }
                    break;
            }
        }

        private static float hexFloat(string hex)
        {
            // Reads the text as a 32-bit hexadecimal integer and reinterprets its bits as an IEEE
            // single, e.g. "3F800000" gives 1.0. GetBytes and ToSingle use the same byte order, so
            // the bit pattern is kept.
            return BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(hex, 16)), 0);
        }

        // reads a "NAMEn = value" line of "cic N show" or of a "cic N ..." setting into cic_data; false for any other line
        private bool parseSetting(string returned)
        {
            // Exactly one '=' is required. These names are upper case, unlike the checkin report
            // names, and the last character is the injection number 0-5.
            string[] tmp1 = returned.Split('=');
            if (tmp1.Length != 2)
                return false;
            string name = tmp1[0].Trim();
            string val = tmp1[1].Trim();
            int contno;
            if (name.Length < 2 || !int.TryParse(name.Substring(name.Length - 1), out contno) || contno > 5)
                return false;
            // Settings without a per-injection array, such as mode, contract hour, sensors, scale,
            // gravity, offset, levels, temperature and K factor, go into single cic_data fields,
            // so each line overwrites the previous injection's value.
            switch (name.Substring(0, name.Length - 1))
            {
                case "MODE":
                    cic_data.mode = (Chem_Inj_Data_Hydra.CIC_OP_MODE)Convert.ToUInt16(val);
                    break;
                case "CONTRHR":
                    // e.g. "6:30" gives hour 6 and minute 30; any other number of colons rejects
                    // the line.
                    string[] hour = val.Split(':');
                    if (hour.Length != 2)
                        return false;
                    cic_data.contractHour = Convert.ToUInt16(hour[0]);
                    cic_data.contractMinute = Convert.ToUInt16(hour[1]);
                    break;
                case "PRESS.SENSOR":
                    cic_data.pressureSensor = Convert.ToByte(val);
                    break;
                case "SCALE":
                    // Three space-separated words are required, the first read as the low end and
                    // the third as the high end; the middle word is not read. InvariantCulture
                    // makes '.' the decimal point in any locale.
                    string[] range = val.Split(' ');
                    if (range.Length != 3)
                        return false;
                    cic_data.scaleLow = Convert.ToSingle(range[0], CultureInfo.InvariantCulture);
                    cic_data.scaleHigh = Convert.ToSingle(range[2], CultureInfo.InvariantCulture);
                    break;
                case "SG":
                    cic_data.specificGravity = Convert.ToSingle(val, CultureInfo.InvariantCulture);
                    break;
                case "OFFS":
                    cic_data.sensorOffset = Convert.ToSingle(val, CultureInfo.InvariantCulture);
                    break;
                case "MINLEVEL":
                    cic_data.MinTankLevel = Convert.ToSingle(val, CultureInfo.InvariantCulture);
                    break;
                case "TEMP.SENSOR":
                    cic_data.tempSensor = Convert.ToByte(val);
                    break;
                case "HIGHTEMP":
                    cic_data.hightempShutoff = Convert.ToSingle(val, CultureInfo.InvariantCulture);
                    break;
                case "KFACTOR":
                    cic_data.kfactor = Convert.ToSingle(val, CultureInfo.InvariantCulture);
                    break;
                case "PR":
                    cic_data.ProdRate[contno] = Convert.ToUInt16(val);
                    break;
                case "DR":
                    cic_data.DosingAmount[contno] = Convert.ToUInt16(val);
                    break;
                case "AUTOVOL":
                    cic_data.autoVolume[contno] = Convert.ToSingle(val, CultureInfo.InvariantCulture);
                    cic_data.autoVolumePerDay[contno] = cic_data.autoVolume[contno] * 24;
                    break;
                case "POT":
                    cic_data.POT[contno] = Convert.ToUInt16(val);
                    break;
                case "CALCPOT":
                    cic_data.calcPOT[contno] = Convert.ToUInt16(val);
                    break;
                case "PUMPCONST":
                    cic_data.pumpConstant[contno] = Convert.ToSingle(val, CultureInfo.InvariantCulture);
                    break;
                case "PUMP":
                    cic_data.pumpOn = val == "ON";
                    break;
                case "VALVE":
                    cic_data.valveOpen[contno] = val == "OPEN";
                    break;
                case "ERRORS":
                    cic_data.ErrorStatus[contno] = Convert.ToUInt16(val);
                    break;
                // Unknown names return false, so the pending command stays open and CIC_SHOW keeps
                // reading.
                default:
                    return false;
            }
            return true;
        }

        #region Encryption key / corporate ID (as frmCounter)
        /// <summary>
        /// Sends cryptoKey as the encryption key, or as the corporate ID when encryption is off or
        /// unsupported. The button is disabled for the whole run and re-enabled at the end of every
        /// path that returns normally.
        /// </summary>
        private void cryptoSet_Click(object sender, EventArgs e)
        {
            cryptoSet.Enabled = false;

            if (cryptoOn.Checked && encryption_supported)
            {
                // Barring angle brackets and spaces also stops the "<not shown>" placeholder from
                // the RADIO_KEY reply from being sent back as a key. After a rejected key the box
                // is cleared only in write-only mode.
                if ((cryptoKey.Text.Contains("<")) || (cryptoKey.Text.Contains(">")) || (cryptoKey.Text.Contains(" ")))
                {
                    MessageBox.Show("Encryption keys may not contain angle brackets or spaces.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (cryptoAP.Checked)
                        cryptoKey.Text = "";
                }
                else if (cryptoKey.TextLength < 6 || cryptoKey.TextLength > 16)
                {
                    MessageBox.Show("Encryption keys must be between 6 and 16 characters.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (cryptoAP.Checked)
                        cryptoKey.Text = "";
                }
                else if ((cryptoAP.Checked && (MessageBox.Show("Are you sure you want to set your encryption key write-only? It will be unrecoverable!", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)) ||
                    !cryptoAP.Checked)
                {
                    mbstatuslabel.Text = "Setting encryption key...";
                    // The command is "radio key " followed by 'w' for write-only or 'r' for
                    // readable, then the key; e.g. a write-only "abcdef" sends "radio key
                    // wabcdef". A readable key equal to passphrase is reported as success without
                    // sending anything.
                    if ((cryptoKey.Text == passphrase && !cryptoAP.Checked) || mbcommand(CICommand.RADIO_KEY, "radio key " + (cryptoAP.Checked ? 'w' : 'r') + cryptoKey.Text, 8))
                        mbstatuslabel.Text = "Success";
                    else
                        mbstatuslabel.Text = "Timed out setting encryption key";
                }
            }
            else //set corpid
            {
                UInt16 val;
                // TryParse into UInt16 already rejects negative and non-numeric text; the added
                // check caps the ID at 4095.
                if (!UInt16.TryParse(cryptoKey.Text, out val) || val > 4095)
                {
                    MessageBox.Show("This Corporate ID is invalid. Make sure it's a number between 0 and 4095.", "Invalid Corporate ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (encryption_supported)
                    {
                        mbstatuslabel.Text = "Erasing encryption key...";
                        // Any stored key is erased first with "radio key e"; an empty passphrase
                        // means none is stored, so nothing is sent. The corporate ID is set
                        // afterwards even if the erase timed out.
                        if (passphrase == "" || mbcommand(CICommand.RADIO_KEY, "radio key e", 8))
                            mbstatuslabel.Text = "Success";
                        else
                            mbstatuslabel.Text = "Timed out setting encryption key";
                    }
                    // Writing back the parsed number normalises the box, e.g. "007" becomes "7".
                    cryptoKey.Text = val.ToString();
                    mbstatuslabel.Text = "Setting corporate ID...";
                    // An ID equal to the last read corporateID is not resent.
                    if (val == corporateID || mbcommand(CICommand.RADIO_CORPID, "radio corpid " + val.ToString(), 16))
                        mbstatuslabel.Text = "Success";
                    else
                        mbstatuslabel.Text = "Timed out setting corporate ID";
                }
            }

            cryptoSet.Enabled = true;
        }

        private void crypto_hidePWField(object sender, EventArgs e)
        {
            // The key box is masked only in write-only mode and never while it holds the
            // placeholder, so "<not shown>" stays readable.
            cryptoKey.UseSystemPasswordChar = cryptoAP.Checked && cryptoKey.Text != "<not shown>";
        }

        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            frmCryptoHelp crypto = new frmCryptoHelp();
            // The help window is modal, so this handler returns only after it is closed.
            crypto.ShowDialog();
        }
        #endregion

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }

        // the hidden number-of-wells box: shows injections 5 and 6 for a six-well controller
        private void btnNumWells_Click(object sender, EventArgs e)
        {
            int wells;
            // Non-numeric text leaves everything unchanged.
            if (!int.TryParse(cbNumWells.Text, out wells))
                return;
            cic_data.numWells = wells;
            // Only 6 shows controller4 and controller5 and the valve 5 and 6 controls; any other
            // number hides them.
            controller4.Visible = controller5.Visible = wells == 6;
            valve5Open.Visible = valve5Close.Visible = valve5Status.Visible = wells == 6;
            valve6Open.Visible = valve6Close.Visible = valve6Status.Visible = wells == 6;
            // The buttons are unlocked only while mbopenButton is disabled; otherwise the button
            // state is left as it is.
            if (!mbopenButton.Enabled)
                unlockButtons();
        }
    }
}
