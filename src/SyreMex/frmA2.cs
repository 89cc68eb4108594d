/*
 * Drives the A2 form's exchange with the device over the serial port. SendCommand writes one
 * command, then spins the message loop until curCommand becomes NONE or ABORT or the timeout
 * passes. ConnectUpdate reads every setting in a fixed order through read(), which stops the
 * sequence at the first timeout and unlocks the buttons. Each setter locks the buttons, sends its
 * commands, resets curCommand on failure and unlocks again. Import and export share one list from
 * primarySettings, which pairs each box with its file name and the setter that writes it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SyreMex
{
    // The A2 form's serial command, its read of all settings, the handlers its designer wires that no other
    // file holds, and its settings import/export (after frmSentinel, which holds the same handlers)
    public partial class frmA2
    {
        /// <summary>
        /// send a command and block until the parser has seen the device's answer (or the timeout in seconds)
        /// </summary>
        public bool SendCommand(SerialCommand cmd, string cmdstring, int timeout)
        {
            // With the port closed it returns false at once and sends nothing.
            if (serialPort.IsOpen)
            {
                DateTime dt = DateTime.Now.AddSeconds(timeout);
                // curCommand is set before the string goes out, so the reply that clears it cannot
                // arrive before the wait state is in place.
                curCommand = cmd;

                SendString(cmdstring);

                while (curCommand != SerialCommand.NONE && curCommand != SerialCommand.ABORT)
                {
                    // DoEvents keeps the form responsive and lets queued events run during the
                    // wait, including a Cancel click that sets ABORT.
                    Application.DoEvents();

                    if (DateTime.Now >= dt)
                        break;
                }

                // Returns false on a timeout or an ABORT and leaves curCommand as it is, so
                // callers must reset it to NONE. Example: with a timeout of 5, an answer arriving
                // exactly 5 s after the send still counts as a timeout.
                return !((DateTime.Now >= dt) || (curCommand == SerialCommand.ABORT));
            }
            return false;
        }

        // the boxes of the variant shown: the cathodic variant has its own settings box
        private ComboBox curCheckinBox { get { return isCathodicProtection ? checkinbox2 : checkinbox; } }
        private ComboBox curNetworkBox { get { return isCathodicProtection ? radionetworkbox2 : radionetworkbox; } }
        private ComboBox curGroupBox { get { return isCathodicProtection ? radiogroupbox2 : radiogroupbox; } }
        private ComboBox curRangeBox { get { return isCathodicProtection ? radiorangebox2 : radiorangebox; } }

        #region Boxes filled by the parser
        // checkin intervals in the order of the checkin boxes' items
        private static readonly string[] checkinCommands = { "1", "2", "4.5", "10", "30", "60", "5S", "15S" };

        /// <summary>
        /// The lookup key is the decimal, formatted with the current culture, plus "S" for seconds.
        /// Example: 4.5 minutes gives "4.5" and index 2, and 15 seconds gives "15S" and index 7. 20
        /// minutes is not in the list: index -1 clears both boxes, and row 12 shows "20 minutes".
        /// </summary>
        private void set_checkinbox(decimal checkin, bool minutes)
        {
            int index = Array.IndexOf(checkinCommands, checkin.ToString() + (minutes ? "" : "S"));
            // The plain and cathodic boxes are kept on the same item, so either variant shows the
            // value read.
            checkinbox.SelectedIndex = checkinbox2.SelectedIndex = index;
            a2configlist.Items[12].SubItems[1].Text = index < 0 ? checkin + (minutes ? " minutes" : " seconds") : checkinbox.Text;
        }

        private void set_radionetworkbox(int net)
        {
            // The device numbers networks from 16. Example: 18 gives network 2. A value below 16,
            // such as 10, gives -6 (C# keeps the sign), fails the check and changes nothing.
            int netNo = (net - 16) % 8;
            if (netNo >= 0 && netNo < radionetworkbox.Items.Count)
            {
                radionetworkbox.SelectedIndex = radionetworkbox2.SelectedIndex = netNo;
                a2configlist.Items[8].SubItems[1].Text = netNo.ToString();
            }
        }

        private void set_scaleboxA(string type, string high, string low)
        {
            // Scale A fills list rows 15-17 (type, low, high); scale B uses rows 18-20.
            set_scalebox(15, scaletypeboxA, scalelowboxA, scalehighboxA, type, high, low);
        }

        private void set_scaleboxB(string type, string high, string low)
        {
            set_scalebox(18, scaletypeboxB, scalelowboxB, scalehighboxB, type, high, low);
        }

        // type is "None", "4-20mA" or "1-5V", as the scale type boxes list them
        private void set_scalebox(int row, ComboBox typebox, TextBox lowbox, TextBox highbox, string type, string high, string low)
        {
            // IndexOf returns -1 for an unknown type, and Math.Max turns that into item 0
            // ("None").
            typebox.SelectedIndex = Math.Max(0, typebox.Items.IndexOf(type));
            a2configlist.Items[row].SubItems[1].Text = typebox.Text;
            a2configlist.Items[row + 1].SubItems[1].Text = low;
            a2configlist.Items[row + 2].SubItems[1].Text = high;
            // With "None" chosen, the edit boxes are emptied, but the list rows still show the low
            // and high values that were read.
            lowbox.Text = typebox.SelectedIndex == 0 ? "" : low;
            highbox.Text = typebox.SelectedIndex == 0 ? "" : high;
        }
        #endregion

        #region Buttons
        private Button[] setButtons()
        {
            // Holds the set buttons of both variants, so locking and unlocking cover whichever
            // variant is shown.
            return new Button[] { setscalevaluesA, setscalevaluesB, setsensorontime, setradio, setstatechange, setnodename, setmodbusidBtn,
                setradiorange, setcheckininterval, setradio2, setcheckininterval2, setradiorange2, setmodbusid2Btn, setnodename2,
                setstatechange2, setshunt, cryptoSet, btnSetAlarmSettings };
        }

        /// <summary>
        /// disable all UI controls
        /// </summary>
        public void lockButtons()
        {
            // Everything is disabled, including the close button, so no second command can start
            // while one is waiting in SendCommand.
            a2closeButton.Enabled = false;
            a2connect.Enabled = a2forcecheckin.Enabled = a2forcecheckin_cathodic.Enabled = false;
            foreach (Button b in setButtons())
                b.Enabled = false;
            a2settingsbox.Enabled = a2settingsbox_cathodic.Enabled = cryptoBox.Enabled = gbAlarms.Enabled = false;
        }

        /// <summary>
        /// activate the UI controls: the boxes always, the buttons that talk to the device only with the port open
        /// </summary>
        public void unlockButtons()
        {
            // The form counts as online when the Offline button is disabled.
            bool online = btnOffline.Enabled == false;
            a2closeButton.Enabled = online;
            a2connect.Enabled = a2forcecheckin.Enabled = a2forcecheckin_cathodic.Enabled = online;
            foreach (Button b in setButtons())
                b.Enabled = online;
            // The settings boxes are enabled even offline, so values can be edited and saved to a
            // file without a device.
            a2settingsbox.Enabled = a2settingsbox_cathodic.Enabled = cryptoBox.Enabled = true;
            // Offline, the alarm group is always editable; online, only when the device supports
            // alarms.
            gbAlarms.Enabled = alarms_supported || !online;
            // Typing a sensor on time is blocked while the sensor is set to always on.
            sensoronbox.Enabled = !alwaysonsensor.Checked;
        }
        #endregion

        #region Read the device
        /// <summary>
        /// handle Clicks on the connect button by calling ConnectUpdate
        /// </summary>
        private void a2connect_Click(object sender, EventArgs e)
        {
            ConnectUpdate();
        }

        // one read of the device: false (and the buttons unlocked) when it times out
        private bool read(SerialCommand cmd, string cmdstring, string what)
        {
            // On success only the status text changes; the buttons stay locked for the next read.
            a2statuslabel.Text = "Getting " + what + "...";
            if (SendCommand(cmd, cmdstring, 5))
            {
                a2statuslabel.Text = "Success";
                return true;
            }
            a2statuslabel.Text = (curCommand == SerialCommand.ABORT ? "Aborted getting " : "Timed out getting ") + what;
            // Clearing curCommand lets the next command start. The unlock is needed because
            // ConnectUpdate returns at once after a failed read.
            curCommand = SerialCommand.NONE;
            unlockButtons();
            return false;
        }

        /// <summary>
        /// read the configuration of the connected device
        /// </summary>
        public bool ConnectUpdate()
        {
            if (!serialPort.IsOpen)
                return false;

            lockButtons();

            // Every row is reset first, so a row whose reply never arrives shows "Unknown" instead
            // of a stale value.
            for (int i = 0; i < a2configlist.Items.Count; i++)
                a2configlist.Items[i].SubItems[1].Text = "Unknown";

            // The capability flags are set true before the reads; the later checks of
            // alarms_supported and encryption_supported see true unless something changes them
            // during the earlier reads.
            encryption_supported = true;
            cryptoOn.Enabled = true;
            alarms_supported = true;

            SendString("");

            if (!read(SerialCommand.INFO, "info", "version numbers"))
                return false;
            if (!read(SerialCommand.LIST, "program list", "sensor on time and Modbus ID"))
                return false;
            if (!read(SerialCommand.DEVNAME, "program devname", "node name"))
                return false;

            // Rows 12 and 13 show "not supported" instead of being read when the device lacks that
            // feature.
            if (!checkin_readout_supported)
                a2configlist.Items[12].SubItems[1].Text = "not supported";
            else if (!read(SerialCommand.CHECKIN_INTERVAL, "program checkin", "checkin interval"))
                return false;

            if (!state_change_checkin_supported)
                a2configlist.Items[13].SubItems[1].Text = "not supported";
            else if (!read(SerialCommand.STATECHANGE, "program statechange", "state change checkin mode"))
                return false;

            // The cathodic variant reads its shunt resistance in place of the sensor scale values.
            if (isCathodicProtection)
            {
                if (!read(SerialCommand.PROGRAM_SHUNT, "program shunt", "shunt resistance"))
                    return false;
            }
            else if (scale_supported && !read(SerialCommand.SCALE, "scale", "sensor scale values"))
                return false;

            if (a2_type == A2Type.ANALOG && alarms_supported)
            {
                // Both limits of each alarm use the same command kind. The || chain stops at the
                // first failed read, and read has already unlocked the buttons by then.
                if (!read(SerialCommand.SENSOR_ALARM1, "sensor alarmA high", "high alarm A") ||
                    !read(SerialCommand.SENSOR_ALARM1, "sensor alarmA low", "low alarm A") ||
                    !read(SerialCommand.SENSOR_ALARM2, "sensor alarmB high", "high alarm B") ||
                    !read(SerialCommand.SENSOR_ALARM2, "sensor alarmB low", "low alarm B"))
                    return false;
            }

            if (state_change_latch_supported && !read(SerialCommand.STATELATCH, "program statelatch", "state latch settings"))
                return false;
            if (debounce_supported && !read(SerialCommand.DEBOUNCE, "program debounce", "debounce values"))
                return false;

            if (!read(SerialCommand.RADIO, "radio", "radio connection"))
                return false;
            // The radio calibration is read only when the first unlock setting is on.
            if (Properties.Settings.Default.unlockedFenleTec && !read(SerialCommand.RADIO_CAL, "radio cal", "radio calibration"))
                return false;
            if (encryption_supported && !read(SerialCommand.RADIO_KEY, "radio key", "encryption key"))
                return false;
            if (!read(SerialCommand.RADIO_SHOW, "radio show", "radio settings"))
                return false;
            if (sffs_supported && !read(SerialCommand.SFFS_BLINFO, "sffs blinfo", "bootloader version"))
                return false;

            unlockButtons();
            return true;
        }

        /// <summary>
        /// handle Clicks on the Update Reported Sensor Values buttons by running a report or cancelling the running one
        /// </summary>
        private void a2forcecheckin_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)
                return;

            // The same button starts and cancels. A click during a report arrives through DoEvents
            // inside the running SendCommand, takes the else branch and sets ABORT, which ends
            // that wait.
            if (curCommand == SerialCommand.NONE)
            {
                lockButtons();
                a2statuslabel.Text = "Running report...";
                a2forcecheckin.Text = a2forcecheckin_cathodic.Text = "Cancel report";
                // lockButtons disabled these buttons too, so they are re-enabled here to act as
                // Cancel.
                a2forcecheckin.Enabled = a2forcecheckin_cathodic.Enabled = true;

                // The wait is the sensor on time plus 5 s, truncated to whole seconds. Example: a
                // sensorOnTime of 30 gives 35 s.
                if (SendCommand(SerialCommand.CHECKIN, "checkin", (int)(sensorOnTime + 5)))
                {
                    a2statuslabel.Text = "Success";
                }
                else
                {
                    if (curCommand == SerialCommand.ABORT)
                        a2statuslabel.Text = "Cancelled running report";
                    else
                        a2statuslabel.Text = "Timed out running report";
                    curCommand = SerialCommand.NONE;
                }
                unlockButtons();
            }
            else
            {
                curCommand = SerialCommand.ABORT;
                a2statuslabel.Text = "Cancelled running report";
            }
            // Runs in both branches. After a cancel, the outer click's own run also reaches this
            // line once its SendCommand returns.
            a2forcecheckin.Text = a2forcecheckin_cathodic.Text = "Update Reported Sensor Values";
        }
        #endregion

        #region Write settings
        private void setcheckininterval_Click(object sender, EventArgs e)
        {
            setCheckin();
        }

        private bool setCheckin()
        {
            if (!serialPort.IsOpen)
            {
                a2statuslabel.Text = "Serial port is not open.";
                return false;
            }
            // The typed text must match an item exactly, because the index also picks the string
            // sent from checkinCommands.
            int index = curCheckinBox.Items.IndexOf(curCheckinBox.Text);
            if (index < 0)
            {
                a2statuslabel.Text = "Invalid checkin interval";
                return false;
            }

            lockButtons();
            a2statuslabel.Text = "Setting checkin interval...";
            bool success = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin " + checkinCommands[index], 5);
            if (success)
            {
                a2statuslabel.Text = "Success";
            }
            else
            {
                // An ABORT here is shown as the rotary switch fixing the interval; a timeout is
                // shown as a timeout.
                a2statuslabel.Text = curCommand == SerialCommand.ABORT ? "Failed: checkin interval is set by the rotary switch" : "Timed out setting checkin interval";
                curCommand = SerialCommand.NONE;
            }
            unlockButtons();
            return success;
        }

        private void setradio_Click(object sender, EventArgs e)
        {
            setRadioNetworkandGroup();
        }

        /// <summary>
        /// set the radio network and group to the ones in the boxes, then read the radio settings back
        /// </summary>
        private bool setRadioNetworkandGroup()
        {
            if (!serialPort.IsOpen)
            {
                a2statuslabel.Text = "Serial port is not open.";
                return false;
            }

            int netNo = curNetworkBox.Items.IndexOf(curNetworkBox.Text);
            // Only list positions 0-7 are accepted. Example: position 3 is sent as "radio network
            // 19", the reverse of the mapping in set_radionetworkbox.
            if (netNo < 0 || netNo > 7)
            {
                a2statuslabel.Text = "Invalid radio network: Networks are numbered 0 to 7";
                return false;
            }
            int group;
            // The highest group is GROUP_SELECT_MAX when expanded groups are supported, otherwise
            // 7. Text that does not parse is rejected.
            if (!int.TryParse(curGroupBox.Text, out group) || group < 0 || group > (Expanded_Network_Groups_supported ? GROUP_SELECT_MAX : 7))
            {
                a2statuslabel.Text = "Invalid radio group";
                return false;
            }

            lockButtons();
            bool success = false;
            a2statuslabel.Text = "Setting radio network...";
            // Network, then group, then a radio show that refreshes the boxes with what the device
            // now reports. The first failure skips the remaining steps.
            if (!SendCommand(SerialCommand.RADIO_NETWORK, "radio network " + (16 + netNo), 10))
                a2statuslabel.Text = "Timed out setting radio network";
            else if (!SendCommand(SerialCommand.RADIO_GROUP, "radio group " + group, 10))
                a2statuslabel.Text = "Timed out setting radio group";
            else if (!SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5))
                a2statuslabel.Text = "Timed out getting radio settings";
            else
            {
                a2statuslabel.Text = "Success";
                success = true;
            }
            // curCommand is reset only on failure; a successful step has already left it at NONE.
            if (!success)
                curCommand = SerialCommand.NONE;
            unlockButtons();
            return success;
        }

        private void setradiorange_Click(object sender, EventArgs e)
        {
            setRadioRange();
        }

        /// <summary>
        /// Long Range is full radio power (0 dBm), Short Range -20 dBm
        /// </summary>
        private bool setRadioRange()
        {
            if (!serialPort.IsOpen)
            {
                a2statuslabel.Text = "Serial port is not open.";
                return false;
            }
            if (!range_mode_supported)
            {
                a2statuslabel.Text = "Radio range is not supported. Upgrade the radio to version 2.48 or later.";
                return false;
            }
            // Any selection outside the two items is forced to item 0 (Long Range) before sending.
            if (curRangeBox.SelectedIndex < 0 || curRangeBox.SelectedIndex > 1)
                curRangeBox.SelectedIndex = 0;

            lockButtons();
            bool success = false;
            a2statuslabel.Text = "Setting radio range mode...";
            // Item 0 sends "radio power 0", and item 1 sends "radio power -20".
            if (!SendCommand(SerialCommand.RADIO_POWER, curRangeBox.SelectedIndex == 0 ? "radio power 0" : "radio power -20", 10))
                a2statuslabel.Text = "Timed out setting radio range mode";
            else if (!SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5))
                a2statuslabel.Text = "Timed out getting radio settings";
            else
            {
                a2statuslabel.Text = "Success";
                success = true;
            }
            if (!success)
                curCommand = SerialCommand.NONE;
            unlockButtons();
            return success;
        }

        private void setsensorontime_Click(object sender, EventArgs e)
        {
            setSensorOnTime();
        }
        #endregion

        #region Battery life
        private void checkinbox_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateBatteryLife();
        }

        private void sensoronbox_TextChanged(object sender, EventArgs e)
        {
            updateBatteryLife();
        }

        private void tbCurrentSensor1_TextChanged(object sender, EventArgs e)
        {
            updateBatteryLife();
        }

        private void tbCurrentSensor2_TextChanged(object sender, EventArgs e)
        {
            updateBatteryLife();
        }

        /// <summary>
        /// estimates the life of a new battery from the checkin interval, the sensor on time and the two sensors' currents:
        /// a year's charge is the sleep charge, the processor and radio charge of each checkin, and the sensors' charge
        /// while they are on; 65% of the battery's capacity is usable
        /// </summary>
        private void updateBatteryLife()
        {
            if (!bBatteryLifeSupported)
                return;

            decimal checkin, ontime = 0, currentA, currentB;
            // The checkin text is read as "<number> <unit>", taken from the plain box even when
            // the cathodic variant is shown.
            string[] words = checkinbox.Text.Split(' ');
            if (alwaysonsensor.Checked)
            {
                lblBattLifeBox.Text = "Use Solar or DC power with Sensor Always On.";
                return;
            }
            // Unparsable text or a checkin of 0 or less shows "Unknown", so the divisions below
            // never divide by a zero checkin.
            if (!decimal.TryParse(words[0], out checkin) || checkin <= 0 || !decimal.TryParse(sensoronbox.Text, out ontime) ||
                !decimal.TryParse(tbCurrentSensor1.Text, out currentA) || !decimal.TryParse(tbCurrentSensor2.Text, out currentB))
            {
                lblBattLifeBox.Text = "Unknown";
                return;
            }
            // A unit word starting with "minute" turns the number into seconds; any other unit
            // word is taken as seconds.
            if (words.Length > 1 && words[1].StartsWith("minute"))
                checkin *= 60;

            // Checkins per year is the seconds in the year divided by the interval in seconds.
            decimal checkinsPerYear = HOURS_PER_YEAR * 3600 / checkin;
            // The sensor term is in mAh. Example: 2 mA and 0 mA with a 10 s on time give 20 mA·s
            // per checkin; at a 600 s interval that is 6 checkins an hour, 120 mA·s, or 1/30 mAh
            // per hour.
            decimal mAhPerYear = SLEEP_POWER_PER_YR
                + PROCESSOR_AND_RADIO_CURRENT_PER_YR_TIMES_ONTIME / checkin
                + (currentA + currentB) * ontime * checkinsPerYear / 3600;
            // The usable charge in mAh divided by the yearly use gives years, shown with one
            // decimal place.
            decimal years = BATTERY_ENERGY_AMP_HOUR * MILLIAMPS_PER_AMP * SIXTY_FIVE_PERCENT / mAhPerYear;
            lblBattLifeBox.Text = years.ToString("0.0") + " years";
        }
        #endregion

        private void chkbxAlarmBLo_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the box clears the value only if it reads "Disabled", so a value already in
            // the box (such as one import just wrote) is kept.
            if (chkbxAlarmBLo.Checked == true)
            {
                if (alarmBLoVal.Text == "Disabled")
                {
                    alarmBLoVal.Text = "";
                    alarmBLoVal.Enabled = true;
                }
            }
            else
            {
                // Unticking writes "Disabled", which is also the text that export saves and import
                // tests for.
                alarmBLoVal.Text = "Disabled";
                alarmBLoVal.Enabled = false;
            }
        }

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }

        #region Settings files
        private string settingsType()
        {
            // The same string is written as the file's type attribute and compared on import, so a
            // file saved from another A2 variant is rejected.
            return a2_type == A2Type.CATHODIC ? "A2_CATHODIC" : a2_type == A2Type.POTENTIOMETER ? "A2_POTENTIOMETER" : "A2_ANALOG";
        }

        private void saveSettingsToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With the port closed and the form not yet offline, the Offline handler runs first,
            // so the dialog works on the boxes alone.
            if (!serialPort.IsOpen && btnOffline.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            // The second argument tells the dialog whether it works offline (true when the port is
            // closed).
            saveSettings = new frmSettingsSave(settingsType(), !serialPort.IsOpen);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.SetAvailableSettings(new string[] { "Primary Settings" });
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && btnOffline.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            loadSettings = new frmSettingsLoad(settingsType(), !serialPort.IsOpen);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.SetAvailableSettings(new string[] { "Primary Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
        }

        // each primary setting of the variant: its box, its name in the file and the setter that writes it to the device
        private List<Tuple<Control, string, Func<bool>>> primarySettings()
        {
            List<Tuple<Control, string, Func<bool>>> settings = new List<Tuple<Control, string, Func<bool>>>();
            // Entries with this setter depend on a later entry's setter reading their box, so the
            // list order matters. Example: network is written by the group entry's
            // setRadioNetworkandGroup, and the scale type and low by the scale high entry's
            // setter.
            Func<bool> none = () => true;   // written by the next setting's setter
            settings.Add(Tuple.Create<Control, string, Func<bool>>(isCathodicProtection ? modbusidbox2 : modbusidbox, "modbusid", setModbusID));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(isCathodicProtection ? nodenamebox2 : nodenamebox, "name", setNodeName));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(curNetworkBox, "network", none));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(curGroupBox, "group", setRadioNetworkandGroup));
            // Without range support this entry counts as done, so an import does not stop there.
            settings.Add(Tuple.Create<Control, string, Func<bool>>(curRangeBox, "range", () => !range_mode_supported || setRadioRange()));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(curCheckinBox, "checkin", setCheckin));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(isCathodicProtection ? statechangebox2 : statechangebox, "statechange", setStateChange));
            // The cathodic list ends with shunt at 8 entries. Other variants have 14, and the
            // analog variant 18 with its four alarms.
            if (isCathodicProtection)
            {
                settings.Add(Tuple.Create<Control, string, Func<bool>>(shuntbox, "shunt", setShunt));
                return settings;
            }
            settings.Add(Tuple.Create<Control, string, Func<bool>>(sensoronbox, "sensorontime", setSensorOnTime));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(scaletypeboxA, "scaleatype", none));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(scalelowboxA, "scalealow", none));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(scalehighboxA, "scaleahigh", setScaleValuesA));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(scaletypeboxB, "scalebtype", none));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(scalelowboxB, "scaleblow", none));
            settings.Add(Tuple.Create<Control, string, Func<bool>>(scalehighboxB, "scalebhigh", setScaleValuesB));
            if (a2_type == A2Type.ANALOG)
            {
                settings.Add(Tuple.Create<Control, string, Func<bool>>(alarmAHiVal, "alarmahigh", none));
                settings.Add(Tuple.Create<Control, string, Func<bool>>(alarmALoVal, "alarmalow", none));
                settings.Add(Tuple.Create<Control, string, Func<bool>>(alarmBHiVal, "alarmbhigh", none));
                // The alarm limits are written only when the device supports alarms, and only
                // through whileEnabled.
                settings.Add(Tuple.Create<Control, string, Func<bool>>(alarmBLoVal, "alarmblow", () => !alarms_supported || whileEnabled(setAlarmSettings)));
            }
            return settings;
        }

        // Mono reports this form's controls disabled while a modal dialog (the settings load) is shown, and the alarm
        // setter writes only the alarms whose box is enabled: the form counts as enabled while the setter runs
        private bool whileEnabled(Func<bool> setter)
        {
            // The previous Enabled state is put back after the setter returns, whatever it
            // returned.
            bool enabled = Enabled;
            Enabled = true;
            bool result = setter();
            Enabled = enabled;
            return result;
        }

        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            XMLSettings xml = new XMLSettings();
            // A file that fails to load, or whose type attribute is not this variant's, is
            // rejected before anything changes.
            if (!xml.loadFromFile(path) || xml.findElementGetAttribute("settings", "type") != settingsType())
                return false;

            //go into programming mode if done online
            if (!offline && !changeProgramMode(true))
                return false;

            if (!isCathodicProtection)
                alwaysonsensor.Checked = xml.findElementGetChildText("alwaysonsensor") == "True";
            List<Tuple<Control, string, Func<bool>>> settings = primarySettings();
            bool result = true;
            foreach (Tuple<Control, string, Func<bool>> setting in settings)
            {
                // A missing name reads null. For an alarm, null is not "Disabled", so its box is
                // ticked and the value box is left empty.
                string value = xml.findElementGetChildText(setting.Item2);
                // an alarm value of "Disabled" unchecks its box; another ticks it first (its check handler enables the value box)
                if (setting.Item1 == alarmAHiVal) chkbxAlarmAHi.Checked = value != "Disabled";
                if (setting.Item1 == alarmALoVal) chkbxAlarmALo.Checked = value != "Disabled";
                if (setting.Item1 == alarmBHiVal) chkbxAlarmBHi.Checked = value != "Disabled";
                if (setting.Item1 == alarmBLoVal) chkbxAlarmBLo.Checked = value != "Disabled";
                setting.Item1.Text = value;
                // Offline, the boxes are only filled. Online, each setter runs right after its box
                // is filled, and the first failure stops the loop and skips the rest.
                if (!offline && !setting.Item3())
                {
                    result = false;
                    break;
                }
                // Integer division spreads the step over the entries. Example: a step of 100 over
                // 18 settings adds 5 per entry, 90 in all.
                bar.Value += step / settings.Count;
            }

            // Programming mode is left even after a failed setting.
            if (!offline)
                changeProgramMode(false);
            return result;
        }

        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // The step is split into three equal parts, truncated. Example: a step of 100 adds 33
            // three times, 99 in all.
            int barStep = step / 3;
            bar.Value += barStep;
            // Online, the device is read first so the boxes hold its current values. A failed read
            // writes no file and returns false.
            if (offline || ConnectUpdate())
            {
                bar.Value += barStep;
                XMLSettings xml = new XMLSettings();
                // addElement moves the cursor into the settings element, so every following leaf
                // is written inside it.
                xml.addElement("settings", "type", settingsType());
                if (!isCathodicProtection)
                    xml.addElementwithChildText("alwaysonsensor", alwaysonsensor.Checked.ToString());
                foreach (Tuple<Control, string, Func<bool>> setting in primarySettings())
                    xml.addElementwithChildText(setting.Item2, setting.Item1.Text);
                bar.Value += barStep;
                return xml.saveToFile(path);
            }
            return false;
        }
        #endregion
    }
}
