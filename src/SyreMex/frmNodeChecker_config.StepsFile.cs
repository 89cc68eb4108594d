/*
 * Handles the device configuration screen's actions. Its main jobs are writing RS485 parameters
 * and changed Modbus program steps to the device as OTA frames, saving and loading a fixed-layout
 * step file, shifting step addresses, opening side dialogs, and relaying bytes from a virtual
 * serial port to the parent form. Two step list layouts exist: MODBUS_RTU and ULTRAFLUX_UF210 use
 * modbussteps and the unsuffixed controls, and every other device type uses modbussteps2 and the
 * "2" controls. A row's status column ties the handlers together: the address buttons set it to
 * "Not Saved", writenewsteps_Click sends only those rows, marks them "Saving", then sets "Saved"
 * or restores "Not Saved". Each OTA request in this code increments seqnum, clears packet_mask and
 * packet_mask_target, and runs between LockButtons and UnlockButtonsForDeviceType. VSPortReader
 * touches the UI only through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows.Forms;

using System.Diagnostics;
using SyreMex.out_packets;
using System.Xml.Linq;
using System.Xml.XPath;
using System.IO.Compression;



namespace SyreMex
{
    public partial class frmNodeChecker_config : Form, IToolkitForm
    {
        /// <summary>
        /// Works in two phases. It first sends one frame with the baud, UART, timeout and pause
        /// settings. It then sends the pending program steps in batches of up to nine. The RS485
        /// frame's result only affects the displayed settings, and the step phase runs even when
        /// that frame fails.
        /// </summary>
        void writenewsteps_Click(object sender, EventArgs e)
        {
            // Both values are typed in display units and sent divided by 50 with integer division.
            // For example, 275 becomes 5 on the wire and is shown afterwards as 250.
            int cmdTimeout, cmdPause;

            // This same condition appears throughout the file and picks which control set and list
            // column layout apply to the current device type.
            if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
            {
                if (int.TryParse(cmdtimeout.Text, out cmdTimeout))
                {
                    // Writing the parsed number back normalizes the text before the division. For
                    // example, "+0275" is shown as "275".
                    cmdtimeout.Text = cmdTimeout.ToString();
                    cmdTimeout /= 50;
                }
                else
                {
                    // Validation failures return before LockButtons, so no unlock is needed on
                    // these paths.
                    ncconfiglabel.Text = "Invalid timeout value: Select a value";
                    return;
                }
                if (int.TryParse(cmdpause.Text, out cmdPause))
                {
                    cmdpause.Text = cmdPause.ToString();
                    cmdPause /= 50;
                }
                else
                {
                    ncconfiglabel.Text = "Invalid pause value: Select a value";
                    return;
                }
            }
            else
            {
                if (int.TryParse(cmdtimeout2.Text, out cmdTimeout))
                {
                    cmdtimeout2.Text = cmdTimeout.ToString();
                    cmdTimeout /= 50;
                }
                else
                {
                    ncconfiglabel.Text = "Invalid timeout value: Select a value";
                    return;
                }
                if (int.TryParse(cmdpause2.Text, out cmdPause))
                {
                    cmdpause2.Text = cmdPause.ToString();
                    cmdPause /= 50;
                }
                else
                {
                    ncconfiglabel.Text = "Invalid pause value: Select a value";
                    return;
                }
            }

            // No return statement lies between here and UnlockButtonsForDeviceType at the end, so
            // a locked form is unlocked on every normal path.
            LockButtons();

            packet_mask = packet_mask_target = 0;
            // Four (parameter index, value) pairs: 20 holds the baud selection, 21 the UART
            // selection, 23 the timeout and 22 the pause, with the last two in units of 50.
            byte[] payload = new byte[8];
            payload[0] = 20;
            payload[1] = (byte)get_baudbox();
            payload[2] = 21;
            payload[3] = (byte)get_uartbox();
            payload[4] = 23;
            // The byte cast keeps only the low 8 bits of the divided value.
            payload[5] = (byte)cmdTimeout;
            payload[6] = 22;
            payload[7] = (byte)cmdPause;
            ++seqnum;
            ota_frame message = new ota_frame(seqnum, (byte)out_packets.packets.WRITE_RS485_PARAMETERS, (byte)out_packets.packets.WRITE_FLASH, payload);

            curCommand = sfConfig.NCConfigCommand.SET_PARAM;
            ncconfiglabel.Text = "Writing RS485 parameters. Please wait...";
            // The 5000 passed here is also used for every step packet below; the method waits on
            // each sendreceive call in turn.
            bool success = theParent.sendreceive(frmNodeChecker.NCCommand.OTA_REQUEST, "o" + message.ToString(), 5000);
            // A failure is only reported here; the loop below still tries to write the steps.
            if (success == false)
            {
                ncconfiglabel.Text = "Failed to write RS485 parameters";
            }
            else
            {
                // The controls are refilled from the values actually sent, so the pause and
                // timeout now show multiples of 50.
                set_baudbox(get_baudbox());
                set_uartbox(get_uartbox());
                set_cmdpause(cmdPause * 50);
                set_cmdtimeout(cmdTimeout * 50);
                theParent.Configlog.AppendToLog("Configuration Modbus ID " + theParent.cur_pactware_modbus_id +
                    ": Set RS485 Parameters to " + get_baudbox_text() + " baud," + get_uartbox_text() +
                    ",Pause=" + (cmdPause * 50) + ",Timeout=" + (cmdTimeout * 50));
                changeLog.Add("Set RS485 Parameters to " + get_baudbox_text() + " baud," + get_uartbox_text() +
                    ",Pause=" + (cmdPause * 50) + ",Timeout=" + (cmdTimeout * 50));
            }

            // Each pending step takes 7 bytes (an index byte plus 6 data bytes), so this 63-byte
            // buffer holds exactly nine steps.
            payload = new byte[63];
            int data_in_buffer = 0;
            // Device indices 24 to 57 are the 34 program steps. pli is the matching list row, 0 to
            // 33, and advances in step with buffer_index.
            byte buffer_index = 24;

            byte pli = 0;
            while (buffer_index <= 57)
            {
                if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                {
                    // Only rows marked "Not Saved" are sent; other rows use no buffer space.
                    if (modbussteps.Items[pli].SubItems[5].Text == "Not Saved")
                    {
                        // The index byte is written even for an invalid step. That step then gets
                        // six zero data bytes, which sends an empty slot for it.
                        payload[data_in_buffer++] = buffer_index;
                        if (is_program_step_valid(pli) == true)
                        {
                            // First layout: every step uses the single ID in changedevicebox, and
                            // columns 2, 3 and 4 hold the opcode, address and count.
                            payload[data_in_buffer++] = byte.Parse(changedevicebox.Text);
                            payload[data_in_buffer++] = byte.Parse(modbussteps.Items[pli].SubItems[2].Text);
                            // The displayed address is converted to protocol form by opcode and
                            // then sent high byte first. For example, 0x1234 is sent as 0x12 then
                            // 0x34; the count is packed the same way.
                            ushort MBGHAddress = frmMain.ConvertMBAddrtoProtocol(ushort.Parse(modbussteps.Items[pli].SubItems[3].Text), (frmMain.Opcode)byte.Parse(modbussteps.Items[pli].SubItems[2].Text));
                            payload[data_in_buffer++] = (byte)((MBGHAddress & 0xff00) >> 8);
                            payload[data_in_buffer++] = (byte)(MBGHAddress & 0xff);
                            ushort count = ushort.Parse(modbussteps.Items[pli].SubItems[4].Text);
                            payload[data_in_buffer++] = (byte)((count & 0xff00) >> 8);
                            payload[data_in_buffer++] = (byte)(count & 0xff);
                            theParent.Configlog.AppendToLog("Configuration Modbus ID " + theParent.cur_pactware_modbus_id +
                                ": Set Program Step " + (pli + 1) +
                                ",ModbusID=" + changedevicebox.Text + ",Opcode=" + modbussteps.Items[pli].SubItems[2].Text +
                                ",Addr=" + MBGHAddress + ",Count=" + count);
                            changeLog.Add("Edited Program Step " + (pli + 1).ToString());
                        }
                        else
                        {
                            Array.Clear(payload, data_in_buffer, 6);
                            data_in_buffer += 6;
                        }
                        // "Saving" tags the rows inside the current packet, so that the status
                        // pass below updates only those rows.
                        modbussteps.Items[pli].SubItems[5].Text = "Saving";
                    } //end "Not Saved"
                }
                else
                {
                    // Second layout: each row carries its own device ID. Column 2 is the ID, 3 the
                    // opcode, 4 the address, 5 the count and 6 the status.
                    if (modbussteps2.Items[pli].SubItems[6].Text == "Not Saved")
                    {
                        payload[data_in_buffer++] = buffer_index;
                        if (is_program_step_valid(pli) == true)
                        {
                            payload[data_in_buffer++] = byte.Parse(modbussteps2.Items[pli].SubItems[2].Text);
                            payload[data_in_buffer++] = byte.Parse(modbussteps2.Items[pli].SubItems[3].Text);
                            ushort MBGHAddress = frmMain.ConvertMBAddrtoProtocol(ushort.Parse(modbussteps2.Items[pli].SubItems[4].Text), (frmMain.Opcode)byte.Parse(modbussteps2.Items[pli].SubItems[3].Text));
                            payload[data_in_buffer++] = (byte)((MBGHAddress & 0xff00) >> 8);
                            payload[data_in_buffer++] = (byte)(MBGHAddress & 0xff);
                            ushort count = ushort.Parse(modbussteps2.Items[pli].SubItems[5].Text);
                            payload[data_in_buffer++] = (byte)((count & 0xff00) >> 8);
                            payload[data_in_buffer++] = (byte)(count & 0xff);
                            theParent.Configlog.AppendToLog("Configuration Modbus ID " + theParent.cur_pactware_modbus_id +
                                ": Set Program Step " + (pli + 1) +
                                ",ModbusID=" + modbussteps2.Items[pli].SubItems[2].Text + ",Opcode=" + modbussteps2.Items[pli].SubItems[3].Text +
                                ",Addr=" + MBGHAddress + ",Count=" + count);
                            changeLog.Add("Edited Program Step " + (pli + 1).ToString());
                        }
                        else
                        {
                            Array.Clear(payload, data_in_buffer, 6);
                            data_in_buffer += 6;
                        }
                        modbussteps2.Items[pli].SubItems[6].Text = "Saving";
                    } //end "Not Saved"
                }

                // Send packet if buffer is full or this is the last step
                if (true == (0 < data_in_buffer && buffer_index == 57 || 
                    data_in_buffer >= payload.Length))
                {
                    // A packet goes out when nine steps fill the buffer, or at the last index 57
                    // when anything is pending. For example, 11 changed steps give a 63-byte
                    // packet and then a 14-byte packet. A shorter final packet is trimmed here so
                    // that only the filled bytes are sent.
                    if (data_in_buffer < payload.Length)
                    {
                        System.Array.Resize(ref payload, data_in_buffer);
                    }
                    ++seqnum;
                    packet_mask = packet_mask_target = 0;
                    message = new ota_frame(seqnum, (byte)out_packets.packets.WRITE_RS485_PARAMETERS, (byte)out_packets.packets.WRITE_FLASH, payload);
                    curCommand = sfConfig.NCConfigCommand.SET_PARAM;
                    ncconfiglabel.Text = "Writing new program steps. Please wait...";
                    // success is overwritten by each packet; its last value decides whether the
                    // device ID is updated after the loop.
                    success = theParent.sendreceive(frmNodeChecker.NCCommand.OTA_REQUEST, "o" + message.ToString(), 5000);
                    string newStepStatus;
                    Color newStepColor;
                    // After a failure the rows in this packet go back to "Not Saved" in blue, so a
                    // later click resends them.
                    if (success == false)
                    {
                        newStepStatus = "Not Saved";
                        newStepColor = System.Drawing.Color.Blue;
                        ncconfiglabel.Text = "Failed to write new program steps";
                    }
                    else
                    {
                        newStepStatus = "Saved";
                        newStepColor = System.Drawing.Color.Black;
                        // After a success a fresh buffer starts the next batch of up to nine
                        // steps.
                        data_in_buffer = 0;
                        payload = new byte[63];
                    }

                    // Every row still marked "Saving" belongs to the packet just sent. Rows
                    // holding an invalid step get an empty status instead of Saved or Not Saved.
                    if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                    {
                        // status of last changed lines in listview
                        for (int i = 0; i < modbussteps.Items.Count; i++)
                        {
                            if (modbussteps.Items[i].SubItems[5].Text == "Saving")
                            {
                                if (is_program_step_valid(i) == true)
                                {
                                    modbussteps.Items[i].SubItems[5].Text = newStepStatus;
                                    modbussteps.Items[i].SubItems[5].ForeColor = newStepColor;
                                }
                                else
                                {
                                    modbussteps.Items[i].SubItems[5].Text = "";
                                    modbussteps.Items[i].SubItems[5].ForeColor = Color.Black;
                                }
                            }
                        }
                    }
                    else
                    {
                        // status of last changed lines in listview
                        for (int i = 0; i < modbussteps2.Items.Count; i++)
                        {
                            if (modbussteps2.Items[i].SubItems[6].Text == "Saving")
                            {
                                if (is_program_step_valid(i) == true)
                                {
                                    modbussteps2.Items[i].SubItems[6].Text = newStepStatus;
                                    modbussteps2.Items[i].SubItems[6].ForeColor = newStepColor;
                                }
                                else
                                {
                                    modbussteps2.Items[i].SubItems[6].Text = "";
                                    modbussteps2.Items[i].SubItems[6].ForeColor = Color.Black;
                                }
                            }
                        }
                    }

                    // The first failed packet stops the loop; the rows that were not reached keep
                    // "Not Saved".
                    if (success == false)
                    {
                        break;
                    }
                } //end buffer full or last packet
                // Both counters advance only after the send check, so the index-57 step is
                // included in the final packet.
                ++buffer_index;
                ++pli;
            } //end loop through all blocks

            // If no step was pending, success is still the result of the RS485 frame.
            if (success == true)
            {
                if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                {
                    // First layout: the ID in changedevicebox becomes the current ID, shown in
                    // config list row 7 and stored on the parent for later log entries.
                    this.modbusidbox.Text = byte.Parse(changedevicebox.Text).ToString();
                    this.ncconfiglist.Items[7].SubItems[1].Text = modbusidbox.Text;
                    theParent.cur_pactware_modbus_id = byte.Parse(changedevicebox.Text);
                }
                else
                {
                    byte newId;
                    // Second layout: the ID of row 0 becomes the current one; if that cell does
                    // not parse as a byte, the current ID stays as it was.
                    if (byte.TryParse(modbussteps2.Items[0].SubItems[2].Text, out newId))
                    {
                        modbusidbox.Text = newId.ToString();
                        this.ncconfiglist.Items[7].SubItems[1].Text = modbusidbox.Text;
                        theParent.cur_pactware_modbus_id = newId;
                    }
                }
            }

            UnlockButtonsForDeviceType(lastDevType);
        }

        /// <summary>
        /// Sends a single OTA frame with the TAKE_SAMPLE subcommand and an empty payload, keeping
        /// the buttons locked while it waits.
        /// </summary>
        void forceCheckin_Click(object sender, EventArgs e)
        {
            ++seqnum;
            packet_mask = packet_mask_target = 0;
            ota_frame message = new ota_frame(seqnum, (byte)out_packets.packets.WRITE_RS485_PARAMETERS, (byte)out_packets.packets.TAKE_SAMPLE, new byte[] { });
            curCommand = sfConfig.NCConfigCommand.CHECKIN;
            LockButtons();
            ncconfiglabel.Text = "Forcing device to checkin";
            bool success = theParent.sendreceive(frmNodeChecker.NCCommand.OTA_REQUEST, "o" + message.ToString(), 5000);
            if (success == false)
            {
                ncconfiglabel.Text = "Failed to force device to checkin";
            }
            UnlockButtonsForDeviceType(lastDevType);
        }

        /// <summary>
        /// The file is written with writeConfig through the shared Config and saveConfig fields;
        /// any exception text is shown in the status label instead.
        /// </summary>
        void savetoFile_Click(object sender, EventArgs e)
        {
            saveConfigDialog.FileName = "";
            saveConfigDialog.InitialDirectory = frmMain.ModbusDir;
            saveConfigDialog.Filter = "Modbus Configuration File (*.mbc)|*.mbc";
            if (saveConfigDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    saveConfigRoot = saveConfigDialog.FileName;
                    // FileMode.Create truncates an existing file of the same name.
                    Config = new FileStream(saveConfigRoot, FileMode.Create, FileAccess.Write);
                    saveConfig = new StreamWriter(Config);
                    writeConfig(saveConfig);
                    saveConfig.Close();
                    Config.Close();
                }
                catch (Exception ea)
                {
                    ncconfiglabel.Text = ea.Message;
                }
            }
        } // end saveConfig_Click

        /// <summary>
        /// Mirrors the save handler: the chosen file is parsed by readConfig, and any exception
        /// text goes to the status label.
        /// </summary>
        void loadfromFile_Click(object sender, EventArgs e)
        {
            openConfigDialog.FileName = "";
            openConfigDialog.InitialDirectory = frmMain.ModbusDir;
            openConfigDialog.Filter = "Modbus Configuration File (*.mbc)|*.mbc";
            if (openConfigDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    openConfigRoot = openConfigDialog.FileName;
                    Config = new FileStream(openConfigRoot, FileMode.Open, FileAccess.Read);
                    openConfig = new StreamReader(Config);
                    readConfig(openConfig);
                    openConfig.Close();
                    Config.Close();
                }
                catch (Exception ea)
                {
                    ncconfiglabel.Text = ea.Message;
                }
            }
        } // end openConfig_Click

        /// <summary>
        /// Parses the layout written by writeConfig, which is a fixed set of positions and not
        /// named fields. A file without exactly 185 tokens is rejected with no change to the form.
        /// </summary>
        void readConfig(System.IO.StreamReader config)
        {
            // Split() with no arguments breaks on each whitespace character, so blank lines become
            // empty tokens and keep their positions. writeConfig's 184 newline-terminated lines
            // give 185 tokens, the last being empty. Any value containing a space adds a token and
            // fails the count check.
            string[] contents = config.ReadToEnd().Replace("\r", "").Split();


            // Token positions: 0 baud, 1 UART, 2 timeout, 3 pause, 4 to 37 opcodes, 40 to 73
            // addresses, 76 to 109 counts, 112 to 145 unused, and 148 to 181 device IDs; the two
            // tokens between sections are blank.
            if (contents.Length == 185)
            {
                int stepValue;
                // The current steps are cleared before the fields are checked, so a file with the
                // right count but unparsable steps leaves those steps out.
                clear_programsteps();
                if (int.TryParse(contents[0], out stepValue) == true)
                {
                    ((lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? baudbox : baudbox2).Text = contents[0];
                }
                // The UART text is taken only when it is exactly three characters long; otherwise
                // the box keeps its value.
                if (contents[1].Length == 3)
                {
                    ((lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? uartbox : uartbox2).Text = contents[1];
                }
                if (int.TryParse(contents[2], out stepValue) == true)
                {
                    // The timeout and pause are stored in display units, not divided by 50.
                    set_cmdtimeout(stepValue);
                }
                if (int.TryParse(contents[3], out stepValue) == true)
                {
                    set_cmdpause(stepValue);
                }
                // Step k uses tokens i = k + 4, i + 36, i + 72 and i + 144. For example, step 0
                // reads its opcode from 4, address from 40, count from 76 and device ID from 148.
                for (int i = 4; i < 38; i++)
                {
                    int opcode;
                    int mb_dev_id;
                    ushort address;
                    int count;
                    // A step is added only when all four values parse, including the device ID
                    // even in the first layout; otherwise the step is skipped.
                    if (int.TryParse(contents[i], out opcode) == true &&
                        int.TryParse(contents[i + 144], out mb_dev_id) == true &&
                        ushort.TryParse(contents[i + 36], out address) == true &&
                        int.TryParse(contents[i + 72], out count) == true)
                    {
                        if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                        {
                            // The file holds addresses in default form, and they are converted to
                            // the setting form that the list displays.
                            add_step(opcode, frmMain.ConvertMBAddrtoSetting(address, (frmMain.Opcode)opcode), count, 2);
                        }
                        else
                        {
                            add_step2(mb_dev_id, opcode, frmMain.ConvertMBAddrtoSetting(address, (frmMain.Opcode)opcode), count, 2);
                        }
                    }
                }
                if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                {
                    modbussteps.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
                else
                {
                    modbussteps2.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }

                int new_mb_address;
                if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                {
                    // First layout: token 148, the device ID saved with step 0, fills
                    // changedevicebox.
                    if (int.TryParse(contents[148], out new_mb_address))
                    {
                        changedevicebox.Text = new_mb_address.ToString();
                    }
                }

                ncconfiglabel.Text = "Success";
            }
            else
            {
                ncconfiglabel.Text = "Invalid configuration file format";
            }
        } // end readConfig

        /// <summary>
        /// Writes 184 lines: the four settings, then five sections of 34 lines, each section
        /// followed by two blank lines. It reads rows 0 to 33 of the active list, so that list
        /// needs at least 34 rows.
        /// </summary>
        void writeConfig(System.IO.StreamWriter config)
        {
            // Get active Modbus step list
            ListView cur_list = ((lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? modbussteps : modbussteps2);
            // A setting shown as "Unknown" is written as a blank line, which readConfig's parse
            // checks then skip.
            if (((lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? baudbox : baudbox2).Text != "Unknown")
            {
                config.WriteLine((lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? baudbox.Text : baudbox2.Text);
            }
            else
            {
                config.WriteLine("");
            }
            if (((lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? uartbox : uartbox2).Text != "Unknown")
            {
                config.WriteLine((lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? uartbox.Text : uartbox2.Text);
            }
            else
            {
                config.WriteLine("");
            }
            if (((lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? cmdtimeout : cmdtimeout2).Text != "Unknown")
            {
                config.WriteLine((lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? cmdtimeout.Text : cmdtimeout2.Text);
            }
            else
            {
                config.WriteLine("");
            }
            if (((lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? cmdpause : cmdpause2).Text != "Unknown")
            {
                config.WriteLine((lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? cmdpause.Text : cmdpause2.Text);
            }
            else
            {
                config.WriteLine("");
            }
            // Section 1: the opcode column of each row.
            for (int i = 0; i < 34; i++)
            {
                config.WriteLine(cur_list.Items[i].SubItems[(lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? 2 : 3].Text);
            }
            config.WriteLine("");
            config.WriteLine("");
            // Section 2: each address is converted to default form using its opcode. The line is
            // left blank when either value fails to parse, so readConfig skips that step.
            for (int i = 0; i < 34; i++)
            {
                ushort addr;
                byte opcode;
                if (ushort.TryParse(cur_list.Items[i].SubItems[(lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? 3 : 4].Text, out addr) == true)
                {
                    if (byte.TryParse(cur_list.Items[i].SubItems[(lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? 2 : 3].Text, out opcode) == true)
                    {
                        config.WriteLine(frmMain.ConvertMBAddrtoDefault(addr, (frmMain.Opcode)opcode).ToString());
                    }
                    else
                    {
                        config.WriteLine("");
                    }
                }
                else
                {
                    config.WriteLine("");
                }
            }
            config.WriteLine("");
            config.WriteLine("");
            // Section 3: the count column, written as displayed.
            for (int i = 0; i < 34; i++)
            {
                config.WriteLine(cur_list.Items[i].SubItems[(lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210) ? 4 : 5].Text);
            }
            config.WriteLine("");
            config.WriteLine("");
            // Section 4 is always blank; readConfig never reads tokens 112 to 145.
            for (int i = 0; i < 34; i++)
            {
                config.WriteLine("");
            }
            config.WriteLine("");
            config.WriteLine("");
            // Section 5: device IDs. The first layout repeats changedevicebox for every row, and
            // the second writes each row's own ID column.
            for (int i = 0; i < 34; i++)
            {
                if (lastDevType == (int)frmMain.DevType.MODBUS_RTU || lastDevType == (int)frmMain.DevType.ULTRAFLUX_UF210)
                {
                    config.WriteLine(changedevicebox.Text);
                }
                else
                {
                    config.WriteLine(cur_list.Items[i].SubItems[2].Text);
                }
            }
            // The trailing newline after these last two blanks produces readConfig's empty 185th
            // token.
            config.WriteLine("");
            config.WriteLine("");
        } // end writeConfig

        /// <summary>
        /// Resets config list rows 6 to 8 to "Unknown", removes every row after index 8, then
        /// reloads them through getAllParameters.
        /// </summary>
        public void refreshbtn_Click(object sender, EventArgs e)
        {
            ncconfiglist.Items[6].SubItems[1].Text = "Unknown";
            ncconfiglist.Items[7].SubItems[1].Text = "Unknown";
            ncconfiglist.Items[8].SubItems[1].Text = "Unknown";
            // Rows are removed at index 9 repeatedly until only indices 0 to 8 remain.
            while (ncconfiglist.Items.Count > 9)
            {
                ncconfiglist.Items.Remove(ncconfiglist.Items[9]);
            }
            getAllParameters();
        }

        /// <summary>
        /// For each checked row with opcode, address and count filled in, the address is turned
        /// into default form, raised by one and turned back into setting form. The row is then
        /// marked "Not Saved" in blue so writenewsteps_Click sends it.
        /// </summary>
        private void incrAddr_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < modbussteps.Items.Count; i++)
            {
                // The count column must be non-empty even though only the opcode and address are
                // used.
                if (modbussteps.Items[i].Checked == true && 
                    modbussteps.Items[i].SubItems[2].Text != "" && 
                    modbussteps.Items[i].SubItems[3].Text != "" && 
                    modbussteps.Items[i].SubItems[4].Text != "")
                {
                    byte opcode;
                    ushort addr;
                    if (byte.TryParse(modbussteps.Items[i].SubItems[2].Text, out opcode) == true && 
                        ushort.TryParse(modbussteps.Items[i].SubItems[3].Text, out addr) == true)
                    {
                        addr = frmMain.ConvertMBAddrtoDefault(addr, (frmMain.Opcode)opcode);
                        ++addr;
                        modbussteps.Items[i].SubItems[3].Text = frmMain.ConvertMBAddrtoSetting(addr, (frmMain.Opcode)opcode).ToString();
                        modbussteps.Items[i].SubItems[5].Text = "Not Saved";
                        modbussteps.Items[i].SubItems[5].ForeColor = System.Drawing.Color.Blue;
                    }
                }
            }
        }

        /// <summary>
        /// Same as incrAddr_Click but lowers the default-form address by one.
        /// </summary>
        private void decrAddr_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < modbussteps.Items.Count; i++)
            {
                if (modbussteps.Items[i].Checked == true && 
                    modbussteps.Items[i].SubItems[2].Text != "" && 
                    modbussteps.Items[i].SubItems[3].Text != "" && 
                    modbussteps.Items[i].SubItems[4].Text != "")
                {
                    byte opcode;
                    ushort addr;
                    if (byte.TryParse(modbussteps.Items[i].SubItems[2].Text, out opcode) == true && 
                        ushort.TryParse(modbussteps.Items[i].SubItems[3].Text, out addr) == true)
                    {
                        addr = frmMain.ConvertMBAddrtoDefault(addr, (frmMain.Opcode)opcode);
                        --addr;
                        modbussteps.Items[i].SubItems[3].Text = frmMain.ConvertMBAddrtoSetting(addr, (frmMain.Opcode)opcode).ToString();
                        modbussteps.Items[i].SubItems[5].Text = "Not Saved";
                        modbussteps.Items[i].SubItems[5].ForeColor = System.Drawing.Color.Blue;
                    }
                }
            }
        }

        /// <summary>
        /// Second-layout version of incrAddr_Click: columns 2 to 5 must be non-empty, the opcode is
        /// in column 3, the address in column 4 and the status in column 6.
        /// </summary>
        private void incrAddr2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < modbussteps2.Items.Count; i++)
            {
                if (modbussteps2.Items[i].Checked == true && 
                    modbussteps2.Items[i].SubItems[2].Text != "" && 
                    modbussteps2.Items[i].SubItems[3].Text != "" && 
                    modbussteps2.Items[i].SubItems[4].Text != "" && 
                    modbussteps2.Items[i].SubItems[5].Text != "")
                {
                    byte opcode;
                    ushort addr;
                    if (byte.TryParse(modbussteps2.Items[i].SubItems[3].Text, out opcode) == true && 
                        ushort.TryParse(modbussteps2.Items[i].SubItems[4].Text, out addr) == true)
                    {
                        addr = frmMain.ConvertMBAddrtoDefault(addr, (frmMain.Opcode)opcode);
                        ++addr;
                        modbussteps2.Items[i].SubItems[4].Text = frmMain.ConvertMBAddrtoSetting(addr, (frmMain.Opcode)opcode).ToString();
                        modbussteps2.Items[i].SubItems[6].Text = "Not Saved";
                        modbussteps2.Items[i].SubItems[6].ForeColor = System.Drawing.Color.Blue;
                    }
                }
            }
        }

        /// <summary>
        /// Second-layout version of decrAddr_Click, using the same columns as incrAddr2_Click.
        /// </summary>
        private void decrAddr2_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < modbussteps2.Items.Count; i++)
            {
                if (modbussteps2.Items[i].Checked == true && 
                    modbussteps2.Items[i].SubItems[2].Text != "" && 
                    modbussteps2.Items[i].SubItems[3].Text != "" && 
                    modbussteps2.Items[i].SubItems[4].Text != "" && 
                    modbussteps2.Items[i].SubItems[5].Text != "")
                {
                    byte opcode;
                    ushort addr;
                    if (byte.TryParse(modbussteps2.Items[i].SubItems[3].Text, out opcode) == true && 
                        ushort.TryParse(modbussteps2.Items[i].SubItems[4].Text, out addr) == true)
                    {
                        addr = frmMain.ConvertMBAddrtoDefault(addr, (frmMain.Opcode)opcode);
                        --addr;
                        modbussteps2.Items[i].SubItems[4].Text = frmMain.ConvertMBAddrtoSetting(addr, (frmMain.Opcode)opcode).ToString();
                        modbussteps2.Items[i].SubItems[6].Text = "Not Saved";
                        modbussteps2.Items[i].SubItems[6].ForeColor = System.Drawing.Color.Blue;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the same modeless form instance on every click and brings it to the front.
        /// </summary>
        private void stateChangeLatchSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stateLatch.Show();
            stateLatch.BringToFront();
        }

        /// <summary>
        /// Opens only when config list rows 3, 4 and 5 (corp ID, network and network group) are all
        /// known. A new dialog is created each time and prefilled from those rows.
        /// </summary>
        private void networkProvisioningToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool IsValidCorpID = ncconfiglist.Items[3].SubItems[1].Text != "Unknown";
            bool IsValidNetwork = ncconfiglist.Items[4].SubItems[1].Text != "Unknown";
            bool IsValidNwkGrp = ncconfiglist.Items[5].SubItems[1].Text != "Unknown";
            if(IsValidNetwork && IsValidNwkGrp && IsValidCorpID)
            {
                networkProvisioning = new frmNodeChecker_nwk_provisioning(this);
                networkProvisioning.radionetwork.Text = ncconfiglist.Items[4].SubItems[1].Text;
                networkProvisioning.radionetworkgroup.Text = ncconfiglist.Items[5].SubItems[1].Text;
                networkProvisioning.radiocorpid.Text = ncconfiglist.Items[3].SubItems[1].Text;
                // ShowDialog blocks until the user closes the dialog, and the instance is then
                // closed and disposed because it is not reused.
                networkProvisioning.ShowDialog();
                networkProvisioning.Close();
                networkProvisioning.Dispose();
            }
        }

        private void digitalInputDebounceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debounce.Show();
            debounce.BringToFront();
        }

        private void specificGravityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            specGravity.Show();
            specGravity.BringToFront();
        }

        private void editAdaptiveReportingSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            fastpoll.Show();
            fastpoll.BringToFront();
        }

        /// <summary>
        /// Shows the virtual port name with its open or waiting state in the status label.
        /// </summary>
        private void VSPortOpenClose(bool opened)
        {
            if (opened)
            {
                vsportstatus.Text = theParent.vsportCOM + " is Open";
            }
            else
            {
                vsportstatus.Text = theParent.vsportCOM + " is Ready for Connection";
            }
        }

        /// <summary>
        /// Invoke runs setTXLight on the UI thread and waits for it to finish. The timer then turns
        /// the light off after ms milliseconds.
        /// </summary>
        private void blinkTXLight(int ms)
        {
            this.Invoke(new BoolDelegate(setTXLight), new object[] { true });
            txLightTimer.Enabled = true;
            txLightTimer.Interval = ms;
            txLightTimer.Start();
        }

        /// <summary>
        /// The timer raises Elapsed off the UI thread, so the light is switched through Invoke;
        /// Stop makes each blink fire only once.
        /// </summary>
        private void txLightTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.Invoke(new BoolDelegate(setTXLight), new object[] { false });
            txLightTimer.Stop();
        }

        /// <summary>
        /// Any exception raised while recoloring the light is swallowed, so a blink never stops its
        /// caller.
        /// </summary>
        private void setTXLight(bool lit)
        {
            try
            {
                if (lit)
                {
                    txlight.BackColor = Color.LightGreen;
                }
                else
                {
                    txlight.BackColor = SystemColors.ControlDark;
                }
                txlight.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Receive-light version of blinkTXLight, lighting red through setRXLight and rxLightTimer.
        /// </summary>
        private void blinkRXLight(int ms)
        {
            this.Invoke(new BoolDelegate(setRXLight), new object[] { true });
            rxLightTimer.Enabled = true;
            rxLightTimer.Interval = ms;
            rxLightTimer.Start();
        }

        private void rxLightTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.Invoke(new BoolDelegate(setRXLight), new object[] { false });
            rxLightTimer.Stop();
        }

        private void setRXLight(bool lit)
        {
            try
            {
                if (lit)
                {
                    rxlight.BackColor = Color.Red;
                }
                else
                {
                    rxlight.BackColor = SystemColors.ControlDark;
                }
                rxlight.Refresh();
            }
            catch { }
        }

        /// <summary>
        /// Polls the virtual port about every millisecond until vsportReaderEnabled is cleared. It
        /// gathers bytes until there has been more than 50 ms of silence, checks the frame's XOR
        /// checksum, and passes valid frames as hex text to theParent.SendHARTFrame on the UI
        /// thread.
        /// </summary>
        private void VSPortReader()
        {
            // buffer is replaced by each ReadArray result; data gathers one frame of up to 320
            // bytes across several reads.
            byte[] buffer = new byte[320];
            int length = 0;
            byte[] data = new byte[320];
            int data_count = 0;

            string hex = "";
            
            while (vsportReaderEnabled)
            {
                try
                {
                    if (theParent.vsport.IsCreated && theParent.vsport.IsOpened)
                    {
                        // Every byte waiting on the port is drained. rxTimer restarts on each
                        // chunk, so it measures the time since the last byte arrived.
                        while (theParent.vsport.InCount > 0)
                        {
                            buffer = theParent.vsport.ReadArray(buffer.Length) as byte[];
                            length = buffer.Length;

                            if (length > 0)
                            {
                                Buffer.BlockCopy(buffer, 0, data, data_count, length);
                                data_count += length;
                                rxTimer.Restart();
                            }
                        }
                        // A gap of more than 50 ms ends the frame.
                        if (rxTimer.IsRunning && (rxTimer.ElapsedMilliseconds > 50))
                        {
                            // Frames shorter than 10 bytes are dropped, but the reset below still
                            // runs.
                            if (data_count >= 10)
                            {
                                for (int i = 0; i < data_count; i++)
                                {
                                    // The hex string covers every byte, including the preamble and
                                    // the checksum byte.
                                    hex += String.Format("{0:X2}", data[i]);
                                }
                                // The last byte must equal the XOR of every byte between the 0xFF
                                // preamble and itself. For example, FF FF FF FF FF 02 80 00 00 82
                                // gives 02^80^00^00 = 82, which matches.
                                byte checksum = data[data_count - 1];
                                byte calc = 0;
                                int j = 0;
                                while (j < data_count && data[j] == 255) j++; // skip preamble
                                for (; j < data_count - 1; j++)
                                {
                                    calc = (byte)(calc ^ data[j]);
                                }
                                if (checksum == calc)
                                {
                                    this.Invoke(new StringDelegate(theParent.SendHARTFrame), new object[] { hex });
                                }

                                // The transmit light blinks for 2 ms per byte whether or not the
                                // checksum matched. For example, a 20-byte frame blinks for 40 ms.
                                blinkTXLight(data_count * 2);
                            }

                            // These resets clear the state for the next frame once a frame has
                            // ended.
                            data_count = 0;
                            hex = "";
                            rxTimer.Stop();
                        }
                    }
                }
                catch { }
                // The 1 ms sleep keeps the polling loop from spinning continuously.
                Thread.Sleep(1);
            }
        }
        /// <summary>
        /// Proceeds only when createVirtualCOM(false) succeeds and the node checker supports packet
        /// suppression. If rsx.exe is missing at the expected path, the user can still choose OK to
        /// continue.
        /// </summary>
        private void radarmaster_Click(object sender, EventArgs e)
        {
            if (createVirtualCOM(false) == true)
            {
                if (theParent.IsPacketSuppressionSupported == false)
                {
                    MessageBox.Show("Node Checker firmware should be updated to version 1.7 or later to use remote sensor configuration.", "Update Node Checker", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Check if the program exist.
                string programPath = frmMain.ProgramFilesx86() + "\\Rosemount\\RRM\\Rsx\\rsx.exe";
                if (!System.IO.File.Exists(programPath))
                {
                    if (System.Windows.Forms.DialogResult.Cancel == MessageBox.Show("Failed to find Radar Master installed on your computer (" + programPath + ").\n\nClick OK if Radar Master is installed elsewhere, or Cancel if it is not installed.", "Radar Master Not Found", MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
                    {
                        return;
                    }
                }
                try
                {
                    // Before launching Radar Master, enable packet suppression
                    if (theParent.IsPacketSuppressionSupported)
                    {
                        // "rpsuppress 5" is sent before the program starts, and its result is not
                        // checked.
                        theParent.sendreceive(frmNodeChecker.NCCommand.RPSUPPRESS, "rpsuppress 5", 2000);
                    }
                    // Launch Radar Master
                    System.Diagnostics.Process.Start(programPath);
                    // Lists the port settings the launched program must use for the virtual port;
                    // the port name comes from theParent.vsportCOM.
                    System.Windows.Forms.MessageBox.Show("The COM port settings within Radar Master must be set to:\n\n-Port: " + theParent.vsportCOM + "\n-Modem: RS232\n-Handshake: None\n-Response Timeout: 2000 ms\n-Retries: 10\n-Max HART Query Length (bytes): 55", "Radar Master COM Port Settings", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
                catch
                {
                    // Any exception from the launch or the settings message box lands here.
                    System.Windows.Forms.MessageBox.Show("Failed to launch Rosemount Radar Master. Make sure it is installed on your computer, then launch it from the Start Menu", "Failed to Launch Radar Master", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
