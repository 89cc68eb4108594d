/*
 * Interprets each text line received from a serial-connected node and updates the form from it,
 * using curCommand, the command last sent, to decide what the line means. StringParser cleans the
 * line, runs a few checks that apply to any command, then switches on curCommand. Each branch
 * looks for its expected reply text, splits it into tokens and writes values into list views,
 * controls and fields. A command usually stays pending until its final expected line sets
 * curCommand to NONE, or ABORT on failure, so multi-line replies depend on line order. Under NONE
 * or CHECKIN, report lines fill the sensor report lists.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

namespace SyreMex
{
    public partial class frmSentinel : Form, SyreMex.IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {
        #region Parsing and handling incoming serial data
        /// <summary>
        /// Handles one received line per call. It returns nothing; every effect is a write to a
        /// control or a field. It relies on curCommand to know which reply is expected, and on
        /// sent_type and on form members such as fastpoll, the list views and the helper forms.
        /// Some branches show modal message boxes or close the form while the line is being
        /// handled, so the caller sees those effects before the next line is parsed.
        /// </summary>
        private void StringParser(string s)
        {
            // Separator sets for String.Split. semicolonChar actually holds ':' and splits 'Label:
            // value' lines. eol lists the carriage return and line feed that are trimmed from the
            // end of the raw line.
            char[] splitChar = { ' ' };
            char[] semicolonChar = { ':' };
            char[] eol = { '\r', '\n' };

            string message;
            string[] toks;

            // parse the message leaving off the EOL chars at the end
            message = s.TrimEnd(eol);
            // Each '>' is replaced by a space before trimming, so a prompt character at either end
            // disappears. One in the middle becomes a space and changes how a later Split on
            // spaces counts tokens.
            message = message.Replace('>', ' ');
            message = message.Trim();

            #region 7/13/17 - handling for freewave mini module; app doesn't seem to handle new firmware with fenletec string
            // The raw line s is lower-cased before the two vendor words are tested, so either
            // matches regardless of case. The inner 'module' test is done on the cleaned message,
            // also lower-cased. The reboot warning is shown only when both tests hold, and this
            // runs before the command dispatch, so it fires whatever curCommand is.
            if (s.ToLower().Contains("fenletec") || s.ToLower().Contains("freewave"))
            {
                if (message.ToLower().Contains("module"))
                {
                    // Only one warning window exists at a time. A new frmRebootWarning with the
                    // BATT message is created only if none was made yet or the previous one has
                    // been closed and disposed, so repeated module lines do not stack windows.
                    if (rebootWarning == null || rebootWarning.IsDisposed)
                    {
                        rebootWarning = new frmRebootWarning(deviceName, frmRebootWarning.RB_MSG.BATT);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }
            }
            #endregion
            #region 3/17/17 - for firmware version check
            // avoid parsing intermittent character echo - eol disabled
            if (curCommand == SerialCommand.RETURN && s.Contains("\r\n"))
            {
                // While a RETURN is pending, a line that still carries CR LF ends the command and
                // is not parsed further. The test uses s rather than message, because message has
                // already had its line ending trimmed. The switch below never sees such a line.
                curCommand = SerialCommand.NONE;
                return;
            }
            #endregion

            #region Process by command
            // Dispatch on the command last sent. Each case filters for its expected text with
            // Contains or StartsWith and breaks on anything else. Unrelated or echoed lines are
            // therefore ignored, and the command stays pending until its own reply arrives.
            switch (curCommand)
            {
                #region SFFS File
                // All file-system commands share this branch. A reply containing 'OK' completes
                // the command, one containing 'FAILED' moves it to ABORT, and any other line
                // leaves it pending. The radio and app upgrade commands get extra handling first.
                case SerialCommand.SFFS_CREATE:
                case SerialCommand.SFFS_WRITE:
                case SerialCommand.SFFS_BOOTUPGRADE:
                case SerialCommand.SFFS_APPUPGRADE:
                case SerialCommand.SFFS_RADIOUPGRADE:
                case SerialCommand.SFFS_ERASE:
                case SerialCommand.SFFS_WRITE_DATA:
                case SerialCommand.SFFS_CHECKFILE:
                    #region 7/13/17 - new raw firmware support
                    // For a radio upgrade, a line such as 'Version = 2.1' is split on '=' and its
                    // trimmed right side becomes nfm.fwUpPrompt. There is no break afterwards, so
                    // the same line then reaches the OK/FAILED check below.
                    if (curCommand == SerialCommand.SFFS_RADIOUPGRADE && message.Contains("Version"))
                    {
                        toks = message.Split('=');
                        nfm.fwUpPrompt = toks[1].Trim();
                    }
                    // An app upgrade never reaches the OK/FAILED check, because every path breaks
                    // inside this block. Only a line containing both the vendor word and 'module'
                    // is examined. Each space-separated token starting with 'r' has its leading
                    // r's stripped and is stored in nfm.fwUpPrompt, and finding one ends the
                    // command. If several tokens qualify, the last one wins.
                    if (curCommand == SerialCommand.SFFS_APPUPGRADE)
                    {
                        if (!message.Contains("Fenletec") || !message.Contains("module"))
                            break;
                        toks = message.Split(' ');
                        foreach (string t in toks)
                        {
                            if (t.StartsWith("r"))
                            {
                                nfm.fwUpPrompt = t.TrimStart('r');
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        break;
                    }
                    #endregion
                    // 'OK' is tested before 'FAILED', so a line containing both counts as success.
                    if (message.Contains("OK"))
                        curCommand = SerialCommand.NONE;
                    else if (message.Contains("FAILED"))
                        curCommand = SerialCommand.ABORT;
                    break;

                // Every path through this case sets curCommand to NONE, so the bootloader query
                // completes on the first line that reaches it. The bootloader version is updated
                // only when that line carries BLVER.
                case SerialCommand.SFFS_BLINFO:
                    #region 7/13/17 - new raw bootloader support
                    if (message.Contains("BOOTLOADER_V1"))
                    {
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    #endregion
                    // Splitting on both '=' and ' ' turns 'BLVER=3' into 'BLVER' and '3', so
                    // bootloader_version becomes 3. frmMain.checkforMainboardUpdate then decides,
                    // for the node_bootloader component and that version, whether
                    // blUpdateAvailable is shown.
                    toks = message.Split(new char[] { '=', ' ' });
                    if (toks[0] == "BLVER")
                    {
                        bootloader_version = int.Parse(toks[1]);
                        curCommand = SerialCommand.NONE;
                        blUpdateAvailable.Visible = frmMain.checkforMainboardUpdate("node_bootloader",
                                                        bootloader_version, false);
                    }
                    else
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                #endregion

                // Replies to these commands are not parsed. The case breaks without touching
                // curCommand, so the command stays current until some other code changes it.
                case SerialCommand.ABORT:
                case SerialCommand.REBOOT:
                case SerialCommand.RETURN:
                case SerialCommand.PROGRAM_DEVNAME:
                case SerialCommand.PROGRAM_ENDIAN:
                case SerialCommand.PROGRAM_ERASE:
                case SerialCommand.PROGRAM_MAP:
                case SerialCommand.PROGRAM_ID:
                case SerialCommand.PROGRAM_STEP:
                case SerialCommand.PROGRAM_TFID:
                case SerialCommand.PROGRAM_WAIT2:
                case SerialCommand.PROGRAM_GAIN:
                case SerialCommand.STATUS:
                case SerialCommand.SFFS_CHECKFWI:
                case SerialCommand.SFFS_DELETE:
                case SerialCommand.SFFS_OPEN:
                case SerialCommand.SFFS_CLOSE:
                case SerialCommand.SFFS_READ:
                case SerialCommand.SFFS_CHECKHDR:
                case SerialCommand.RADIO_POWER:
                case SerialCommand.HART_SCAN:
                case SerialCommand.HART_ID:
                case SerialCommand.HART_SELECT:
                case SerialCommand.HART_FIND:
                case SerialCommand.HART_ADDR:
                case SerialCommand.SCALE_ADJ:
                case SerialCommand.SENSOR_FAIL:
                case SerialCommand.PROGRAM_SAMPLECOUNT:
                case SerialCommand.SENSOR_LOBATT:
                    //not implemented
                    break;

                // Only a line containing 'PROGRAM MODE' confirms the mode switch. Anything else
                // leaves the command pending.
                case SerialCommand.PROGRAM_MODE:
                    #region 7/13/17 - new raw firmware support
                    //error checking
                    if (!message.Contains("PROGRAM MODE"))
                        break;
                    #endregion
                    curCommand = SerialCommand.NONE;
                    break;

                // Disabled checkins are treated as the sensor being powered: sensorOn becomes true
                // and the calibration form's button reads 'Turn OFF'. Enabled checkins do the
                // reverse. cal is null-checked before use. Any other line keeps the command
                // pending.
                case SerialCommand.SENSOR:
                    #region 7/13/17 - new firmware support
                    if (message.Contains("CHECKINS HAVE BEEN DISABLED"))
                    {
                        sensorOn = true;
                        if (cal != null) cal.sensorpower.Text = "Turn OFF";
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    else if (message.Contains("CHECKINS HAVE BEEN ENABLED"))
                    {
                        sensorOn = false;
                        if (cal != null) cal.sensorpower.Text = "Turn ON";
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    #endregion
                    break;

                // The list reply spans several lines. The wait-time line updates the display but
                // does not end the command. The node-ID line, or the out-of-range address line,
                // does end it, so those lines are expected after the wait time.
                case SerialCommand.LIST:

                    //Check if this is a valid response
                    if (message.Contains("current wait time is"))
                    {
                        // The wait-time line must split into exactly seven space-separated tokens,
                        // and the fifth is the raw value divided by 20. For example, 1200 becomes
                        // 60. A raw 65535 becomes 3276.75, which is stored as sensorOnTime 0 and
                        // shown as 'Always On' on nodes that use the setting.
                        toks = message.Split(' ');
                        if (toks.Length != 7)
                            break;

                        decimal temp = 0.0M;
                        temp = decimal.Parse(toks[4]);
                        temp /= 20M;
                        sensorOnTime = (temp == 3276.75M) ? 0 : temp;


                        // Digital and turbine nodes show 'N/A' in config row 14 with an empty box.
                        // alwaysOn and the calibration button are not touched for them.
                        if ((sent_type == SentinelType.DIGITAL) || (sent_type == SentinelType.TURBINE_METER))
                        {
                            a2configlist.Items[14].SubItems[1].Text = "N/A";
                            sensoronbox.Text = "";
                        }
                        else
                        {
                            if (temp == 3276.75M)
                            {
                                a2configlist.Items[14].SubItems[1].Text = "Always On";
                                sensoronbox.Text = "";
                                alwaysOn = alwaysonsensor.Checked = true;
                                if (cal != null) cal.sensorpower.Text = "Always ON";
                            }
                            else
                            {
                                // Any other wait time is shown as the divided value and clears the
                                // always-on checkbox and flag. The calibration button is reset to
                                // 'Turn ON' only when sensorOn is false, so a sensor turned on
                                // earlier keeps its 'Turn OFF' label.
                                a2configlist.Items[14].SubItems[1].Text = temp.ToString();
                                sensoronbox.Text = temp.ToString();
                                alwaysOn = alwaysonsensor.Checked = false;
                                if ((cal != null) && (!sensorOn)) cal.sensorpower.Text = "Turn ON";
                            }
                        }
                    }
                    else if (message.Contains("current node ID"))
                    {
                        // A 'current node ID' line must have exactly four tokens. The fourth is
                        // the Modbus ID, which is written to config row 1 and modbusidbox and
                        // completes the list command.
                        toks = message.Split(' ');
                        if (toks.Length != 4)
                            break;
                        a2configlist.Items[1].SubItems[1].Text = toks[3];
                        modbusidbox.Text = toks[3];
                        curCommand = SerialCommand.NONE;
                    }
                    #region 7/24/19 - Modbus ID out of range
                    else if (message.Contains("Invalid: Modbus address needs to be in the " +
                                            "range of 1-240"))
                    {
                        // The out-of-range reply marks config row 1 'Invalid' and also completes
                        // the command. modbusidbox keeps its previous text.
                        a2configlist.Items[1].SubItems[1].Text = "Invalid";
                        curCommand = SerialCommand.NONE;
                    }
                    #endregion
                    break;

                // The info reply is a series of 'Label: value' lines, and only the Radio Firmware
                // line ends the command, so it is expected last. Device Name must arrive before
                // Strap Code, because the foundBadFirmware flag it sets gates the strap-code
                // branch. AP Firmware must arrive before Engr. Revision, which appends to the
                // version text AP Firmware wrote.
                case SerialCommand.INFO:
                    //check if we got the response
                    if (message.Contains("Vendor"))
                    {
                        // The line is split on ':' and must give exactly two parts, so a value
                        // containing another colon is skipped. The trimmed vendor name is passed,
                        // with this form, to ToolkitLocale.HandleVendorName.
                        toks = message.Split(semicolonChar);
                        if (toks.Length != 2)
                            break;

                        #region 6/26/18 - language support
                        string vendor = toks[1].Trim();
                        ToolkitLocale.HandleVendorName(this, vendor);
                        #endregion
                    }
                    else if ((message.Contains("Strap Code")) && (foundBadFirmware))
                    {
                        // The strap code identifies the node variant when the device name could
                        // not. Codes 1, 2, 4, 6 and 17 warn that the firmware needs updating, then
                        // set sent_type, rebuild the layout with switchConfig and remap fastpoll.
                        // Codes 3, 7 and 15 abort and close the form, and any other value also
                        // closes it.
                        int value;
                        if (!int.TryParse(message.Split(semicolonChar)[1].Trim(), out value))
                            break;
                        switch (value)
                        {
                            case 1: //ANALOG 4-20mA
                                // MessageBox.Show is modal, so sent_type and the layout change
                                // only after the user dismisses the warning.
                                MessageBox.Show("This device is a Sentinel Analog node.\n" +
                                    "However, since the device is loaded with incorrect firmware, " +
                                    "the Toolkit cannot do anything with it.\n" +
                                    "Please update the device's firmware.",
                                    "Firmware Correction Required",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                sent_type = SentinelType.ANALOG_4_20mA;
                                a2configlist.Items[0].SubItems[1].Text = "ANALOG(4-20mA)";
                                switchConfig();
                                fastpoll.switchMap(sent_type);
                                break;

                            case 2: //DIGITAL
                                MessageBox.Show("This device is a Sentinel Digital node.\n" +
                                    "However, since the device is loaded with incorrect firmware, " +
                                    "the Toolkit cannot do anything with it.\n" +
                                    "Please update the device's firmware.",
                                    "Firmware Correction Required",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                sent_type = SentinelType.DIGITAL;
                                switchConfig();
                                fastpoll.switchMap(sent_type);
                                a2configlist.Items[0].SubItems[1].Text = "DIGITAL";
                                break;

                            case 3: //MODBUS
                                // ABORT is set before the modal box, so the pending command is
                                // already cancelled. The form then closes and return leaves the
                                // whole method, not just the inner switch.
                                curCommand = SerialCommand.ABORT;
                                MessageBox.Show("This device is a Sentinel Modbus node.\n" +
                                    "Please select the Sentinel Modbus Device View instead of this one.",
                                    "Device Type Conflict", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                this.Close();
                                return;

                            case 4: //MODBUS 2DI
                                MessageBox.Show("This device is a Sentinel Modbus 2DI node.\n" +
                                    "However, since the device is loaded with incorrect firmware, " +
                                    "the Toolkit cannot do anything with it.\n" +
                                    "Please update the device's firmware.",
                                    "Firmware Correction Required",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // This variant keeps sent_type as MODBUS_2DI but gives fastpoll
                                // the DIGITAL map. Polling therefore uses the digital layout while
                                // the form records the exact type.
                                sent_type = SentinelType.MODBUS_2DI;
                                switchConfig();
                                fastpoll.switchMap(SentinelType.DIGITAL);
                                a2configlist.Items[0].SubItems[1].Text = "MODBUS 2DI";
                                break;

                            case 6: //TURBINE METER
                                MessageBox.Show("This device is a Sentinel Turbine Meter node.\n" +
                                    "However, since the device is loaded with incorrect firmware, " +
                                    "the Toolkit cannot do anything with it.\n" +
                                    "Please update the device's firmware.",
                                    "Firmware Correction Required",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                sent_type = SentinelType.TURBINE_METER;
                                switchConfig();
                                fastpoll.switchMap(sent_type);
                                a2configlist.Items[0].SubItems[1].Text = "TURBINE";
                                break;

                            case 7: //MODBUS 2
                                curCommand = SerialCommand.ABORT;
                                MessageBox.Show("This device is a Sentinel Modbus 2 node.\n" +
                                    "Please select the Sentinel Modbus Device View instead of this one.",
                                    "Device Type Conflict", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                this.Close();
                                return;

                            case 15: //PRESSURE SCOUT
                                curCommand = SerialCommand.ABORT;
                                MessageBox.Show("This device is a Pressure Scout node.\n" +
                                    "Please select the Sentinel Modbus Device View instead of this one.",
                                    "Device Type Conflict", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                this.Close();
                                return;

                            case 17: //HART
                                MessageBox.Show("This device is a Sentinel HART node.\n" +
                                    "However, since the device is loaded with incorrect firmware, " +
                                    "the Toolkit cannot do anything with it.\n" +
                                    "Please update the device's firmware.",
                                    "Firmware Correction Required",
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                sent_type = SentinelType.HART;
                                switchConfig();
                                fastpoll.switchMap(sent_type);
                                a2configlist.Items[0].SubItems[1].Text = "HART";
                                break;

                            default: //invalid
                                MessageBox.Show("Invalid strapcode detected! Please update your Toolkit.",
                                    "Toolkit out-of-date", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                                // Unlike codes 3, 7 and 15, an unknown strap code closes the form
                                // but only breaks, so the method runs on to its end after Close.
                                Close();
                                break;
                        }
                    }
                    else if (message.Contains("Device Name"))
                    {
                        // The right side of 'Device Name: ...' is split on spaces. Its first word
                        // must equal the expected family word; otherwise the command is aborted
                        // and a warning is shown, but the form stays open and the method returns.
                        toks = message.Split(semicolonChar);
                        if (toks.Length != 2)
                            break;

                        toks = toks[1].Trim().Split(' ');
                        if (toks[0] != "SENTINEL")
                        {
                            curCommand = SerialCommand.ABORT;
                            MessageBox.Show("A different device type has been detected: " +
                                "please confirm that the connected device is a Sentinel node.",
                                "Device Type Conflict", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The second word selects the variant. UNKNOWN or MINI only sets
                        // foundBadFirmware, leaving the later Strap Code line to decide. ANALOG
                        // reads a third word: CURRENT means 4-20mA and anything else means 1-5V.
                        // HART, DIGITAL and TURBINE map directly, and an unlisted word changes
                        // nothing.
                        if ((toks[1] == "UNKNOWN") || (toks[1] == "MINI"))
                            //bad Sentinel firmware loaded
                            foundBadFirmware = true;
                        else if (toks[1] == "ANALOG")
                        {
                            if (toks[2] == "CURRENT")
                            {
                                sent_type = SentinelType.ANALOG_4_20mA;
                                a2configlist.Items[0].SubItems[1].Text = "ANALOG(4-20mA)";
                            }
                            else
                            {
                                sent_type = SentinelType.ANALOG_1_5V;
                                a2configlist.Items[0].SubItems[1].Text = "ANALOG(1-5V)";
                            }
                            // sent_type is assigned first, so switchConfig and fastpoll.switchMap
                            // both act on the new variant.
                            switchConfig();
                            fastpoll.switchMap(sent_type);
                        }
                        else if (toks[1] == "HART")
                        {
                            sent_type = SentinelType.HART;
                            switchConfig();
                            fastpoll.switchMap(sent_type);
                            a2configlist.Items[0].SubItems[1].Text = "HART";
                        }
                        else if (toks[1] == "DIGITAL")
                        {
                            sent_type = SentinelType.DIGITAL;
                            switchConfig();
                            fastpoll.switchMap(sent_type);
                            a2configlist.Items[0].SubItems[1].Text = "DIGITAL";
                        }
                        else if (toks[1] == "TURBINE")
                        {
                            sent_type = SentinelType.TURBINE_METER;
                            switchConfig();
                            fastpoll.switchMap(sent_type);
                            a2configlist.Items[0].SubItems[1].Text = "TURBINE";
                        }
                    }
                    else if (message.Contains("AP Firmware"))
                    {
                        // Text such as 'r3.12' loses its leading 'r' and is shown in config row 4.
                        // The number is parsed with the invariant culture, so '.' works as the
                        // decimal point under any locale, and a failed parse leaves curAPversion
                        // at 0. curEngrRevison is reset here, so no revision from an earlier read
                        // survives if no revision line follows.
                        toks = message.Split(semicolonChar);
                        if (toks.Length != 2)
                            break;
                        toks[1] = toks[1].Trim();
                        toks[1] = toks[1].TrimStart('r');
                        a2configlist.Items[4].SubItems[1].Text = toks[1];

                        decimal apver = 0.0M;
                        decimal.TryParse(toks[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out apver);
                        curAPversion = apver;
                        curEngrRevison = 0.0M;
                    }
                    else if (message.Contains("Engr. Revision"))
                    {
                        // The revision is appended as '.rev' to the text AP Firmware wrote, so
                        // '3.12' with revision 4 shows as '3.12.4'. This parse uses the current
                        // culture, unlike the AP version parse.
                        toks = message.Split(semicolonChar);
                        if (toks.Length != 2)
                            break;
                        toks[1] = toks[1].Trim();
                        a2configlist.Items[4].SubItems[1].Text += "." + toks[1].ToString();

                        decimal engrrev = 0.0M;
                        decimal.TryParse(toks[1], out engrrev);
                        curEngrRevison = engrrev;
                    }
                    else if (message.Contains("Radio Firmware"))
                    {
                        // The Radio Firmware line ends the info command. Values of 128 or more
                        // have 128 subtracted, so 'r130' becomes 2 with the display text '2
                        // (sleeping)'. Below 2.5, the encryption checkbox is disabled and
                        // unchecked and encryption_supported is cleared, so that example also
                        // turns encryption off.
                        toks = message.Split(semicolonChar);
                        if (toks.Length != 2)
                            break;
                        toks[1] = toks[1].Trim();
                        toks[1] = toks[1].TrimStart('r');

                        decimal radfw = 0.0M;
                        radfw = decimal.Parse(toks[1], System.Globalization.CultureInfo.InvariantCulture); //parse the firmware fwVersion
                        if (radfw >= 128)
                        {
                            radfw = radfw - 128; //mask the node-hop bit
                            toks[1] = radfw.ToString() + " (sleeping)";
                        }

                        if (radfw < 2.5M)
                            cryptoOn.Enabled = cryptoOn.Checked = encryption_supported = false;

                        a2configlist.Items[5].SubItems[1].Text = toks[1];

                        // The radio warning is shown only when the displayed text lacks
                        // '(sleeping)'. The decision is read back from the string built above, not
                        // from the number.
                        if (toks[1].Contains("sleeping"))
                            radioWarning.Visible = false;
                        else
                            radioWarning.Visible = true;

                        // This runs only after the last info line has been handled, so
                        // curAPversion and curEngrRevison from the earlier lines are already
                        // stored.
                        setVersionDependentFlags();

                        curCommand = SerialCommand.NONE;
                    }
                    break;

                // The set-ID reply is only confirmed: its text is checked and ends the command,
                // and no value is read back.
                case SerialCommand.ID:
                    //error checking
                    if (!message.Contains("Modbus ID set to"))
                        break;
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.CHECKIN_INTERVAL:
                    #region 2/7/17 - checkin values
                    // Both capitalisations of the confirmation are accepted. The reply must split
                    // into six tokens, as in 'Checkin Interval set to 30 seconds'. toks[4] ('30',
                    // with any 'S' trimmed) is the number. toks[5] sets fillCheckinBox's flag:
                    // false for 'seconds', true for any other unit. The command ends even if the
                    // number does not parse.
                    if (!message.Contains("Checkin Interval set to") &&
                            (!message.Contains("Checkin interval set to")))
                        break;

                    toks = message.Split(' ');
                    if (toks.Length != 6)
                        break;
                    toks[4] = toks[4].Trim('S');
                    decimal checkin;
                    if (decimal.TryParse(toks[4], out checkin))
                        fillCheckinBox(checkin, ((toks[5] == "seconds") ? false : true));
                    #endregion
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.DEVNAME:
                    //error checking
                    if (!message.Contains("DEVICE NAME set to"))
                        break;
                    // 'DEVICE NAME set to' with nothing after it gives four tokens and is shown as
                    // 'not set'. Five tokens give the name in toks[4]. A name containing spaces
                    // gives more tokens, matches neither test and leaves the command pending.
                    toks = message.Split(' ');
                    #region 2/7/17 - non-existent name; reset to none
                    if (toks.Length == 4)
                    {
                        a2configlist.Items[2].SubItems[1].Text = "not set";
                        nodenamebox.Text = "";
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    #endregion
                    if (toks.Length != 5)
                        break;
                    a2configlist.Items[2].SubItems[1].Text = toks[4].Trim();
                    nodenamebox.Text = toks[4].Trim();
                    curCommand = SerialCommand.NONE;
                    break;

                // The order of the tests matters because Contains is used: 'NOT CONNECTED' and
                // 'RSSI=' lines also contain 'CONNECTED', so they are checked first. An RSSI line
                // shows the dBm value but keeps the command pending. The bare CONNECTED line ends
                // it and overwrites config row 3 only if it still reads 'Unknown', so an RSSI
                // already shown is kept.
                case SerialCommand.RADIO:
                    #region 2/7/17 - radio values
                    if (message.Contains("NOT CONNECTED"))
                    {
                        a2configlist.Items[3].SubItems[1].Text = "DISCONNECTED";
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    else if (message.Contains("RSSI="))
                    {
                        toks = message.Split('=');
                        if (toks.Length != 2)
                            break;
                        sbyte rssi;

                        // sbyte limits RSSI to -128..127. A value outside that range, or one that
                        // is not numeric, is skipped and the row keeps its text.
                        if (sbyte.TryParse(toks[1], out rssi))
                            a2configlist.Items[3].SubItems[1].Text = "Connected " + rssi.ToString() + "dBm";
                        break;
                    }
                    else if (message.Contains("CONNECTED"))
                    {
                        //THIS CALLBACK DOESN'T CHANGE, RESOLVED IN POLLING
                        if (a2configlist.Items[3].SubItems[1].Text == "Unknown")
                            a2configlist.Items[3].SubItems[1].Text = "CONNECTED";
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    else if (message.Contains("* invalid operand"))
                    {
                        // An 'invalid operand' reply sets the row to 'Unknown', which lets a later
                        // CONNECTED line fill it in.
                        a2configlist.Items[3].SubItems[1].Text = "Unknown";
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    #endregion
                    break;

                // The radio settings dump arrives one line at a time, and each recognised line
                // updates one field. Only the uart1_baud line ends the command, so it is treated
                // as the last line of the dump.
                case SerialCommand.RADIO_SHOW:
                    #region 2/7/17 - radio show case
                    if (message.Contains("Radio group select"))
                    {
                        // The group number is taken from the fourth space-separated word and
                        // passed to set_radiogroupbox. A non-numeric word is skipped.
                        toks = message.Split(' ');
                        int value;
                        if (!int.TryParse(toks[3], out value))
                            break;
                        set_radiogroupbox(value);
                    }
                    else if (message.Contains("radio_power ="))
                    {
                        toks = message.Split('=');
                        if (toks.Length != 2)
                            break;
                        toks[1] = toks[1].Trim();
                        // The power is parsed as an unsigned 16-bit number and then cast to short.
                        // Values up to 32767 display unchanged, while larger ones wrap, for
                        // example 65535 to -1.
                        short power = (short)UInt16.Parse(toks[1]);
                        a2configlist.Items[11].SubItems[1].Text = power.ToString();
                    }
                    else if (message.Contains("radio_mode ="))
                    {
                        toks = message.Split('=');
                        if (toks.Length != 2)
                            break;
                        toks[1] = toks[1].Trim();
                        uint mode;
                        if (!uint.TryParse(toks[1], out mode))
                            break;

                        // Mode 0 shows the first entry of renvoVik.strRadioMode and turns
                        // radioWarning on. Every non-zero mode shows the entry at index 3 and
                        // hides the warning. The same text is copied to config row 8.
                        radiomodebox.Text = (mode == 0) ? renvoVik.strRadioMode[(int)mode] : renvoVik.strRadioMode[3];
                        a2configlist.Items[8].SubItems[1].Text = radiomodebox.Text;
                        #region 7/13/17 - fix backwards warning
                        radioWarning.Visible = ((mode != 0) ? false : true);
                        #endregion
                    }
                    else if (message.Contains("node_address ="))
                    {
                        toks = message.Split('=');
                        if (toks.Length != 2)
                            break;
                        toks[1] = toks[1].Trim();
                        // The node address text is copied to config row 6 without parsing.
                        a2configlist.Items[6].SubItems[1].Text = toks[1];
                    }
                    else if (message.Contains("corporate ID ="))
                    {
                        toks = message.Split('=');
                        if (toks.Length != 2)
                            break;
                        toks[1] = toks[1].Trim();
                        // The corporate ID is parsed straight into the corporateID field, and a
                        // failed TryParse still writes 0 to it before the break. Config row 7 is
                        // left alone while it shows '<Encrypted>'. The key box takes the ID only
                        // while encryption is unchecked.
                        if (!int.TryParse(toks[1], out corporateID))
                            break;
                        if (a2configlist.Items[7].SubItems[1].Text != "<Encrypted>")
                            a2configlist.Items[7].SubItems[1].Text = toks[1];
                        if (!cryptoOn.Checked)
                            cryptoKey.Text = toks[1];
                    }
                    else if (message.Contains("network ="))
                    {
                        toks = message.Split('=');
                        if (toks.Length != 2)
                            break;
                        toks[1] = toks[1].Trim();
                        #region Freewave mini fix
                        // Trailing '-' characters are removed before parsing, so '5--' parses as
                        // 5.
                        toks[1] = toks[1].TrimEnd('-');
                        #endregion
                        int netgroup;
                        if (!int.TryParse(toks[1], out netgroup))
                            break;
                        set_radionetworkbox(netgroup);
                    }
                    #region 7/13/17 - new firmware support
                    else if (message.Contains("uart1_baud ="))
                    {
                        // The uart1_baud line closes the radio dump; nothing from it is displayed.
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    #endregion
                    #endregion
                    break;

                #region 7/13/17 - new firmware support
                case SerialCommand.RADIO_CAL:
                    // The right side of the key line, once trimmed, has its first two characters
                    // dropped, and the rest is read as hex: ' 0x2001' gives 0x2001. Any parsable
                    // key ends the command. Only 0x2001 skips the calibration warning; every other
                    // value shows it.
                    if (!message.Contains("key         ="))
                        break;
                    toks = message.Split('=');
                    int key;
                    if ((toks[1].Length >= 2) && (int.TryParse(toks[1].Trim().Substring(2),
                        System.Globalization.NumberStyles.HexNumber, null, out key)))
                    {
                        // The command is cleared before the check, so showing the warning box does
                        // not leave the command pending.
                        curCommand = SerialCommand.NONE;
                        if (key == 0x2001)
                            break;
                        MessageBox.Show("Radio is not calibrated!\nPerform calibration.",
                            "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
                #endregion

                case SerialCommand.SCALE:
                    //Check if this is a valid response
                    if (!message.Contains("LOOP A"))
                        break;

                    // Tokens come from splitting on spaces with empty entries removed. Ten tokens
                    // carry the scaling: toks[3] without ':', then toks[9] and toks[6] without ','
                    // are passed to set_scaleboxA in that order. Four tokens mean no scaling and
                    // show 'None' and 'N/A'. Any 'LOOP A' line ends the command, whatever its
                    // token count.
                    toks = message.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                    if (toks.Length == 10)
                        set_scaleboxA(toks[3].TrimEnd(':'), toks[9].TrimEnd(','), toks[6].TrimEnd(','));
                    #region 11/12/20 - Fix crash with no scaling set
                    else if (toks.Length == 4)
                        set_scaleboxA("None", "N/A", "N/A");
                    #endregion
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.SENSOR_MODE:
                    //error checking
                    if (!message.Contains("Sensor Mode:"))
                        break;
                    toks = message.Split(':');
                    if (toks.Length != 2)
                        break;
                    toks[1] = toks[1].Trim();
                    // Only HIGH or LOW update config row 15 and sensormodebox. Any other mode text
                    // still ends the command and leaves the display unchanged.
                    if (toks[1] == "HIGH")
                    {
                        a2configlist.Items[15].SubItems[1].Text = "HIGH";
                        sensormodebox.Text = "HIGH";
                    }
                    else if (toks[1] == "LOW")
                    {
                        a2configlist.Items[15].SubItems[1].Text = "LOW";
                        sensormodebox.Text = "LOW";
                    }
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.RADIO_MODE:
                    //error checking
                    if (!message.Contains("----mode ="))
                        break;
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.RADIO_CORPID:
                    //error checking
                    if (!message.Contains("----corporate ID ="))
                        break;

                    // '----corporate ID =' plus the following space is 19 characters, so
                    // Substring(19) starts at the value, and then the last four characters are cut
                    // off. For '----corporate ID = 1234----' this gives '1234'. The row and
                    // key-box rules of the show branch apply, and a failed parse sets corporateID
                    // to 0.
                    string value1 = message.Substring(19);
                    value1 = value1.Substring(0, value1.Length - 4);
                    if (a2configlist.Items[7].SubItems[1].Text != "<Encrypted>")
                        a2configlist.Items[7].SubItems[1].Text = value1;
                    if (!cryptoOn.Checked)
                        cryptoKey.Text = value1;
                    int.TryParse(value1, out corporateID);
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.RADIO_KEY:
                    #region 2/7/17 - radio key support
                    // 'Key: ' is five characters, so Substring(5) is the key text. 'Not Set' turns
                    // encryption off and shows the corporate ID instead. 'Not Readable' checks
                    // both crypto boxes and stores '<not shown>' as the passphrase. Any other text
                    // is the passphrase itself. The key box is unmasked first, so whichever text
                    // lands there is readable.
                    if (!message.Contains("Key: "))
                        break;
                    cryptoKey.UseSystemPasswordChar = false; //show password
                    string val = message.Substring(5);
                    if (val == "Not Set")
                    {
                        cryptoOn.Checked = cryptoAP.Checked = false;
                        cryptoKey.Text = a2configlist.Items[7].SubItems[1].Text =
                            corporateID.ToString();
                        passphrase = "";
                    }
                    else if (val == "Not Readable")
                    {
                        cryptoOn.Checked = true;
                        cryptoKey.Text = passphrase = "<not shown>";
                        a2configlist.Items[7].SubItems[1].Text = "<Encrypted>";
                        cryptoAP.Checked = true;
                    }
                    else
                    {
                        cryptoOn.Checked = true;
                        cryptoAP.Checked = false;
                        cryptoKey.Text = passphrase = val;
                        a2configlist.Items[7].SubItems[1].Text = "<Encrypted>";
                    }
                    #endregion
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.RADIO_GROUP:
                case SerialCommand.RADIO_NETWORK:
                    //error checking
                    if (!message.Contains("----network group ="))
                        break;
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.PROGRAM_WAIT:
                    //error checking
                    if (!message.Contains("Wait time set to"))
                        break;
                    curCommand = SerialCommand.NONE;
                    break;

                // The HART dump arrives as a device identity line, then PV, SV, TV and QV, then
                // optional alarm and multi-sensor lines. Each line writes to both hartreportlist
                // and hart2reportlist, so whichever is visible is current. The dump ends after QV
                // when alarms are unsupported and the device is single-sensor, after Alarm Source
                // for other single-sensor devices, and after the last SENSOR# line when
                // bIsThermopointSensor is set.
                case SerialCommand.HART_SHOW:
                    if (message.Contains("No HART devices found"))
                    {
                        // With no device found, both size rows read '0', the multi-sensor flag is
                        // cleared, the single-device panel is brought to the front and the command
                        // ends.
                        hartreportlist.Items[11].SubItems[2].Text = "0"; //size
                        hart2reportlist.Items[11].SubItems[2].Text = "0"; //size
                        bIsThermopointSensor = false;
                        reportedhartbox.Visible = true;
                        reportedhartbox.BringToFront();
                        reportedhart2box.Visible = false;
                        reportedhart2box.SendToBack();
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    #region 2/7/17 - hart show support
                    else if (message.Contains("HART DEVICE"))
                    {
                        char[] chars = { ' ' };

                        // toks[2] is a byte passed first to HARTDevice. toks[3] to toks[5] are
                        // 'label:number' pairs whose numbers become the manufacturer ID, device
                        // type and device ID. The new HARTDevice replaces currentHART, which the
                        // PV, SV, TV and QV lines below read and fill.
                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        byte byteval;
                        if (!byte.TryParse(toks[2], out byteval))
                            break;
                        byte manid = byte.Parse(toks[3].Split(semicolonChar)[1]);
                        byte devtype = byte.Parse(toks[4].Split(semicolonChar)[1]);
                        uint devid = uint.Parse(toks[5].Split(semicolonChar)[1]);
                        currentHART = new HARTDevice(byteval, manid, devtype, devid);
                        hartreportlist.Items[0].SubItems[2].Text = currentHART.ManufacturerID.ToString();
                        hart2reportlist.Items[0].SubItems[2].Text = currentHART.ManufacturerID.ToString();
                        // Name strings from HARTDevice are appended in parentheses only when
                        // non-empty, so an ID without a known name shows as the bare number.
                        if (!string.IsNullOrEmpty(currentHART.ManufacturerNameString))
                        {
                            hartreportlist.Items[0].SubItems[2].Text +=
                                " (" + currentHART.ManufacturerNameString + ")";
                            hart2reportlist.Items[0].SubItems[2].Text +=
                                " (" + currentHART.ManufacturerNameString + ")";
                        }

                        hartreportlist.Items[1].SubItems[2].Text = currentHART.DeviceType.ToString();
                        hart2reportlist.Items[1].SubItems[2].Text = currentHART.DeviceType.ToString();
                        if (!string.IsNullOrEmpty(currentHART.DeviceTypeString))
                        {
                            hartreportlist.Items[1].SubItems[2].Text +=
                                " (" + currentHART.DeviceTypeString + ")";
                            hart2reportlist.Items[1].SubItems[2].Text +=
                                " (" + currentHART.DeviceTypeString + ")";
                        }
                        hartreportlist.Items[2].SubItems[2].Text = currentHART.DeviceID.ToString();
                        hart2reportlist.Items[2].SubItems[2].Text = currentHART.DeviceID.ToString();

                        hartreportlist.Items[11].SubItems[2].Text = "1"; //size
                        hart2reportlist.Items[11].SubItems[2].Text = "1"; //size
                        // The device type string chooses the panel. The multi-sensor type sets
                        // bIsThermopointSensor and brings the second list forward, resizing its
                        // columns to content and then to header size. Any other type uses the
                        // first panel.
                        if (currentHART.DeviceTypeString == "THERMOPOINT")
                        {
                            bIsThermopointSensor = true;
                            reportedhart2box.Visible = true;
                            reportedhart2box.BringToFront();
                            reportedhartbox.Visible = false;
                            reportedhartbox.SendToBack();
                            hart2reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                            hart2reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                        }
                        else
                        {
                            bIsThermopointSensor = false;
                            reportedhartbox.Visible = true;
                            reportedhartbox.BringToFront();
                            reportedhart2box.Visible = false;
                            reportedhart2box.SendToBack();
                        }
                    }
                    else if (message.Contains("PV="))
                    {
                        char[] chars = { ' ' };

                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        float value;
                        // toks[1] is the value text, parsed by currentHART.parseValue, and toks[2]
                        // holds 'x=n', where n is the units byte. Both must succeed before
                        // addVariable stores them as variable 0. SV, TV and QV below repeat this
                        // with indices 1, 2 and 3 and their own rows.
                        bool success = currentHART.parseValue(toks[1], out value);
                        string[] sep = toks[2].Split('=');
                        byte byteval;
                        if (!success || !byte.TryParse(sep[1], out byteval))
                            break;
                        currentHART.addVariable(0, value, byteval);
                        hartreportlist.Items[7].SubItems[2].Text = currentHART.PrimaryValueString;
                        hart2reportlist.Items[7].SubItems[2].Text = currentHART.PrimaryValueString;
                        hartreportlist.Items[3].SubItems[2].Text = currentHART.PrimaryUnits.ToString() +
                                " (" + currentHART.PrimaryUnitsString + ")";
                        hart2reportlist.Items[3].SubItems[2].Text = currentHART.PrimaryUnits.ToString() +
                            " (" + currentHART.PrimaryUnitsString + ")";
                    }
                    else if (message.Contains("SV="))
                    {
                        char[] chars = { ' ' };

                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        float value;
                        bool success = currentHART.parseValue(toks[1], out value);
                        string[] sep = toks[2].Split('=');
                        byte byteval;
                        if (!success || !byte.TryParse(sep[1], out byteval))
                            break;
                        currentHART.addVariable(1, value, byteval);
                        hartreportlist.Items[8].SubItems[2].Text = currentHART.SecondaryValueString;
                        hart2reportlist.Items[8].SubItems[2].Text = currentHART.SecondaryValueString;
                        hartreportlist.Items[4].SubItems[2].Text = currentHART.SecondaryUnits.ToString() +
                                " (" + currentHART.SecondaryUnitsString + ")";
                        hart2reportlist.Items[4].SubItems[2].Text = currentHART.SecondaryUnits.ToString() +
                            " (" + currentHART.SecondaryUnitsString + ")";
                    }
                    else if (message.Contains("TV="))
                    {
                        char[] chars = { ' ' };

                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        float value;
                        bool success = currentHART.parseValue(toks[1], out value);
                        string[] sep = toks[2].Split('=');
                        byte byteval;
                        if (!success || !byte.TryParse(sep[1], out byteval))
                            break;
                        currentHART.addVariable(2, value, byteval);
                        hartreportlist.Items[9].SubItems[2].Text = currentHART.TertiaryValueString;
                        hart2reportlist.Items[9].SubItems[2].Text = currentHART.TertiaryValueString;
                        hartreportlist.Items[5].SubItems[2].Text = currentHART.TertiaryUnits.ToString() +
                                " (" + currentHART.TertiaryUnitsString + ")";
                        hart2reportlist.Items[5].SubItems[2].Text = currentHART.TertiaryUnits.ToString() +
                            " (" + currentHART.TertiaryUnitsString + ")";
                    }
                    else if (message.Contains("QV="))
                    {
                        char[] chars = { ' ' };

                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        float value;
                        bool success = currentHART.parseValue(toks[1], out value);
                        string[] sep = toks[2].Split('=');
                        byte byteval;
                        // Unlike PV, SV and TV, a failed QV parse does not break here, so the
                        // end-of-command check below runs either way.
                        if (success && byte.TryParse(sep[1], out byteval))
                        {
                            currentHART.addVariable(3, value, byteval);
                            hartreportlist.Items[10].SubItems[2].Text = currentHART.QuaternaryValueString;
                            hart2reportlist.Items[10].SubItems[2].Text = currentHART.QuaternaryValueString;
                            hartreportlist.Items[6].SubItems[2].Text = currentHART.QuaternaryUnits.ToString() +
                                    " (" + currentHART.QuaternaryUnitsString + ")";
                            hart2reportlist.Items[6].SubItems[2].Text = currentHART.QuaternaryUnits.ToString() +
                                " (" + currentHART.QuaternaryUnitsString + ")";
                        }
                        #region 2/7/17 - thermopoint fast checkout
                        // The dump continues past QV when alarm lines are expected
                        // (alarms_supported) or the device is multi-sensor. Otherwise QV is the
                        // last line and the command ends.
                        if ((alarms_supported) || (bIsThermopointSensor)) break;
                        curCommand = SerialCommand.NONE;
                        #endregion
                    }
                    else if (message.Contains("Alarm High Alert"))
                    {
                        char[] chars = { '=' };

                        // The alert line is split on '=' and its trimmed right side is copied as
                        // text, without parsing, to row 12 (high) or row 13 (low) of both lists.
                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        hartreportlist.Items[12].SubItems[2].Text = toks[1].Trim();
                        hart2reportlist.Items[12].SubItems[2].Text = toks[1].Trim();
                    }
                    else if (message.Contains("Alarm Low Alert"))
                    {
                        char[] chars = { '=' };

                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        hartreportlist.Items[13].SubItems[2].Text = toks[1].Trim();
                        hart2reportlist.Items[13].SubItems[2].Text = toks[1].Trim();
                    }
                    else if (message.Contains("Alarm Interval"))
                    {
                        toks = message.Split('=');
                        uint value = 0;

                        //try to update the display
                        if (!uint.TryParse(toks[1], out value))
                            break;
                        // Interval values 0, 5 and 15 map to combo indices 0, 1 and 2. Any other
                        // value falls back to index 0, 'Checkin Interval', the same as 0.
                        switch (value)
                        {
                            case 0:
                                cbAlarmInterval.SelectedIndex = 0;
                                a2configlist.Items[22].SubItems[1].Text = "Checkin Interval";
                                break;

                            case 5:
                                cbAlarmInterval.SelectedIndex = 1;
                                a2configlist.Items[22].SubItems[1].Text = "5 seconds";
                                break;

                            case 15:
                                cbAlarmInterval.SelectedIndex = 2;
                                a2configlist.Items[22].SubItems[1].Text = "15 seconds";
                                break;

                            default:
                                cbAlarmInterval.SelectedIndex = 0;
                                a2configlist.Items[22].SubItems[1].Text = "Checkin Interval";
                                break;
                        }
                    }
                    else if (message.Contains("Alarm Source"))
                    {
                        toks = message.Split('=');
                        if (toks.Length != 2)
                            break;
                        int value;

                        //try to update the display
                        if (int.TryParse(toks[1], out value))
                        {
                            switch (value)
                            {
                                case 0:
                                    cbHartSource.SelectedIndex = value;
                                    a2configlist.Items[23].SubItems[1].Text = "PV";
                                    break;

                                case 1:
                                    cbHartSource.SelectedIndex = value;
                                    a2configlist.Items[23].SubItems[1].Text = "SV";
                                    break;

                                case 2:
                                    cbHartSource.SelectedIndex = value;
                                    a2configlist.Items[23].SubItems[1].Text = "TV";
                                    break;

                                case 3:
                                    cbHartSource.SelectedIndex = value;
                                    a2configlist.Items[23].SubItems[1].Text = "Qv";
                                    break;

                                default:
                                    cbHartSource.SelectedIndex = 0;
                                    a2configlist.Items[23].SubItems[1].Text = "PV";
                                    break;
                            }
                        }
                        if (bIsThermopointSensor) break;
                        curCommand = SerialCommand.NONE;
                    }
                    #region 2/7/17 - thermopoint support
                    else if (message.Contains("ERROR"))
                    {
                        char[] chars = { ' ' };

                        // Error and status values are parsed as unsigned 16-bit numbers and shown
                        // on rows 14 and 15 of the second list as four-digit hex, so 26 becomes
                        // '0x001A'.
                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        ushort value;
                        if (!ushort.TryParse(toks[1], out value))
                            break;
                        hart2reportlist.Items[14].SubItems[2].Text = "0x" + value.ToString("X4");
                    }
                    else if (message.Contains("STATUS"))
                    {
                        char[] chars = { ' ' };

                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        ushort value;
                        if (!ushort.TryParse(toks[1], out value))
                            break;
                        hart2reportlist.Items[15].SubItems[2].Text = "0x" + value.ToString("X4");
                    }
                    else if (message.Contains("NUM_SENSORS"))
                    {
                        char[] chars = { ' ' };

                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        byte value;
                        if (!byte.TryParse(toks[1], out value))
                            break;
                        // The sensor count is shown on row 16 of the second list only when it fits
                        // in a byte.
                        hart2reportlist.Items[16].SubItems[2].Text = value.ToString();
                    }
                    else if (message.Contains("UNITS"))
                    {
                        char[] chars = { ' ' };

                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        byte value;
                        if (!byte.TryParse(toks[1], out value))
                            break;
                        // The units row keeps the raw number and adds the name from
                        // HARTDevice.UnitsToString in parentheses.
                        hart2reportlist.Items[17].SubItems[2].Text = toks[1] + " (" + HARTDevice.UnitsToString(value) + ")";
                    }
                    else if (message.Contains("SENSOR#"))
                    {
                        char[] chars = { ' ' };

                        toks = message.Split(chars, StringSplitOptions.RemoveEmptyEntries);
                        uint num;
                        int value;
                        if (uint.TryParse(toks[1], out num))
                        {
                            // Sensor N goes to row N - 1 + 18 of the second list, so sensor 1
                            // fills row 18 and sensor 3 fills row 20, with the reading taken from
                            // toks[3]. The dump ends once N reaches THERMOPOINT_NUM_SENSORS, or
                            // when N is 0. If the number does not parse, num is 0, so that also
                            // ends it.
                            uint index = num - 1 + 18;
                            if (int.TryParse(toks[3], out value))
                                hart2reportlist.Items[(int)index].SubItems[2].Text = value.ToString();
                        }
                        if ((THERMOPOINT_NUM_SENSORS > num) && (num != 0)) break;
                        curCommand = SerialCommand.NONE;
                    }
                    #endregion
                    #endregion
                    break;

                case SerialCommand.HART_ALARM_SOURCE:
                    // This is the reply to setting the alarm source, and it must start with 'Alarm
                    // Source = '. Values 1 to 3 select SV, TV or QV, and any other number selects
                    // PV. The command ends even when the number does not parse; the combo then
                    // keeps its selection.
                    if (!message.StartsWith("Alarm Source = "))
                        break;
                    toks = message.Split('=');
                    if (toks.Length != 2)
                        break;
                    int source;
                    if (int.TryParse(toks[1], out source))
                    {
                        switch (source)
                        {
                            case 1:
                                cbHartSource.SelectedIndex = 1;
                                a2configlist.Items[23].SubItems[1].Text = "SV";
                                break;

                            case 2:
                                cbHartSource.SelectedIndex = 2;
                                a2configlist.Items[23].SubItems[1].Text = "TV";
                                break;

                            case 3:
                                cbHartSource.SelectedIndex = 3;
                                a2configlist.Items[23].SubItems[1].Text = "QV";
                                break;

                            default:
                                cbHartSource.SelectedIndex = 0;
                                a2configlist.Items[23].SubItems[1].Text = "PV";
                                break;
                        }
                    }
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.PROGRAM_ALARM_INTERVAL:
                    if (!message.StartsWith("Alarm Interval"))
                        break;
                    toks = message.Split('=');
                    uint alarmInterval = 0;
                    // This uses the same mapping as the HART dump: 5 and 15 get their own combo
                    // entries, and every other value, including 0, shows 'Checkin Interval'. The
                    // command ends whether or not the value parses.
                    if (uint.TryParse(toks[1], out alarmInterval))
                    {
                        switch (alarmInterval)
                        {
                            case 5:
                                cbAlarmInterval.SelectedIndex = 1;
                                a2configlist.Items[22].SubItems[1].Text = "5 seconds";
                                break;

                            case 15:
                                cbAlarmInterval.SelectedIndex = 2;
                                a2configlist.Items[22].SubItems[1].Text = "15 seconds";
                                break;

                            default:
                                cbAlarmInterval.SelectedIndex = 0;
                                a2configlist.Items[22].SubItems[1].Text = "Checkin Interval";
                                break;
                        }
                    }
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.STATECHANGE:
                    if (!message.Contains("State Change Checkin"))
                        break;
                    // 'State Change Checkin ON' splits into four tokens. ON or OFF update config
                    // row 13 and statechangebox; any other word ends the command with no change.
                    toks = message.Split(' ');
                    if (toks.Length != 4)
                        break;
                    if (toks[3] == "ON")
                    {
                        a2configlist.Items[13].SubItems[1].Text = "On";
                        statechangebox.Text = "On";
                    }
                    else if (toks[3] == "OFF")
                    {
                        a2configlist.Items[13].SubItems[1].Text = "Off";
                        statechangebox.Text = "Off";
                    }
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.STATELATCH:
                    if (!message.Contains("State Change Latch"))
                        break;
                    // Splitting on spaces and colons turns 'State Change Latch 1: high=5 hold=10'
                    // into six tokens: channel 1, high 5 and hold 10, each value taken after '='.
                    // 'OFF' as the fifth token disables the channel. One line arrives per channel,
                    // and only the channel 2 line ends the command, so the channel 1 line is
                    // expected first.
                    toks = message.Split(new char[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
                    if (toks.Length <= 4)
                        break;
                    int channel;
                    if (!int.TryParse(toks[3], out channel))
                        break;
                    int high1, hold1;
                    if (toks[4] == "OFF")
                    {
                        stateLatch.setChannelLatch(channel, false, 0, 0);
                    }
                    else if ((toks.Length == 6) &&
                                int.TryParse(toks[4].Substring(toks[4].IndexOf('=') + 1), out high1) &&
                                int.TryParse(toks[5].Substring(toks[5].IndexOf('=') + 1), out hold1))
                    {
                        stateLatch.setChannelLatch(channel, true, high1, hold1);
                    }
                    if (channel == 2) curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.COUNTCLR:
                    if (!message.Contains("HW Counter") || !message.Contains("Cleared to 0x00000000"))
                        break;

                    // The confirmation must contain both 'HW Counter' and the zero value. 'HW
                    // Counter 2 Cleared to 0x00000000' gives six tokens, with the counter number
                    // in toks[2].
                    toks = message.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
                    int countindex;
                    if ((toks.Length != 6) || (!int.TryParse(toks[2], out countindex)))
                        break;

                    // Digital nodes zero only the matching counter row: row 0 for counter 1 and
                    // row 5 for counter 2. Turbine nodes zero both volume rows whatever the
                    // number. The command ends in every case once the line matches.
                    if (sent_type == SentinelType.DIGITAL)
                    {
                        if (countindex == 1)
                            d2reportlist.Items[0].SubItems[2].Text = "0";
                        else if (countindex == 2)
                            d2reportlist.Items[5].SubItems[2].Text = "0";
                    }
                    else if (sent_type == SentinelType.TURBINE_METER)
                    {
                        turbinereportlist.Items[0].SubItems[2].Text = "0";
                        turbinereportlist.Items[1].SubItems[2].Text = "0";
                    }
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.PROGRAM_KFACTOR:
                    if (!message.Contains("K Factor ="))
                        break;
                    toks = message.Split(' ');
                    if (sent_type != SentinelType.TURBINE_METER)
                        break;
                    decimal kfactval;
                    // The last space-separated token is the K factor, shown with three decimals,
                    // so 12.5 becomes '12.500'. On a non-turbine node the line is ignored and the
                    // command stays pending.
                    if (decimal.TryParse(toks[toks.Length - 1], out kfactval))
                        kfactor.Text = kfactval.ToString("0.000");
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.MONITOR:
                    if (!message.Contains("Monitor"))
                        break;
                    // 'Monitor OFF' switches fastpoll monitoring off. Otherwise the line must have
                    // four tokens: a 16-bit duration, a byte interval and a float threshold. A
                    // threshold above 0 also switches threshold use on, so 'Monitor 60 5 0'
                    // enables monitoring without a threshold. A line failing these checks leaves
                    // the command pending.
                    if (message.Contains("Monitor OFF"))
                    {
                        a2configlist.Items[21].SubItems[1].Text = "Disabled";
                        fastpoll.monitorOFF();
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    toks = message.Split(' ');
                    UInt16 duration;
                    byte interval;
                    float monthresh;
                    if ((toks.Length != 4) || (!UInt16.TryParse(toks[1], out duration)) ||
                        (!byte.TryParse(toks[2], out interval)) || (!float.TryParse(toks[3], out monthresh)))
                        break;

                    a2configlist.Items[21].SubItems[1].Text = "Enabled";
                    fastpoll.monitorON(duration, interval, (monthresh > 0.0F) ? true : false, monthresh);
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.SENSOR_CAL_LOW:
                    if (!message.Contains("CAL:"))
                        break;
                    #region 6/16/18 - language support
                    toks = message.Split(splitChar);
                    decimal ulvalue;
                    // Low calibration accepts a four-token line containing CL and UL. The number
                    // after '=' in the last token goes to cal.updateCalLowDisplay, and the command
                    // ends even if it does not parse. A 'CAL:' line containing 'ERROR' aborts
                    // instead.
                    if ((toks.Length == 4) && (message.Contains("CL")) && (message.Contains("UL")))
                    {
                        if (decimal.TryParse(toks[3].Split(new char[] { '=' })[1], out ulvalue))
                            cal.updateCalLowDisplay(ulvalue);
                        curCommand = SerialCommand.NONE;
                    }
                    #region 2/7/17 - cal fail handline
                    else if (message.Contains("ERROR"))
                    {
                        curCommand = SerialCommand.ABORT;
                    }
                    #endregion
                    #endregion
                    break;

                case SerialCommand.SENSOR_CAL_HIGH:
                case SerialCommand.SENSOR_CAL_SHOW:
                case SerialCommand.SENSOR_CAL_RESET:
                    if (!message.Contains("CAL:"))
                        break;
                    #region 6/16/18 - language support
                    toks = message.Split(splitChar);
                    decimal uhvalue;
                    // High calibration, show and reset share this branch. A CH/UH line only
                    // updates the high display and keeps the command pending. The command ends on
                    // the four-token SCALE/OFFS line, whose values after '=' in toks[2] and
                    // toks[3] go to cal.updateCalScaleOffset, so that line is expected last.
                    if ((toks.Length == 4) && (message.Contains("CH")) && (message.Contains("UH")))
                    {
                        if (!decimal.TryParse(toks[3].Split(new char[] { '=' })[1], out uhvalue))
                            break;
                        cal.updateCalHighDisplay(uhvalue);
                        break;
                    }
                    decimal offset, scale;
                    if ((toks.Length == 4) && (message.Contains("SCALE")) && (message.Contains("OFFS")))
                    {
                        if ((!decimal.TryParse(toks[2].Split(new char[] { '=' })[1], out scale)) ||
                                (!decimal.TryParse(toks[3].Split(new char[] { '=' })[1], out offset)))
                            break;
                        cal.updateCalScaleOffset(scale, offset);
                        curCommand = SerialCommand.NONE;
                    }
                    #region 2/7/17 - cal fail handline
                    else if (message.Contains("ERROR"))
                    {
                        curCommand = SerialCommand.ABORT;
                    }
                    #endregion
                    #endregion
                    break;

                case SerialCommand.SENSOR_ZERO:
                case SerialCommand.SENSOR_ZERO_SHOW:
                case SerialCommand.SENSOR_ZERO_RESET:
                    if (!message.Contains("ZERO:"))
                        break;
                    #region 6/16/18 - language support
                    toks = message.Split(splitChar);
                    decimal zerovalue;
                    // Zero commands complete on a three-token line containing OFFS. The value
                    // after '=' in its last token goes to zero.updateZeroDisplay, and the command
                    // ends even if it does not parse. An 'ERROR' line aborts.
                    if ((toks.Length == 3) && (message.Contains("OFFS")))
                    {
                        if (decimal.TryParse(toks[2].Split(new char[] { '=' })[1], out zerovalue))
                            zero.updateZeroDisplay(zerovalue);
                        curCommand = SerialCommand.NONE;
                    }
                    #region 2/7/17 - cal fail handline
                    else if (message.Contains("ERROR"))
                    {
                        curCommand = SerialCommand.ABORT;
                    }
                    #endregion
                    #endregion
                    break;

                case SerialCommand.PROGRAM_DEBOUNCE:
                    char[] charsep = { ':' };
                    char[] charcom = { ',' };

                    if (!message.Contains("Debounce: "))
                        break;
                    // 'Debounce: 10,20' is split on ':' into two parts, and the second part on ','
                    // into two unsigned 16-bit values; both must parse. The values reach the
                    // debounce form only when it exists, but the command ends either way.
                    toks = message.Split(charsep, StringSplitOptions.RemoveEmptyEntries);
                    if (toks.Length != 2)
                        break;
                    toks = toks[1].Trim().Split(charcom, StringSplitOptions.RemoveEmptyEntries);
                    if (toks.Length != 2)
                        break;
                    ushort[] debounceVals = new ushort[2];
                    if ((!ushort.TryParse(toks[0], out debounceVals[0])) || (!ushort.TryParse(toks[1], out debounceVals[1])))
                        break;
                    if (debounce != null)
                    {
                        debounce.debounce_Values[0].Text = debounceVals[0].ToString();
                        debounce.debounce_Values[1].Text = debounceVals[1].ToString();
                    }
                    curCommand = SerialCommand.NONE;
                    break;

                case SerialCommand.PROGRAM_SPECGRAV:
                    if (!message.Contains("Specific Gravity ="))
                        break;
                    toks = message.Split(' ');
                    // Only analog nodes accept this reply. The last token is shown with three
                    // decimals when it lies between 0.100 and 2.000 and the dialog exists.
                    // Out-of-range values are not shown, but the command still ends.
                    if ((sent_type != SentinelType.ANALOG_4_20mA) && (sent_type != SentinelType.ANALOG_1_5V))
                        break;
                    float gravity;
                    if ((float.TryParse(toks[toks.Length - 1], out gravity) && (specGravity != null) &&
                        (0.100 <= gravity) && (gravity <= 2.000)))
                        specGravity.specGravbox.Text = gravity.ToString("0.000");
                    curCommand = SerialCommand.NONE;
                    break;

                #region 2/15/17 - alarm hi
                case SerialCommand.SENSOR_ALARM1:
                    // 'AlarmHigh: ' is 11 characters, so Substring(11) is the threshold, and the
                    // line is read on analog nodes only. 'Disabled' clears and disables the box; a
                    // number such as 1234.5 is shown with up to four decimals. Config row 19
                    // copies the box, and its label gets uA or mV according to sent_type.
                    if (message.Contains("AlarmHigh: "))
                    {
                        if ((sent_type != SentinelType.ANALOG_4_20mA) && (sent_type != SentinelType.ANALOG_1_5V))
                            break;
                        if (message.Contains("Disabled"))
                        {
                            alarmHiVal.Text = "Disabled";
                            alarmHiVal.Enabled = false;
                            chkbxAlarmHi.Checked = false;
                        }
                        else
                        {
                            float thresh;
                            if (float.TryParse(message.Substring(11), out thresh))
                            {
                                alarmHiVal.Text = thresh.ToString("0.####");
                                alarmHiVal.Enabled = true;
                                chkbxAlarmHi.Checked = true;
                            }
                        }
                        a2configlist.Items[19].SubItems[1].Text = alarmHiVal.Text;
                        if (sent_type == SentinelType.ANALOG_4_20mA)
                            a2configlist.Items[19].SubItems[0].Text = "Alarm High TH (uA)";
                        else if (sent_type == SentinelType.ANALOG_1_5V)
                            a2configlist.Items[19].SubItems[0].Text = "Alarm High TH (mV)";
                        curCommand = SerialCommand.NONE;
                    }
                    else if (message.Contains("Alarm1: "))
                    {
                        // 'Alarm1: ' is 8 characters. This is the HART form of the reply and
                        // drives the second set of alarm controls. If the number fails to parse,
                        // the box keeps its previous text, which is still copied to config row 19.
                        if (sent_type != SentinelType.HART)
                            break;
                        chkbxAlarmHi2.Checked = (!message.Contains("Disabled")) ? true : false;
                        if (message.Contains("Disabled"))
                        {
                            alarmHiVal2.Text = "Disabled";
                            alarmHiVal2.Enabled = false;
                        }
                        else
                        {
                            float thresh;
                            if (float.TryParse(message.Substring(8), out thresh))
                            {
                                alarmHiVal2.Text = thresh.ToString("0.####");
                                alarmHiVal2.Enabled = true;
                            }
                        }
                        a2configlist.Items[19].SubItems[1].Text = alarmHiVal2.Text;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                #endregion

                #region 2/15/17 - alarm lo
                case SerialCommand.SENSOR_ALARM2:
                    // 'AlarmLow: ' is 10 characters, so Substring(10) is the threshold. This
                    // mirrors the high alarm for analog nodes, using config row 20 and the
                    // low-alarm controls.
                    if (message.Contains("AlarmLow: "))
                    {
                        if ((sent_type != SentinelType.ANALOG_4_20mA) && (sent_type != SentinelType.ANALOG_1_5V))
                            break;
                        if (message.Contains("Disabled"))
                        {
                            alarmLoVal.Text = "Disabled";
                            alarmLoVal.Enabled = false;
                            chkbxAlarmLo.Checked = false;
                        }
                        else
                        {
                            float thresh;
                            if (float.TryParse(message.Substring(10), out thresh))
                            {
                                alarmLoVal.Text = thresh.ToString("0.####");
                                alarmLoVal.Enabled = true;
                                chkbxAlarmLo.Checked = true;
                            }
                        }
                        a2configlist.Items[20].SubItems[1].Text = alarmLoVal.Text;
                        if (sent_type == SentinelType.ANALOG_4_20mA)
                            a2configlist.Items[20].SubItems[0].Text = "Alarm Low TH (uA)";
                        else if (sent_type == SentinelType.ANALOG_1_5V)
                            a2configlist.Items[20].SubItems[0].Text = "Alarm Low TH (mV)";
                        curCommand = SerialCommand.NONE;
                    }
                    else if (message.Contains("Alarm2: "))
                    {
                        // 'Alarm2: ' is 8 characters. This is the HART form of the low alarm,
                        // writing to config row 20 and the second low-alarm controls.
                        if (sent_type != SentinelType.HART)
                            break;
                        chkbxAlarmLo2.Checked = (!message.Contains("Disabled")) ? true : false;
                        if (message.Contains("Disabled"))
                        {
                            alarmLoVal2.Text = "Disabled";
                            alarmLoVal2.Enabled = false;
                        }
                        else
                        {
                            float thresh;
                            if (float.TryParse(message.Substring(8), out thresh))
                            {
                                alarmLoVal2.Text = thresh.ToString("0.####");
                                alarmLoVal2.Enabled = true;
                            }
                        }
                        a2configlist.Items[20].SubItems[1].Text = alarmLoVal2.Text;
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                #endregion

                // Check-in reports and unsolicited lines both arrive here. Each report line fills
                // one row. A check-in ends on a variant-specific last line: battery or vcc for
                // HART, 'scaled loop A' for analog nodes without alarm support or 'alarm low
                // threshold' with it, 'Cnt/Minute2' for digital and 'K factor' for turbine. At
                // that point the force-checkin button label is restored.
                case SerialCommand.NONE:
                case SerialCommand.CHECKIN:
                    if (message.Contains("battery"))
                    {
                        toks = message.Split(' ');
                        // The last token, such as '(3600mV)', loses its parentheses and 'mV' to
                        // leave '3600'. That value is written to the battery row of all five
                        // report lists, whatever sent_type is. A HART check-in ends here only when
                        // one is pending, so under NONE nothing else changes.
                        toks[toks.Length - 1] = toks[toks.Length - 1].Trim(new char[] { '(', ')' });
                        a2reportlist.Items[9].SubItems[2].Text = toks[toks.Length - 1].Replace("mV", "");
                        hartreportlist.Items[15].SubItems[2].Text = toks[toks.Length - 1].Replace("mV", "");
                        hart2reportlist.Items[34].SubItems[2].Text = toks[toks.Length - 1].Replace("mV", "");
                        d2reportlist.Items[11].SubItems[2].Text = toks[toks.Length - 1].Replace("mV", "");
                        turbinereportlist.Items[5].SubItems[2].Text = toks[toks.Length - 1].Replace("mV", "");
                        if ((sent_type == SentinelType.HART) && (curCommand != SerialCommand.NONE))
                        {
                            hartforcecheckin.Text = "Update Reported Sensor and HART Values";
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else if (message.Contains("420 loop A"))
                    {
                        toks = message.Split(' ');
                        if ((sent_type != SentinelType.ANALOG_4_20mA) && (sent_type != SentinelType.ANALOG_1_5V))
                            break;
                        // The unit token decides the row. 'uA' puts the preceding number in row 1,
                        // relabelled 'Sensor Current (uA)' if the sequence-number label had taken
                        // it. 'mV' puts it in row 2. Anything else is read as hex into row 0, so
                        // '1F4' shows as 500.
                        if (toks[toks.Length - 1] == "uA")
                        {
                            if (a2reportlist.Items[1].SubItems[1].Text != "Sensor Current (uA)")
                                a2reportlist.Items[1].SubItems[1].Text = "Sensor Current (uA)";
                            a2reportlist.Items[1].SubItems[2].Text = toks[toks.Length - 2];
                        }
                        else if (toks[toks.Length - 1] == "mV")
                            a2reportlist.Items[2].SubItems[2].Text = toks[toks.Length - 2];
                        else
                        {
                            int rawval = Convert.ToInt32(toks[toks.Length - 1], 16);
                            a2reportlist.Items[0].SubItems[2].Text = rawval.ToString();
                        }
                    }
                    else if (message.Contains("scaled loop A"))
                    {
                        toks = message.Split(' ');
                        if ((sent_type != SentinelType.ANALOG_4_20mA) && (sent_type != SentinelType.ANALOG_1_5V))
                            break;
                        a2reportlist.Items[3].SubItems[2].Text = toks[toks.Length - 1];
                        #region 2/7/17 - cal fail handline
                        // With alarm support, the analog check-in goes on to the alarm and
                        // threshold lines, so only devices without it end here.
                        if (alarms_supported) break;
                        a2forcecheckin.Text = "Update Reported Sensor Values";
                        curCommand = SerialCommand.NONE;
                        #endregion
                    }
                    else if (message.Contains("alarmHighIsSet"))
                    {
                        // The alarm-set flags are copied as the last token's text into rows 4 and
                        // 5 with no type check.
                        toks = message.Split(' ');
                        a2reportlist.Items[4].SubItems[2].Text = toks[toks.Length - 1];
                    }
                    else if (message.Contains("alarmLowIsSet"))
                    {
                        toks = message.Split(' ');
                        a2reportlist.Items[5].SubItems[2].Text = toks[toks.Length - 1];
                    }
                    else if (message.Contains("low batt"))
                    {
                        toks = message.Split(' ');
                        // Low-battery text goes to the report list matching sent_type; for other
                        // types it is not written.
                        if ((sent_type == SentinelType.ANALOG_4_20mA) || (sent_type == SentinelType.ANALOG_1_5V))
                            a2reportlist.Items[8].SubItems[2].Text = toks[toks.Length - 1];
                        else if (sent_type == SentinelType.HART)
                        {
                            hartreportlist.Items[14].SubItems[2].Text = toks[toks.Length - 1];
                            hart2reportlist.Items[33].SubItems[2].Text = toks[toks.Length - 1];
                        }
                        else if (sent_type == SentinelType.DIGITAL)
                            d2reportlist.Items[10].SubItems[2].Text = toks[toks.Length - 1];
                        else if (sent_type == SentinelType.TURBINE_METER)
                            turbinereportlist.Items[4].SubItems[2].Text = toks[toks.Length - 1];
                    }
                    else if (message.Contains("alarm high threshold"))
                    {
                        toks = message.Split(' ');
                        // The threshold lines relabel rows 6 and 7 with the unit for the analog
                        // variant and copy the last token as the value.
                        if (sent_type == SentinelType.ANALOG_4_20mA)
                        {
                            a2reportlist.Items[6].SubItems[1].Text = "Alarm High TH (uA)";
                            a2reportlist.Items[6].SubItems[2].Text = toks[toks.Length - 1];
                        }
                        else if (sent_type == SentinelType.ANALOG_1_5V)
                        {
                            a2reportlist.Items[6].SubItems[1].Text = "Alarm High TH (mV)";
                            a2reportlist.Items[6].SubItems[2].Text = toks[toks.Length - 1];
                        }
                    }
                    else if (message.Contains("alarm low threshold"))
                    {
                        toks = message.Split(' ');
                        if (sent_type == SentinelType.ANALOG_4_20mA)
                        {
                            a2reportlist.Items[7].SubItems[1].Text = "Alarm Low TH (uA)";
                            a2reportlist.Items[7].SubItems[2].Text = toks[toks.Length - 1];
                        }
                        else if (sent_type == SentinelType.ANALOG_1_5V)
                        {
                            a2reportlist.Items[7].SubItems[1].Text = "Alarm Low TH (mV)";
                            a2reportlist.Items[7].SubItems[2].Text = toks[toks.Length - 1];
                        }
                        // These two lines sit outside the type test, so the low-threshold line
                        // ends the command for any node type.
                        a2forcecheckin.Text = "Update Reported Sensor Values";
                        curCommand = SerialCommand.NONE;
                    }
                    else if (message.Contains("vcc"))
                    {
                        // A vcc line only matters for a pending HART check-in, which it ends in
                        // the same way as the battery line.
                        if ((sent_type == SentinelType.HART) && (curCommand != SerialCommand.NONE))
                        {
                            hartforcecheckin.Text = "Update Reported Sensor and HART Values";
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else if (message.Contains("state1"))
                    {
                        if (sent_type != SentinelType.DIGITAL)
                            break;
                        toks = message.Split(' ');
                        // Digital state and frequency values arrive as hex, so '1A' gives 26.
                        // Lines for other node types are dropped.
                        int rawval = Convert.ToInt32(toks[toks.Length - 1], 16);
                        d2reportlist.Items[1].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("state2"))
                    {
                        if (sent_type != SentinelType.DIGITAL)
                            break;
                        toks = message.Split(' ');
                        int rawval = Convert.ToInt32(toks[toks.Length - 1], 16);
                        d2reportlist.Items[6].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("counter1"))
                    {
                        if (sent_type != SentinelType.DIGITAL)
                            break;
                        toks = message.Split(' ');
                        // Counters use an unsigned 32-bit conversion, so 'FFFFFFFF' shows as
                        // 4294967295 rather than a negative number.
                        uint rawval = Convert.ToUInt32(toks[toks.Length - 1], 16);
                        d2reportlist.Items[0].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("counter2"))
                    {
                        if (sent_type != SentinelType.DIGITAL)
                            break;
                        toks = message.Split(' ');
                        uint rawval = Convert.ToUInt32(toks[toks.Length - 1], 16);
                        d2reportlist.Items[5].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("instfreq1"))
                    {
                        // 'instfreq1' and 'instfreq2' are tested before 'freq1' and 'freq2'
                        // because the longer names contain the shorter ones. Reversing the order
                        // would send instantaneous values to the plain frequency rows. A value of
                        // 65535 (FFFF) leaves its row unchanged.
                        if (sent_type != SentinelType.DIGITAL)
                            break;
                        toks = message.Split(' ');
                        int rawval = Convert.ToInt32(toks[toks.Length - 1], 16);
                        if (rawval == 65535)
                            break;
                        d2reportlist.Items[3].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("instfreq2"))
                    {
                        if (sent_type != SentinelType.DIGITAL)
                            break;
                        toks = message.Split(' ');
                        int rawval = Convert.ToInt32(toks[toks.Length - 1], 16);
                        if (rawval == 65535)
                            break;
                        d2reportlist.Items[8].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("freq1"))
                    {
                        if (sent_type != SentinelType.DIGITAL)
                            break;
                        toks = message.Split(' ');
                        int rawval = Convert.ToInt32(toks[toks.Length - 1], 16);
                        if (rawval == 65535)
                            break;
                        d2reportlist.Items[2].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("freq2"))
                    {
                        if (sent_type != SentinelType.DIGITAL)
                            break;
                        toks = message.Split(' ');
                        int rawval = Convert.ToInt32(toks[toks.Length - 1], 16);
                        if (rawval == 65535)
                            break;
                        d2reportlist.Items[7].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("volumeI"))
                    {
                        if (sent_type != SentinelType.TURBINE_METER)
                            break;
                        toks = message.Split(' ');
                        // The turbine integer volume arrives as hex, while the fractional volume
                        // and the flow below are plain decimal floats, skipped if they do not
                        // parse.
                        int rawval = Convert.ToInt32(toks[toks.Length - 1], 16);
                        turbinereportlist.Items[0].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("volumeF"))
                    {
                        if (sent_type != SentinelType.TURBINE_METER)
                            break;
                        toks = message.Split(' ');
                        float rawval;
                        if (!float.TryParse(toks[toks.Length - 1], out rawval))
                            break;
                        turbinereportlist.Items[1].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("flow1"))
                    {
                        if (sent_type != SentinelType.TURBINE_METER)
                            break;
                        toks = message.Split(' ');
                        float rawval;
                        if (!float.TryParse(toks[toks.Length - 1], out rawval))
                            break;
                        turbinereportlist.Items[2].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("K factor"))
                    {
                        if (sent_type != SentinelType.TURBINE_METER)
                            break;
                        toks = message.Split(' ');
                        float kfact;
                        if (float.TryParse(toks[toks.Length - 1], out kfact))
                            turbinereportlist.Items[3].SubItems[2].Text = kfact.ToString();
                        // K factor is the last turbine line, so the button label resets and the
                        // check-in ends even if the value does not parse.
                        turbineforcecheckin.Text = "Update Reported Sensor Values";
                        curCommand = SerialCommand.NONE;
                    }
                    else if (message.Contains("Cnt/Minute1"))
                    {
                        if (sent_type != SentinelType.DIGITAL)
                            break;
                        toks = message.Split(' ');
                        int rawval = Convert.ToInt32(toks[toks.Length - 1], 16);
                        if (rawval == 65535)
                            break;
                        d2reportlist.Items[4].SubItems[2].Text = rawval.ToString();
                    }
                    else if (message.Contains("Cnt/Minute2"))
                    {
                        if (sent_type != SentinelType.DIGITAL)
                            break;
                        toks = message.Split(' ');
                        int rawval = Convert.ToInt32(toks[toks.Length - 1], 16);
                        // Cnt/Minute2 closes the digital check-in. A value of 65535 is not
                        // displayed, but the command still ends.
                        if (rawval != 65535)
                            d2reportlist.Items[9].SubItems[2].Text = rawval.ToString();
                        d2forcecheckin.Text = "Update Reported Sensor Values";
                        curCommand = SerialCommand.NONE;
                    }
                    else if (message.Contains("Seq. Num.  ="))
                    {
                        // Only 1-5V nodes show a sequence number. It shares row 1 with the current
                        // reading by relabelling it 'Sequence Number', and the 'uA' branch
                        // relabels it back.
                        if (sent_type != SentinelType.ANALOG_1_5V)
                            break;
                        toks = message.Split(' ');
                        ushort reportSeqNum;
                        if (!ushort.TryParse(toks[toks.Length - 1], out reportSeqNum))
                            break;
                        if (a2reportlist.Items[1].SubItems[1].Text != "Sequence Number")
                            a2reportlist.Items[1].SubItems[1].Text = "Sequence Number";
                        a2reportlist.Items[1].SubItems[2].Text = reportSeqNum.ToString();
                    }
                    #region 2/7/17 - checkin failure handling
                    else if (message.Contains("Invalid: Modbus address needs to be in the " +
                                        "range of 1-240"))
                    {
                        // The out-of-range address report aborts only a pending check-in. Under
                        // NONE it still shows the stop message but leaves curCommand alone.
                        if (curCommand == SerialCommand.CHECKIN)
                            curCommand = SerialCommand.ABORT;
                        MessageBox.Show("The DIP switch is set to an Invalid Modbus ID. " +
                            "Please set it to a valid Modbus ID and reboot the device.\n\n" +
                            "Valid Modbus IDs are 1 to 240.",
                            "Invalid Modbus ID", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else if (message.Contains("Checkin already in progress") ||
										message.Contains("No Neighbors in 5 Checkins"))
                    {
                        // A busy or no-neighbour reply ends the pending check-in and resets the
                        // analog, digital and HART force-checkin labels.
                        a2forcecheckin.Text = "Update Reported Sensor Values";
                        d2forcecheckin.Text = "Update Reported Sensor Values";
                        hartforcecheckin.Text = "Update Reported Sensor and HART Values";
                        curCommand = SerialCommand.NONE;
                    }
                    #endregion
                    #region 7/13/17 - new firmware handling
                    else if (message.Contains("CHECKINS HAVE BEEN ENABLED"))
                    {
                        // Even without a SENSOR command pending, an 'enabled' line marks the
                        // sensor as off and resets the calibration button label.
                        sensorOn = false;
                        if (cal != null) cal.sensorpower.Text = "Turn ON";
                    }
                    #endregion
                    break;
                case SerialCommand.SENSOR_DEADBAND:
                    if (!message.Contains("Deadband:"))
                        break;
                    // 'Deadband: 25' gives two space-separated tokens. The unsigned 16-bit value
                    // goes to zero.updateZeroDeadband, and the command ends even if parsing fails.
                    // A longer 'Deadband:' line containing 'ERROR' aborts.
                    toks = message.Split(' ');
                    if (toks.Length == 2)
                    {
                        ushort deadband;
                        if (ushort.TryParse(toks[1], out deadband))
                            zero.updateZeroDeadband(deadband);
                        curCommand = SerialCommand.NONE;
                    }
                    else if (message.Contains("ERROR"))
                    {
                        curCommand = SerialCommand.ABORT;
                    }
                    break;
                #region 7/13/17 - radio stats
                case SerialCommand.RADIO_STATS:
                    // There are three reply forms. The enable line means checked only when its
                    // value is 1. The interval line is accepted only from 1 to 24; other values
                    // keep the command pending. The combined settings line carries the flag in
                    // toks[3] and the interval in toks[4], and ends the command even if neither
                    // parses.
                    if (message.Contains("Radio Stats Enabled"))
                    {
                        toks = message.Split(' ');
                        uint result;
                        if (uint.TryParse(toks[toks.Length - 1], out result))
                        {
                            radioStatsConfig.chkRadioStatsEnable.Checked = ((1 == result) ? true : false);
                            curCommand = SerialCommand.NONE;
                        }
                    }
                    else if (message.Contains("Radio Stats Interval"))
                    {
                        toks = message.Split(' ');
                        uint result;
                        if (uint.TryParse(toks[toks.Length - 1], out result))
                        {
                            if ((0 < result) && (24 >= result))
                            {
                                radioStatsConfig.tbRadioStatsInterval.Text = result.ToString();
                                curCommand = SerialCommand.NONE;
                            }
                        }
                    }
                    else if (message.Contains("Radio Stats Settings"))
                    {
                        toks = message.Split(' ');
                        uint enableResult;
                        if (uint.TryParse(toks[3], out enableResult))
                            radioStatsConfig.chkRadioStatsEnable.Checked = ((1 == enableResult) ? true : false);
                        uint intervalResult;
                        if (uint.TryParse(toks[4], out intervalResult))
                        {
                            if ((0 < intervalResult) && (24 >= intervalResult))
                                radioStatsConfig.tbRadioStatsInterval.Text = intervalResult.ToString();
                        }
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                    #endregion
            }
            #endregion
        }
        #endregion
    }
}
