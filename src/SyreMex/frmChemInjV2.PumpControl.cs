/*
 * Sends chemical-injection controller commands over an open serial port or TCP socket, and handles
 * the form's pump, valve, calibration, settings-file and display menu actions. Each set method
 * checks the link and posts a progress text to mbstatuslabel. It then sends one "cic <controller>
 * <key> <value>" command per setting through SendCommand, using values from cic_data, and stops at
 * the first failure after resetting curCommand to NONE. Button handlers call readChemInjSettings
 * and the matching set method, then refresh through updateButton_Click, which sends checkin and a
 * show command. stopCalibration_Click sets the shared curCommand to ABORT so that forceCal_Click
 * and updateButton_Click do not report an abort as a timeout, and the import and export methods
 * advance a shared progress bar by fixed shares of step.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using SyreMex;

namespace SyreMex
{
    public partial class frmChemInjV2 : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Sends the stored K factor for one controller as "cic &lt;n&gt; kfactor &lt;value&gt;".
        /// It returns false without sending when neither the serial port nor the TCP socket is
        /// open, and false when SendCommand reports failure. It returns true only after a
        /// successful send.
        /// </summary>
        public Boolean setGearMeter(int controller)
        {

            // Either link counts as connected. When both are closed, nothing is sent and the
            // status label is left unchanged.
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting gear meter K Factor...";
                // The last argument, 5, fills the same SendCommand slot that forceCal_Click fills
                // with a computed timeout.
                if (SendCommand(SerialCommand.CIC_KFACTOR, "cic " + controller.ToString() + " kfactor " + cic_data[controller].kfactor.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting gear meter K Factor";
                    // Resets the shared curCommand to NONE so the failed command is no longer
                    // recorded as the current one.
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        private void setAuto_Click(object sender, EventArgs e)
        {
            // updateButton_Click also locks and unlocks, so the buttons are unlocked once inside
            // that call and again on the line after it.
            lockButtons();
            // Must run before the set call, because setAutoMode reads cic_data[controller];
            // whatever readChemInjSettings stores there is what gets sent.
            readChemInjSettings(curController);
            // The Boolean result is ignored. The refresh below runs whether or not every setting
            // was accepted, so the display shows what the controller reports.
            setAutoMode(curController);
            updateButton_Click(this, new EventArgs());
            unlockButtons();
        }

        /// <summary>
        /// Sends three auto-tracking settings in a fixed order: production rate (pr), dosing amount
        /// (dr), then units. A failure stops the sequence and returns false. Settings already sent
        /// are not rolled back, so after a failure on dr the controller holds the new pr with its
        /// old dr and units.
        /// </summary>
        private Boolean setAutoMode(int controller)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                // Each step first posts its own progress text, so a stalled step leaves its name
                // visible until SendCommand returns.
                mbstatuslabel.Text = "Setting controller production rate...";
                if (SendCommand(SerialCommand.CIC_PR, "cic " + controller.ToString() + " pr " + cic_data[controller].ProdRate.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller production rate";
                    curCommand = SerialCommand.NONE;
                    return false;
                }


                // Only reached when the pr send succeeded.
                mbstatuslabel.Text = "Setting controller dosing amount...";
                if (SendCommand(SerialCommand.CIC_DR, "cic " + controller.ToString() + " dr " + cic_data[controller].DosingAmount.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller dosing amount";
                    curCommand = SerialCommand.NONE;
                    return false;
                }

                // Only reached when both pr and dr were accepted.
                mbstatuslabel.Text = "Setting Auto Tracking units...";
                if (SendCommand(SerialCommand.CIC_UNITS, "cic " + controller.ToString() + " units " + cic_data[controller].units.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting Auto Tracking units";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }


        private void setAutoVol_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setAutoVolMode(curController);
            updateButton_Click(this, new EventArgs());
            unlockButtons();
        }

        /// <summary>
        /// Sends the single autovol setting from cic_data[controller].autoVolume. Because there is
        /// only one command, the controller either takes the new value or keeps the old one.
        /// </summary>
        private Boolean setAutoVolMode(int controller)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller dosing amount...";
                if (SendCommand(SerialCommand.CIC_AUTOVOL, "cic " + controller.ToString() + " autovol " + cic_data[controller].autoVolume.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller dosing amount";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same lock, read, send, refresh and unlock order as setAuto_Click, using the
        /// timed-mode set method.
        /// </summary>
        private void setTimed_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setTimedMode(curController);
            updateButton_Click(this, new EventArgs());
            unlockButtons();
        }

        /// <summary>
        /// Sends pump on time (pot), then pump on interval (poi). If the poi send fails, the new
        /// pot value stays on the controller and false is returned.
        /// </summary>
        private Boolean setTimedMode(int controller)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller pump on time...";
                if (SendCommand(SerialCommand.CIC_POT, "cic " + controller.ToString() + " pot " + cic_data[controller].POT.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller pump on time";
                    curCommand = SerialCommand.NONE;
                    return false;
                }

                mbstatuslabel.Text = "Setting controller pump on interval...";
                if (SendCommand(SerialCommand.CIC_POI, "cic " + controller.ToString() + " poi " + cic_data[controller].POI.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller pump on interval";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same lock, read, send, refresh and unlock order as the other set buttons,
        /// for the calibration parameters.
        /// </summary>
        private void setCal_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setCalibration(curController);
            updateButton_Click(this, new EventArgs());
            unlockButtons();
        }

        /// <summary>
        /// Sends caltime, autocalint and tdiam in that order, stopping at the first failure. The
        /// caltime value is calRunCycles, the same count forceCal_Click multiplies by the per-cycle
        /// time to size its calibration wait.
        /// </summary>
        public Boolean setCalibration(int controller)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller pump on time...";
                if (SendCommand(SerialCommand.CIC_CALTIME, "cic " + controller.ToString() + " caltime " + cic_data[controller].calRunCycles.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller pump on time";
                    curCommand = SerialCommand.NONE;
                    return false;
                }

                mbstatuslabel.Text = "Setting controller auto calibration interval...";
                if (SendCommand(SerialCommand.CIC_AUTOCALINT, "cic " + controller.ToString() + " autocalint " + cic_data[controller].autoCalInterval.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller auto calibration interval";
                    curCommand = SerialCommand.NONE;
                    return false;
                }

                mbstatuslabel.Text = "Setting controller sight tube diameter...";
                if (SendCommand(SerialCommand.CIC_TDIAM, "cic " + controller.ToString() + " tdiam " + cic_data[controller].sightTubeDiam.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller sight tube diameter";
                    curCommand = SerialCommand.NONE;
                    return false;
                }

                return true;
            }
            return false;
        }
        /// <summary>
        /// Sends the three FLC parameters in order: interval, minimum change, then maximum fail
        /// count. The keys are written in upper case with a dot, unlike the lower-case keys
        /// elsewhere. The return rules are the same as the other set methods.
        /// </summary>
        public Boolean setParametersFLC(int controller)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller FLC Interval...";
                if (SendCommand(SerialCommand.CIC_FLC_INTERVAL, "cic " + controller.ToString() + " FLC.INTERVAL " + cic_data[controller].intervalFLC.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller FLC Interval";
                    curCommand = SerialCommand.NONE;
                    return false;
                }

                mbstatuslabel.Text = "Setting controller FLC Min Change...";
                if (SendCommand(SerialCommand.CIC_FLC_MINCHANGE, "cic " + controller.ToString() + " FLC.MINCHANGE " + cic_data[controller].minChangeFLC.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller FLC Min Change";
                    curCommand = SerialCommand.NONE;
                    return false;
                }

                mbstatuslabel.Text = "Setting controller FLC Max Fail Count...";
                if (SendCommand(SerialCommand.CIC_FLC_FAILCOUNT, "cic " + controller.ToString() + " FLC.FAILCOUNT " + cic_data[controller].maxFailCountFLC.ToString(), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller FLC Max Fail Count";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Stopping depends on curPumpType. A NORMAL pump gets "pump 0", and any other type gets
        /// "valve 1", the same command valveClose_Click sends. Unlike the set buttons, this handler
        /// neither locks the buttons nor refreshes the display.
        /// </summary>
        private void pumpOff_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller pump off...";
                if (curPumpType == Chem_Inj_Data_V2.CIC_PUMP_TYPE.NORMAL)
                {
                    if (SendCommand(SerialCommand.CIC_PUMP, "cic " + curController.ToString() + " pump 0", 5))
                    { mbstatuslabel.Text = "Success"; }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting controller pump off";
                        curCommand = SerialCommand.NONE;
                        return;
                    }
                }
                else
                {
                    // The failure text here names the valve rather than the pump, matching the
                    // command that was sent.
                    if (SendCommand(SerialCommand.CIC_VALVE, "cic " + curController.ToString() + " valve 1", 5))
                    { mbstatuslabel.Text = "Success"; }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting controller valve closed";
                        curCommand = SerialCommand.NONE;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Sends "pump 1" for the current controller without checking curPumpType.
        /// </summary>
        private void pumpOn_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller pump on...";
                if (SendCommand(SerialCommand.CIC_PUMP, String.Format("cic " + curController.ToString() + " pump 1"), 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller pump on";
                    curCommand = SerialCommand.NONE;
                    return;
                }
            }
        }

        /// <summary>
        /// In these commands, valve 0 is labelled open and valve 1 closed, as the status texts
        /// show.
        /// </summary>
        private void valveOpen_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller valve open...";
                if (SendCommand(SerialCommand.CIC_VALVE, "cic " + curController.ToString() + " valve 0", 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller valve open";
                    curCommand = SerialCommand.NONE;
                    return;
                }
            }
        }

        /// <summary>
        /// Sends the same "valve 1" command that pumpOff_Click uses for non-NORMAL pump types.
        /// </summary>
        private void valveClose_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller valve closed...";
                if (SendCommand(SerialCommand.CIC_VALVE, "cic " + curController.ToString() + " valve 1", 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller valve closed";
                    curCommand = SerialCommand.NONE;
                    return;
                }
            }
        }
        /// <summary>
        /// Refreshes the display in two steps: a checkin, then "cic &lt;n&gt; show" for
        /// curController. It does not check the link itself, so it relies on how SendCommand
        /// behaves when both links are closed.
        /// </summary>
        public void updateButton_Click(object sender, EventArgs e)
        {
            lockButtons();

            // Every row's third column (SubItems[2]) is first set to "Unknown", so a row that the
            // replies below do not refresh reads Unknown rather than showing an old value.
            for (int i = 0; i < reportlist.Items.Count; i++)
            {
                reportlist.Items[i].SubItems[2].Text = "Unknown";
            }
            mbstatuslabel.Text = "Updating reported values...";
            // If the checkin fails, the method returns before the show command is sent. This step
            // does not check for ABORT, so an aborted checkin is reported as a timeout.
            if (SendCommand(SerialCommand.CHECKIN, "checkin", 5))
            { mbstatuslabel.Text = "Success"; }
            else
            {
                mbstatuslabel.Text = "Timed out updating reported values";
                unlockButtons();
                curCommand = SerialCommand.NONE;
                return;
            }
            mbstatuslabel.Text = "Reading controller parameters...";
            // If the show fails while curCommand is ABORT, no timeout text is posted and
            // curCommand is not reset. Control falls through to unlockButtons, so an aborted read
            // leaves the status label as it was.
            if (SendCommand(SerialCommand.CIC_SHOW, "cic " + curController.ToString() + " show", 5))
            { mbstatuslabel.Text = "Success"; }
            else if (curCommand != SerialCommand.ABORT)
            {
                mbstatuslabel.Text = "Timed out reading controller parameters";
                curCommand = SerialCommand.NONE;
                unlockButtons();
                return;
            }
            unlockButtons();
        }

        /// <summary>
        /// Runs a calibration on the current controller. It rejects DISABLED mode, sizes a wait
        /// from the mode, starts calibration, and switches the form into a calibrating state. It
        /// then waits for the finish and reads the parameters back. Buttons stay locked for the
        /// whole wait.
        /// </summary>
        private void forceCal_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                lockButtons();
                // Base value that every mode adds to. A mode not matched below (not DISABLED,
                // AUTO_TRACK, AUTO_VOL, TIMED or MANUAL) leaves it at 5.
                int timeout = 5;
                decimal totalTime = 0;
                if (cic_data[curController].mode == Chem_Inj_Data_V2.CIC_OP_MODE.DISABLED)
                {
                    mbstatuslabel.Text = "Unable to calibrate in DISABLED mode";
                    unlockButtons();
                    return;
                }
                else if (cic_data[curController].mode == Chem_Inj_Data_V2.CIC_OP_MODE.AUTO_TRACK ||
                    cic_data[curController].mode == Chem_Inj_Data_V2.CIC_OP_MODE.AUTO_VOL)
                {
                    // The estimated per-cycle pump time comes from calcPOT divided by 10. For
                    // example, a calcPOT of 50 gives 5.
                    decimal roundedpot = (decimal)(cic_data[curController].calcPOT / 10);
                    // A quotient of zero would size the wait from the 8-unit overhead alone, so 5
                    // is used in its place.
                    if (roundedpot == 0)
                    {
                        roundedpot = 5;
                    }
                    // Each calibration cycle adds 8 to the pump time. With roundedpot 5 and
                    // calRunCycles 3, totalTime is (5+8)*3 = 39 and the timeout becomes 44.
                    totalTime = ((roundedpot + 8) * cic_data[curController].calRunCycles);
                    // The cast to int drops any fractional part of totalTime.
                    timeout += (int)totalTime;
                }
                else if (cic_data[curController].mode == Chem_Inj_Data_V2.CIC_OP_MODE.TIMED)
                {
                    // TIMED mode uses POT directly. With POT 20 and calRunCycles 3, totalTime is
                    // (20+8)*3 = 84 and the timeout becomes 89.
                    totalTime = ((cic_data[curController].POT + 8) * cic_data[curController].calRunCycles);
                    timeout += (int)totalTime;
                }
                else if (cic_data[curController].mode == Chem_Inj_Data_V2.CIC_OP_MODE.MANUAL)
                {
                    // MANUAL mode uses a fixed 1800, giving 1805, the same value the MANUAL branch
                    // below passes as a literal.
                    timeout += 1800;
                }
                mbstatuslabel.Text = "Starting Calibration: Pump " + (curController + 1).ToString() + "...";
                // The start command text is fixed to controller 0 and is given 20 instead of 5. If
                // it fails while curCommand is ABORT, the method does not return and carries on
                // into the calibration wait.
                if (SendCommand(SerialCommand.CIC_0_CALSTART, "cic 0 cal", 20))
                { mbstatuslabel.Text = "Success"; }
                else if (curCommand != SerialCommand.ABORT)
                {
                    mbstatuslabel.Text = "Timed out starting calibration: Pump " + (curController + 1).ToString();
                    unlockButtons();
                    curCommand = SerialCommand.NONE;
                    return;
                }

                // These control changes put the form into its calibrating state: the manual box
                // and the stop button are enabled, and the pump and valve buttons are disabled.
                // This method does not reverse them.
                manualBox.Enabled = true;
                pumpOff.Enabled = pumpOn.Enabled = false;
                valveOpen.Enabled = valveClose.Enabled = false;
                stopCalibration.Enabled = true;
                mbstatuslabel.Text = "Calibrating Pump " + (curController + 1).ToString() + "... Please wait...";
                // The finish wait passes an empty command string. Its result is ignored, so a
                // timeout here still goes on to read the parameters.
                if (cic_data[curController].mode != Chem_Inj_Data_V2.CIC_OP_MODE.MANUAL)
                {
                    SendCommand(SerialCommand.CIC_0_CALFINISH, "", timeout);
                }
                else
                {
                    SendCommand(SerialCommand.CIC_0_CALFINISH, "", 1805);
                }
                mbstatuslabel.Text = "Reading controller parameters...";
                // Reads the parameters back after calibration. An abort suppresses the timeout
                // message, as it does in updateButton_Click.
                if (SendCommand(SerialCommand.CIC_SHOW, "cic " + curController.ToString() + " show", 5))
                { mbstatuslabel.Text = "Success"; }
                else if (curCommand != SerialCommand.ABORT)
                {
                    mbstatuslabel.Text = "Timed out reading controller parameters";
                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return;
                }
                unlockButtons();
            }
        }

        private void mode_o_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets curCommand to ABORT before sending the abort command, which lets the ABORT checks
        /// in forceCal_Click and updateButton_Click tell an abort from a timeout.
        /// Application.DoEvents processes pending window messages before the send.
        /// </summary>
        private void stopCalibration_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                lockButtons();
                curCommand = SerialCommand.ABORT;
                Application.DoEvents();
                mbstatuslabel.Text = "Stopping Calibration: Pump " + (curController + 1).ToString() + "...";
                // Like the start command, the abort text is fixed to controller 0 regardless of
                // curController.
                if (SendCommand(SerialCommand.CIC_0_CALABORT, "cic 0 calabort", 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out stopping calibration: Pump " + (curController + 1).ToString();
                    unlockButtons();
                    curCommand = SerialCommand.NONE;
                    return;
                }
                unlockButtons();
            }
        }

        /// <summary>
        /// Sends "cic &lt;n&gt; zero" for the current controller. This menu action does not lock
        /// buttons or refresh the display afterwards.
        /// </summary>
        private void zeroTotalVolumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Zeroing total volume...";
                if (SendCommand(SerialCommand.CIC_ZERO, "cic " + curController.ToString() + " zero", 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out zeroing total volume";
                    curCommand = SerialCommand.NONE;
                    return;
                }
            }
        }

        /// <summary>
        /// The command text has no controller index, so it is the same whichever controller is
        /// selected.
        /// </summary>
        private void zeroDigitalInputCountsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Zeroing digital input counts...";
                if (SendCommand(SerialCommand.PROGRAM_COUNTCLR, "program countclr 1", 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out zeroing digital input counts";
                    curCommand = SerialCommand.NONE;
                    return;
                }
            }
        }

        /// <summary>
        /// Sends "cic &lt;n&gt; clear" for the current controller. A failure only updates the
        /// status label and resets curCommand.
        /// </summary>
        private void clearInjectionErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Clearing injection errors...";
                if (SendCommand(SerialCommand.CIC_CLEAR, "cic " + curController.ToString() + " clear", 5))
                { mbstatuslabel.Text = "Success"; }
                else
                {
                    mbstatuslabel.Text = "Timed out clearing injection errors";
                    curCommand = SerialCommand.NONE;
                    return;
                }
            }
        }

        /// <summary>
        /// The calibration form is created once and kept in calibrate, and later clicks reuse it.
        /// ShowDialog blocks until it closes, so BringToFront runs only afterwards. This action
        /// does not check the link.
        /// </summary>
        private void gearMeterCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (calibrate == null)
            {
                calibrate = new frmChemInjV2Calibrate(this);
            }
            calibrate.ShowDialog();
            calibrate.BringToFront();
        }

        /// <summary>
        /// The settings form is also created once and reused, but it is shown non-modally, so
        /// BringToFront raises an already-open window.
        /// </summary>
        private void systemSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (settings == null)
            {
                settings = new frmChemInjV2Settings(this);
            }
            settings.Show();
            settings.BringToFront();
        }

        /// <summary>
        /// Unlike the other dialogs, the wizard is created fresh on each click, disposed and
        /// cleared after it closes. ConnectUpdate then runs so the form reflects any changes made
        /// during the wizard. Nothing happens while disconnected.
        /// </summary>
        private void calibrationWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {         
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                wizard = new frmChemInjV2_wizard(this);
                wizard.ShowDialog();
                wizard.BringToFront();
                wizard.Dispose();
                wizard = null;
                ConnectUpdate();
            }

        }

        /// <summary>
        /// Loads the primary settings from an XML file whose settings element has type
        /// CHEM_INJ_CONTROLLER, and returns false without changes for any other type. Fields are
        /// applied in a fixed order: range, network, group, checkin, name, modbusid, baud, uart.
        /// Each is written into its text box and, unless offline, pushed by its set method. The
        /// first failing set returns false, and earlier boxes and device values keep their new
        /// settings.
        /// </summary>
        public Boolean importSettings(String path, int step, ProgressBar bar, Boolean offline)
        {
            // Integer division gives eight equal shares. For step 80, each stage adds 10 and a
            // full import adds 80. For step 20, each adds 2, and the remaining 4 of step is never
            // added.
            int pStep = step / 8;
            XMLSettings i = new XMLSettings();
            i.loadFromFile(path);
            if (i.findElementGetAttribute("settings", "type") == "CHEM_INJ_CONTROLLER")
            {
                radiorangebox.Text = i.findElementGetChildText("range");
                // When offline is true, the || short-circuits, so no set method is called and only
                // the text boxes change.
                if (offline || setRadioRange())
                {
                    bar.Value += pStep;
                    radionetworkbox.Text = i.findElementGetChildText("network");
                    if (offline || setRadioNetwork())
                    {
                        bar.Value += pStep;
                        radiogroupbox.Text = i.findElementGetChildText("group");
                        if (offline || setRadioGroup())
                        {
                            bar.Value += pStep;
                            checkinbox.Text = i.findElementGetChildText("checkin");
                            if (offline || setCheckin())
                            {
                                bar.Value += pStep;
                                nodenamebox.Text = i.findElementGetChildText("name");
                                if (offline || setNodeName())
                                {
                                    bar.Value += pStep;
                                    String temp = i.findElementGetChildText("modbusid");
                                    // The modbusid child is preferred. The slaveid child is used
                                    // only when modbusid text is null or empty.
                                    if (String.IsNullOrEmpty(temp)) { temp = i.findElementGetChildText("slaveid"); }
                                    modbusidbox.Text = temp;
                                    if (offline || setModbusID())
                                    {
                                        bar.Value += pStep;
                                        baudbox.Text = i.findElementGetChildText("baud");
                                        if (offline || setBaud())
                                        {
                                            bar.Value += pStep;
                                            uartbox.Text = i.findElementGetChildText("uart");
                                            if (offline || setUART())
                                            {
                                                bar.Value += pStep;
                                                // Reached only when all eight stages succeed, after
                                                // the eighth share is added.
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the eight primary fields from their text boxes to an XML file tagged
        /// CHEM_INJ_CONTROLLER. When online, ConnectUpdate must succeed first, and the values
        /// written are whatever the boxes hold after it runs. Progress uses three shares of step/3:
        /// for step 90, 30 each, but a failed ConnectUpdate returns false after only the first.
        /// </summary>
        public Boolean exportSettings(String path, int step, ProgressBar bar, Boolean offline)
        {
            int pStep = step / 3;
            bar.Value += pStep;
            if (offline || ConnectUpdate())
            {
                bar.Value += pStep;
                XMLSettings i = new XMLSettings();
                // The type attribute and child names match what importSettings looks for, so a
                // file saved here loads back through it.
                i.addElement("settings", "type", "CHEM_INJ_CONTROLLER");
                i.addElementwithChildText("range", radiorangebox.Text);
                i.addElementwithChildText("network", radionetworkbox.Text);
                i.addElementwithChildText("group", radiogroupbox.Text);
                i.addElementwithChildText("checkin", checkinbox.Text);
                i.addElementwithChildText("name", nodenamebox.Text);
                i.addElementwithChildText("modbusid", modbusidbox.Text);
                i.addElementwithChildText("baud", baudbox.Text);
                i.addElementwithChildText("uart", uartbox.Text);
                bar.Value += pStep;
                // The result of saveToFile is returned as the export result.
                return i.saveToFile(path);
            }
            return false;
        }

        /// <summary>
        /// Reads the chemical-injection block from a file tagged CHEM_INJ_SETTINGS. The loop runs
        /// for index 0 only, so it reads Controller1 with children named Mode1, ContractHour1 and
        /// so on into cic_data[0]. Each field is assigned only when its text parses, so a missing
        /// or malformed entry keeps the current cic_data value. The record is then pushed by
        /// setAllSettings unless offline.
        /// </summary>
        public Boolean importChemInjSettings(String path, int step, ProgressBar bar, Boolean offline)
        {
            // step/4 gives the share size, and each controller pass adds two shares. For step 40,
            // the bar advances by 20 in total.
            int pStep = step / 4;
            XMLSettings i = new XMLSettings();
            i.loadFromFile(path);
            if (i.findElementGetAttribute("settings", "type") == "CHEM_INJ_SETTINGS")
            {
                for (int b = 0; b < 1; b++)
                {
                    byte parseContractByte, parseSensByte, parseModeByte, parseCTempByte;
                    UInt16 parsePR, parseDR, parsePOT, parsePOI, parseMTL, parseRT, parseCalInt;
                    float parsePRL, parsePRH, parseSG, parseSO, parseSTD, parseKF, parseHightempShutoff;
                    if (i.findElement("Controller" + (b + 1)))
                    {
                        // The parsed byte is cast straight to CIC_OP_MODE, so any value from 0 to
                        // 255 is accepted.
                        if (Byte.TryParse(i.findElementGetChildText("Mode" + (b + 1)), out parseModeByte))
                        { cic_data[b].mode = (Chem_Inj_Data_V2.CIC_OP_MODE)parseModeByte; }
                        // Contract hour and minute reuse one parse variable. Each is assigned
                        // inside its own if, so a failed minute parse does not affect the hour.
                        if (Byte.TryParse(i.findElementGetChildText("ContractHour" + (b + 1)), out parseContractByte))
                        { cic_data[b].contractHour = parseContractByte; }
                        if (Byte.TryParse(i.findElementGetChildText("ContractMinute" + (b + 1)), out parseContractByte))
                        { cic_data[b].contractMinute = parseContractByte; }
                        if (Byte.TryParse(i.findElementGetChildText("Press.Sensor" + (b + 1)), out parseSensByte))
                        { cic_data[b].pressureSensor = parseSensByte; }
                        // float.TryParse uses the current culture, as the export's ToString does,
                        // so files round-trip on machines with the same culture setting.
                        if (float.TryParse(i.findElementGetChildText("PressRangeLow" + (b + 1)), out parsePRL))
                        { cic_data[b].scaleLow = parsePRL; }
                        if (float.TryParse(i.findElementGetChildText("PressRangeHigh" + (b + 1)), out parsePRH))
                        { cic_data[b].scaleHigh = parsePRH; }
                        if (float.TryParse(i.findElementGetChildText("SpecGravity" + (b + 1)), out parseSG))
                        { cic_data[b].specificGravity = parseSG; }
                        if (float.TryParse(i.findElementGetChildText("SensorOffs" + (b + 1)), out parseSO))
                        { cic_data[b].sensorOffset = parseSO; }
                        // UInt16 fields accept 0 to 65535. Negative or larger numbers fail the
                        // parse and leave the old value.
                        if (UInt16.TryParse(i.findElementGetChildText("MinLevel" + (b + 1)), out parseMTL))
                        { cic_data[b].MinTankLevel = parseMTL; }
                        if (UInt16.TryParse(i.findElementGetChildText("ProdRate" + (b + 1)), out parsePR))
                        { cic_data[b].ProdRate = parsePR; }
                        if (UInt16.TryParse(i.findElementGetChildText("DosingAmount" + (b + 1)), out parseDR))
                        { cic_data[b].DosingAmount = parseDR; }
                        if (UInt16.TryParse(i.findElementGetChildText("POT" + (b + 1)), out parsePOT))
                        { cic_data[b].POT = parsePOT; }
                        if (UInt16.TryParse(i.findElementGetChildText("POI" + (b + 1)), out parsePOI))
                        { cic_data[b].POI = parsePOI; }
                        if (UInt16.TryParse(i.findElementGetChildText("CalRunTime" + (b + 1)), out parseRT))
                        { cic_data[b].calRunCycles = parseRT; }
                        if (UInt16.TryParse(i.findElementGetChildText("AutoCalInterval" + (b + 1)), out parseCalInt))
                        { cic_data[b].autoCalInterval = parseCalInt; }
                        if (float.TryParse(i.findElementGetChildText("SightTubeDiam" + (b + 1)), out parseSTD))
                        { cic_data[b].sightTubeDiam = parseSTD; }
                        if (float.TryParse(i.findElementGetChildText("KFactor" + (b + 1)), out parseKF))
                        { cic_data[b].kfactor = parseKF; }
                        if (byte.TryParse(i.findElementGetChildText("Temp.Sensor" + (b + 1)), out parseCTempByte))
                        { cic_data[b].tempSensor = parseCTempByte; }
                        if (float.TryParse(i.findElementGetChildText("HighTemp" + (b + 1)), out parseHightempShutoff))
                        { cic_data[b].hightempShutoff = parseHightempShutoff; }
                        
                        
                        bar.Value += pStep;
                        // A failed device update returns false at once, while the values already
                        // parsed stay in cic_data.
                        if (offline || setAllSettings(b))
                        {
                            bar.Value += pStep;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // A file with no Controller1 element still adds both shares, and the
                        // method returns true.
                        bar.Value += pStep * 2;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes cic_data[0] as a Controller1 block tagged CHEM_INJ_SETTINGS, using the child
        /// names that importChemInjSettings reads. When online, ConnectUpdate must succeed before
        /// anything is written. Progress follows the same three-share pattern as exportSettings.
        /// </summary>
        public Boolean exportChemInjSettings(String path, int step, ProgressBar bar, Boolean offline)
        {
            int pStep = step / 3;
            bar.Value += pStep;
            if (offline || ConnectUpdate())
            {
                bar.Value += pStep;
                XMLSettings i = new XMLSettings();
                i.addElement("settings", "type", "CHEM_INJ_SETTINGS");
                for (int b = 0; b < 1; b++)
                {
                    i.addElement("Controller" + (b + 1));
                    // Mode is stored as its byte value, which the import casts back to
                    // CIC_OP_MODE.
                    byte parseModeByte = (byte)cic_data[b].mode;
                    i.addElementwithChildText("Mode" + (b + 1), parseModeByte.ToString());
                    i.addElementwithChildText("ContractHour" + (b + 1), cic_data[b].contractHour.ToString());
                    i.addElementwithChildText("ContractMinute" + (b + 1), cic_data[b].contractMinute.ToString());
                    i.addElementwithChildText("Press.Sensor" + (b + 1), cic_data[b].pressureSensor.ToString());
                    i.addElementwithChildText("PressRangeLow" + (b + 1), cic_data[b].scaleLow.ToString());
                    i.addElementwithChildText("PressRangeHigh" + (b + 1), cic_data[b].scaleHigh.ToString());
                    i.addElementwithChildText("SpecGravity" + (b + 1), cic_data[b].specificGravity.ToString());
                    i.addElementwithChildText("SensorOffs" + (b + 1), cic_data[b].sensorOffset.ToString());
                    i.addElementwithChildText("MinLevel" + (b + 1), cic_data[b].MinTankLevel.ToString());
                    i.addElementwithChildText("ProdRate" + (b + 1), cic_data[b].ProdRate.ToString());
                    i.addElementwithChildText("DosingAmount" + (b + 1), cic_data[b].DosingAmount.ToString());
                    i.addElementwithChildText("POT" + (b + 1), cic_data[b].POT.ToString());
                    i.addElementwithChildText("POI" + (b + 1), cic_data[b].POI.ToString());
                    i.addElementwithChildText("CalRunTime" + (b + 1), cic_data[b].calRunCycles.ToString());
                    i.addElementwithChildText("AutoCalInterval" + (b + 1), cic_data[b].autoCalInterval.ToString());
                    i.addElementwithChildText("SightTubeDiam" + (b + 1), cic_data[b].sightTubeDiam.ToString());
                    i.addElementwithChildText("KFactor" + (b + 1), cic_data[b].kfactor.ToString());
                    i.addElementwithChildText("Temp.Sensor" + (b + 1), cic_data[b].tempSensor.ToString());
                    i.addElementwithChildText("HighTemp" + (b + 1), cic_data[b].hightempShutoff.ToString());
                    // Closes the Controller element opened at the start of this loop pass.
                    i.endElement();
                }
                bar.Value += pStep;
                return i.saveToFile(path);
            }
            return false;
        }

        /// <summary>
        /// When neither link is open and offlineButton reads "Offline", its click handler runs
        /// first with a null EventArgs. The second constructor argument is true when both links are
        /// still closed after that. This form is registered as the provider for both setting
        /// groups, and every item starts checked.
        /// </summary>
        private void saveSettingsToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !tcpSocketOpened && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            saveSettings = new frmSettingsSave("CHEM_INJ_CONTROLLER", (!serialPort.IsOpen && !tcpSocketOpened));
            saveSettings.EnablePrimarySettings(this);
            saveSettings.EnableChemInjSettings(this);
            saveSettings.SetAvailableSettings(new String[] { "Primary Settings", "Chemical Injection Controller Settings" });
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        /// <summary>
        /// Uses the same offline check and provider setup as saving, but no items are pre-checked.
        /// After the modal dialog returns, fillChemInjSettings runs for the current controller, so
        /// it sees whatever the import stored in cic_data.
        /// </summary>
        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !tcpSocketOpened && offlineButton.Text == "Offline")
            {
                offlineButton_Click(this, null);
            }
            loadSettings = new frmSettingsLoad("CHEM_INJ_CONTROLLER", (!serialPort.IsOpen && !tcpSocketOpened));
            loadSettings.EnablePrimarySettings(this);
            loadSettings.EnableChemInjSettings(this);
            loadSettings.SetAvailableSettings(new String[] { "Primary Settings", "Chemical Injection Controller Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
            fillChemInjSettings(curController);
        }

        /// <summary>
        /// Places hourlyVolume at the form's right edge, level with its top, and pulls it left when
        /// it would pass the primary screen's working area.
        /// </summary>
        private void hourlyVolumeLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            hourlyVolume.StartPosition = FormStartPosition.Manual;
            Point cByLoc = new Point(this.Location.X + this.Width, this.Location.Y);
            if (Screen.PrimaryScreen.WorkingArea.Right < cByLoc.X + hourlyVolume.Width)
            {
                // The window moves left by exactly its overflow. For a form at X 1000 and width
                // 600, a 400-wide window and a working-area right edge of 1920, the start X is
                // 1600, the overflow is 80, and X becomes 1520.
                cByLoc.X = cByLoc.X - ((cByLoc.X + hourlyVolume.Width) - Screen.PrimaryScreen.WorkingArea.Right);
            }
            hourlyVolume.Location = cByLoc;
            hourlyVolume.Show();
            hourlyVolume.Focus();
            hourlyVolume.BringToFront();
        }

        /// <summary>
        /// Switches the crypto box between an encryption-key field and a corporate ID field.
        /// cryptoAP is unchecked on every change and visible only while cryptoOn is checked. It is
        /// rechecked only when passphrase equals the literal compared against below.
        /// </summary>
        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            cryptoAP.Visible = cryptoOn.Checked;
            cryptoAP.Checked = false;
            if (cryptoOn.Checked)
            {
                cryptoDesc.Text = "              Key:";
                cryptoBox.Text = "Set Encryption Key";
                cryptoKey.Text = passphrase;
                if (passphrase == "<not shown>")
                {
                    cryptoAP.Checked = true;
                }
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                cryptoBox.Text = "Set Corporate ID";
                cryptoKey.Text = corporateID.ToString();
            }
        }
    }
}
