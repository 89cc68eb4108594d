/*
 * Drives the device-settings side of the chemical injection controller form: it shows controller
 * state from cic_data in list views and labels, and sends text commands over the serial port or
 * the TCP link to read and change node, radio, baud and UART settings. Every command goes through
 * SendCommand, which records the expected command in curCommand, sends the text and pumps UI
 * events until curCommand becomes NONE or ABORT, or a deadline passes. Each multi-step action
 * brackets its commands with lockButtons and unlockButtons so no second command can be started
 * while one is pending. ConnectUpdate runs the full read-back sequence and is run again after
 * firmware uploads. Flags such as range_mode_supported and encryption_supported are reset at its
 * start, and these, together with radio_detected, decide which commands are sent and which
 * controls are enabled.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace SyreMex
{
    public partial class frmChemInjSP : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        //****************************
        //  Switch Type
        //****************************
        private void switchType(Chem_Inj_Data_SP.CIC_TYPE newType)
        {
            // Marking every controller record invalid makes fillCICData show "Unknown" for each
            // one until isValid is set again, so figures read under the old type are not shown
            // under the new one.
            foreach (Chem_Inj_Data_SP c in cic_data)
            {
                c.isValid = false;
            }
            curType = newType;
            // Only the two listed types change the first configuration row; any other type leaves
            // that row's previous text in place.
            if (curType == Chem_Inj_Data_SP.CIC_TYPE.STAND_PIPE)
            {
                mbconfiglist.Items[0].SubItems[1].Text = "CIC/Stand Pipe";
            }
            else if (curType == Chem_Inj_Data_SP.CIC_TYPE.GEAR_METER)
            {
                mbconfiglist.Items[0].SubItems[1].Text = "CIC/Gear Meter";
            }
        }
        
        //****************************
        //  Fill controller data display
        //****************************
        private void fillCICData(int index)
        {
            // Rows 0 to 6 of reportlist are written in a fixed order (mode, valve, digital input
            // counts, K-factor, auto volume, this period, last period), so the list must have at
            // least seven rows, each with a third column.
            if (cic_data[index].isValid)
            {
                reportlist.Items[0].SubItems[2].Text = cic_data[index].mode.ToString();
                // The report shows the valve as "1" when open and "0" when closed, while the
                // sidebar uses the words OPEN and CLOSED.
                if (cic_data[index].valveState)
                {
                    reportlist.Items[1].SubItems[2].Text = "1";
                }
                else
                {
                    reportlist.Items[1].SubItems[2].Text = "0";
                }

                reportlist.Items[2].SubItems[2].Text = cic_data[index].digital_in_counts.ToString();
                reportlist.Items[3].SubItems[2].Text = cic_data[index].kfactor.ToString();
                reportlist.Items[4].SubItems[2].Text = cic_data[index].autoVolume.ToString();
                reportlist.Items[5].SubItems[2].Text = cic_data[index].volPumpedThisPeriod.ToString();
                reportlist.Items[6].SubItems[2].Text = cic_data[index].volPumpedLastPeriod.ToString();
            }
            else
            {
                // When the record is not valid, every row of the list, however many there are,
                // shows "Unknown" in the value column.
                for (int i=0; i<reportlist.Items.Count; i++)
                {
                    reportlist.Items[i].SubItems[2].Text = "Unknown";
                }
            }
        }
    
        /// <summary>
        /// Updates the sidebar valve label and then rewrites the whole reports list for the same
        /// controller, so a relay change also refreshes all the other readings.
        /// </summary>
        private void fillCICRelayStatus(int index)
        {
            //FIll Sidebar Data
            valveStatus.Text = cic_data[index].valveState ? "OPEN" : "CLOSED";
            // The colour is chosen from the text just set: CLOSED is shown in black and OPEN in
            // green.
            valveStatus.ForeColor = valveStatus.Text == "CLOSED" ? Color.Black : Color.Green;

            //Fill "Reports" Page Data
            fillCICData(index);
        }

        /// <summary>
        /// Splits ErrorStatus into two groups: bits 5 to 11 (mask 0x0FE0) feed errorBits and bits 0
        /// to 4 (mask 0x001F) feed calerrorBits. Example: ErrorStatus 0x0060 has bits 5 and 6 set,
        /// so errorBits reads "Low Tank Level. Over-Dosing. ", and because 0x0060 &amp; 0x001F is
        /// 0, calerrorBits reads "No Errors".
        /// </summary>
        private void fillCICErrorStatus(int index)
        {
            //Get regular error bit
            if (cic_data[index].ErrorStatus != 0)
            {
                //Fill in the error bits with big writings
                errorBits.Text = "";

                // The label was cleared just above, so each set bit appends its own message and
                // several faults show together in one line.
                if ((cic_data[index].ErrorStatus & 0x0FE0) != 0)
                {
                    if ((cic_data[index].ErrorStatus & (1 << 5)) != 0)
                        errorBits.Text += "Low Tank Level. ";
                    if ((cic_data[index].ErrorStatus & (1 << 6)) != 0)
                        errorBits.Text += "Over-Dosing. ";
                    if ((cic_data[index].ErrorStatus & (1 << 7)) != 0)
                        errorBits.Text += "Under-Dosing. ";
                    if ((cic_data[index].ErrorStatus & (1 << 8)) != 0)
                        errorBits.Text += "Injection Disabled. ";
                    if ((cic_data[index].ErrorStatus & (1 << 9)) != 0)
                        errorBits.Text += "Pump Not Calibrated. ";
                    if ((cic_data[index].ErrorStatus & (1 << 10)) != 0)
                        errorBits.Text += "No Gear Meter Flow. ";
                    if ((cic_data[index].ErrorStatus & (1 << 11)) != 0)
                        errorBits.Text += "High Temperature Shutoff. ";
                }
                else
                    errorBits.Text += "No Errors";

                //Fill in calibration error bits with big writings
                calerrorBits.Text = "";
                // Calibration faults are tested separately from the operating faults, so both
                // labels can show errors at the same time.
                if ((cic_data[index].ErrorStatus & 0x001F) != 0)
                {
                    if ((cic_data[index].ErrorStatus & (1 << 1)) != 0)
                        calerrorBits.Text += "Fluid in sight tube dropped below 2\" during calibration. ";
                    if ((cic_data[index].ErrorStatus & (1 << 2)) != 0)
                        calerrorBits.Text += "Failed to move >2\" of fluid in sight tube during calibration. ";
                    if ((cic_data[index].ErrorStatus & (1 << 3)) != 0)
                        calerrorBits.Text += "Calibration configuration error, sight tube or calibration run time invalid. ";
                    if ((cic_data[index].ErrorStatus & (1 << 4)) != 0)
                        calerrorBits.Text += "User aborted calibration. ";
                }
                else
                    calerrorBits.Text = "No Errors";
            }
            else
            {
                // A zero status clears both labels without testing any bit.
                errorBits.Text = "No Errors";
                calerrorBits.Text = "No Errors";
            }
        }

        //****************************
        //  Serial Port Commands
        //****************************
        public bool SendCommand(SerialCommand cmd, string cmdstring, int timeout)
        {
            // With neither the serial port open nor the TCP socket connected, nothing is sent and
            // the call reports failure.
            if (!serialPort.IsOpen && !tcpSocketOpened)
                return false;

            if (TCPbox.Checked)
            {
                // Over TCP the wait is doubled, so a 5 second timeout becomes 10 seconds and a 10
                // second one becomes 20.
                timeout *= 2;
            }
            // The deadline and curCommand are both set before anything is sent.
            cmdEnd = DateTime.Now.AddSeconds(timeout);
            curCommand = cmd;
            // A null or empty cmdstring sends nothing, but the method still waits on curCommand as
            // set above.
            if (!String.IsNullOrEmpty(cmdstring))
                SendString(cmdstring);

            // A timeout of 0 skips the wait and reports success right after sending, without
            // checking for a reply; doubling 0 for TCP still gives 0.
            if (timeout != 0)
            {
                // This loop never changes curCommand, so the wait ends only when other code sets
                // it to NONE or ABORT, or when the deadline passes. Application.DoEvents keeps the
                // form painting and lets event handlers run while the command is pending.
                while ((curCommand != SerialCommand.NONE) && (curCommand != SerialCommand.ABORT) && (DateTime.Now < cmdEnd))
                {
                    Application.DoEvents();
                }
            }
            else
                return true;

            // A timeout or an abort returns false and leaves curCommand unchanged; callers reset
            // it to NONE themselves after a failure.
            if ((DateTime.Now >= cmdEnd) || (curCommand == SerialCommand.ABORT))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Disables every control that starts a device command or edits a setting. Each setting
        /// method below calls it before its first command and calls unlockButtons on every return
        /// after that point.
        /// </summary>
        public void lockButtons()
        {
            mbcloseButton.Enabled = false;
            mbconnect.Enabled = false;
            setradionetwork.Enabled = radionetworkbox.Enabled = false;
            setradiogroup.Enabled = radiogroupbox.Enabled = false;
            setradiorange.Enabled = radiorangebox.Enabled = false;
            setcheckininterval.Enabled = checkinbox.Enabled = false;
            setnodename.Enabled = nodenamebox.Enabled = false;
            setmodbus.Enabled = modbusidbox.Enabled = false;
            baudbox.Enabled = setbaud.Enabled = false;
            uartbox.Enabled = setuart.Enabled = false;
            cicparams_o.Enabled = false;
            timedbox.Enabled = autovolumebox.Enabled = autotrackingbox.Enabled = calibrationbox.Enabled = false;
            pumpOn.Enabled = pumpOff.Enabled = valveOpen.Enabled = valveClose.Enabled = stopCalibration.Enabled = false;
            clockBox.Enabled = false;
            manualBox.Enabled = false;
            updateButton.Enabled = false;
            // The error labels are greyed while a command runs and are re-enabled only on the
            // connected path of unlockButtons.
            errorlabel.Enabled = calerrorlabel.Enabled = errorBits.Enabled = calerrorBits.Enabled = false;
            calibrationWizardToolStripMenuItem.Enabled = false;
            cryptoBox.Enabled = false;
            cryptoSet.Enabled = false;
        }

        /// <summary>
        /// Re-enables controls by state. When offlineButton is enabled, only the entry boxes come
        /// back, not the buttons that send commands. Otherwise the full connected set is enabled,
        /// with the radio, pump, valve and calibration controls gated by radio_detected and by the
        /// current controller's mode, calActive and curType.
        /// </summary>
        public void unlockButtons()
        {
            if (offlineButton.Enabled)
            {
                radionetworkbox.Enabled = true;
                radiogroupbox.Enabled = true;
                radiorangebox.Enabled = true;
                checkinbox.Enabled = true;
                nodenamebox.Enabled = true;
                modbusidbox.Enabled = true;
                baudbox.Enabled = true;
                uartbox.Enabled = true;
                cicparams_o.Enabled = true;
                // The mode boxes are enabled in both branches.
                this.timedbox.Enabled = autovolumebox.Enabled = autotrackingbox.Enabled = calibrationbox.Enabled = true;
                // forceCal stays disabled in this branch.
                forceCal.Enabled = false;
                cryptoBox.Enabled = true;
            }
            else
            {
                mbcloseButton.Enabled = true;
                mbconnect.Enabled = true;
                // The radio setting buttons come back only when a radio was detected; without one
                // they stay disabled from lockButtons.
                if (radio_detected)
                {
                    setradionetwork.Enabled = radionetworkbox.Enabled = true;
                    setradiogroup.Enabled = radiogroupbox.Enabled = true;
                    setradiorange.Enabled = radiorangebox.Enabled = true;
                }
                setcheckininterval.Enabled = checkinbox.Enabled = true;
                setnodename.Enabled = nodenamebox.Enabled = true;
                setmodbus.Enabled = modbusidbox.Enabled = true;
                setbaud.Enabled = baudbox.Enabled = true;
                setuart.Enabled = uartbox.Enabled = true;
                cicparams_o.Enabled = true;
                this.timedbox.Enabled = autovolumebox.Enabled = autotrackingbox.Enabled = calibrationbox.Enabled = true;
                clockBox.Enabled = true;
                manualBox.Enabled = true;
                updateButton.Enabled = true;
                errorlabel.Enabled = calerrorlabel.Enabled= errorBits.Enabled = calerrorBits.Enabled = true;
                cryptoSet.Enabled = true;
                cryptoBox.Enabled = true;
                // Pump and valve buttons work only in MANUAL mode, and the pump buttons are also
                // held off while a calibration is active on the current controller.
                if (cic_data[curController].mode == Chem_Inj_Data_SP.CIC_OP_MODE.MANUAL)
                {
                    pumpOn.Enabled = pumpOff.Enabled = !cic_data[curController].calActive;
                    valveOpen.Enabled = true;
                    valveClose.Enabled = true;

                    // stopCalibration is enabled only for a stand pipe controller with a
                    // calibration running; the same test is repeated for non-manual modes below.
                    if (this.cic_data[curController].calActive && this.curType == Chem_Inj_Data_SP.CIC_TYPE.STAND_PIPE)
                    {
                        this.stopCalibration.Enabled = true;
                    }
                    else
                    {
                        this.stopCalibration.Enabled = false;
                    }
                }
                else
                {
                    pumpOn.Enabled = pumpOff.Enabled = valveOpen.Enabled = valveClose.Enabled = false;
                    if (this.cic_data[curController].calActive && this.curType == Chem_Inj_Data_SP.CIC_TYPE.STAND_PIPE)
                    {
                        this.stopCalibration.Enabled = true;
                    }
                    else
                    {
                        this.stopCalibration.Enabled = false;
                    }
                }
                // Gear meter controllers use the calibration wizard menu and hide forceCal. Other
                // types show forceCal instead, enabled whenever the mode is not the enum's default
                // (zero) value.
                if (this.curType == Chem_Inj_Data_SP.CIC_TYPE.GEAR_METER)
                {
                    this.calibrationWizardToolStripMenuItem.Enabled = true;
                    forceCal.Visible = forceCal.Enabled = false;
                }
                else
                {
                    this.calibrationWizardToolStripMenuItem.Enabled = false;
                    forceCal.Visible = true;
                    forceCal.Enabled = (cic_data[curController].mode != default(Chem_Inj_Data_SP.CIC_OP_MODE));
                }
            }
        }

        //*********************************
        //  Event Handlers
        //*********************************
        /*
        * Serial Connect/Update Click
        */
        private void mbconnect_Click(object sender, EventArgs e)
        {
            ConnectUpdate();
        }

        /// <summary>
        /// Reads back the node's full configuration in a fixed order: version info, node ID, node
        /// name, then radio key and radio settings when a radio is present, checkin interval,
        /// clock, controller 0 parameters, hourly log type when supported, and finally the radio
        /// link check and optional radio calibration check. Each step is a SendCommand with a 5
        /// second timeout. A failure stops the sequence, sets curCommand to NONE, unlocks the
        /// controls and returns false; true comes back only after the last step.
        /// </summary>
        public bool ConnectUpdate()
        {
            if (!serialPort.IsOpen && !tcpSocketOpened)
                return false;

            // Controls are locked first, and then every row of the configuration list is reset to
            // "Unknown" so that only values read in this pass are shown.
            lockButtons();

            //Clear the configuration list
            for (int i = 0; i < this.mbconfiglist.Items.Count; i++)
                mbconfiglist.Items[i].SubItems[1].Text = "Unknown";

            //Build up to String, incase Controller is Uninitialized
            SendString("");
            // After the empty line, events are pumped once and the thread sleeps 500 ms so the
            // node has time before "info" goes out; the form does not repaint during the sleep.
            Application.DoEvents();
            Thread.Sleep(500);

            //reset all supported functions
            radio_bootload_supported = true;
            // Defaults are set before INFO: bootload and encryption start as supported,
            // radio_corpID and range mode as unsupported. They are read after INFO and by
            // setRadioRange, so their values after this point come from handling during INFO.
            radio_corpID_supported = false;
            range_mode_supported = false;
            encryption_supported = true;
            cryptoOn.Enabled = true;


            //Get Version Numbers
            mbstatuslabel.Text = "Getting version numbers...";
            // INFO is the only step whose message tells an abort from a timeout. On failure,
            // encryption is also switched off and cryptoOn is unchecked and disabled for a node
            // that did not answer.
            if (SendCommand(SerialCommand.INFO, "info", 5) == false)
            {
                if (curCommand == SerialCommand.ABORT)
                    mbstatuslabel.Text = "Process was aborted";
                else
                    mbstatuslabel.Text = "Timed out getting version numbers";
                // The reset is needed because SendCommand leaves curCommand at ABORT or at the
                // timed-out command.
                curCommand = SerialCommand.NONE;
                encryption_supported = false;
                cryptoOn.Checked = false;
                cryptoOn.Enabled = false;
                unlockButtons();
                return false;
            }
            mbstatuslabel.Text = "Success";

            // Row 7 is marked "not supported" when a radio is present but radio_corpID_supported
            // is still false after INFO.
            if (radio_detected && radio_corpID_supported == false)
                mbconfiglist.Items[7].SubItems[1].Text = "not supported";

            //Get Node ID
            mbstatuslabel.Text = "Getting node ID...";
            if (SendCommand(SerialCommand.PROGRAM_LIST, "program list", 5) == false)
            {
                mbstatuslabel.Text = "Timed out getting node ID";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            mbstatuslabel.Text = "Success";

            //Get Node Name
            mbstatuslabel.Text = "Getting node name...";
            if (SendCommand(SerialCommand.DEVNAME, "program devname", 5) == false)
            {
                mbstatuslabel.Text = "Timed out getting node name";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            mbstatuslabel.Text = "Success";

            // The radio steps run only when radio_detected is set; without a radio, rows 3 and 6
            // to 11 are set to "N/A" instead.
            if (radio_detected)
            {
                //Get encryption key - encryption commands return an error on radios without encryption support.
                if (encryption_supported)
                {
                    mbstatuslabel.Text = "Getting encryption key...";
                    // A failed key read ends the whole connect, like the other required steps.
                    if (SendCommand(SerialCommand.RADIO_KEY, "radio key", 5) == false)
                    {
                        mbstatuslabel.Text = "Timed out getting encryption key";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    mbstatuslabel.Text = "Success";
                }

                //Get Radio Settings
                mbstatuslabel.Text = "Getting radio settings...";
                if (SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5) == false)
                {
                    mbstatuslabel.Text = "Timed out getting radio settings";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                mbstatuslabel.Text = "Success";
            }
            else
            {
                mbconfiglist.Items[3].SubItems[1].Text = "N/A";
                mbconfiglist.Items[6].SubItems[1].Text = "N/A";
                mbconfiglist.Items[7].SubItems[1].Text = "N/A";
                mbconfiglist.Items[8].SubItems[1].Text = "N/A";
                mbconfiglist.Items[9].SubItems[1].Text = "N/A";
                mbconfiglist.Items[10].SubItems[1].Text = "N/A";
                mbconfiglist.Items[11].SubItems[1].Text = "N/A";
            }

            //Get Checkin Interval
            mbstatuslabel.Text = "Getting checkin interval...";
            // The checkin interval is read whether or not a radio is present.
            if (SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin", 5) == false)
            {
                mbstatuslabel.Text = "Timed out getting checkin interval";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            mbstatuslabel.Text = "Success";

            //Get Controller Clock
            mbstatuslabel.Text = "Reading controller clock...";
            // Only a timeout stops the sequence here. After an abort the status label keeps the
            // clock message, and the next SendCommand replaces curCommand.
            if (SendCommand(SerialCommand.CLOCK, "clock", 5) == false)
            {
                if (curCommand != SerialCommand.ABORT)
                {
                    mbstatuslabel.Text = "Timed out reading controller clock";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
            }
            else
                mbstatuslabel.Text = "Success";

            //Get Controller Data
            mbstatuslabel.Text = "Reading controller parameters...";
            // The loop runs once, reading only controller 0 with "cic 0 show". As with the clock,
            // an abort is passed over and only a timeout ends the connect.
            for (int i = 0; i < 1; i++)
            {
                if (SendCommand(SerialCommand.CIC_SHOW, "cic " + i.ToString() + " show", 5) == false)
                {
                    if (curCommand != SerialCommand.ABORT)
                    {
                        mbstatuslabel.Text = "Timed out reading controller parameters";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                else
                    mbstatuslabel.Text = "Success";
            }

            //Get Controller Log Type
            if (hourly_log_supported)
            {
                // Sent only when hourly_log_supported is set; this method does not reset that
                // flag, so it keeps whatever value it already had.
                mbstatuslabel.Text = "Reading hourly log type...";
                if (SendCommand(SerialCommand.CIC_LOG_TYPE, "cic 0 log type", 5) == false)
                {
                    if (curCommand != SerialCommand.ABORT)
                    {
                        mbstatuslabel.Text = "Timed out reading hourly log type";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                else
                    mbstatuslabel.Text = "Success";
            }


            //Check the radio connection
            if (radio_detected)
            {
                // The link check is required whenever a radio is present; a timeout fails the
                // whole connect.
                mbstatuslabel.Text = "Checking Radio Connection...";
                if (SendCommand(SerialCommand.RADIO, "radio", 5) == false)
                {
                    mbstatuslabel.Text = "Timed out checking radio connection";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                mbstatuslabel.Text = "Success";

                // The radio calibration query is sent only when this application setting is true;
                // a timeout here also fails the whole connect.
                if (Properties.Settings.Default.unlockedFenleTec)
                {
                    if (SendCommand(SerialCommand.RADIO_CAL, "radio cal", 5) == false)
                    {
                        mbstatuslabel.Text = "Timed out checking radio calibration";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    mbstatuslabel.Text = "Success";
                }
            }
            else
            {
                mbconfiglist.Items[3].SubItems[1].Text = "N/A";
            }
                
            // Reached only when every required step passed or an allowed abort was skipped, so the
            // controls are unlocked and success is reported.
            unlockButtons();
            return true;
        }

        /*
         * Set Radio Range Click 
         */
        private void setradiorange_Click(object sender, EventArgs e)
        {
            setRadioRange();
        }

        /// <summary>
        /// Sets the radio transmit power from radiorangebox and then reads the radio settings back.
        /// When range mode is not supported, it only shows a message and returns false, without
        /// locking the controls.
        /// </summary>
        public bool setRadioRange()
        {
            if (!serialPort.IsOpen && !tcpSocketOpened)
                return false;

            if (range_mode_supported)
            {
                // An index outside 0 to 1, including -1 for no selection, is forced to 0.
                if ((radiorangebox.SelectedIndex < 0) || (radiorangebox.SelectedIndex > 1))
                    radiorangebox.SelectedIndex = 0;

                lockButtons();
                bool result = false;
                mbstatuslabel.Text = "Setting radio range mode...";
                // Index 0 sends "radio power 5" and index 1 sends "radio power -20"; the 10 second
                // timeout becomes 20 over TCP.
                switch (radiorangebox.SelectedIndex)
                {
                    case 0:
                        result = SendCommand(SerialCommand.RADIO_POWER, "radio power 5", 10);
                        break;
                    default:
                        result = SendCommand(SerialCommand.RADIO_POWER, "radio power -20", 10);
                        break;
                }

                if (result == false)
                {
                    mbstatuslabel.Text = "Timed out setting radio range mode";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                mbstatuslabel.Text = "Success";

                //Get Radio Settings
                mbstatuslabel.Text = "Getting radio settings...";
                // The read-back refreshes the displayed radio settings. A timeout here still
                // returns false even though the power command already succeeded.
                result = SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5);
                if (result == false)
                {
                    mbstatuslabel.Text = "Timed out getting radio settings";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                mbstatuslabel.Text = "Success";

                unlockButtons();
                return true;
            }
            else
            {
                // Only a message is shown; this stays the outcome until range_mode_supported
                // becomes true.
                mbstatuslabel.Text = "Range Mode is not supported. Update to radio firmware 2.48 or later";
            }
            return false;
        }

        /*
         * Set Checkin Click 
         */
        private void setcheckin_Click(object sender, EventArgs e)
        {
            setCheckin();
        }

        /// <summary>
        /// Maps the checkin combo box to a number of seconds and sends "program checkin" with it.
        /// Indexes 0 to 8 are fixed presets; any other index, including -1 for text the user typed,
        /// parses the box text instead.
        /// </summary>
        public bool setCheckin()
        {
            if (!serialPort.IsOpen && !tcpSocketOpened)
                return false;

            // An empty box is rejected before the controls are locked, so no unlock is needed on
            // this path.
            if (checkinbox.Text == "")
            {
                mbstatuslabel.Text = "No checkin interval selected";
                return false;
            }

            lockButtons();

            //Send Checkin Interval Command
            bool result = false;
            mbstatuslabel.Text = "Setting checkin inteval...";

            // Example: index 2 sends "program checkin 270", which is 4.5 minutes in seconds.
            switch (checkinbox.SelectedIndex)
            {
                case 0: //1 min
                    result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 60", 5);
                    break;
                case 1: //2 min
                    result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 120", 5);
                    break;
                case 2: //4.5 min
                    result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 270", 5);
                    break;
                case 3: //10 min
                    result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 600", 5);
                    break;
                case 4: //15 min
                    result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 900", 5);
                    break;
                case 5: //30 min
                    result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 1800", 5);
                    break;
                case 6: // 1 hour
                    result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 3600", 5);
                    break;
                case 7: //5 s high speed
                    result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 5", 5);
                    break;
                case 8: //15 s high speed
                    result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 15", 5);
                    break;
                default:
                    ushort interval;
                    // Typed text must parse as an unsigned 16-bit number from 5 to 7200. Example:
                    // "300" sends "program checkin 300", while "3" or "abc" clears the box and
                    // returns false after unlocking.
                    bool parseresult = UInt16.TryParse(checkinbox.Text, out interval);
                    if (parseresult && (interval >= 5) && (interval <= 7200))
                    {
                        result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin " + interval.ToString(), 5);
                    }
                    else
                    {
                        checkinbox.Text = "";
                        mbstatuslabel.Text = "Enter checkin interval in seconds (5sec - 3600sec)";
                        unlockButtons();
                        return false;
                    }
                    break;
            }

            if (result == false)
            {
                mbstatuslabel.Text = "Timed out setting checkin interval";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            mbstatuslabel.Text = "Success";

            unlockButtons();
            return true;
        }

        /* 
         * Set Radio Network
         */
        private void setradionetwork_Click(object sender, EventArgs e)
        {
            setRadioNetwork();
        }

        /// <summary>
        /// Sends the selected radio network index and then reads the radio settings back.
        /// </summary>
        public bool setRadioNetwork()
        {
            if (!serialPort.IsOpen && !tcpSocketOpened)
                return false;

            int net = radionetworkbox.SelectedIndex;

            // The index is checked before locking; -1 (nothing selected) is rejected here.
            if ((net < 0) || (net > 7))
            {
                mbstatuslabel.Text = "Invalid radio network: Networks are numbered 0 to 7";
                return false;
            }
            lockButtons();

            mbstatuslabel.Text = "Setting radio network...";
            // The command value is the index plus 16: index 0 sends "radio network 16" and index 7
            // sends "radio network 23".
            bool result = SendCommand( SerialCommand.RADIO_NETWORK, "radio network " + (net+16).ToString(), 10);
            if (result == false)
            {
                mbstatuslabel.Text = "Timed out setting radio network";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            mbstatuslabel.Text = "Success";

            //Get Radio Settings
            mbstatuslabel.Text = "Getting radio settings...";
            result = SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5);
            if (result == false)
            {
                mbstatuslabel.Text = "Timed out getting radio settings";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            mbstatuslabel.Text = "Success";

            unlockButtons();
            return true;
        }

        /* 
         * Set Radio Group
         */
        private void setradiogroup_Click(object sender, EventArgs e)
        {
            setRadioGroup();
        }

        /// <summary>
        /// Unlike the network, the group comes from the box text and is sent as typed, with no
        /// offset. Example: "3" sends "radio group 3", while "8" or "x" is rejected before any
        /// command is sent.
        /// </summary>
        public bool setRadioGroup()
        {
            if (!serialPort.IsOpen && !tcpSocketOpened)
                return false;

            int group;

            //check entered name
            bool parseResult = int.TryParse(radiogroupbox.Text, out group);

            //validate group
            if (!parseResult)
            {
                mbstatuslabel.Text = "Invalid radio group";
                return false;
            }
            else if ((group < 0) || (group > 7)) //valid groups are 0-7
            {
                mbstatuslabel.Text = "Invalid radio group: Groups are numbered 0 to 7";
                return false;
            }

            lockButtons();

            mbstatuslabel.Text = "Setting radio group...";
            bool result = SendCommand( SerialCommand.RADIO_GROUP, "radio group " + group.ToString(), 10);
            if (result == false)
            {
                mbstatuslabel.Text = "Timed out setting radio group";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            mbstatuslabel.Text = "Success";

            //Get Radio Settings
            mbstatuslabel.Text = "Getting radio settings...";
            result = SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5);
            if (result == false)
            {
                mbstatuslabel.Text = "Timed out getting radio settings";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            mbstatuslabel.Text = "Success";

            unlockButtons();
            return true;
        }

        /* 
         * Set Node Name
         */
        private void setnodename_Click(object sender, EventArgs e)
        {
            setNodeName();
        }

        /// <summary>
        /// Clears the node name when the box is blank or whitespace, and otherwise sets it after
        /// checking it. Both paths lock the controls only after validation has passed.
        /// </summary>
        public bool setNodeName()
        {
            string nodename = "";

            if (!serialPort.IsOpen && !tcpSocketOpened)
                return false;

            //Check if the user wants to clear the node name
            if (nodenamebox.Text.Trim() == "")
            {
                lockButtons();

                //Send the command
                mbstatuslabel.Text = "Clearing node name...";
                // The clear command is "program devname" followed by two spaces and no name.
                if (SendCommand(SerialCommand.DEVNAME, "program devname  ", 5) == false)
                {
                    mbstatuslabel.Text = "Timed out clearing node name";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                else
                    mbstatuslabel.Text = "Success";
                unlockButtons();
                return true;
            }


            nodename = nodenamebox.Text.Trim();

            //Validate the input
            if (nodename.Contains(' ') || nodename.Length > 10)
            {
                mbstatuslabel.Text = "Invalid Node Name. Name must be 1 - 10 characters and cannot include spaces.";
                return false;
            }

            lockButtons();

            //Send the command
            mbstatuslabel.Text = "Setting node name...";
            if (SendCommand(SerialCommand.DEVNAME, "program devname " + nodename, 5) == false)
            {
                mbstatuslabel.Text = "Timed out setting node name";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            else
                mbstatuslabel.Text = "Success";
            unlockButtons();
            return true;
        }

        /* 
         * Set ModbusID
         */
        private void setmodbusid_Click(object sender, EventArgs e)
        {
            setModbusID();
        }

        /// <summary>
        /// Sets the Modbus ID from the box text and reads it back with "program list".
        /// </summary>
        public bool setModbusID()
        {
            if (!serialPort.IsOpen && !tcpSocketOpened)
                return false;

            // Only whole numbers from 1 to 240 are accepted; anything else returns false before
            // locking.
            int id;

            //check entered id
            bool parseResult = int.TryParse(modbusidbox.Text, out id);

            //validate id
            if (!parseResult)
            {
                mbstatuslabel.Text = "Invalid Modbus ID";
                return false;
            }
            else if ((id < 1) || (id > 240)) //valid ids are 1-240
            {
                mbstatuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                return false;
            }

            lockButtons();

            //Send the programm command
            mbstatuslabel.Text = "Setting Modbus ID...";
            if (SendCommand(SerialCommand.PROGRAM_ID, "program id " + id.ToString(), 5) == false)
            {
                mbstatuslabel.Text = "Timed out setting Modbus ID";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            else
                mbstatuslabel.Text = "Success";

            //Query for the node ID and name
            mbstatuslabel.Text = "Getting Modbus ID...";
            // The read-back updates the shown node ID. A timeout here returns false even though
            // the new ID was already sent.
            if (SendCommand(SerialCommand.PROGRAM_LIST, "program list", 5) == false)
            {
                mbstatuslabel.Text = "Timed out getting Modbus ID";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            else
                mbstatuslabel.Text = "Success";

            unlockButtons();
            return true;
        }

        /* 
         * Set BaudRate
         */
        private void setbaud_Click(object sender, EventArgs e)
        {
            setBaud();
        }


        /// <summary>
        /// Sends the baud rate chosen in baudbox as a decimal number; for example, index 5 sends
        /// "program baud 38400".
        /// </summary>
        public bool setBaud()
        {
            if (!serialPort.IsOpen && !tcpSocketOpened)
                return false;

            lockButtons();

            mbstatuslabel.Text = "Setting baud rate...";
            if (SendCommand(SerialCommand.PROGRAM_BAUD, "program baud " + get_baudbox().ToString(), 5) == false)
            {
                mbstatuslabel.Text = "Timed out setting baud rate";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            else
                mbstatuslabel.Text = "Success";

            unlockButtons();
            return true;
        }

        /* 
         * Set UART mode
         */
        private void setuart_Click(object sender, EventArgs e)
        {
            setUART();
        }

        /// <summary>
        /// Sends the UART mode from uartbox as two uppercase hex digits. For example, index 1 gives
        /// 0xC0 and sends "program uart C0", and index 0 sends "program uart 00".
        /// </summary>
        public bool setUART()
        {

            if (!serialPort.IsOpen && !tcpSocketOpened)
                return false;

            lockButtons();

            mbstatuslabel.Text = "Setting UART mode...";
            if (SendCommand(SerialCommand.PROGRAM_UART, "program uart " + get_uartbox().ToString("X2"), 5) == false)
            {
                mbstatuslabel.Text = "Timed out setting UART mode";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return false;
            }
            else
                mbstatuslabel.Text = "Success";

            unlockButtons();
            return true;
        }

        //Returns baudrate based on index in combo box
        private int get_baudbox()
        {
            // Index 3 is not listed, so it falls to the default and returns 9600, as any unknown
            // index does. The default also sets the box to index 3, so an empty selection (-1) is
            // corrected on screen.
            switch (baudbox.SelectedIndex)
            {
                case 0: //1200

                    return 1200;
                case 1: //2400

                    return 2400;
                case 2: //4800

                    return 4800;
                case 4: //19200

                    return 19200;
                case 5: //38400

                    return 38400;
                case 6: //57600

                    return 57600;
                default: //9600 is default

                    baudbox.SelectedIndex = 3;
                    return 9600;
            }
        }

        //sets the baudbox index based on baudrate
        private void set_baudbox(int baud)
        {
            // The inverse of get_baudbox: an unknown rate, and 9600 itself, selects index 3, so
            // the box never stays blank.
            switch (baud)
            {
                case 1200: //1200

                    baudbox.SelectedIndex = 0;
                    break;
                case 2400: //2400

                    baudbox.SelectedIndex = 1;
                    break;
                case 4800: //4800

                    baudbox.SelectedIndex = 2;
                    break;
                case 19200: //19200

                    baudbox.SelectedIndex = 4;
                    break;
                case 38400: //38400

                    baudbox.SelectedIndex = 5;
                    break;
                case 57600: //57600

                    baudbox.SelectedIndex = 6;
                    break;
                default: //9600 is default

                    baudbox.SelectedIndex = 3;
                    break;
            }
        }

        //Returns UART mode setting based on index in combox box
        private int get_uartbox()
        {
            // An out-of-range index, including -1, resets the box to index 0 and returns 0.
            switch (uartbox.SelectedIndex)
            {
                case 0: //standard 8n1 asynchronous
                    return 0;
                case 1: //Auto-send on, collision hold on (for Clearsign 232i display or other remote displays)

                    return 0xC0;
                case 2: //Auto-send on, collision hold off (for Clearsign 485i display or other remote displays)

                    return 0x80;
                case 3: //synchronous (SPI), ignore CD input, ors-10 sends output when CD line is low

                    return 0x08;
                case 4: //Auto-send on, collision hold on and CD line controls RTS line for RS485 transceiver (for Clearsign remote display on 485i adapter)

                    return 0xC8;
                case 5: //Auto-send on, collision hold off and CD line controls RTS line RS485 transceiver (for Clearsign remote display on 485i adapter)

                    return 0x88;
                default:
                    uartbox.SelectedIndex = 0;
                    return 0;
            }
        }

        //sets the UART mode box index based on UART mode setting
        private void set_uartbox(int uart)
        {
            // The inverse of get_uartbox: any value not in the list selects index 0, the 8n1
            // entry.
            switch (uart)
            {
                case 0x000: //standard 8n1 asynchronous

                    uartbox.SelectedIndex = 0;
                    break;
                case 0xC0: //Auto-send on, collision hold on (for Clearsign 232i display or other remote displays)

                    uartbox.SelectedIndex = 1;
                    break;
                case 0x080: //Auto-send on, collision hold off (for Clearsign 485i display or other remote displays)

                    uartbox.SelectedIndex = 2;
                    break;
                case 0x08: //synchronous (SPI), ignore CD input, ors-10 sends output when CD line is pulled low

                    uartbox.SelectedIndex = 3;
                    break;
                case 0xC8: //Auto-send on, collision hold on and CD line controls RTS line for RS485 transceiver (for Clearsign remote display on 485i adapter)

                    uartbox.SelectedIndex = 4;
                    break;
                case 0x88: //Auto-send on, collision hold off and CD line controls RTS line RS485 transceiver (for Clearsign remote display on 485i adapter)

                    uartbox.SelectedIndex = 5;
                    break;
                default:
                    uartbox.SelectedIndex = 0;
                    break;
            }
        }
        #region Firmware Management
        //***********************
        //  Firmware Management
        //***********************
        private void upgradeMainboardFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //If the controller supports SFFS, we can use Node File Manager
            if (sffs_supported && bootloader_version >= 2)
            {
                // The node file manager dialog is used only when sffs_supported is set and
                // bootloader_version is at least 2; ConnectUpdate then reads the settings again.
                nfm.SetUploadFile("Chemical_Injection_SP", 1, false);
                nfm.ShowDialog();
                ConnectUpdate();
                return;
            }
            //Otherwise, we use the old way
            else if (serialPort.IsOpen)
            {
                // The background reader is disabled so the loader form can use serialPort alone.
                // Afterwards a new SerialReader thread is created and marked as background, so it
                // does not keep the process alive at exit.
                serialReaderEnabled = false;
                frmNodeLoad formNodeLoad = new frmNodeLoad(serialPort, "Chemical_Injection_SP", frmMain.FirmwareDir);
                formNodeLoad.ShowDialog();

                serialReaderEnabled = true;
                reader = new Thread(SerialReader);
                reader.IsBackground = true;
                reader.Start();

                // Settings are read again after the upload so the display reflects the node's
                // current state.
                ConnectUpdate();
            }
            else
                mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
        }

        /// <summary>
        /// Radio firmware first requires radio_detected. With sffs_supported, the node file manager
        /// handles the upload without any bootloader_version check. Otherwise, an open serial port
        /// and radio_bootload_supported are both needed for the older loader, which uses the same
        /// reader stop and restart as the mainboard path.
        /// </summary>
        private void upgradeRadioFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (radio_detected)
            {
                if (sffs_supported)
                {
                    // The radio image is sent as upload target 2, while the mainboard path uses 1.
                    nfm.SetUploadFile("spiNode_300mw", 2, false);
                    nfm.ShowDialog();
                    ConnectUpdate();
                    return;
                }
                else if (serialPort.IsOpen)
                {
                    if (radio_bootload_supported)
                    {
                        serialReaderEnabled = false;
                        frmRadioLoad formRadioLoad = new frmRadioLoad(serialPort, "spiNode_300mw", frmMain.FirmwareDir, "");
                        formRadioLoad.ShowDialog();

                        serialReaderEnabled = true;
                        reader = new Thread(SerialReader);
                        reader.IsBackground = true;
                        reader.Start();

                        ConnectUpdate();
                    }
                    else
                    {
                        // Without bootload support, only a message is shown and nothing is sent to
                        // the node.
                        mbstatuslabel.Text = "Radio firmware upgrade is not supported";
                        MessageBox.Show("Radio firmware upgrade is not supported.\nFlash radio module with version 2.00 or later", "Radio Firmware Upgrade",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                }
                else
                    mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";

            }
            else
            {
                mbstatuslabel.Text = "Radio Not Detected";
                MessageBox.Show("Radio module not detected. Plug in radio module and reboot device.", "Radio Not Detected",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

    }
}
