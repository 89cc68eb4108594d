/*
 * Moves each I/O module's settings between the form's controls and the curCheckinData array, which
 * holds one entry per module. The read* methods copy and check control values into
 * curCheckinData[moduleIndex], correcting the controls on bad input. The fill* methods write
 * stored values back into the controls. changeModuleDisplayed saves the module being left,
 * switches curModuleSelected, repaints, queries the device through readSettings, and repaints
 * again. mbcommand sends one text command over the serial port and pumps the message loop until
 * curCommand becomes NONE or ABORT, or a deadline passes, so lockButtons keeps the user from
 * starting another action meanwhile.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Management;
using System.IO.Ports;

namespace SyreMex
{
    public partial class frmMultiIO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
    {
        /// <summary>
        /// Limits the eight analog alarm checkboxes to at most four checked, and enables each
        /// threshold box only while its checkbox is checked. For example, with four boxes checked,
        /// checking a fifth gives trues = 5, so that box is unchecked again. If this handler is
        /// attached to that box, the uncheck raises it once more with four checked, and the else
        /// branch then disables and clears the threshold.
        /// </summary>
        private void ai_alarm_CheckedChanged(object sender, EventArgs e)
        {
            int trues = 0;
            int index = 0;
            CheckBox button = (CheckBox)sender;

            for (int i = 0; i < 8; i++)
            {
                if (analog_alarmButtons[i].Checked)
                {
                    trues++;
                }
                // index stays 0 if the sender is not among the eight buttons.
                if (analog_alarmButtons[i] == sender)
                {
                    index = i;
                }
            }

            if (trues > 4)  // 4 is the max you can have checked
            {
                // Only the box that raised the event is reverted, so alarms already chosen stay as
                // they are.
                if (analog_alarmButtons[index].Checked)
                {
                    analog_alarmButtons[index].Checked = false;
                    analog_alarmThresholds[index].Enabled = false;
                    analog_alarmThresholds[index].Text = "";
                }
            }
            else
            {
                if (analog_alarmButtons[index].Checked)
                {
                    analog_alarmThresholds[index].Enabled = true;
                }
                else
                {
                    analog_alarmThresholds[index].Enabled = false;
                    analog_alarmThresholds[index].Text = "";
                }
            }
        }

        /// <summary>
        /// Makes a relay's latch option usable only while that relay's failsafe box is checked.
        /// Unchecking failsafe also unchecks the latch, so a latch never stays set without
        /// failsafe. The same pairing is kept by readRelayFailsafeData and fillRelayFailsafeData.
        /// </summary>
        private void failsafe_CheckedChanged(object sender, EventArgs e)
        {
            int index = 0;
            CheckBox button = (CheckBox)sender;

            for (int i = 0; i < 4; i++)
            {
                if (relay_failsafeButtons[i] == sender)
                {
                    index = i;
                }
            }

            if (button.Checked)
            {
                relay_latchButtons[index].Enabled = true;
            }
            else
            {
                relay_latchButtons[index].Checked = false;
                relay_latchButtons[index].Enabled = false;
            }
        }
        
        /// <summary>
        /// Reloads the shown module from the device, with the controls locked because mbcommand
        /// pumps events while it waits. No read* step runs first, so edits not yet stored in
        /// curCheckinData are overwritten by the fill calls.
        /// </summary>
        private void refresh_Click(object sender, EventArgs e)
        {
            lockButtons();
            // The result is ignored, so the fill calls run even after a failed query and repaint
            // from whatever curCheckinData already holds.
            readSettings(curModuleSelected);
            fillScaleData(curModuleSelected);
            fillAnalogAlarmData(curModuleSelected);
            fillDigitalAlarmData(curModuleSelected);
            fillRelayFailsafeData(curModuleSelected);
            fillRelayAlarmData(curModuleSelected);
            fillDebounceData(curModuleSelected);
            unlockButtons();
        }

        /// <summary>
        /// A radio button raises CheckedChanged both when it is cleared and when it is selected.
        /// The Checked test keeps the switch to the event of the newly selected module, so it runs
        /// once.
        /// </summary>
        private void module_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton item = (RadioButton)sender;
            if (item.Checked)
            {
                if (item == module0)
                {
                    changeModuleDisplayed(0);
                }
                else if (item == module1)
                {
                    changeModuleDisplayed(1);
                }
                else if (item == module2)
                {
                    changeModuleDisplayed(2);
                }
                else if (item == module3)
                {
                    changeModuleDisplayed(3);
                }
                else if (item == module4)
                {
                    changeModuleDisplayed(4);
                }
                else if (item == module5)
                {
                    changeModuleDisplayed(5);
                }
                else if (item == module6)
                {
                    changeModuleDisplayed(6);
                }
                else if (item == module7)
                {
                    changeModuleDisplayed(7);
                }
            }
        }

        /// <summary>
        /// The read* calls must come before curModuleSelected is reassigned. They store the current
        /// control contents into the module being left, which is what keeps edits when switching
        /// between modules.
        /// </summary>
        private void changeModuleDisplayed(int index)
        {
            readScaleData(curModuleSelected);
            readAnalogAlarmData(curModuleSelected);
            readDigitalAlarmData(curModuleSelected);
            // The analog and digital alarm slots are stored before this, so readRelayAlarmData
            // matches relay choices against the alarm setup just saved.
            readRelayFailsafeData(curModuleSelected);
            readRelayAlarmData(curModuleSelected);
            readDebounceData(curModuleSelected);


            // Relabels the first column for the chosen module: row i of reportlist2 becomes 1000 +
            // 100 × (index + 1) + i. For module 2 this gives 1300, 1301, and so on.
            for (int i = 0; i < reportlist2.Items.Count; i++)
            {
                reportlist2.Items[i].SubItems[0].Text = ((1000 + (100 * (index + 1))) + i).ToString();
            }
            // reportlist3 rows count up in steps of two from 1018 + 100 × (index + 1). For module
            // 0 this gives 1118, 1120, 1122, and so on.
            for (int i = 0; i < reportlist3.Items.Count; i++)
            {
                reportlist3.Items[i].SubItems[0].Text = ((1018 + (100 * (index + 1))) + (i * 2)).ToString();
            }

            curModuleSelected = index;
            // Live values are shown only if the module's bit is set in curModuleBitmask and its
            // check-in data is valid. For example, with mask 0b101 and index 2 the test is 0b101 &
            // 0b100, which is not zero.
            if ((curModuleBitmask & (1 << index)) != 0 && (curCheckinData[index].IsValid))
            {
                updateModuleDataDisplayed(index);
            }
            else
            {
                clearModuleDataDisplayed();
            }

            // The first fill pass shows the stored settings at once, before the slower device
            // queries.
            fillScaleData(curModuleSelected);
            fillAnalogAlarmData(curModuleSelected);
            fillDigitalAlarmData(curModuleSelected);
            fillRelayFailsafeData(curModuleSelected);
            fillRelayAlarmData(curModuleSelected);
            fillDebounceData(curModuleSelected);

            // After the device queries, the controls are filled a second time.
            readSettings(curModuleSelected);
            fillScaleData(curModuleSelected);
            fillAnalogAlarmData(curModuleSelected);
            fillDigitalAlarmData(curModuleSelected);
            fillRelayFailsafeData(curModuleSelected);
            fillRelayAlarmData(curModuleSelected);
            fillDebounceData(curModuleSelected);


        }

        /// <summary>
        /// Queries one module's settings in a fixed order: scale, analog channels, analog
        /// thresholds and digital channels. Failmask, debounce and relay alarm are queried only
        /// when their feature flags are set. It stops at the first failure and returns false.
        /// </summary>
        private bool readSettings(int index)
        {
            bool success = false;

            // Each call waits up to 5 seconds, or 10 at 2400 baud, as set in mbcommand.
            success = mbcommand(MIOCommand.SCALE_SHOW_SINGLE, "scale " + index.ToString(), 5);
            if (!success)
            {
                // After a timeout, mbcommand leaves curCommand at the command it sent, so it is
                // set back to NONE here. After an abort the same reset applies.
                curCommand = MIOCommand.NONE;
                return false;
            }

            // supports_single_module_settings chooses between the per-module form of the query and
            // the form without a module number.
            if (supports_single_module_settings)
            {
                success = mbcommand(MIOCommand.PROGRAM_AAICHAN_SHOW_SINGLE, "program aaichan " + index.ToString(), 5);
            }
            else
            {
                success = mbcommand(MIOCommand.PROGRAM_AAICHAN_SHOW_ALL, "program aaichan", 5);
            }
            if (!success)
            {
                curCommand = MIOCommand.NONE;
                return false;
            }

            if (supports_single_module_settings)
            {
                success = mbcommand(MIOCommand.PROGRAM_AAITHRESH_SHOW_SINGLE, "program aaithresh " + index.ToString(), 5);
            }
            else
            {
                success = mbcommand(MIOCommand.PROGRAM_AAITHRESH_SHOW_ALL, "program aaithresh", 5);
            }
            if (!success)
            {
                curCommand = MIOCommand.NONE;
                return false;
            }
            if (supports_single_module_settings)
            {
                success = mbcommand(MIOCommand.PROGRAM_DDICHAN_SHOW_SINGLE, "program ddichan " + index.ToString(), 5);
            }
            else
            {
                success = mbcommand(MIOCommand.PROGRAM_DDICHAN_SHOW_ALL, "program ddichan", 5);
            }
            if (!success)
            {
                curCommand = MIOCommand.NONE;
                return false;
            }
            if (failsafe_supported)
            {
                success = mbcommand(MIOCommand.PROGRAM_FAILMASK, "program failmask " + index.ToString(), 5);
                if (!success)
                {
                    curCommand = MIOCommand.NONE;
                    return false;
                }
            }
            if (debounce_supported)
            {
                success = mbcommand(MIOCommand.PROGRAM_DEBOUNCE_SHOW_SINGLE, "program debounce " + index.ToString(), 5);
                if (!success)
                {
                    curCommand = MIOCommand.NONE;
                    return false;
                }
            }
            if(relay_alarm_supported)
            {
                success = mbcommand(MIOCommand.PROGRAM_RELAY_ALARM_SHOW_SINGLE, "program relayalarm " + index.ToString(), 5);
                if (!success)
                {
                    curCommand = MIOCommand.NONE;
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Fixed row layout. In reportlist2, rows 0–7 hold analog readings with units, rows 8–13
        /// digital inputs and rows 14–17 relays. In reportlist3, rows 0–7 hold scaled readings and
        /// rows 8–13 counters. The lists must have at least 18 and 14 rows, or the indexing throws.
        /// </summary>
        private void updateModuleDataDisplayed(int index)
        {
            reportlist2.Items[0].SubItems[2].Text = curCheckinData[index].getAnalog_Reading(0) + " " + curCheckinData[index].getAnalog_Units(0);
            reportlist2.Items[1].SubItems[2].Text = curCheckinData[index].getAnalog_Reading(1) + " " + curCheckinData[index].getAnalog_Units(1);
            reportlist2.Items[2].SubItems[2].Text = curCheckinData[index].getAnalog_Reading(2) + " " + curCheckinData[index].getAnalog_Units(2);
            reportlist2.Items[3].SubItems[2].Text = curCheckinData[index].getAnalog_Reading(3) + " " + curCheckinData[index].getAnalog_Units(3);
            reportlist2.Items[4].SubItems[2].Text = curCheckinData[index].getAnalog_Reading(4) + " " + curCheckinData[index].getAnalog_Units(4);
            reportlist2.Items[5].SubItems[2].Text = curCheckinData[index].getAnalog_Reading(5) + " " + curCheckinData[index].getAnalog_Units(5);
            reportlist2.Items[6].SubItems[2].Text = curCheckinData[index].getAnalog_Reading(6) + " " + curCheckinData[index].getAnalog_Units(6);
            reportlist2.Items[7].SubItems[2].Text = curCheckinData[index].getAnalog_Reading(7) + " " + curCheckinData[index].getAnalog_Units(7);

            reportlist2.Items[8].SubItems[2].Text = curCheckinData[index].DI_0.ToString();
            reportlist2.Items[9].SubItems[2].Text = curCheckinData[index].DI_1.ToString();
            reportlist2.Items[10].SubItems[2].Text = curCheckinData[index].DI_2.ToString();
            reportlist2.Items[11].SubItems[2].Text = curCheckinData[index].DI_3.ToString();
            reportlist2.Items[12].SubItems[2].Text = curCheckinData[index].DI_4.ToString();
            reportlist2.Items[13].SubItems[2].Text = curCheckinData[index].DI_5.ToString();

            reportlist2.Items[14].SubItems[2].Text = curCheckinData[index].RLY_0.ToString();
            reportlist2.Items[15].SubItems[2].Text = curCheckinData[index].RLY_1.ToString();
            reportlist2.Items[16].SubItems[2].Text = curCheckinData[index].RLY_2.ToString();
            reportlist2.Items[17].SubItems[2].Text = curCheckinData[index].RLY_3.ToString();

            reportlist3.Items[0].SubItems[2].Text = curCheckinData[index].getAnalog_Scaled_Reading(0).ToString();
            reportlist3.Items[1].SubItems[2].Text = curCheckinData[index].getAnalog_Scaled_Reading(1).ToString();
            reportlist3.Items[2].SubItems[2].Text = curCheckinData[index].getAnalog_Scaled_Reading(2).ToString();
            reportlist3.Items[3].SubItems[2].Text = curCheckinData[index].getAnalog_Scaled_Reading(3).ToString();
            reportlist3.Items[4].SubItems[2].Text = curCheckinData[index].getAnalog_Scaled_Reading(4).ToString();
            reportlist3.Items[5].SubItems[2].Text = curCheckinData[index].getAnalog_Scaled_Reading(5).ToString();
            reportlist3.Items[6].SubItems[2].Text = curCheckinData[index].getAnalog_Scaled_Reading(6).ToString();
            reportlist3.Items[7].SubItems[2].Text = curCheckinData[index].getAnalog_Scaled_Reading(7).ToString();
            reportlist3.Items[8].SubItems[2].Text = curCheckinData[index].getCounter(0).ToString();
            reportlist3.Items[9].SubItems[2].Text = curCheckinData[index].getCounter(1).ToString();
            reportlist3.Items[10].SubItems[2].Text = curCheckinData[index].getCounter(2).ToString();
            reportlist3.Items[11].SubItems[2].Text = curCheckinData[index].getCounter(3).ToString();
            reportlist3.Items[12].SubItems[2].Text = curCheckinData[index].getCounter(4).ToString();
            reportlist3.Items[13].SubItems[2].Text = curCheckinData[index].getCounter(5).ToString();

        }

        /// <summary>
        /// Marks the value column (sub-item 2) of every row in both lists as unknown.
        /// changeModuleDisplayed uses it when the module has no valid data.
        /// </summary>
        private void clearModuleDataDisplayed()
        {
            for (int i = 0; i < reportlist2.Items.Count; i++)
            {
                reportlist2.Items[i].SubItems[2].Text = "Unknown";
            }
            for (int i = 0; i < reportlist3.Items.Count; i++)
            {
                reportlist3.Items[i].SubItems[2].Text = "Unknown";
            }
        }

        /// <summary>
        /// Sends cmdstring and waits for curCommand to become NONE or ABORT, which this method
        /// never sets itself. It returns false at once if the port is closed, and false on timeout
        /// or abort.
        /// </summary>
        public bool mbcommand(MIOCommand cmd, string cmdstring, int timeout)
        {
            if (serialPort.IsOpen)
            {
                // The wait is doubled at 2400 baud, so a timeout of 5 becomes 10 seconds.
                if (serialPort.BaudRate == 2400)
                {
                    timeout *= 2;
                }
                DateTime dadd = DateTime.Now.AddSeconds(timeout);

                curCommand = cmd;
                SendString(cmdstring);
                while (curCommand != MIOCommand.NONE && curCommand != MIOCommand.ABORT)
                {
                    // Pumping the message loop lets the form process events, including any code
                    // that changes curCommand, while waiting. This is also why other controls can
                    // be clicked unless locked.
                    Application.DoEvents();
                    if (DateTime.Now >= dadd)
                    {
                        break;
                    }
                }

                // The clock is read again after the loop, so a reply that completes just as the
                // deadline passes still returns false.
                if (DateTime.Now >= dadd || curCommand == MIOCommand.ABORT)
                {
                    return false;
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Packs up to four checked analog alarms, whose thresholds must parse as ushort, into
        /// alarm slots 0–3. Channels are stored 1-based. For example, checking boxes 2 and 6 with
        /// thresholds 100 and 250 gives slot 0 = channel 3 / 100 and slot 1 = channel 7 / 250, and
        /// slots 2–3 are zeroed.
        /// </summary>
        private void readAnalogAlarmData(int moduleIndex)
        {
            ushort alarmThreshold;
            int analog_Alarm_Count = 0;

            for (int i = 0; i < 8; i++)
            {
                if (analog_alarmButtons[i].Checked && ushort.TryParse(analog_alarmThresholds[i].Text, out alarmThreshold) && analog_Alarm_Count < 4)
                {
                    curCheckinData[moduleIndex].setAnalog_Alarm_Channel(analog_Alarm_Count, (byte)(i + 1));
                    curCheckinData[moduleIndex].setAnalog_Alarm_Threshold(analog_Alarm_Count, alarmThreshold);
                    analog_Alarm_Count++;
                }
                else
                {
                    // Rows that are unchecked, have a threshold that does not parse, or come after
                    // four slots are full are cleared in the UI. The controls then match what was
                    // stored.
                    analog_alarmButtons[i].Checked = false;
                    analog_alarmThresholds[i].Text = "";
                }
            }
            // A channel of 0 marks an unused slot. getRelayAlarmOptions and fillAnalogAlarmData
            // both skip it.
            for (; analog_Alarm_Count < 4; analog_Alarm_Count++)
            {
                curCheckinData[moduleIndex].setAnalog_Alarm_Channel(analog_Alarm_Count, 0);
                curCheckinData[moduleIndex].setAnalog_Alarm_Threshold(analog_Alarm_Count, 0);
            }
        }
        /// <summary>
        /// Walks the eight channels in order and compares each one with the next unused slot. This
        /// relies on slots holding channels in ascending order, as readAnalogAlarmData stores them.
        /// With slots 7 then 3, only channel 7 would be shown.
        /// </summary>
        private void fillAnalogAlarmData(int moduleIndex)
        {
            foreach (TextBox box in analog_alarmThresholds)
            {
                box.Text = "";
            }
            foreach (CheckBox button in analog_alarmButtons)
            {
                button.Checked = false;
            }

            int analog_Alarm_Count = 0;
            for (int i = 0; i < 8; i++)
            {
                if (curCheckinData[moduleIndex].getAnalog_Alarm_Channel(analog_Alarm_Count) == (i + 1) && analog_Alarm_Count < 4)
                {
                    analog_alarmButtons[i].Checked = true;
                    // The post-increment moves to the next slot only after a match.
                    analog_alarmThresholds[i].Text = (curCheckinData[moduleIndex].getAnalog_Alarm_Threshold(analog_Alarm_Count++)).ToString();
                }
                else
                {
                    analog_alarmButtons[i].Checked = false;
                    analog_alarmThresholds[i].Text = "";
                }
            }
        }

        /// <summary>
        /// Stores each channel's low/high scale pair as shorts. If either box fails to parse, both
        /// are cleared and 0/0 is stored. For example, "abc" and "100" become blank and 0/0. A
        /// parsed 0/0 pair is also blanked, since 0/0 is how an unscaled channel is shown.
        /// </summary>
        private void readScaleData(int moduleIndex)
        {
            short value1, value2;
            for (int i = 0; i < 8; i++)
            {
                if (short.TryParse(analog_scaleLowValues[i].Text, out value1) == true && short.TryParse(analog_scaleHighValues[i].Text, out value2) == true)
                {
                    if (value1 == 0 && value2 == 0)
                    {
                        analog_scaleLowValues[i].Text = analog_scaleHighValues[i].Text = "";
                        curCheckinData[moduleIndex].setAnalog_Scale_Low(i, 0);
                        curCheckinData[moduleIndex].setAnalog_Scale_High(i, 0);
                    }
                    else
                    {
                        curCheckinData[moduleIndex].setAnalog_Scale_Low(i, value1);
                        curCheckinData[moduleIndex].setAnalog_Scale_High(i, value2);
                    }
                }
                else
                {
                    analog_scaleLowValues[i].Text = analog_scaleHighValues[i].Text = "";
                    curCheckinData[moduleIndex].setAnalog_Scale_Low(i, 0);
                    curCheckinData[moduleIndex].setAnalog_Scale_High(i, 0);
                }
            }
        }
        /// <summary>
        /// Shows a 0/0 pair as two empty boxes, matching how readScaleData stores empty boxes.
        /// </summary>
        private void fillScaleData(int moduleIndex)
        {
            foreach (TextBox tb in analog_scaleLowValues)
            {
                tb.Text = "";
            }
            foreach (TextBox tb in analog_scaleHighValues)
            {
                tb.Text = "";
            }

            for (int i = 0; i < 8; i++)
            {
                if (curCheckinData[moduleIndex].getAnalog_Scale_Low(i) == 0 && curCheckinData[moduleIndex].getAnalog_Scale_High(i) == 0)
                {
                    analog_scaleLowValues[i].Text = "";
                    analog_scaleHighValues[i].Text = "";
                }
                else
                {
                    analog_scaleLowValues[i].Text = (curCheckinData[moduleIndex].getAnalog_Scale_Low(i)).ToString();
                    analog_scaleHighValues[i].Text = (curCheckinData[moduleIndex].getAnalog_Scale_High(i)).ToString();
                }
            }
        }

        /// <summary>
        /// Keeps only one digital-input alarm: the lowest checked channel, stored 1-based, with 0
        /// meaning none. Any later checked button is unchecked. With nothing checked, the "none"
        /// option is selected.
        /// </summary>
        private void readDigitalAlarmData(int moduleIndex)
        {
            byte digitalOutput = 0;
            int digitalAlarmCount = 0;
            for (int i = 0; i < 6; i++)
            {
                if (digital_alarmButtons[i].Checked)
                {
                    if (digitalAlarmCount >= 1)
                    {
                        digital_alarmButtons[i].Checked = false;
                    }
                    else
                    {
                        digitalOutput = (byte)(i + 1);
                        digitalAlarmCount++;
                    }
                }
            }
            if (digitalAlarmCount < 1)
            {
                di_alarmNone.Checked = true;
            }
            curCheckinData[moduleIndex].DI_Alarm_Chan = digitalOutput;
        }
        /// <summary>
        /// Selects "none" first, then the stored channel if it is between 1 and 6. A value of 0, or
        /// one above 6, leaves only "none" selected.
        /// </summary>
        private void fillDigitalAlarmData(int moduleIndex)
        {
            foreach (RadioButton button in digital_alarmButtons)
            {
                button.Checked = false;
            }
            di_alarmNone.Checked = true;

            int digitalAlarmCount = 0;
            for (int i = 0; i < 6; i++)
            {
                if (curCheckinData[moduleIndex].DI_Alarm_Chan == (i + 1) && digitalAlarmCount < 1)
                {
                    digital_alarmButtons[i].Checked = true;
                    digitalAlarmCount++;
                }
                else
                {
                    digital_alarmButtons[i].Checked = false;
                }
            }
        }

        /// <summary>
        /// Gives each of the four relay boxes the alarm options for this module, starting at
        /// "None". It then selects, for each relay, the name of the first relay-alarm entry whose
        /// bitmask has that relay's bit set. For example, with entry 2 = 0b0101, relays 0 and 2
        /// show entry 2's name.
        /// </summary>
        public void fillRelayAlarmData(int moduleIndex)
        {
            foreach (ComboBox box in relay_overrideBoxes)
            {
                // Each box gets its own array from a separate call. Binding one array to all four
                // boxes would make them share one current position.
                box.DataSource = getRelayAlarmOptions(moduleIndex);
                box.SelectedIndex = 0;
            }
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    if ((curCheckinData[moduleIndex].get_RLY_Alarm_Channel(j) & (1 << i)) > 0)
                    {
                        relay_overrideBoxes[i].Text = curCheckinData[moduleIndex].get_RLY_Alarm_Channel_Name(j);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the list "None", then "DIn" if a digital alarm channel is set, then "AIn" for
        /// each used analog slot in slot order. For example, DI alarm 4 and analog slots 3 and 7
        /// give None, DI4, AI3, AI7.
        /// </summary>
        private string[] getRelayAlarmOptions(int moduleIndex)
        {
            ArrayList configs = new ArrayList();
            configs.Add("None");

            if (curCheckinData[moduleIndex].DI_Alarm_Chan > 0)
            {
                configs.Add("DI" + curCheckinData[moduleIndex].DI_Alarm_Chan.ToString());
            }
            if (curCheckinData[moduleIndex].getAnalog_Alarm_Channel(0) > 0)
            {
                configs.Add("AI" + curCheckinData[moduleIndex].getAnalog_Alarm_Channel(0).ToString());
            }
            if (curCheckinData[moduleIndex].getAnalog_Alarm_Channel(1) > 0)
            {
                configs.Add("AI" + curCheckinData[moduleIndex].getAnalog_Alarm_Channel(1).ToString());
            }
            if (curCheckinData[moduleIndex].getAnalog_Alarm_Channel(2) > 0)
            {
                configs.Add("AI" + curCheckinData[moduleIndex].getAnalog_Alarm_Channel(2).ToString());
            }
            if (curCheckinData[moduleIndex].getAnalog_Alarm_Channel(3) > 0)
            {
                configs.Add("AI" + curCheckinData[moduleIndex].getAnalog_Alarm_Channel(3).ToString());
            }

            return (string[])configs.ToArray(typeof(string));
        }

        /// <summary>
        /// Rebuilds the five relay-alarm bitmasks from the relay boxes. Entry 0 is used for the
        /// digital alarm, and entries 1–4 for analog alarm slots 0–3. Bit i stands for relay i.
        /// </summary>
        public void readRelayAlarmData(int moduleIndex)
        {
            int analog_index = 255;
            // All five masks are cleared first, so a relay changed to "None" or to another alarm
            // no longer keeps its old bit.
            curCheckinData[moduleIndex].clear_RLY_Alarm_Channel(0);
            curCheckinData[moduleIndex].clear_RLY_Alarm_Channel(1);
            curCheckinData[moduleIndex].clear_RLY_Alarm_Channel(2);
            curCheckinData[moduleIndex].clear_RLY_Alarm_Channel(3);
            curCheckinData[moduleIndex].clear_RLY_Alarm_Channel(4);
            for (int i = 0; i < 4; i++)
            {
                switch (relay_overrideBoxes[i].Text)
                {
                    case "None":
                        break;
                    case "DI1":
                    case "DI2":
                    case "DI3":
                    case "DI4":
                    case "DI5":
                    case "DI6":
                        // Every DI name goes to entry 0, since only one digital alarm channel is
                        // stored per module.
                        curCheckinData[moduleIndex].set_RLY_Alarm_Channel(0, (byte)(1 << i));
                        break;
                    case "AI1":
                        // 255 means no analog slot holds this channel any more, and the box is
                        // then reset to "None". Otherwise the slot maps to entry slot + 1. For
                        // example, "AI7" on relay 2 with channel 7 in slot 1 goes to entry 2 with
                        // bit 0b100.
                        analog_index = curCheckinData[moduleIndex].findAnalog_Alarm_Channel_Index(1);
                        if (analog_index != 255)
                            curCheckinData[moduleIndex].set_RLY_Alarm_Channel(analog_index + 1, (byte)(1 << i));
                        else
                            relay_overrideBoxes[i].Text = "None";
                        break;
                    case "AI2":
                        analog_index = curCheckinData[moduleIndex].findAnalog_Alarm_Channel_Index(2);
                        if (analog_index != 255)
                            curCheckinData[moduleIndex].set_RLY_Alarm_Channel(analog_index + 1, (byte)(1 << i));
                        else
                            relay_overrideBoxes[i].Text = "None";
                        break;
                    case "AI3":
                        analog_index = curCheckinData[moduleIndex].findAnalog_Alarm_Channel_Index(3);
                        if (analog_index != 255)
                            curCheckinData[moduleIndex].set_RLY_Alarm_Channel(analog_index + 1, (byte)(1 << i));
                        else
                            relay_overrideBoxes[i].Text = "None";
                        break;
                    case "AI4":
                        analog_index = curCheckinData[moduleIndex].findAnalog_Alarm_Channel_Index(4);
                        if (analog_index != 255)
                            curCheckinData[moduleIndex].set_RLY_Alarm_Channel(analog_index + 1, (byte)(1 << i));
                        else
                            relay_overrideBoxes[i].Text = "None";
                        break;
                    case "AI5":
                        analog_index = curCheckinData[moduleIndex].findAnalog_Alarm_Channel_Index(5);
                        if (analog_index != 255)
                            curCheckinData[moduleIndex].set_RLY_Alarm_Channel(analog_index + 1, (byte)(1 << i));
                        else
                            relay_overrideBoxes[i].Text = "None";
                        break;
                    case "AI6":
                        analog_index = curCheckinData[moduleIndex].findAnalog_Alarm_Channel_Index(6);
                        if (analog_index != 255)
                            curCheckinData[moduleIndex].set_RLY_Alarm_Channel(analog_index + 1, (byte)(1 << i));
                        else
                            relay_overrideBoxes[i].Text = "None";
                        break;
                    case "AI7":
                        analog_index = curCheckinData[moduleIndex].findAnalog_Alarm_Channel_Index(7);
                        if (analog_index != 255)
                            curCheckinData[moduleIndex].set_RLY_Alarm_Channel(analog_index + 1, (byte)(1 << i));
                        else
                            relay_overrideBoxes[i].Text = "None";
                        break;
                    case "AI8":
                        analog_index = curCheckinData[moduleIndex].findAnalog_Alarm_Channel_Index(8);
                        if (analog_index != 255)
                            curCheckinData[moduleIndex].set_RLY_Alarm_Channel(analog_index + 1, (byte)(1 << i));
                        else
                            relay_overrideBoxes[i].Text = "None";
                        break;
                }
            }
        }

        /// <summary>
        /// Stores failsafe and latch as 1/0 flags for each relay. The latch is stored as 0 whenever
        /// failsafe is off, even if its box is checked.
        /// </summary>
        private void readRelayFailsafeData(int moduleIndex)
        {
            for (int i = 0; i < 4; i++)
            {
                if (relay_failsafeButtons[i].Checked)
                {
                    curCheckinData[moduleIndex].set_RLY_failsafe_enabled(i, (byte)1);
                    if (relay_latchButtons[i].Checked)
                    {
                        curCheckinData[moduleIndex].set_RLY_failsafe_latch_enabled(i, (byte)1);
                    }
                    else
                    {
                        curCheckinData[moduleIndex].set_RLY_failsafe_latch_enabled(i, (byte)0);
                    }
                }
                else
                {
                    curCheckinData[moduleIndex].set_RLY_failsafe_enabled(i, (byte)0);
                    curCheckinData[moduleIndex].set_RLY_failsafe_latch_enabled(i, (byte)0);
                }
            }
        }
        /// <summary>
        /// Writes the flags back and enables each latch box only where failsafe is on, as
        /// failsafe_CheckedChanged does.
        /// </summary>
        private void fillRelayFailsafeData(int moduleIndex)
        {
            foreach (CheckBox button in relay_failsafeButtons)
            {
                button.Checked = false;
            }
            foreach (CheckBox button in relay_latchButtons)
            {
                button.Checked = false;
            }

            for (int i = 0; i < 4; i++)
            {
                if (curCheckinData[moduleIndex].get_RLY_failsafe_enabled(i) != 0)
                {
                    relay_failsafeButtons[i].Checked = true;
                    relay_latchButtons[i].Enabled = true;
                    if (curCheckinData[moduleIndex].get_RLY_failsafe_latch_enabled(i) != 0)
                    {
                        relay_latchButtons[i].Checked = true;
                    }
                    else
                    {
                        relay_latchButtons[i].Checked = false;
                    }
                }
                else
                {
                    relay_failsafeButtons[i].Checked = false;
                    relay_latchButtons[i].Checked = false;
                    relay_latchButtons[i].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Runs only while debounce is not null, and writes the six stored debounce values into its
        /// text boxes.
        /// </summary>
        public void fillDebounceData(int moduleIndex)
        {
            if (debounce != null)
            {
                for (int i = 0; i < 6; i++)
                {
                    debounce.debounce_Values[i].Text = curCheckinData[moduleIndex].getDebounce(i).ToString();
                }
            }
        }

        /// <summary>
        /// Stores six debounce values, capped at 1000. Text that does not parse as ushort becomes
        /// 0. For example, "1500" becomes 1000, and "-5" or an empty box becomes 0. The box text is
        /// corrected to match what is stored.
        /// </summary>
        public void readDebounceData(int moduleIndex)
        {
            if (debounce != null)
            {
                ushort temp;
                for (int i = 0; i < 6; i++)
                {
                    if (ushort.TryParse(debounce.debounce_Values[i].Text, out temp))
                    {
                        if (temp > 1000)
                        {
                            debounce.debounce_Values[i].Text = "1000";
                            curCheckinData[moduleIndex].setDebounce(i, 1000);
                        }
                        else
                        {
                            curCheckinData[moduleIndex].setDebounce(i, temp);
                        }
                    }
                    else
                    {
                        debounce.debounce_Values[i].Text = "0";
                        curCheckinData[moduleIndex].setDebounce(i, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Disables connection, refresh, radio and failsafe settings, the I/O groups, relay
        /// buttons, menu items and the module selectors. While mbcommand pumps events, the user
        /// then cannot start another command or switch module.
        /// </summary>
        public void lockButtons()
        {
            mbcloseButton.Enabled = false;
            mbconnect.Enabled = false;
            forceCheckin.Enabled = false;
            refresh.Enabled = false;

            // Each chained assignment disables both the set button and its input box.
            setradionetwork.Enabled = radionetworkbox.Enabled = false;
            setradiogroup.Enabled = radiogroupbox.Enabled = false;
            setradiorange.Enabled = radiorangebox.Enabled = false;
            setcheckininterval.Enabled = checkinbox.Enabled = false;
            setnodename.Enabled = nodenamebox.Enabled = false;
            setmodbusidBtn.Enabled = modbusidbox.Enabled = false;

            setcommfailsafetimer.Enabled = commfailsafetimer.Enabled = false;
            setmesgfailsafetimer.Enabled = mesgfailsafetimer.Enabled = false;
            setmodfailsafetimer.Enabled = modfailsafetimer.Enabled = false;

            analogBox.Enabled = false;
            digitalBox.Enabled = false;
            relayBox.Enabled = false;
            cryptoBox.Enabled = false;
            cryptoSet.Enabled = false;

            Button[] buttons = {btnrelay1high, btnrelay1low, btnrelay2high, btnrelay2low, btnrelay3high, btnrelay3low, btnrelay4high, btnrelay4low};
            foreach (Button button in buttons)
            {
                button.Enabled = false;
            }

            digitalInputDebounceToolStripMenuItem.Enabled = false;
            zeroCountersToolStripMenuItem.Enabled = false;
            unlatchRelaysToolStripMenuItem.Enabled = false;


            foreach (RadioButton button in moduleButtons)
            {
                button.Enabled = false;
            }


        }
    }
}
