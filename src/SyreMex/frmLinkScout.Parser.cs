/*
 * Interprets each text line received from the device over the serial link, choosing how to read it
 * by the command still pending in curCommand. Each branch copies values into form fields, list
 * view rows and menu items. A branch marks its reply as complete by setting curCommand to NONE, or
 * as failed by setting it to ABORT; until then, later lines fall into the same branch. The HART
 * branches share curHARTDeviceIndex, currentHART and the device bitmasks across many lines, so
 * they depend on the device sending its lines in order. lockButtons and unlockButtons switch the
 * controls off and on in different sets depending on whether the form runs standalone or hosted,
 * and the refresh button hands off to RefreshInfo_BusyWait.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace SyreMex
{
    public partial class frmLinkScout : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort, IRemoteConfig
    {
        /// <summary>
        /// StringParser:
        /// This function will determine is a given string is of particular interest or not.
        /// If a string is of interest then appropriate action is taken.
        /// </summary>
        /// <param name="s">Text.</param>
        private void StringParser(string s)
        {
            // All data form the device will be in the form of
            // <CR><LF><SPACE>:<DATA><SPACE>, where 
            //    <SPACE> means 0 or more spaces
            //    <CR> means '\r' character
            //    <LF> means '\n' character
            // As such, we need to do the following:
            //    1. Parse all line termination and spaces out in order to not cause
            //       confusion for the firmware.
            char [] lineChop = {'\r', '\n'};
            // Splitting on a single space gives an empty entry for each extra space, so the word
            // counts and indexes below assume the device separates words with one space.
            char [] spaceChop = {' '};
            char [] nameChop = {':'};
            char [] commahChop = {','};
            // Only trailing CR/LF are removed here; any leading CR/LF and spaces go with the Trim
            // below, since Trim strips all whitespace.
            String sss = s.TrimEnd(lineChop);
            // Each '>' becomes a space, so one at either end disappears in the following Trim,
            // while one in the middle stays as a space: "> PROGRAM MODE" becomes "PROGRAM MODE".
            sss = sss.Replace('>',' ');
            sss = sss.Trim();

            // Both tests are case-insensitive through ToLower. This check runs before the switch
            // whatever command is pending, and parsing carries on afterwards.
            if (s.ToLower().Contains("fenletec") || s.ToLower().Contains("lanteria"))
            {
                if (sss.ToLower().Contains("module"))
                {
                    // At most one warning window exists at a time: a new one is built only when
                    // there was none or the earlier one was closed and disposed. Show is modeless,
                    // so parsing is not held up.
                    if (rebootWarning == null || rebootWarning.IsDisposed)
                    {
                        rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[(int)
                            frmMain.PRODUCT_ID.LINK_SCOUT], frmRebootWarning.RB_MSG.BATT);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }
            }
            // Deal with "OK" replies
            if (SerialCommand.RETURN == curCommand && s.Contains("\r\n"))
            {
                // A RETURN command completes on the first line whose raw text still carries a CR
                // LF pair; sss has lost that pair, so s is tested instead.
                curCommand = SerialCommand.NONE;
                return;
            }
 
           
            // A case that breaks without changing curCommand leaves it pending, so the next line
            // is routed to the same case again.
            switch (curCommand)
            {
                case SerialCommand.PROGRAM_MODE:
                {
                    // Completes as soon as the echo contains PROGRAM MODE, and returns at once
                    // without running anything else.
                    if (sss.Contains("PROGRAM MODE")) {
                        curCommand = SerialCommand.NONE;
                        return;
                    }
                    break;
                }

                // These commands are never completed by this parser: their lines are ignored and
                // curCommand keeps its value.
                case SerialCommand.PROGRAM_MAP:
                case SerialCommand.PROGRAM_ID:
                case SerialCommand.PROGRAM_STEP:
                case SerialCommand.PROGRAM_TFID:
                case SerialCommand.PROGRAM_WAIT:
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
                case SerialCommand.PROGRAM_KFACTOR:
                case SerialCommand.PROGRAM_DEBOUNCE:
                case SerialCommand.SENSOR_MODE:
                case SerialCommand.HART_SCAN:
                case SerialCommand.HART_ID:
                    break;
                // A SENSOR reply counts as complete on any line, whatever its text.
                case SerialCommand.SENSOR:
                {
                    curCommand = SerialCommand.NONE;
                    return;
                }

                case SerialCommand.LIST:
                {
                    // Needs exactly four words with the number last, e.g. "current node ID 17"
                    // splits into four parts and splits[3] = "17", so currentModbusId becomes 17.
                    // Text that is not a number stores unknown_uint. Any other word count leaves
                    // the command pending.
                    if ( sss.Contains("current node ID")) {
                        String[] splits = sss.Split(spaceChop);
                        if(splits.Length == 4)  {
                            uint modID = unknown_uint;
                            if(uint.TryParse(splits[3], out modID)) {
                                currentModbusId = modID;
                            } else {
                                currentModbusId = unknown_uint;
                            }
                            curCommand = SerialCommand.NONE;
                        } 
                    }
                
                   
                    else if( sss.Contains("Invalid Modbus address needs to be in the range of 1-240")) {
                        // The device rejected its stored address, so the ID is marked unknown and
                        // the LIST command is finished.
                        currentModbusId = unknown_uint;
                        curCommand = SerialCommand.NONE;
                    }

                    break;
                }

                case SerialCommand.INFO:
                {
                    // An INFO reply arrives as several labelled lines; only the Radio Firmware
                    // line ends the command, so the branches before it just record values.
                    if (sss.Contains("Vendor")) {
                        String[] splits = sss.Split(':');
                        // Only a "label: value" line with exactly one colon is handled, and return
                        // then skips the rest of the method.
                        if (splits.Length == 2) {
							ToolkitLocale.HandleVendorName(this, splits[1].Trim());
                            return;
                        }
                    } else if (sss.Contains("Strap Code") && foundBadFirmware) {
                        // This runs only after a Device Name line has set foundBadFirmware. Any
                        // strap code other than 0x000F aborts the command with a warning. The text
                        // is parsed as a decimal integer.
                        int strapCode;
                        if (int.TryParse(sss.Split(':')[1].Trim(), out strapCode)) {
                            if (strapCode != 0x000F) {
                                // ABORT is set before the modal message box, so the command is
                                // already marked failed while the box blocks this thread.
                                this.curCommand = SerialCommand.ABORT;
                                System.Windows.Forms.MessageBox.Show(
                                    "A different device type has been detected: please confirm that the connected device is" +
                                    " a Link Scout.",
                                    "Device Type Conflict",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                            }
                        }
                    } else if (sss.Contains("Device Name")) {
                        String[] splits = sss.Split(':');
                        if (splits.Length == 2) {
                            String[] nameSplits = splits[1].Trim().Split(' ');
                            // If the first word of the name is not the expected one, the command
                            // aborts. If the second word differs, foundBadFirmware is set so that
                            // the later Strap Code line decides. Otherwise row 0 of configlist
                            // shows the product name.
                            if(nameSplits[0] != "SENTINEL"){
                                this.curCommand = SerialCommand.ABORT;
                                System.Windows.Forms.MessageBox.Show(
                                    "A different device type has been detected: please confirm that the connected device is" +
                                    " a Link Scout.",
                                    "Device Type Conflict",
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                            }

                            else if (nameSplits[1] != "LINK") {
                                foundBadFirmware = true;
                            } else if(nameSplits[1] == "LINK") {
                                configlist.Items[0].SubItems[1].Text = ToolkitLocale.ProductNames[(int)
                                    frmMain.PRODUCT_ID.LINK_SCOUT];
                            }
                        }
                    } else if (sss.Contains("AP Firmware")) {
                        // Extract AP version number.
                        String[] splits = sss.Split(':');
                        // A value such as "r1.23" loses its leading 'r' and becomes "1.23", which
                        // row 1 shows. It is parsed with the invariant culture, so '.' is always
                        // the decimal point. The engineering revision goes back to 0 until an
                        // Engr. Revision line supplies one.
                        if ( splits.Length == 2 ) {
                            splits[1] = splits[1].Trim();
                            splits[1] = splits[1].TrimStart('r');
                            configlist.Items[1].SubItems[1].Text = splits[1];

                            decimal newVersion;
                            if(decimal.TryParse(splits[1], NumberStyles.Number, CultureInfo.InvariantCulture, out newVersion)) {
                                curAPversion = newVersion;
                                curEngrRevison = 0;
                            }
                        }
                    } else if (sss.Contains("Engr. Revision")) {
                        // Extract engineering revision number.
                        String[] splits = sss.Split(':');
                        if (splits.Length == 2) {
                            splits[1] = splits[1].Trim();
                            // Appends to the text row 1 already holds, e.g. "1.23" plus revision
                            // "4" shows "1.23.4", so the AP Firmware line must come first. Unlike
                            // the AP version, this value is parsed with the current culture.
                            configlist.Items[1].SubItems[1].Text += "." + splits[1];

                            decimal newEngrRevision;
                            if (decimal.TryParse(splits[1], out newEngrRevision)) {
                                curEngrRevison = newEngrRevision;
                            }
                        }
                    } else if (sss.Contains("Radio Firmware")) {
                        // Extract Radio Firmware version number.
                        String[] splits = sss.Split(':');
                        if (splits.Length == 2) {
                            splits[1] = splits[1].Trim();
                            splits[1] = splits[1].TrimStart('r');
                            decimal radio_version = 0.0M;
                            // A value of 128 or more has 128 taken off and is tagged as sleeping,
                            // e.g. "r130" becomes 130 and then "2 (sleeping)". Lower values are
                            // shown as received.
                            radio_version = decimal.Parse(splits[1], CultureInfo.InvariantCulture);
                            if (radio_version >= 128) {
                                radio_version -= 128;
                                splits[1] = radio_version.ToString() + " (sleeping)";
                            }
                            configlist.Items[2].SubItems[1].Text = splits[1];
                        }

                        // Runs once the Radio Firmware line arrives, even if that line could not
                        // be split, after the AP and revision lines have set curAPversion and
                        // curEngrRevison.
                        setVersionDependentFlags();
                        curCommand = SerialCommand.NONE;
                    }

                    break;
                }

                case SerialCommand.ID:
                {
                    // Completes on the confirmation text; the new ID is not read back from the
                    // line.
                    if (sss.Contains("Modbus ID set to")) {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                }

                case SerialCommand.CHECKIN_INTERVAL: {
                    // For "Checkin Interval set to 300" the fifth word (index 4) is 300, stored as
                    // the interval in seconds; text that is not a number stores unknown_uint.
                    if(sss.StartsWith("Checkin Interval set to ")) {
                        String[] splits = sss.Split(' ');
                        uint interval = unknown_uint;
                        if(uint.TryParse(splits[4], out interval)) {
                            currentCheckinIntSeconds = interval;
                        } else {
                            currentCheckinIntSeconds = unknown_uint;
                        }
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                }

                case SerialCommand.DEVNAME:
                {
                    if (sss.Contains("DEVICE NAME set to")) {
                        String[] splits = sss.Split(' ');
                        // "DEVICE NAME set to" alone (four words) means an empty name; a fifth
                        // word is the name. A name containing spaces gives more than five words
                        // and leaves the command pending.
                        if (splits.Length == 4) {
                            currentNodeName = "";
                            curCommand = SerialCommand.NONE;
                        } else if (splits.Length == 5) {
                            currentNodeName = splits[4].Trim();
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    break;
                }

                case SerialCommand.RADIO:
                {
                    // NOT CONNECTED must be tested before CONNECTED, because the second is a
                    // substring of the first.
                    if (sss.Contains("NOT CONNECTED")) {
                        radioStateMenuItem.Text = "Disconnected";
                        radioStateMenuItem.ForeColor = Color.Red;
                        radioStateMenuItem.BackColor = SystemColors.Control;
                        curCommand = SerialCommand.NONE;

                        // Replaces the timer's interval with a single shot after 15 seconds; Stop
                        // before the changes makes the new interval count from now.
                        autoRefreshTimer.Stop();
                        autoRefreshTimer.Interval = 15000; //Easy to miss info, so delay some before refreshing info.
                        autoRefreshTimer.AutoReset = false;
                        autoRefreshTimer.Start();
                    } else if (sss.Contains("RSSI=")) {
                        String[] splits = sss.Split('=');
                        sbyte rssi;
                        // The RSSI bands are: -75 dBm or stronger is green, -76 to -90 is yellow,
                        // and anything weaker is red, e.g. -82 is yellow. A number outside the
                        // sbyte range -128..127 fails TryParse and changes nothing. This line does
                        // not end the command.
                        if (splits.Length == 2 && sbyte.TryParse(splits[1], out rssi)) {
                            radioStateMenuItem.ForeColor = SystemColors.ControlText;
                            if (-75 <= rssi) {
                                radioStateMenuItem.Text = "Connected " + rssi + "dBm";
                                radioStateMenuItem.BackColor = Color.LawnGreen;
                            } else if (-90 <= rssi) {
                                radioStateMenuItem.Text = "Connected " + rssi + "dBm";
                                radioStateMenuItem.BackColor = Color.Yellow;
                            } else {
                                radioStateMenuItem.Text = "Connected " + rssi + "dBm";
                                radioStateMenuItem.BackColor = Color.Red;
                            }
                        }
                    } else if (sss.Contains("CONNECTED")) {
                        // Plain "Connected" is shown only while the text is still "Unknown", so an
                        // RSSI reading already on display is kept; this line ends the RADIO
                        // command.
                        if (radioStateMenuItem.Text == "Unknown") {
                            radioStateMenuItem.Text = "Connected";
                            radioStateMenuItem.ForeColor = SystemColors.ControlText;
                            radioStateMenuItem.BackColor = Color.LawnGreen;
                        }
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                }

                case SerialCommand.RADIO_SHOW:
                {

                    // The fourth word (index 3) is read as the group number; if it is not numeric,
                    // unknown_uint is stored.
                    if (sss.Contains("Radio group select")) {
                        uint radioGroup = unknown_uint;
                        String[] splits = sss.Split(' ');
                        if(uint.TryParse(splits[3], out radioGroup)) {
                            currentRadioGroup = radioGroup;
                        } else {
                            currentRadioGroup = unknown_uint;
                        }
                    } else if (sss.Contains("radio_mode =")) {
                        String[] splits = sss.Split('=');
                        if (splits.Length == 2) {
                            splits[1] = splits[1].Trim();
                        }
                    } else if (sss.Contains("node_address =")) {
                        String[] splits = sss.Split('=');
                        if (splits.Length == 2) {
                            splits[1] = splits[1].Trim();

                            // The node address text goes into row 3 of configlist exactly as
                            // received, without parsing.
                            configlist.Items[3].SubItems[1].Text = splits[1];
                        }
                    } else if (sss.Contains("corporate ID =")) {
                        String[] splits = sss.Split('=');
                        if (splits.Length == 2) {
                            splits[1] = splits[1].Trim();
                            // The corporate ID is recorded only while the encryption checkbox is
                            // unchecked; otherwise currentCorpID keeps its value.
                            if (!cryptoOn.Checked) {
                                uint newId = unknown_uint;
                                if (uint.TryParse(splits[1], out newId)) {
                                    currentCorpID = newId;
                                } else {
                                    currentCorpID = unknown_uint;
                                }
                            }
                        }
                    } else if (sss.Contains("network =")){
                        String[] splits = sss.Split('=');
                        if (splits.Length == 2) {
                            splits[1] = splits[1].Trim();
                            // Trailing dashes are dropped before parsing, and text that is not a
                            // number leaves currentNetworkIndex unchanged.
                            splits[1] = splits[1].TrimEnd('-');
                            uint netVal = 0;
                            if(!uint.TryParse(splits[1], out netVal)){
                                break;
                            }
                            uint netId = unknown_uint;
                            // Index = (value - 16) % 8 in uint arithmetic, e.g. 19 gives 3 and 26
                            // gives 2. A value below 16 wraps around in uint before the modulo, so
                            // 15 gives 7. The result is kept only if cbRadioNetwork has that many
                            // items.
                            netId = (netVal - 16) % 8;
                            if(0 <= netId && netId < cbRadioNetwork.Items.Count) {
                                currentNetworkIndex = netId;
                            }
                            else {
                                currentNetworkIndex = unknown_uint;
                            }
                        }
                    } else if (sss.Contains("uart1_baud =")) {
                        // The uart1_baud line ends the RADIO_SHOW reply.
                        curCommand = SerialCommand.NONE;
                    }

                    break;
                }

                case SerialCommand.RADIO_CAL:
                {

                    if (sss.Contains("key         =")) {
                        String[] splits = sss.Split('=');
                        int key;

                        // The value after '=' is trimmed, its first two characters are dropped,
                        // and the rest is parsed as hex. Text that is too short or not hex leaves
                        // the command pending for a later line.
                        if (
                            splits[1].Length < 2 ||
                            !int.TryParse(
                                splits[1].Trim().Substring(2),
                                System.Globalization.NumberStyles.HexNumber,
                                null,
                                out key)) {
                            break;
                        }

                        curCommand = SerialCommand.NONE;

                        // The command is already complete at this point; any key other than 0x2001
                        // also raises a warning that calibration is needed.
                        if (key != 0x2001) {
                            System.Windows.Forms.MessageBox.Show(
                                "Radio is not calibrated!\n" +
                                "Perform calibration.",
                                "Radio Not Calibrated",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Exclamation);
                        }
                    }

                    break;
                }

                case SerialCommand.RADIO_MODE:
                {
                    if (sss.Contains("----mode =")) {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                }

                case SerialCommand.RADIO_CORPID:
                {
                    if (sss.Contains("----corporate ID =")) {
                        // Cuts at fixed offsets: the 18-character label plus one more character at
                        // the front, and four characters at the end, leaving only the number.
                        String corpid = sss.Substring(19);
                        corpid = corpid.Substring(0, corpid.Length - 4);
                            
                        if (!cryptoOn.Checked) {
                            uint newId;
                            if (uint.TryParse(corpid, out newId)) {
                                currentCorpID = newId;
                            } else {
                                currentCorpID = unknown_uint;
                            }
                        }

                        curCommand = SerialCommand.NONE;
                    }

                    break;
                }

                case SerialCommand.RADIO_KEY:
                {
                    if (sss.Contains("Key: ")) {
                        // Everything after the first five characters decides the state, so the
                        // line must begin with "Key: ". "Not Set" turns encryption off, "Not
                        // Readable" marks it on and hidden with placeholders, and any other text
                        // is taken as the key and stored as both key and passphrase.
                        String splits = sss.Substring(5);
                        if (splits == "Not Set") {
                            currentCryptoOn = 0;
                            currentCryptoHide = 0;
                            currentCryptoKey = "";
                            currentPassphrase = "";
                        } else if (splits == "Not Readable") {
                            currentCryptoOn = 1;
                            currentCryptoHide = 1;
                            currentCryptoKey = "<not shown>";
                            currentPassphrase = "<not shown>";
                        } else {
                            currentCryptoOn = 1;
                            currentCryptoHide = 0;
                            currentCryptoKey = splits;
                            currentPassphrase = splits;
                        }

                        curCommand = SerialCommand.NONE;
                    }

                    break;
                }

                case SerialCommand.RADIO_NETWORK:
                case SerialCommand.RADIO_GROUP:
                {
                    // Both commands complete on the same confirmation line.
                    if (sss.Contains("----network group =")) {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                }
                    
                case SerialCommand.RADIO_STATS:
                {
                    // The last word 1 checks the enable box, and any other number unchecks it. An
                    // interval is accepted only from 1 to 24, otherwise the command stays pending.
                    // A Settings line takes the flag from index 3 and the interval from index 4,
                    // and ends the command even if neither parses.
                    if(sss.Contains("Radio Stats Enabled")) {
                        String[] splits = sss.Split(' ');
                        uint val;
                        if(uint.TryParse(splits[splits.Length - 1], out val)) {
                            radioStatsConfig.chkRadioStatsEnable.Checked = 1 == val;
                            curCommand = SerialCommand.NONE;
                        }
                    } else if(sss.Contains("Radio Stats Interval")) {
                        String[] splits = sss.Split(' ');
                        uint val;
                        if(uint.TryParse(splits[splits.Length - 1], out val)) {
                            if(0 < val && 24 >= val) {
                                radioStatsConfig.tbRadioStatsInterval.Text = val.ToString();
                                curCommand = SerialCommand.NONE;
                            }
                        }
                    } else if (sss.Contains("Radio Stats Settings")) {
                        String[] splits = sss.Split(' ');
                        uint val; 
                        if(uint.TryParse(splits[3], out val)) {
                            radioStatsConfig.chkRadioStatsEnable.Checked = 1 == val;
                        }
                        if(uint.TryParse(splits[4], out val)) {
                            if(0 < val && 24 >= val) {
                                radioStatsConfig.tbRadioStatsInterval.Text = val.ToString();
                            }
                        }
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                }

                case SerialCommand.HART_SHOW:
                {
                    //get two pieces of information and courier it over to the new form.

                    if (sss.Contains("No HART devices found"))
                    {
                        // No devices means nothing more will arrive, so the command ends
                        // immediately.
                        curCommand = SerialCommand.NONE;
                        return;
                    }

                    if (sss.Contains("HART DEVICE"))
                    {
                        char[] hartChop = { ' ' };
                        // Splitting on runs of spaces puts the device number at index 2 and three
                        // "label:value" fields at indexes 3 to 5, holding the manufacturer, the
                        // type and the ID.
                        String[] splits = sss.Split(hartChop, StringSplitOptions.RemoveEmptyEntries);
                        Byte hartdevice;
                        if (!Byte.TryParse(splits[2], out hartdevice))
                        {
                            break;
                        }

                        // Moves curHARTDeviceIndex forward through selectedDeviceList until an
                        // entry matches the reported device. If the list runs out, the command
                        // ends and the line is ignored. The index is not reset here, so the search
                        // resumes where the previous device left off.
                        while (selectedDeviceList[curHARTDeviceIndex] != hartdevice)
                        {
                            ++curHARTDeviceIndex;
                            if (numberHARTDevices <= curHARTDeviceIndex)
                            {
                                curCommand = SerialCommand.NONE;
                                break;
                            }
                        }

                        if (numberHARTDevices <= curHARTDeviceIndex)
                            break;

                        curHARTID = hartdevice;
                        Byte ManID = Byte.Parse(splits[3].Split(':')[1]);
                        Byte DevType = Byte.Parse(splits[4].Split(':')[1]);
                        uint DevID = uint.Parse(splits[5].Split(':')[1]);
                        currentHART = new HARTDevice(curHARTID, ManID, DevType, DevID);
                        
                        // registerlist holds 13 rows per device starting at row 1: offsets 1 to 3
                        // hold the IDs, 4 the status, 5 to 8 the units of PV to QV, 9 to 12 their
                        // values, and 13 is set to "1". For example, device index 2 uses rows 27
                        // to 39.
                        registerlist.Items[1 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.ManufacturerID.ToString();
                        registerlist.Items[2 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.DeviceType.ToString();
                        registerlist.Items[3 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.DeviceID.ToString();

                        registerlist.Items[13 + curHARTDeviceIndex * 13].SubItems[2].Text = "1";
                    }
                    else if (sss.Contains("DEV_STS:"))
                    {
                        String[] splits = sss.Split(':');
                        Byte devicestatus;
                        // The text after the colon has its first two characters dropped and is
                        // parsed as a hex byte; if that fails, the line is ignored.
                        if (!Byte.TryParse(splits[1].Substring(2), System.Globalization.NumberStyles.HexNumber, null, out devicestatus))
                        {
                            break;
                        }

                        currentHART.FieldDeviceStatus = devicestatus;
                        registerlist.Items[4 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.FieldDeviceStatusString;
                    }
                    else if (sss.Contains("PV="))
                    {
                        char[] chop = { ' ' };
                        String[] splits = sss.Split(chop, StringSplitOptions.RemoveEmptyEntries);
                        float value;
                        // Each variable line carries the value in word 1 and a "name=unit" pair in
                        // word 2. The variable is stored only when both the value and the unit
                        // code parse.
                        bool valueready = currentHART.parseValue(splits[1], out value);
                        String[] unitsplits = splits[2].Split('=');
                        byte unit;

                        if (valueready && byte.TryParse(unitsplits[1], out unit))
                        {
                            currentHART.addVariable(0, value, unit);
                            registerlist.Items[9 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.PrimaryValueString;
                            registerlist.Items[5 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.PrimaryUnits + " (" + currentHART.PrimaryUnitsString + ")";
                        }
                    }
                    else if (sss.Contains("SV="))
                    {
                        char[] chop = { ' ' };
                        String[] splits = sss.Split(chop, StringSplitOptions.RemoveEmptyEntries);
                        float value;
                        bool valueready = currentHART.parseValue(splits[1], out value);
                        String[] unitsplits = splits[2].Split('=');
                        byte unit;

                        if (valueready && byte.TryParse(unitsplits[1], out unit))
                        {
                            currentHART.addVariable(1, value, unit);
                            registerlist.Items[10 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.SecondaryValueString;
                            registerlist.Items[6 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.SecondaryUnits + " (" + currentHART.SecondaryUnitsString + ")";
                        }
                    }
                    else if (sss.Contains("TV="))
                    {
                        char[] chop = { ' ' };
                        String[] splits = sss.Split(chop, StringSplitOptions.RemoveEmptyEntries);
                        float value;
                        bool valueready = currentHART.parseValue(splits[1], out value);
                        String[] unitsplits = splits[2].Split('=');
                        byte unit;

                        if (valueready && byte.TryParse(unitsplits[1], out unit))
                        {
                            currentHART.addVariable(2, value, unit);
                            registerlist.Items[11 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.TertiaryValueString;
                            registerlist.Items[7 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.TertiaryUnits + " (" + currentHART.TertiaryUnitsString + ")";
                        }
                    }
                    else if (sss.Contains("QV="))
                    {
                        char[] chop = { ' ' };
                        String[] splits = sss.Split(chop, StringSplitOptions.RemoveEmptyEntries);
                        float value;
                        bool valueready = currentHART.parseValue(splits[1], out value);
                        String[] unitsplits = splits[2].Split('=');
                        byte unit;

                        if (valueready && byte.TryParse(unitsplits[1], out unit))
                        {
                            currentHART.addVariable(3, value, unit);
                            registerlist.Items[12 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.QuaternaryValueString;
                            registerlist.Items[8 + curHARTDeviceIndex * 13].SubItems[2].Text = currentHART.QuaternaryUnits + " (" + currentHART.QuaternaryUnitsString + ")";
                        }

                        // The QV line is the last line for a device, so the finished device is
                        // added to hartDetails.hartSink and the index moves on to the next slot.
                        hartDetails.hartSink.Add(currentHART);

                        ++curHARTDeviceIndex;

                        // 0xFFFF << (curHARTID + 1) keeps only the bits above the current device.
                        // When curHARTDeviceMask has none of them set, no later device is
                        // expected. For example, a mask of 0b0101 with curHARTID 2 ANDs 0x7FFF8 to
                        // 0, so the command ends.
                        if ((curHARTDeviceMask & (0xFFFF << (curHARTID + 1))) == 0)
                        {
                            curCommand = SerialCommand.NONE;
                        }
                        
                    }
                    break;
                }
                

                case SerialCommand.HART_SELECT:
                {
                    if (sss.Contains("HART Select set to")){
                        String[] splits = sss.Split(' ');
                        ushort mask;
                        // Needs at least five words with a hex mask last, e.g. "HART Select set to
                        // 13" gives 0x13.
                        if(splits.Length < 5 || !ushort.TryParse(splits[splits.Length - 1], System.Globalization.NumberStyles.HexNumber, null, out mask)) {
                            break;
                        }

                        selectHARTDeviceMask = mask;
                        // Only a selection of exactly five devices grows selectedDeviceList to
                        // five entries; Array.Resize keeps the existing entries. Other counts
                        // leave its size as it is.
                        if (5 == getDeviceCountFromBitmask(mask) && 5 != numberHARTDevices)
                        {
                            numberHARTDevices = 5;
                            Array.Resize<int>(ref selectedDeviceList, numberHARTDevices);
                        }

                        curCommand = SerialCommand.NONE;
                    }
                    break;
                }

                // Status lines that arrive while nothing is pending, or during CHECKIN, are parsed
                // here.
                case SerialCommand.NONE:
                case SerialCommand.CHECKIN: {
                    // Only the text between the first and second '=' is parsed; text that is not a
                    // number stores unknown_uint.
                    if (sss.Contains("Using ID")) {
                        String[] splits = sss.Split('=');
                        if (splits.Length >= 2) {
                            uint recvModbusId = unknown_uint;
                            if (uint.TryParse(splits[1], out recvModbusId)) {
                                currentModbusId = recvModbusId;
                            } else {
                                currentModbusId = unknown_uint;
                            }
                        }
                        break;
                    } else if (sss.Contains("NO HART DEVICE FOUND")) {
                        ClearCurrentHartDevices();
                        break;
                    } else if (sss.StartsWith("HART0:") ||
                        sss.StartsWith("HART1:") ||
                        sss.StartsWith("HART2:") ||
                        sss.StartsWith("HART3:") ||
                        sss.StartsWith("HART4:") ||
                        sss.StartsWith("HART5:") ||
                        sss.StartsWith("HART6:") ||
                        sss.StartsWith("HART7:") ||
                        sss.StartsWith("HART8:") ||
                        sss.StartsWith("HART9:") ||
                        sss.StartsWith("HART10:") ||
                        sss.StartsWith("HART11:") ||
                        sss.StartsWith("HART12:") ||
                        sss.StartsWith("HART13:") ||
                        sss.StartsWith("HART14:") ||
                        sss.StartsWith("HART15:")) {
                        // The device number is the text between "HART" and the first colon, e.g.
                        // "HART12: ..." gives 12. Its bit is set in curHARTDeviceMask, and also in
                        // the unconnected mask for "Not Found" or in the connected mask otherwise.
                        byte hartId;
                        if(!byte.TryParse(sss.Substring(4, sss.IndexOf(':') - 4), out hartId)) {
                            break;
                        }
                        curHARTDeviceMask |= 1 << hartId;
                        CheckBox hartCheckBox = getCheckBox(hartId);
                        if(sss.Contains("Not Found")) {
                            curHARTDeviceUnconnectedMask |= 1 << hartId;
                        } else {
                            curHARTDeviceConnectedMask |= 1 << hartId;
                        }

                        //This is a checkbox indicating which HART devices are going to be queryed for data.
                        //If they are not checked, they should not found OR they should be labeled as not to be polled.
                        if(hartCheckBox.Checked != ((1 << hartId) == (selectHARTDeviceMask & (1 << hartId)))) {
                            // The indicator is updated only when the checkbox state matches
                            // whether this device's bit is set in selectHARTDeviceMask; on a
                            // mismatch the line is skipped.
                            break;
                        }

                        updateConnectionIndicator(hartId, hartCheckBox);
                    } else if (sss.Contains("low batt")) {
                        String[] splits = sss.Split(' ');
                        // The last word goes into the second-to-last row. This is tested before
                        // "battery" because a "low battery" line contains both.
                        registerlist.Items[registerlist.Items.Count - 2].SubItems[2].Text = splits[splits.Length - 1];
                    } else if (sss.Contains("battery")) {
                        //has to be low battery check now ends in battery.
                        String[] splits = sss.Split(' ');
                        // The last word, with any "mV" removed, goes into the last row, e.g.
                        // "3600mV" shows 3600.
                        registerlist.Items[registerlist.Items.Count - 1].SubItems[2].Text = splits[splits.Length - 1].Replace("mV", "");

                        // Without loop-current support, the battery line ends the register update;
                        // with it, the Loop Current line does instead.
                        if (!bRegMapLoopCurrentSupported) {
                            registerlist.Items[0].SubItems[2].Text = "Not Supported";
                            btnUpdateRegisters.Text = "Update Reported HART Values";
                            curCommand = SerialCommand.NONE;

                            // Only RSSI text ("Connected " followed by a reading) matches, because
                            // plain "Connected" has no trailing space. It schedules a one-shot
                            // refresh after 1 second.
                            if (radioStateMenuItem.Text.Contains("Connected ")) {
                                autoRefreshTimer.Stop();
                                autoRefreshTimer.AutoReset = false;
                                autoRefreshTimer.Interval = 1000;
                                autoRefreshTimer.Start();
                            }
                        }
                    } else if (sss.Contains("Loop Current")) {
                        String[] splits = sss.Split(' ');
                        // The value is taken only when the line ends in "uA", e.g. "... 4012 uA"
                        // shows 4012; the command ends either way.
                        if (splits[splits.Length - 1] == "uA") {
                            registerlist.Items[0].SubItems[2].Text = splits[splits.Length - 2];
                        }
                        btnUpdateRegisters.Text = "Update Reported HART Values";
                        curCommand = SerialCommand.NONE;
                        
                        if (radioStateMenuItem.Text.Contains("Connected ")) {
                            autoRefreshTimer.Stop();
                            autoRefreshTimer.AutoReset = false;
                            autoRefreshTimer.Interval = 1000;
                            autoRefreshTimer.Start();
                        }
                    } else if (sss.Contains("HART Select set to")) {
                        String[] splits = sss.Split(' ');
                        ushort mask;
                        if (splits.Length < 5 || !ushort.TryParse(splits[splits.Length - 1], System.Globalization.NumberStyles.HexNumber, null, out mask)) {
                            break;
                        }

                        // Unlike the HART_SELECT case, the list is always resized here: to 5 when
                        // getDeviceCountFromBitmask returns 5, otherwise to 4. In the second case
                        // the mask is kept only if that count is 4 or less, and otherwise it falls
                        // back to 1.
                        if (5 == getDeviceCountFromBitmask(mask)) {
                            numberHARTDevices = 5;
                            Array.Resize<int>(ref selectedDeviceList, numberHARTDevices);
                            selectHARTDeviceMask = mask;
                        } else {
                            numberHARTDevices = 4;
                            Array.Resize<int>(ref selectedDeviceList, numberHARTDevices);
                            if (4 >= getDeviceCountFromBitmask(mask)) {
                                selectHARTDeviceMask = mask;
                            } else {
                                selectHARTDeviceMask = 1;
                            }
                        }

                        curCommand = SerialCommand.NONE;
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
                    // For a radio upgrade, the text after '=' on a Version line becomes
                    // nfm.fwUpPrompt. This step is not tied to completion.
                    if (curCommand == SerialCommand.SFFS_RADIOUPGRADE && sss.Contains("Version")) {
                        String[] splits = sss.Split('=');
                        nfm.fwUpPrompt = splits[1].Trim();
                    }
                    // An app upgrade ends only on a line containing the vendor word (matched
                    // case-sensitively here) and "module", taking any word that starts with 'r',
                    // minus that 'r', as the version. OK and FAILED are never checked for an app
                    // upgrade.
                    if(curCommand == SerialCommand.SFFS_APPUPGRADE) {
                        if(sss.Contains("Fenletec") && sss.Contains("module")) {
                            String[] splits = sss.Split(' ');
                            foreach(String split in splits) {
                                if(split.StartsWith("r")) {
                                    nfm.fwUpPrompt = split.TrimStart('r');
                                    curCommand = SerialCommand.NONE;
                                }
                            }
                        }
                    } else if (sss.Contains("OK")) {
                        // For the other file commands, OK is tested first, so a line with both OK
                        // and FAILED counts as success.
                        curCommand = SerialCommand.NONE;
                    } else if (sss.Contains("FAILED")) {
                        curCommand = SerialCommand.ABORT;
                    }

                    break;
                }

                case SerialCommand.SFFS_BLINFO:
                {
                    // Splits on both '=' and space, so "BLVER=3" gives "BLVER" and "3". Any other
                    // first word ends the command without recording a version.
                    String[] splits = sss.Split('=', ' ');
                    if (splits[0] == "BLVER") {
                        bootloader_version = Int32.Parse(splits[1]);
                        curCommand = SerialCommand.NONE;
                        // Only a standalone form shows the bootloader update indicator, which gets
                        // whatever checkforMainboardUpdate returns for this version.
                        if (parentConfig == PARENT_CONFIG.STANDALONE) {
                            blUpdateAvailable.Visible = frmMain.checkforMainboardUpdate("sentinel_bootloader", 
                                (decimal) bootloader_version, false);
                        }
                    } else {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                }

                
            }
        }



        /// <summary>
        /// Both modes disable refresh, apply, register update and the radio group. Standalone also
        /// disables the ID and name boxes, while hosted mode disables the device settings group
        /// instead.
        /// </summary>
        public void lockButtons()
        {
            if (parentConfig == PARENT_CONFIG.STANDALONE)
            {
                btnRefreshInfo.Enabled = false;
                btnApplyAllSettings.Enabled = false;
                btnUpdateRegisters.Enabled = false;
                gbSettingsRadio.Enabled = false;

                modbusidbox.Enabled = false;
                nodenamebox.Enabled = false;
            }
            else
            {
                btnRefreshInfo.Enabled = false;
                btnApplyAllSettings.Enabled = false;
                btnUpdateRegisters.Enabled = false;
                gbSettingsDevice.Enabled = false;
                gbSettingsRadio.Enabled = false;
            }
        }

        /// <summary>
        /// Not a mirror of lockButtons. Hosted mode re-enables the device group but leaves the
        /// radio group disabled. Standalone restores everything only while btnOffline is disabled.
        /// When it is enabled and b_offline_mode is set, only the radio group and the ID and name
        /// boxes return, with the device actions kept off. In any other case nothing changes.
        /// </summary>
        public void unlockButtons()
        {

            if (parentConfig != PARENT_CONFIG.STANDALONE)
            {
                btnRefreshInfo.Enabled = true;
                btnApplyAllSettings.Enabled = true;
                btnUpdateRegisters.Enabled = true;
                gbSettingsDevice.Enabled = true;
            }
            else
            {
                if (!(btnOffline.Enabled)) //mode controlling
                {
                    btnRefreshInfo.Enabled = true;
                    btnApplyAllSettings.Enabled = true;
                    btnUpdateRegisters.Enabled = true;
                    gbSettingsRadio.Enabled = true;

                    modbusidbox.Enabled = true;
                    nodenamebox.Enabled = true;
                }
                else //isn't plugged in
                {
                    if (b_offline_mode)
                    {
                        btnApplyAllSettings.Enabled = false;
                        btnRefreshInfo.Enabled = false;
                        btnUpdateRegisters.Enabled = false;
                        gbSettingsRadio.Enabled = true;

                        modbusidbox.Enabled = true;
                        nodenamebox.Enabled = true;
                    }
                        
                }
            }   
        }

        /// <summary>
        /// All refresh work is left to RefreshInfo_BusyWait; the click itself only forwards to it.
        /// </summary>
        private void btnRefreshInfo_Click(Object sender, EventArgs e)
        {
            RefreshInfo_BusyWait();
        }
    }
}
