/*
 * Drives a serially connected sensor node from the form: it sends text commands, waits for each to
 * finish, reads the node's settings into the a2configlist view and writes new settings back.
 * SendCommand is the core: it stores the pending command in curCommand, sends the string and pumps
 * window messages until curCommand becomes NONE or ABORT or the timeout passes. Every read or
 * write method locks the controls, runs a fixed chain of SendCommand calls in which any failure
 * stops the chain, then unlocks them. The shared state is sent_type, the *_supported flags and the
 * enabled state of offlineButton, and it decides which commands are sent and which controls
 * unlockButtons enables. Rows of a2configlist are addressed by fixed index, so the row order must
 * stay in step with the indexes used here.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Management;


namespace SyreMex
{
    /// <summary>
    /// offical documentation : http://www.mindfusion.eu/diagramming-dotnet.html
    /// </summary>
    public partial class frmSentinel : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {

        
        /// <summary>  
        /// send a command and block until that command has been recieved from the device 
        ///  @param cmd : the command being sent;
        /// </summary>
        public bool SendCommand(SerialCommand cmd, string cmdstring, int timeout)
        {
            // A closed port returns false at once and sends nothing, so callers cannot tell this
            // case from a timeout by the return value alone.
            if (serialPort.IsOpen)
            {
                // The timeout is in whole seconds, so a timeout of 5 gives a deadline five seconds
                // after this moment.
                DateTime dt = DateTime.Now.AddSeconds(timeout);
                // curCommand is set before the string goes out, so the wait loop below watches the
                // command just sent and not an earlier one.
                curCommand = cmd;

                SendString(cmdstring);

                // NONE means the command finished and ABORT means it was cancelled; any other
                // value, including the command itself, keeps the loop waiting.
                while (curCommand != SerialCommand.NONE && curCommand != SerialCommand.ABORT)
                {
                    // Pumping messages keeps the form responsive during the wait and lets a second
                    // click on the report button run a2forcecheckin_Click, which sets ABORT and
                    // ends this loop. The loop does not sleep, so it keeps a CPU core busy until
                    // it exits.
                    Application.DoEvents();

                    // The deadline is checked on each pass, so a command that never completes ends
                    // the wait after the timeout instead of hanging the form.
                    if (DateTime.Now >= dt)
                        break;
                }

                // On timeout curCommand still holds the command that was sent, which is why each
                // caller sets it back to NONE in its failure branch. If it stayed set, the next
                // click on the report button would take the cancel path.
                if ((DateTime.Now >= dt) || (curCommand == SerialCommand.ABORT))
                {
                    return false;
                }
                else
                    return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rows 16, 17 and 18 of a2configlist hold the scale type, low end and high end. The type
        /// argument is only compared with "None"; the unit shown comes from sent_type. For example,
        /// type "4-20mA", low "0" and high "100" on a 4-20mA node give the rows "4-20mA", "4mA=0"
        /// and "20mA=100", and the same values on a 1-5V node give "1-5V", "1V=0" and "5V=100".
        /// </summary>
        private void set_scaleboxA(string type, string high, string low)
        {
            if (type != "None" && sent_type == SentinelType.ANALOG_4_20mA)
            {
                a2configlist.Items[16].SubItems[1].Text = "4-20mA";
                // Index 1 is the scaled entry for both analog types and index 0 is "None", the
                // same index the else branch selects.
                scaletypeboxA.SelectedIndex = 1;
                a2configlist.Items[17].SubItems[1].Text = "4mA=" + low;
                scalelowboxA.Text = low;
                a2configlist.Items[18].SubItems[1].Text = "20mA=" + high;
                scalehighboxA.Text = high;
            }
            else if (type != "None" && sent_type == SentinelType.ANALOG_1_5V)
            {
                a2configlist.Items[16].SubItems[1].Text = "1-5V";
                scaletypeboxA.SelectedIndex = 1;
                a2configlist.Items[17].SubItems[1].Text = "1V=" + low;
                scalelowboxA.Text = low;
                a2configlist.Items[18].SubItems[1].Text = "5V=" + high;
                scalehighboxA.Text = high;
            }
            else
            {
                // Any other sensor type, or type "None", clears the edit boxes and shows N/A, so a
                // digital or turbine node never shows scale values here.
                a2configlist.Items[16].SubItems[1].Text = "None";
                scaletypeboxA.SelectedIndex = 0;
                a2configlist.Items[17].SubItems[1].Text = "N/A";
                scalelowboxA.Text = "";
                a2configlist.Items[18].SubItems[1].Text = "N/A";
                scalehighboxA.Text = "";

            }
        }

        private void set_radiogroupbox(int group)
        {
            // Row 10 always shows the raw group number, even when the combo box below cannot
            // select it.
            a2configlist.Items[10].SubItems[1].Text = group.ToString();
            // The combo index is taken to equal the group number, so group 3 selects the fourth
            // entry.
            if (group >= 0 && group < radiogroupbox.Items.Count)
            {
                radiogroupbox.SelectedIndex = group;
            }
            else
            {
                // A group outside the list is typed in only when the box accepts free text; a
                // drop-down list cannot show it, so its selection is cleared.
                if (radiogroupbox.DropDownStyle == ComboBoxStyle.DropDown)
                {
                    radiogroupbox.Text = group.ToString();
                }
                else
                {
                    radiogroupbox.SelectedIndex = -1;
                }
            }
        }

        private void set_radionetworkbox(int net)
        {
            // The device numbers networks from 16, the reverse of the 16 + netNo used in
            // setRadioNetworkandGroup. For example, net 19 gives 3 and net 24 wraps to 0. A net
            // below 16 such as 10 gives -6, because the C# remainder keeps the sign, so it fails
            // the check below and neither the combo box nor row 9 changes.
            int netNo = (net - 16) % 8;
            if (netNo >= 0 && netNo < radionetworkbox.Items.Count)
            {
                radionetworkbox.SelectedIndex = netNo;
                a2configlist.Items[9].SubItems[1].Text = netNo.ToString();
            }
        }


        /// <summary>  
        /// disable all UI controls 
        /// </summary>
        public void lockButtons()
        {
            // Each button that sends a command is disabled so that no second command sequence can
            // start while SendCommand is pumping messages.
            a2closeButton.Enabled = false;
            a2connect.Enabled = false;
            a2forcecheckin.Enabled = false;
            hartforcecheckin.Enabled = false;
            d2forcecheckin.Enabled = false;
            turbineforcecheckin.Enabled = false;
            setcheckininterval.Enabled = false;
            modbusidbox.Enabled = setmodbusidBtn.Enabled = false;
            nodenamebox.Enabled = setnodename.Enabled = false;
            setradio.Enabled = radionetworkbox.Enabled = radiogroupbox.Enabled = false;
            setradiomode.Enabled = false;
            setsensorontime.Enabled = false;
            setsensormode.Enabled = false;
            statechangebox.Enabled = setstatechange.Enabled = false;
            digitalInputDebounceToolStripMenuItem.Enabled = false;
            // The scale type and range boxes are disabled together with their button, so a
            // half-edited range cannot be sent.
            setscalevaluesA.Enabled = scaletypeboxA.Enabled = scalelowboxA.Enabled = scalehighboxA.Enabled = false;

            kfactor.Enabled = setkfactor.Enabled = false;

            cryptoBox.Enabled = false;
            cryptoSet.Enabled = false;

            gbAlarmThresholds.Enabled = false;
            btnSetAlarmThresholds.Enabled = false;

            gbHartAlarmSettings.Enabled = false;
            btnSetHartAlarmSettings.Enabled = false;

            // Analog nodes keep sensorcurrent enabled while locked. sensoronbox, alwaysonsensor
            // and sensormodebox are not touched here.
            if (sent_type != SentinelType.ANALOG_4_20mA && sent_type != SentinelType.ANALOG_1_5V)
                sensorcurrent.Enabled = false;

        }

        /// <summary>  
        /// activate all relevent UI controls 
        /// </summary>
        public void unlockButtons()
        {
            // Buttons that send to the device are enabled only while offlineButton is disabled.
            // The edit boxes below are enabled in either state, so values can be edited even when
            // they cannot be sent.
            if (offlineButton.Enabled == false)
            {
                a2closeButton.Enabled = true;
                a2connect.Enabled = true;
                a2forcecheckin.Enabled = true;
                hartforcecheckin.Enabled = true;
                d2forcecheckin.Enabled = true;
                turbineforcecheckin.Enabled = true;
                setcheckininterval.Enabled = true;
                setmodbusidBtn.Enabled = true;
                setnodename.Enabled = true;
                setradio.Enabled = true;
                setradiomode.Enabled = true;
                setkfactor.Enabled = true;

                btnSetAlarmThresholds.Enabled = true;
                btnSetHartAlarmSettings.Enabled = true;

                cryptoSet.Enabled = true;
            }
            modbusidbox.Enabled = true;
            nodenamebox.Enabled = true;
            radionetworkbox.Enabled = true;
            radiogroupbox.Enabled = true;
            kfactor.Enabled = true;
            cryptoBox.Enabled = true;
            // This branch covers analog and HART nodes, that is every type except DIGITAL and
            // TURBINE_METER; state-change settings apply only to digital inputs.
            if (sent_type != SentinelType.DIGITAL && sent_type != SentinelType.TURBINE_METER)
            {
                statechangebox.Enabled = setstatechange.Enabled = false;
                // When alwaysOn is set the on-time box stays as it is, since a fixed on-time does
                // not apply.
                if (!alwaysOn)
                    sensoronbox.Enabled = true;
                alwaysonsensor.Enabled = true;

                if (offlineButton.Enabled == false)
                {
                    setsensorontime.Enabled = true;
                }
                // Only HART and 1-5V nodes let the user pick the sensor power mode.
                if (sent_type == SentinelType.HART || sent_type == SentinelType.ANALOG_1_5V)
                {
                    sensormodebox.Enabled = true;
                    if (offlineButton.Enabled == false)
                    {
                        setsensormode.Enabled = true;
                    }
                }
                else
                {
                    // A 4-20mA node gets a fixed mode: the box is locked, and an empty box is
                    // filled with "HIGH" so the menu choice below has a value to test.
                    setsensormode.Enabled = sensormodebox.Enabled = false;
                    if (sensormodebox.Text == "")
                    {
                        sensormodebox.Text = "HIGH";
                    }
                    // The two menu items are alternatives: a LOW node is offered the switch to
                    // high power, and any other value is offered the NAMUR setup.
                    if (sensormodebox.Text == "LOW")
                    {
                        setSensorPowerModeHighToolStripMenuItem.Visible = true;
                        configureForNAMURToolStripMenuItem.Visible = false;
                    }
                    else
                    {
                        setSensorPowerModeHighToolStripMenuItem.Visible = false;
                        configureForNAMURToolStripMenuItem.Visible = true;
                    }
                }
            }
            else
            {
                // Digital and turbine nodes share this branch; only digital nodes get the
                // state-change box and, when the node reports support, the debounce menu.
                if (sent_type == SentinelType.DIGITAL)
                {
                    statechangebox.Enabled = true;
                    if (offlineButton.Enabled == false)
                    {
                        setstatechange.Enabled = true;
                    }

                    if (debounce_supported == true)
                    {
                        digitalInputDebounceToolStripMenuItem.Enabled = true;
                    }
                }
                alwaysonsensor.Enabled = false;
                sensoronbox.Enabled = false;
                sensormodebox.Enabled = false;
                // The on-time and mode buttons are enabled here even though their boxes above are
                // disabled.
                if (offlineButton.Enabled == false)
                    setsensorontime.Enabled = setsensormode.Enabled = true;
            }
            if (sent_type == SentinelType.ANALOG_4_20mA || sent_type == SentinelType.ANALOG_1_5V)
            {
                sensorcurrent.Enabled = true;
                scaletypeboxA.Enabled = scalelowboxA.Enabled = scalehighboxA.Enabled = true;

                if (offlineButton.Enabled == false)
                    setscalevaluesA.Enabled = true;

                // The alarm threshold group opens when the node supports alarms, or whenever
                // offlineButton is enabled, whatever the node reported.
                if (alarms_supported || offlineButton.Enabled)
                {
                    gbAlarmThresholds.Enabled = true;
                }
            }
            else if (sent_type == SentinelType.HART)
            {
                setscalevaluesA.Enabled = scaletypeboxA.Enabled = scalelowboxA.Enabled = scalehighboxA.Enabled = false;

                if (alarms_supported || offlineButton.Enabled)
                {
                    gbHartAlarmSettings.Enabled = true;
                    // The HART alarm source applies only when a high or low alarm is checked. The
                    // alarm interval also needs alwaysOn or the offlineButton state, so a HART
                    // node that is not always on cannot set the interval while online.
                    lblHartSource.Enabled = chkbxAlarmHi2.Checked || chkbxAlarmLo2.Checked;
                    cbHartSource.Enabled = chkbxAlarmHi2.Checked || chkbxAlarmLo2.Checked;
                    lblAlarmInterval.Enabled = (chkbxAlarmHi2.Checked || chkbxAlarmLo2.Checked) &&
                    (alwaysOn || offlineButton.Enabled);
                    cbAlarmInterval.Enabled = (chkbxAlarmHi2.Checked || chkbxAlarmLo2.Checked) &&
                    (alwaysOn || offlineButton.Enabled);
                }
            }
            else
            {
                // Digital and turbine nodes have no scaling and no alarm thresholds, so both alarm
                // groups are closed.
                setscalevaluesA.Enabled = scaletypeboxA.Enabled = scalelowboxA.Enabled = scalehighboxA.Enabled = false;

                gbAlarmThresholds.Enabled = false;
                gbHartAlarmSettings.Enabled = false;

            }
        }

        /// <summary>  
        /// add or update simple configuration list 
        /// </summary>
        public void AddOrUpdateListViewItem(string item, string sub_item)
        {
            // FindItemWithText matches items by leading text, so a name that is the start of an
            // existing row's name finds that row instead of adding a new one.
            ListViewItem i = a2configlist.FindItemWithText(item);

            if (i == null)
            {
                // A new row gets its value as the second column, the same SubItems[1] that the
                // update branch writes.
                i = a2configlist.Items.Add(item);
                i.SubItems.Add(sub_item);

                // Columns are resized only when a row is added, first to fit the contents and then
                // to fit the header text; plain updates keep the current widths.
                a2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                a2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            else
                i.SubItems[1].Text = sub_item;
        }

        /// <summary>  
        /// remove an item from the simple configuration list
        /// </summary>
        public void RemoveListViewItem(string item)
        {
            // A name that is not found leaves the list unchanged.
            ListViewItem i = a2configlist.FindItemWithText(item);

            if (i != null)
                a2configlist.Items.Remove(i);
        }

        

        /// <summary>  
        /// handle Clicks on the connect button by calling connectupdate
        /// </summary>
        private void a2connect_Click(object sender, System.EventArgs e)
        {
            ConnectUpdate();
         
            
        }
        /// <summary>  
        /// read the configuration of the connected device
        /// </summary>
        public bool ConnectUpdate()
        {
          

            // A closed port returns false without locking the controls or clearing the list.
            if (serialPort.IsOpen)
            {
                // The controls stay locked from here until one of the unlockButtons calls on each
                // exit path below.
                lockButtons();

                // Every value is reset first, so a row the sequence does not reach shows "Unknown"
                // and not a value left from an earlier node.
                for (int i = 0; i < a2configlist.Items.Count; i++)
                    a2configlist.Items[i].SubItems[1].Text = "Unknown";

                // The feature flags are cleared before the queries. The branches below test
                // alarms_supported, adaptive_reporting_supported, state_change_checkin_supported,
                // debounce_supported and encryption_supported to decide which commands to send.
                // state_change_latch_supported and SpecificGravitySupported are not reset here.
                checkin_seconds_supported = false;
                state_change_checkin_supported = false;
                adaptive_reporting_supported = false;
                debounce_supported = false;
                // Encryption starts as supported and cryptoOn as enabled; only a failed info query
                // below turns both off.
                encryption_supported = true;
                cryptoOn.Enabled = true;

                foundBadFirmware = false;
                sffs_supported = false;

                alarms_supported = false;

                

                SendString("");

                a2statuslabel.Text = "Getting version numbers...";
                // The info query is the only step that tells a user abort apart from a timeout,
                // and the only failure that also disables the encryption controls.
                if (false == SendCommand(SerialCommand.INFO, "info", 5))
                {
                    if (curCommand == SerialCommand.ABORT)
                        a2statuslabel.Text = "Process was aborted";
                    else
                        a2statuslabel.Text = "Timed out getting version numbers";
                    // SendCommand leaves curCommand at INFO or ABORT on failure, so it is set back
                    // to NONE here, letting later commands and the report button see an idle link.
                    curCommand = SerialCommand.NONE;

                    encryption_supported = false;
                    cryptoOn.Checked = false;
                    cryptoOn.Enabled = false;
                    
                    unlockButtons();
                    return false;
                }

                // From here on each query that fails sets the status text, sets curCommand back to
                // NONE, unlocks the controls and returns false, so later rows keep "Unknown".
                a2statuslabel.Text = "Getting node ID...";
                if (SendCommand(SerialCommand.LIST, "program list", 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out getting node ID";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                a2statuslabel.Text = "Getting node name...";
                if (SendCommand(SerialCommand.DEVNAME, "program devname", 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out getting node name";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // Analog nodes read their scale, then both alarm thresholds only when alarms are
                // supported; otherwise the alarm rows 19 and 20 show N/A.
                if (sent_type == SentinelType.ANALOG_4_20mA || sent_type == SentinelType.ANALOG_1_5V)
                {
                    a2statuslabel.Text = "Getting sensor scale values...";
                    if (SendCommand(SerialCommand.SCALE, "scale", 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out getting sensor scale settings";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    if (alarms_supported)
                    {
                        a2statuslabel.Text = "Getting sensor high alarm...";
                        if (SendCommand(SerialCommand.SENSOR_ALARM1, "sensor alarm1", 5))
                        {
                            a2statuslabel.Text = "Success";
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out getting sensor high alarm";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }

                        a2statuslabel.Text = "Getting sensor low alarm...";
                        if (SendCommand(SerialCommand.SENSOR_ALARM2, "sensor alarm2", 5))
                        {
                            a2statuslabel.Text = "Success";
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out getting sensor low alarm";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }
                    }
                    else
                    {
                        a2configlist.Items[19].SubItems[1].Text = "N/A";
                        a2configlist.Items[20].SubItems[1].Text = "N/A";
                    }
                }
                else if (sent_type == SentinelType.HART)
                {
                    // HART nodes read both alarms, the alarm source and the alarm interval when
                    // alarms are supported. Without support, rows 19, 20, 22 and 23 show N/A.
                    if (alarms_supported)
                    {
                        a2statuslabel.Text = "Getting sensor high alarm...";
                        if (SendCommand(SerialCommand.SENSOR_ALARM1, "sensor alarm1", 5))
                        {
                            a2statuslabel.Text = "Success";
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out getting sensor high alarm";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }

                        a2statuslabel.Text = "Getting sensor low alarm...";
                        if (SendCommand(SerialCommand.SENSOR_ALARM2, "sensor alarm2", 5))
                        {
                            a2statuslabel.Text = "Success";
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out getting sensor low alarm";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }
                        a2statuslabel.Text = "Getting alarm source...";
                        if (SendCommand(SerialCommand.HART_ALARM_SOURCE, "hart alarmsource", 5))
                        {
                            a2statuslabel.Text = "Success";
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out getting alarm source";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }
                        a2statuslabel.Text = "Getting alarmInterval...";
                        if (SendCommand(SerialCommand.PROGRAM_ALARM_INTERVAL, "program alarmInterval", 5))
                        {
                            a2statuslabel.Text = "Success";
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out getting alarmInterval";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }
                    }
                    else
                    {
                        a2configlist.Items[19].SubItems[1].Text = "N/A";
                        a2configlist.Items[20].SubItems[1].Text = "N/A";
                        a2configlist.Items[23].SubItems[1].Text = "N/A";
                        a2configlist.Items[22].SubItems[1].Text = "N/A";
                    }
                    // HART nodes have no analog scale, so the scale rows 16 to 18 show N/A in
                    // either case.
                    a2configlist.Items[16].SubItems[1].Text = "N/A";
                    a2configlist.Items[17].SubItems[1].Text = "N/A";
                    a2configlist.Items[18].SubItems[1].Text = "N/A";
                }
                else
                {
                    // Digital and turbine nodes have neither scale nor alarm rows.
                    a2configlist.Items[16].SubItems[1].Text = "N/A";
                    a2configlist.Items[17].SubItems[1].Text = "N/A";
                    a2configlist.Items[18].SubItems[1].Text = "N/A";
                    a2configlist.Items[19].SubItems[1].Text = "N/A";
                    a2configlist.Items[20].SubItems[1].Text = "N/A";
                }

                a2statuslabel.Text = "Getting checkin interval...";
                if (SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin", 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out getting checkin interval";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // Row 21 separates the two cases: "not supported" when the node lacks adaptive
                // reporting, and N/A when it has it but is not an analog or HART type.
                if (adaptive_reporting_supported == true)
                {
                    if (sent_type == SentinelType.ANALOG_4_20mA || sent_type == SentinelType.ANALOG_1_5V || sent_type == SentinelType.HART)
                    {
                        a2statuslabel.Text = "Reading adaptive reporting settings";
                        if (SendCommand(SerialCommand.MONITOR, "monitor", 5))
                        {
                            a2statuslabel.Text = "Success";
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out reading adaptive reporting settings";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }
                    }
                    else
                    {
                        a2configlist.Items[21].SubItems[1].Text = "N/A";
                    }
                }
                else
                {
                    a2configlist.Items[21].SubItems[1].Text = "not supported";
                }

                // Only analog and HART nodes have a sensor voltage mode; for other types row 15
                // shows N/A.
                if (sent_type == SentinelType.ANALOG_4_20mA || sent_type == SentinelType.ANALOG_1_5V || sent_type == SentinelType.HART)
                {
                    a2statuslabel.Text = "Getting sensor voltage mode...";
                    if (SendCommand(SerialCommand.SENSOR_MODE, "sensor mode", 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out getting sensor voltage mode";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                else
                {
                    a2configlist.Items[15].SubItems[1].Text = "N/A";
                }

                // Row 13 shows N/A unless the node is digital and supports state-change check-in.
                if ((sent_type == SentinelType.DIGITAL) && state_change_checkin_supported == true)
                {
                    a2statuslabel.Text = "Getting state change checkin mode";
                    if (SendCommand(SerialCommand.STATECHANGE, "program statechange", 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out getting state change checkin mode";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                else
                {
                    a2configlist.Items[13].SubItems[1].Text = "N/A";
                }

                // The latch query has no fallback row, so when it is skipped nothing in the list
                // is changed.
                if ((sent_type == SentinelType.DIGITAL) && state_change_latch_supported)
                {
                    a2statuslabel.Text = "Getting state latch settings";
                    if (SendCommand(SerialCommand.STATELATCH, "program statelatch", 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out getting state latch settings";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                if ((sent_type == SentinelType.DIGITAL) && debounce_supported)
                {
                    a2statuslabel.Text = "Getting debounce values...";
                    if (SendCommand(SerialCommand.PROGRAM_DEBOUNCE, "program debounce", 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out getting debounce values";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                // Only turbine meters have a K factor to read.
                if (sent_type == SentinelType.TURBINE_METER)
                {
                    a2statuslabel.Text = "Getting turbine meter K factor";
                    if (SendCommand(SerialCommand.PROGRAM_KFACTOR, "program kfactor", 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out getting turbine meter K factor";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                if ((sent_type == SentinelType.ANALOG_4_20mA || sent_type == SentinelType.ANALOG_1_5V))
                {
                    // Specific gravity is read only for analog nodes whose
                    // SpecificGravitySupported flag is set.
                    if (SpecificGravitySupported)
                    {
                        a2statuslabel.Text = "Getting specific gravity";
                        if (SendCommand(SerialCommand.PROGRAM_SPECGRAV, "program specgrav", 5))
                        {
                            a2statuslabel.Text = "Success";
                        }
                        else
                        {
                            a2statuslabel.Text = "Timed out getting specific gravity";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }
                    }
                }
                
                // The radio check runs for every node type, after all the sensor-specific reads.
                a2statuslabel.Text = "Checking Radio Connection...";
                if (SendCommand(SerialCommand.RADIO, "radio", 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out checking radio connection";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // Radio calibration is read only when this saved setting is on. No status text is
                // set before it, so the label still shows the previous "Success" while it runs.
                if (Properties.Settings.Default.unlockedFenleTec)
                {
                    if (SendCommand(SerialCommand.RADIO_CAL, "radio cal", 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out checking radio calibration";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                // The key is read only while encryption_supported is still true.
                if (encryption_supported)
                {
                    a2statuslabel.Text = "Getting encryption key...";
                    if (SendCommand(SerialCommand.RADIO_KEY, "radio key", 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out getting encryption key";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                // Radio settings are read last, so a timeout in any earlier step leaves the radio
                // rows at "Unknown".
                a2statuslabel.Text = "Getting radio settings...";
                if (SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out getting radio settings";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

            
                // Controls are unlocked before the message box, so the form is ready again when
                // the user dismisses it.
                unlockButtons();

                // Row 1 shows the Modbus ID and holds "Invalid" when the DIP switch gives an ID
                // outside 1 to 240, the same range setModbusID accepts. The connection still
                // counts as a success.
                if (a2configlist.Items[1].SubItems[1].Text == "Invalid")
                {
                    MessageBox.Show("The DIP switch is set to an Invalid Modbus ID. Please set it to a valid Modbus ID and reboot the device.\n\nValid Modbus IDs are 1 to 240.",
                        "Invalid Modbus ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return true;
            }
            else
            {
                return false;
            }
        }
      
        /// <summary>  
        /// restore Update Reported Sensor Values button text
        /// </summary>
        private void restoreUpdateButton(bool bRestore)
        {
            // The normal button texts, used when bRestore is true.
            String strRestore = "Update Reported Sensor Values";
            String strRestoreHart = "Update Reported Sensor and HART Values";

            // With bRestore false the report button becomes a cancel button for the report that is
            // running.
            if (bRestore == false)
            {
                strRestore = "Cancel report";
                strRestoreHart = "Cancel report";
            }

            if (sent_type == SentinelType.ANALOG_4_20mA || sent_type == SentinelType.ANALOG_1_5V) 
            {
                a2forcecheckin.Text = strRestore;
                // The button is enabled in both states. It is re-enabled even after lockButtons
                // disabled it, which is what lets the same button cancel a running report.
                a2forcecheckin.Enabled = true;
		    }
		    else if (sent_type == SentinelType.HART) 
            {
                hartforcecheckin.Text = strRestoreHart;
                hartforcecheckin.Enabled = true;
                hart2forcecheckin.Text = strRestoreHart;
                hart2forcecheckin.Enabled = true;

                if (bRestore == false)  // clear settings if we are cancelling
                {
                    // The HART value column, column 2, is reset to "Unknown" on every row but the
                    // last in both report lists, so values from an aborted report are not shown.
                    for (int i = 0; i < hartreportlist.Items.Count - 1; i++)
                    {
                        hartreportlist.Items[i].SubItems[2].Text = "Unknown";
                    }

                    for (int i = 0; i < hart2reportlist.Items.Count - 1; i++)
                    {
                        hart2reportlist.Items[i].SubItems[2].Text = "Unknown";
                    }
                
                }
            }
		    else if (sent_type == SentinelType.DIGITAL) 
            {
                d2forcecheckin.Text = strRestore;
                d2forcecheckin.Enabled = true;
		    }
		    else if (sent_type == SentinelType.TURBINE_METER) 
            {
                turbineforcecheckin.Text = strRestore;
                turbineforcecheckin.Enabled = true;
            }
        }

        /// <summary>  
        /// handle Clicks on the Run Report button by running a report or cancelling the running one
        /// </summary>
        private void a2forcecheckin_Click(object sender, System.EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                // An idle link starts a report. While a report runs, this handler is entered again
                // through the message pumping in SendCommand, and the else branch cancels it.
                if (curCommand == SerialCommand.NONE)
                {
                    lockButtons();
                    a2statuslabel.Text = "Running report...";

                    // Changes the button to its cancel text and re-enables it after lockButtons
                    // disabled it.
                    restoreUpdateButton(false);

                    // The wait covers the sensor on-time plus five seconds; for example, an
                    // on-time of 30 waits up to 35 seconds. A fractional sum is truncated by the
                    // int cast.
                    if (SendCommand(SerialCommand.CHECKIN, "checkin", (int)(sensorOnTime + 5)))
                    {
                        // HART nodes need a second query to fetch the HART values after the
                        // check-in. Other types are done once the check-in completes.
                        if (sent_type == SentinelType.HART)
                        {
                            a2statuslabel.Text = "Reading HART values...";
                            if (SendCommand(SerialCommand.HART_SHOW, "hart show", 5))
                            {
                                a2statuslabel.Text = "Success";
                            }
                            else
                            {
                                if (curCommand == SerialCommand.ABORT)
                                    a2statuslabel.Text = "Process was aborted";
                                else
                                    a2statuslabel.Text = "Timed out reading HART values";

                                // Clears the leftover HART_SHOW or ABORT, so the next click starts
                                // a report instead of cancelling one.
                                curCommand = SerialCommand.NONE;
                            }
                        }
                        else
                        {
                            a2statuslabel.Text = "Success";
                        }
                    }
                    else
                    {
                        if (curCommand == SerialCommand.ABORT)
                            a2statuslabel.Text = "Process was aborted";
                        else
                            a2statuslabel.Text = "Timed out running report";

                        curCommand = SerialCommand.NONE;
                    }
                            
                    unlockButtons();
                }
                else
                {
                    // Setting ABORT ends the wait loop in the outer SendCommand; that outer call
                    // then returns false and reports "Process was aborted".
                    curCommand = SerialCommand.ABORT;
                    a2statuslabel.Text = "Cancelled running report";
                }
                // Runs in both branches. In the cancel branch it runs inside the nested click,
                // before the outer report call has finished.
                restoreUpdateButton(true);

            }
        }

        /// <summary>  
        /// handle Clicks on the set modbus ID button by calling setModbusID
        /// </summary>
        private void setmodbusidBtn_Click(object sender, System.EventArgs e)
        {
            setModbusID();
        }

        /// <summary>  
        /// try to set the Modbus ID to whatever number is in the text field
        /// </summary>
        public bool setModbusID()
        {
            if (serialPort.IsOpen)
            {
                int modbusid;

                // Text that is not a whole number is rejected before anything is sent, and the
                // controls stay unlocked.
                if (false == int.TryParse(modbusidbox.Text, out modbusid))
                {
                    a2statuslabel.Text = "Invalid Modbus ID";
                    return false;
                }
                else if (modbusid < 1 || modbusid > 240)
                {
                    a2statuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                    return false;
                }
                else
                {
                    lockButtons();
                    a2statuslabel.Text = "Setting Modbus ID...";
                    if (SendCommand(SerialCommand.ID, "program id " + modbusid.ToString(), 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out setting Modbus ID";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    a2statuslabel.Text = "Getting Modbus ID...";
                    // The ID is read back after it is written. After the read, the box should show
                    // the ID the device actually uses.
                    if (SendCommand(SerialCommand.LIST, "program list", 5))
                    {
                        // A mismatch between the box and the requested ID is taken to mean the DIP
                        // switch overrides the written ID. For example, requesting 12 when the
                        // switch holds 5 shows the warning. The method still returns true in that
                        // case.
                        if (modbusidbox.Text != modbusid.ToString())
                        {
                            MessageBox.Show("Modbus ID is set by the DIP switch on the device.", "Modbus ID Warning", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            a2statuslabel.Text = "Failed setting Modbus ID";
                        }
                        else
                        {
                            a2statuslabel.Text = "Success";
                        }

                    }
                    else
                    {
                        a2statuslabel.Text = "Timed out getting Modbus ID";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>  
        /// handle Clicks on the set node name button by calling setNodeName
        /// </summary>
        private void setnodename_Click(object sender, System.EventArgs e)
        {
            setNodeName();
        }
        /// <summary>  
        /// try to set the node name to whatever is in the text field
        /// valid names contain no space and are no more than 10 characters
        /// </summary>
        public bool setNodeName()
        {
            string newNodeName = "";

            if (serialPort.IsOpen)
            {
                // A blank or all-space name clears the name on the device by sending the devname
                // command with no name after it.
                if (nodenamebox.Text.Trim() == "")
                {
                    lockButtons();
                    a2statuslabel.Text = "Clearing node name...";
                    if (SendCommand(SerialCommand.DEVNAME, "program devname  ", 5))
                    {
                        a2statuslabel.Text = "Success";
                    }
                    else
                    {
                        // Clear node
                        a2statuslabel.Text = "Timed out clearing node name";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    newNodeName = nodenamebox.Text.Trim();
                    // The name is trimmed first, so only inner spaces are refused. "Tank_A" is
                    // accepted, "Pump 1" is rejected for its space, and an 11-character name is
                    // rejected for its length; nothing is sent in either rejected case.
                    if (newNodeName.Contains(" ") || (newNodeName.Length > 10))
                    {
                        // Invalid node name
                        a2statuslabel.Text = "Invalid Node Name. Name must be 1 - 10 characters and cannot include spaces.";
                        return false;
                    }
                    else
                    {
                        lockButtons();
                        a2statuslabel.Text = "Setting node name...";
                        if (SendCommand(SerialCommand.DEVNAME, "program devname " + newNodeName, 5))
                        {
                            a2statuslabel.Text = "Success";
                        }
                        else
                        {
                            // Set node name
                            a2statuslabel.Text = "Timed out setting node name";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }
                        unlockButtons();
                        return true;
                    }
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>  
        /// handle Clicks on the update radio network button by calling setRadioNetworkandGroup
        /// </summary>
        private void setradio_Click(object sender, System.EventArgs e)
        {
            setRadioNetworkandGroup();
        }

        /// <summary>  
        /// try to set the radio network to whatever is in the network textfield
        /// and the radio group to whatever is in the group textfield
        /// </summary>
        public bool setRadioNetworkandGroup()
        {
            if (serialPort.IsOpen)
            {
                // The network comes from the selected index, so no selection (-1) fails the range
                // check below.
                int netNo = radionetworkbox.SelectedIndex;

                if (netNo < 0 || netNo > 7)
                {
                    a2statuslabel.Text = "Invalid radio network: Networks are numbered 0 to 7";
                    return false;
                }
                // The device numbers networks 16 to 23; for example, index 3 is sent as "radio
                // network 19". set_radionetworkbox applies the reverse mapping.
                int net = 16 + netNo;

                int group;
                // The group is parsed from the box text and not from the selection, so a typed
                // value outside the drop-down list can still be sent.
                if (false == int.TryParse(radiogroupbox.Text, out group))
                {
                    a2statuslabel.Text = "Invalid radio group";
                    return false;
                }
                if (group < 0 || group > 8189)
                {
                    a2statuslabel.Text = "Invalid radio group: Groups are numbered 0 to 8189";
                    return false;
                }

                // Both values are checked before the controls are locked, so a bad network or
                // group leaves the device untouched.
                lockButtons();
                a2statuslabel.Text = "Setting radio network...";
                // Network and group changes get ten seconds instead of five. The network is
                // written first, so if the group write then fails, the node is already on the new
                // network.
                if (SendCommand(SerialCommand.RADIO_NETWORK, "radio network " + net.ToString(), 10))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out setting radio network";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                a2statuslabel.Text = "Setting radio group...";
                if (SendCommand(SerialCommand.RADIO_GROUP, "radio group " + group.ToString(), 10))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out setting radio group";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // The settings are read back so the list shows what the node now reports.
                a2statuslabel.Text = "Getting radio settings...";
                if (SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out getting radio settings";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>  
        /// handle Clicks on the setradiomode button button by calling setRadioMode
        /// </summary>
        private void setradiomode_Click(object sender, System.EventArgs e)
        {
            setRadioMode();
        }

        /// <summary>  
        /// send the send radio mode command to the device using the string in the send radio mode textfield
        /// </summary>
        public bool setRadioMode()
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                a2statuslabel.Text = "Setting radio mode...";
                // Only an exact match with the first entry of renvoVik.strRadioMode sends mode 0;
                // any other text, including an empty box, sends mode 3.
                uint mode = (radiomodebox.Text == renvoVik.strRadioMode[0] ? (uint)0 : (uint)3);

                if (SendCommand(SerialCommand.RADIO_MODE, "radio mode " + mode.ToString(), 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out setting radio mode";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                // The settings are read back after the mode change so the list shows the mode the
                // node reports.
                a2statuslabel.Text = "Getting radio settings...";
                if (SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    a2statuslabel.Text = "Timed out getting radio settings";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>  
        /// handle Clicks on the setsensorontime button by calling setSensorOnTime
        /// </summary>
        private void setsensorontime_Click(object sender, System.EventArgs e)
        {
            setSensorOnTime();
        }
    }
}
