/*
 * Sends text commands to a chemical injection controller and shows each step's outcome in
 * mbstatuslabel. Every command goes through mbcommand with a command kind, the command text and
 * the value 5, and only while serialPort is open or tcpSocketOpened is set. Mode buttons map their
 * sender to an injection index 0–5, lock the buttons, call readChemInjSettings, send values taken
 * from cic_data, wait 500 ms, and then refresh through updateButton_Click, which sends "checkin"
 * and "cic 0 show". When a command times out, curCommand is set back to NONE. The import and
 * export methods copy radio and node settings or controller settings between XML files and the
 * form or cic_data, and each advances a shared progress bar.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Net.Sockets;

namespace SyreMex
{
    public partial class frmChemInjHydra : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj
    {
        /// <summary>
        /// Sends cic_data.kfactor with a command that always addresses index 0. It returns false in
        /// two cases: when no link is open, with no status change, and on a timeout, where the
        /// status label and curCommand are also updated.
        /// </summary>
        public bool setGearMeter()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting gear meter K Factor...";
                // For example, a kfactor of 12.5 sends "cic 0 kfactor 12.5". float.ToString uses
                // the current culture, so the decimal separator sent depends on the machine's
                // regional settings.
                if (mbcommand(CICommand.CIC_KFACTOR, "cic 0 kfactor " + cic_data.kfactor.ToString(), 5))
                    mbstatuslabel.Text = "Success";
                else
                {
                    mbstatuslabel.Text = "Timed out setting gear meter K Factor";
                    curCommand = CICommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The six setAuto buttons share this handler. A sender that matches none of them leaves
        /// injection at 0, so the command goes to the first injection.
        /// </summary>
        private void setAuto_Click(object sender, EventArgs e)
        {
            int injection = 0;
            if (sender == setAuto0)
                injection = 0;
            else if (sender == setAuto1)
                injection = 1;
            else if (sender == setAuto2)
                injection = 2;
            else if (sender == setAuto3)
                injection = 3;
            else if (sender == setAuto4)
                injection = 4;
            else if (sender == setAuto5)
                injection = 5;

            // readChemInjSettings runs before setAutoMode, which reads cic_data.ProdRate and
            // cic_data.DosingAmount at the chosen index. The order matters: if it were swapped,
            // the values sent would be whatever cic_data held before this click.
            lockButtons();
            readChemInjSettings();
            setAutoMode(injection);
            // The result of setAutoMode is ignored. The sleep blocks the UI thread for half a
            // second, and the refresh below runs whether or not the commands succeeded.
            Thread.Sleep(500);
            // updateButton_Click locks and unlocks the buttons itself, so the buttons are unlocked
            // once inside it and again on the next line.
            updateButton_Click(this, new EventArgs());
            unlockButtons();
        }

        /// <summary>
        /// Sends two commands in a fixed order, production rate and then dosing amount. If the
        /// first one times out, the second is never sent. For example, injection 2 with ProdRate[2]
        /// = 150 sends "cic 2 pr 150" first.
        /// </summary>
        private bool setAutoMode(int injection)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller production rate...";
                if (mbcommand(CICommand.CIC_PR, "cic " + injection.ToString() + " pr " + cic_data.ProdRate[injection].ToString(), 5))
                    mbstatuslabel.Text = "Success";
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller production rate";
                    curCommand = CICommand.NONE;
                    return false;
                }
                mbstatuslabel.Text = "Setting controller dosing amount...";
                if (mbcommand(CICommand.CIC_DR, "cic " + injection.ToString() + " dr " + cic_data.DosingAmount[injection].ToString(), 5))
                    mbstatuslabel.Text = "Success";
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller dosing amount";
                    curCommand = CICommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same path as setAuto_Click, but for the auto-volume buttons, and sends only
        /// the autovol value.
        /// </summary>
        private void setAutoVol_Click(object sender, EventArgs e)
        {
            int injection = 0;
            if (sender == setAutoVol0)
                injection = 0;
            else if (sender == setAutoVol1)
                injection = 1;
            else if (sender == setAutoVol2)
                injection = 2;
            else if (sender == setAutoVol3)
                injection = 3;
            else if (sender == setAutoVol4)
                injection = 4;
            else if (sender == setAutoVol5)
                injection = 5;

            lockButtons();
            readChemInjSettings();
            setAutoVolMode(injection);
            Thread.Sleep(500);
            updateButton_Click(this, new EventArgs());
            unlockButtons();
        }

        /// <summary>
        /// Sends a single command carrying cic_data.autoVolume for the given index. For example,
        /// injection 1 sends "cic 1 autovol " followed by autoVolume[1].
        /// </summary>
        private bool setAutoVolMode(int injection)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller dosing amount...";
                if (mbcommand(CICommand.CIC_AUTOVOL, "cic " + injection.ToString() + " autovol " + cic_data.autoVolume[injection].ToString(), 5))
                    mbstatuslabel.Text = "Success";
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller dosing amount";
                    curCommand = CICommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Follows the same path as setAuto_Click for the timed-mode buttons. Only the pump on time
        /// is sent.
        /// </summary>
        private void setTimed_Click(object sender, EventArgs e)
        {
            int injection = 0;
            if (sender == setTimed0)
                injection = 0;
            else if (sender == setTimed1)
                injection = 1;
            else if (sender == setTimed2)
                injection = 2;
            else if (sender == setTimed3)
                injection = 3;
            else if (sender == setTimed4)
                injection = 4;
            else if (sender == setTimed5)
                injection = 5;

            lockButtons();
            readChemInjSettings();
            setTimedMode(injection);
            Thread.Sleep(500);
            updateButton_Click(this, new EventArgs());
            unlockButtons();
        }

        /// <summary>
        /// Sends cic_data.POT at the given index as "cic n pot value". It returns false when no
        /// link is open or when the command times out.
        /// </summary>
        private bool setTimedMode(int injection)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller pump on time...";
                if (mbcommand(CICommand.CIC_POT, "cic " + injection.ToString() + " pot " + cic_data.POT[injection].ToString(), 5))
                    mbstatuslabel.Text = "Success";
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller pump on time";
                    curCommand = CICommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always addresses index 0 with "pump 0". When no link is open, the click does nothing and
        /// the status label is not changed.
        /// </summary>
        private void pumpOff_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller pump off...";
                if (mbcommand(CICommand.CIC_PUMP, "cic 0 pump 0", 5))
                    mbstatuslabel.Text = "Success";
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller pump off";
                    curCommand = CICommand.NONE;
                }
            }
        }

        /// <summary>
        /// Mirror of pumpOff_Click: it sends "pump 1" to index 0 and follows the same failure
        /// handling.
        /// </summary>
        private void pumpOn_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller pump on...";
                if (mbcommand(CICommand.CIC_PUMP, "cic 0 pump 1", 5))
                    mbstatuslabel.Text = "Success";
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller pump on";
                    curCommand = CICommand.NONE;
                }
            }
        }

        /// <summary>
        /// Each valve button maps to a zero-based index. For example, valve3Open gives 2 and sends
        /// "cic 2 valve 1", and the status text also shows that zero-based number. A sender that
        /// matches no button falls back to index 0.
        /// </summary>
        private void valveOpen_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                int valve = 0;
                if (sender == valve1Open)
                    valve = 0;
                else if (sender == valve2Open)
                    valve = 1;
                else if (sender == valve3Open)
                    valve = 2;
                else if (sender == valve4Open)
                    valve = 3;
                else if (sender == valve5Open)
                    valve = 4;
                else if (sender == valve6Open)
                    valve = 5;

                mbstatuslabel.Text = "Setting controller " + valve.ToString() + " valve open...";
                if (mbcommand(CICommand.CIC_VALVE, "cic " + valve.ToString() + " valve 1", 5))
                    mbstatuslabel.Text = "Success";
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller valve " + valve.ToString() + " open";
                    curCommand = CICommand.NONE;
                }
            }
        }

        /// <summary>
        /// Mirror of valveOpen_Click using the close buttons. It sends "valve 0" instead of "valve
        /// 1".
        /// </summary>
        private void valveClose_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                int valve = 0;
                if (sender == valve1Close)
                    valve = 0;
                else if (sender == valve2Close)
                    valve = 1;
                else if (sender == valve3Close)
                    valve = 2;
                else if (sender == valve4Close)
                    valve = 3;
                else if (sender == valve5Close)
                    valve = 4;
                else if (sender == valve6Close)
                    valve = 5;

                mbstatuslabel.Text = "Setting controller valve " + valve.ToString() + " closed...";
                if (mbcommand(CICommand.CIC_VALVE, "cic " + valve.ToString() + " valve 0", 5))
                    mbstatuslabel.Text = "Success";
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller valve " + valve.ToString() + " closed";
                    curCommand = CICommand.NONE;
                }
            }
        }

        /// <summary>
        /// Public so the mode handlers can reuse it after they send settings. It does not check the
        /// link itself and relies on mbcommand to fail when nothing is connected. It sends
        /// "checkin" and then "cic 0 show", and the second command is sent only if the first
        /// succeeds.
        /// </summary>
        public void updateButton_Click(object sender, EventArgs e)
        {
            lockButtons();
            // Column 2 of every report row and injection row is reset before the requests go out.
            // This keeps the old readings from looking current while the refresh runs.
            for (int j = 0; j < reportlist.Items.Count; j++)
                reportlist.Items[j].SubItems[2].Text = "Unknown";
            for (int j = 0; j < injectionlist.Items.Count; j++)
                injectionlist.Items[j].SubItems[2].Text = "Unknown";
            mbstatuslabel.Text = "Updating reported values...";
            // On a checkin timeout, the method unlocks the buttons and returns before reading the
            // controller parameters.
            if (mbcommand(CICommand.CHECKIN, "checkin", 5))
                mbstatuslabel.Text = "Success";
            else
            {
                mbstatuslabel.Text = "Timed out updating reported values";
                unlockButtons();
                curCommand = CICommand.NONE;
                return;
            }

            //Read CIC settings
            mbstatuslabel.Text = "Reading controller parameters...";
            if (mbcommand(CICommand.CIC_SHOW, "cic 0 show", 5))
                mbstatuslabel.Text = "Success";
            else
            {
                // When the show command fails while curCommand is ABORT, the status label and
                // curCommand are left as they are. Control then falls through to the final
                // unlockButtons call.
                if (curCommand != CICommand.ABORT)
                {
                    mbstatuslabel.Text = "Timed out reading controller parameters";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return;
                }
            }
            unlockButtons();
        }

        /// <summary>
        /// Reads mode.SelectedIndex rather than the sender. Index 1 (pump off) is the only case
        /// that enables the manual pump and valve buttons and the gear meter calibration menu.
        /// Indexes 2–4 each show exactly one parameter group. Any other index, such as -1 when
        /// nothing is selected, changes nothing.
        /// </summary>
        private void mode_o_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (mode.SelectedIndex)
            {
                // Shut-in hides every parameter group and disables all manual controls.
                case 0://shut-in
                    timedbox.Visible = autotrackingbox.Visible = autovolumebox.Visible = false;
                    pumpOff.Enabled = pumpOn.Enabled = false;
                    valve1Open.Enabled = valve1Close.Enabled = false;
                    valve2Open.Enabled = valve2Close.Enabled = false;
                    valve3Open.Enabled = valve3Close.Enabled = false;
                    valve4Open.Enabled = valve4Close.Enabled = false;
                    // Valves 5 and 6 are touched only when numWells is 6. With any other well
                    // count, their Enabled state stays as it was before.
                    if (6 == cic_data.numWells)
                    {
                        valve5Open.Enabled = valve5Close.Enabled = false;
                        valve6Open.Enabled = valve6Close.Enabled = false;
                    }
                    gearMeterCalibrationToolStripMenuItem.Enabled = false;
                    break;
                // Pump off hides every parameter group, because no automatic values apply, and
                // enables manual pump, valve and calibration control.
                case 1://pump off
                    timedbox.Visible = autotrackingbox.Visible = autovolumebox.Visible = false;
                    pumpOff.Enabled = pumpOn.Enabled = true;
                    valve1Open.Enabled = valve1Close.Enabled = true;
                    valve2Open.Enabled = valve2Close.Enabled = true;
                    valve3Open.Enabled = valve3Close.Enabled = true;
                    valve4Open.Enabled = valve4Close.Enabled = true;
                    if (6 == cic_data.numWells)
                    {
                        valve5Open.Enabled = valve5Close.Enabled = true;
                        valve6Open.Enabled = valve6Close.Enabled = true;
                    }
                    gearMeterCalibrationToolStripMenuItem.Enabled = true;
                    break;
                // Timed mode shows only timedbox, whose values setTimed_Click sends.
                case 2://timed
                    autotrackingbox.Visible = autovolumebox.Visible = false;
                    timedbox.Visible = true;
                    pumpOff.Enabled = pumpOn.Enabled = false;
                    valve1Open.Enabled = valve1Close.Enabled = false;
                    valve2Open.Enabled = valve2Close.Enabled = false;
                    valve3Open.Enabled = valve3Close.Enabled = false;
                    valve4Open.Enabled = valve4Close.Enabled = false;
                    if (6 == cic_data.numWells)
                    {
                        valve5Open.Enabled = valve5Close.Enabled = false;
                        valve6Open.Enabled = valve6Close.Enabled = false;
                    }
                    gearMeterCalibrationToolStripMenuItem.Enabled = false;
                    break;
                // Auto mode shows only autotrackingbox, which is paired with setAuto_Click's
                // production rate and dosing amount commands.
                case 3://auto
                    timedbox.Visible = autovolumebox.Visible = false;
                    autotrackingbox.Visible = true;
                    pumpOff.Enabled = pumpOn.Enabled = false;
                    valve1Open.Enabled = valve1Close.Enabled = false;
                    valve2Open.Enabled = valve2Close.Enabled = false;
                    valve3Open.Enabled = valve3Close.Enabled = false;
                    valve4Open.Enabled = valve4Close.Enabled = false;
                    if (6 == cic_data.numWells)
                    {
                        valve5Open.Enabled = valve5Close.Enabled = false;
                        valve6Open.Enabled = valve6Close.Enabled = false;
                    }
                    gearMeterCalibrationToolStripMenuItem.Enabled = false;
                    break;
                // Auto-volume mode shows only autovolumebox, which is paired with
                // setAutoVol_Click.
                case 4://auto volume
                    timedbox.Visible = autotrackingbox.Visible = false;
                    autovolumebox.Visible = true;
                    pumpOff.Enabled = pumpOn.Enabled = false;
                    valve1Open.Enabled = valve1Close.Enabled = false;
                    valve2Open.Enabled = valve2Close.Enabled = false;
                    valve3Open.Enabled = valve3Close.Enabled = false;
                    valve4Open.Enabled = valve4Close.Enabled = false;
                    if (6 == cic_data.numWells)
                    {
                        valve5Open.Enabled = valve5Close.Enabled = false;
                        valve6Open.Enabled = valve6Close.Enabled = false;
                    }
                    gearMeterCalibrationToolStripMenuItem.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Menu items are numbered from 1, while the command index starts at 0. For example,
        /// zeroInjection3VolumeToolStripMenuItem sends "cic 2 zero", and the status text reads
        /// "Zeroing injection 3 total volume...".
        /// </summary>
        private void zeroInjectionVolumeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                int injection = 0;
                if (sender == zeroInjection1VolumeToolStripMenuItem)
                    injection = 0;
                else if (sender == zeroInjection2VolumeToolStripMenuItem)
                    injection = 1;
                else if (sender == zeroInjection3VolumeToolStripMenuItem)
                    injection = 2;
                else if (sender == zeroInjection4VolumeToolStripMenuItem)
                    injection = 3;
                else if (sender == zeroInjection5VolumeToolStripMenuItem)
                    injection = 4;
                else if (sender == zeroInjection6VolumeToolStripMenuItem)
                    injection = 5;

                mbstatuslabel.Text = "Zeroing injection " + (injection + 1).ToString() + " total volume...";
                if (mbcommand(CICommand.CIC_ZERO, "cic " + injection.ToString() + " zero", 5))
                    mbstatuslabel.Text = "Success";
                else
                {
                    mbstatuslabel.Text = "Timed out zeroing injection " + (injection + 1).ToString() + " total volume...";
                    curCommand = CICommand.NONE;
                }
            }
        }

        /// <summary>
        /// Always loops over six injections, whatever numWells is. It stops at the first timeout,
        /// so injections already processed stay zeroed and the later ones are not sent.
        /// </summary>
        private void zeroAllInjectionVolumesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                for (int injection = 0; injection < 6; injection++)
                {
                    mbstatuslabel.Text = "Zeroing injection " + (injection + 1).ToString() + " total volume...";
                    if (mbcommand(CICommand.CIC_ZERO, "cic " + injection.ToString() + " zero", 5))
                        mbstatuslabel.Text = "Success";
                    else
                    {
                        mbstatuslabel.Text = "Timed out zeroing injection " + (injection + 1).ToString() + " total volume...";
                        curCommand = CICommand.NONE;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same sender-to-index mapping as the zero handler, with one-based numbers in the
        /// status text and zero-based numbers in the command.
        /// </summary>
        private void clearInjectionErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                int injection = 0;
                if (sender == clearInjection1ErrorsToolStripMenuItem)
                    injection = 0;
                else if (sender == clearInjection2ErrorsToolStripMenuItem)
                    injection = 1;
                else if (sender == clearInjection3ErrorsToolStripMenuItem)
                    injection = 2;
                else if (sender == clearInjection4ErrorsToolStripMenuItem)
                    injection = 3;
                else if (sender == clearInjection5ErrorsToolStripMenuItem)
                    injection = 4;
                else if (sender == clearInjection6ErrorsToolStripMenuItem)
                    injection = 5;

                mbstatuslabel.Text = "Clearing injection " + (injection + 1).ToString() + " errors...";
                if (mbcommand(CICommand.CIC_CLEAR, "cic " + injection.ToString() + " clear", 5))
                    mbstatuslabel.Text = "Success";
                else
                {
                    mbstatuslabel.Text = "Timed out clearing injection " + (injection + 1).ToString() + " errors...";
                    curCommand = CICommand.NONE;
                }
            }
        }

        /// <summary>
        /// Loops over six injections like the zero-all handler and stops at the first timeout, so
        /// only the earlier injections are cleared.
        /// </summary>
        private void clearAllInjectionErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                for (int injection = 0; injection < 6; injection++)
                {
                    mbstatuslabel.Text = "Clearing injection " + (injection + 1).ToString() + " errors...";
                    if (mbcommand(CICommand.CIC_CLEAR, "cic " + injection.ToString() + " clear", 5))
                        mbstatuslabel.Text = "Success";
                    else
                    {
                        mbstatuslabel.Text = "Timed out clearing injection " + (injection + 1).ToString() + " errors...";
                        curCommand = CICommand.NONE;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The settings window is created once and then reused on later clicks. Show is modeless,
        /// so this form stays usable while it is open.
        /// </summary>
        private void systemSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (settings == null)
                settings = new frmChemInjHydraSettings(this);
            settings.Show();
            settings.BringToFront();
        }

        /// <summary>
        /// The calibration window is also created once and reused. ShowDialog blocks until it
        /// closes, so BringToFront runs only after the user is done with it.
        /// </summary>
        private void gearMeterCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (calibrate == null)
                calibrate = new frmChemInjHydraCalibrate(this);
            calibrate.ShowDialog();
            calibrate.BringToFront();
        }

        /// <summary>
        /// Radio buttons raise CheckedChanged both when they become checked and when they become
        /// unchecked. Acting only on the checked one means each switch refreshes the display once.
        /// The curInjection value set here is also what importChemInjSettings passes to
        /// setAllSettings.
        /// </summary>
        private void controller_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                if (rb == controller0)
                    curInjection = 0;
                else if (rb == controller1)
                    curInjection = 1;
                else if (rb == controller2)
                    curInjection = 2;
                else if (rb == controller3)
                    curInjection = 3;
                else if (rb == controller4)
                    curInjection = 4;
                else if (rb == controller5)
                    curInjection = 5;

                // Only refreshes what the form shows for the chosen injection. No command is sent
                // from this handler.
                fillCICData(curInjection);
                fillChemInjSettings();
                fillCICRelayStatus();
                fillCICErrorStatus(curInjection);
            }
        }

        /// <summary>
        /// Applies the settings in a fixed order: range, network, group, checkin, name, modbus ID,
        /// baud and then UART. Each value is written into its text box and, unless offline, sent by
        /// its set method. The first failure returns false, so the earlier values stay applied and
        /// the later text boxes keep their old text. A file of the wrong type returns false without
        /// moving the bar.
        /// </summary>
        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Integer division means the bar may stop short of the full step. For example, a step
            // of 100 gives 12 per stage, so the eight stages add 96.
            int increment = step / 8;
            XMLSettings xml = new XMLSettings();
            xml.loadFromFile(path);

            if (xml.findElementGetAttribute("settings", "type") == "CHEM_INJ_CONTROLLER")
            {
                radiorangebox.Text = xml.findElementGetChildText("range");
                if (offline || setRadioRange())
                {
                    bar.Value += increment;
                    radionetworkbox.Text = xml.findElementGetChildText("network");
                    if (offline || setRadioNetwork())
                    {
                        bar.Value += increment;
                        radiogroupbox.Text = xml.findElementGetChildText("group");
                        if (offline || setRadioGroup())
                        {
                            bar.Value += increment;
                            checkinbox.Text = xml.findElementGetChildText("checkin");
                            if (offline || setCheckin())
                            {
                                bar.Value += increment;
                                nodenamebox.Text = xml.findElementGetChildText("name");
                                if (offline || setNodeName())
                                {
                                    bar.Value += increment;
                                    string id = xml.findElementGetChildText("modbusid");
                                    // When the modbusid element is missing or empty, the value is
                                    // read from a slaveid element instead.
                                    if (string.IsNullOrEmpty(id)) //old backwards compatibility
                                        id = xml.findElementGetChildText("slaveid");
                                    modbusidbox.Text = id;
                                    if (offline || setModbusID())
                                    {
                                        bar.Value += increment;
                                        baudbox.Text = xml.findElementGetChildText("baud");
                                        if (offline || setBaud())
                                        {
                                            bar.Value += increment;
                                            uartbox.Text = xml.findElementGetChildText("uart");
                                            if (offline || setUART())
                                            {
                                                bar.Value += increment;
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
        /// Unless offline, ConnectUpdate must succeed before anything is written. The file then
        /// records the text boxes exactly as they stand, using the same element names that
        /// importSettings reads. The return value is the result of saveToFile.
        /// </summary>
        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            int increment = step / 3;
            bar.Value += increment;
            if (offline || ConnectUpdate())
            {
                bar.Value += increment;
                XMLSettings xml = new XMLSettings();

                xml.addElement("settings", "type", "CHEM_INJ_CONTROLLER");
                xml.addElementwithChildText("range", radiorangebox.Text);
                xml.addElementwithChildText("network", radionetworkbox.Text);
                xml.addElementwithChildText("group", radiogroupbox.Text);
                xml.addElementwithChildText("checkin", checkinbox.Text);
                xml.addElementwithChildText("name", nodenamebox.Text);
                xml.addElementwithChildText("modbusid", modbusidbox.Text);
                xml.addElementwithChildText("baud", baudbox.Text);
                xml.addElementwithChildText("uart", uartbox.Text);
                bar.Value += increment;
                return xml.saveToFile(path);
            }
            return false;
        }

        /// <summary>
        /// Each value overwrites cic_data only when its text parses, so missing or malformed
        /// elements keep the current values. The step is split into quarters, but at most two
        /// quarters are added. A file without a Controller element still returns true after adding
        /// those two quarters.
        /// </summary>
        public bool importChemInjSettings(string path, int step, ProgressBar bar, bool offline)
        {
            int increment = step / 4;
            XMLSettings xml = new XMLSettings();
            xml.loadFromFile(path);

            if (xml.findElementGetAttribute("settings", "type") == "CHEM_INJ_SETTINGS")
            {
                if (xml.findElement("Controller"))
                {
                    byte mode, tempsensor, prsensor;
                    // The parsed byte is cast straight to CIC_OP_MODE. C# accepts any byte here,
                    // including values with no named enum member.
                    if (byte.TryParse(xml.findElementGetChildText("Mode"), out mode))
                        cic_data.mode = (Chem_Inj_Data_Hydra.CIC_OP_MODE)mode;
                    byte hour;
                    if (byte.TryParse(xml.findElementGetChildText("ContractHour"), out hour))
                        cic_data.contractHour = hour;
                    byte min;
                    if (byte.TryParse(xml.findElementGetChildText("ContractMinute"), out min))
                        cic_data.contractMinute = min;
                    if (byte.TryParse(xml.findElementGetChildText("Press.Sensor"), out prsensor))
                        cic_data.pressureSensor = prsensor;
                    float tanklevel;
                    float scalehigh, scalelow, specificgravity, sensoroffset, kfactor, hightempshutoff;
                    if (float.TryParse(xml.findElementGetChildText("PressRangeLow"), out scalelow))
                        cic_data.scaleLow = scalelow;
                    if (float.TryParse(xml.findElementGetChildText("PressRangeHigh"), out scalehigh))
                        cic_data.scaleHigh = scalehigh;
                    if (float.TryParse(xml.findElementGetChildText("SpecGravity"), out specificgravity))
                        cic_data.specificGravity = specificgravity;
                    if (float.TryParse(xml.findElementGetChildText("SensorOffs"), out sensoroffset))
                        cic_data.sensorOffset = sensoroffset;
                    if (float.TryParse(xml.findElementGetChildText("MinLevel"), out tanklevel))
                        cic_data.MinTankLevel = tanklevel;
                    if (float.TryParse(xml.findElementGetChildText("KFactor"), out kfactor))
                        cic_data.kfactor = kfactor;
                    if (byte.TryParse(xml.findElementGetChildText("Temp.Sensor"), out tempsensor))
                        cic_data.tempSensor = tempsensor;
                    if (float.TryParse(xml.findElementGetChildText("HighTemp"), out hightempshutoff))
                        cic_data.hightempShutoff = hightempshutoff;
                    bar.Value += increment;

                    // Pushes the imported values to the controller for the injection selected in
                    // the controller radio buttons. Only a failure of that push makes the method
                    // return false once the file type has matched.
                    if (offline || setAllSettings(curInjection))
                        bar.Value += increment;
                    else
                        return false;
                }
                else
                    bar.Value += (increment * 2);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the controller values inside a Controller element, which endElement closes. The
        /// element names must stay identical to those importChemInjSettings looks up, or a round
        /// trip will silently drop values. Floats are written with current-culture formatting.
        /// </summary>
        public bool exportChemInjSettings(string path, int step, ProgressBar bar, bool offline)
        {
            int increment = step / 3;
            bar.Value += increment;
            if (offline || ConnectUpdate())
            {
                bar.Value += increment;
                XMLSettings xml = new XMLSettings();

                xml.addElement("settings", "type", "CHEM_INJ_SETTINGS");
                xml.addElement("Controller");
                xml.addElementwithChildText("Mode", ((byte)cic_data.mode).ToString());
                xml.addElementwithChildText("ContractHour", cic_data.contractHour.ToString());
                xml.addElementwithChildText("ContractMinute", cic_data.contractMinute.ToString());
                xml.addElementwithChildText("Press.Sensor", cic_data.pressureSensor.ToString());
                xml.addElementwithChildText("PressRangeLow", cic_data.scaleLow.ToString());
                xml.addElementwithChildText("PressRangeHigh", cic_data.scaleHigh.ToString());
                xml.addElementwithChildText("SpecGravity", cic_data.specificGravity.ToString());
                xml.addElementwithChildText("SensorOffs", cic_data.sensorOffset.ToString());
                xml.addElementwithChildText("MinLevel", cic_data.MinTankLevel.ToString());
                xml.addElementwithChildText("KFactor", cic_data.kfactor.ToString());
                xml.addElementwithChildText("Temp.Sensor", cic_data.tempSensor.ToString());
                xml.addElementwithChildText("HighTemp", cic_data.hightempShutoff.ToString());
                xml.endElement();
                bar.Value += increment;
                return xml.saveToFile(path);
            }
            return false;
        }

        /// <summary>
        /// With no link open and the offline button reading "Offline", offlineButton_Click is
        /// invoked before the dialog opens. The second argument to frmSettingsSave is true exactly
        /// when neither the serial port nor the socket is open.
        /// </summary>
        private void saveSettingsToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !tcpSocketOpened && offlineButton.Text == "Offline")
                offlineButton_Click(this, null);

            // A new save dialog is built on every click, with both setting groups offered and
            // checked.
            saveSettings = new frmSettingsSave("CHEM_INJ_CONTROLLER", !serialPort.IsOpen && !tcpSocketOpened);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.EnableChemInjSettings(this);
            saveSettings.SetAvailableSettings(new string[] { "Primary Settings", "Chemical Injection Controller Settings" });
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            Focus();
        }

        /// <summary>
        /// The load dialog is built and set up the same way as the save dialog, but items are not
        /// checked in advance.
        /// </summary>
        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !tcpSocketOpened && offlineButton.Text == "Offline")
                offlineButton_Click(this, null);

            loadSettings = new frmSettingsLoad("CHEM_INJ_CONTROLLER", !serialPort.IsOpen && !tcpSocketOpened);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.EnableChemInjSettings(this);
            loadSettings.SetAvailableSettings(new string[] { "Primary Settings", "Chemical Injection Controller Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            Focus();
            // Runs after the modal dialog closes, so the form shows any values that
            // importChemInjSettings placed in cic_data.
            fillChemInjSettings();
        }

        /// <summary>
        /// The same text box shows either the encryption key or the corporate ID, depending on
        /// cryptoOn. cryptoAP is unchecked on every toggle and then ticked only when the passphrase
        /// equals one fixed marker text.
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
                    cryptoAP.Checked = true;
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                cryptoBox.Text = "Set Corporate ID";
                cryptoKey.Text = corporateID.ToString();
            }
        }

        /// <summary>
        /// The "\n" splits the label over two lines, with the access mode shown on the second line.
        /// </summary>
        private void cryptoAP_CheckedChanged(object sender, EventArgs e)
        {
            if (cryptoAP.Checked)
                cryptoAP.Text = "Encryption Key:\nWrite-Only";
            else
                cryptoAP.Text = "Encryption Key:\nRead-Write";
        }
    }
}
