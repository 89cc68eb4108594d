/*
 * Interprets each text line received from a serial-connected pressure device and updates form
 * fields, list views and helper dialogs according to which command is outstanding. SendCommand1
 * stores the command in curCommand, transmits its text, then pumps the message loop until
 * curCommand becomes NONE (success) or ABORT (failure) or the timeout passes. StringParser is what
 * moves curCommand to those states: each switch branch decides which reply line ends its command,
 * so a branch that never matches leaves the sender waiting until timeout. SendCommand adds retries
 * while a busy-wait dialog is visible. Lines that arrive with no command pending, such as register
 * dumps, are parsed under NONE or CHECKIN.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Globalization;
using System.Timers;

namespace SyreMex
{
    public partial class frmPressureScout : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort, IRemoteConfig
	{
        /// <summary>
        /// Handles one received line s. It builds linestr by stripping trailing CR/LF, turning
        /// every '&gt;' into a space and trimming, so "&gt; Modbus ID set to 5\r\n" becomes "Modbus
        /// ID set to 5". The branch chosen by curCommand then either sets NONE when its expected
        /// reply arrives, sets ABORT on an error reply, or leaves curCommand unchanged so later
        /// lines of a multi-line reply can still match. Lines that match nothing in the active
        /// branch are ignored.
        /// </summary>
        private void StringParser(string s)
        {
            string[] items;

            // Only carriage return and line feed are removed, and only from the end of the raw
            // line; the raw s keeps them for the RETURN check further down.
            char[] trimarr1 = { '\r', '\n' };


            string linestr;
            string strng;
            string strng2;

            linestr = s.TrimEnd(trimarr1);
            // Any '>' in the middle of a line also becomes a space, which changes the word counts
            // later produced by Split(' '); only spaces at the two ends are removed by the
            // following Trim.
            linestr = linestr.Replace('>', ' ');

            linestr = linestr.Trim();

            strng = "";
            strng2 = "";

            // Runs before the switch whatever command is pending. The raw line is lowercased, so
            // either banner word matches in any case, and with "module" in the line a reboot
            // warning is shown. A new warning window is made only when none exists or the previous
            // one was disposed, so repeated banner lines do not stack windows.
            if (s.ToLower().Contains("fenletec") || s.ToLower().Contains("lanteria"))
            {
                if (linestr.ToLower().Contains("module"))
                {
                    if ((rebootWarning == null) || rebootWarning.IsDisposed)
                    {
                        rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[42], frmRebootWarning.RB_MSG.BATT);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }

            }

            // RETURN completes on any line that still contains CR/LF; the raw s is tested because
            // linestr has already lost those characters. The early return skips the switch
            // entirely for that line.
            if (curCommand == SerialCommand.RETURN && s.Contains("\r\n"))
            {
                curCommand = SerialCommand.NONE;
                return;
            }

            switch (curCommand)
            {
                // Waits for the confirmation text; other lines leave PROGRAM_MODE pending.
                case (SerialCommand.PROGRAM_MODE):
                    if (linestr.Contains("PROGRAM MODE"))
                    {
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    break;
                // The first line received completes SENSOR whether or not it matched either
                // message, so only the line directly after the command can update the sensorpower
                // text.
                case (SerialCommand.SENSOR):
                    if (linestr.Contains("CHECKINS HAVE BEEN DISABLED"))
                        calfrm.sensorpower.Text = "Turn OFF";
                    else if (linestr.Contains("CHECKINS HAVE BEEN ENABLED"))
                        calfrm.sensorpower.Text = "Turn ON";
                    curCommand = SerialCommand.NONE;
                    break;
                // Expects exactly four words, e.g. "current node ID 17" gives items[3] = "17" and
                // currentModbusId = 17. Any other word count leaves LIST pending so a later line
                // can still match; a non-numeric fourth word stores unknown_uint but still
                // completes.
                case (SerialCommand.LIST):
                    if (linestr.Contains("current node ID"))
                    {
                        items = linestr.Split(' ');
                        if (items.Length != 4)
                            break;

                        uint v = unknown_uint;

                        if (uint.TryParse(items[3], out v))
                            currentModbusId = (uint)v;
                        else
                            currentModbusId = unknown_uint;

                        curCommand = SerialCommand.NONE;
                    }
                    // The range-error reply also completes LIST, recording the ID as unknown
                    // rather than keeping a stale value.
                    if (linestr.Contains("Invalid Modbus ID needs to be in the range of 1-240"))
                    {
                        currentModbusId = unknown_uint;
                        curCommand = SerialCommand.NONE;

                    }
                    break;
                // INFO receives a multi-line dump and each recognised line updates one item; the
                // command completes only on the "Radio Firmware" line, so lines after it fall
                // under whatever command is pending next. The Strap Code check depends on
                // foundBadFirmware, which is set by the Device Name line and is not cleared
                // anywhere in this method.
                case (SerialCommand.INFO):
                    if (linestr.Contains("Vendor"))
                    {
                        // "Vendor: X" must split on ':' into exactly two parts; the trimmed value
                        // after the colon is handed to HandleVendorName. A value containing
                        // another ':' is skipped.
                        items = linestr.Split(':');
                        if (items.Length != 2)
                            break;

                        ToolkitLocale.HandleVendorName(this, items[1].Trim());

                    }
                    else if (linestr.Contains("Strap Code") && foundBadFirmware)
                    {
                        int temp;

                        items = linestr.Split(':');

                        // The strap code is compared with total_mask; a mismatch aborts the
                        // pending command and warns about a different device type. A non-numeric
                        // value leaves state unchanged.
                        if (!int.TryParse(items[1].Trim(), out temp))
                            break;

                        if (temp != total_mask)
                        {
                            curCommand = SerialCommand.ABORT;
                            MessageBox.Show("A different device type has been detected: please confirm that the connected device is a Pressure Scout.", "Device Type Conflict", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        }
                    }
                    else if (linestr.Contains("Device Name"))
                    {
                        items = linestr.Split(':');
                        if (items.Length != 2)
                            break;

                        // The value after the colon is split into words: a first word other than
                        // "SENTINEL" aborts, a second word other than "MINI" sets foundBadFirmware
                        // (enabling the strap-code check for later lines), and "MINI" writes the
                        // product name into row 0 of a2configlist.
                        string[] words = items[1].Trim().Split(' ');

                        if (words[0] != "SENTINEL")
                        {
                            curCommand = SerialCommand.ABORT;
                            MessageBox.Show("A different device type has been detected: please confirm that the connected device is a Pressure Scout.", "Device Type Conflict", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        }
                        else if (words[1] != "MINI")
                        {
                            foundBadFirmware = true;

                        }
                        else if (words[1] == "MINI")
                            a2configlist.Items[0].SubItems[1].Text = ToolkitLocale.ProductNames[42];


                    }
                    else if (linestr.Contains("AP Firmware"))
                    {
                        // For example "AP Firmware: r1.23" becomes "1.23", shown in row 1 and
                        // parsed with the invariant culture into curAPversion. The text is shown
                        // before parsing, so the display updates even if parsing fails.
                        // curEngrRevison is reset to 0 so a following "Engr. Revision" line can
                        // supply it.
                        items = linestr.Split(':');
                        if (items.Length != 2)
                            break;

                        items[1] = items[1].Trim();
                        items[1] = items[1].TrimStart('r');
                        a2configlist.Items[1].SubItems[1].Text = items[1].ToString();

                        decimal tver;
                        if (!decimal.TryParse(items[1], NumberStyles.Number, CultureInfo.InvariantCulture, out tver))
                            break;

                        curAPversion = tver;
                        curEngrRevison = 0.0M;

                    }
                    else if (linestr.Contains("Engr. Revision"))
                    {
                        items = linestr.Split(':');
                        if (items.Length != 2)
                            break;

                        items[1] = items[1].Trim();
                        // Appends to the row-1 text left by the AP Firmware line, e.g. "1.23" plus
                        // ".4" gives "1.23.4", so it relies on that line arriving first in the
                        // same dump. This parse uses the current culture, unlike the AP version
                        // parse.
                        a2configlist.Items[1].SubItems[1].Text += "." + items[1].ToString();

                        decimal tver;
                        if (!decimal.TryParse(items[1], out tver))
                            break;

                        curEngrRevison = tver;
                    }
                    else if (linestr.Contains("Radio Firmware"))
                    {
                        // Values of 128 or more have 128 subtracted and get " (sleeping)" appended
                        // for display, e.g. "r130" becomes 2 shown as "2 (sleeping)". The reduced
                        // value is then compared with 2.5, so that example also turns encryption
                        // support off and disables the crypto checkbox. setVersionDependentFlags
                        // runs and INFO completes even when the line did not split into two parts.
                        items = linestr.Split(':');
                        if (items.Length == 2)
                        {
                            items[1] = items[1].Trim();
                            items[1] = items[1].TrimStart('r');
                            decimal tmpFWVer = new decimal();
                            tmpFWVer = Decimal.Parse(items[1], CultureInfo.InvariantCulture);
                            if (tmpFWVer >= 128)
                            {
                                tmpFWVer -= 128;
                                items[1] = tmpFWVer.ToString() + " (sleeping)";
                            }

                            if (tmpFWVer < 2.5M)
                            {
                                encryption_supported = false;
                                cryptoOn.Checked = false;
                                cryptoOn.Enabled = false;
                            }
                            a2configlist.Items[2].SubItems[1].Text = items[1].ToString();
                        }

                        setVersionDependentFlags();

                        curCommand = SerialCommand.NONE;
                    }

                    break;
                // Waits for the confirmation text; other lines leave ID pending.
                case (SerialCommand.ID):
                    if (linestr.Contains("Modbus ID set to"))
                    {
                        curCommand = SerialCommand.NONE;

                        break;
                    }
                    break;
                // The prefix is exactly 20 characters, so Substring(20) is the number: "Samples /
                // Checkin = 4" stores 4. The stored count is used by the CHECKIN_INTERVAL branch,
                // so this reply needs to be read first for that arithmetic to use the current
                // value.
                case SerialCommand.PROGRAM_SAMPLECOUNT:
                    if (linestr.StartsWith("Samples / Checkin = "))
                    {
                        samples_per_checkin = uint.Parse(linestr.Substring(20));
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                // The fifth word is the value: "Checkin Interval set to 60" gives items[4] = "60".
                // If "60" is in standardCheckinIntervalStrings, the check-in period is v times
                // samples_per_checkin (4 samples gives 240 seconds) and the sample interval is v,
                // or 5 when there is one sample per check-in. A value outside the list is taken as
                // the whole period in seconds. The command completes even if parsing fails.
                case SerialCommand.CHECKIN_INTERVAL:
                    if (linestr.StartsWith("Checkin Interval set to "))
                    {
                        items = linestr.Split(' ');

                        uint v;

                        if (uint.TryParse(items[4], out v))
                        {
                            isCheckinIntervalStandard = standardCheckinIntervalStrings.Contains(v.ToString());

                            if (!isCheckinIntervalStandard)
                            {
                                currentCheckinIntSeconds = v;
                            }
                            else
                            {
                                currentCheckinIntSeconds = v * samples_per_checkin;

                                if (1 == samples_per_checkin)
                                {
                                    currentSampleInterval = 5;
                                }
                                else
                                {
                                    currentSampleInterval = v;
                                }

                            }
                        }
                        
                        curCommand = SerialCommand.NONE;
                    }
                    break;

                // "DEVICE NAME set to" is four words, so four items means an empty name and five
                // means the fifth word is the name. Any other count, such as a name containing
                // spaces, leaves DEVNAME pending.
                case (SerialCommand.DEVNAME):
                    if (linestr.Contains("DEVICE NAME set to"))
                    {
                        items = linestr.Split(' ');
                        if (items.Length == 4)
                        {
                            currentNodeName = "";
                            curCommand = SerialCommand.NONE;
                        }
                        else if (items.Length == 5)
                        {
                            currentNodeName = items[4].Trim();
                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }
                    break;
                // "NOT CONNECTED" is tested before "CONNECTED" because the second is a substring
                // of the first. RSSI lines only recolour the menu item and do not complete RADIO;
                // a later plain "CONNECTED" line does.
                case (SerialCommand.RADIO):
                    if (linestr.Contains("NOT CONNECTED"))
                    {
                        radioStateMenuItem.Text = "Disconnected";
                        radioStateMenuItem.ForeColor = Color.Red;
                        radioStateMenuItem.BackColor = SystemColors.Control;
                        curCommand = SerialCommand.NONE;

                        // Stopping before changing Interval and AutoReset makes the timer restart
                        // as a one-shot that fires 15 seconds from now rather than on its previous
                        // schedule.
                        autoRefreshTimer.Stop();
                        autoRefreshTimer.Interval = 15000;
                        autoRefreshTimer.AutoReset = false;
                        autoRefreshTimer.Start();

                        bRadioDisconnected = true;
                        break;
                    }
                    else if (linestr.Contains("RSSI="))
                    {
                        items = linestr.Split('=');
                        if (items.Length != 2)
                            break;

                        // sbyte covers -128 to 127; a value outside that range or non-numeric text
                        // fails TryParse and leaves the menu item unchanged.
                        sbyte rssi;
                        if (!sbyte.TryParse(items[1], out rssi))
                            break;

                        radioStateMenuItem.ForeColor = SystemColors.ControlText;

                        // Thresholds: -75 dBm and above is green, -90 to -76 yellow, below -90
                        // red; e.g. -82 shows "Connected -82dBm" on yellow.
                        if (rssi >= -75)
                        {
                            radioStateMenuItem.Text = "Connected " + rssi.ToString() + "dBm";
                            radioStateMenuItem.BackColor = Color.LawnGreen;
                        }
                        else if (rssi >= -90)
                        {
                            radioStateMenuItem.Text = "Connected " + rssi.ToString() + "dBm";
                            radioStateMenuItem.BackColor = Color.Yellow;
                        }
                        else
                        {
                            radioStateMenuItem.Text = "Connected " + rssi.ToString() + "dBm";
                            radioStateMenuItem.BackColor = Color.Red;
                        }

                    }
                    else if (linestr.Contains("CONNECTED"))
                    {
                        // The label is changed only while it still reads "Unknown", so a plain
                        // CONNECTED line does not overwrite an RSSI reading set just before.
                        // Coming back from a recorded disconnect also clears
                        // bRepeaterRadioAccepted.
                        if (radioStateMenuItem.Text == "Unknown")
                        {
                            radioStateMenuItem.Text = "Connected";
                            radioStateMenuItem.ForeColor = SystemColors.ControlText;
                            radioStateMenuItem.BackColor = Color.LawnGreen;

                            if (bRadioDisconnected)
                            {
                                bRadioDisconnected = false;
                                bRepeaterRadioAccepted = false;
                            }
                        }
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    break;
                // RADIO_SHOW parses a multi-line radio dump one field per line and completes only
                // on the "uart1_baud =" line, so fields after that line are not read under this
                // command. For the group line, "Radio group select 2" gives items[3] = "2".
                case (SerialCommand.RADIO_SHOW):
                    if (linestr.Contains("Radio group select"))
                    {
                        items = linestr.Split(' ');

                        uint v;

                        if (uint.TryParse(items[3], out v))
                            currentRadioGroup = (uint)v;
                        else
                            currentRadioGroup = unknown_uint;

                        break;
                    }
                    else if (linestr.Contains("radio_mode ="))
                    {
                        items = linestr.Split('=');
                        if (items.Length != 2)
                            break;

                        items[1] = items[1].Trim();

                        // The return value is ignored; on failure TryParse writes 0 into
                        // radioMode.
                        uint.TryParse(items[1], out radioMode);

                        break;
                    }
                    else if (linestr.Contains("node_address ="))
                    {
                        items = linestr.Split('=');
                        if (items.Length != 2)
                            break;

                        items[1] = items[1].Trim();

                        // node_address is displayed in row 3 exactly as received, without parsing.
                        a2configlist.Items[3].SubItems[1].Text = items[1];

                        break;
                    }
                    else if (linestr.Contains("corporate ID ="))
                    {
                        items = linestr.Split('=');
                        if (items.Length != 2)
                            break;

                        items[1] = items[1].Trim();

                        // don't change stored corp id if encryption is on, since we can't see it
                        if (cryptoOn.Checked)
                            break;
 
                        uint v;

                        // A value that does not parse is recorded as unknown_uint rather than
                        // keeping the previous ID.
                        if (uint.TryParse(items[1], out v))
                            currentCorpID = (uint)v;
                        else
                            currentCorpID = unknown_uint;

                        break;
                    }
                    else if (linestr.Contains("network ="))
                    {
                        items = linestr.Split('=');
                        if (items.Length != 2)
                            break;

                        items[1] = items[1].Trim();

                        // Trailing dashes are removed before parsing. The index is (network - 16)
                        // % 8, so 19 gives 3 and 27 gives 11 % 8 = 3. The 16 <= network test is
                        // what excludes smaller values, and the index must also be within the
                        // combo box item count; otherwise unknown_uint is stored.
                        items[1] = items[1].TrimEnd(new char[] { '-' });

                        uint network = 0;
                        if (!uint.TryParse(items[1], out network))
                            break;
                        
                        uint uGroupIndex = unknown_uint;

                        uGroupIndex = (network - 16) % 8;
                        if (16 <= network && uGroupIndex < cbRadioNetwork.Items.Count)
                            currentNetworkIndex = uGroupIndex;
                        else
                            currentNetworkIndex = unknown_uint;

                        break;

                    }
                    else if (linestr.Contains("uart1_baud ="))
                    {
                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    break;
                // The text after '=' must be at least two characters; after trimming, its first
                // two characters are skipped and the rest is read as hex. The command completes
                // only when that parse succeeds, and any value other than 0x2001 shows the
                // calibration warning.
                case (SerialCommand.RADIO_CAL):
                    if (linestr.Contains("key         ="))
                    {
                        string[] linearr;
                        linearr = linestr.Split('=');

                        int calvalue;

                        if ((linearr[1].Length >= 2)
                            && int.TryParse(linearr[1].Trim().Substring(2), NumberStyles.HexNumber, null, out calvalue))
                        {
                            curCommand = SerialCommand.NONE;
                            if (calvalue != 0x2001)
                                MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        break;
                    }
                    break;
                // An "A2" line of eight words carries three comma-terminated values at items[3],
                // items[5] and items[7], read as low, high and offset. If the low and high texts
                // are equal the scale type index is set to 0; the comparison is on text, so "0"
                // and "0.0" count as different. Otherwise each value is parsed (unknown_float on
                // failure) and inferScalingType works out the type. A four-word line also gives
                // index 0, and SCALE completes on any A2 line whatever its word count.
                case (SerialCommand.SCALE):
                    if (linestr.Contains("A2"))
                    {
                        items = linestr.Split(' ');
                        if (items.Length == 8)
                        {
                            strng = items[3].TrimEnd(',');
                            strng2 = items[5].TrimEnd(',');

                            if (strng.CompareTo(strng2) == 0)
                            {
                                currentScaleTypeIndex = 0;
                            }
                            else
                            {
                                strng = items[3].TrimEnd(',');

                                float tScale = unknown_float;

                                if (float.TryParse(strng, out tScale))
                                    currentScaleLow = tScale;
                                else
                                    currentScaleLow = unknown_float;

                                strng = items[5].TrimEnd(',');

                                tScale = unknown_float;

                                if (float.TryParse(strng, out tScale))
                                    currentScaleHigh = tScale;
                                else
                                    currentScaleHigh = unknown_float;

                                strng = items[7].TrimEnd(',');

                                tScale = unknown_float;

                                if (float.TryParse(strng, out tScale))
                                    currentScaleOffset = tScale;
                                else
                                    currentScaleOffset = unknown_float;

                                inferScalingType();
                            }



                        }
                        else if (items.Length == 4)
                        {
                            currentScaleTypeIndex = 0;
                        }

                        curCommand = SerialCommand.NONE;
                        break;
                    }
                    break;
                // The last word of the line is parsed as the gravity. Only values from 0.1 to 2.0
                // are written, formatted to three decimals (1.02 shows as "1.020"); an
                // out-of-range value still completes. When the specGravity dialog is null the
                // command stays pending.
                case (SerialCommand.PROGRAM_SPECGRAV):
                    if (linestr.Contains("Specific Gravity ="))
                    {
                        items = linestr.Split(' ');

                        float grav;

                        if (!float.TryParse(items[items.Length - 1], out grav))
                            break;

                        if (specGravity != null)
                        {
                            if (0.1 <= grav && grav <= 2.0)
                                specGravity.specGravbox.Text = grav.ToString("0.000");
                        }
                        else
                            break;

                        curCommand = SerialCommand.NONE;
                    }
                    break;
                // Three reply formats are accepted. The "Enabled" and "Interval" lines use their
                // last word; an interval outside 1 to 24 leaves the command pending. The combined
                // settings line completes regardless of whether its two numbers parse.
                case (SerialCommand.RADIO_STATS):
                    {
                        if (linestr.Contains("Radio Stats Enabled"))
                        {
                            items = linestr.Split(' ');

                            uint v;

                            if (!uint.TryParse(items[items.Length - 1], out v))
                                break;

                            radioStatsConfig.chkRadioStatsEnable.Checked = (1 == v) ? true : false;

                            curCommand = SerialCommand.NONE;
                        }
                        else if (linestr.Contains("Radio Stats Interval"))
                        {
                            items = linestr.Split(' ');

                            uint v;

                            if (!uint.TryParse(items[items.Length - 1], out v))
                                break;

                            if (0 < v && v <= 24)
                            {
                                radioStatsConfig.tbRadioStatsInterval.Text = v.ToString();

                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else if (linestr.Contains("Radio Stats Settings"))
                        {
                            // STATS: Radio Stats Settings: 0 2
                            items = linestr.Split(' ');

                            uint v;

                            // Splitting the example line on spaces gives "STATS:", "Radio",
                            // "Stats", "Settings:", "0", "2", so items[4] is the enable flag and
                            // items[5] the interval in hours.
                            if (uint.TryParse(items[4], out v))
                                radioStatsConfig.chkRadioStatsEnable.Checked = (1 == v) ? true : false;

                            if (uint.TryParse(items[5], out v))
                                if (0 < v && v <= 24)
                                    radioStatsConfig.tbRadioStatsInterval.Text = v.ToString();

                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }
                // "Alarm1: " is eight characters, so Substring(8) is the value. "Disabled" stores
                // 0 for both value and on-flag, a number stores the value with on-flag 1, and
                // unparsable text stores unknown values for both.
                case (SerialCommand.SENSOR_ALARM1):
                    if (linestr.Contains("Alarm1: "))
                    {
                        if (linestr.Contains("Disabled"))
                        {
                            currentAlarmHiVal = 0;
                            currentAlarmHighOn = 0;
                        }
                        else
                        {
                            float a1val = unknown_float;

                            if (float.TryParse(linestr.Substring(8), out a1val))
                            {
                                currentAlarmHiVal = a1val;
                                currentAlarmHighOn = 1;
                            }
                            else
                            {
                                currentAlarmHiVal = unknown_float;
                                currentAlarmHighOn = unknown_uint;

                            }
                        }
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case (SerialCommand.SENSOR_ALARM2):
                    // Mirrors the Alarm1 branch for the low alarm, using the same eight-character
                    // prefix length.
                    if (linestr.Contains("Alarm2: "))
                    {
                        if (linestr.Contains("Disabled"))
                        {
                            currentAlarmLowVal = 0;
                            currentAlarmLowOn = 0;
                        }
                        else
                        {
                            float a2val = unknown_float;

                            if (float.TryParse(linestr.Substring(8), out a2val))
                            {
                                currentAlarmLowVal = a2val;
                                currentAlarmLowOn = 1;
                            }
                            else
                            {
                                currentAlarmLowVal = unknown_float;
                                currentAlarmLowOn = unknown_uint;
                            }
                        }
                        curCommand = SerialCommand.NONE;
                    }
                    break;


                // These confirmation-only commands complete on their echo line and store nothing.
                case (SerialCommand.RADIO_MODE):
                    if (linestr.Contains("----mode ="))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case (SerialCommand.RADIO_CORPID):
                    if (linestr.Contains("----corporate ID ="))
                    {
                        // Substring(19) skips the 18-character prefix "----corporate ID =" plus
                        // one following character, then the last four characters are dropped,
                        // leaving only the number. As in the RADIO_SHOW branch, the stored ID is
                        // left alone while encryption is checked.
                        string trimmed = linestr.Substring(19);
                        trimmed = trimmed.Substring(0, trimmed.Length - 4);

                        if (!cryptoOn.Checked)
                        {
                            uint a;

                            if (uint.TryParse(trimmed, out a))
                                currentCorpID = (uint)a;
                            else
                                currentCorpID = unknown_uint;
                        }

                        curCommand = SerialCommand.NONE;

                    }
                    break;
                case (SerialCommand.RADIO_KEY):
                    if (linestr.Contains("Key: "))
                    {
                        // "Key: " is five characters. "Not Set" clears all crypto fields, "Not
                        // Readable" marks crypto on and hidden with placeholder text, and any
                        // other value is stored as both the key and the passphrase.
                        string key = linestr.Substring(5);

                        if (key == "Not Set")
                        {
                            currentCryptoOn = 0;
                            currentCryptoHide = 0;
                            currentCryptoKey = "";
                            currentPassphrase = "";

                        }
                        else if (key == "Not Readable")
                        {
                            currentCryptoOn = 1;
                            currentCryptoHide = 1;
                            currentCryptoKey = "<not shown>";
                            currentPassphrase = "<not shown>";
                        }
                        else
                        {
                            currentCryptoOn = 1;
                            currentCryptoHide = 0;
                            currentCryptoKey = key;
                            currentPassphrase = key;
                        }

                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.RADIO_GROUP:
                case SerialCommand.RADIO_NETWORK:
                    if (linestr.Contains("----network group ="))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                case SerialCommand.PROGRAM_WAIT:
                    if (linestr.Contains("Wait time set to"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                // The value after '=' is parsed; on failure gain_factor keeps its old value but
                // the command still completes. The range-error reply completes too, also without
                // changing gain_factor.
                case SerialCommand.PROGRAM_GAIN:
                    if (linestr.Contains("Gain Factor = "))
                    {
                        string[] items2;
                        items2 = linestr.Split('=');
                        if (items2.Length != 2)
                            break;

                        float outFloat;
                        if (float.TryParse(items2[1], out outFloat))
                        {
                            gain_factor = outFloat;
                        }

                        curCommand = SerialCommand.NONE;

                    }
                    else if (linestr.Contains("Invalid Gain Factor: Must be 0.95 - 1.05"))
                    {
                        curCommand = SerialCommand.NONE;
                    }
                    break;
                // A success line has four words containing "CL" and "UL"; the part after '=' in
                // the fourth word goes to calfrm.updateCalLowDisplay. The command completes even
                // if that number fails to parse. A "CAL:" line with "ERROR" aborts.
                case (SerialCommand.SENSOR_CAL_LOW):
                    if (linestr.Contains("CAL:"))
                    {
                        items = linestr.Split(' ');

                        if ((items.Length == 4) && linestr.Contains("CL") && linestr.Contains("UL"))
                        {
                            decimal temp;
                            if (decimal.TryParse(items[3].Split('=')[1], out temp))
                                calfrm.updateCalLowDisplay(temp);

                            curCommand = SerialCommand.NONE;

                        }
                        else if (linestr.Contains("ERROR"))
                        {
                            curCommand = SerialCommand.ABORT;

                        }
                    }
                    break;
                // For these three commands a "CH"/"UH" line only updates the high display; the
                // command completes on the "SCALE"/"OFFS" line, where items[2] and items[3] give
                // scale and offset after their '='. A failed parse of either leaves the command
                // pending, and "ERROR" aborts.
                case (SerialCommand.SENSOR_CAL_HIGH):
                case (SerialCommand.SENSOR_CAL_SHOW):
                case (SerialCommand.SENSOR_CAL_RESET):
                    if (linestr.Contains("CAL:"))
                    {
                        items = linestr.Split(' ');

                        if ((items.Length == 4) && linestr.Contains("CH") && linestr.Contains("UH"))
                        {
                            decimal temp;
                            if (!decimal.TryParse(items[3].Split('=')[1], out temp))
                                break;

                            calfrm.updateCalHighDisplay(temp);

                        }
                        else if ((items.Length == 4) && linestr.Contains("SCALE") && linestr.Contains("OFFS"))
                        {
                            decimal scale;
                            decimal offset;
                            if (!decimal.TryParse(items[2].Split('=')[1], out scale))
                                break;
                            if (!decimal.TryParse(items[3].Split('=')[1], out offset))
                                break;
                            calfrm.updateCalScaleOffset(scale, offset);
                            curCommand = SerialCommand.NONE;

                        }
                        else if (linestr.Contains("ERROR"))
                        {
                            curCommand = SerialCommand.ABORT;

                        }
                    }
                    break;
                // A success line has three words including "OFFS"; the value after '=' in the
                // third word is passed to zerofrm.updateZeroOffset, and the command completes even
                // if it fails to parse.
                case (SerialCommand.SENSOR_ZERO):
                case (SerialCommand.SENSOR_ZERO_SHOW):
                case (SerialCommand.SENSOR_ZERO_RESET):
                    if (linestr.Contains("ZERO:"))
                    {
                        items = linestr.Split(' ');

                        if ((items.Length == 3) && linestr.Contains("OFFS"))
                        {
                            decimal temp;
                            if (decimal.TryParse(items[2].Split('=')[1], out temp))
                                zerofrm.updateZeroOffset(temp);

                            curCommand = SerialCommand.NONE;

                        }
                        else if (linestr.Contains("ERROR"))
                        {
                            curCommand = SerialCommand.ABORT;

                        }
                    }
                    break;
                case (SerialCommand.SENSOR_DEADBAND):


                    // A success line has exactly two words, e.g. "Deadband: 5" passes 5 to
                    // zerofrm.updateZeroDeadband; an error line aborts and any other line is
                    // ignored.
                    if (linestr.Contains("Deadband:"))
                    {
                        items = linestr.Split(' ');
                        if (items.Length == 2)
                        {

                            uint temp = 0;
                            if (uint.TryParse(items[1], out temp))
                                zerofrm.updateZeroDeadband(temp);

                            curCommand = SerialCommand.NONE;
                        }
                        else if (linestr.Contains("ERROR"))
                        {
                            curCommand = SerialCommand.ABORT;

                        }
                    }
                    break;

                // Unprompted lines of the form "label = value" are mapped to rows of
                // a2registerlist by testing the label with Contains, first match winning. Lines
                // without '=' are checked only for a changed check-in interval.
                case (SerialCommand.NONE):
                case (SerialCommand.CHECKIN):
                    items = linestr.Split('=');

                    if (items.Length > 1)
                    {
                        {
                            items[1] = items[1].Trim();

                            if (items[0].Contains("Using"))
                            {
                                uint v = unknown_uint;
                                if (uint.TryParse(items[1], out v))
                                    currentModbusId = (uint)v;
                                else
                                    currentModbusId = unknown_uint;
                            }
                            else if (items[0].Contains("mV"))
                            {
                                // Keeps the text before the first space, e.g. "1234 mV" shows
                                // "1234".
                                a2registerlist.Items[0].SubItems[2].Text = items[1].Substring(0, items[1].IndexOf(' '));
                            }
                            else if (items[0].Contains("PSI int"))
                            {
                                a2registerlist.Items[1].SubItems[2].Text = items[1];
                            }
                            else if (items[0].Contains("PSI x100 int"))
                            {
                                a2registerlist.Items[2].SubItems[2].Text = items[1];
                            }
                            else if (items[0].Contains("alarm1"))
                            {
                                a2registerlist.Items[3].SubItems[2].Text = items[1];
                            }
                            else if (items[0].Contains("alarm2"))
                            {
                                a2registerlist.Items[4].SubItems[2].Text = items[1];
                            }
                            else if (items[0].Contains("low batt"))
                            {
                                // The low-battery value is written to two rows, 5 and 12.
                                a2registerlist.Items[5].SubItems[2].Text = items[1];
                                a2registerlist.Items[12].SubItems[2].Text = items[1];
                            }
                            else if (items[0].Contains("sensor span"))
                            {
                                a2registerlist.Items[6].SubItems[2].Text = items[1];
                                // sensorSpan is set to 0 when the value is not an integer.
                                if (!int.TryParse(items[1], out sensorSpan))
                                    sensorSpan = 0;
                            }
                            else if (items[0].Contains("error status"))
                            {
                                a2registerlist.Items[7].SubItems[2].Text = items[1];
                            }
                            else if (items[0].Contains("PSI float"))
                            {
                                // The raw text is displayed first; pressure_reading changes only
                                // if the value parses, and otherwise the break leaves the switch.
                                a2registerlist.Items[8].SubItems[2].Text = items[1];
                                float v2 = unknown_float;
                                if (!float.TryParse(items[1], out v2))
                                    break;

                                pressure_reading = v2;

                            }
                            else if (items[0].Contains("scaled 2f"))
                            {
                                a2registerlist.Items[9].SubItems[2].Text = items[1];
                            }
                            else if (items[0].Contains("alarm threshold high"))
                            {
                                a2registerlist.Items[10].SubItems[2].Text = items[1];
                            }
                            else if (items[0].Contains("alarm threshold low"))
                            {
                                // "alarm threshold low" is treated as the last register line: it
                                // restores the button text, completes the command and, when the
                                // radio label shows an RSSI reading, schedules a one-shot refresh
                                // in 1 second. The trailing space in "Connected " matches
                                // "Connected -70dBm" but not the bare "Connected" label.
                                a2registerlist.Items[11].SubItems[2].Text = items[1];

                                btnUpdateRegisters.Text = "Update Reported Sensor Values";

                                curCommand = SerialCommand.NONE;

                                if (radioStateMenuItem.Text.Contains("Connected "))
                                {
                                    autoRefreshTimer.Stop();
                                    autoRefreshTimer.AutoReset = false;
                                    autoRefreshTimer.Interval = 1000;
                                    autoRefreshTimer.Start();
                                }

                            }
                            else if (items[0].Contains("battery"))
                            {
                                // The last two characters of the value are dropped before display.
                                a2registerlist.Items[13].SubItems[2].Text = items[1].Substring(0, items[1].Length - 2);
                            }

                        }

                    }
                    else if (linestr.StartsWith("Checkin Interval set to "))
                    {
                        // Handles an unprompted interval change. The value is compared with
                        // currentCheckinIntSeconds, and a refresh is queued only when it also
                        // crosses between standard and custom; e.g. going from a listed value to
                        // an unlisted one like 45. The empty branch is the case where both flags
                        // agree. Neither stored field is updated here.
                        items = linestr.Split(' ');

                        uint v;

                        if (!uint.TryParse(items[4], out v))
                            break;

                        if (v != currentCheckinIntSeconds)
                        {

                            bool isCheckinIntNowStandard = standardCheckinIntervalStrings.Contains(v.ToString());

                            if ((!isCheckinIntNowStandard || isCheckinIntervalStandard) && (isCheckinIntNowStandard || !isCheckinIntervalStandard))
                            {

                            }
                            else
                            {
                                // was custom, now standard (go refresh registers)
                                // or
                                // was standard, now custom (go refresh registers)

                                this.BeginInvoke(new Func<bool>(RefreshInfo_BusyWait));
                            }
                        }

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
                    {
                        // A radio upgrade "Version" line stores the text after '=' as the prompt
                        // and then still falls through to the OK/FAILED check below.
                        if ((curCommand == SerialCommand.SFFS_RADIOUPGRADE) && linestr.Contains("Version"))
                        {
                            items = linestr.Split('=');
                            nfm.fwUpPrompt = items[1].Trim();
                        }
                        // An app upgrade looks only for a line with the banner word
                        // (case-sensitive here) and "module"; the word starting with 'r' gives the
                        // version and completes the command. Such a line also meets the
                        // case-insensitive banner test at the top, so the reboot warning appears
                        // too. Every other line is ignored, so OK/FAILED never ends an app
                        // upgrade.
                        if (curCommand == SerialCommand.SFFS_APPUPGRADE)
                        {
                            if (linestr.Contains("Fenletec") && linestr.Contains("module"))
                            {
                                items = linestr.Split(' ');
                                foreach (string word in items)
                                {
                                    if (word.StartsWith("r"))
                                    {
                                        nfm.fwUpPrompt = word.TrimStart('r');
                                        curCommand = SerialCommand.NONE;
                                    }
                                }
                                break;
                            }
                            break;
                        }
                        // For the remaining file commands any line containing "OK" completes and
                        // any containing "FAILED" aborts; "OK" is tested first.
                        if (linestr.Contains("OK"))
                        {
                            curCommand = SerialCommand.NONE;
                        }
                        else if (linestr.Contains("FAILED"))
                        {
                            curCommand = SerialCommand.ABORT;
                        }
                        break;
                    }
                case (SerialCommand.SFFS_BLINFO):
                    {
                        // Splits on both '=' and space, so "BLVER=12" gives items[1] = "12" and
                        // bootloader_version 12. Any other line completes the command without
                        // storing anything. The update check runs only when not in remote
                        // configuration.
                        items = linestr.Split('=', ' ');
                        if (items[0] == "BLVER")
                        {
                            bootloader_version = int.Parse(items[1]);
                            curCommand = SerialCommand.NONE;
                            if (!bRemoteConfig)
                                blUpdateAvailable.Visible = frmMain.checkforMainboardUpdate("sentinel_bootloader", bootloader_version, false);
                        }
                        else
                        {
                            curCommand = SerialCommand.NONE;
                        }
                        break;
                    }
                default:
                    break;

            }
        }


        /// <summary>
        /// Sends a command and waits for its reply. While the busy-wait dialog is visible,
        /// SendCommand1 is retried with no limit, calling HandleTimeout between attempts, until one
        /// succeeds or the dialog is cancelled or disposed. Without the dialog there is one
        /// attempt. Failure resets curCommand to NONE so a late reply is not parsed under the old
        /// command.
        /// </summary>
        public bool SendCommand(SerialCommand cmd, string cmdstring, int timeout)
        {
            bool ret = true;
            if ((busyWait != null) && busyWait.Visible)
            {
                while (!SendCommand1(cmd, cmdstring, timeout))
                {
                    busyWait.HandleTimeout();

                    if (busyWait.WasCancelled || busyWait.Disposing || busyWait.IsDisposed)
                    {
                        // On cancel the method returns before clearing statuslabel, unlike the
                        // other two exits.
                        curCommand = SerialCommand.NONE;
                        return false;
                    }
                }
            }
            else
            {
                ret = SendCommand1(cmd, cmdstring, timeout);
                if (!ret)
                    curCommand = SerialCommand.NONE;
            }
            statuslabel.Text = "";
            return ret;
        }

        /// <summary>
        /// timeout is in seconds, e.g. 3 sets the deadline three seconds from now. curCommand is
        /// set before the text is sent so a reply arriving at once is parsed under the right
        /// command. A closed port returns false and leaves curCommand untouched.
        /// </summary>
        public bool SendCommand1(SerialCommand cmd, string cmdstring, int timeout)
        {
            if (serialPort.IsOpen)
            {
                DateTime ExitDateTime;
                ExitDateTime = DateTime.Now.AddSeconds(timeout);
                curCommand = cmd;
                SendString(cmdstring);

                // Application.DoEvents keeps the form processing messages while waiting; the loop
                // ends only when curCommand is changed elsewhere, such as by StringParser, or the
                // deadline passes.
                while (curCommand != SerialCommand.NONE && curCommand != SerialCommand.ABORT)
                {
                    Application.DoEvents();

                    if (DateTime.Now >= ExitDateTime)
                        break;
                }

                // The deadline is tested before the command state, so a reply that completes at or
                // after the deadline still counts as a failure, as does ABORT.
                if ((DateTime.Now >= ExitDateTime) || (curCommand == SerialCommand.ABORT))
                    return false;

                return true;
            }
            return false;
        }
    }
}
