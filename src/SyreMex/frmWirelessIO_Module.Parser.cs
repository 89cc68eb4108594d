/*
 * Reads each text line received from a wireless IO control module and applies it to the form's
 * state. The line is cleaned, checked for a reboot banner and for a pending RETURN, and then
 * dispatched on curCommand, which is the command the form is waiting on. Each case looks for its
 * expected reply and updates mbconfiglist, the edit controls, the feature flags or curCheckinData.
 * It then sets curCommand to NONE once the reply is complete, so curCommand has to be set before
 * its command is sent. Lines that arrive while curCommand is NONE or CHECKIN fall through to a
 * parser for name=hex report values and relay notices. In most cases a line that doesn't match, or
 * fails a token-count or parse check, is dropped and leaves the command pending.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Management;


namespace SyreMex
{
    public partial class frmWirelessIO_Module : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
    {
        /// <summary>
        /// Takes one received string and returns nothing; all results go into fields and controls.
        /// The scratch variables declared below are shared by every case, and each split overwrites
        /// ss, so a value left in one case means nothing in another.
        /// </summary>
        private void StringParser(string s)
        {
            char[] charsToTrim = { '\r', '\n' };  // Trailing CRLF introduces a blank string in split
            char[] splitat = { ' ' };
            char[] splitat1 = { ':' };
            char[] splitat2 = { ',' };
            String[] ss, ss1, ss2;
            ushort[] bb;
            uint u;
            decimal dd;
            sbyte s8;
            byte b;
            short i16;
            int ii;
            string tstr;
            string rstr;
            float f;
            string trimmedstr;
            // Only CR and LF are removed from the end. After that, every '>' becomes a space and
            // the whole string is trimmed, so "> Vendor: X\r\n" becomes "Vendor: X".
            trimmedstr = s.TrimEnd(charsToTrim);
            trimmedstr = trimmedstr.Replace('>', ' ');
            trimmedstr = trimmedstr.Trim();
            // The vendor tokens are matched on the raw string, lowercased and before any dispatch,
            // so this runs whatever command is pending. The "module" test uses the cleaned text.
            if (s.ToLower().Contains("fenletec") || s.ToLower().Contains("lanteria"))
            {
                if (trimmedstr.ToLower().Contains("module"))
                {
                    // At most one reboot warning window is kept. A new one is created only when
                    // none exists yet or the previous one has been closed and disposed.
                    if ((rebootWarning == null) || (rebootWarning.IsDisposed))
                    {
                        rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[(int)ToolkitLocale.DEVID.WiSNP_IOC], frmRebootWarning.RB_MSG.DC);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }
            }
            // RETURN waits for any line break. The raw s is tested because trimming has already
            // removed CR/LF from trimmedstr. The line is consumed and nothing else parses it.
            if ((curCommand == frmWirelessIO_Module.WIOMCommand.RETURN)
                 && (s.Contains("\n")))
            {
                curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                return;
            }
            // Every case except NONE and CHECKIN returns, and so does default, so only those two
            // states reach the report parser after the switch. An ABORT state has no case of its
            // own, so its lines are discarded by default.
            switch (curCommand)
            {
                // INFO spans several reply lines. The Device Name, Vendor and AP Firmware lines
                // each update their own fields, and only the Radio Firmware line sets curCommand
                // back to NONE.
                case WIOMCommand.INFO:
                    {
                        if (trimmedstr.Contains("Device Name"))
                        {
                            // The ':' split must give exactly two parts. A value that itself
                            // contains a colon makes the line return without any change.
                            ss = trimmedstr.Split(splitat1);
                            if (ss.Length != 2) { return; }
                            ss[1] = ss[1].Trim();
                            // Only these two exact names are accepted. Each one writes a model
                            // label into row 0 of the config list.
                            if (ss[1] == "WIRELESS-IO CONTROL MODULE")
                            {
                                mbconfiglist.Items[0].SubItems[1].Text = "WIRELESS-IO";
                            }
                            else if (ss[1] == "WIRELESS-IO CONTROL MODULE4")
                            {
                                mbconfiglist.Items[0].SubItems[1].Text = "WIRELESS-IO-4";
                            }
                            else
                            {
                                // ABORT is set before the modal box is shown. Any further lines
                                // then hit the switch's default branch and are ignored instead of
                                // being parsed as INFO.
                                curCommand = frmWirelessIO_Module.WIOMCommand.ABORT;
                                MessageBox.Show("A different device type has been detected.\n\nPlease confirm that the connected device is a Wireless IO Contol Module\n\nDetails:\n  Supported Device Type: WIRELESS-IO CONTROL MODULE\n  Detected Device Type  : " + ss[1], "Device Type Conflict", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else if (trimmedstr.Contains("Vendor"))
                        {
                            ss = trimmedstr.Split(splitat1);
                            if (ss.Length != 2) { return; }
                            // The trimmed vendor text is passed to the shared locale helper along
                            // with this form.
                            ToolkitLocale.HandleVendorName(this, ss[1].Trim());
                        }
                        else if (trimmedstr.Contains("AP Firmware"))
                        {
                            ss = trimmedstr.Split(splitat1);
                            if (ss.Length != 2) { return; }
                            ss[1] = ss[1].Trim();
                            // Every leading 'r' is stripped, so "r0.08" becomes "0.08". The text
                            // is shown as-is in row 4 before it is parsed.
                            ss[1] = ss[1].TrimStart('r');
                            mbconfiglist.Items[4].SubItems[1].Text = ss[1];

                            // The parse uses the invariant culture, so "0.08" reads as 0.08 on any
                            // locale. The result of TryParse is ignored: on failure dd is 0,
                            // curAPversion becomes 0, and every threshold test below comes out as
                            // unsupported.
                            decimal.TryParse(ss[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out dd);
                            curAPversion = dd;

                            // The version thresholds add up as they rise. A version of 0.07, for
                            // example, turns on debounce/failsafe (≥0.03), scale float/zero
                            // (≥0.06) and scale adjust (≥0.07), but not the state latch (≥0.08).
                            if (dd >= (decimal)0.03)  // Save room for two digit revisions, rNN
                            {
                                DebounceandFailsafeSupported = true;
                            }
                            else
                            {
                                DebounceandFailsafeSupported = false;
                            }

                            // ScaleFloatandZeroSupported later decides whether SCALE replies are
                            // stored as floats or as shorts, so this INFO line has to be parsed
                            // before any SCALE reply.
                            if (curAPversion >= (decimal)0.06)  // Save room for two digit revisions, rNN
                            {
                                ScaleFloatandZeroSupported = true;
                            }
                            else
                            {
                                ScaleFloatandZeroSupported = false;
                            }

                            if (curAPversion >= (decimal)0.07)  // Save room for two digit revisions, rNN
                            {
                                ScaleAdjustSupported = true;
                            }
                            else
                            {
                                ScaleAdjustSupported = false;
                            }

                            if (curAPversion >= (decimal)0.08)  // Save room for two digit revisions, rNN
                            {
                                state_change_latch_supported = true;
                            }
                            else
                            {
                                state_change_latch_supported = false;
                            }


                            // Below 0.15, encryption is unchecked, disabled and flagged
                            // unsupported. Nothing in this method sets those back on. The Radio
                            // Firmware line can clear them as well, so either firmware being too
                            // old turns encryption off.
                            if (curAPversion < (decimal)0.15)  // Save room for two digit revisions, rNN
                            {
                                cryptoOn.Enabled = cryptoOn.Checked = this.encryption_supported = false;
                            }

                            // The update indicator follows frmMain.checkforMainboardUpdate, called
                            // with the parsed version dd. That is 0 when the version text did not
                            // parse.
                            if (frmMain.checkforMainboardUpdate("Wireless_IO_Control_Module", dd, false))
                            {
                                updateAvailable.Visible = true;
                            }
                            else
                            {
                                updateAvailable.Visible = false;
                            }

                            // Uses the same 0.08 threshold as latch support. The expanded list
                            // with DropDown style lets the user type an entry, while the older
                            // list with DropDownList allows only listed items. Setting
                            // SelectedIndex to -1 after each source swap leaves nothing selected.
                            if (curAPversion >= (decimal)0.08)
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
                        else if (trimmedstr.Contains("Radio Firmware"))
                        {

                            ss = trimmedstr.Split(splitat1);
                            if (ss.Length != 2) { return; }
                            ss[1] = ss[1].Trim();
                            ss[1] = ss[1].TrimStart('r');

                            // Here decimal.Parse is used instead of TryParse, still with the
                            // invariant culture and after the 'r' prefix has been removed.
                            dd = 0;
                            dd = decimal.Parse(ss[1], System.Globalization.CultureInfo.InvariantCulture);
                            // A value of 128 or more marks a sleeping radio. For example, "r130"
                            // gives 130, which becomes 2 and is shown as "2 (sleeping)". The
                            // reduced dd is then used for the 2.5 encryption check and the radio
                            // update check.
                            if (dd >= (decimal)128)
                            {
                                dd -= (decimal)128;
                                ss[1] = dd.ToString() + " (sleeping)";
                            }
                            mbconfiglist.Items[5].SubItems[1].Text = ss[1];


                            // A radio firmware below 2.5 clears encryption in the same way as an
                            // AP firmware below 0.15.
                            if (dd < (decimal)2.5)
                            {
                                cryptoOn.Enabled = cryptoOn.Checked = this.encryption_supported = false;
                            }

                            if (frmMain.checkforRadioUpdate("spiNode_300mw", dd))
                            {
                                radioupdateAvailable.Visible = true;
                            }
                            else
                            {
                                radioupdateAvailable.Visible = false;
                            }

                            // The sleeping state is detected from the text appended above, so the
                            // warning is visible exactly when the 128 offset was present.
                            if (ss[1].Contains("sleeping"))
                            {
                                radioWarning.Visible = true;
                            }
                            else
                            {
                                radioWarning.Visible = false;
                            }
                            // This is the last line INFO expects, so the INFO exchange ends here.
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                        }
                    }
                    return;

                case WIOMCommand.RADIO:
                    {
                        // "NOT CONNECTED" is tested before "CONNECTED" because the second string
                        // is contained in the first. The opposite order would report a
                        // disconnected radio as connected.
                        if (trimmedstr.Contains("NOT CONNECTED"))
                        {
                            mbconfiglist.Items[3].SubItems[1].Text = "DISCONNECTED";
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                        }
                        else if (trimmedstr.Contains("RSSI="))
                        {
                            // A value such as "-60" must fit an sbyte and becomes "Connected
                            // -60dBm". The command stays pending, waiting for the CONNECTED line.
                            ss = trimmedstr.Split(new char[] { '=' });
                            if (ss.Length != 2) { return; }
                            if (!sbyte.TryParse(ss[1], out s8)) { return; }
                            mbconfiglist.Items[3].SubItems[1].Text = "Connected " + s8.ToString() + "dBm";
                        }
                        else if (trimmedstr.Contains("CONNECTED"))
                        {
                            // A plain CONNECTED line overwrites only the "Unknown" status, so an
                            // RSSI text already written by the previous branch is kept. This line
                            // ends RADIO.
                            if (mbconfiglist.Items[3].SubItems[1].Text == "Unknown")
                            {
                                mbconfiglist.Items[3].SubItems[1].Text = "CONNECTED";
                            }
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                        }
                        else if (trimmedstr.Contains("* invalid operand"))
                        {
                            // An invalid operand reply resets the status to "Unknown" and ends the
                            // command.
                            mbconfiglist.Items[3].SubItems[1].Text = "Unknown";
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                        }
                    }
                    return;

                // RADIO_SHOW reads a settings dump of many lines. Each field line is matched by
                // its own label in any order, and only the uart1_baud line ends the command.
                case WIOMCommand.RADIO_SHOW:
                    {
                        if (trimmedstr.Contains("Radio group select"))
                        {
                            // This splits on single spaces and takes the fourth word as the group
                            // number. If it does not parse, the line is skipped.
                            ss = trimmedstr.Split(splitat);
                            int j;
                            if (!Int32.TryParse(ss[3], out j)) { return; }
                            set_radiogroupbox(j);
                        }
                        else if (trimmedstr.Contains("radio_power ="))
                        {
                            ss = trimmedstr.Split(new char[] { '=' });
                            if (ss.Length != 2) { return; }
                            ss[1] = ss[1].Trim();
                            // The power text is parsed as unsigned and then cast to short, so
                            // "65516" becomes -20. That value selects Short Range (combo index 1);
                            // any other value selects Long Range (index 0).
                            i16 = (short)UInt16.Parse(ss[1]);
                            mbconfiglist.Items[11].SubItems[1].Text = i16.ToString();
                            
                            if (i16 == -20)
                            {
                                mbconfiglist.Items[12].SubItems[1].Text = "Short Range";
                                radiorangebox.SelectedIndex = 1;
                            }
                            else
                            {
                                mbconfiglist.Items[12].SubItems[1].Text = "Long Range";
                                radiorangebox.SelectedIndex = 0;
                            }
                        }
                        else if (trimmedstr.Contains("radio_mode ="))
                        {
                            ss = trimmedstr.Split(new char[] { '=' });
                            if (ss.Length != 2) { return; }
                            ss[1] = ss[1].Trim();
                            if (!UInt32.TryParse(ss[1], out u)) { return; }



                            // A mode of 1 means MASTER and any other number means SLAVE. The label
                            // is strRadioMode[1] for master and always strRadioMode[4] otherwise.
                            curMode = (1 == u) ? WIOMMode.MASTER : WIOMMode.SLAVE;
                            mbconfiglist.Items[8].SubItems[1].Text = (1 == u) ? renvoVik.strRadioMode[(int)u] : renvoVik.strRadioMode[4];
                        }
                        else if (trimmedstr.Contains("node_address ="))
                        {
                            ss = trimmedstr.Split(new char[] { '=' });
                            if (ss.Length != 2) { return; }
                            ss[1] = ss[1].Trim();
                            // The node address text is shown unparsed in row 6.
                            mbconfiglist.Items[6].SubItems[1].Text = ss[1];


                        }
                        else if (trimmedstr.Contains("corporate ID ="))
                        {
                            ss = trimmedstr.Split(new char[] { '=' });
                            if (ss.Length != 2) { return; }
                            // The value is parsed straight into the corporateID field. The default
                            // integer style accepts the blanks around it, and a failed parse
                            // returns with the command still pending.
                            if (!int.TryParse(ss[1], out corporateID)) { return; }
                            ss[1] = ss[1].Trim();

                            // The config list shows the ID only while it doesn't already read
                            // "<Encrypted>". The key box takes the ID only while encryption is
                            // unchecked.
                            if (mbconfiglist.Items[7].SubItems[1].Text != "<Encrypted>")
                            {
                                mbconfiglist.Items[7].SubItems[1].Text = ss[1];
                            }
                            if (!cryptoOn.Checked) // Not encrypted
                            {
                                cryptoKey.Text = ss[1];
                            }

                        }
                        else if (trimmedstr.Contains("network ="))
                        {
                            ss = trimmedstr.Split(new char[] { '=' });
                            if (ss.Length != 2) { return; }
                            ss[1] = ss[1].Trim();
                            // Trailing dashes are stripped before parsing, so "7--" selects
                            // network 7.
                            ss[1] = ss[1].TrimEnd('-');
                            if (!Int32.TryParse(ss[1], out ii)) { return; }
                            set_radionetworkbox(ii);

                        }
                        else if (trimmedstr.Contains("uart1_baud ="))
                        {
                            // The uart1_baud line marks the end of the RADIO_SHOW dump.
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                        }
                        return;
                    }

                case WIOMCommand.RADIO_POWER:
                    {
                        // RADIO_POWER reads no value. It only waits for this echo line before
                        // ending the command.
                        if (trimmedstr.Contains("----power ="))
                        {
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }

                case WIOMCommand.RADIO_CORPID:
                    {
                        if (trimmedstr.Contains("----corporate ID ="))
                        {
                            // The prefix "----corporate ID = " is 19 characters long, so
                            // Substring(19) starts just after it. The last four characters of the
                            // remainder are then dropped: a 9-character remainder keeps its first
                            // 5.
                            tstr = trimmedstr.Substring(19);
                            rstr = tstr.Substring(0, tstr.Length - 4);
                            if (mbconfiglist.Items[7].SubItems[1].Text != "<Encrypted>")
                            {
                                mbconfiglist.Items[7].SubItems[1].Text = rstr;
                            }
                            if (!cryptoOn.Checked) // Not encrypted
                            {
                                cryptoKey.Text = rstr;
                            }
                            // The parse result is ignored. If the text is not numeric, corporateID
                            // becomes 0.
                            int.TryParse(rstr, out corporateID);
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }

                case WIOMCommand.RADIO_KEY:
                    {
                        if (trimmedstr.Contains("Key: "))
                        {
                            // Password masking is turned off so that a readable key is shown in
                            // clear. Placeholder and ID texts set below are also unmasked.
                            cryptoKey.UseSystemPasswordChar = false;
                            // Substring(5) removes "Key: " and assumes that label begins the
                            // cleaned line. The remainder picks one of three outcomes.
                            tstr = trimmedstr.Substring(5);
                            if (tstr == "Not Set")
                            {
                                // With no key set, both crypto boxes are unchecked. The key box
                                // and row 7 then show corporateID, so they depend on an earlier
                                // RADIO_SHOW or RADIO_CORPID reply having set that field.
                                passphrase = "";
                                cryptoAP.Checked = cryptoOn.Checked = false;
                                cryptoKey.Text = mbconfiglist.Items[7].SubItems[1].Text = corporateID.ToString();
                                
                            }
                            else if (tstr == "Not Readable")
                            {
                                // An unreadable key means encryption is on with a key the module
                                // won't reveal. Both boxes are checked and a placeholder is stored
                                // as the passphrase.
                                cryptoAP.Checked = cryptoOn.Checked = true;
                                cryptoKey.Text = passphrase = "<not shown>";
                                mbconfiglist.Items[7].SubItems[1].Text = "<Encrypted>";
                            }
                            else
                            {
                                // A readable key is stored and shown as the passphrase, with
                                // encryption on and cryptoAP off. Row 7 hides it behind
                                // "<Encrypted>".
                                cryptoOn.Checked = true;
                                cryptoAP.Checked = false;
                                cryptoKey.Text = passphrase = tstr;
                                mbconfiglist.Items[7].SubItems[1].Text = "<Encrypted>";
                            }


                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }

                // Network and group changes share one handler and wait for the same echo line.
                case WIOMCommand.RADIO_NETWORK:
                case WIOMCommand.RADIO_GROUP:
                    {
                        if (trimmedstr.Contains("----network group ="))
                        {
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }
                case WIOMCommand.RADIO_CAL:
                    {
                        if (trimmedstr.Contains("key         ="))
                        {

                            // For example, "key         = 0x2001" splits into " 0x2001". That is
                            // trimmed, its first two characters are skipped, and "2001" is parsed
                            // as hex to give 0x2001.
                            ss = trimmedstr.Split(new char[] { '=' });
                            int k = 0;

                            // The length guard is applied before trimming, so it only rules out an
                            // empty or one-character value part.
                            if (ss[1].Length < 2) { return; }

                            if (!Int32.TryParse(ss[1].Trim().Substring(2), System.Globalization.NumberStyles.HexNumber, null, out k)) { return; }

                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                            // curCommand is cleared before this test, so the command ends whether
                            // or not the warning appears. Any other parsed key shows the
                            // calibration warning.
                            if (k == 0x2001) { return; }

                            MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        return;
                    }

                // Both commands share this handler. For example, "MODBUS Slave ID: 5" gives " 5",
                // which byte.TryParse accepts with its blanks. A value above 255 fails and leaves
                // the command pending.
                case WIOMCommand.PROGRAM_ID:
                case WIOMCommand.PROGRAM_LIST:

                    {
                        if (trimmedstr.Contains("MODBUS Slave ID"))
                        {
                            ss = trimmedstr.Split(splitat1, StringSplitOptions.RemoveEmptyEntries);
                            if (ss.Length != 2) { return; }
                            if (!byte.TryParse(ss[1], out b)) { return; }
                            mbconfiglist.Items[1].SubItems[1].Text = b.ToString();
                            modbusidbox.Text = b.ToString();
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }
                case WIOMCommand.CHECKIN_INTERVAL:
                    {
                        if (trimmedstr.Contains("Checkin Interval set to"))
                        {
                            // The reply must split into exactly six single-space words, and the
                            // fifth one is parsed as a decimal using the current culture. The
                            // command ends even if that parse fails.
                            ss = trimmedstr.Split(new char[] { ' ' });
                            if (ss.Length != 6) { return; }
                            dd = 0;
                            if (decimal.TryParse(ss[4], out dd))
                            {
                                set_checkinbox(dd);
                            }

                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }

                case WIOMCommand.PROGRAM_RELAY:
                    {
                        if (trimmedstr.Contains("Relay Output") && (trimmedstr.Contains("set LOW") || trimmedstr.Contains("set HIGH")))
                        {
                            // For example, "Relay Output 1 set HIGH" gives five words. Channel "1"
                            // is 1-based and is stored at index 0, and any last word other than
                            // "HIGH" stores 0.
                            ss = trimmedstr.Split(splitat, StringSplitOptions.RemoveEmptyEntries);
                            if (ss.Length != 5) { return; }
                            if (!int.TryParse(ss[2], out ii)) { return; }

                            curCheckinData.setRelayOutput(ii - 1, (ushort)((ss[4] == "HIGH") ? 1 : 0));
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                            // The display is refreshed after the model changes so the relay state
                            // shows at once.
                            updateModuleDataDisplayed();

                        }
                        return;
                    }

                case WIOMCommand.STATECHANGE:
                    {
                        if (trimmedstr.Contains("State Change Checkin"))
                        {
                            // The line must have exactly four words, such as "State Change Checkin
                            // ON". A fourth word other than ON or OFF still ends the command
                            // without updating anything.
                            ss = trimmedstr.Split(new char[] { ' ' });

                            if (ss.Length != 4) { return; }

                            if (ss[3] == "ON")
                            {
                                mbconfiglist.Items[14].SubItems[1].Text = "On";
                                statechangebox.Text = "On";
                            }
                            else if (ss[3] == "OFF")
                            {
                                mbconfiglist.Items[14].SubItems[1].Text = "Off";
                                statechangebox.Text = "Off";
                            }

                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                        }
                        return;
                    }

                case WIOMCommand.STATELATCH:
                    {
                        if (trimmedstr.Contains("State Change Latch"))
                        {
                            // This splits on both spaces and colons with empties removed, so the
                            // channel number is always at index 3 and the setting starts at index
                            // 4.
                            ss = trimmedstr.Split(new char[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);

                            if (ss.Length <= 4) { return; }

                            if (!int.TryParse(ss[3], out ii)) { return; }

                            // "OFF" clears the channel's latch. Otherwise exactly six tokens are
                            // needed, and the text after each '=' in tokens 4 and 5 becomes the
                            // two latch values. Any other shape leaves the channel untouched.
                            if (ss[4] == "OFF")
                            {
                                stateLatch.setChannelLatch(ii, false, 0, 0);
                            }
                            else if (ss.Length == 6)
                            {
                                int ii1, ii2;
                                if (int.TryParse(ss[4].Substring(ss[4].IndexOf('=') + 1), out ii1) && int.TryParse(ss[5].Substring(ss[5].IndexOf('=') + 1), out ii2))
                                    stateLatch.setChannelLatch(ii, true, ii1, ii2);
                            }

                            // The reply for channel 2 is treated as the last one, so the command
                            // ends only when that channel's line arrives.
                            if (ii == 2)
                            {
                                curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                            }

                        }
                        return;
                    }
   
                case WIOMCommand.DEVNAME:
                    {
                        if (trimmedstr.Contains("DEVICE NAME set to"))
                        {
                            // Exactly four words ("DEVICE NAME set to") means no name, which is
                            // shown as "not set". Five words means the fifth word is the name. A
                            // name containing spaces gives more words, so the line is ignored and
                            // the command stays pending.
                            ss = trimmedstr.Split(new char[] { ' ' });
                            if (ss.Length == 4)
                            {
                                mbconfiglist.Items[2].SubItems[1].Text = "not set";
                                nodenamebox.Text = "";
                                curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                                return;
                            }

                            if (ss.Length != 5) { return; }

                            mbconfiglist.Items[2].SubItems[1].Text = ss[4].Trim();
                            nodenamebox.Text = ss[4].Trim();
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                        }
                        return;
                    }

                case WIOMCommand.PROGRAM_COUNTCLR:
                    {
                        if (trimmedstr.Contains("Counter") && trimmedstr.Contains("Cleared to 0x00000000"))
                        {
                            // For example, "Counter 2 Cleared to 0x00000000" gives five words. The
                            // 1-based channel 2 is stored at index 1 with a count of 0, and the
                            // display is refreshed.
                            ss = trimmedstr.Split(splitat, StringSplitOptions.RemoveEmptyEntries);
                            if (ss.Length != 5) { return; }
                            if (!Int32.TryParse(ss[1], out ii)) { return; }

                            curCheckinData.setCounter(ii - 1, 0);
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                            updateModuleDataDisplayed();

                        }
                        return;
                    }




                case WIOMCommand.PROGRAM_DEBOUNCE:
                    {
                        if (trimmedstr.Contains("Debounce: "))
                        {
                            // The text after the colon holds two or four comma-separated values,
                            // for example "Debounce: 10,20", which sets channels 0 and 1.
                            ss = trimmedstr.Split(splitat1, StringSplitOptions.RemoveEmptyEntries);
                            if (ss.Length != 2) { return; }
                            ss1 = ss[1].Trim().Split(splitat2, StringSplitOptions.RemoveEmptyEntries);
                            // Any other count, or a value that is not a valid ushort, returns
                            // before anything is stored, leaving the command pending.
                            if (ss1.Length == 2)
                            {
                                bb = new ushort[2];
                                if (!UInt16.TryParse(ss1[0], out bb[0])) { return; }
                                if (!UInt16.TryParse(ss1[1], out bb[1])) { return; }

                                curCheckinData.setDebounce(0, bb[0]);
                                curCheckinData.setDebounce(1, bb[1]);

                            }
                            else if (ss1.Length == 4)
                            {
                                bb = new ushort[4];
                                if (!UInt16.TryParse(ss1[0], out bb[0])) { return; }
                                if (!UInt16.TryParse(ss1[1], out bb[1])) { return; }
                                if (!UInt16.TryParse(ss1[2], out bb[2])) { return; }
                                if (!UInt16.TryParse(ss1[3], out bb[3])) { return; }

                                curCheckinData.setDebounce(0, bb[0]);
                                curCheckinData.setDebounce(1, bb[1]);
                                curCheckinData.setDebounce(2, bb[2]);
                                curCheckinData.setDebounce(3, bb[3]);


                            }
                            else
                            {
                                return;
                            }

                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }
                case WIOMCommand.AO_FAIL:
                    {
                        // AnalogFail needs exactly four comma-separated ushort values, one for
                        // each analog output channel 0 to 3. Nothing is stored unless all four
                        // parse.
                        if (trimmedstr.Contains("AnalogFail:"))
                        {
                            ss = trimmedstr.Split(splitat1, StringSplitOptions.RemoveEmptyEntries);
                            if (ss.Length != 2) { return; }
                            ss1 = ss[1].Trim().Split(splitat2, StringSplitOptions.RemoveEmptyEntries);
                            if (ss1.Length != 4) { return; }
                            bb = new ushort[4];
                            if (!UInt16.TryParse(ss1[0], out bb[0])) { return; }
                            if (!UInt16.TryParse(ss1[1], out bb[1])) { return; }
                            if (!UInt16.TryParse(ss1[2], out bb[2])) { return; }
                            if (!UInt16.TryParse(ss1[3], out bb[3])) { return; }

                            curCheckinData.setAnalog_Output_Fail(0, bb[0]);
                            curCheckinData.setAnalog_Output_Fail(1, bb[1]);
                            curCheckinData.setAnalog_Output_Fail(2, bb[2]);
                            curCheckinData.setAnalog_Output_Fail(3, bb[3]);

                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }

                case WIOMCommand.AO0:
                    {
                        if (trimmedstr.Contains("AO0 set to"))
                        {
                            // For example, "AO0 set to 1200uA/x" gives four words. The fourth word
                            // is split on '/' into two parts, and the first part with "uA" removed
                            // gives 1200 µA for channel 0. The part after '/' is not used.
                            ss = trimmedstr.Split(splitat, StringSplitOptions.RemoveEmptyEntries);
                            if (ss.Length != 4) { return; }
                            ss = ss[3].Split(new char[] { '/' });
                            if (ss.Length != 2) { return; }
                            bb = new ushort[2];
                            if (!UInt16.TryParse(ss[0].Replace("uA", ""), out bb[0])) { return; }

                            curCheckinData.setAnalog_Output_uA(0, bb[0]);
                            updateModuleDataDisplayed();

                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }

                case WIOMCommand.AO1:
                    {
                        if (trimmedstr.Contains("AO1 set to"))
                        {
                            // Same parsing as AO0, applied to channel 1.
                            ss = trimmedstr.Split(splitat, StringSplitOptions.RemoveEmptyEntries);
                            if (ss.Length != 4) { return; }
                            ss = ss[3].Split(new char[] { '/' });
                            if (ss.Length != 2) { return; }
                            bb = new ushort[2];
                            if (!UInt16.TryParse(ss[0].Replace("uA", ""), out bb[0])) { return; }

                            curCheckinData.setAnalog_Output_uA(1, bb[0]);
                            updateModuleDataDisplayed();

                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }

                case WIOMCommand.AO2:
                    {
                        if (trimmedstr.Contains("AO2 set to"))
                        {
                            // Same parsing as AO0, applied to channel 2.
                            ss = trimmedstr.Split(splitat, StringSplitOptions.RemoveEmptyEntries);
                            if (ss.Length != 4) { return; }
                            ss = ss[3].Split(new char[] { '/' });
                            if (ss.Length != 2) { return; }
                            bb = new ushort[2];
                            if (!UInt16.TryParse(ss[0].Replace("uA", ""), out bb[0])) { return; }

                            curCheckinData.setAnalog_Output_uA(2, bb[0]);
                            updateModuleDataDisplayed();

                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }

                case WIOMCommand.AO3:
                    {
                        if (trimmedstr.Contains("AO3 set to"))
                        {
                            // Same parsing as AO0, applied to channel 3.
                            ss = trimmedstr.Split(splitat, StringSplitOptions.RemoveEmptyEntries);
                            if (ss.Length != 4) { return; }
                            ss = ss[3].Split(new char[] { '/' });
                            if (ss.Length != 2) { return; }
                            bb = new ushort[2];
                            if (!UInt16.TryParse(ss[0].Replace("uA", ""), out bb[0])) { return; }

                            curCheckinData.setAnalog_Output_uA(3, bb[0]);
                            updateModuleDataDisplayed();

                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }

                case WIOMCommand.PROGRAM_COMMFAIL:
                    {
                        if (trimmedstr.Contains("Comm Failsafe set to"))
                        {
                            // This is a single-space split without removing empties, so there must
                            // be exactly six tokens. The fifth token must parse as a byte and also
                            // appear as an item in the combo list before the combo text changes.
                            // The command ends either way.
                            ss = trimmedstr.Split(splitat);
                            if (ss.Length == 6)
                            {
                                if (byte.TryParse(ss[4], out b))
                                {
                                    if (commfailsafetimer.Items.Contains(ss[4]))
                                    {
                                        commfailsafetimer.Text = b.ToString();
                                    }
                                }
                            }
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        else if (trimmedstr.Contains("Comm Failsafe is OFF"))
                        {
                            // When the failsafe is reported off, the combo shows "Disabled".
                            commfailsafetimer.Text = "Disabled";

                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }

                case WIOMCommand.PROGRAM_MESGFAIL:
                    {
                        if (trimmedstr.Contains("Mesg Failsafe set to"))
                        {
                            // Same rules as the Comm Failsafe reply, applied to the message
                            // failsafe combo.
                            ss = trimmedstr.Split(splitat);
                            if (ss.Length == 6)
                            {
                                if (byte.TryParse(ss[4], out b))
                                {
                                    if (mesgfailsafetimer.Items.Contains(ss[4]))
                                    {
                                        mesgfailsafetimer.Text = b.ToString();
                                    }
                                }
                            }
                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        else if (trimmedstr.Contains("Mesg Failsafe is OFF"))
                        {
                            mesgfailsafetimer.Text = "Disabled";

                            curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                        }
                        return;
                    }

                case WIOMCommand.PROGRAM_FAILMASK:
                    {
                        if (trimmedstr.Contains("FailMask"))
                        {
                            // The last colon-separated field is parsed as a hex byte, and
                            // HexNumber allows surrounding blanks. For example, "FailMask: 0F"
                            // gives 15. If the parse fails, the command stays pending.
                            ss = trimmedstr.Split(splitat1);
                            if (ss.Length >= 2)
                            {
                                if (byte.TryParse(ss[ss.Length - 1], System.Globalization.NumberStyles.HexNumber, null, out b))
                                {
                                    curCheckinData.set_RLY_failmask(b);
                                    curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                                }
                            }
                        }
                        return;
                    }

                case WIOMCommand.SCALE_ADJ:
                case WIOMCommand.SCALE_ADJ_SHOW_ALL:
                    {
                        // SCALE_ADJ Ch=2 Value=1.0000
                        if (trimmedstr.Contains("SCALE_ADJ") && trimmedstr.Contains("Ch="))
                        {
                            // b and f are reset so that a missing field stores channel 0 or 0.0
                            // rather than a value left from earlier. Note that float.TryParse here
                            // uses the current culture.
                            b = 0;
                            f = 0;
                            ss = trimmedstr.Split(splitat);
                            if (ss.Length >= 3)
                            {
                                ss1 = ss[1].Split(new char[] { '=' });
                                if (ss1.Length >= 2)
                                {
                                    byte.TryParse(ss1[1], out b);
                                }
                                ss2 = ss[2].Split(new char[] { '=' });
                                if (ss2.Length >= 2)
                                {
                                    float.TryParse(ss2[1], out f);
                                }
                                curCheckinData.setAnalog_Adjust_Float(b, f);
                            }

                            // A single SCALE_ADJ ends on its first matching line. The show-all
                            // form waits for channel 3 or higher.
                            if (curCommand == WIOMCommand.SCALE_ADJ)
                            {
                                curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                            }
                            else if ((curCommand == WIOMCommand.SCALE_ADJ_SHOW_ALL) && (b >= 3)) // Comes in reverse order, AI:3 is final command
                            {
                                curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                            }
                        }
                        return;
                    }
                case WIOMCommand.SCALE:
                case WIOMCommand.SCALE_SHOW_ALL:
                    {
                        //SCALE Ch=2 L=0 H=4
                        if (trimmedstr.Contains("SCALE") && trimmedstr.Contains("Ch="))
                        {
                            // Missing or unparsable limits fall back to 0 for either
                            // representation.
                            b = 0;
                            float fl = 0;
                            float fh = 0;
                            short i16l = 0;
                            short i16h = 0;
                            ss = trimmedstr.Split(splitat);
                            if (ss.Length >= 3)
                            {
                                ss1 = ss[1].Split(new char[] { '=' });
                                if (ss1.Length >= 2)
                                {
                                    byte.TryParse(ss1[1], out b);
                                }

                                // A "Disabled" channel stores zero for both limits, in float form
                                // or short form depending on the flag set from the AP firmware
                                // version in INFO.
                                if (ss[2] == "Disabled")
                                {
                                    if (ScaleFloatandZeroSupported)
                                    {
                                        curCheckinData.setAnalog_Scale_Low_Float(b, 0);
                                        curCheckinData.setAnalog_Scale_High_Float(b, 0);
                                    }
                                    else
                                    {
                                        curCheckinData.setAnalog_Scale_Low(b, 0);
                                        curCheckinData.setAnalog_Scale_High(b, 0);
                                    }
                                }
                                else if (ss.Length >= 4)
                                {
                                    // The third token carries the low limit and the fourth the
                                    // high limit, each taken from after its '='. Both need at
                                    // least four tokens.
                                    ss2 = ss[2].Split(new char[] { '=' });
                                    if (ss2.Length >= 2)
                                    {
                                        if (ScaleFloatandZeroSupported)
                                        {
                                            float.TryParse(ss2[1], out fl);
                                            curCheckinData.setAnalog_Scale_Low_Float(b, fl);
                                        }
                                        else
                                        {
                             
                                            short.TryParse(ss2[1], out i16l);
                                            curCheckinData.setAnalog_Scale_Low(b, i16l);
                                        }
                                    }
                                    ss2 = ss[3].Split(new char[] { '=' });
                                    if (ss2.Length >= 2)
                                    {
                                        if (ScaleFloatandZeroSupported)
                                        {
                                            float.TryParse(ss2[1], out fh);
                                            curCheckinData.setAnalog_Scale_High_Float(b, fh);
                                        }
                                        else
                                        {
                                            
                                            short.TryParse(ss2[1], out i16h);
                                            curCheckinData.setAnalog_Scale_High(b, i16h);
                                        }
                                    }
                                }

                                // These end checks sit inside the token-count guard, so a line
                                // with fewer than three tokens leaves the command pending.
                                if (curCommand == WIOMCommand.SCALE)
                                {
                                    curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                                }
                                else if ((curCommand == WIOMCommand.SCALE_SHOW_ALL) && (b >= 3)) // Comes in reverse order, AI:3 is final command
                                {
                                    curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                                }
                            }

                        }
                        return;
                    }
                case WIOMCommand.SENSOR_ZERO:
                case WIOMCommand.SENSOR_ZERO_SHOW:
                case WIOMCommand.SENSOR_ZERO_RESET:
                    {
                        if (trimmedstr.Contains("ZERO:"))
                        {
                            ss = trimmedstr.Split(splitat);
                            // The line needs exactly three space-separated tokens plus "OFFS", and
                            // the offset is the text after '=' in the third token.
                            if ((ss.Length == 3) && (trimmedstr.Contains("OFFS")))
                            {
                                ss2 = ss[2].Split(new char[] { '=' });

                                if (!decimal.TryParse(ss2[1], out dd)) { return; }

                                zero.lbloffset.Text = "Zero Offset: " + dd.ToString() + " " + zero.unitslow.Text;

                                decimal reading;
                                // The shown reading minus the offset gives the non-zeroed figure.
                                // For example, a reading of 10.5 with an offset of 0.5 shows 10.0.
                                // If the reading box does not parse, only the offset label
                                // changes.
                                if (decimal.TryParse(zero.zeroval.Text, out reading))
                                {
                                    reading -= dd;
                                    zero.lblnonzeroed.Text = "Non-Zeroed Reading: " + reading.ToString() + " " + zero.unitslow.Text;
                                }


                                curCommand = frmWirelessIO_Module.WIOMCommand.NONE;

                            }
                            else if (trimmedstr.Contains("ERROR"))
                            {
                                curCommand = WIOMCommand.ABORT; // syntax on the zero can seem to be problematic at times
                            }
                        }
                        return;
                    }
                // NONE and CHECKIN leave the switch and go on to the report parser below.
                case WIOMCommand.NONE:
                    break;

                case WIOMCommand.CHECKIN:
                    break;

                default:
                    return;
            }



            if (trimmedstr.Contains("ai_mode_mask="))
            {
                // The value after the last '=' is parsed as a hex byte, so "ai_mode_mask=0F" gives
                // 15.
                ss = trimmedstr.Split(new char[] { '=' });
                byte bi = System.Convert.ToByte(ss[ss.Length - 1], 16);
                curCheckinData.Analog_Mode_Mask = bi;
            }
            else if (trimmedstr.Contains("ai0=") || trimmedstr.Contains("ai1=") || trimmedstr.Contains("ai2=") || trimmedstr.Contains("ai3="))
            {
                // For example, "ai2=01F4uA" splits into "ai2" and "01F4uA". Removing the unit
                // leaves "01F4", which is 500, and the channel is the last character of "ai2",
                // which is 2. A line marked uA is stored as a current, mV as a voltage, and any
                // other line is dropped.
                ss = trimmedstr.Split(new char[] { '=' });
                ushort b0 = System.Convert.ToUInt16(ss[ss.Length - 1].Replace("uA", "").Replace("mV", "").Trim(), 16);
                // Taking one trailing character as the channel means only channels 0 to 9 can be
                // addressed.
                ii = Int32.Parse(ss[ss.Length - 2].Substring(ss[ss.Length - 2].Length - 1, 1));
                if (trimmedstr.Contains("uA")) { curCheckinData.setAnalog_Reading_uA(ii, b0); }
                else if (trimmedstr.Contains("mV")) { curCheckinData.setAnalog_Reading_mV(ii, b0); }
            }
            else if (trimmedstr.Contains("ao0=") || trimmedstr.Contains("ao1=") || trimmedstr.Contains("ao2=") || trimmedstr.Contains("ao3="))
            {
                ss = trimmedstr.Split(new char[] { '=' });
                // Outputs are always stored as µA, even when the text carries "mV".
                ushort b0 = System.Convert.ToUInt16(ss[ss.Length - 1].Replace("uA", "").Replace("mV", "").Trim(), 16);
                ii = Int32.Parse(ss[ss.Length - 2].Substring(ss[ss.Length - 2].Length - 1, 1));
                curCheckinData.setAnalog_Output_uA(ii, b0);
            }
            else if (trimmedstr.Contains("di0=") || trimmedstr.Contains("di1="))
            {
                ss = trimmedstr.Split(new char[] { '=' });
                // Digital input words are parsed as hex, with channel 0 or 1 taken from the name's
                // last character.
                ushort b0 = System.Convert.ToUInt16(ss[ss.Length - 1], 16);
                ii = Int32.Parse(ss[ss.Length - 2].Substring(ss[ss.Length - 2].Length - 1, 1));
                curCheckinData.setDigitalInput(ii, b0);
            }
            else if (trimmedstr.Contains("do0=") || trimmedstr.Contains("do1="))
            {
                ss = trimmedstr.Split(new char[] { '=' });
                // Relay words are stored with the same hex and channel rules as the digital
                // inputs.
                ushort b0 = System.Convert.ToUInt16(ss[ss.Length - 1], 16);
                ii = Int32.Parse(ss[ss.Length - 2].Substring(ss[ss.Length - 2].Length - 1, 1));
                curCheckinData.setRelayOutput(ii, b0);
            }
            else if (trimmedstr.Contains("scaled0=") || trimmedstr.Contains("scaled1=") || trimmedstr.Contains("scaled2=") || trimmedstr.Contains("scaled3="))
            {
                ss = trimmedstr.Split(new char[] { '=' });
                // The 32-bit hex word is reinterpreted as the bits of an IEEE float, so "3F800000"
                // gives 1.0.
                float f0 = BitConverter.ToSingle(BitConverter.GetBytes(Convert.ToUInt32(ss[ss.Length - 1], 16)), 0);
                ii = Int32.Parse(ss[ss.Length - 2].Substring(ss[ss.Length - 2].Length - 1, 1));
                curCheckinData.setAnalog_Scaled_Reading(ii, f0);
            }
            else if (trimmedstr.Contains("counter0=") || trimmedstr.Contains("counter1="))
            {
                ss = trimmedstr.Split(new char[] { '=' });
                // Counters use a full 32-bit hex value, while the other reports here use 16 bits.
                uint u0 = System.Convert.ToUInt32(ss[ss.Length - 1], 16);
                ii = Int32.Parse(ss[ss.Length - 2].Substring(ss[ss.Length - 2].Length - 1, 1));
                curCheckinData.setCounter(ii, u0);
            }
            else if (trimmedstr.Contains("instfreq0") || trimmedstr.Contains("instfreq1"))
            {
                ss = trimmedstr.Split(new char[] { '=' });
                ushort b0 = System.Convert.ToUInt16(ss[ss.Length - 1], 16);
                ii = Int32.Parse(ss[ss.Length - 2].Substring(ss[ss.Length - 2].Length - 1, 1));
                curCheckinData.setInstFreq(ii, b0);
            }
            else if (trimmedstr.Contains("freq0") || trimmedstr.Contains("freq1"))
            {
                ss = trimmedstr.Split(new char[] { '=' });
                ushort b0 = System.Convert.ToUInt16(ss[ss.Length - 1], 16);
                ii = Int32.Parse(ss[ss.Length - 2].Substring(ss[ss.Length - 2].Length - 1, 1));
                curCheckinData.setAvgFreq(ii, b0);
            }
            else if (trimmedstr.Contains("Cnt/Minute0") || trimmedstr.Contains("Cnt/Minute1"))
            {
                // The counts-per-minute value uses the same hex and channel rules as the frequency
                // lines.
                ss = trimmedstr.Split(new char[] { '=' });
                ushort b0 = System.Convert.ToUInt16(ss[ss.Length - 1], 16);
                ii = Int32.Parse(ss[ss.Length - 2].Substring(ss[ss.Length - 2].Length - 1, 1));
                curCheckinData.setCPM(ii, b0);
            }
            else if (trimmedstr.Contains("battery"))
            {
                // Only a last word that ends in ')' is used. For example, "(3300mV)" becomes
                // "3300" in report row 22. This also sets curCommand to NONE, so the battery line
                // is what ends a pending CHECKIN before the display is refreshed.
                ss = trimmedstr.Split(new char[] { ' ' });
                if (ss[ss.Length - 1].EndsWith(")"))
                {
                    ss[ss.Length - 1] = ss[ss.Length - 1].Trim(new char[] { '(', ')' });
                    reportlist_16bit.Items[22].SubItems[2].Text = ss[ss.Length - 1].Replace("mV", "");
                    curCommand = frmWirelessIO_Module.WIOMCommand.NONE;
                    updateModuleDataDisplayed();
                }
            }
            // This is a separate if, not part of the else-if chain above, so it runs for every
            // NONE or CHECKIN line. It handles relay notices with the same parsing as
            // PROGRAM_RELAY, but it leaves curCommand alone.
            if (trimmedstr.Contains("Relay Output"))
            {
                if (trimmedstr.Contains("set LOW") || trimmedstr.Contains("set HIGH"))
                {
                    ss = trimmedstr.Split(splitat, StringSplitOptions.RemoveEmptyEntries);
                    if (ss.Length == 5)
                    {
                        if (int.TryParse(ss[2], out ii))
                        {
                            curCheckinData.setRelayOutput(ii - 1, (ushort)((ss[4] == "HIGH") ? 1 : 0));
                            updateModuleDataDisplayed();
                        }
                    }
                }
            }
        }



    }
}
