/*
 * Sends configuration settings to a radio node through the gateway form, and edits, writes, saves
 * and loads a table of Modbus program steps. Each setter builds a payload of tag bytes followed by
 * their values and hands it to SET_Param, which goes through OTA_Request: that locks the buttons,
 * sends one "radio ota pkt" command through the parent gateway form, then unlocks them. On
 * success, logChange records the change in the list view, the gateway's configuration log and
 * changeLog. The step grid is compared row by row with currSteps, which holds what the device last
 * accepted, to mark each row Saved, Not Saved or unknown. bRowEnabled opens rows one after
 * another, and bAllowEventHandler is switched off while the code rewrites cells itself.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SyreMex
{
    // What no fragment of frmGW_ota_config held: the setters the designer wires and the presets call,
    // the Modbus program-step engine (grid rows, write, clear, .mbc files) and the handlers with no body.
    public partial class frmGW_ota_config
    {
        // sends one SET_PARAM frame; true when the node accepted it
        public bool SET_Param(byte[] payload, string status)
        {
            // Every setting in this file waits with the same timeout of 5, passed on to the
            // gateway's mbcommand.
            return OTA_Request(sfConfig.NCConfigCommand.SET_PARAM, payload, status, 5);
        }

        // sends one request frame (the sub-dialogs' too); true when the node accepted it
        public bool OTA_Request(sfConfig.NCConfigCommand command, byte[] payload, string status, int timeout)
        {
            // The sequence number is raised before each frame, so no two requests from this form
            // carry the same number.
            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, 0x11, (byte)command, payload);
            // curCommand is set to the request's command before sending. If it reads NAK once
            // mbcommand returns, the result is false even though the gateway command itself
            // succeeded.
            curCommand = command;
            // Buttons stay locked during the call. They are unlocked afterwards whatever the
            // outcome, for the device type held in lastDevType.
            LockButtons();
            packet_mask = packet_mask_target = 0;
            ncconfiglabel.Text = status + "...";
            // The frame travels as the text of ota_frame.ToString appended to the gateway's "radio
            // ota pkt" command.
            bool ok = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), timeout);
            if (!ok)
                ncconfiglabel.Text = status + " failed";
            else if (curCommand == sfConfig.NCConfigCommand.NAK)
                ok = false;
            else
                ncconfiglabel.Text = "Success";
            UnlockButtonsForDeviceType(lastDevType);
            return ok;
        }

        /// <summary>
        /// Each accepted change is recorded in three places: the settings list view, the gateway's
        /// configuration log (tagged with the Modbus ID being configured) and changeLog.
        /// </summary>
        private void logChange(string listName, string listValue, string change)
        {
            AddOrUpdateListViewItem(listName, listValue);
            theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + change, true);
            changeLog.Add(change);
        }

        #region settings
        private void setscalevaluesA_Click(object sender, EventArgs e)
        {
            float scaleLow = 0, scaleHigh = 0;
            // Scale type index 0 sends no limits, so the text boxes are only parsed for indexes
            // above 0. With index 0, both limits stay 0 and are never checked.
            if (scaletypeboxA.SelectedIndex > 0 &&
                (!Single.TryParse(scalelowboxA.Text, out scaleLow) || !Single.TryParse(scalehighboxA.Text, out scaleHigh)))
            {
                ncconfiglabel.Text = "Invalid scale values";
                return;
            }
            // Without float support the limits travel as Int16. For example, a high limit of 40000
            // is refused here, before anything is sent.
            if (!bScaleFloatSupported && (scaleHigh > 32767 || scaleHigh < -32768 || scaleLow > 32767 || scaleLow < -32768))
            {
                ncconfiglabel.Text = "Invalid scale values: Scale values are -32768 to 32767";
                return;
            }

            MemoryStream payload = new MemoryStream();
            payload.WriteByte((byte)sfConfig.NCConfigTag.SCALE_TYPE_A);
            // The list index is not the value sent: index 1 is sent as 4, index 2 as 1, and every
            // other index as 0.
            payload.WriteByte((byte)(scaletypeboxA.SelectedIndex == 1 ? 4 : scaletypeboxA.SelectedIndex == 2 ? 1 : 0));
            if (scaletypeboxA.SelectedIndex > 0)
            {
                if (bScaleFloatSupported)
                {
                    payload.WriteByte((byte)sfConfig.NCConfigTag.MIOM_SCALE1_FLOAT_LOW);
                    // BitConverter writes each float's 4 bytes in the machine's byte order, each
                    // right after its tag byte.
                    payload.Write(BitConverter.GetBytes(scaleLow), 0, 4);
                    payload.WriteByte((byte)sfConfig.NCConfigTag.MIOM_SCALE1_FLOAT_HIGH);
                    payload.Write(BitConverter.GetBytes(scaleHigh), 0, 4);
                }
                else
                {
                    payload.WriteByte((byte)sfConfig.NCConfigTag.SCALE_LOW_A);
                    // The cast to Int16 drops any fraction, so a low limit typed as 12.7 is sent
                    // as 12.
                    payload.Write(BitConverter.GetBytes((Int16)scaleLow), 0, 2);
                    payload.WriteByte((byte)sfConfig.NCConfigTag.SCALE_HIGH_A);
                    payload.Write(BitConverter.GetBytes((Int16)scaleHigh), 0, 2);
                }
            }

            if (SET_Param(payload.ToArray(), "Setting scale A"))
            {
                logChange("Scale A Type", scaletypeboxA.Text, "Set Scale A to " + scaletypeboxA.Text + " " + scalelowboxA.Text + " - " + scalehighboxA.Text);
                // With no scaling chosen, the list shows N/A for both limits instead of the unused
                // text boxes.
                AddOrUpdateListViewItem("Scale A Low Value", scaletypeboxA.SelectedIndex > 0 ? scalelowboxA.Text : "N/A");
                AddOrUpdateListViewItem("Scale A High Value", scaletypeboxA.SelectedIndex > 0 ? scalehighboxA.Text : "N/A");
            }
        }

        private void setradiomode_Click(object sender, EventArgs e)
        {
            SET_RadioMode();
        }

        private void SET_RadioMode()
        {
            // Only the text equal to renvoVik.strRadioMode[3] sends mode 3. Any other selection
            // sends mode 0.
            byte mode = (byte)(radiomodebox.Text == renvoVik.strRadioMode[3] ? 3 : 0);
            if (SET_Param(new byte[] { (byte)sfConfig.NCConfigTag.RADIO_MODE_SENT, mode }, "Setting radio mode"))
                logChange("Radio Mode", radiomodebox.Text, "Set Radio Mode to " + radiomodebox.Text);
        }

        private void setnodename_Click(object sender, EventArgs e)
        {
            // The payload is always 11 bytes: the NAME tag and then a 10-byte name field. A
            // shorter name, such as "Pump_1" (6 bytes), leaves the remaining bytes at zero.
            byte[] payload = new byte[11];
            payload[0] = (byte)sfConfig.NCConfigTag.NAME;
            byte[] name = Encoding.Default.GetBytes(nodenamebox.Text);
            // Bytes come from the system default encoding and are cut at 10. A name whose encoding
            // runs longer than 10 bytes is sent truncated, while the full text is logged.
            Array.Copy(name, 0, payload, 1, Math.Min(name.Length, 10));
            if (SET_Param(payload, "Setting node name"))
                logChange(ncconfiglist.Items[7].SubItems[0].Text, (nodenamebox.Text == "") ? "not set" : nodenamebox.Text, "Set Node Name to " + nodenamebox.Text);
        }

        private void nodenamebox_TextChanged(object sender, EventArgs e)
        {
            // Covers spaces that arrive by paste. Setting Text raises TextChanged again, but the
            // second pass finds no space, so the recursion stops after one extra call.
            nodenamebox.Text = nodenamebox.Text.Replace(' ', '_');
        }

        private void nodenamebox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                // A typed space becomes an underscore only while the name has fewer than 10
                // characters. At 10 characters the key press is simply swallowed.
                if (nodenamebox.Text.Length < 10)
                {
                    // the node takes no spaces: an underscore instead
                    int idx = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    // Assigning Text moves the caret, so it is put back just after the inserted
                    // underscore.
                    nodenamebox.SelectionStart = idx + 1;
                }
            }
        }

        // the Modbus ID of devices 45 and 53 is the ID of every program step
        private void modbusidbox_TextChanged(object sender, EventArgs e)
        {
            // While bAllowEventHandler is off (during bulk cell updates), a change of the ID box
            // does not recompute the row statuses.
            if (bAllowEventHandler && (45 == theParent.configDeviceType || 53 == theParent.configDeviceType))
            {
                foreach (DataGridViewRow row in dgvProgramSteps.Rows)
                    stepsUpdateStatus(row);
            }
        }

        private void setsensorontime_Click(object sender, EventArgs e)
        {
            setsensorontimeA();
        }

        private void setsensorontimeA()
        {
            decimal seconds = 0;
            // The time is sent in twentieths of a second and must stay below 0xFFFF. For example,
            // 3276.7 s (65534) is accepted and 3276.75 s (65535) is refused. An always-on sensor
            // skips the check.
            if (!alwaysonsensor.Checked && (!decimal.TryParse(sensoronbox.Text, out seconds) || seconds < 0 || seconds * 20 >= 0xFFFF))
            {
                ncconfiglabel.Text = "Invalid sensor on time";
                return;
            }
            // The decimal-to-UInt16 cast truncates: 2.5 s gives 50, and 0.07 s (1.4) gives 1.
            UInt16 value = alwaysonsensor.Checked ? (UInt16)SENSOR_ALWAYS_ON_WAIT_TIME : (UInt16)(seconds * 20);
            byte[] bytes = BitConverter.GetBytes(value);
            if (SET_Param(new byte[] { (byte)sfConfig.NCConfigTag.SENSOR_ON_A, bytes[0], bytes[1] }, "Setting sensor on time"))
            {
                string text = alwaysonsensor.Checked ? "Always On" : seconds.ToString();
                sensorOnTime = seconds;
                // The sensorpower click handler is detached while the sensor is always on and
                // attached again when it is not. Removing with a new delegate for the same method
                // takes off the one already attached.
                if (alwaysOn != alwaysonsensor.Checked)
                {
                    if (alwaysonsensor.Checked)
                        sensorpower.Click -= new EventHandler(sensorpower_Click);
                    else
                        sensorpower.Click += new EventHandler(sensorpower_Click);
                }
                alwaysOn = alwaysonsensor.Checked;
                logChange("Sensor A On Time (sec)", text, "Set Sensor A On Time to " + text);
            }
        }

        private void setsensorontimeB_Click(object sender, EventArgs e)
        {
            decimal seconds;
            // Sensor B follows the same range and twentieth-of-a-second units as sensor A, but has
            // no always-on choice.
            if (!decimal.TryParse(sensoronboxB.Text, out seconds) || seconds < 0 || seconds * 20 >= 0xFFFF)
            {
                ncconfiglabel.Text = "Invalid sensor on time";
                return;
            }
            byte[] bytes = BitConverter.GetBytes((UInt16)(seconds * 20));
            if (SET_Param(new byte[] { (byte)sfConfig.NCConfigTag.SENSOR_ON_B, bytes[0], bytes[1] }, "Setting sensor B on time"))
            {
                sensorOnTimeB = seconds;
                logChange("Sensor B On Time (sec)", seconds.ToString(), "Set Sensor B On Time to " + seconds);
            }
        }

        private void alwaysonsensor_CheckedChanged(object sender, EventArgs e)
        {
            if (alwaysonsensor.Checked)
            {
                sensoronbox.Enabled = false;
                sensoronbox.Text = "";
            }
            else
            {
                sensoronbox.Enabled = true;
                // Turning always-on off fills in 2 seconds, so the box is not left empty for the
                // next send.
                sensoronbox.Text = "2";
            }
        }

        private void setsensormode_Click(object sender, EventArgs e)
        {
            setsensorpowermode();
        }

        // HIGH is sent as 1, LOW as 0 (the parser's reading of SENSOR_PWR_MODE)
        private void setsensorpowermode()
        {
            // The first list entry sends 1 and every other entry sends 0.
            if (SET_Param(new byte[] { (byte)sfConfig.NCConfigTag.SENSOR_PWR_MODE, (byte)(sensormodebox.SelectedIndex == 0 ? 1 : 0) }, "Setting sensor power mode"))
                logChange("Sensor Power Mode", sensormodebox.Text, "Set Sensor Power Mode to " + sensormodebox.Text);
        }

        private void setfailsafetimer_Click(object sender, EventArgs e)
        {
            byte minutes;
            byte.TryParse(failsafetimer.Text, out minutes);     // "Disabled" is 0
            if (SET_Param(new byte[] { (byte)sfConfig.NCConfigTag.RSD_COMM_FAILSAFE, minutes }, "Setting comm failsafe"))
                logChange("Relay Comm Failsafe", failsafetimer.Text, "Set Relay Comm Failsafe to " + failsafetimer.Text);
        }

        private void setfailsafetimer2_Click(object sender, EventArgs e)
        {
            byte minutes;
            byte.TryParse(failsafetimer2.Text, out minutes);    // "Disabled" is 0
            if (SET_Param(new byte[] { (byte)sfConfig.NCConfigTag.RSD_MESG_FAILSAFE, minutes }, "Setting message failsafe"))
                logChange("Relay Mesg Failsafe", failsafetimer2.Text, "Set Relay Mesg Failsafe to " + failsafetimer2.Text);
        }

        private void radioStatsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            radioStatsConfig.Show();
            radioStatsConfig.BringToFront();
        }
        #endregion

        #region Modbus program steps
        // a row takes input only once the rows above it are in use
        private void enableRow(DataGridViewRow row, bool enable)
        {
            // bRowEnabled is indexed by row position and drives both the read-only state and the
            // grey background in CellFormatting.
            bRowEnabled[row.Index] = enable;
            row.ReadOnly = !enable;
            // The status column is always read-only. The Modbus ID column is also locked for
            // device types 45 and 53, whose steps take the ID from modbusidbox.
            row.Cells[(int)MBSTEP.COLUMN.STATUS].ReadOnly = true;
            if (45 == theParent.configDeviceType || 53 == theParent.configDeviceType)
                row.Cells[(int)MBSTEP.COLUMN.MODBUSID].ReadOnly = true;
        }

        private void enableNextRow(DataGridViewRow row)
        {
            // Only the one following row is opened, and only if it is still closed. Rows further
            // down stay closed until their predecessor is used.
            if (row.Index + 1 < dgvProgramSteps.Rows.Count && !bRowEnabled[row.Index + 1])
                enableRow(dgvProgramSteps.Rows[row.Index + 1], true);
        }

        private bool rowIsBlank(DataGridViewRow row)
        {
            // The function code is not tested because a cleared row still holds the default code,
            // so only the three text columns decide whether a row is blank.
            return string.IsNullOrEmpty(row.Cells[(int)MBSTEP.COLUMN.MODBUSID].Value?.ToString()) &&
                   string.IsNullOrEmpty(row.Cells[(int)MBSTEP.COLUMN.REG_ADDR].Value?.ToString()) &&
                   string.IsNullOrEmpty(row.Cells[(int)MBSTEP.COLUMN.REG_COUNT].Value?.ToString());
        }

        // a coil write takes a count of 0 (off) or 1 (on): the count is checked again
        private void functionCodeChanged(DataGridViewRow row)
        {
            // The current count text is run through fill_RegCountStr again, so the rule for the
            // new function code applies to it.
            fill_RegCountStr(row, row.Cells[(int)MBSTEP.COLUMN.REG_COUNT].Value?.ToString());
        }

        // Saved when the row holds what the device holds, Not Saved when it differs
        private void stepsUpdateStatus(DataGridViewRow row)
        {
            MBSTEP cur = currSteps[row.Index];
            // A blank row counts as unknown only when the device holds no step there. A row
            // cleared over a synced step compares as different, so it shows Not Saved.
            bool blank = rowIsBlank(row) && !cur.bIsSynced;
            // Saved needs every field to match. For example, a synced step with address 10 shows
            // Not Saved once the row's address is edited to 11, and Saved again when set back to
            // 10.
            bool same = cur.bIsSynced && fetch_ModbusId(row) == cur.ModbusId && fetch_FuncCode(row) == cur.FuncCode &&
                        fetch_RegAddr(row) == cur.RegAddr && fetch_RegCount(row) == cur.RegCount;
            fill_StepStatus(row, blank ? MBSTEP.STATUS.UNKNOWN : same ? MBSTEP.STATUS.SAVED : MBSTEP.STATUS.UNSAVED);
        }

        private int count_programsteps()
        {
            int count = 0;
            foreach (DataGridViewRow row in dgvProgramSteps.Rows)
                if (!rowIsBlank(row)) count++;
            return count;
        }

        public int count_saved_programsteps()
        {
            int count = 0;
            foreach (DataGridViewRow row in dgvProgramSteps.Rows)
                if (MBSTEP.STATUS.SAVED == fetch_StepStatus(row) && !rowIsBlank(row)) count++;
            return count;
        }

        public int count_unsaved_programsteps()
        {
            int count = 0;
            foreach (DataGridViewRow row in dgvProgramSteps.Rows)
                if (MBSTEP.STATUS.UNSAVED == fetch_StepStatus(row)) count++;
            return count;
        }

        // the table is emptied; what the device holds stays in currSteps
        private void stepsClearData()
        {
            // Cell writes below would otherwise run handlers that test this flag, once per cell.
            bAllowEventHandler = false;
            foreach (DataGridViewRow row in dgvProgramSteps.Rows)
            {
                row.Cells[(int)MBSTEP.COLUMN.MODBUSID].Value = "";
                // The function code cell gets the combo item at position DEFAULT_FUNCCODE - 1, not
                // an empty value.
                row.Cells[(int)MBSTEP.COLUMN.FUNC_CODE].Value = funcCodeComboBox.Items[MBSTEP.DEFAULT_FUNCCODE - 1];
                row.Cells[(int)MBSTEP.COLUMN.REG_ADDR].Value = "";
                row.Cells[(int)MBSTEP.COLUMN.REG_COUNT].Value = "";
                // After clearing, only the first row accepts input. Each later row opens as the
                // one above it is filled.
                enableRow(row, row.Index == 0);
                stepsUpdateStatus(row);
            }
            bAllowEventHandler = true;
        }

        // forgets the device's steps as well
        private void clearCurrentData()
        {
            // Fresh MBSTEP values replace the device's steps, so every blank row reads as unknown
            // rather than Not Saved.
            for (int i = 0; i < currSteps.Length; i++)
                currSteps[i] = new MBSTEP();
            stepsClearData();
        }

        // puts a step in the first blank row
        private void add_step(MBSTEP newStep)
        {
            // If no row is blank, the step is dropped without notice.
            foreach (DataGridViewRow row in dgvProgramSteps.Rows)
            {
                if (rowIsBlank(row))
                {
                    enableRow(row, true);
                    fill_stepData(row.Index, newStep);
                    enableNextRow(row);
                    return;
                }
            }
        }

        // writes the Modbus settings and all 34 steps (a blank row as an unused step, Modbus ID 0xFF)
        private bool WriteSteps()
        {
            // Steps are collected first, so no frame is sent when any row fails validation.
            MBSTEP[] newSteps = new MBSTEP[currSteps.Length];
            foreach (DataGridViewRow row in dgvProgramSteps.Rows)
            {
                if (rowIsBlank(row))
                {
                    newSteps[row.Index] = new MBSTEP();
                    continue;
                }
                byte id = fetch_ModbusId(row);
                byte fc = fetch_FuncCode(row);
                uint addr = fetch_RegAddr(row);
                uint count = fetch_RegCount(row);
                // Function code 5 accepts a count of 0 or 1 only. The message numbers rows from 1.
                if (!step.modbusIdIsValid(id) || !step.regAddrIsValid(addr) || !step.regCountIsValid(count) || (5 == fc && count > 1))
                {
                    ncconfiglabel.Text = "Invalid program step " + (row.Index + 1);
                    return false;
                }
                newSteps[row.Index] = new MBSTEP(id, fc, addr, count, MBSTEP.REG_SIZE_2BYTES, false);
            }

            // The four Modbus settings go out in one frame before any step. If that frame fails,
            // no step is sent.
            if (!SET_Param(new byte[] { (byte)sfConfig.NCConfigTag.MODBUS_BAUD, (byte)fetch_baudbox(),
                                        (byte)sfConfig.NCConfigTag.MODBUS_UART, (byte)fetch_uartbox(),
                                        (byte)sfConfig.NCConfigTag.MODBUS_TIMEOUT, (byte)fetch_cmdtimeout(),
                                        (byte)sfConfig.NCConfigTag.MODBUS_PAUSE, (byte)fetch_cmdpause() }, "Writing Modbus settings"))
                return false;

            // eight steps a frame
            for (int first = 0; first < newSteps.Length; first += 8)
            {
                MemoryStream payload = new MemoryStream();
                for (int i = first; i < Math.Min(first + 8, newSteps.Length); i++)
                {
                    MBSTEP s = newSteps[i];
                    // A coil write's count of 1 is sent as MBSTEP.ENERGIZE_COIL. A count of 0 is
                    // sent as 0, like any other count.
                    ushort count = (5 == s.FuncCode && 1 == s.RegCount) ? MBSTEP.ENERGIZE_COIL : (ushort)s.RegCount;
                    // Each step takes 7 bytes: its own tag (MODBUS_STEP1 plus the row index), the
                    // ID, the code, then address and count as big-endian 16-bit values.
                    payload.WriteByte((byte)((int)sfConfig.NCConfigTag.MODBUS_STEP1 + i));
                    payload.WriteByte(s.ModbusId);
                    payload.WriteByte((byte)s.FuncCode);
                    payload.WriteByte((byte)(s.RegAddr >> 8));
                    payload.WriteByte((byte)s.RegAddr);
                    payload.WriteByte((byte)(count >> 8));
                    payload.WriteByte((byte)count);
                }
                // With 34 steps this makes five frames: 1-8, 9-16, 17-24, 25-32 and 33-34. If one
                // fails, the frames before it have already been sent while currSteps keeps its old
                // contents.
                if (!SET_Param(payload.ToArray(), "Writing program steps " + (first + 1) + "-" + Math.Min(first + 8, newSteps.Length)))
                    return false;
            }

            bAllowEventHandler = false;
            for (int i = 0; i < newSteps.Length; i++)
            {
                // Blank rows were built as new MBSTEP() and compare as UNKNOWN_BYTE here. They
                // stay unsynced, so they show as unknown rather than Saved.
                newSteps[i].bIsSynced = newSteps[i].ModbusId != MBSTEP.UNKNOWN_BYTE;
                currSteps[i] = newSteps[i];
                stepsUpdateStatus(dgvProgramSteps.Rows[i]);
            }
            bAllowEventHandler = true;
            // The count is taken from the grid after the write, so blank rows are not included.
            theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": Wrote " + count_programsteps() + " program steps", true);
            changeLog.Add("Wrote " + count_programsteps() + " program steps");
            return true;
        }

        // a .mbc file as the node checker writes it: baud, UART, timeout, pause, then 34 function codes,
        // 34 addresses (1-based), 34 counts, 34 sizes and 34 Modbus IDs, the groups apart by two blank lines
        private void readConfig(StreamReader config)
        {
            // Split() with no arguments splits on whitespace and keeps empty entries, so blank
            // lines count. A file from writeConfig has 184 lines (4 + 5 × (34 + 2)), whose final
            // newline gives 185 entries.
            string[] contents = config.ReadToEnd().Replace("\r", "").Split();
            if (contents.Length != 185)
            {
                ncconfiglabel.Text = "Invalid configuration file format";
                return;
            }

            baudbox.Text = contents[0];
            uartbox.Text = contents[1];
            cmdtimeout.Text = contents[2];
            cmdpause.Text = contents[3];
            stepsClearData();
            for (int i = 0; i < 34; i++)
            {
                byte opcode, id;
                ushort address;
                uint count;
                // Rows with a function code outside 1-5 or an unparsable address or count are
                // skipped. add_step fills the next blank row, so later steps move up to close the
                // gap.
                if (byte.TryParse(contents[CONFIG_FILE_FUNCCODE_IDX + i], out opcode) && opcode >= 1 && opcode <= 5 &&
                    ushort.TryParse(contents[CONFIG_FILE_ADDR_IDX + i], out address) &&
                    uint.TryParse(contents[CONFIG_FILE_COUNT_IDX + i], out count))
                {
                    if (!byte.TryParse(contents[CONFIG_FILE_MODBUS_ID_IDX + i], out id))
                        id = MBSTEP.UNKNOWN_BYTE;
                    // The address read from the file goes through frmMain.ConvertMBAddrtoProtocol
                    // for its function code before it becomes a step. Every step loads with
                    // REG_SIZE_2BYTES.
                    add_step(new MBSTEP(id, opcode, frmMain.ConvertMBAddrtoProtocol(address, (frmMain.Opcode)opcode), count, MBSTEP.REG_SIZE_2BYTES, false));
                }
            }
            // For device types 45 and 53, the first step's ID line sets the shared ID box. That
            // raises modbusidbox_TextChanged and recomputes every row's status.
            if ((45 == theParent.configDeviceType || 53 == theParent.configDeviceType) && contents[CONFIG_FILE_MODBUS_ID_IDX] != "")
                modbusidbox.Text = contents[CONFIG_FILE_MODBUS_ID_IDX];
            ncconfiglabel.Text = "Success";
        }

        private void writeConfig(StreamWriter config)
        {
            config.WriteLine(baudbox.Text);
            config.WriteLine(uartbox.Text);
            config.WriteLine(cmdtimeout.Text);
            config.WriteLine(cmdpause.Text);
            // Five groups of one line per row, each followed by two empty lines. Group 3, the
            // sizes, has no case below, so it is always written as empty lines.
            for (int group = 0; group < 5; group++)
            {
                foreach (DataGridViewRow row in dgvProgramSteps.Rows)
                {
                    string text = "";
                    if (!rowIsBlank(row))
                    {
                        switch (group)
                        {
                            case 0: text = fetch_FuncCode(row).ToString(); break;
                            // The stored address is written plus 1.
                            case 1: text = (fetch_RegAddr(row) + 1).ToString(); break;
                            case 2: text = fetch_RegCount(row).ToString(); break;
                            case 4: text = fetch_ModbusId(row).ToString(); break;
                        }
                    }
                    config.WriteLine(text);
                }
                config.WriteLine("");
                config.WriteLine("");
            }
        }

        // the addresses are shown 1-based or 0-based
        private void rbOneBased_CheckedChanged(object sender, EventArgs e)
        {
            bAllowEventHandler = false;
            foreach (DataGridViewRow row in dgvProgramSteps.Rows)
            {
                uint addr;
                // Only addresses that parse and pass regAddrIsValid are shifted. For example, 100
                // becomes 101 when one-based is chosen and goes back to 100 when it is cleared.
                if (uint.TryParse(row.Cells[(int)MBSTEP.COLUMN.REG_ADDR].Value?.ToString(), out addr) && step.regAddrIsValid(addr))
                    row.Cells[(int)MBSTEP.COLUMN.REG_ADDR].Value = (rbOneBased.Checked ? regAddrIncrement(addr) : regAddrDecrement(addr)).ToString();
            }
            bAllowEventHandler = true;
        }

        // rows not yet open for input are greyed
        private void dgvProgramSteps_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The header row arrives as index -1 and is left unstyled. The bounds test also guards
            // rows beyond bRowEnabled.
            if (e.RowIndex >= 0 && e.RowIndex < bRowEnabled.Length)
                e.CellStyle.BackColor = bRowEnabled[e.RowIndex] ? SystemColors.Window : SystemColors.Control;
        }

        // a choice in the function code column counts at once, not when the cell is left
        private void dgvProgramSteps_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Committing while the combo cell is still dirty makes the grid's value-changed
            // handling run on the selection itself, without waiting for the user to leave the
            // cell.
            if (dgvProgramSteps.IsCurrentCellDirty && dgvProgramSteps.CurrentCell is DataGridViewComboBoxCell)
                dgvProgramSteps.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        #endregion
    }
}
