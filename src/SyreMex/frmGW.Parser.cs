/*
 * Turns each text line received from the gateway into form state and screen updates. The line is
 * first trimmed of newlines and any leading '>' and space characters. A few checks run for every
 * line: the reboot banner, "MB." detail lines and ERROR replies. The line is then handled
 * according to curCommand, the command the form is waiting on. Each case pulls fields into shared
 * fields and controls, answers paging prompts with SendString, and sets curCommand to NONE when
 * the command's final line arrives or to ABORT on failure. Version flags set while handling INFO
 * decide how later replies are read, for example how many ESD links to expect.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmGW : System.Windows.Forms.Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_Gateway
    {
        /// <summary>
        /// Handles one received line s. A command's reply usually arrives over several calls, so
        /// progress is kept in fields such as curCommand, logshow_started and mbinfo_started rather
        /// than in locals. Apart from the early returns for RETURN and for the end of a route
        /// listing, every line also reaches the HART and LinkScout hook at the bottom.
        /// </summary>
        private void StringParser(string s)
        {
            string[] tokens;
            char[] newline_trim = { '\r', '\n' };

            // remove trailing boundaries and newline.
            string newstr = s.TrimEnd(newline_trim);
            // Removes leading '>' and space characters, so a line such as "> Net Group: 3" becomes
            // "Net Group: 3" before any Contains or StartsWith test runs.
            newstr = newstr.TrimStart(new char[] { '>', ' ' });
            // Trims any whitespace still left at either end, so the split tokens below carry no
            // stray spaces at their outer edges.
            newstr = newstr.Trim();

            // A line containing "armGateway" is taken as the gateway announcing a restart. The
            // check runs whatever command is pending.
            if (newstr.Contains("armGateway"))
            {
                // bFirmwareUpdateReboot suppresses the warning once. The first banner after it was
                // set clears it, and any later banner shows the warning again.
                if (!bFirmwareUpdateReboot)
                {

                    // A new warning window is created only when there is none or the last one was
                    // closed, so repeated banners do not stack windows.
                    if ((rebootWarning == null) || (rebootWarning.IsDisposed == true))
                    {
                        rebootWarning = new frmRebootWarning("Gateway", frmRebootWarning.RB_MSG.GW);
                        rebootWarning.Show();
                        rebootWarning.BringToFront();
                    }
                }
                else
                    bFirmwareUpdateReboot = false;
            }
            // examine only first response when user hits return
            if (curCommand == GWCommand.RETURN && s.Contains("\r\n"))
            {
                // While a bare RETURN is pending, the first raw chunk that contains CRLF ends it
                // and returns at once. It checks s rather than newstr because newstr has already
                // lost its newlines. The return also skips the HART and LinkScout hook at the end.
                curCommand = GWCommand.NONE;
                return;
            }
            if (newstr.Contains("MB."))
            {
                // Lines containing "MB." are handed to parse485detail no matter which command is
                // pending. They can still be handled again by the switch below.
                parse485detail(newstr);
            }
            // checkForError
            if (newstr.Contains("ERROR") && !newstr.Contains("ETH_Error_Msg"))
            {
                // An ERROR line, unless it is the ethernet error message that STATUS stores below,
                // gets one resend of "info" during INFO. Most other commands are switched to
                // ABORT. SFFS_WRITE, LOG_SHOW, ESD_LATCH and ESD_FAILSAFE are left running; the
                // ESD cases below read ERROR as "off".
                if (curCommand == GWCommand.INFO)
                {
                    // has_retried_info is set here and never cleared in this method, so at most
                    // one "info" resend comes from this path.
                    if (!has_retried_info)
                    {
                        SendString("info");
                        has_retried_info = true;
                    }
                }
                else if (curCommand != GWCommand.SFFS_WRITE &&
                    curCommand != GWCommand.LOG_SHOW &&
                    curCommand != GWCommand.ESD_LATCH && curCommand != GWCommand.ESD_FAILSAFE)   // these read ERROR as off
                    curCommand = GWCommand.ABORT;
            }

            // Routes the line by the pending command. In most cases lines that match no pattern
            // are ignored and the command stays pending until its final line arrives or cmdEnd
            // runs out. Paged listings push cmdEnd ahead by 10 seconds when TCPbox is checked and
            // by 5 seconds otherwise.
            switch (curCommand)
            {
                case GWCommand.INFO:
                    // INFO replies arrive as several lines: vendor, engineering revision, a
                    // bootloader banner or the main gateway line. Only the gateway line and the
                    // bootloader line end the command.
                    if (
                      newstr.Contains("MODBUS GATEWAY") ||
                      newstr.Contains("SDI12 GATEWAY") ||
                      newstr.Contains("HART GATEWAY")
                      )
                    {
                        // The SDI-12 variant turns off remote configuration, extended info and
                        // encryption further down, even when its version number is high enough.
                        bool bSdi12Gateway = false;
                        if (newstr.Contains("SDI12 GATEWAY"))
                        {
                            bSdi12Gateway = true;
                            deviceName = "SDI-12 Gateway";
                            this.Text = deviceName;
                        }
                        else if (newstr.Contains("HART GATEWAY"))
                        {
                            bSdi12Gateway = false;
                            deviceName = "HART Gateway";
                            this.Text = deviceName;
                        }
                        else
                        {
                            bSdi12Gateway = false;
                            // Any gateway line that is neither SDI12 nor HART is shown under the
                            // first entry of ToolkitLocale.ProductNames.
                            deviceName = ToolkitLocale.ProductNames[0];
                            this.Text = deviceName;
                        }
                        // The line needs at least four space-separated words. Word 1 goes to row
                        // 0, word 2 is the version and word 3 goes to row 4. With fewer words the
                        // rows and flags are left as they were, but INFO still ends below.
                        tokens = newstr.Split(new char[] { ' ' });
                        if (tokens.Length >= 4)
                        {
                            string temp = tokens[1];
                            gwconfiglist.Items[0].SubItems[1].Text = temp;

                            // cut off the 'x'
                            tokens[2] = tokens[2].TrimStart(new char[] { 'X', 'x', '0', '.' });
                            // TrimStart removes any leading mix of X, x, 0 and '.', so a token
                            // written as X07.55 is shown and parsed as 7.55.
                            gwconfiglist.Items[3].SubItems[1].Text = tokens[2];
                            // The version is parsed with the invariant culture, so "7.55" reads
                            // the same under any regional setting. If parsing fails, the out
                            // parameter leaves gateway_version at 0.
                            decimal.TryParse(tokens[2], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out gateway_version);
                            // curEngrRevison comes from an "Engr Rev" line stored earlier, so it
                            // must arrive before the gateway line to be shown and folded into the
                            // version.
                            if ("" != curEngrRevison)
                            {
                                gwconfiglist.Items[3].SubItems[1].Text +=
                                    "." + curEngrRevison;
                                decimal engr_rev;
                                decimal.TryParse(curEngrRevison, out engr_rev);
                                // The revision is added in ten-thousandths. For example, version
                                // 8.22 with revision "4" becomes 8.2204, which is exactly enough
                                // to pass the 8.2204 checks further down.
                                gateway_version += engr_rev / 10000;
                            }

                            gwconfiglist.Items[4].SubItems[1].Text = tokens[3];

                            // This flag, and those set by the one-sided tests that follow up to
                            // 8.26, are only set in one direction here. A version that fails a
                            // test leaves that flag as it was before.
                            if (gateway_version < 7.24M)
                            {
                                bootload_supported = false;
                            }

                            if (gateway_version >= 7.41M)
                                gw_corpID_supported = true;

                            if (gateway_version >= 7.42M)
                                nc_password_supported = true;

                            if (gateway_version >= 7.44M)
                                uart_baud_and_mode = true;

                            if (gateway_version >= 7.53M)
                                remapping_supported = true;

                            if (gateway_version >= 7.56M)
                                esd_supported = true;

                            if (gateway_version >= 7.59M)
                                esd64_supported = true;

                            if (gateway_version >= 7.61M)
                                remapping_v1_supported = true;

                            if (gateway_version >= 7.64M)
                                output_module_supported = true;

                            if (gateway_version >= 8.26M)
                                output_digital_module_supported = true;

                            // The Modbus response delay flag is only ever cleared here, for
                            // versions below 7.91, and never set.
                            if (gateway_version < 7.91M)
                                bModbusResponseDelaySupported = false;

                            // for internal serial flash
                            if (gateway_version >= 7.67M)
                                sffs_supported = true;
                            else
                                sffs_supported = false;

                            // Remote configuration needs version 7.75 or above, or exactly 7.73,
                            // and is always off for the SDI-12 gateway.
                            if (gateway_version >= 7.75M || gateway_version == 7.73M)
                            {
                                if (!bSdi12Gateway)
                                    gw_remote_config_supported = true;
                                else
                                    gw_remote_config_supported = false;
                            }
                            else
                                gw_remote_config_supported = false;

                            // Each remapping level has its own threshold: v3 from 7.7, v4 from
                            // 7.78, v5 from 8.31. Unlike the flags above, these are also reset to
                            // false for lower versions.
                            if (gateway_version >= 7.7M)
                            {
                                remapping_v3_supported = true;
                            }
                            else
                                remapping_v3_supported = false;

                            if (gateway_version >= 7.78M)
                                remapping_v4_supported = true;
                            else
                                remapping_v4_supported = false;

                            if (gateway_version >= 8.31M)
                                remapping_v5_supported = true;
                            else
                                remapping_v5_supported = false;

                            // Floating-point remapping starts at 8.03. The REMAP_FLOATS case below
                            // only reads its reply when this flag is set.
                            if (gateway_version >= 8.03M)
                            {
                                remap_as_floats_supported = true;
                            }
                            else
                            {
                                remap_as_floats_supported = false;
                            }
                            // Fail-to-last and Enron-type float options appear together at 8.21
                            // and are set or cleared as a pair.
                            if (gateway_version >= 8.21M)
                            {
                                remap_as_floats_fail_to_last_supported = true;
                                remap_as_floats_enron_type_supported = true;
                            }
                            else
                            {
                                remap_as_floats_fail_to_last_supported = false;
                                remap_as_floats_enron_type_supported = false;
                            }
                            // Extended info needs 7.79 or above and a gateway that is not SDI-12.
                            if (gateway_version >= 7.79M && !bSdi12Gateway)
                                extended_info_supported = true;
                            else
                                extended_info_supported = false;

                            // This is the one test that goes the other way: versions up to and
                            // including 8.31 keep remap registers in the pool, and later versions
                            // do not.
                            if (gateway_version <= 8.31M)
                                remap_registers_in_regppool = true;
                            else
                                remap_registers_in_regppool = false;

                            // From 7.81 the network group selector is bound to the expanded list
                            // of selections; older gateways get the short list.
                            if (gateway_version >= 7.81M)
                            {
                                logging_supported = true;
                                Expanded_Network_Groups_supported = true;
                                radiogroupbox.DataSource = sfNetwork.NetworkGroupSelections_Expanded;
                            }
                            else
                            {
                                logging_supported = false;
                                Expanded_Network_Groups_supported = false;
                                radiogroupbox.DataSource = sfNetwork.NetworkGroupSelections;
                            }

                            if (gateway_version >= 7.84M)
                                Extended_Modbus_ID_supported = true;
                            else
                                Extended_Modbus_ID_supported = false;

                            // From 7.85 the group box lets the user type a value (DropDown). Older
                            // firmware gets a fixed list (DropDownList).
                            if (gateway_version >= 7.85M)
                            {
                                radiogroupbox.DropDownStyle = ComboBoxStyle.DropDown;
                            }
                            else
                            {
                                radiogroupbox.DropDownStyle = ComboBoxStyle.DropDownList;
                            }

                            // Below 7.93, or on SDI-12, encryption is turned off and its checkbox
                            // unchecked and locked. Nothing here turns it back on for newer
                            // firmware.
                            if ((gateway_version < 7.93M) || bSdi12Gateway)
                            {
                                encryption_supported = false;
                                cryptoOn.Checked = false;
                                cryptoOn.Enabled = false;
                            }
                            if (gateway_version >= 8.22M)
                                view_gw_status_registers_supported = true;
                            else
                                view_gw_status_registers_supported = false;

                            // new for v8.22
                            if (gateway_version >= 8.2204M)
                                gw_channel_scan_supported = true;
                            else
                                gw_channel_scan_supported = false;

                            // The survey menu needs superuser mode, gateway support and radio
                            // support. The radio flag comes from RADIO_SHOW, which recomputes this
                            // same expression when it runs.
                            radioChannelSurveyToolStripMenuItem.Visible = (Properties.Settings.Default.unlockedSuperuser && gw_channel_scan_supported && gw_radio_channel_scan_supported);

                            // ESD pulse support shares the 8.2204 threshold with channel scan, so
                            // it needs version 8.22 plus an engineering revision of at least 4.
                            if (gateway_version >= 8.2204M)
                                esd_pulse_supported = true;
                            else
                                esd_pulse_supported = false;

                            // Before 8.2901 the node stats tab is removed from the log window. No
                            // line in this method adds it back.
                            if (gateway_version >= 8.2901M)
                            {
                                node_stats_log_supported = true;
                            }
                            else
                            {
                                node_stats_log_supported = false;
                                logWindow.logTabControl.TabPages.Remove(logWindow.nodeStatsPage);
                            }

                            // OTA PDU support starts at 8.2312, again counting the engineering
                            // revision in ten-thousandths.
                            if (gateway_version >= 8.2312M)
                                ota_pdu_supported = true;
                            else
                                ota_pdu_supported = false;

                            if (gateway_version >= 8.2605M)
                                digital_out_board_supported = true;
                            else
                                digital_out_board_supported = false;

                            // The digital output module menu appears only when the version meets
                            // the 8.2605 threshold just above.
                            digitalOutputModuleToolStripMenuItem.Visible = digital_out_board_supported;

                            // The node checker password menu is enabled only when encryption is
                            // unchecked and the firmware supports the password.
                            if (!cryptoOn.Checked && nc_password_supported)
                                nodeCheckerPasswordToolStripMenuItem.Enabled = true;
                            else
                                nodeCheckerPasswordToolStripMenuItem.Enabled = false;

                            // otafw_supported is forced false here, so the node firmware manager
                            // item set up below is always disabled after INFO, whatever its
                            // visibility.
                            otafw_supported = false;

                            nodeFirmwareManagerToolStripMenuItem.Visible = Properties.Settings.Default.unlockedFenleTecDev;
                            nodeFirmwareManagerToolStripMenuItem.Enabled = (otafw_supported && sffs_supported);

                            // A main gateway line means the application is running, which tells
                            // SFFS_INFO below which flag to raise.
                            GW_is_in_bootloader = false;


                            // check for supported version
                            if (frmMain.checkforMainboardUpdate("modbusGW", gateway_version, true))
                            {
                                updateAvailable.Visible = true;
                            }
                            else
                            {
                                updateAvailable.Visible = false;
                            }

                            // An open ethernet settings form is refreshed so it can react to the
                            // flags just set.
                            if (eth_ip != null)
                            {
                                eth_ip.updateForm();
                            }

                            // Buttons are unlocked only after a complete gateway line, that is,
                            // one with at least four words.
                            unlockButtons();
                        }

                        // INFO ends on any gateway line, even when the word check above failed.
                        curCommand = GWCommand.NONE;
                        break;
                    }
                    else if (newstr.Contains("Vendor"))
                    {
                        // A vendor line must split into exactly two parts on ':'. A name
                        // containing a colon is ignored.
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length != 2)
                        {
                            break;
                        }
                        ToolkitLocale.HandleVendorName(this, tokens[1].Trim());
                    }
                    else if (newstr.Contains("Engr Rev"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length != 2)
                        {
                            break;
                        }
                        tokens[1] = tokens[1].Trim();
                        // The trimmed revision text is only stored here. It is applied when the
                        // main gateway line arrives.
                        curEngrRevison = tokens[1];
                    }


                    else if (newstr.Contains("mbLoader"))
                    {
                        // A bootloader banner needs at least three space-separated words; word 1
                        // is the bootloader version.
                        tokens = newstr.Split(new char[] { ' ' });

                        if (tokens.Length < 3)
                        {
                            break;
                        }
                        // Row 0 shows GWBOOT instead of a product name while the bootloader is
                        // running.
                        gwconfiglist.Items[0].SubItems[1].Text = "GWBOOT";
                        tokens[1] = tokens[1].TrimStart(new char[] { 'X', 'x', '0', '.' });
                        gwconfiglist.Items[2].SubItems[1].Text = tokens[1];

                        decimal.TryParse(tokens[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out bootloader_version);

                        // Bootloader 2.0 or later can load firmware from the serial flash file
                        // system.
                        if (bootloader_version >= 2.0M)
                        {
                            sffs_bootload_supported = true;
                        }
                        else
                        {
                            sffs_bootload_supported = false;
                        }

                        // Marks bootloader mode and ends INFO, so SFFS_INFO later raises the
                        // bootloader flag instead of the application flag.
                        GW_is_in_bootloader = true;
                        curCommand = GWCommand.NONE;
                    }
                    // Any other INFO line is ignored and the command stays pending.
                    break;
                case GWCommand.RADIO_SHOW:
                    // RADIO_SHOW lists one field per line. Each line is matched by its label, and
                    // the command ends on the Corp. ID line, or on the Node Type line when the
                    // gateway lacks corp ID support.
                    if (newstr.Contains("Firmware"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length != 2) break;
                        decimal radiov;
                        // A leading V or v is trimmed before parsing, so "V2.52" reads as 2.52. If
                        // parsing fails, radiov is 0, and the checks below then treat the radio as
                        // too old for every feature.
                        if (decimal.TryParse(tokens[1].Trim().TrimStart(new char[] { 'V', 'v' }), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out radiov))
                        {
                            gwconfiglist.Items[5].SubItems[1].Text = radiov.ToString();
                        }

                        // Starting at version 2.49, new commands are supported
                        if (radiov >= 2.49M)
                            gw_radio_remote_config_supported = true;
                        else
                            gw_radio_remote_config_supported = false;

                        // Radios below 2.5 cannot encrypt, so encryption is locked off and the
                        // password menu depends only on firmware support.
                        if (radiov < 2.5M)
                        {
                            encryption_supported = false;
                            cryptoOn.Checked = false;
                            cryptoOn.Enabled = false;
                            nodeCheckerPasswordToolStripMenuItem.Enabled = nc_password_supported;
                        }

                        // Channel scan needs radio 2.52 or later, and the survey menu is
                        // recomputed with this value just below.
                        if (radiov >= 2.52M)
                            gw_radio_channel_scan_supported = true;
                        else
                            gw_radio_channel_scan_supported = false;

                        radioChannelSurveyToolStripMenuItem.Visible = (Properties.Settings.Default.unlockedSuperuser && gw_channel_scan_supported && gw_radio_channel_scan_supported);

                        if (frmMain.checkforRadioUpdate("spiNode_300mw", radiov))
                        {
                            radioupdateAvailable.Visible = true;
                        }
                        else
                        {
                            radioupdateAvailable.Visible = false;
                        }

                        // A reported radio version of exactly 2 is treated as no radio present and
                        // is shown as n/a, overwriting the number written above.
                        if (2M == radiov)
                        {
                            bRadioNotDetected = true;
                            gwconfiglist.Items[5].SubItems[1].Text = "n/a";
                        }
                        else bRadioNotDetected = false;

                        // A radio version of 128 or above shows the incorrect-radio indicator.
                        if (radiov >= 128M)
                        {
                            incorrectRadio.Visible = true;
                        }
                        else
                            incorrectRadio.Visible = false;

                    }
                    else if (newstr.Contains("Net Group"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        int netgroup;
                        if (tokens.Length != 2 || int.TryParse(tokens[1], out netgroup) == false) break;

                        // The group number is only stored. The line needs exactly one colon and a
                        // number that int.TryParse accepts.
                        currentRadioGroup = netgroup;
                    }
                    else if (newstr.Contains("RF Power"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        int rfpwr;
                        if (tokens.Length != 2 || int.TryParse(tokens[1], out rfpwr) == false) break;

                        // Power level 3 flags the radio power for zeroing only on a DIN gateway.
                        // isDINGateway is set by STATUS, so STATUS has to run before RADIO_SHOW
                        // for this to apply.
                        if (rfpwr == 3 && isDINGateway == true)
                        {
                            setRadioPowerToZero = true;
                        }
                    }
                    else if (newstr.Contains("Node Address"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        uint nodeaddress;

                        if (tokens.Length != 2 ||
                        uint.TryParse(tokens[1], out nodeaddress) == false) break;

                        gwconfiglist.Items[6].SubItems[1].Text = nodeaddress.ToString();
                        // The unlock form, when open, also shows the gateway's node address as its
                        // device ID.
                        if (unlock != null) unlock.lblpwdeviceid.Text = "Gateway Device ID: " + nodeaddress.ToString();
                        // A new address resets has_warned_PPM, so the packets-per-minute warning
                        // can be shown again for a different gateway.
                        if (nodeaddress != gwRadioAddress)
                        {
                            gwRadioAddress = nodeaddress;
                            has_warned_PPM = false;
                        }
                    }
                    else if (newstr.Contains("Corp. ID"))
                    {
                        tokens = newstr.Split(new char[] { ':' });

                        ushort corpid;
                        if (tokens.Length != 2 || ushort.TryParse(tokens[1].Trim(), out corpid) == false) break;
                        // While encryption is checked the corp ID is not copied into
                        // currentCorpID.
                        if (cryptoOn.Checked == false)
                            currentCorpID = corpid.ToString();
                        // The Corp. ID line is the last field handled, so it ends RADIO_SHOW.
                        curCommand = GWCommand.NONE;

                    }
                    else if (newstr.Contains("Network"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        int networkid;
                        if (tokens.Length != 2 || int.TryParse(tokens[1], out networkid) == false) break;

                        // The network ID is mapped onto an index into radionetworkbox: 18 gives
                        // (18 - 16) % 8 = 2, and 26 also gives 2. An ID below 9 gives a negative
                        // remainder in C#.
                        int networkindex = (networkid - 16) % 8;

                        // Negative indexes, and indexes past the end of the list, are dropped
                        // without changing currentNetworkIndex.
                        if (networkindex < 0 || networkindex >= radionetworkbox.Items.Count)
                            break;
                        currentNetworkIndex = networkindex;
                    }
                    else if (newstr.Contains("Node Type") && gw_corpID_supported == false)
                    {
                        // Without corp ID support there is no Corp. ID line, so the Node Type line
                        // ends RADIO_SHOW instead.
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.RADIO_NETWORK:
                    if (newstr.Contains("-Radio network set to"))
                    {
                        // The confirmation must be exactly five words, for example "-Radio network
                        // set to 18."; the trailing period is trimmed from word 4 before parsing.
                        tokens = newstr.Split(new char[] { ' ' });
                        int networkid;

                        if (tokens.Length != 5 ||
                        int.TryParse(tokens[4].TrimEnd(new char[] { '.' }), out networkid) == false) break;

                        // This uses the same (id - 16) % 8 mapping as RADIO_SHOW, and it keeps the
                        // old index when the result is outside the list.
                        int networkindex = (networkid - 16) % 8;

                        if (networkindex >= 0 && networkindex < radionetworkbox.Items.Count)
                            currentNetworkIndex = networkindex;
                        // RADIO_NETWORK ends once the set confirmation arrives, even if the index
                        // was rejected.
                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("-Radio network forced to"))
                    {
                        tokens = newstr.Split(new char[] { ' ' });
                        int networkid;

                        // The forced variant must be eight words long, and the network ID is still
                        // read from word 4.
                        if (tokens.Length != 8 || int.TryParse(tokens[4].TrimEnd(new char[] { '.' }), out networkid) == false) break;

                        int networkindex = (networkid - 16) % 8;

                        if (networkindex >= 0 && networkindex < radionetworkbox.Items.Count)
                            currentNetworkIndex = networkindex;
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.RADIO_GROUP:
                    if (newstr.Contains("-Radio netgroup set to"))
                    {
                        tokens = newstr.Split(new char[] { ' ' });
                        int radiogroup;

                        // The group confirmation is parsed the same way: exactly five words, and
                        // the number in word 4 with its period removed.
                        if (tokens.Length != 5 ||
                        int.TryParse(tokens[4].TrimEnd(new char[] { '.' }), out radiogroup) == false) break;

                        currentRadioGroup = radiogroup;
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.RADIO_CORPID:
                    if (newstr.Contains("-Radio corporate ID set to"))
                    {
                        tokens = newstr.Split(new char[] { ' ' });

                        ushort corpid;
                        // The corp ID confirmation has six words, with the ID in word 5. As in
                        // RADIO_SHOW, it is stored only while encryption is unchecked.
                        if (tokens.Length != 6 ||
                        ushort.TryParse(tokens[5].TrimEnd(new char[] { '.' }), out corpid) == false) break;
                        if (cryptoOn.Checked == false)
                            currentCorpID = corpid.ToString();
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.RADIO_KEY:
                    if (newstr.Contains("Key: "))
                    {
                        string hexvalue;

                        // remove the field name
                        hexvalue = newstr.Substring(5);
                        // "Not Set" means encryption is off: the password menu follows firmware
                        // support and the key and passphrase are cleared.
                        if (hexvalue == "Not Set")
                        {
                            nodeCheckerPasswordToolStripMenuItem.Enabled = nc_password_supported;
                            currentCryptoOn = (int)CryptoOnValues.Disabled;
                            currentCryptoHide = (int)CryptoHideValues.Disabled;
                            currentPassphrase = "";
                            currentCryptoKey = "";
                        }
                        else if (hexvalue == "Not Readable")
                        {
                            nodeCheckerPasswordToolStripMenuItem.Enabled = false;
                            currentCryptoOn = (int)CryptoOnValues.Enabled;
                            currentCryptoHide = (int)CryptoHideValues.Enabled;
                            currentCryptoKey = "<not shown>";
                            currentPassphrase = "<not shown>";
                        }
                        else
                        {
                            // Any other text is taken as the key itself and is copied into both
                            // the key and the passphrase.
                            nodeCheckerPasswordToolStripMenuItem.Enabled = false;
                            currentCryptoOn = (int)CryptoOnValues.Enabled;
                            currentCryptoHide = (int)CryptoHideValues.Disabled;
                            currentCryptoKey = hexvalue;
                            currentPassphrase = hexvalue;
                        }

                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.RADIO_CAL:
                    if (newstr.Contains("Key         :"))
                    {
                        int digitalValue;
                        tokens = newstr.Split(new char[] { ':' });

                        // The value after the colon is trimmed and its first two characters are
                        // skipped before the rest is parsed as hexadecimal.
                        if (tokens[1].Length < 2 ||
                            int.TryParse(tokens[1].Trim().Substring(2), System.Globalization.NumberStyles.HexNumber, null, out digitalValue) == false) break;

                        // The command ends before the comparison, so the calibrated case and the
                        // warning case both finish RADIO_CAL.
                        curCommand = GWCommand.NONE;
                        // Only the value 8193 counts as calibrated. Any other parsed value brings
                        // up the warning box.
                        if (digitalValue == 8193)
                            break;
                        System.Windows.Forms.MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated",
                         System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                    }
                    break;
                case GWCommand.RADIO_POWER:
                    // RADIO_POWER ends on the first line received after it was sent.
                    curCommand = GWCommand.NONE;
                    break;
                case GWCommand.STATUS:
                    // parse first. (battery voltage)
                    if (newstr.Contains("Battery Voltage"))
                    {
                        // Splitting with RemoveEmptyEntries means runs of spaces produce no empty
                        // tokens. In "Battery Voltage: 3.6V", the label words are skipped and
                        // "3.6V" gives 3.6.
                        tokens = newstr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < tokens.Length; i++)
                        {
                            // Tokens that contain the label words are passed over, so the V in
                            // "Voltage" is not mistaken for the value.
                            if (tokens[i].Contains("Battery") || tokens[i].Contains("Voltage"))
                            {
                                // no op
                            }
                            else if (tokens[i].Contains("V") || tokens[i].Contains("v"))
                            {
                                decimal temp;
                                // A trailing v or V is trimmed before parsing, and a token that
                                // does not parse stops the search.
                                if (decimal.TryParse(tokens[i].Trim().TrimEnd(new char[] { 'v', 'V' }), out temp) == false)
                                {
                                    break;
                                }

                                currBatteryVoltage = temp;
                                gwconfiglist.Items[1].SubItems[1].Text = temp.ToString();
                                // This break leaves the for loop after the first value, not the
                                // switch.
                                break;
                            }
                        }
                    }
                    else if (newstr.Contains("HW Version"))
                    {
                        tokens = newstr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                        int hw;
                        // The hardware version is the third word, for example "HW Version: 1".
                        // Only the DIN v1 value sets isDINGateway, which the RF Power check in
                        // RADIO_SHOW reads.
                        if (tokens.Length < 3 || int.TryParse(tokens[2], out hw) == false)
                            break;

                        isDINGateway = (hw == (int)GW_HW_TYPE.GW_DIN_V1) ? true : false;
                    }
                    else if (newstr.Contains("HW Type"))
                    {
                        tokens = newstr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

                        int hwtype;
                        if (tokens.Length < 3 || int.TryParse(tokens[2], out hwtype) == false) break;

                        // Any integer is cast to GW_HW_TYPE. Values matching none of the three
                        // known types are shown as plain GATEWAY.
                        gwHwType = (GW_HW_TYPE)hwtype;

                        if (gwHwType == GW_HW_TYPE.GW_STICK)
                        {
                            gwconfiglist.Items[0].SubItems[1].Text = "GATEWAY(STICK)";
                        }
                        else if (GW_HW_TYPE.GW_DIN_V1 == gwHwType)
                        {
                            gwconfiglist.Items[0].SubItems[1].Text = "GATEWAY(DIN)";
                        }
                        else if (GW_HW_TYPE.GW_DIN_V2 == gwHwType)
                        {
                            gwconfiglist.Items[0].SubItems[1].Text = "GATEWAY(DIN V2)";
                        }
                        else
                        {
                            gwconfiglist.Items[0].SubItems[1].Text = "GATEWAY";
                        }

                        // tweak our forms
                        rsd.set_gateway_hw_type(gwHwType);
                        // Both the shutdown-link form and the output form are given the same
                        // hardware type.
                        output.set_gateway_hw_type(gwHwType);

                    }
                    else if (newstr.Contains("IP Address:"))
                    {
                        // ip_addr is cleared first, so a line without a colon leaves it empty
                        // rather than stale. The address is the text after the first colon.
                        ip_addr = "";
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length < 2) break;

                        ip_addr = tokens[1].Trim();
                    }
                    else if (newstr.Contains("Default Gateway:"))
                    {
                        // The default gateway address is cleared and refilled the same way.
                        def_gateway = "";
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length < 2) break;

                        def_gateway = tokens[1].Trim();

                    }
                    else if (newstr.Contains("ETH_Error_Msg:"))
                    {
                        // The ethernet error line is kept whole, with its tag replaced by COMMAND.
                        // The ERROR check above skips lines carrying this tag, so STATUS is not
                        // aborted by them.
                        lantronixErrorMsg = newstr.Replace("ETH_Error_Msg", "COMMAND");
                    }
                    else if (newstr.Contains("PacketsPerMinute:"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        // gwPPM is filled directly by ushort.TryParse, so a failed parse sets it
                        // to 0 before the break.
                        if (tokens.Length < 2 || ushort.TryParse(tokens[1], out gwPPM) == false) break;

                        // 65535 is shown as Unknown with the normal background.
                        if (gwPPM != 65535)
                        {
                            gwconfiglist.Items[9].SubItems[1].Text = gwPPM.ToString() + " (Ideal Max of 60)";

                            // Above 60 the cell turns red and from 50 to 60 it turns yellow; for
                            // example, 55 gives yellow and 61 gives red.
                            if (gwPPM > 60)
                                gwconfiglist.Items[9].SubItems[1].BackColor = System.Drawing.Color.Red;
                            else if (gwPPM > 49)
                                gwconfiglist.Items[9].SubItems[1].BackColor = System.Drawing.Color.Yellow;
                            else
                                gwconfiglist.Items[9].SubItems[1].BackColor = System.Drawing.SystemColors.Window;
                        }
                        else
                        {
                            gwconfiglist.Items[9].SubItems[1].Text = "Unknown";
                            gwconfiglist.Items[9].SubItems[1].BackColor = System.Drawing.SystemColors.Window;
                        }
                    }
                    else if (newstr.Contains("Debug Output"))
                    {
                        // The Debug Output line is the last one STATUS waits for.
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.ETHGW:
                    // Each recognised ethernet message ends ETHGW; "Invalid IP address" ends it as
                    // ABORT instead.
                    if (newstr.Contains("Setting ethernet settings..."))
                    {
                        // got new response. Leave command 
                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("Getting ethernet settings..."))
                    {
                        // got new response. Leave command 
                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("Saved ethernet settings"))
                    {
                        // change success. Leave command 
                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("Invalid IP address"))
                    {
                        curCommand = GWCommand.ABORT;
                    }
                    break;
                case GWCommand.LOG_SHOW:
                    if (newstr.Contains("Gateway Event Log Start"))
                    {
                        // Only lines between the start and end markers are parsed as log entries.
                        logshow_started = true;
                    }
                    else if (newstr.Contains("Gateway Event Log End"))
                    {
                        logshow_started = false;
                        curCommand = GWCommand.NONE;
                        // Timestamps are converted using powerOnTime, which the TIME case sets, so
                        // TIME should run before the log is read.
                        convert_log_timestamps(powerOnTime);
                    }
                    else if (newstr.Contains("<ENTER> for more, <Q> to quit"))
                    {
                        // more
                        if ((logWindow != null) && (logWindow.Visible == true))
                        {
                            // An empty line answers the paging prompt and asks for the next page.
                            // If the log window is closed, "q" stops the listing instead.
                            SendString("");

                            // Each page pushes cmdEnd forward, so a long listing is not cut off by
                            // the deadline.
                            cmdEnd = DateTime.Now.AddSeconds((TCPbox.Checked == true) ? (10) : (5));
                        }
                        else
                        {
                            SendString("q");
                        }
                    }
                    else if (logshow_started == true)
                    {
                        // Lines inside the markers go to parse_log_show; lines outside them are
                        // ignored.
                        parse_log_show(newstr);
                    }
                    break;
                case GWCommand.NODE_STATS:
                    if (newstr.Contains("Node Stats Log Start"))
                    {
                        statsshow_started = true;
                    }
                    else if (newstr.Contains("Node Stats Log End"))
                    {
                        // Node stats follow the same start, end and paging pattern as the event
                        // log, and are also converted with powerOnTime.
                        statsshow_started = false;
                        curCommand = GWCommand.NONE;
                        convert_stats_timestamps(powerOnTime);
                    }
                    else if (newstr.Contains("<ENTER> for more, <Q> to quit"))
                    {
                        // more
                        if ((logWindow != null) && (logWindow.Visible == true))
                        {
                            SendString("");

                            cmdEnd = DateTime.Now.AddSeconds((TCPbox.Checked == true) ? (10) : (5));
                        }
                        else
                        {
                            SendString("q");
                        }
                    }
                    else if (statsshow_started == true)
                    {
                        parse_stats_show(newstr);
                    }
                    else if (newstr.Contains("Node Stats Log has been Erased"))
                    {
                        // The erase message is only checked outside a listing, and it ends
                        // NODE_STATS.
                        curCommand = GWCommand.NONE;
                    }
                    break;



                case GWCommand.ROUTE_SHOW:
                    if (newstr.StartsWith("Addr"))
                    {
                        // Each route row starting with "Addr" is parsed and extends cmdEnd. The
                        // listing has no paging prompt.
                        parse_route_show(newstr, true);
                        cmdEnd = DateTime.Now.AddSeconds((TCPbox.Checked == true) ? (10) : (5));
                    }
                    else if (newstr.Contains("Total of") &&
                     newstr.Contains("routes."))
                    {
                        curCommand = GWCommand.NONE;
                        // The total line ends the route listing and returns straight away,
                        // skipping the HART and LinkScout hook.
                        return;
                    }
                    break;
                case GWCommand.ROUTE_SHOW_CONFIG_PARENT:
                    if (newstr.StartsWith("Addr"))
                    {
                        // Same route listing, but each row goes to parse_route_show_remote_config.
                        parse_route_show_remote_config(newstr);
                        cmdEnd = DateTime.Now.AddSeconds((TCPbox.Checked == true) ? (10) : (5));
                    }
                    else if (newstr.Contains("Total of") &&
                     newstr.Contains("routes."))
                    {
                        curCommand = GWCommand.NONE;
                        return;
                    }
                    break;

                case GWCommand.TIME:
                    if (newstr.Contains("Seconds Since Power On:"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        int boottime;
                        // If the log window is closed, the line is dropped and powerOnTime is not
                        // updated.
                        if (tokens.Length < 2 || int.TryParse(tokens[1], out boottime) == false || null == logWindow)
                        {
                            break;
                        }

                        // The seconds count is normalised by TimeSpan: 90061 seconds becomes 1
                        // day, 1 hr, 1 min, 1 sec, and the word "day" is singular only when Days
                        // is 1.
                        TimeSpan gatewayPowerOnTime = new TimeSpan(0, 0, boottime);
                        // Power-on time is worked back from the local clock, so it is only as
                        // precise as the delay in receiving the line.
                        powerOnTime = DateTime.Now.Subtract(gatewayPowerOnTime);
                        logWindow.lastpowerup.Text = "Last Power Up: " + powerOnTime.ToString("MM/dd/yyyy HH:mm:ss");
                        string gpon = "Gateway Powered On: " + gatewayPowerOnTime.Days.ToString();
                        if (gatewayPowerOnTime.Days == 1)
                            gpon += " day, " + gatewayPowerOnTime.Hours.ToString() + " hr, " + gatewayPowerOnTime.Minutes.ToString() + " min, " +
                            gatewayPowerOnTime.Seconds.ToString() + " sec";
                        else
                            gpon += " days, " + gatewayPowerOnTime.Hours.ToString() + " hr, " + gatewayPowerOnTime.Minutes.ToString() + " min, " +
                            gatewayPowerOnTime.Seconds.ToString() + " sec";

                        logWindow.gwpoweredon.Text = gpon;
                    }
                    else if (newstr.Contains("Seconds Since Last Reboot:"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        int reboottime;
                        if (tokens.Length < 2 || int.TryParse(tokens[1], out reboottime) == false || null == logWindow)
                        {
                            break;
                        }

                        TimeSpan gatewayRebootTime = new TimeSpan(0, 0, reboottime);
                        // The reboot time is derived the same way from seconds since the last
                        // reboot and is stored in rebootTime.
                        rebootTime = DateTime.Now.Subtract(gatewayRebootTime);
                        logWindow.lastreboot.Text = "Last Reboot: " + rebootTime.ToString("MM/dd/yyyy HH:mm:ss");
                        string gpon = "Gateway Uptime: " + gatewayRebootTime.Days.ToString();
                        if (gatewayRebootTime.Days == 1)
                            gpon += " day, " + gatewayRebootTime.Hours.ToString() + " hr, " + gatewayRebootTime.Minutes.ToString() + " min, " +
                            gatewayRebootTime.Seconds.ToString() + " sec";
                        else
                            gpon += " days, " + gatewayRebootTime.Hours.ToString() + " hr, " + gatewayRebootTime.Minutes.ToString() + " min, " +
                            gatewayRebootTime.Seconds.ToString() + " sec";
                        logWindow.gwuptime.Text = gpon;
                        // The same uptime text is shown in two places in the log window.
                        logWindow.gw_uptime_statusTab.Text = gpon;
                    }
                    else if (newstr.Contains("Gateway Uptime:"))
                    {
                        // The "Gateway Uptime:" line ends TIME. It is checked after the two
                        // "Seconds Since" lines.
                        curCommand = GWCommand.NONE;
                    }
                    break;

                case GWCommand.MB_INFO:
                    if (newstr.Contains("Using ") && newstr.Contains(" Modbus Registers"))
                    {
                        tokens = newstr.Split(new char[] { ' ' });
                        int reg_cnt, reg_tot;
                        // The summary must be six words, such as "Using 120 of 2000 Modbus
                        // Registers", which is shown as "120 of 2000".
                        if (tokens.Length != 6 || int.TryParse(tokens[1], out reg_cnt) == false ||
                        int.TryParse(tokens[3], out reg_tot) == false) break;

                        gwconfiglist.Items[7].SubItems[1].Text = reg_cnt.ToString() +
                            " of " + reg_tot.ToString();

                    }
                    else if (newstr.Contains("Using ") && newstr.Contains(" Slave Entries"))
                    {
                        tokens = newstr.Split(new char[] { ' ' });
                        int slave_cnt, slave_tot;
                        if (tokens.Length != 6 || int.TryParse(tokens[1], out slave_cnt) == false ||
                        int.TryParse(tokens[3], out slave_tot) == false) break;

                        gwconfiglist.Items[8].SubItems[1].Text = slave_cnt.ToString() +
                            " of " + slave_tot.ToString();

                        // The slave-entries summary appears twice in an MB_INFO listing. The first
                        // one marks the start, and the second ends the command and refreshes the
                        // device list.
                        if (mbinfo_started == false)
                        {
                            mbinfo_started = true;
                        }
                        else
                        {
                            mbinfo_started = false;
                            update_mb_info_modbusDeviceList();
                            curCommand = GWCommand.NONE;
                        }

                    }
                    else if (newstr.StartsWith("Slave "))
                    {
                        parse_mb_info(newstr);
                        // Each slave line is also passed to the OTA file manager so its Modbus
                        // device list stays in step.
                        otaFileMgr.PopulateModbusDeviceList(newstr);
                    }
                    else if (newstr.Contains("<ENTER> for more, <Q> to quit"))
                    {
                        // MB_INFO always asks for the next page and extends cmdEnd.
                        SendString("");
                        cmdEnd = DateTime.Now.AddSeconds((TCPbox.Checked == true) ? (10) : (5));
                    }
                    break;

                case GWCommand.MB_SHOW:
                    if (newstr.Contains("Using "))
                    {
                        if (curRegisterView != null)
                        {
                            // The "Using" summary ends MB_SHOW. If a register view is open, its
                            // default map is applied first.
                            curRegisterView.applyDefaultRegisterMap(true);
                        }
                        curCommand = GWCommand.NONE;
                        break;
                    }
                    else if (newstr.StartsWith("Slave "))
                    {
                        if (newstr.Contains("is not Initialized"))
                        {
                            // An uninitialised slave marks the current register view's device as
                            // not present instead of being parsed.
                            curRegisterView.deviceType = (byte)DEVICE_TYPE.NOT_PRESENT;
                        }
                        else
                        {
                            // The flag pair passed here differs from the one MB_SHOW_CONFIG passes
                            // to parse_mb_show.
                            parse_mb_show(newstr, true, false);
                        }
                    }
                    else if (newstr.StartsWith("Reg["))
                    {
                        parse_mb_show_register(newstr);
                    }
                    else if (newstr.Contains("<ENTER> for more, <Q> to quit") || newstr.Contains("<ENTER> for next slave, <Q> to quit"))
                    {
                        // Both paging prompts are answered with an empty line so the whole
                        // register listing arrives.
                        SendString("");
                        cmdEnd = DateTime.Now.AddSeconds((TCPbox.Checked == true) ? (10) : (5));
                    }
                    break;
                case GWCommand.MB_SHOW_CONFIG:
                    if (newstr.Contains("Using "))
                    {
                        // MB_SHOW_CONFIG ends on the "Using" summary without touching the register
                        // view's map.
                        curCommand = GWCommand.NONE;
                        break;
                    }
                    else if (newstr.StartsWith("Slave "))
                    {
                        if (newstr.Contains("is not Initialized"))
                        {
                            curRegisterView.deviceType = (byte)DEVICE_TYPE.NOT_PRESENT;
                        }
                        else
                        {
                            parse_mb_show(newstr, false, true);
                        }
                    }
                    else if (newstr.Contains("<ENTER> for more, <Q> to quit") || newstr.Contains("<ENTER> for next slave, <Q> to quit"))
                    {
                        // Unlike MB_SHOW, this answers the paging prompt with "Q", so only the
                        // first page is read.
                        SendString("Q");
                    }
                    break;
                case GWCommand.MB_CLEAR:
                    // MB_CLEAR ends on whatever line comes next.
                    curCommand = GWCommand.NONE;
                    break;

                case GWCommand.MB_OUTPUT:
                    if (newstr.Contains("Modbus Output 2 set"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.CELL_SHOW:
                    // CELL_SHOW reads one labelled value per line, each needing exactly one colon
                    // and an integer after it. The Password line ends the command.
                    if (newstr.Contains("485 Baud"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length != 2) break;
                        tokens[1] = tokens[1].Trim();
                        int curbaud;
                        if (int.TryParse(tokens[1], out curbaud) == false) break;

                        currentBaudrate = curbaud;
                    }
                    else if (newstr.Contains("485 UART"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length != 2) break;
                        tokens[1] = tokens[1].Trim();
                        int curUartMode;
                        if (int.TryParse(tokens[1], out curUartMode) == false) break;
                        currentUartMode = curUartMode;
                    }
                    else if (newstr.Contains("Rsp Delay"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length != 2) break;
                        tokens[1] = tokens[1].Trim();
                        int curresponsedelay;
                        if (int.TryParse(tokens[1], out curresponsedelay) == false) break;
                        currentResponseDelay = curresponsedelay;
                    }
                    else if (newstr.Contains("Extended ID"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length != 2) break;
                        tokens[1] = tokens[1].Trim();
                        int extmodbusid;
                        if (int.TryParse(tokens[1], out extmodbusid) == false) break;
                        // An extended ID of 0 means the standard gateway Modbus ID is used: its
                        // box is shown and the remap form's extended ID is cleared.
                        if (extmodbusid == 0)
                        {
                            gwmodbus.Visible = true;
                            lblgwmodbus.Text = "Gateway Modbus ID:";
                            remap.ExtModbusID.Checked = false;
                            remap.ExtModbusIDBox.Text = "";
                            usingExtendedModbusID = false;
                        }
                        else
                        {
                            // A nonzero extended ID hides the box and shows the ID in the label,
                            // and the remap form is set to match.
                            gwmodbus.Visible = false;
                            lblgwmodbus.Text = "Gateway Modbus ID:  " + extmodbusid.ToString();
                            remap.ExtModbusID.Checked = true;
                            remap.ExtModbusIDBox.Text = extmodbusid.ToString();
                            usingExtendedModbusID = true;
                        }
                    }
                    else if (newstr.Contains("Slave ID"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length != 2) break;
                        tokens[1] = tokens[1].Trim();

                        // The slave ID must parse as a byte (0 to 255); other values leave the
                        // previous ID in place.
                        if (byte.TryParse(tokens[1], out gwModbusID) == false) break;
                        currentModbusId = gwModbusID;
                        remap.remapGWreglabel.Text = "Remap Gateway Registers using Modbus ID " + currentModbusId.ToString();
                    }
                    else if (newstr.Contains("Password"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length == 2)
                        {
                            tokens[1] = tokens[1].Trim();
                            // The password may be empty when none is set. A line without exactly
                            // one colon still ends the command.
                            nodeCheckerPassword = tokens[1].Trim();// can be empty string
                        }

                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.CELL_SAVE:
                    if (newstr.Contains("Cell save ok"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.ESD_SET:
                case GWCommand.OUTPUT_SET:
                    // ESD_SET and OUTPUT_SET both end on any line containing "!".
                    if (newstr.Contains("!"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.OUTPUT_SHOW:
                    if (newstr.Contains("OUT"))
                    {
                        output.add_output_setting(newstr);
                        // Output settings are collected until OUT19 arrives, so that line is
                        // treated as the last one.
                        if (newstr.Contains("OUT19"))
                        {
                            curCommand = GWCommand.NONE;
                        }
                    }

                    break;
                case GWCommand.OUTPUT_SAVE:
                    if (newstr.Contains("Output save OK"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.OUTPUT_OVERRIDE:
                    // An override ends on a set confirmation for an analog or relay output, or on
                    // the release-all message.
                    if ((newstr.Contains("Analog Output") || newstr.Contains("Relay Output")) && newstr.Contains("set to"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("Releasing all overridden outputs"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.ESD_SHOW:
                    if (newstr.Contains("ESD"))
                    {
                        cmdEnd = DateTime.Now.AddSeconds((TCPbox.Checked == true) ? (10) : (5));
                        rsd.add_link_setting(newstr);
                        // The last ESD line depends on the link count: ESD63 with 64-link support,
                        // otherwise ESD31. Each line extends cmdEnd.
                        if ((esd64_supported && newstr.Contains("ESD63")) ||
                            (!esd64_supported && newstr.Contains("ESD31")))
                        {
                            curCommand = GWCommand.NONE;
                        }
                    }
                    break;
                case GWCommand.ESD_SAVE:
                    if (newstr.Contains("ESD save OK"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.ESD_LATCH:
                    if (newstr.Contains("ESD Latch"))
                    {
                        rsd.set_link_latch(newstr);

                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("ERROR"))
                    {
                        // Because the ERROR check above leaves ESD_LATCH running, an ERROR reply
                        // is shown as the latch being off.
                        rsd.set_link_latch("ESD Latch OFF");
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.ESD_SHUTDOWN:
                    if (newstr.Contains("ESD Shutdown"))
                    {
                        tokens = newstr.Split(new char[] { ' ' });

                        // Only a three-word reply such as "ESD Shutdown ON" changes the disabled
                        // message; any ESD Shutdown line ends the command.
                        if (tokens.Length == 3)
                        {
                            if (tokens[2] == "ON")
                                rsd.tbDisabledMsg.Visible = true;
                            else
                                rsd.tbDisabledMsg.Visible = false;
                        }
                        curCommand = GWCommand.NONE;
                    }
                    break;

                case GWCommand.DOUT_GET:
                    if (newstr.Contains("DOUT:"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length != 2) break;

                        tokens[1] = tokens[1].Trim();
                        // The text after "DOUT:" must be two space-separated numbers, the output
                        // count and a value, both passed to the digital output form.
                        string[] values = tokens[1].Split(new char[] { ' ' });
                        if (values.Length != 2) break;

                        ushort numOutputs, value;
                        if (ushort.TryParse(values[0], out numOutputs) == true
                            && ushort.TryParse(values[1], out value) == true)
                        {
                            output_digital.GUI_refresh(numOutputs, value);
                        }

                        // DOUT_GET stays open until a line reports a count of 24; other counts are
                        // shown and the command keeps waiting.
                        if (24 == numOutputs)
                        {
                            curCommand = GWCommand.NONE;
                        }
                    }
                    break;

                case GWCommand.DOUT_SET:
                    if (newstr.Contains("DOUT:"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length != 2) break;

                        tokens[1] = tokens[1].Trim();
                        string[] values = tokens[1].Split(new char[] { ' ' });
                        ushort numOutputs, value;

                        // DOUT_SET ends on the first well-formed DOUT line. A malformed one leaves
                        // the command pending.
                        if (values.Length != 2
                            || ushort.TryParse(values[0], out numOutputs) == false
                            || ushort.TryParse(values[1], out value) == false)
                        {
                            break;
                        }

                        output_digital.GUI_refresh(numOutputs, value);

                        curCommand = GWCommand.NONE;
                    }
                    break;

                case GWCommand.DOUT_OVERRIDE:
                    if (newstr.Contains("DOUT:"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length != 2) break;

                        tokens[1] = tokens[1].Trim();
                        string[] values = tokens[1].Split(new char[] { ' ' });
                        ushort numOutputs, value;

                        if (values.Length != 2
                            || ushort.TryParse(values[0], out numOutputs) == false
                            || ushort.TryParse(values[1], out value) == false)
                        {
                            break;
                        }

                        output_digital.GUI_refresh(numOutputs, value);

                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("!"))
                    {
                        // A line with "!" also ends an override that returns no DOUT data.
                        curCommand = GWCommand.NONE;
                    }
                    break;

                case GWCommand.ESD_FAILSAFE:
                    if (newstr.Contains("ESD Failsafe"))
                    {
                        rsd.set_link_failsafe(newstr);

                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("ERROR"))
                    {
                        // As with ESD_LATCH, an ERROR reply is shown as failsafe off.
                        rsd.set_link_failsafe("ESD Failsafe OFF");
                        curCommand = GWCommand.NONE;
                    }
                    break;

                case GWCommand.REMAP_SET:
                case GWCommand.REMAP_ERASE:
                    // Remap set and erase end on the first line containing "!".
                    if (newstr.Contains("!"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.REMAP_SHOW:
                    if (newstr.Contains("MAP"))
                    {
                        remap.add_remap_line(newstr);
                        // Each MAP line goes to the remap form and extends cmdEnd; a line with "!"
                        // ends the listing.
                        cmdEnd = DateTime.Now.AddSeconds((TCPbox.Checked == true) ? (10) : (5));
                    }
                    else if (newstr.Contains("!"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.REMAP_FAIL:
                    if (newstr.Contains("Fail Mode:"))
                    {
                        // The fail mode line is passed to the remap form and ends REMAP_FAIL.
                        remap.add_remap_fail(newstr);
                        curCommand = GWCommand.NONE;
                    }
                    break;

                case GWCommand.REMAP_SAVE:
                    if (newstr.Contains("Remap save OK"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.REMAP_FLOATS:
                    // "1" is tested before "0", so a line containing both counts as on. When float
                    // remapping is not supported, the reply is ignored and the command stays
                    // pending.
                    if (remap_as_floats_supported == true)
                    {
                        if (newstr.Contains("1"))
                        {
                            remap.set_use_floats_checkbox(true);
                            curCommand = GWCommand.NONE;
                        }
                        else if (newstr.Contains("0"))
                        {
                            remap.set_use_floats_checkbox(false);
                            curCommand = GWCommand.NONE;
                        }

                    }
                    break;
                case GWCommand.SFFS_INFO:
                    if (newstr.Contains("SFFS NOT SUPPORTED"))
                    {
                        // Without SFFS support, the bootloader row is set to the fixed text
                        // "1.005" and both SFFS flags are cleared.
                        gwconfiglist.Items[2].SubItems[1].Text = "1.005";
                        sffs_supported = sffs_bootload_supported = false;
                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("SFFS SUPPORTED"))
                    {
                        // Support is credited to the bootloader or to the application, depending
                        // on which one INFO last reported as running.
                        if (GW_is_in_bootloader)
                        {
                            sffs_bootload_supported = true;
                        }
                        else
                        {
                            sffs_supported = true;                            
                        }
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.SFFS_SHOW:
                case GWCommand.SFFS_CREATE:
                case GWCommand.SFFS_DELETE:
                case GWCommand.SFFS_CLOSE:
                case GWCommand.SFFS_WRITE:
                case GWCommand.SFFS_BOOTUPGRADE:
                case GWCommand.SFFS_APPUPGRADE:
                case GWCommand.SFFS_RADIOUPGRADE:
                    // The file manager window, when open, sees each SFFS line first. SFFS_SHOW has
                    // its own handler.
                    if (fileMgr != null)
                    {
                        if (curCommand == GWCommand.SFFS_SHOW)
                        {
                            fileMgr.sffs_show_handler(newstr);
                        }
                        else
                        {
                            fileMgr.sffs_generic_handler(newstr);
                        }
                    }
                    // The OTA file manager gets curCommand by reference and may end or change the
                    // command itself.
                    otaFileMgr.HandleCommand(ref curCommand, newstr);

                    break;
                case GWCommand.FLASH_BOOT:
                    // Flashing the boot image ends once a radio version line appears, and "No
                    // Image found" aborts it.
                    if (newstr.Contains("Radio: V") ||
                        newstr.Contains("Radio: v") ||
                        newstr.Contains("Radio V") ||
                        newstr.Contains("Radio v"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("No Image found"))
                    {
                        curCommand = GWCommand.ABORT;
                    }
                    break;
                case GWCommand.FLASH_BOOTINFO:
                    // A missing boot image clears bootloader_found and SFFS bootload support and
                    // ends the command.
                    if (newstr.Contains("No Image found at 0x00178000"))
                    {
                        sffs_bootload_supported = false;
                        bootloader_found = false;
                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("Name:"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length < 2)
                            break;

                        // After the first colon, the text is split on spaces and word 1 is the
                        // version. It is stripped of leading X, x, 0 and '.' as in INFO.
                        tokens = tokens[1].Trim().Split(' ');
                        if (tokens.Length < 3)
                            break;

                        tokens[1] = tokens[1].TrimStart(new char[] { 'X', 'x', '0', '.' });
                        gwconfiglist.Items[2].SubItems[1].Text = tokens[1];

                        decimal.TryParse(tokens[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out bootloader_version);
                        if (bootloader_version >= 2.0M)
                        {
                            sffs_bootload_supported = true;
                        }
                        else
                        {
                            sffs_bootload_supported = false;
                        }
                        // check for supported version
                        if (frmMain.checkforMainboardUpdate("mbLoader", bootloader_version, true))
                        {
                            // When an update exists, the indicator is shown on DIN gateways
                            // always, and on other gateways unless the bootloader is exactly 2.0.
                            if (
                                ((isDINGateway == false) && (bootloader_version != 2.0M)) ||
                                isDINGateway == true
                                )
                                bootloaderUpdateAvailable.Visible = true;
                            else
                                bootloaderUpdateAvailable.Visible = false;
                        }
                        else
                        {
                            bootloaderUpdateAvailable.Visible = false;
                        }
                    }
                    else if (newstr.Contains("Finish:"))
                    {
                        // "Finish:" ends the boot image query.
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.FLASH_APPINFO:
                    if (newstr.Contains("No Image found at 0x00104000"))
                    {
                        // A missing application image clears application_found and ends the
                        // command.
                        application_found = false;
                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("Name:"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        if (tokens.Length < 2)
                            break;

                        tokens = tokens[1].Trim().Split(' ');
                        if (tokens.Length < 3)
                            break;

                        tokens[1] = tokens[1].TrimStart(new char[] { 'X', 'x', '0', '.' });
                        gwconfiglist.Items[3].SubItems[1].Text = tokens[1];
                        // The version is overwritten here without the engineering revision, and
                        // only sffs_supported is raised from it.
                        decimal.TryParse(tokens[1], System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out gateway_version);
                        if (gateway_version >= 7.67M)
                            sffs_supported = true;
                    }
                    else if (newstr.Contains("Finish:"))
                    {
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.OTA_REQUEST:
                    // OTA RSP lines go to a configuration form, but OTA RSP FRAME lines are
                    // excluded.
                    if (newstr.Contains("OTA RSP ") && !newstr.Contains("OTA RSP FRAME "))
                    {
                        // Only the first open configuration form, in this fixed order, receives
                        // the response.
                        if (config != null)
                            config.ParseConfigResponse(newstr);
                        else if (config_MIOM != null)
                            config_MIOM.ParseConfigResponse(newstr);
                        else if (config_WIOM != null)
                            config_WIOM.ParseConfigResponse(newstr);
                        else if (config_WRSD != null)
                            config_WRSD.ParseConfigResponse(newstr);
                        else if (config_HART != null)
                            config_HART.ParseConfigResponse(newstr);
                        else if (config_Chem_Inj != null)
                            config_Chem_Inj.ParseConfigResponse(newstr);
                        else if (config_PresScout != null)
                            config_PresScout.ParseConfigResponse(newstr);
                        else if (config_LinkScout != null)
                            config_LinkScout.ParseConfigResponse(newstr);
                        else if (config_TiltScout != null)
                            config_TiltScout.ParseConfigResponse(newstr);
                        else if (config_TotalizerV2 != null)
                            config_TotalizerV2.ParseConfigResponse(newstr);
                        else if (config_A2SDI12V2 != null)
                            config_A2SDI12V2.ParseConfigResponse(newstr);
                        else if (config_ChemInjV3 != null)
                            config_ChemInjV3.ParseConfigResponse(newstr);
                    }
                    break;
                case GWCommand.RADIO_OTA_WAKE_ARM:
                    if (newstr.Contains("WAKEUP ARMED"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        uint ret_address;
                        // Replies naming a different node address than configNodeAddress are
                        // ignored, and the command keeps waiting.
                        if (tokens.Length < 2 || uint.TryParse(tokens[1], out ret_address) == false ||
                            ret_address != configNodeAddress)
                        {
                            break;
                        }
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.RADIO_OTA_WAKE_DISARM:
                    if (newstr.Contains("WAKEUP DISARMED"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        uint ret_address;
                        // Disarm uses the same address check as arm.
                        if (tokens.Length < 2 || uint.TryParse(tokens[1], out ret_address) == false ||
                            ret_address != configNodeAddress)
                        {
                            break;
                        }
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.RADIO_OTA_CONNECT:
                    // For a sleeping device no awake notification is awaited, so any line ends
                    // RADIO_OTA_CONNECT.
                    if (config_isSleeper)
                    {
                        curCommand = GWCommand.NONE;
                    }
                    else if (newstr.Contains("AWAKE NOTIFICATION"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        uint ret_address;
                        if (tokens.Length < 2 || uint.TryParse(tokens[1], out ret_address) == false ||
                            ret_address != configNodeAddress)
                        {
                            break;
                        }
                        // The awake notification for this node is logged and ends the connect.
                        GWConfiglog.AppendToLog("NOTIFICATION: Modbus Device is Awake, Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString(), true);

                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.RADIO_OTA_SLEEP:
                    if (newstr.Contains("SLEEP NOTIFICATION"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        uint ret_address;
                        if (tokens.Length < 2 || uint.TryParse(tokens[1], out ret_address) == false ||
                            ret_address != configNodeAddress)
                        {
                            break;
                        }
                        // The sleep notification for this node is logged as the end of the
                        // configuration session.
                        GWConfiglog.AppendToLog("NOTIFICATION: Remote Configuration Session Ended with Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString(), true);
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.RADIO_OTA_UNLOCK:
                    if (newstr.Contains("PACTWARE"))
                    {
                        tokens = newstr.Split(new char[] { ' ' });

                        // The reply must be exactly two words, and the second word, UNLOCKED or
                        // LOCKED, sets remote sensor configuration support and the unlock form's
                        // status.
                        if ((tokens.Length == 2) && (tokens[1] == "UNLOCKED"))
                        {
                            if (unlock != null)
                            {
                                unlock.lblpwunlockstatus.Text = "Unlock Status: UNLOCKED";
                            }
                            gw_remote_sensor_config_supported = true;
                            curCommand = GWCommand.NONE;
                        }
                        else if ((tokens.Length == 2) && (tokens[1] == "LOCKED"))
                        {
                            if (unlock != null)
                            {
                                unlock.lblpwunlockstatus.Text = "Unlock Status: LOCKED";
                            }
                            gw_remote_sensor_config_supported = false;
                            curCommand = GWCommand.NONE;
                        }
                    }
                    break;
                case GWCommand.RADIO_OTA_SUPPRESS:
                    if (newstr.Contains("PacketSuppression="))
                    {
                        // The PacketSuppression line confirms the setting and ends the command.
                        curCommand = GWCommand.NONE;
                    }
                    break;
                case GWCommand.RADIO_SCAN:
                case GWCommand.RADIO_SURVEY:

                    if (newstr.Contains("Channel Scan:"))
                    {
                        if (channelScan != null)
                        {
                            // Scan results are passed on only when the scan window is open, and
                            // each one extends cmdEnd.
                            channelScan.parseResults(newstr);
                            cmdEnd = DateTime.Now.AddSeconds((TCPbox.Checked == true) ? (10) : (5));
                        }
                    }
                    else if (newstr.Contains("Radio Channel Survey Complete"))
                    {
                        // Both scan and survey end on the survey-complete message.
                        curCommand = GWCommand.NONE;
                    }
                    break;

                case GWCommand.OTAFW_SHOW:
                case GWCommand.OTAFW_ADD:
                case GWCommand.OTAFW_STATUS:
                case GWCommand.OTAFW_PAUSE:
                case GWCommand.OTAFW_RUN:
                case GWCommand.OTAFW_SAVE:
                case GWCommand.OTAFW_REPORT:
                    if (curCommand == GWCommand.OTAFW_STATUS)
                    {
                        // The status reply sets the paused flag from whether the word "paused"
                        // appears.
                        if (newstr.Contains("paused"))
                        {
                            otafw_paused = true;
                        }
                        else
                        {
                            otafw_paused = false;
                        }
                    }
                    if (curCommand == GWCommand.OTAFW_SHOW)
                    {
                        // Entries whose status is 0, 1 or 5 mark the OTA firmware list as having
                        // pending work.
                        if (newstr.Contains("sts=0") ||
                            newstr.Contains("sts=1") ||
                            newstr.Contains("sts=5"))
                        {
                            otafw_has_pending = true;
                        }
                    }
                    // Every OTA firmware line is then passed to the OTA file manager, which may
                    // change curCommand by reference.
                    otaFileMgr.HandleCommand(ref curCommand, newstr);
                    
                    break;

                case GWCommand.NONE:
                    // With no command pending, unsolicited awake, sleep and wake-timeout notices
                    // for the configured node drive RemoteStateMachine.
                    if (newstr.Contains("AWAKE NOTIFICATION"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        uint ret_address;
                        if (tokens.Length < 2 || uint.TryParse(tokens[1], out ret_address) == false ||
                            ret_address != configNodeAddress)
                        {
                            break;
                        }
                        GWConfiglog.AppendToLog("NOTIFICATION: Modbus Device is Awake, Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString(), true);
                        // An awake notice for the configured node moves the remote session to
                        // connected.
                        RemoteStateMachine(RemoteState.REMOTE_CONNECTED);
                    }
                    else if (newstr.Contains("SLEEP NOTIFICATION"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        uint ret_address;
                        if (tokens.Length < 2 || uint.TryParse(tokens[1], out ret_address) == false ||
                            ret_address != configNodeAddress)
                        {
                            break;
                        }

                        configStatus.Text = "Configuration Timeout";
                        GWConfiglog.AppendToLog("NOTIFICATION: Remote Configuration Session: Modbus device timed out session, Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString(), true);
                        // A sleep notice while idle means the device ended the session itself, so
                        // it is reported as a timeout and the session is disconnected.
                        RemoteStateMachine(RemoteState.REMOTE_DISCONNECTED);
                    }
                    else if (newstr.Contains("WAKEUP TIMEOUT"))
                    {
                        tokens = newstr.Split(new char[] { ':' });
                        uint ret_address;
                        if (tokens.Length < 2 || uint.TryParse(tokens[1], out ret_address) == false ||
                            ret_address != configNodeAddress)
                        {
                            break;
                        }
                        configStatus.Text = "Configuration Timeout";
                        GWConfiglog.AppendToLog("NOTIFICATION: Armed Wakeup Timed Out, Modbus ID " + configModbusDevice.ToString() + ", Node Address " + configNodeAddress.ToString(), true);
                        // An armed wakeup that timed out also disconnects the remote session.
                        RemoteStateMachine(RemoteState.REMOTE_DISCONNECTED);
                    }

                    curCommand = GWCommand.NONE;
                    break;
                case GWCommand.ABORT:
                    // ABORT is left as it is, so later lines do not clear it; the code that sent
                    // the command can see the failure.
                    break;

                // general case. Move back to NONE
                default:
                    // Any command without its own case ends on its first reply line.
                    curCommand = GWCommand.NONE;
                    break;

            }

            // Every line that got this far is also passed to an open HART or LinkScout
            // configuration form, HART first, whatever command is pending.
            if (config_HART != null)
            {
                config_HART.ParseHARTResponse(newstr);
            }
            else if (config_LinkScout != null)
            {
                config_LinkScout.ParseHARTResponse(newstr);
            }
        }
    }
}
