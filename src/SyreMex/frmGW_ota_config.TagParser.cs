/*
 * Decodes one tagged configuration entry from an over-the-air frame's payload and pushes the
 * decoded value into this form's controls, its summary list (through AddOrUpdateListViewItem) and
 * helper dialogs or state objects. parseTag reads a tag byte at the given index, checks that the
 * tag's declared length fits in the rest of the payload, then switches on the tag to read a byte,
 * a 16-bit value, a 32-bit float or a fixed-width string. It returns the number of bytes it
 * consumed, counting the tag byte, or 0 when the tag is unknown, deprecated or does not fit. Some
 * cases depend on state left by earlier tags: scale values check the "Scale A/B Type" summary row,
 * and sensor power status reads the alwaysOn flag set by the sensor on-time tags.
 * RC_getAllParameters exposes the form's full parameter request through the IRemoteConfig
 * interface.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SyreMex;

namespace SyreMex
{
    public partial class frmGW_ota_config : Form, IToolkitForm, IRemoteConfig
    {
        /// <summary>
        /// Parses the entry that starts at index and returns how far to advance: 1 for the tag byte
        /// plus the bytes read. For example, a CHECKIN_SENT tag at index 10 reads its value from
        /// bytes 11 and 12, leaves index at 13 and returns 3. A return of 0 means nothing was
        /// decoded: the index was past the end, the declared length did not fit, or the tag was
        /// unknown or deprecated. Multi-byte numbers other than the Modbus step fields are read
        /// with BitConverter, so they follow the host's byte order.
        /// </summary>
        public int parseTag(ota_frame frame, int index)
        {
            // Never changes in the shown code, so every path that skips the switch returns 0.
            int data = 0;
            // Kept so each case can return the consumed count as index - origIndex, after index
            // has moved past the tag and its value.
            int origIndex = index;

            // Guards the read of the tag byte itself; an index at or past the end of the payload
            // returns 0.
            if (index < frame.payload.Length)
            {
                // The post-increment consumes the tag byte, so from here on index points at the
                // tag's value bytes.
                sfConfig.NCConfigTag Tag = (sfConfig.NCConfigTag)frame.payload[index++];
                // This length is used only for the bounds check below. Each case reads its own
                // fixed width, such as 2 bytes for UInt16 or 4 for a float, whatever length is
                // returned here.
                int length = sfConfig.getLengthfromTag(Tag);

                // The length override applies only when the parent form's configured device type
                // is GW_170_LEVEL. Other device types keep the length from getLengthfromTag.
                if ((int)sfConfig.DeviceType.SFGW_TYPE_GW_170_LEVEL == theParent.configDeviceType)
                {
                    if ((sfConfig.NCConfigTag.SENSOR_ALARM_LOW == Tag)
                            || (sfConfig.NCConfigTag.SENSOR_ALARM_HIGH == Tag))
                    {
                        // Shrinking the length to 2 lets the bounds check accept a frame whose
                        // remaining payload only covers the two bytes the alarm cases actually
                        // read.
                        length = 2; //the on-air tag has a length of 4 for these two tags
                    }
                }

                // Rejects an entry whose value would run past the end of the payload, returning 0
                // instead of throwing inside a case. Example: payload length 12, value starting at
                // index 11 with length 2 gives 13 > 12, so the entry is skipped.
                if (index + length <= frame.payload.Length)
                {
                    // Every case returns directly, so no case falls through. Cases that validate
                    // their value return 1, counting only the tag byte, when the value is rejected
                    // before index is advanced past it.
                    switch (Tag)
                    {

                        case sfConfig.NCConfigTag.CHECKIN_SENT:
                            {
                                // The 16-bit value is consumed before the range check, so an
                                // out-of-range value still returns 3 bytes consumed while leaving
                                // the combo box and list unchanged.
                                UInt16 newvalue = BitConverter.ToUInt16(frame.payload, index); index += 2;

                                // Accepts 5 through 7200. The default branch below displays the
                                // value as seconds.
                                if (newvalue >= 0x5 && newvalue <= 0x1C20)
                                {
                                    // Eight exact values map to fixed combo box positions. Any
                                    // other in-range value is written as free text, for example
                                    // 300 becomes "300 seconds".
                                    switch (newvalue)
                                    {
                                        case 0x5:
                                            checkinbox.SelectedIndex = 6;
                                            break;
                                        case 0x0F:
                                            checkinbox.SelectedIndex = 7;
                                            break;
                                        case 0x3C:
                                            checkinbox.SelectedIndex = 0;
                                            break;
                                        case 0x78:
                                            checkinbox.SelectedIndex = 1;
                                            break;
                                        case 0x10E:
                                            checkinbox.SelectedIndex = 2;
                                            break;
                                        case 0x258:
                                            checkinbox.SelectedIndex = 3;
                                            break;
                                        case 0x708:
                                            checkinbox.SelectedIndex = 4;
                                            break;
                                        case 0xE10:
                                            checkinbox.SelectedIndex = 5;
                                            break;
                                        default:
                                            checkinbox.Text = newvalue.ToString() + " seconds";
                                            break;
                                    }
                                    // The summary row label is taken from item 5 of ncconfiglist,
                                    // so the list must already hold at least six items when this
                                    // runs.
                                    AddOrUpdateListViewItem(ncconfiglist.Items[5].SubItems[0].Text, checkinbox.Text);
                                }
                                return index - origIndex;
                            }

                        case sfConfig.NCConfigTag.CHECKIN_STICK:
                            // The byte is used directly as the combo box index, so only positions
                            // 0 through 7 are accepted. Any other byte leaves index unmoved and
                            // the case returns 1.
                            if (frame.payload[index] >= 0 && frame.payload[index] < 8)
                            {
                                checkinbox.SelectedIndex = frame.payload[index++];
                                AddOrUpdateListViewItem(ncconfiglist.Items[5].SubItems[0].Text, checkinbox.Text);
                            }
                            return index - origIndex;

                        case sfConfig.NCConfigTag.MODBUS_ID:
                            {
                                byte modBusId;
                                // An ID rejected by step.modbusIdIsValid is not consumed, and the
                                // case returns 1. An accepted ID is stored on the parent form as
                                // well as shown in the text box and the list.
                                if (true == step.modbusIdIsValid(frame.payload[index]))
                                {
                                    modBusId = frame.payload[index++];
                                    theParent.configModbusDevice = modBusId;
                                    modbusidbox.Text = modBusId.ToString();
                                    AddOrUpdateListViewItem(ncconfiglist.Items[6].SubItems[0].Text, modBusId.ToString());
                                }
                            }
                            return index - origIndex;

                        case sfConfig.NCConfigTag.RADIO_MODE_SENT:
                            // Only the values 0 and 3 are accepted, and each picks the matching
                            // entry of renvoVik.strRadioMode. Any other value leaves the box
                            // unchanged and returns 1.
                            if ((frame.payload[index] == 0) || (frame.payload[index] == 3))
                            {
                                radiomodebox.Text = (frame.payload[index++] == 0) ? renvoVik.strRadioMode[0] : renvoVik.strRadioMode[3];
                                AddOrUpdateListViewItem("Radio Mode", radiomodebox.Text);
                            }
                            return index - origIndex;

                        case sfConfig.NCConfigTag.SENSOR_PWR_MODE:
                            // Only 0 or 1 are accepted; any other byte is left unconsumed.
                            if ((frame.payload[index] == 0) || (frame.payload[index] == 1))
                            {
                                byte pwrMode = frame.payload[index++];
                                // The mapping is inverted: a wire value of 1 selects combo index
                                // 0, and 0 selects index 1.
                                sensormodebox.SelectedIndex = (pwrMode == 1) ? 0 : 1;
                                AddOrUpdateListViewItem("Sensor Power Mode", sensormodebox.Text);
                                //DCiii only
                                if (lastDevType == (int)sfConfig.DeviceType.SFGW_TYPE_GW_170_LEVEL)
                                {
                                    // The two menu items are shown as alternatives on GW_170_LEVEL
                                    // devices: the HIGH item appears only while the box reads
                                    // "LOW", and the NAMUR item appears otherwise.
                                    setSensorPowerModeHIGHToolStripMenuItem.Visible = (sensormodebox.Text == "LOW");
                                    configureForNAMURToolStripMenuItem.Visible = (sensormodebox.Text != "LOW");
                                }
                            }
                            return index - origIndex;

                        case sfConfig.NCConfigTag.STATE_CHANGE_CHECKIN:
                            {

                                // The byte is consumed whatever the device type, so the entry's
                                // size stays the same even when the display is skipped below.
                                Byte newvalue = frame.payload[index++];

                                // The state change setting is displayed for every device type
                                // except these four.
                                if ((lastDevType != (int)sfConfig.DeviceType.SFGW_TYPE_FLOW_NIVUS)
                                        && (lastDevType != (int)sfConfig.DeviceType.SFGW_TYPE_GW_POINTSCOUT)
                                        && (lastDevType != (int)sfConfig.DeviceType.SFGW_TYPE_MIOM)
                                        && (lastDevType != (int)sfConfig.DeviceType.SFGW_TYPE_MIO))
                                {
                                    // Only a value of exactly 1 selects index 1. Every other
                                    // value, including 2 or 255, selects index 0.
                                    statechangebox.SelectedIndex = (newvalue == 1) ? 1 : 0;
                                    AddOrUpdateListViewItem("State Change Checkin", statechangebox.Text);
                                }

                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.SENSOR_ON_A:
                            {

                                UInt16 newvalue = BitConverter.ToUInt16(frame.payload, index); index += 2;
                                decimal floatvalue = (decimal)newvalue;
                                // The raw value is in twentieths of a second. For example, a raw
                                // 100 becomes 5 seconds and a raw 30 becomes 1.5.
                                decimal result = floatvalue / (decimal)20;

                                // 0xFFFF is treated as a marker rather than a time: 65535 / 20 =
                                // 3276.75, and that result stores an on-time of 0.
                                sensorOnTime = (result == (decimal)0xFFFF / 20) ? 0 : result;

                                // Always-on is shown only when the form supports it. Without
                                // support, the marker value falls through to the else branch and
                                // is displayed as the number 3276.75.
                                if (bSensorAlwaysOnSupported && (result == (decimal)0xFFFF / 20))
                                {
                                    //changing since DCII and DCIII not supporting ALWAYS ON via NC Config
                                    sensoronbox.Text = "";
                                    AddOrUpdateListViewItem("Sensor A On Time (sec)", "Always On");
                                    alwaysonsensor.Checked = true;

                                    // The alwaysOn flag tracks whether sensorpower_Click is
                                    // currently attached. The handler is detached only on the
                                    // first switch into always-on, so a repeated always-on value
                                    // does not try to detach it again.
                                    if (alwaysOn == false)
                                    {
                                        sensorpower.Click -= new EventHandler(sensorpower_Click);
                                    }

                                    // sensorOn is also forced true here, and SENSOR_POWER_STATUS
                                    // later reads both flags to choose its button text and list
                                    // entry.
                                    alwaysOn = true;
                                    sensorOn = true;
                                }
                                else
                                {
                                    sensoronbox.Text = result.ToString();
                                    AddOrUpdateListViewItem("Sensor A On Time (sec)", result.ToString());
                                    alwaysonsensor.Checked = false;
                                    // The handler is reattached only when leaving always-on, which
                                    // keeps it from being subscribed twice when several
                                    // non-always-on values arrive in a row.
                                    if (alwaysOn == true)
                                    {
                                        sensorpower.Click += new EventHandler(sensorpower_Click);
                                    }

                                    // Leaving always-on does not touch sensorOn, which keeps
                                    // whatever value was last set.
                                    alwaysOn = false;
                                }

                                return index - origIndex;

                            }
                        case sfConfig.NCConfigTag.SENSOR_ON_B:
                            {

                                UInt16 newvalue = BitConverter.ToUInt16(frame.payload, index); index += 2;
                                decimal floatvalue = (decimal)newvalue;
                                // Uses the same twentieths-of-a-second scale as sensor A, but has
                                // no always-on marker check, so 0xFFFF is shown as 3276.75.
                                decimal result = floatvalue / (decimal)20;

                                sensorOnTimeB = result;
                                sensoronboxB.Text = result.ToString();
                                AddOrUpdateListViewItem("Sensor B On Time (sec)", result.ToString());

                                //changing since DCII and DCIII not supporting ALWAYS ON via NC Config
                                if (alwaysOn == true)
                                {
                                    // Receiving a channel B on-time also cancels always-on. The
                                    // click handler is reattached under the same guard as in the
                                    // sensor A case.
                                    sensorpower.Click += new EventHandler(sensorpower_Click);
                                }
                                // The chained assignment clears both the checkbox and the flag
                                // that SENSOR_POWER_STATUS checks.
                                alwaysOn = alwaysonsensor.Checked = false;

                                return index - origIndex;

                            }

                        case sfConfig.NCConfigTag.SENSOR_POWER_STATUS:
                            {

                                byte newvalue = frame.payload[index++];

                                // Any nonzero byte counts as powered. The exact value still
                                // matters below for the two-channel devices.
                                if (newvalue > 0)
                                {
                                    sensorOn = true;

                                    if (alwaysOn == true)
                                    {
                                        // The button text depends on the alwaysOn flag from an
                                        // earlier on-time tag, so the on-time tags must be parsed
                                        // before this one to get the right label.
                                        set_sensorpower("Always On");
                                    }
                                    else
                                    {
                                        set_sensorpower("Turn Off");
                                    }
                                }
                                else
                                {
                                    sensorOn = false;
                                    set_sensorpower("Turn On");
                                }

                                if (alwaysOn == true)
                                {
                                    // Always-on takes priority, so this entry is shown even when
                                    // the status byte is 0.
                                    AddOrUpdateListViewItem("Sensor Power", "ALWAYS ON");
                                    
                                }
                                else if (sensorOn == true)
                                {
                                    //QA Testing found the 42 device thinking it had no sensors attached.
                                    //The 42's firmware does not support 2 Channels but responds with both sensor status' being enabled.
                                    //Has to be BEFORE else if, because in this case the sensor power mode is both, we need to check
                                    //the actual connected sensor status and verify
                                    if (lastDevType == (int)sfConfig.DeviceType.SFGW_TYPE_MIIU4v15_3G || lastDevType == (int)sfConfig.DeviceType.SFGW_TYPE_MIIU2v15_3G)
                                    {
                                        //0x02 is channel b
                                        if (newvalue == 0x02)
                                        {
                                            // On these two device types a status of 0x02 is
                                            // reported as channel B. Any other nonzero value, such
                                            // as 0x01 or 0x03, is reported as channel A.
                                            AddOrUpdateListViewItem("Sensor Power", "Ch B ON");
                                        }
                                        else
                                        {
                                            AddOrUpdateListViewItem("Sensor Power", "Ch A ON");
                                        }
                                    }
                                    else
                                    {
                                        // All other device types show a plain "ON" for any nonzero
                                        // status.
                                        AddOrUpdateListViewItem("Sensor Power", "ON");
                                    }

                                  
                                    
                                }
                                else
                                {
                                    AddOrUpdateListViewItem("Sensor Power", "OFF");
                                }

                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.SCALE_TYPE_A:
                            // Accepts only raw values 0, 1 and 4. Other values are left unconsumed
                            // and the case returns 1.
                            if (frame.payload[index] == 0 || frame.payload[index] == 1 || frame.payload[index] == 4)
                            {

                                // The combo box order does not follow the enum order: NONE selects
                                // index 0, LEVEL and LEVEL_3G select index 1, and PRESSURE selects
                                // index 2. Any accepted value that matches none of these falls
                                // into the default and selects index 0.
                                switch (frame.payload[index++])
                                {
                                    case (byte)sfRequest.ScaleTypes.NONE:
                                    default:
                                        scaletypeboxA.SelectedIndex = 0; //none, not relevant
                                        break;
                                    case (byte)sfRequest.ScaleTypes.PRESSURE:
                                        scaletypeboxA.SelectedIndex = 2;
                                        break;
                                    case (byte)sfRequest.ScaleTypes.LEVEL:
                                    case (byte)sfRequest.ScaleTypes.LEVEL_3G:
                                        scaletypeboxA.SelectedIndex = 1;
                                        break;
                                }
                                // This summary row is the one the scale high and low cases look
                                // up, so the type tag should arrive before the value tags for the
                                // "N/A" handling to apply.
                                AddOrUpdateListViewItem("Scale A Type", scaletypeboxA.Text);
                            }
                            return index - origIndex;

                        case sfConfig.NCConfigTag.SCALE_HIGH_A:
                            // When the float scale format is supported, the 16-bit value is
                            // skipped without being read and the case returns 1. In that mode the
                            // MIOM float tags carry the scale values instead.
                            if (!bScaleFloatSupported)
                            {
                                UInt16 newvalue = BitConverter.ToUInt16(frame.payload, index); index += 2;
                                scalehighboxA.Text = newvalue.ToString();
                                // If the "Scale A Type" row has not been added yet, only the text
                                // box is updated and no summary row is written.
                                ListViewItem check = ncconfiglist.FindItemWithText("Scale A Type");
                                if (check != null)
                                {
                                    // A scale type reading "None" makes the value irrelevant, so
                                    // the list shows "N/A" and the text box is cleared even though
                                    // a value was received.
                                    if (check.SubItems[1].Text == "None")
                                    {
                                        AddOrUpdateListViewItem("Scale A High Value", "N/A");
                                        scalehighboxA.Text = "";
                                    }
                                    else
                                        AddOrUpdateListViewItem("Scale A High Value", scalehighboxA.Text);
                                }
                            }
                            return index - origIndex;

                        case sfConfig.NCConfigTag.SCALE_LOW_A:
                            // Works the same way as the scale A high case: it is skipped in float
                            // scale mode and shows "N/A" when the type row reads "None".
                            if (!bScaleFloatSupported)
                            {
                                UInt16 newvalue = BitConverter.ToUInt16(frame.payload, index); index += 2;
                                scalelowboxA.Text = newvalue.ToString();
                                ListViewItem check = ncconfiglist.FindItemWithText("Scale A Type");
                                if (check != null)
                                {
                                    if (check.SubItems[1].Text == "None")
                                    {
                                        AddOrUpdateListViewItem("Scale A Low Value", "N/A");
                                        scalelowboxA.Text = "";
                                    }
                                    else
                                        AddOrUpdateListViewItem("Scale A Low Value", scalelowboxA.Text);
                                }
                            }
                            return index - origIndex;

                        case sfConfig.NCConfigTag.SENSOR_ALARM_HIGH:
                            {
                                // A value of 0 means the alarm is disabled. Any nonzero 16-bit
                                // value is shown as the threshold and enables both the text box
                                // and the checkbox.
                                UInt16 newvalue = BitConverter.ToUInt16(frame.payload, index); index += 2;

                                if (0 == newvalue)
                                {
                                    AddOrUpdateListViewItem("Alarm High Threshold", "Disabled");
                                    alarmAHiVal.Text = "Disabled";
                                    alarmAHiVal.Enabled = false;
                                    chkbxAlarmAHi.Checked = false;
                                }
                                else
                                {
                                    AddOrUpdateListViewItem("Alarm High Threshold", newvalue.ToString());
                                    alarmAHiVal.Text = (newvalue).ToString();
                                    alarmAHiVal.Enabled = true;
                                    chkbxAlarmAHi.Checked = true;
                                }

                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.SENSOR_ALARM_LOW:
                            {
                                // Mirrors the high alarm: 0 disables the low threshold controls,
                                // and any other value enables them with that number.
                                UInt16 newvalue = BitConverter.ToUInt16(frame.payload, index); index += 2;

                                if (0 == newvalue)
                                {
                                    AddOrUpdateListViewItem("Alarm Low Threshold", "Disabled");
                                    alarmALoVal.Text = "Disabled";
                                    alarmALoVal.Enabled = false;
                                    chkbxAlarmALo.Checked = false;
                                }
                                else
                                {
                                    AddOrUpdateListViewItem("Alarm Low Threshold", newvalue.ToString());
                                    alarmALoVal.Text = (newvalue).ToString();
                                    alarmALoVal.Enabled = true;
                                    chkbxAlarmALo.Checked = true;
                                }

                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.SCALE_TYPE_B:
                            // Uses the same accepted values and combo box mapping as SCALE_TYPE_A,
                            // applied to the channel B controls.
                            if (frame.payload[index] == 0 || frame.payload[index] == 1 || frame.payload[index] == 4)
                            {
                                switch (frame.payload[index++])
                                {
                                    case (byte)sfRequest.ScaleTypes.NONE:
                                    default:
                                        scaletypeboxB.SelectedIndex = 0; //none, not relevant
                                        break;
                                    case (byte)sfRequest.ScaleTypes.PRESSURE:
                                        scaletypeboxB.SelectedIndex = 2;
                                        break;
                                    case (byte)sfRequest.ScaleTypes.LEVEL:
                                    case (byte)sfRequest.ScaleTypes.LEVEL_3G:
                                        scaletypeboxB.SelectedIndex = 1;
                                        break;
                                }
                                AddOrUpdateListViewItem("Scale B Type", scaletypeboxB.Text);
                            }
                            return index - origIndex;
                        case sfConfig.NCConfigTag.SCALE_HIGH_B:
                            // Channel B version of the 16-bit scale high handling. It depends on
                            // the "Scale B Type" row being present.
                            if (!bScaleFloatSupported)
                            {
                                UInt16 newvalue = BitConverter.ToUInt16(frame.payload, index); index += 2;
                                scalehighboxB.Text = newvalue.ToString();
                                ListViewItem check = ncconfiglist.FindItemWithText("Scale B Type");
                                if (check != null)
                                {
                                    if (check.SubItems[1].Text == "None")
                                    {
                                        AddOrUpdateListViewItem("Scale B High Value", "N/A");
                                        scalehighboxB.Text = "";
                                    }
                                    else
                                        AddOrUpdateListViewItem("Scale B High Value", scalehighboxB.Text);
                                }
                            }
                            return index - origIndex;
                        case sfConfig.NCConfigTag.SCALE_LOW_B:
                            // Channel B version of the 16-bit scale low handling, with the same
                            // float-mode skip and "None" check.
                            if (!bScaleFloatSupported)
                            {
                                UInt16 newvalue = BitConverter.ToUInt16(frame.payload, index); index += 2;
                                scalelowboxB.Text = newvalue.ToString();
                                ListViewItem check = ncconfiglist.FindItemWithText("Scale B Type");
                                if (check != null)
                                {
                                    if (check.SubItems[1].Text == "None")
                                    {
                                        AddOrUpdateListViewItem("Scale B Low Value", "N/A");
                                        scalelowboxB.Text = "";
                                    }
                                    else
                                        AddOrUpdateListViewItem("Scale B Low Value", scalelowboxB.Text);
                                }
                            }
                            return index - origIndex;
                        // Both tags return 0 like an unknown tag, so even the tag byte is not
                        // counted as consumed.
                        case sfConfig.NCConfigTag.SENSOR_ON_C:
                        case sfConfig.NCConfigTag.SCALE_TYPE_C:
                            // Deprecated
                            return 0;

                        case sfConfig.NCConfigTag.SCALE_LOW_C:
                            {
                                // The 4-byte float goes only to the floatScoutCal form's text box.
                                // Nothing is added to the summary list.
                                float floatvalue = BitConverter.ToSingle(frame.payload, index); index += 4;
                                floatScoutCal.prodLvlCutoff.Text = floatvalue.ToString();

                            }
                            return index - origIndex;
                        case sfConfig.NCConfigTag.SCALE_HIGH_C:
                            {
                                // Same as SCALE_LOW_C but fills the other cutoff box, again with
                                // no list entry.
                                float floatvalue = BitConverter.ToSingle(frame.payload, index); index += 4;
                                floatScoutCal.intLvlCutoff.Text = floatvalue.ToString();
                            }
                            return index - origIndex;

                        case sfConfig.NCConfigTag.NAME:
                            {
                                // The name is a fixed 10-byte field decoded with the system
                                // default encoding. Trailing NUL padding is trimmed, so "ABC"
                                // followed by seven zero bytes becomes "ABC".
                                string name = Encoding.Default.GetString(frame.payload, index, 10).TrimEnd(new char[] { '\0' });
                                index += 10;
                                nodenamebox.Text = name;
                                // An empty name, for example one made only of padding, is listed
                                // as "not set". The row label comes from item 7 of ncconfiglist.
                                AddOrUpdateListViewItem(ncconfiglist.Items[7].SubItems[0].Text, (name == "") ? "not set" : name);
                                return index - origIndex;
                            }
                            
                        case sfConfig.NCConfigTag.MODBUS_BAUD:
                            {
                                byte mbBaud = frame.payload[index++];
                                // The raw byte is passed on as-is; fill_baudbox decides how it
                                // maps to a baud rate selection.
                                fill_baudbox(mbBaud);
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.MODBUS_UART:
                            {
                                byte mbUart = frame.payload[index++];
                                fill_uartbox(mbUart);
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.MODBUS_PAUSE:
                            {
                                byte mbPause = frame.payload[index++];
                                // The wire value is in steps of 50. For example, a byte of 4 gives
                                // 200, and the largest byte, 255, gives 12750.
                                fill_cmdpause(mbPause * 50);
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.MODBUS_TIMEOUT:
                            {
                                byte mbTimeout = frame.payload[index++];
                                // Uses the same ×50 scaling as the pause, so a byte of 10 gives
                                // 500.
                                fill_cmdtimeout(mbTimeout * 50);
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.MODBUS_STEP1:
                        case sfConfig.NCConfigTag.MODBUS_STEP2:
                        case sfConfig.NCConfigTag.MODBUS_STEP3:
                        case sfConfig.NCConfigTag.MODBUS_STEP4:
                        case sfConfig.NCConfigTag.MODBUS_STEP5:
                        case sfConfig.NCConfigTag.MODBUS_STEP6:
                        case sfConfig.NCConfigTag.MODBUS_STEP7:
                        case sfConfig.NCConfigTag.MODBUS_STEP8:
                        case sfConfig.NCConfigTag.MODBUS_STEP9:
                        case sfConfig.NCConfigTag.MODBUS_STEP10:
                        case sfConfig.NCConfigTag.MODBUS_STEP11:
                        case sfConfig.NCConfigTag.MODBUS_STEP12:
                        case sfConfig.NCConfigTag.MODBUS_STEP13:
                        case sfConfig.NCConfigTag.MODBUS_STEP14:
                        case sfConfig.NCConfigTag.MODBUS_STEP15:
                        case sfConfig.NCConfigTag.MODBUS_STEP16:
                        case sfConfig.NCConfigTag.MODBUS_STEP17:
                        case sfConfig.NCConfigTag.MODBUS_STEP18:
                        case sfConfig.NCConfigTag.MODBUS_STEP19:
                        case sfConfig.NCConfigTag.MODBUS_STEP20:
                        case sfConfig.NCConfigTag.MODBUS_STEP21:
                        case sfConfig.NCConfigTag.MODBUS_STEP22:
                        case sfConfig.NCConfigTag.MODBUS_STEP23:
                        case sfConfig.NCConfigTag.MODBUS_STEP24:
                        case sfConfig.NCConfigTag.MODBUS_STEP25:
                        case sfConfig.NCConfigTag.MODBUS_STEP26:
                        case sfConfig.NCConfigTag.MODBUS_STEP27:
                        case sfConfig.NCConfigTag.MODBUS_STEP28:
                        case sfConfig.NCConfigTag.MODBUS_STEP29:
                        case sfConfig.NCConfigTag.MODBUS_STEP30:
                        case sfConfig.NCConfigTag.MODBUS_STEP31:
                        case sfConfig.NCConfigTag.MODBUS_STEP32:
                        case sfConfig.NCConfigTag.MODBUS_STEP33:
                        case sfConfig.NCConfigTag.MODBUS_STEP34:
                            {
                                // The step row is the tag's numeric value minus 24, so the tag
                                // byte 24 would map to row 0 and each later step tag to the next
                                // row.
                                int stepIndex = (byte)((byte)Tag - 24);
                                // The ID byte is consumed before validation. An invalid ID
                                // therefore still needs the remaining bytes of the entry skipped
                                // below.
                                byte mbModbusID = frame.payload[index++];
                                if (step.modbusIdIsValid(mbModbusID))
                                {
                                    if (dgvProgramSteps.Rows[stepIndex] != null)
                                    {
                                        // A valid step entry is 1 ID byte, 1 function code byte, 2
                                        // address bytes and 2 count bytes. With the tag byte, the
                                        // case returns 7.
                                        byte mbFuncCode = frame.payload[index++];
                                        // register address and count arrive big-endian
                                        Array.Reverse(frame.payload, index, 2);
                                        ushort mbRegAddr = BitConverter.ToUInt16(frame.payload, index); index += 2;
                                        Array.Reverse(frame.payload, index, 2);
                                        ushort tempvalue = BitConverter.ToUInt16(frame.payload, index); index += 2;
                                        // A write-single-coil value of 0xFF00 is stored as 1, so
                                        // the step data holds 1 rather than 0xFF00 for that coil
                                        // value.
                                        if (((byte)sfRequest.ModbusFunctionCode.WRITE_SINGLE_COIL == mbFuncCode) &&
                                            (0xFF00 == tempvalue))
                                        {
                                            tempvalue = 1;
                                        }
                                        currSteps[stepIndex].ModbusId = mbModbusID;
                                        currSteps[stepIndex].FuncCode = mbFuncCode;
                                        currSteps[stepIndex].RegAddr = mbRegAddr;
                                        currSteps[stepIndex].RegCount = tempvalue;
                                        // Marks the step as matching what the device reported
                                        // before the grid row is refreshed from it.
                                        currSteps[stepIndex].bIsSynced = true;
                                        fill_stepData(stepIndex, currSteps[stepIndex]);
                                        // Enables the row after this one, so a run of step tags
                                        // reveals the grid rows one by one.
                                        enableNextRow(dgvProgramSteps.Rows[stepIndex]);
                                    }
                                }
                                else
                                {
                                    // Skips the function code, address and count (1 + 2 + 2 bytes)
                                    // so the returned size is 7 for an invalid ID too, and the
                                    // next entry is read from the right place.
                                    index += 5;
                                }
                            }
                            return index - origIndex;

                        case sfConfig.NCConfigTag.CHANNEL1_MODE:
                            {
                                byte newvalue = frame.payload[index++];
                                // 0 selects index 0 and any nonzero value selects index 1.
                                relay1mode.SelectedIndex = (newvalue == 0) ? 0 : 1;
                                AddOrUpdateListViewItem("Channel 1 Mode", relay1mode.Text);

                                // The high and low buttons are enabled only when the mode text is
                                // not "Input", matched by its displayed text.
                                if (relay1mode.Text == "Input")
                                {
                                    btnrelay1high.Enabled = btnrelay1low.Enabled = false;
                                }
                                else
                                {
                                    btnrelay1high.Enabled = btnrelay1low.Enabled = true;
                                }

                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.CHANNEL2_MODE:
                            {

                                Byte newvalue = frame.payload[index++];
                                // Same mapping and button gating as channel 1, applied to the
                                // relay 2 controls.
                                relay2mode.SelectedIndex = (newvalue == 0) ? 0 : 1;
                                AddOrUpdateListViewItem("Channel 2 Mode", relay2mode.Text);

                                if (relay2mode.Text == "Input")
                                {
                                    btnrelay2high.Enabled = btnrelay2low.Enabled = false;
                                }
                                else
                                {
                                    btnrelay2high.Enabled = btnrelay2low.Enabled = true;
                                }

                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.RELAY1_STATUS:
                            {
                                byte newvalue = frame.payload[index++];
                                // Any nonzero byte is shown as energized. The relay status is only
                                // listed and does not change any control.
                                AddOrUpdateListViewItem("Relay 1 State", (newvalue > 0) ? "ENERGIZED" : "DE-ENERGIZED");
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.RELAY2_STATUS:
                            {
                                byte newvalue = frame.payload[index++];
                                AddOrUpdateListViewItem("Relay 2 State", (newvalue > 0) ? "ENERGIZED" : "DE-ENERGIZED");
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.RSD_COMM_FAILSAFE:
                            {
                                byte newvalue = frame.payload[index++];
                                // Zero is shown as "Disabled". Any other byte is shown as its
                                // number, for example 30 becomes "30".
                                string newmode = (newvalue == 0) ? "Disabled" : newvalue.ToString();
                                AddOrUpdateListViewItem("Relay Comm Failsafe", newmode);
                                failsafetimer.Text = newmode;

                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.RSD_MESG_FAILSAFE:
                            {
                                Byte newvalue = frame.payload[index++];
                                // Same zero-means-disabled display as the comm failsafe, written
                                // to the second failsafe box.
                                string newmode = (newvalue == 0) ? "Disabled" : newvalue.ToString();
                                AddOrUpdateListViewItem("Relay Mesg Failsafe", newmode);
                                failsafetimer2.Text = newmode;
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.CHANNEL1_LATCH_DURATION:
                            {
                                Byte newduration = frame.payload[index++];
                                // Channel numbers 1 and 2 are passed explicitly to the shared
                                // stateLatch object, which stores the setting for that channel.
                                stateLatch.setChannelLatchDuration(1, newduration);
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.CHANNEL1_LATCH_STATE:
                            {
                                Byte newlatch = frame.payload[index++];
                                stateLatch.setChannelLatch(1, newlatch);
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.CHANNEL2_LATCH_DURATION:
                            {
                                Byte newduration = frame.payload[index++];
                                stateLatch.setChannelLatchDuration(2, newduration);
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.CHANNEL2_LATCH_STATE:
                            {
                                Byte newlatch = frame.payload[index++];
                                stateLatch.setChannelLatch(2, newlatch);
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.K_FACTOR:
                            {
                                // The 4-byte float is formatted with the current culture's
                                // ToString for both the list and the text box.
                                Single kFactor = BitConverter.ToSingle(frame.payload, index); index += 4;

                                AddOrUpdateListViewItem("K Factor", kFactor.ToString());
                                kfactor.Text = kFactor.ToString();
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.DEBOUNCE1:
                            {
                                // The 16-bit value fills the first debounce box. DEBOUNCE2 below
                                // fills the second.
                                UInt16 rxValue = BitConverter.ToUInt16(frame.payload, index); index += 2;
                                debounce.debounce_Values[0].Text = rxValue.ToString();
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.DEBOUNCE2:
                            {
                                UInt16 rxValue = BitConverter.ToUInt16(frame.payload, index); index += 2;
                                debounce.debounce_Values[1].Text = rxValue.ToString();
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.MIOM_SCALE1_FLOAT_HIGH:
                            {
                                // Unlike the 16-bit scale tags, the float scale tags are applied
                                // whatever bScaleFloatSupported is. They follow the same "None"
                                // check against the "Scale A Type" row.
                                float floatvalue = BitConverter.ToSingle(frame.payload, index); index += 4;

                                scalehighboxA.Text = floatvalue.ToString();
                                ListViewItem check = ncconfiglist.FindItemWithText("Scale A Type");
                                if (check != null)
                                {
                                    if (check.SubItems[1].Text == "None")
                                    {
                                        AddOrUpdateListViewItem("Scale A High Value", "N/A");
                                        scalehighboxA.Text = "";
                                    }
                                    else
                                        AddOrUpdateListViewItem("Scale A High Value", scalehighboxA.Text);
                                }
                                return index - origIndex;
                            }

                        case sfConfig.NCConfigTag.MIOM_SCALE1_FLOAT_LOW:
                            {
                                // Float counterpart of SCALE_LOW_A, always consuming 4 value
                                // bytes.
                                float floatvalue = BitConverter.ToSingle(frame.payload, index); index += 4;

                                scalelowboxA.Text = floatvalue.ToString();
                                ListViewItem check = ncconfiglist.FindItemWithText("Scale A Type");
                                if (check != null)
                                {
                                    if (check.SubItems[1].Text == "None")
                                    {
                                        AddOrUpdateListViewItem("Scale A Low Value", "N/A");
                                        scalelowboxA.Text = "";
                                    }
                                    else
                                        AddOrUpdateListViewItem("Scale A Low Value", scalelowboxA.Text);
                                }
                                return index - origIndex;

                            }

                        case sfConfig.NCConfigTag.MIOM_SCALE2_FLOAT_HIGH:
                            {
                                // Float scale high for channel B. It depends on the "Scale B Type"
                                // row for the "N/A" display.
                                float floatvalue = BitConverter.ToSingle(frame.payload, index); index += 4;
                                scalehighboxB.Text = floatvalue.ToString();
                                ListViewItem check = ncconfiglist.FindItemWithText("Scale B Type");
                                if (check != null)
                                {
                                    if (check.SubItems[1].Text == "None")
                                    {
                                        AddOrUpdateListViewItem("Scale B High Value", "N/A");
                                        scalehighboxB.Text = "";
                                    }
                                    else
                                        AddOrUpdateListViewItem("Scale B High Value", scalehighboxB.Text);
                                }
                                return index - origIndex;
                            }

                        case sfConfig.NCConfigTag.MIOM_SCALE2_FLOAT_LOW:
                            {
                                // Float scale low for channel B, with the same type-row check.
                                float floatvalue = BitConverter.ToSingle(frame.payload, index); index += 4;
                                scalelowboxB.Text = floatvalue.ToString();
                                ListViewItem check = ncconfiglist.FindItemWithText("Scale B Type");
                                if (check != null)
                                {
                                    if (check.SubItems[1].Text == "None")
                                    {
                                        AddOrUpdateListViewItem("Scale B Low Value", "N/A");
                                        scalelowboxB.Text = "";
                                    }
                                    else
                                        AddOrUpdateListViewItem("Scale B Low Value", scalelowboxB.Text);
                                }
                                return index - origIndex;
                            }

                        case sfConfig.NCConfigTag.CHEM_INJ_SPEC_GRAV:
                            {
                                float floatValue = BitConverter.ToSingle(frame.payload, index); index += 4;
                                // The 4 bytes are consumed in every case, but the box is filled
                                // only when the specific gravity form exists and the value is
                                // between 0.1 and 2.0. For example, 1.2 is shown as "1.200", and
                                // 2.5 leaves the box unchanged.
                                if (specGravity != null && floatValue >= 0.1f && floatValue <= 2.0f)
                                {
                                    specGravity.specGravbox.Text = floatValue.ToString("0.000");
                                }

                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.MONITOR_DURATION:
                            {
                                byte duration = frame.payload[index++];
                                // The three monitor tags feed the fastpoll helper directly, with a
                                // byte duration, a 16-bit address and a float threshold. None of
                                // them adds a row to the summary list.
                                fastpoll.setDuration(duration);
                                return index - origIndex;
                            }

                        case sfConfig.NCConfigTag.MONITOR_ADDRESS:
                            {
                                UInt16 address = BitConverter.ToUInt16(frame.payload, index); index += 2;
                                fastpoll.setAddress(address);
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.MONITOR_THRESHOLD:
                            {
                                float threshold = BitConverter.ToSingle(frame.payload, index); index += 4;
                                fastpoll.setThreshold(threshold);
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.SENSOR_CAL_GAIN_FACTOR:
                            {
                                float scale = BitConverter.ToSingle(frame.payload, index); index += 4;
                                // The float is consumed even when no calibration form is open, so
                                // the next entry stays aligned.
                                if (cal != null)
                                {
                                    cal.updateCalScale(scale);
                                }
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.SENSOR_CAL_OFFSET:
                            {
                                // Same consume-then-apply-if-present rule as the gain factor.
                                float offset = BitConverter.ToSingle(frame.payload, index); index += 4;
                                if (cal != null)
                                {
                                    cal.updateCalOffset(offset);
                                }
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.SENSOR_CAL_LOW:
                            {
                                // The low and high values update the calibration form's
                                // uncalibrated displays when that form exists.
                                float low = BitConverter.ToSingle(frame.payload, index); index += 4;
                                if (cal != null)
                                {
                                    cal.updateUncalLowDisplay(low);
                                }
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.SENSOR_CAL_HIGH:
                            {
                                float high = BitConverter.ToSingle(frame.payload, index); index += 4;
                                if (cal != null)
                                {
                                    cal.updateUncalHighDisplay(high);
                                }
                                return index - origIndex;
                            }

                        case sfConfig.NCConfigTag.SENSOR_A_ALARM_HIGH:
                            {
                                // Float form of the channel A high alarm. An exact 0.0 means
                                // disabled. Unlike the 16-bit alarm tags, the list row is written
                                // after the branch from whatever the text box holds.
                                float floatvalue = BitConverter.ToSingle(frame.payload, index); index += 4;

                                if (0 == floatvalue)
                                {
                                    alarmAHiVal.Text = "Disabled";
                                    alarmAHiVal.Enabled = false;
                                    chkbxAlarmAHi.Checked = false;
                                }
                                else
                                {
                                    // The cast keeps the value as a float, which is then formatted
                                    // with the current culture.
                                    float pData = (float)floatvalue;
                                    alarmAHiVal.Text = pData.ToString();
                                    alarmAHiVal.Enabled = true;
                                    chkbxAlarmAHi.Checked = true;
                                }

                                AddOrUpdateListViewItem("Alarm A High", alarmAHiVal.Text);
                                return index - origIndex;
                            }

                        case sfConfig.NCConfigTag.SENSOR_A_ALARM_LOW:
                            {
                                // Channel A low alarm as a float, with 0.0 meaning disabled.
                                float floatvalue = BitConverter.ToSingle(frame.payload, index); index += 4;

                                if (0 == floatvalue)
                                {
                                    alarmALoVal.Text = "Disabled";
                                    alarmALoVal.Enabled = false;
                                    chkbxAlarmALo.Checked = false;
                                }
                                else
                                {
                                    float pData = (float)floatvalue;
                                    alarmALoVal.Text = pData.ToString();
                                    alarmALoVal.Enabled = true;
                                    chkbxAlarmALo.Checked = true;
                                }

                                AddOrUpdateListViewItem("Alarm A Low", alarmALoVal.Text);
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.SENSOR_B_ALARM_HIGH:
                            {
                                // Channel B high alarm, using the channel B text box and checkbox.
                                float floatvalue = BitConverter.ToSingle(frame.payload, index); index += 4;

                                if (0 == floatvalue)
                                {
                                    alarmBHiVal.Text = "Disabled";
                                    alarmBHiVal.Enabled = false;
                                    chkbxAlarmBHi.Checked = false;
                                }
                                else
                                {
                                    float pData = (float)floatvalue;
                                    alarmBHiVal.Text = pData.ToString();
                                    alarmBHiVal.Enabled = true;
                                    chkbxAlarmBHi.Checked = true;
                                }

                                AddOrUpdateListViewItem("Alarm B High", alarmBHiVal.Text);

                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.SENSOR_B_ALARM_LOW:
                            {
                                // Channel B low alarm. The list row mirrors the text box after the
                                // branch, so it reads "Disabled" for 0.0.
                                float floatvalue = BitConverter.ToSingle(frame.payload, index); index += 4;

                                if (0 == floatvalue)
                                {
                                    alarmBLoVal.Text = "Disabled";
                                    alarmBLoVal.Enabled = false;
                                    chkbxAlarmBLo.Checked = false;
                                }
                                else
                                {
                                    float pData = (float)floatvalue;
                                    alarmBLoVal.Text = pData.ToString();
                                    alarmBLoVal.Enabled = true;
                                    chkbxAlarmBLo.Checked = true;
                                    alarmBLoVal.Text = floatvalue.ToString();
                                }


                                AddOrUpdateListViewItem("Alarm B Low", alarmBLoVal.Text);

                                return index - origIndex;

                            }

                        case sfConfig.NCConfigTag.NEGATIVE_DEADBAND:
                            {
                                // A single byte shown as its number. No summary row is written.
                                tbZeroDeadband.Text = frame.payload[index++].ToString();
                                return index - origIndex;
                            }
                        case sfConfig.NCConfigTag.RADIO_STATS:
                            {
                                // Radio stats use two bytes, so a valid entry returns 3. Only a
                                // first byte of exactly 1 checks the enable box, and the second
                                // byte is shown as the interval number.
                                radioStatsConfig.chkRadioStatsEnable.Checked = ((1 == frame.payload[index++]) ? true : false);
                                radioStatsConfig.tbRadioStatsInterval.Text = frame.payload[index++].ToString();
                                return index - origIndex;
                            }
                        default:
                            // Unknown tags return 0 without consuming even the tag byte.
                            return 0;

                    }
                }

            }
            // Reached only when the tag byte or its declared length does not fit in the payload,
            // so the result is 0.
            return data;

        }


        #region IRemoteConfig
        /// <summary>
        /// Fulfils IRemoteConfig by passing straight through to the form's getAllParameters and
        /// returning its result unchanged.
        /// </summary>
        public bool RC_getAllParameters()
        {
            return getAllParameters();
        }
        #endregion
    }

}
