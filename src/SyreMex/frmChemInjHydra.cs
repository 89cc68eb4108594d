/*
 * Drives a chemical-injection controller from a Windows form by sending text commands over either
 * an open serial port or a TCP socket, then showing the controller's replies in list views and
 * status labels. Every public operation follows the same path: check that a link is open, call
 * lockButtons, send one or more commands through mbcommand, write progress into mbstatuslabel, and
 * end with unlockButtons. mbcommand records the pending command in the shared curCommand field and
 * pumps the UI message loop until curCommand turns to NONE or ABORT or the timeout passes. The
 * fill methods copy fields of the shared cic_data object into the injection list, report list,
 * relay labels and error text.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Management;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SyreMex.Properties;

namespace SyreMex
{
    public partial class frmChemInjHydra : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj
    {
        /// <summary>
        /// Writes the register numbers into column 0 of injectionlist and the matching live values
        /// into column 2. Column 0 is always filled; column 2 depends on cic_data.isValid. The
        /// value arrays are indexed by the raw injection number, while only the register numbers
        /// use the adjusted offset.
        /// </summary>
        private void fillCICData(int injection)
        {
            //
            // Fill out injection data section
            //
            int offset = injection;
            // Injections above 3 move up one extra block of 100, so the 1500 block is never used.
            // Injection 0 gives 1100, injection 3 gives 1400, and injection 4 gives 1600.
            if (injection > 3)
            {
                offset++;
            }
            // Each block of 100 register numbers starts at 1100 + 100 × offset. With offset 2,
            // rows 0 to 5 read 1300 through 1305.
            injectionlist.Items[0].SubItems[0].Text = (1100 + (100 * offset)).ToString();
            injectionlist.Items[1].SubItems[0].Text = (1101 + (100 * offset)).ToString();
            injectionlist.Items[2].SubItems[0].Text = (1102 + (100 * offset)).ToString();
            injectionlist.Items[3].SubItems[0].Text = (1103 + (100 * offset)).ToString();
            injectionlist.Items[4].SubItems[0].Text = (1104 + (100 * offset)).ToString();
            injectionlist.Items[5].SubItems[0].Text = (1105 + (100 * offset)).ToString();
            // Rows 6 to 10 each cover two consecutive registers, shown as a range. With offset 1,
            // row 6 reads "1206-1207" and row 10 reads "1214-1215".
            injectionlist.Items[6].SubItems[0].Text = ((1106 + (100 * offset))) + "-" + (1107 + (100 * offset));
            injectionlist.Items[7].SubItems[0].Text = ((1108 + (100 * offset))) + "-" + (1109 + (100 * offset));
            injectionlist.Items[8].SubItems[0].Text = ((1110 + (100 * offset))) + "-" + (1111 + (100 * offset));
            injectionlist.Items[9].SubItems[0].Text = ((1112 + (100 * offset))) + "-" + (1113 + (100 * offset));
            injectionlist.Items[10].SubItems[0].Text = ((1114 + (100 * offset))) + "-" + (1115 + (100 * offset));

            // When cic_data is not valid, both lists show "Unknown" in column 2 so values from an
            // earlier read are not left on screen.
            if (cic_data.isValid)
            {
                reportlist.Items[0].SubItems[2].Text = cic_data.mode.ToString();
                reportlist.Items[1].SubItems[2].Text = cic_data.internalTemp.ToString(); 
                reportlist.Items[2].SubItems[2].Text = cic_data.analog_uA.ToString(); 
                reportlist.Items[3].SubItems[2].Text = cic_data.analog_mV.ToString(); 
                reportlist.Items[4].SubItems[2].Text = cic_data.analog_scaled.ToString(); ;
                reportlist.Items[5].SubItems[2].Text = cic_data.tankLevel.ToString();
                // The per-injection arrays are read at position injection. That index must be
                // within the bounds of every array used here.
                injectionlist.Items[0].SubItems[2].Text = cic_data.POT[injection].ToString();
                injectionlist.Items[1].SubItems[2].Text = cic_data.ProdRate[injection].ToString();
                injectionlist.Items[2].SubItems[2].Text = cic_data.DosingAmount[injection].ToString();
                injectionlist.Items[3].SubItems[2].Text = cic_data.ErrorStatus[injection].ToString(); ;
                injectionlist.Items[4].SubItems[2].Text = cic_data.calcPOT[injection].ToString();
                injectionlist.Items[5].SubItems[2].Text = cic_data.pump_current[injection].ToString();
                injectionlist.Items[6].SubItems[2].Text = cic_data.autoVolume[injection].ToString();
                injectionlist.Items[7].SubItems[2].Text = cic_data.pumpConstant[injection].ToString();
                injectionlist.Items[8].SubItems[2].Text = cic_data.volPumpedThisPeriod[injection].ToString();
                injectionlist.Items[9].SubItems[2].Text = cic_data.volPumpedLastPeriod[injection].ToString();
                injectionlist.Items[10].SubItems[2].Text = cic_data.autoVolumePerDay[injection].ToString();
            }
            else
            {
                // This covers every row currently in each list, not only the eleven injection rows
                // and six report rows set in the valid branch.
                for (int i = 0; i < reportlist.Items.Count; i++)
                {
                    reportlist.Items[i].SubItems[2].Text = "Unknown";
                }
                for (int i = 0; i < injectionlist.Items.Count; i++)
                {
                    injectionlist.Items[i].SubItems[2].Text = "Unknown";
                }
            }
        }

        /// <summary>
        /// Sets each relay label from cic_data: the text gives the state, and green marks the pump
        /// as on or a valve as open. All six valveOpen entries are read whatever numWells is, so
        /// the array needs at least six elements even on a four-well unit.
        /// </summary>
        private void fillCICRelayStatus()
        {
            pumpStatus.Text = cic_data.pumpOn ? "ON" : "OFF";
            pumpStatus.ForeColor = cic_data.pumpOn ? Color.Green : Color.Black;
            valve1Status.Text = cic_data.valveOpen[0] ? "OPEN" : "CLOSED";
            valve1Status.ForeColor = cic_data.valveOpen[0] ? Color.Green : Color.Black;
            valve2Status.Text = cic_data.valveOpen[1] ? "OPEN" : "CLOSED";
            valve2Status.ForeColor = cic_data.valveOpen[1] ? Color.Green : Color.Black;
            valve3Status.Text = cic_data.valveOpen[2] ? "OPEN" : "CLOSED";
            valve3Status.ForeColor = cic_data.valveOpen[2] ? Color.Green : Color.Black;
            valve4Status.Text = cic_data.valveOpen[3] ? "OPEN" : "CLOSED";
            valve4Status.ForeColor = cic_data.valveOpen[3] ? Color.Green : Color.Black;
            valve5Status.Text = cic_data.valveOpen[4] ? "OPEN" : "CLOSED";
            valve5Status.ForeColor = cic_data.valveOpen[4] ? Color.Green : Color.Black;
            valve6Status.Text = cic_data.valveOpen[5] ? "OPEN" : "CLOSED";
            valve6Status.ForeColor = cic_data.valveOpen[5] ? Color.Green : Color.Black;
        }

        /// <summary>
        /// Builds a readable list of error flags for one injection from its ErrorStatus word and
        /// writes it to errorBits. A zero word shows "No Errors" directly.
        /// </summary>
        private void fillCICErrorStatus(int index)
        {
            // Only a non-zero status goes through the bit checks; zero is handled by the else
            // branch.
            if (cic_data.ErrorStatus[index] != 0)
            {
                // The label is emptied first so that the sentences below append to a blank string
                // instead of to the previous result.
                errorBits.Text = "";
                // 3552 is the sum of the six bits tested below (32 + 64 + 128 + 256 + 1024 +
                // 2048). If any of them is set, one sentence is appended per set bit. For example,
                // a status of 96 (32 + 64) gives "Low Tank Level. Configured to Pump Too Much. ".
                if ((cic_data.ErrorStatus[index] & 3552) != 0)
                {
                    // Low Tank Level
                    if ((cic_data.ErrorStatus[index] & 32) != 0)
                    {
                        errorBits.Text += "Low Tank Level. ";
                    }
                    // Pump too much
                    if ((cic_data.ErrorStatus[index] & 64) != 0)
                    {
                        errorBits.Text += "Configured to Pump Too Much. ";
                    }
                    // Pump too little
                    if ((cic_data.ErrorStatus[index] & 128) != 0)
                    {
                        errorBits.Text += "Configured to Pump Too Little. ";
                    }
                    // Injection disabled
                    if ((cic_data.ErrorStatus[index] & 256) != 0)
                    {
                        errorBits.Text += "Injection Disabled. ";
                    }
                    // Low flow
                    if ((cic_data.ErrorStatus[index] & 1024) != 0)
                    {
                        errorBits.Text += "No Gear Meter Flow. ";
                    }
                    // Overtemp
                    if ((cic_data.ErrorStatus[index] & 2048) != 0)
                    {
                        errorBits.Text += "High Temperature Shutoff. ";
                    }
                }
                else
                {
                    // This line is reached when the status is non-zero but none of the six tested
                    // bits is set, for example a value of 1 or 512. The label was just emptied, so
                    // it ends up reading "No Errors".
                    errorBits.Text += "No Errors";
                }
            }
            else
            {
                errorBits.Text = "No Errors";
            }
        }

        /// <summary>
        /// Sends one command and blocks until it completes or the timeout passes, keeping the UI
        /// responsive by calling Application.DoEvents. It returns true only when curCommand has
        /// become NONE before the deadline. It returns false on timeout, on ABORT, or when neither
        /// the serial port nor the TCP socket is open. timeout is given in whole seconds.
        /// </summary>
        public bool mbcommand(CICommand cmd, string cmdstring, int timeout)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                // Over TCP the wait is doubled, so the usual 5 second timeout becomes 10 seconds
                // and 10 becomes 20.
                if(TCPbox.Checked)
                {
                    timeout *= 2;
                }
                // The deadline is fixed before sending, so the time spent in SendString counts
                // against the timeout.
                DateTime endTime = DateTime.Now.AddSeconds(timeout);
                // curCommand is set before the string goes out. Otherwise a reply arriving during
                // the send could be matched against the previous command.
                curCommand = cmd;
                if (!String.IsNullOrEmpty(cmdstring))
                {
                    SendString(cmdstring);
                }
                // A zero timeout is fire-and-forget: the command is sent and true is returned
                // without waiting. A null or empty cmdstring with a non-zero timeout only waits
                // for curCommand to change.
                if (timeout == 0)
                {
                    return true;
                }
                // The loop can only end early if curCommand is changed while DoEvents processes
                // other events, since nothing in this method changes it. While it spins, other
                // handlers on the form, including these set methods, can run again.
                while (curCommand != CICommand.NONE && curCommand != CICommand.ABORT)
                {
                    Application.DoEvents();
                    if (DateTime.Now >= endTime)
                    {
                        break;
                    }
                }
                // The deadline is checked before the command state. A command that finishes only
                // after the time has passed is still reported as a failure.
                if ((DateTime.Now >= endTime) || curCommand == CICommand.ABORT)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            // When no link is open, curCommand is left untouched and nothing is sent.
            return false;
        }

        /// <summary>
        /// Disables every editing and control widget while a command sequence runs. Each set method
        /// calls this after its input checks and must pair it with unlockButtons on every exit
        /// path.
        /// </summary>
        public void lockButtons()
        {
            //
            // Disable editing before getting info from a node
            //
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
            controller0.Enabled = controller1.Enabled = controller2.Enabled = controller3.Enabled = false;
            // Controllers 4 and 5 and valves 5 and 6 are touched only when numWells is 6. On other
            // well counts they keep whatever state they already had.
            if (cic_data.numWells == 6)
            {
                controller4.Enabled = controller5.Enabled = false;
            }
            cicparams_o.Enabled = false;
            pumpOff.Enabled = pumpOn.Enabled = false;
            valve1Open.Enabled = valve1Close.Enabled = false;
            valve2Open.Enabled = valve2Close.Enabled = false;
            valve3Open.Enabled = valve3Close.Enabled = false;
            valve4Open.Enabled = valve4Close.Enabled = false;
            if (cic_data.numWells == 6)
            {
                valve5Open.Enabled = valve5Close.Enabled = false;
                valve6Open.Enabled = valve6Close.Enabled = false;
            }
            clockBox.Enabled = false;
            manualBox.Enabled = false;
            updateButton.Enabled = false;
            errorlabel.Enabled = errorBits.Enabled = false;
            gearMeterCalibrationToolStripMenuItem.Enabled = false;
            cryptoBox.Enabled = false;
            cryptoSet.Enabled = false;
        }

        /// <summary>
        /// Re-enables widgets according to state. When offlineButton is enabled, only the editable
        /// boxes are enabled and the set buttons stay disabled. Otherwise the set buttons are
        /// enabled, plus radio controls only if a radio was detected and manual pump and valve
        /// controls only in MANUAL mode.
        /// </summary>
        public void unlockButtons()
        {
            // In this branch the set buttons, clockBox, manualBox, updateButton and the relay
            // buttons are not enabled, so they keep their locked state.
            if (offlineButton.Enabled)
            {
                //
                // Enable configuration editing when offline
                //
                radionetworkbox.Enabled = true;
                radiogroupbox.Enabled = true;
                radiorangebox.Enabled = true;
                checkinbox.Enabled = true;
                nodenamebox.Enabled = true;
                modbusidbox.Enabled = true;
                baudbox.Enabled = true;
                uartbox.Enabled = true;
                cicparams_o.Enabled = true;
                controller0.Enabled = controller1.Enabled = controller2.Enabled = controller3.Enabled = true;
                if (cic_data.numWells == 6)
                {
                    controller4.Enabled = controller5.Enabled = true;
                }
                cryptoBox.Enabled = true;
            }
            else
            {
                //
                // Enable buttons when online
                //
                mbcloseButton.Enabled = true;
                mbconnect.Enabled = true;
                // The radio set buttons stay disabled when no radio was detected, because
                // lockButtons already turned them off.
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
                controller0.Enabled = controller1.Enabled = controller2.Enabled = controller3.Enabled = true;
                if (cic_data.numWells == 6)
                {
                    controller4.Enabled = controller5.Enabled = true;
                }
                clockBox.Enabled = true;
                manualBox.Enabled = true;
                updateButton.Enabled = true;
                errorlabel.Enabled = errorBits.Enabled = true;
                cryptoSet.Enabled = true;
                cryptoBox.Enabled = true;
                // Manual pump and valve buttons and the gear-meter calibration menu are usable
                // only while the controller reports MANUAL mode. In any other mode they are
                // disabled explicitly here.
                if (cic_data.mode == Chem_Inj_Data_Hydra.CIC_OP_MODE.MANUAL)
                {
                    pumpOff.Enabled = pumpOn.Enabled = true;
                    valve1Open.Enabled = valve1Close.Enabled = true;
                    valve2Open.Enabled = valve2Close.Enabled = true;
                    valve3Open.Enabled = valve3Close.Enabled = true;
                    valve4Open.Enabled = valve4Close.Enabled = true;
                    if (cic_data.numWells == 6)
                    {
                        valve5Open.Enabled = valve5Close.Enabled = true;
                        valve6Open.Enabled = valve6Close.Enabled = true;
                    }
                    gearMeterCalibrationToolStripMenuItem.Enabled = true;
                }
                else
                {
                    pumpOff.Enabled = pumpOn.Enabled = false;
                    valve1Open.Enabled = valve1Close.Enabled = false;
                    valve2Open.Enabled = valve2Close.Enabled = false;
                    valve3Open.Enabled = valve3Close.Enabled = false;
                    valve4Open.Enabled = valve4Close.Enabled = false;
                    if (cic_data.numWells == 6)
                    {
                        valve5Open.Enabled = valve5Close.Enabled = false;
                        valve6Open.Enabled = valve6Close.Enabled = false;
                    }
                    gearMeterCalibrationToolStripMenuItem.Enabled = false;
                }
            }
        }

        private void mbconnect_Click(object sender, EventArgs e)
        {
            ConnectUpdate();
        }

        /// <summary>
        /// Reads the node's full configuration in a fixed order: INFO, program list, devname, then
        /// radio key and radio show when a radio is present, then checkin interval, clock, cic 0
        /// show, and finally radio and radio cal checks. The first failed step unlocks the buttons
        /// and returns false. Steps after the INFO command read flags such as radio_detected and
        /// radio_corpID_supported, so INFO has to come first.
        /// </summary>
        public bool ConnectUpdate()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                // Marks every configuration row as "Unknown" before reading, so any row that this
                // sequence does not refill is clearly stale.
                lockButtons();

                //
                // Clear current data
                //
                for (int i = 0; i < mbconfiglist.Items.Count; i++)
                {
                    mbconfiglist.Items[i].SubItems[1].Text = "Unknown";
                }
                // An empty string is sent, then there is a half-second pause with the UI pumped
                // once, before the first real command.
                SendString("");
                Application.DoEvents();
                Thread.Sleep(500);
                // Capability flags are reset to these defaults for each read. The encryption check
                // box is re-enabled here and turned off again if INFO fails.
                radio_bootload_supported = true;
                radio_corpID_supported = false;
                range_mode_supported = false;
                encryption_supported = cryptoOn.Enabled = true;

                // Send the INFO command to get version numbers
                mbstatuslabel.Text = "Getting version numbers...";
                // INFO is the only step that reports an abort separately from a timeout. Both
                // cases clear encryption support, reset curCommand and stop the sequence.
                if (mbcommand(CICommand.INFO, "info", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else if (curCommand != CICommand.ABORT)
                {
                    mbstatuslabel.Text = "Timed out getting version numbers";
                    curCommand = CICommand.NONE;
                    encryption_supported = cryptoOn.Checked = cryptoOn.Enabled = false;
                    unlockButtons();
                    return false;
                }
                else
                {
                    mbstatuslabel.Text = "Process was aborted";
                    curCommand = CICommand.NONE;
                    encryption_supported = cryptoOn.Checked = cryptoOn.Enabled = false;
                    unlockButtons();
                    return false;
                }
                // Row 7 is overwritten with "not supported" when a radio is present but
                // radio_corpID_supported is false after INFO.
                if (radio_detected && !radio_corpID_supported)
                {
                    mbconfiglist.Items[7].SubItems[1].Text = "not supported";
                }
                //
                // Get node ID
                //
                mbstatuslabel.Text = "Getting node ID...";
                // From here on, a failure or abort of the node ID, node name, radio or checkin
                // steps is treated the same way: curCommand is reset, buttons are unlocked, and
                // the method returns false.
                if (mbcommand(CICommand.PROGRAM_LIST, "program list", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting node ID";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }

                //
                // Get node name
                //
                mbstatuslabel.Text = "Getting node name...";
                if (mbcommand(CICommand.DEVNAME, "program devname", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting node name";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }

                //
                // Get radio info
                //
                if (radio_detected)
                {
                    //
                    // Get encryption key
                    //
                    if (encryption_supported)
                    {
                        // The key is read only when encryption_supported is still true after INFO.
                        // Its failure ends the whole sequence, not just the radio section.
                        mbstatuslabel.Text = "Getting encryption key...";
                        if (mbcommand(CICommand.RADIO_KEY, "radio key", 5))
                        {
                            mbstatuslabel.Text = "Success";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out getting encryption key";
                            curCommand = CICommand.NONE;
                            unlockButtons();
                            return false;
                        }
                    }

                    mbstatuslabel.Text = "Getting radio settings...";
                    if (mbcommand(CICommand.RADIO_SHOW, "radio show", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting radio settings";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                else
                {
                    // Without a radio, the radio-related rows 3 and 6 through 11 are filled with
                    // "N/A" in one chained assignment.
                    mbconfiglist.Items[3].SubItems[1].Text =
                        mbconfiglist.Items[6].SubItems[1].Text =
                        mbconfiglist.Items[7].SubItems[1].Text =
                        mbconfiglist.Items[8].SubItems[1].Text =
                        mbconfiglist.Items[9].SubItems[1].Text =
                        mbconfiglist.Items[10].SubItems[1].Text =
                        mbconfiglist.Items[11].SubItems[1].Text = "N/A";
                }
                //
                // Get Checkin Interval
                //
                mbstatuslabel.Text = "Getting checkin interval...";
                if (mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting checkin interval";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }

                //
                // Get controller clock
                //
                mbstatuslabel.Text = "Reading controller clock...";
                // For the clock and controller-parameter steps, an abort does not return. The
                // status label keeps its "Reading ..." text and the sequence goes on to the next
                // step with curCommand still ABORT.
                if (mbcommand(CICommand.CLOCK, "clock", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else if (curCommand != CICommand.ABORT)
                {
                    mbstatuslabel.Text = "Timed out reading controller clock";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }

                //
                // Get controller params
                //
                mbstatuslabel.Text = "Reading controller parameters...";
                // The "cic 0 show" reply is what fills cic_data. Later unlockButtons calls depend
                // on its mode and numWells.
                if (mbcommand(CICommand.CIC_SHOW, "cic 0 show", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else if (curCommand != CICommand.ABORT)
                {
                    mbstatuslabel.Text = "Timed out reading controller parameters";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }

                //
                //  Check for radio connection and good signal
                //
                if (radio_detected)
                {
                    mbstatuslabel.Text = "Checking Radio Connection...";
                    if (mbcommand(CICommand.RADIO, "radio", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out checking radio connection";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    // The radio calibration read runs only when the unlockedFenleTec setting is
                    // true. When it runs, its failure fails the whole connect.
                    if (Settings.Default.unlockedFenleTec)
                    {
                        if (mbcommand(CICommand.RADIO_CAL, "radio cal", 5))
                        {
                            mbstatuslabel.Text = "Success";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out checking radio calibration";
                            curCommand = CICommand.NONE;
                            unlockButtons();
                            return false;
                        }
                    }
                }
                else
                {
                    // Row 3 is set to "N/A" again here. The same row was already filled in the
                    // no-radio branch above.
                    mbconfiglist.Items[3].SubItems[1].Text = "N/A";
                }
                // Buttons are unlocked only after every step has succeeded, so the manual-mode and
                // well-count checks in unlockButtons use the values just read.
                unlockButtons();
                return true;
            }
            else
            {
                return false;
            }
        }

        private void setradiorange_Click(object sender, EventArgs e)
        {
            setRadioRange();
        }

        /// <summary>
        /// Sets the radio transmit power from radiorangebox, then re-reads the radio settings to
        /// refresh the display. It returns true only if both commands succeed. If range mode is not
        /// supported, it returns false without locking any buttons.
        /// </summary>
        public bool setRadioRange()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                if (range_mode_supported)
                {
                    // Only indices 0 and 1 are valid. Anything else, including no selection (-1),
                    // is forced to 0 before sending.
                    if (radiorangebox.SelectedIndex < 0 || radiorangebox.SelectedIndex > 1)
                    {
                        radiorangebox.SelectedIndex = 0;
                    }
                    lockButtons();
                    //
                    // Send Command
                    //
                    Boolean success = false;
                    mbstatuslabel.Text = "Setting radio range mode...";
                    // Index 0 sends "radio power 5" and index 1 sends "radio power -20". The
                    // longer 10 second timeout applies to both.
                    if (radiorangebox.SelectedIndex == 0)
                    {
                        success = mbcommand(CICommand.RADIO_POWER, "radio power 5", 10);
                    }
                    else
                    {
                        success = mbcommand(CICommand.RADIO_POWER, "radio power -20", 10);
                    }
                    if (success)
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting radio range mode";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    //
                    // Update Radio Data
                    //
                    mbstatuslabel.Text = "Getting radio settings...";
                    success = mbcommand(CICommand.RADIO_SHOW, "radio show", 5);
                    if (success)
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting radio settings";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    // This path leaves curCommand and the buttons unchanged, because nothing was
                    // locked or sent.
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
        /// Sends the check-in interval chosen in checkinbox, in seconds. A list index maps to a
        /// fixed value; typed text is parsed and range-checked. An empty box fails before the
        /// buttons are locked.
        /// </summary>
        public bool setCheckin()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                if (checkinbox.Text == "")
                {
                    mbstatuslabel.Text = "No checkin interval selected";
                    return false;
                }
                lockButtons();
                Boolean success = false;
                mbstatuslabel.Text = "Setting checkin inteval...";
                // Index-to-seconds mapping: 0→60, 1→120, 2→270, 3→600, 4→900, 5→1800, 6→3600, 7→5,
                // 8→15.
                switch (checkinbox.SelectedIndex)
                {
                    case 0:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 60", 5);
                        break;
                    case 1:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 120", 5);
                        break;
                    case 2:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 270", 5);
                        break;
                    case 3:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 600", 5);
                        break;
                    case 4:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 900", 5);
                        break;
                    case 5:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 1800", 5);
                        break;
                    case 6:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 3600", 5);
                        break;
                    case 7:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 5", 5);
                        break;
                    case 8:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 15", 5);
                        break;
                    default:
                        UInt16 temp;
                        // A typed value (no list selection, or an index above 8) must parse as a
                        // 16-bit unsigned number between 5 and 7200 inclusive. For example, "45"
                        // sends "program checkin 45", while "abc" or "4" is rejected.
                        if (UInt16.TryParse(checkinbox.Text, out temp) && temp >= 5 && temp <= 7200)
                        {
                            success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin " + temp.ToString(), 5);
                        }
                        else
                        {
                            checkinbox.Text = "";
                            // On rejected input the text box is cleared and the buttons are
                            // unlocked before returning, because lockButtons has already run.
                            mbstatuslabel.Text = "Enter checkin interval in seconds (5sec - 3600sec)";
                            unlockButtons();
                            return false;
                        }
                        break;
                }
                if (success)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting checkin interval";
                    curCommand = CICommand.NONE;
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
        /// Sets the radio network from the selected list index and then re-reads the radio
        /// settings. Only list positions 0 to 7 are accepted; any other index, including -1 for no
        /// selection, is rejected without locking.
        /// </summary>
        public bool setRadioNetwork()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                int temp = radionetworkbox.SelectedIndex;
                if (temp >= 0 && temp <= 7)
                {
                    lockButtons();
                    //
                    // Send Command
                    //
                    mbstatuslabel.Text = "Setting radio network...";
                    // The node receives the index plus 16, so position 0 sends "radio network 16"
                    // and position 7 sends "radio network 23".
                    if (mbcommand(CICommand.RADIO_NETWORK, "radio network " + (temp + 16).ToString(), 10))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else // Timed Out
                    {
                        mbstatuslabel.Text = "Timed out setting radio network";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    //
                    // Update Radio Data
                    //
                    mbstatuslabel.Text = "Getting radio settings...";
                    if (mbcommand(CICommand.RADIO_SHOW, "radio show", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting radio settings";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    unlockButtons();
                    return true;
                }
                mbstatuslabel.Text = "Invalid radio network: Networks are numbered 0 to 7";
            }
            return false;
        }

        private void setradiogroup_Click(object sender, EventArgs e)
        {
            setRadioGroup();
        }

        /// <summary>
        /// Sets the radio group from the typed text, then re-reads the radio settings. Text that
        /// does not parse as an integer, or a value outside 0 to 7, is rejected before the buttons
        /// are locked.
        /// </summary>
        public bool setRadioGroup()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                int temp;
                if (!Int32.TryParse(radiogroupbox.Text, out temp))
                {
                    mbstatuslabel.Text = "Invalid radio group";
                    return false;
                }
                if (temp >= 0 && temp <= 7)
                {
                    lockButtons();
                    //
                    // Send Command
                    //
                    mbstatuslabel.Text = "Setting radio group...";
                    // Unlike the network, the group number is sent unchanged, so "3" sends "radio
                    // group 3".
                    if (mbcommand(CICommand.RADIO_GROUP, "radio group " + temp.ToString(), 10))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else // Timed out
                    {
                        mbstatuslabel.Text = "Timed out setting radio group";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    //
                    // Update Radio Data
                    //
                    mbstatuslabel.Text = "Getting radio settings...";
                    if (mbcommand(CICommand.RADIO_SHOW, "radio show", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting radio settings";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    unlockButtons();
                    return true;
                }
                mbstatuslabel.Text = "Invalid radio group: Groups are numbered 0 to 7";
            }
            return false;
        }

        private void setnodename_Click(object sender, EventArgs e)
        {
            setNodeName();
        }

        /// <summary>
        /// Writes the node name. A blank or whitespace-only box clears the name; otherwise the
        /// trimmed text must be at most 10 characters with no inner spaces. Validation failures
        /// return before lockButtons, so no unlock is needed on those paths.
        /// </summary>
        public bool setNodeName()
        {
            string cmdstring = "";
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                // Whitespace-only input counts as blank, because the text is trimmed before the
                // comparison.
                if (nodenamebox.Text.Trim() == "")
                {
                    //
                    // Send Command to blank name
                    //
                    lockButtons();
                    mbstatuslabel.Text = "Clearing node name...";
                    // The clear command ends in two spaces with no name after the devname keyword.
                    if (mbcommand(CICommand.DEVNAME, "program devname  ", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out clearing node name";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                cmdstring = nodenamebox.Text.Trim();
                // Inner spaces are checked after trimming, so "ab cd" is rejected while " abcd "
                // is sent as "abcd". An 11-character name is rejected.
                if (cmdstring.Contains(" ") || cmdstring.Length > 10)
                {
                    mbstatuslabel.Text = "Invalid Node Name. Name must be 1 - 10 characters and cannot include spaces.";
                    return false;
                }
                //
                // Send Command
                //
                lockButtons();
                mbstatuslabel.Text = "Setting node name...";
                if (mbcommand(CICommand.DEVNAME, "program devname " + cmdstring, 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting node name";
                    curCommand = CICommand.NONE;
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
        /// Sets the Modbus ID from typed text and then re-reads the program list so the shown ID
        /// matches the node. Non-numeric text or a value outside 1 to 240 fails before any buttons
        /// are locked.
        /// </summary>
        public bool setModbusID()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                int temp;
                if (!Int32.TryParse(modbusidbox.Text, out temp))
                {
                    mbstatuslabel.Text = "Invalid Modbus ID";
                    return false;
                }
                if (temp >= 1 && temp <= 240)
                {
                    lockButtons();

                    //
                    // Send Command
                    //
                    mbstatuslabel.Text = "Setting Modbus ID...";
                    if (mbcommand(CICommand.PROGRAM_ID, "program id " + temp.ToString(), 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting Modbus ID";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    //
                    // Update Node Data
                    //
                    mbstatuslabel.Text = "Getting Modbus ID...";
                    // The read-back uses the same PROGRAM_LIST command as the node ID step in
                    // ConnectUpdate.
                    if (mbcommand(CICommand.PROGRAM_LIST, "program list", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting Modbus ID";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                mbstatuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
            }
            return false;
        }

        private void setbaud_Click(object sender, EventArgs e)
        {
            setBaud();
        }

        /// <summary>
        /// Sends the baud rate chosen in baudbox, converted to bits per second by get_baudbox.
        /// There is no read-back afterwards.
        /// </summary>
        public bool setBaud()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                lockButtons();
                //
                // Send Command
                //
                mbstatuslabel.Text = "Setting baud rate...";
                // For example, with index 5 selected the string "program baud 38400" is sent.
                // Because get_baudbox can reset the selection, an invalid index ends up sending
                // 9600.
                if (mbcommand(CICommand.PROGRAM_BAUD, "program baud " + get_baudbox().ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting baud rate";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        private void setuart_Click(object sender, EventArgs e)
        {
            setUART();
        }

        /// <summary>
        /// Sends the UART mode value from get_uartbox. Like setBaud, it does no read-back.
        /// </summary>
        public bool setUART()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                lockButtons();
                //
                // Send Command
                //
                mbstatuslabel.Text = "Setting UART mode...";
                // The value is formatted as at least two uppercase hexadecimal digits, so 10 is
                // sent as "program uart 0A" and 255 as "program uart FF".
                if (mbcommand(CICommand.PROGRAM_UART, "program uart " + get_uartbox().ToString("X2"), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting UART mode";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps the baudbox index to a rate. Index 3 has no case of its own and, like any unlisted
        /// index including -1, falls through to the default.
        /// </summary>
        private int get_baudbox()
        {
            switch (baudbox.SelectedIndex)
            {
                case 0:
                    return 1200;
                case 1:
                    return 2400;
                case 2:
                    return 4800;
                case 4:
                    return 19200;
                case 5:
                    return 38400;
                case 6:
                    return 57600;
                default:
                    // This also rewrites the combo selection to index 3, so the box shows 9600
                    // after an invalid or empty choice. Changing the selection can raise the
                    // combo's change event.
                    baudbox.SelectedIndex = 3;
                    return 9600; // Default to 9600 baud
            }
        }

    }
}
