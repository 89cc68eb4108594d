/*
 * Drives a chemical injection controller through a text command line, over either a serial port or
 * a TCP socket, and keeps the form's lists, status labels and buttons in step with it. Each setter
 * and the connect sequence follow one pattern: lock the controls, send one or more commands
 * through SendCommand, then unlock the controls. SendCommand waits, while pumping window messages,
 * until the shared curCommand field returns to NONE or ABORT or a deadline passes. The fill
 * methods and unlockButtons read cic_data, curType and curController to decide what to show and
 * which actions to allow. switchType marks all cached controller data invalid, so the report list
 * shows "Unknown" until fresh values arrive.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting.Messaging;
using System.IO.Ports;

namespace SyreMex
{
    public partial class frmChemInjV2 : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Each call builds a fresh frmChemInjV2Settings bound to this form and stores it in the
        /// settings field, so any earlier settings instance is no longer the one this form refers
        /// to.
        /// </summary>
        private void switchType(Chem_Inj_Data_V2.CIC_TYPE newType)
        {
            settings = new frmChemInjV2Settings(this);

            // ensure header is displayed properly
            if (!rev_27_features_supported)
            {
                convertReportListFormatForV2_pre_r27();
            }

            // The combo box index follows the type: STAND_PIPE selects 0, GEAR_METER selects 1,
            // and any other value falls back to 0. typeSelect must therefore hold at least two
            // entries in that order.
            switch (newType)
            {
                case (Chem_Inj_Data_V2.CIC_TYPE.STAND_PIPE):
                    settings.typeSelect.SelectedIndex = 0;
                    break;
                case (Chem_Inj_Data_V2.CIC_TYPE.GEAR_METER):
                    settings.typeSelect.SelectedIndex = 1;
                    break;
                default:
                    settings.typeSelect.SelectedIndex = 0;
                    break;
            }

            // if controller type is changing, mark all cic_data as inValid
            foreach (Chem_Inj_Data_V2 i in cic_data)
            {
                // With isValid cleared, fillCICData writes "Unknown" into every report row for
                // that controller until new data marks it valid again.
                i.isValid = false;
            }

            // curType is set only after the settings form and cached data are reset; unlockButtons
            // and fillCICRelayStatus read it to choose which controls apply.
            curType = newType;

            // Only the two known types relabel the first config row. For any other type the row
            // keeps its previous text, even though the combo box was set to index 0.
            if (curType == Chem_Inj_Data_V2.CIC_TYPE.STAND_PIPE) mbconfiglist.Items[0].SubItems[1].Text = "CIC/Stand Pipe";
            else if (curType == Chem_Inj_Data_V2.CIC_TYPE.GEAR_METER) mbconfiglist.Items[0].SubItems[1].Text = "CIC/Gear Meter";
        }
        /// <summary>
        /// Copies one controller's cached readings into column 2 of the report list, row by row in
        /// a fixed order, so the list must follow exactly this layout. That means at least 19 rows,
        /// and 23 when rev 27 features are supported. index must be a valid position in cic_data.
        /// </summary>
        private void fillCICData(int index)
        {
            if (cic_data[index].isValid)
            {
                reportlist.Items[0].SubItems[2].Text = cic_data[index].mode.ToString();
                reportlist.Items[1].SubItems[2].Text = cic_data[index].POT.ToString();
                reportlist.Items[2].SubItems[2].Text = cic_data[index].POI.ToString();
                reportlist.Items[3].SubItems[2].Text = cic_data[index].ProdRate.ToString();
                reportlist.Items[4].SubItems[2].Text = cic_data[index].DosingAmount.ToString();
                reportlist.Items[5].SubItems[2].Text = cic_data[index].ErrorStatus.ToString();
                reportlist.Items[6].SubItems[2].Text = cic_data[index].calcPOT.ToString();
                reportlist.Items[7].SubItems[2].Text = cic_data[index].calcPOI.ToString();
                reportlist.Items[8].SubItems[2].Text = cic_data[index].hoursSinceCal.ToString();
                reportlist.Items[9].SubItems[2].Text = cic_data[index].internalTemp.ToString();
                reportlist.Items[10].SubItems[2].Text = cic_data[index].analog_mV.ToString();
                reportlist.Items[11].SubItems[2].Text = cic_data[index].pump_current.ToString();
                reportlist.Items[12].SubItems[2].Text = cic_data[index].digital_in_state.ToString();
                reportlist.Items[13].SubItems[2].Text = cic_data[index].digital_in_counts.ToString();
                reportlist.Items[14].SubItems[2].Text = cic_data[index].autoVolume.ToString();
                reportlist.Items[15].SubItems[2].Text = cic_data[index].analog_scaled.ToString();
                reportlist.Items[16].SubItems[2].Text = cic_data[index].tankLevel.ToString();
                reportlist.Items[17].SubItems[2].Text = cic_data[index].volPumpedThisPeriod.ToString();
                reportlist.Items[18].SubItems[2].Text = cic_data[index].volPumpedLastPeriod.ToString();
                // The four fields after row 18 are written only when rev 27 features are
                // supported, so on older firmware a list with just 19 rows is enough.
                if (rev_27_features_supported)
                {
                    reportlist.Items[19].SubItems[2].Text = cic_data[index].autoVolumePerDay.ToString();
                    reportlist.Items[20].SubItems[2].Text = cic_data[index].units.ToString();
                    reportlist.Items[21].SubItems[2].Text = cic_data[index].dosingPPM.ToString();
                    reportlist.Items[22].SubItems[2].Text = cic_data[index].dailyQuarts.ToString();
                }
                // units sets the label text of rows 3 and 4 in column 1. A value of 1 gives gas
                // units (mscfd, quarts per 10,000 mscf); any other value, including 0, gives
                // bbl/hr and ppm. The labels are rewritten each time valid data is shown, so they
                // follow the selected controller.
                if (cic_data[index].units == 1)
                {
                    reportlist.Items[3].SubItems[1].Text = "Production Rate (mscfd)";
                    reportlist.Items[4].SubItems[1].Text = "Dosing Amt (qts/10,000 mscf)";
                }
                else
                {
                    reportlist.Items[3].SubItems[1].Text = "Production Rate (bbl/hr)";
                    reportlist.Items[4].SubItems[1].Text = "Dosing Amount (ppm)";
                }
            }
            else
            {
                // For invalid data every row in the list, whatever its length, shows "Unknown";
                // the labels in column 1 keep their last text.
                for (int y = 0; y < reportlist.Items.Count; y++)
                {
                    reportlist.Items[y].SubItems[2].Text = "Unknown";
                }
            }
        }
        /// <summary>
        /// Shows pump, valve and calibration state for one controller and sets the calibration
        /// buttons to match. Valve and calibration state are shown only for STAND_PIPE; any other
        /// type shows N/A.
        /// </summary>
        private void fillCICRelayStatus(int index)
        {
            if (cic_data[index].pumpOn)
            {
                pumpStatus.Text = "ON";
                pumpStatus.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                pumpStatus.Text = "OFF";
                pumpStatus.ForeColor = System.Drawing.Color.Black;
            }
            if (curType == Chem_Inj_Data_V2.CIC_TYPE.STAND_PIPE)
            {
                if (cic_data[index].valveClosed)
                {
                    valveStatus.Text = "CLOSED";
                    valveStatus.ForeColor = System.Drawing.Color.Green;
                }
                else
                {
                    valveStatus.Text = "OPEN";
                    valveStatus.ForeColor = System.Drawing.Color.Black;
                }
                // While calibration runs only Stop is offered, and when idle only Force
                // Calibration, so this branch never enables both buttons at once.
                if (cic_data[index].calActive)
                {
                    pumpCalStatus.Text = "ACTIVE";
                    pumpCalStatus.ForeColor = System.Drawing.Color.Green;
                    stopCalibration.Enabled = true;
                    forceCal.Enabled = false;
                }
                else
                {
                    pumpCalStatus.Text = "IDLE";
                    pumpCalStatus.ForeColor = System.Drawing.Color.Black;
                    stopCalibration.Enabled = false;
                    forceCal.Enabled = true;
                }
            }
            else
            {
                // For types other than stand pipe, stopCalibration is disabled but forceCal is
                // left as it was; unlockButtons decides its visibility and state.
                valveStatus.Text = "N/A";
                valveStatus.ForeColor = System.Drawing.Color.Black;
                pumpCalStatus.Text = "N/A";
                pumpCalStatus.ForeColor = System.Drawing.Color.Black;
                stopCalibration.Enabled = false;
            }
        }
        /// <summary>
        /// Splits the controller's ErrorStatus word into two messages: operating faults go to
        /// errorBits and calibration faults to calerrorBits. Each set bit appends its own sentence,
        /// so several faults read as one joined line in bit order.
        /// </summary>
        private void fillCICErrorStatus(int index)
        {
            if (cic_data[index].ErrorStatus != 0)
            {
                errorBits.Text = "";
                // Mask 0x0FE0 covers bits 0x0020 through 0x0800, the seven operating faults tested
                // below. For example, ErrorStatus 0x0240 gives "Over-Dosing. Pump Not Calibrated.
                // " here. The calibration label shows "No Errors", because no bits in 0x001F or
                // 0xF000 are set.
                if ((cic_data[index].ErrorStatus & 0x0FE0) != 0)
                {
                    if ((cic_data[index].ErrorStatus & 0x0020) != 0) errorBits.Text += "Low Tank Level. ";
                    if ((cic_data[index].ErrorStatus & 0x0040) != 0) errorBits.Text += "Over-Dosing. ";
                    if ((cic_data[index].ErrorStatus & 0x0080) != 0) errorBits.Text += "Under-Dosing. ";
                    if ((cic_data[index].ErrorStatus & 0x0100) != 0) errorBits.Text += "Injection Disabled due to an invalid parameter.  ";
                    if ((cic_data[index].ErrorStatus & 0x0200) != 0) errorBits.Text += "Pump Not Calibrated. ";
                    if ((cic_data[index].ErrorStatus & 0x0400) != 0) errorBits.Text += "No Gear Meter Flow. ";
                    if ((cic_data[index].ErrorStatus & 0x0800) != 0) errorBits.Text += "High Temperature Shutoff. ";
                }
                else
                {
                    // The text was cleared just above, so this append leaves exactly "No Errors"
                    // when only calibration bits are set. For example, 0x8004 reports no operating
                    // errors here, while the calibration text gets the 0x0004 and 0x8000
                    // sentences.
                    errorBits.Text += "No Errors";
                }

                calerrorBits.Text = "";
                // Calibration faults sit in two ranges: the low five bits (0x001F) for starting or
                // running a calibration, and the top four bits (0xF000) for updating it. "No
                // Errors" is shown only when both ranges are clear.
                if (((cic_data[index].ErrorStatus & 0xF000) == 0) && ((cic_data[index].ErrorStatus & 0x001F) == 0)) calerrorBits.Text = "No Errors";
                else
                {
                    if ((cic_data[index].ErrorStatus & 0x001F) != 0)
                    {
                        if ((cic_data[index].ErrorStatus & 0x0002) != 0) calerrorBits.Text += "Unable to start calibration: fluid in sight tube is below 2\". ";
                        if ((cic_data[index].ErrorStatus & 0x0004) != 0) calerrorBits.Text += "Failed to move >2\" of fluid in sight tube during calibration. ";
                        if ((cic_data[index].ErrorStatus & 0x0008) != 0) calerrorBits.Text += "Calibration configuration error, sight tube or calibration run time invalid. ";
                        if ((cic_data[index].ErrorStatus & 0x0010) != 0) calerrorBits.Text += "User aborted calibration. ";
                    }
                    if ((cic_data[index].ErrorStatus & 0xF000) != 0)
                    {
                        if ((cic_data[index].ErrorStatus & 0x1000) != 0) calerrorBits.Text += "Calibration Update Failed: No Data ";
                        if ((cic_data[index].ErrorStatus & 0x2000) != 0) calerrorBits.Text += "Calibration Update Failed Pump ";
                        if ((cic_data[index].ErrorStatus & 0x4000) != 0) calerrorBits.Text += "Pump Calibration Not Updated. ";
                        if ((cic_data[index].ErrorStatus & 0x8000) != 0)
                        {
                            calerrorBits.Text += "FATAL: Calibration Update Failed. Operator must unblock pump! ";
                        }
                    }
                }
            }
            else
            {
                // A zero word skips all bit tests and sets both labels directly.
                errorBits.Text = "No Errors";
                calerrorBits.Text = "No Errors";
            }
        }
        /// <summary>
        /// Sends cmdstring, records cmd in curCommand and waits for the command to finish; timeout
        /// is in seconds. Returns true when curCommand becomes NONE before the deadline. Returns
        /// false on timeout, on ABORT, or when neither the serial port nor the TCP socket is open.
        /// </summary>
        public bool SendCommand(SerialCommand cmd, string cmdstring, int timeout)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                // A TCP link gets twice the time, so a 5 second request waits up to 10 seconds.
                // Doubling keeps 0 at 0, so the no-wait path below is unaffected.
                if (TCPbox.Checked) timeout *= 2;
                // The deadline and the pending command are kept in fields rather than locals, so
                // code outside this method can see which command is pending.
                cmdEnd = DateTime.Now.AddSeconds(timeout);
                curCommand = cmd;
                if (!String.IsNullOrEmpty(cmdstring)) SendString(cmdstring);     // if cmdstring is empty, string has already been queued
                // With a timeout of 0 the command is sent and the method returns true at once,
                // leaving curCommand set to cmd.
                if (timeout == 0) return true;          // do not wait for response
                // Nothing in this loop changes curCommand. It ends only when code run through
                // Application.DoEvents sets it to NONE or ABORT, or when the deadline passes.
                // DoEvents can also run other click handlers during the wait, which is why callers
                // lock the buttons first.
                while ((curCommand != SerialCommand.NONE) && (curCommand != SerialCommand.ABORT))
                {
                    Application.DoEvents();
                    if (DateTime.Now >= cmdEnd) break;
                }
                // The deadline is tested again because the loop may have ended through break. A
                // command that completes just as the deadline passes is still reported as a
                // timeout.
                if ((DateTime.Now >= cmdEnd) || (curCommand == SerialCommand.ABORT))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            // When neither link is open, nothing is sent and curCommand is left unchanged.
            return false;
        }
        /// <summary>
        /// Disables every control that could start another command, so handlers run through
        /// DoEvents during SendCommand cannot start a second command while one is pending. After
        /// calling this, callers must reach unlockButtons on every exit path.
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
            pumpOff.Enabled = pumpOn.Enabled = false;
            valveOpen.Enabled = valveClose.Enabled = false;
            stopCalibration.Enabled = forceCal.Enabled = false;
            clockBox.Enabled = false;
            manualBox.Enabled = false;
            updateButton.Enabled = false;
            errorlabel.Enabled = calerrorlabel.Enabled = false;
            errorBits.Enabled = calerrorBits.Enabled = false;
            calibrationWizardToolStripMenuItem.Enabled = false;
            cryptoBox.Enabled = false;
            cryptoSet.Enabled = false;
        }
        /// <summary>
        /// Re-enables controls to match the connection state and the current controller's mode and
        /// type. offlineButton.Enabled is what separates the offline case from a live connection.
        /// </summary>
        public void unlockButtons()
        {
            // currently looking for controllers or connection failed
            if (offlineButton.Enabled)
            {
                // This branch enables only the entry boxes and parameter groups. The set buttons
                // that send commands, mbconnect, and the manual pump and valve controls stay as
                // lockButtons left them.
                radionetworkbox.Enabled = true;
                radiogroupbox.Enabled = true;
                radiorangebox.Enabled = true;
                checkinbox.Enabled = true;
                nodenamebox.Enabled = true;
                modbusidbox.Enabled = true;
                baudbox.Enabled = true;
                uartbox.Enabled = true;


                cicparams_o.Enabled = true;

                timedbox.Enabled = autovolumebox.Enabled = autotrackingbox.Enabled = calibrationbox.Enabled = true;

                forceCal.Enabled = false;
                cryptoBox.Enabled = true;
            }
            else
            {
                mbcloseButton.Enabled = true;
                mbconnect.Enabled = true;
                // The radio set buttons come back only when a radio was detected; without one they
                // stay disabled.
                if (radio_detected)
                {
                    setradionetwork.Enabled = radionetworkbox.Enabled = true;
                    setradiogroup.Enabled = radiogroupbox.Enabled = true;
                    setradiorange.Enabled = radiorangebox.Enabled = true;
                }

                setcheckininterval.Enabled = checkinbox.Enabled = true;
                setnodename.Enabled = nodenamebox.Enabled = true;
                setmodbus.Enabled = modbusidbox.Enabled = true;
                baudbox.Enabled = setbaud.Enabled = true;
                uartbox.Enabled = setuart.Enabled = true;

                cicparams_o.Enabled = true;

                timedbox.Enabled = autovolumebox.Enabled = autotrackingbox.Enabled = calibrationbox.Enabled = true;
                clockBox.Enabled = true;
                manualBox.Enabled = true;
                updateButton.Enabled = true;
                errorlabel.Enabled = calerrorlabel.Enabled = true;
                errorBits.Enabled = calerrorBits.Enabled = true;

                cryptoSet.Enabled = true;
                cryptoBox.Enabled = true;

                // Reads cic_data at curController, so curController must index a filled entry. In
                // manual mode the pump buttons work unless a calibration is running, and the valve
                // buttons also need a stand pipe controller.
                if (cic_data[curController].mode == Chem_Inj_Data_V2.CIC_OP_MODE.MANUAL)
                {
                    pumpOff.Enabled = pumpOn.Enabled = !cic_data[curController].calActive;
                    valveOpen.Enabled = valveClose.Enabled = (!cic_data[curController].calActive && curType == Chem_Inj_Data_V2.CIC_TYPE.STAND_PIPE);
                    if (cic_data[curController].calActive && curType == Chem_Inj_Data_V2.CIC_TYPE.STAND_PIPE)
                    {
                        stopCalibration.Enabled = true;
                        forceCal.Enabled = false;
                    }
                    else
                    {
                        stopCalibration.Enabled = false;
                        forceCal.Enabled = true;
                    }
                }
                else
                {
                    // In any mode other than manual, the pump and valve cannot be driven by hand.
                    pumpOff.Enabled = pumpOn.Enabled = false;
                    valveOpen.Enabled = valveClose.Enabled = false;
                    if (cic_data[curController].calActive && curType == Chem_Inj_Data_V2.CIC_TYPE.STAND_PIPE)
                    {
                        stopCalibration.Enabled = true;
                        forceCal.Enabled = false;
                    }
                    else
                    {
                        stopCalibration.Enabled = false;
                        forceCal.Enabled = true;
                    }
                }
                // This last block assigns forceCal.Enabled in both branches, so its rule overrides
                // the one set above. For gear meters forceCal is hidden and disabled; for other
                // types it is enabled whenever the mode is not the enum's default value. The
                // calibration wizard is offered only for gear meters.
                if (curType == Chem_Inj_Data_V2.CIC_TYPE.GEAR_METER)
                {
                    calibrationWizardToolStripMenuItem.Enabled = true;
                    forceCal.Visible = false;
                    forceCal.Enabled = false;
                }
                else
                {
                    calibrationWizardToolStripMenuItem.Enabled = false;
                    forceCal.Visible = true;
                    if (cic_data[curController].mode != default(Chem_Inj_Data_V2.CIC_OP_MODE)) forceCal.Enabled = true;
                    else forceCal.Enabled = false;
                }
            }
        }

        /// <summary>
        /// The handler ignores the returned success flag; the outcome is shown in mbstatuslabel.
        /// </summary>
        private void mbconnect_Click(object sender, EventArgs e)
        {
            ConnectUpdate();
        }
        /// <summary>
        /// Reads the controller's configuration by running a fixed chain of queries through
        /// SendCommand, each with a 5 second timeout (10 over TCP). The first failing step resets
        /// curCommand to NONE, unlocks the buttons and returns false; completing the chain returns
        /// true. If no link is open, it returns false at once and does nothing.
        /// </summary>
        public bool ConnectUpdate()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                lockButtons();
                // Every config row is marked "Unknown" first, so any row that no reply fills stays
                // visibly unset.
                for (int i = 0; i < mbconfiglist.Items.Count; i++) mbconfiglist.Items[i].SubItems[1].Text = "Unknown";
                SendString(""); // send LF to make sure the command prompt is showing in cmd window
                Application.DoEvents();
                // Blocks the UI thread for half a second after the line feed is sent; the DoEvents
                // call just before lets pending window messages run first.
                Thread.Sleep(500);
                // These capability flags are reset on every connect before INFO is sent, so values
                // from an earlier controller do not carry over. They are read only after INFO
                // returns.
                radio_bootload_supported = true;  // hex file does not report this, only the 'info' command
                radio_corpID_supported = false; // hex file does not report this
                range_mode_supported = false; // hex file does not report this
                encryption_supported = true;
                cryptoOn.Enabled = true;
                mbstatuslabel.Text = "Getting version numbers...";
                if (SendCommand(SerialCommand.INFO, "info", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    // Abort and timeout share one failure path but show different text. A failed
                    // INFO also turns encryption off and clears the crypto checkbox, and the key
                    // query below depends on encryption_supported.
                    if (curCommand == SerialCommand.ABORT)
                    {
                        mbstatuslabel.Text = "Process was aborted";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting version numbers";
                    }
                    // Returns the command state to idle, so nothing is left marked as pending
                    // after the failure.
                    curCommand = SerialCommand.NONE;
                    encryption_supported = cryptoOn.Checked = cryptoOn.Enabled = false;
                    unlockButtons();
                    return false;
                }
                // This is checked only after INFO, when radio_detected and radio_corpID_supported
                // can hold values other than the defaults set above.
                if (radio_detected && !radio_corpID_supported) mbconfiglist.Items[7].SubItems[1].Text = "not supported";
                mbstatuslabel.Text = "Getting node ID...";
                if (SendCommand(SerialCommand.PROGRAM_LIST, "program list", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting node ID";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                mbstatuslabel.Text = "Getting node name...";
                if (SendCommand(SerialCommand.DEVNAME, "program devname", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting node name";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                // The radio queries run only when a radio is present. The key is fetched only if
                // encryption is still treated as supported after INFO.
                if (radio_detected)
                {
                    if (encryption_supported)
                    {
                        mbstatuslabel.Text = "Getting encryption key...";
                        if (SendCommand(SerialCommand.RADIO_KEY, "radio key", 5))
                        {
                            mbstatuslabel.Text = "Success";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out getting encryption key";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }
                    }
                    mbstatuslabel.Text = "Getting radio settings...";
                    if (SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting radio settings";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                else
                {
                    // Without a radio, rows 3 and 6 to 11 show N/A instead of waiting for radio
                    // replies.
                    mbconfiglist.Items[3].SubItems[1].Text = "N/A";
                    mbconfiglist.Items[6].SubItems[1].Text = "N/A";
                    mbconfiglist.Items[7].SubItems[1].Text = "N/A";
                    mbconfiglist.Items[8].SubItems[1].Text = "N/A";
                    mbconfiglist.Items[9].SubItems[1].Text = "N/A";
                    mbconfiglist.Items[10].SubItems[1].Text = "N/A";
                    mbconfiglist.Items[11].SubItems[1].Text = "N/A";
                }
                mbstatuslabel.Text = "Getting checkin interval...";
                if (SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting checkin interval";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                mbstatuslabel.Text = "Reading controller clock...";
                if (SendCommand(SerialCommand.CLOCK, "clock", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    // Unlike the earlier steps, an aborted clock read does not end the sequence;
                    // only a timeout returns false. After an abort the next step still runs,
                    // because SendCommand overwrites curCommand with the new command.
                    if (curCommand != SerialCommand.ABORT)
                    {
                        mbstatuslabel.Text = "Timed out reading controller clock";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                mbstatuslabel.Text = "Reading controller parameters...";
                // The loop runs once, so only controller 0 is read, with "cic 0 show".
                for (int i = 0; i < 1; i++)
                {
                    if (SendCommand(SerialCommand.CIC_SHOW, "cic " + i.ToString() + " show", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        if (curCommand != SerialCommand.ABORT)
                        {
                            mbstatuslabel.Text = "Timed out reading controller parameters";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }
                    }
                }
                // The log type is read only when hourly_log_supported is set; this method does not
                // assign that flag.
                if (hourly_log_supported)
                {
                    mbstatuslabel.Text = "Reading hourly log type...";
                    if (SendCommand(SerialCommand.CIC_LOG_TYPE, "cic 0 log type", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        if (curCommand != SerialCommand.ABORT)
                        {
                            mbstatuslabel.Text = "Timed out reading hourly log type";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }
                    }
                }


                if (radio_detected)
                {
                    mbstatuslabel.Text = "Checking Radio Connection...";
                    if (SendCommand(SerialCommand.RADIO, "radio", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out checking radio connection";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    // The calibration query runs only when a stored application setting flag is
                    // set. If it fails, the sequence ends like the other steps.
                    if (Properties.Settings.Default.unlockedFenleTec)
                    {
                        if (SendCommand(SerialCommand.RADIO_CAL, "radio cal", 5))
                        {
                            mbstatuslabel.Text = "Success";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out checking radio calibration";
                            curCommand = SerialCommand.NONE;
                            unlockButtons();
                            return false;
                        }
                    }
                }
                else
                {
                    // Row 3 is set to N/A again here for a controller without a radio, after the
                    // replies above may have written it.
                    mbconfiglist.Items[3].SubItems[1].Text = "N/A";
                }
                // On success the buttons are restored from the data just read, since unlockButtons
                // reads cic_data and curType.
                unlockButtons();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Forwards the click and ignores the result; the status label shows the outcome.
        /// </summary>
        private void setradiorange_Click(object sender, EventArgs e)
        {
            setRadioRange();
        }
        /// <summary>
        /// Sets the radio's range mode by sending one of two power commands, then sends "radio
        /// show". This needs range_mode_supported, which ConnectUpdate sets to false before INFO.
        /// Without it the method only shows a status message and returns false, without locking the
        /// buttons.
        /// </summary>
        public bool setRadioRange()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                if (range_mode_supported)
                {
                    // Any selection outside 0..1, including none (-1), is forced to 0 before
                    // sending.
                    if ((radiorangebox.SelectedIndex < 0) || (radiorangebox.SelectedIndex > 1))
                    {
                        radiorangebox.SelectedIndex = 0;    // default to standard mode
                    }
                    lockButtons();
                    bool result = false;
                    mbstatuslabel.Text = "Setting radio range mode...";
                    if (radiorangebox.SelectedIndex == 0)
                    {   // standard mode
                        // The timeout here is 10 seconds, or 20 over TCP.
                        result = SendCommand(SerialCommand.RADIO_POWER, "radio power 5", 10);
                    }
                    else
                    {   // extended mode
                        result = SendCommand(SerialCommand.RADIO_POWER, "radio power -20", 10);
                    }
                    if (result)
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting radio range mode";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    mbstatuslabel.Text = "Getting radio settings...";
                    // A "radio show" query follows the change; if either step fails, the method
                    // unlocks the buttons and returns false.
                    result = SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5);
                    if (result)
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting radio settings";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    mbstatuslabel.Text = "Range Mode is not supported. Update to radio firmware 2.48 or later";
                }
            }
            return false;
        }
        private void setcheckin_Click(object sender, EventArgs e)
        {
            setCheckin();
        }
        /// <summary>
        /// Sends the check-in interval in seconds, taken either from a preset list entry or from a
        /// number typed into the box.
        /// </summary>
        public bool setCheckin()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                // Empty text fails before the buttons are locked, so no unlock is needed on this
                // path.
                if (checkinbox.Text == "")
                {
                    mbstatuslabel.Text = "No checkin interval selected";
                    return false;
                }
                lockButtons();
                bool result = false;
                mbstatuslabel.Text = "Setting checkin inteval...";
                // Preset indexes 0 to 8 map to fixed second counts. The two shortest, 5 and 15
                // seconds, come last at indexes 7 and 8.
                switch (checkinbox.SelectedIndex)
                {
                    case 0: result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 60", 5);      //u_char    1 minute
                        break;
                    case 1: result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 120", 5);     //u_char    2 minutes
                        break;
                    case 2: result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 270", 5);     //u_char    4.5 minutes
                        break;
                    case 3: result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 600", 5);     //u_char    10 minutes
                        break;
                    case 4: result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 900", 5);     //u_char    15 minutes
                        break;
                    case 5: result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 1800", 5);    //u_char    30 minutes
                        break;
                    case 6: result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 3600", 5);    //u_char    60 minutes
                        break;
                    case 7: result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 5", 5);       // 5 sec checkin
                        break;
                    case 8: result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin 15", 5);      // 15 sec checkin
                        break;
                    // Any other index, including -1 when the user typed a value, is parsed as
                    // seconds. For example, "300" sends "program checkin 300". "4", "7201" or text
                    // that is not a whole number clears the box and returns false without sending
                    // anything.
                    default: ushort temp;
                        if (ushort.TryParse(checkinbox.Text, out temp) && (temp >= 5) && (temp <= 7200))
                        {
                            result = SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin " + temp.ToString(), 5);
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
                if (result)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting checkin interval";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }
        private void setradionetwork_Click(object sender, EventArgs e)
        {
            setRadioNetwork();
        }
        /// <summary>
        /// Sends the selected radio network offset by 16: index 0 becomes "radio network 16" and
        /// index 7 becomes "radio network 23". The selection must be 0 to 7; -1 (nothing selected)
        /// is rejected before the buttons lock.
        /// </summary>
        public bool setRadioNetwork()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                int network = radionetworkbox.SelectedIndex;
                if ((network < 0) || (network > 7))
                {
                    mbstatuslabel.Text = "Invalid radio network: Networks are numbered 0 to 7";
                    return false;
                }
                lockButtons();
                mbstatuslabel.Text = "Setting radio network...";
                // The timeout here is 10 seconds, or 20 over TCP; a "radio show" query follows on
                // success.
                if (SendCommand(SerialCommand.RADIO_NETWORK, "radio network " + (network + 16).ToString(), 10))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting radio network";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                mbstatuslabel.Text = "Getting radio settings...";
                if (SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting radio settings";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }
        private void setradiogroup_Click(object sender, EventArgs e)
        {
            setRadioGroup();
        }
        /// <summary>
        /// Parses the group from the box text rather than the selection index and sends it
        /// unchanged, so "3" sends "radio group 3". Non-numeric text, or a value outside 0 to 7,
        /// fails before the buttons lock.
        /// </summary>
        public bool setRadioGroup()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                int group;
                if (!int.TryParse(radiogroupbox.Text, out group))
                {
                    mbstatuslabel.Text = "Invalid radio group";
                    return false;
                }
                if ((group < 0) || (group > 7))
                {
                    mbstatuslabel.Text = "Invalid radio group: Groups are numbered 0 to 7";
                    return false;
                }
                lockButtons();
                mbstatuslabel.Text = "Setting radio group...";
                if (SendCommand(SerialCommand.RADIO_GROUP, "radio group " + group.ToString(), 10))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting radio group";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                mbstatuslabel.Text = "Getting radio settings...";
                if (SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting radio settings";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }
        private void setnodename_Click(object sender, EventArgs e)
        {
            setNodeName();
        }
        /// <summary>
        /// Clears or sets the node name. Blank or all-space text sends "program devname" followed
        /// only by spaces. Otherwise the trimmed text must contain no spaces and be at most 10
        /// characters.
        /// </summary>
        public bool setNodeName()
        {
            string tempnodename = "";
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                if (nodenamebox.Text.Trim() == "")
                {
                    lockButtons();
                    mbstatuslabel.Text = "Clearing node name...";
                    if (SendCommand(SerialCommand.DEVNAME, "program devname  ", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out clearing node name";
                        curCommand = SerialCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                tempnodename = nodenamebox.Text.Trim();
                // For example, "  WELL12 " trims to "WELL12" and sends "program devname WELL12".
                // "Well 12", or any name of 11 or more characters, is rejected before the buttons
                // lock.
                if ((tempnodename.Contains(" ")) || (tempnodename.Length > 10))
                {
                    mbstatuslabel.Text = "Invalid Node Name. Name must be 1 - 10 characters and cannot include spaces.";
                    return false;
                }
                lockButtons();
                mbstatuslabel.Text = "Setting node name...";
                if (SendCommand(SerialCommand.DEVNAME, "program devname " + tempnodename, 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting node name";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }
        private void setmodbusid_Click(object sender, EventArgs e)
        {
            setModbusID();
        }
        /// <summary>
        /// Sends a Modbus ID from 1 to 240, then a "program list" query, the same query
        /// ConnectUpdate uses to get the node ID. Text that is not a whole number, or values such
        /// as 0 or 241, fail before the buttons lock.
        /// </summary>
        public bool setModbusID()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                int temp;
                if (!int.TryParse(modbusidbox.Text, out temp))
                {
                    mbstatuslabel.Text = "Invalid Modbus ID";
                    return false;
                }
                if ((temp < 1) || (temp > 240))
                {
                    mbstatuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                    return false;
                }
                lockButtons();
                mbstatuslabel.Text = "Setting Modbus ID...";
                if (SendCommand(SerialCommand.PROGRAM_ID, "program id " + temp.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting Modbus ID";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                mbstatuslabel.Text = "Getting Modbus ID...";
                if (SendCommand(SerialCommand.PROGRAM_LIST, "program list", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting Modbus ID";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }
        private void setbaud_Click(object sender, EventArgs e)
        {
            setBaud();
        }
        /// <summary>
        /// Puts the text form of get_baudbox's value into "program baud". This method does no range
        /// check and sends no query afterwards.
        /// </summary>
        public bool setBaud()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                lockButtons();
                mbstatuslabel.Text = "Setting baud rate...";
                if (SendCommand(SerialCommand.PROGRAM_BAUD, "program baud " + get_baudbox().ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting baud rate";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Forwards the click to setUART.
        /// </summary>
        private void setuart_Click(object sender, EventArgs e)
        {
            setUART();
        }
    }
}
