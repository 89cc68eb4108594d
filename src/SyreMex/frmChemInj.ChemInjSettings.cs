/*
 * Handles this chemical injection form's menu commands, firmware upgrade dialogs, node-name entry,
 * status indicator and controller clock, and moves each controller's injection settings between
 * the oil or gas controls and the cic_data array. A settings button locks the buttons,
 * readChemInjSettings copies the visible controls into cic_data, a set method turns those fields
 * into text commands sent through mbcommand, and the buttons are unlocked. fillChemInjSettings
 * takes the reverse path, from cic_data back to the controls. The handlers share serialPort,
 * curController, curType, curCommand and the serialReaderEnabled flag, and every mbcommand call
 * here runs only while serialPort is open.
 */
using System;
using System.Management;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SyreMex
{
    public partial class frmChemInj : System.Windows.Forms.Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj
    {
        /// <summary>
        /// Hands the open serial port to the modal mainboard loader dialog and then restarts
        /// reading on it. With the port closed, only the status label changes and no dialog opens.
        /// </summary>
        private void upgradeMainboardFirmwareToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                // Cleared before ShowDialog, so the form's reader flag is off for as long as
                // frmNodeLoad is using the same serialPort.
                serialReaderEnabled = false;
                frmNodeLoad teNL = new frmNodeLoad(serialPort, "Chemical_Injection", frmMain.FirmwareDir);
                teNL.ShowDialog();
                // The flag is set again before the replacement thread starts. A new Thread object
                // is built each time because a Thread object cannot be started twice.
                serialReaderEnabled = true;
                reader = new Thread(new ThreadStart(SerialReader));
                // A background thread does not keep the process alive once the forms have closed.
                reader.IsBackground = true;
                reader.Start();
                // ConnectUpdate runs only after the dialog has returned and the reader thread is
                // running again.
                ConnectUpdate();
            }
            else
            {
                mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
            }
        }

        /// <summary>
        /// Runs the same port hand-over as the mainboard upgrade, but for the radio, and only after
        /// three checks in this order: port open, radio_detected, then radio_bootload_supported.
        /// Each failed radio check also shows a message box. A closed port only updates the status
        /// label.
        /// </summary>
        private void upgradeRadioFirmwareToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                if (radio_detected)
                {
                    if (radio_bootload_supported)
                    {
                        serialReaderEnabled = false;
                        // Same sequence as the mainboard path: the reader flag is off during the
                        // dialog, then a fresh background SerialReader thread is started and
                        // ConnectUpdate follows.
                        frmRadioLoad teRL = new frmRadioLoad(serialPort, "spiNode_300mw", frmMain.FirmwareDir, "");
                        teRL.ShowDialog();
                        serialReaderEnabled = true;
                        reader = new Thread(new ThreadStart(SerialReader));
                        reader.IsBackground = true;
                        reader.Start();
                        ConnectUpdate();
                    }
                    else
                    {
                        mbstatuslabel.Text = "Radio firmware upgrade is not supported";
                        MessageBox.Show("Radio firmware upgrade is not supported.\nFlash radio module with version 2.00 or later", "Radio Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    mbstatuslabel.Text = "Radio Not Detected";
                    MessageBox.Show("Radio module not detected. Plug in radio module and reboot device.", "Radio Not Detected", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
            }
        }
        /// <summary>
        /// Reuses the single debug window field instead of creating a new window. Focus after Show
        /// brings the window forward when it was already open behind the form.
        /// </summary>
        private void debugTerminalToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            debug.Show();
            debug.Focus();
        }

        private void exitToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Starts the Device Manager console by its file name.
        /// </summary>
        private void openDeviceManagerToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            Process.Start("devmgmt.msc");
        }

        /// <summary>
        /// Both website items pass a ToolkitLocale string straight to Process.Start, so the locale
        /// value alone decides where they go.
        /// </summary>
        private void firmwareDownloadToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        private void fenleTecWebsiteToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            Process.Start(ToolkitLocale.Website);
        }

        /// <summary>
        /// Teardown order: the log is closed and the reader flag cleared before the port is closed.
        /// The debug window is closed and disposed here because it is a long-lived field.
        /// rebootWarning is only handled when it was created.
        /// </summary>
        private void frmMultiIO_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            ChemInjlog.Close();
            serialReaderEnabled = false;
            if (serialPort.IsOpen)
            {
                // Lets window messages already queued on the UI thread run while the port is still
                // open.
                Application.DoEvents();
                serialPort.Close();
            }
            debug.Close();
            debug.Dispose();
            if (rebootWarning != null)
            {
                rebootWarning.Close();
                rebootWarning.Dispose();
            }
        }

        /// <summary>
        /// Range-checks the group against the combo's items. An out-of-range group leaves both the
        /// combo and row 9 of mbconfiglist unchanged. Group 3, with more than three items present,
        /// selects index 3 and writes "3".
        /// </summary>
        private void set_radiogroupbox(int group)
        {
            if (group >= 0 && group < radiogroupbox.Items.Count)
            {
                radiogroupbox.SelectedIndex = group;
                mbconfiglist.Items[9].SubItems[1].Text = group.ToString();
            }
        }

        private void set_radionetworkbox(int net)
        {
            // Maps the raw network value onto a combo index. Net 19 gives (19 - 16) % 8 = 3, and
            // net 27 gives 11 % 8 = 3 as well. C#'s % keeps the sign of the dividend, so net 10
            // gives -6 and fails the check below. Net 8 gives -8 % 8 = 0 and is accepted.
            int temp = (net - 16) % 8;
            if (temp >= 0 && temp < radionetworkbox.Items.Count)
            {
                radionetworkbox.SelectedIndex = temp;
                // Row 8 shows the mapped index, not the raw network value.
                mbconfiglist.Items[8].SubItems[1].Text = temp.ToString();
            }
        }

        /// <summary>
        /// Only the nine listed check-in periods map to fixed combo indexes, and the index order is
        /// not numeric: 60 s is index 0, while 5 s and 15 s sit at 7 and 8. The decimal is
        /// truncated for matching, so 60.4 selects "1 minute". Any other value falls to default,
        /// which writes the full decimal as free text, for example "45 seconds". Every branch
        /// mirrors the label into row 12 of mbconfiglist.
        /// </summary>
        private void set_checkinbox(decimal checkin)
        {
            switch ((int)checkin)
            {
                case 5:
                    checkinbox.SelectedIndex = 7;
                    mbconfiglist.Items[12].SubItems[1].Text = "5 seconds";
                    break;
                case 15:
                    checkinbox.SelectedIndex = 8;
                    mbconfiglist.Items[12].SubItems[1].Text = "15 seconds";
                    break;
                case 60:
                    checkinbox.SelectedIndex = 0;
                    mbconfiglist.Items[12].SubItems[1].Text = "1 minute";
                    break;
                case 120:
                    checkinbox.SelectedIndex = 1;
                    mbconfiglist.Items[12].SubItems[1].Text = "2 minutes";
                    break;
                case 270:
                    checkinbox.SelectedIndex = 2;
                    mbconfiglist.Items[12].SubItems[1].Text = "4.5 minutes";
                    break;
                case 600:
                    checkinbox.SelectedIndex = 3;
                    mbconfiglist.Items[12].SubItems[1].Text = "10 minutes";
                    break;
                case 900:
                    checkinbox.SelectedIndex = 4;
                    mbconfiglist.Items[12].SubItems[1].Text = "15 minutes";
                    break;
                case 1800:
                    checkinbox.SelectedIndex = 5;
                    mbconfiglist.Items[12].SubItems[1].Text = "30 minutes";
                    break;
                case 3600:
                    checkinbox.SelectedIndex = 6;
                    mbconfiglist.Items[12].SubItems[1].Text = "60 minutes";
                    break;
                default:
                    checkinbox.Text = checkin.ToString() + " seconds";
                    mbconfiglist.Items[12].SubItems[1].Text = checkin.ToString() + " seconds";
                    break;
            }
        }

        /// <summary>
        /// When the form opens with the port already open, this runs the connect handler directly
        /// and passes null EventArgs, so mbconnect_Click must not read e.
        /// </summary>
        private void frmChemInj_Shown(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbconnect_Click(this, null);
            }
        }

        /// <summary>
        /// The update notice behaves exactly like the menu item, including the closed-port check.
        /// </summary>
        private void updateAvailable_Click(object sender, EventArgs e)
        {
            upgradeMainboardFirmwareToolStripMenuItem_Click(this, e);
        }

        /// <summary>
        /// The radio notice goes through all three radio checks, exactly as the menu item does.
        /// </summary>
        private void radioupdateAvailable_Click(object sender, EventArgs e)
        {
            upgradeRadioFirmwareToolStripMenuItem_Click(this, e);
        }

        /// <summary>
        /// A typed space becomes an underscore at the caret. Once the name already holds 10
        /// characters, the space is dropped. The handler always edits nodenamebox, whatever the
        /// sender is, and a selected range is not replaced.
        /// </summary>
        private void stationidKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (nodenamebox.Text.Length < 10)
                {
                    // Assigning Text moves the caret, so the position is saved first and restored
                    // one place past the inserted underscore.
                    int selloc = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = selloc + 1;
                }
            }
        }

        /// <summary>
        /// Catches spaces that arrive without a Space key press, such as pasted text, by rewriting
        /// the whole text with underscores. The 10-character limit of the key handlers is not
        /// applied here.
        /// </summary>
        private void stationid_TextChanged(object sender, EventArgs e)
        {
            nodenamebox.Text = nodenamebox.Text.Replace(' ', '_');
        }

        /// <summary>
        /// Same space-to-underscore rule and 10-character limit as stationidKeyDown.
        /// </summary>
        private void nodenamebox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (nodenamebox.Text.Length < 10)
                {
                    int selloc = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = selloc + 1;
                }
            }
        }

        /// <summary>
        /// Derives the Passed/Failed/Active indicator from the wording of the status message, and
        /// only while the port is open. Tests run in order, so a message containing both "Success"
        /// and "failed" shows Passed. Contains is case-sensitive, which is why both capitalisations
        /// of each word are listed.
        /// </summary>
        private void mbstatuslabel_TextChanged(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                if (mbstatuslabel.Text.Contains("Success"))
                {
                    status.ForeColor = Color.ForestGreen;
                    status.Text = "Passed";
                }
                else if (mbstatuslabel.Text.Contains("timed out") || mbstatuslabel.Text.Contains("Timed out") ||
                   mbstatuslabel.Text.Contains("Cancelled") || mbstatuslabel.Text.Contains("cancelled") ||
                   mbstatuslabel.Text.Contains("Aborted") || mbstatuslabel.Text.Contains("aborted") || mbstatuslabel.Text.Contains("Failed") || mbstatuslabel.Text.Contains("failed"))
                {
                    // Timeouts, cancels, aborts and failures all show Failed. "Process was
                    // aborted" matches through "aborted", and "Timed out setting controller clock"
                    // matches through "Timed out".
                    status.ForeColor = Color.Red;
                    status.Text = "Failed";
                }
                else if (mbstatuslabel.Text.Contains("Invalid") || mbstatuslabel.Text.Contains("invalid") || mbstatuslabel.Text.Contains("Not supported") || mbstatuslabel.Text.Contains("not supported"))
                {
                    // Invalid and not-supported messages blank the text but keep whatever colour
                    // the indicator last had. "Invalid Time Format" is one of these.
                    status.Text = "";
                }
                else if (!mbstatuslabel.Text.Contains("Logging to") && !mbstatuslabel.Text.Contains("Logging Disabled"))
                {
                    // Any other message counts as work in progress, for example "Setting
                    // controller clock...". Logging notices skip every branch and leave the
                    // indicator as it was.
                    status.ForeColor = Color.Blue;
                    status.Text = "Active";
                }
            }
        }

        //Mutiple Chem Inj Code
        private void setClock_Click(object sender, System.EventArgs e)
        {
            // Sends the picker's time to the controller. Nothing happens, and no buttons are
            // locked, while the port is closed. Every path that locks the buttons also unlocks
            // them.
            if (serialPort.IsOpen)
            {
                lockButtons();
                mbstatuslabel.Text = "Setting controller clock...";
                DateTime myDateTime;
                // The picker value is turned into text and parsed back using the current culture.
                // A failed parse reports Invalid Time Format and sends nothing.
                if (DateTime.TryParse(clockselect.Value.ToString(), out myDateTime))
                {
                    // DayOfWeek numbers Sunday as 0, and that number is sent as the first field.
                    int clockDOW = (int)myDateTime.DayOfWeek;
                    // The fields are "clock set", then day of week, month, day, two-digit year,
                    // 24-hour hour, minute and second. Only the year is padded, so minute 7 goes
                    // out as "7" while a year ending in 05 goes out as "05".
                    if (mbcommand(CICommand.CLOCK, "clock set " + clockDOW.ToString() + " " + myDateTime.Month.ToString() + " " + myDateTime.Day.ToString() + " " + myDateTime.ToString("yy") + " " + myDateTime.Hour.ToString() + " " + myDateTime.Minute.ToString() + " " + myDateTime.Second.ToString(), 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        // A false result with curCommand at ABORT is reported as an abort. Any
                        // other false result is reported as a timeout.
                        if (curCommand == CICommand.ABORT)
                        {
                            mbstatuslabel.Text = "Process was aborted";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out setting controller clock";
                        }
                        // Reset to NONE before the early return, so the next command starts from a
                        // clear state.
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return;
                    }
                }
                else
                {
                    mbstatuslabel.Text = "Invalid Time Format";
                }
                unlockButtons();
            }
        }

        /// <summary>
        /// Sends the bare "clock" command. This method only checks whether mbcommand reported
        /// success. Failure handling matches setClock_Click: an abort or timeout message, then
        /// curCommand reset and buttons unlocked.
        /// </summary>
        private void readClock_Click(object sender, System.EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                mbstatuslabel.Text = "Reading controller clock...";
                if (mbcommand(CICommand.CLOCK, "clock", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    if (curCommand == CICommand.ABORT)
                    {
                        mbstatuslabel.Text = "Process was aborted";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out reading controller clock";
                    }
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return;
                }
                unlockButtons();
            }
        }

        /// <summary>
        /// Spins until the PC clock moves into the next second, so the time sent starts just past a
        /// whole-second boundary. The command carries whole seconds only. If the click lands at
        /// x.700 s, the loop busies the UI thread for about 300 ms.
        /// </summary>
        private void syncClockwithPC_Click(object sender, System.EventArgs e)
        {
            DateTime now = DateTime.Now;
            DateTime sec;
            do
            {
                sec = DateTime.Now;
            } while (sec.Second == now.Second);
            // The picker takes a fresh DateTime.Now, not the value seen by the loop. If the port
            // is closed, setClock_Click does nothing further and only the picker changes.
            clockselect.Value = DateTime.Now;
            setClock_Click(this, new System.EventArgs());
        }

        /// <summary>
        /// Copies the oil or gas controls, chosen by curType, into cic_data for one controller.
        /// Only indexes below 2 are handled, and any other curType changes nothing. Each field is
        /// parsed on its own. A value that fails to parse or falls outside its range is skipped
        /// without a message, leaving the earlier cic_data value in place.
        /// </summary>
        private void readChemInjSettings(int controller)
        {
            if (controller < 2)
            {
                if (curType == Chem_Inj_Data.CIC_TYPE.OIL)
                {
                    // The combo index is cast straight to the enum, so the combo's item order must
                    // match the order of CIC_OP_MODE.
                    cic_data[controller].mode = (Chem_Inj_Data.CIC_OP_MODE)mode_o.SelectedIndex;
                    DateTime mydate;
                    // If parsing fails, mydate is left at DateTime.MinValue and the contract time
                    // becomes 00:00.
                    DateTime.TryParse(contractHour_o.Value.ToString(), out mydate);
                    cic_data[controller].contractHour = (UInt16)mydate.Hour;
                    cic_data[controller].contractMinute = (UInt16)mydate.Minute;
                    UInt16 temp;
                    // UInt16.TryParse rejects negatives and anything above 65535. "70000" or "-5"
                    // therefore leaves ProdRate unchanged instead of wrapping.
                    if (UInt16.TryParse(PR_o.Text, out temp))
                    {
                        cic_data[controller].ProdRate = temp;
                    }
                    if (UInt16.TryParse(DR_o.Text, out temp))
                    {
                        cic_data[controller].DosingAmount = temp;
                    }
                    float tempf;
                    // Scale ends, production rate, dosing amount and auto-calibration interval
                    // have no range check, so any parsed value is stored.
                    if (float.TryParse(SCALE_low_o.Text, out tempf))
                    {
                        cic_data[controller].scaleLow = tempf;
                    }
                    if (float.TryParse(SCALE_high_o.Text, out tempf))
                    {
                        cic_data[controller].scaleHigh = tempf;
                    }
                    // Inclusive limits: specific gravity 0.5 to 2, sensor offset -36 to 36, pump
                    // on time 2 to 15, pump on interval 30 to 180, and calibration run time 4 to
                    // 10. An interval of 20 is ignored.
                    if (float.TryParse(SG_o.Text, out tempf))
                    {
                        if (tempf >= 0.5 && tempf <= 2)
                        {
                            cic_data[controller].specificGravity = tempf;
                        }
                    }
                    if (float.TryParse(OFFS_o.Text, out tempf))
                    {
                        if (tempf >= -36 && tempf <= 36)
                        {
                            cic_data[controller].sensorOffset = tempf;
                        }
                    }
                    if (UInt16.TryParse(POT_o.Text, out temp))
                    {
                        if (temp >= 2 && temp <= 15)
                        {
                            cic_data[controller].POT = temp;
                        }
                    }
                    if (UInt16.TryParse(POI_o.Text, out temp))
                    {
                        if (temp >= 30 && temp <= 180)
                        {
                            cic_data[controller].POI = temp;
                        }
                    }
                    if (UInt16.TryParse(CALRUNTIME_o.Text, out temp))
                    {
                        if (temp >= 4 && temp <= 10)
                        {
                            cic_data[controller].calRunTime = temp;
                        }
                    }
                    if (UInt16.TryParse(AUTOCALINT_o.Text, out temp))
                    {
                        cic_data[controller].autoCalInterval = temp;
                    }
                    // Indexes 0 and 1 are fixed tube sizes of 0.305 and 0.430. Any other index,
                    // including -1 for typed text, parses the combo text and keeps it only between
                    // 0.125 and 2.
                    switch (TDIAM_o.SelectedIndex)
                    {
                        case 0:
                            cic_data[controller].sightTubeDiam = 0.305f;
                            break;
                        case 1:
                            cic_data[controller].sightTubeDiam = 0.430f;
                            break;
                        default:
                            if (float.TryParse(TDIAM_o.Text, out tempf))
                            {
                                if (tempf >= 0.125 && tempf <= 2)
                                {
                                    cic_data[controller].sightTubeDiam = tempf;
                                }
                            }
                            break;
                    }
                }
                else if (curType == Chem_Inj_Data.CIC_TYPE.GAS)
                {
                    // Gas branch: the same fields and limits as the oil branch, read from the _g
                    // controls.
                    cic_data[controller].mode = (Chem_Inj_Data.CIC_OP_MODE)mode_g.SelectedIndex;
                    DateTime mydate;
                    DateTime.TryParse(contractHour_g.Value.ToString(), out mydate);
                    cic_data[controller].contractHour = (UInt16)mydate.Hour;
                    cic_data[controller].contractMinute = (UInt16)mydate.Minute;
                    UInt16 temp;
                    if (UInt16.TryParse(PR_g.Text, out temp))
                    {
                        cic_data[controller].ProdRate = temp;
                    }
                    if (UInt16.TryParse(DR_g.Text, out temp))
                    {
                        cic_data[controller].DosingAmount = temp;
                    }
                    float tempf;
                    if (float.TryParse(SCALE_low_g.Text, out tempf))
                    {
                        cic_data[controller].scaleLow = tempf;
                    }
                    if (float.TryParse(SCALE_high_g.Text, out tempf))
                    {
                        cic_data[controller].scaleHigh = tempf;
                    }
                    if (float.TryParse(SG_g.Text, out tempf))
                    {
                        if (tempf >= 0.5 && tempf <= 2)
                        {
                            cic_data[controller].specificGravity = tempf;
                        }
                    }
                    if (float.TryParse(OFFS_g.Text, out tempf))
                    {
                        if (tempf >= -36 && tempf <= 36)
                        {
                            cic_data[controller].sensorOffset = tempf;
                        }
                    }
                    if (UInt16.TryParse(POT_g.Text, out temp))
                    {
                        if (temp >= 2 && temp <= 15)
                        {
                            cic_data[controller].POT = temp;
                        }
                    }
                    if (UInt16.TryParse(POI_g.Text, out temp))
                    {
                        if (temp >= 30 && temp <= 180)
                        {
                            cic_data[controller].POI = temp;
                        }
                    }
                    if (UInt16.TryParse(CALRUNTIME_g.Text, out temp))
                    {
                        if (temp >= 4 && temp <= 10)
                        {
                            cic_data[controller].calRunTime = temp;
                        }
                    }
                    if (UInt16.TryParse(AUTOCALINT_g.Text, out temp))
                    {
                        cic_data[controller].autoCalInterval = temp;
                    }
                    switch (TDIAM_g.SelectedIndex)
                    {
                        case 0:
                            cic_data[controller].sightTubeDiam = 0.305f;
                            break;
                        case 1:
                            cic_data[controller].sightTubeDiam = 0.430f;
                            break;
                        default:
                            if (float.TryParse(TDIAM_g.Text, out tempf))
                            {
                                if (tempf >= 0.125 && tempf <= 2)
                                {
                                    cic_data[controller].sightTubeDiam = tempf;
                                }
                            }
                            break;
                    }
                    // The unit is cast from the combo index, so the combo's item order must follow
                    // CIC_DOSING_UNIT.
                    cic_data[controller].gasUnit = (Chem_Inj_Data.CIC_DOSING_UNIT)UNITS_g.SelectedIndex;
                    if (UInt16.TryParse(PRODTHRESH_g.Text, out temp))
                    {
                        cic_data[controller].gasProdThresh = temp;
                    }
                    // Stay-on accepts 0 to 180. The lower bound comes from UInt16 itself.
                    if (UInt16.TryParse(STAYON_g.Text, out temp))
                    {
                        if (temp <= 180)
                        {
                            cic_data[controller].gasStayOn = temp;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reverse of readChemInjSettings: writes one controller's cic_data into the oil or gas
        /// controls picked by curType, with the same index and type guards. Floats are shown with
        /// three decimals and the pump constant with six. Both use the current culture, which
        /// readChemInjSettings also parses with. Derived estimates appear only when every input is
        /// non-zero, which also keeps a POI of zero out of the division.
        /// </summary>
        private void fillChemInjSettings(int controller)
        {
            if (controller < 2)
            {
                if (curType == Chem_Inj_Data.CIC_TYPE.OIL)
                {
                    // The group title counts from 1, so controller 0 shows "Controller 1
                    // Parameters".
                    cicparams_o.Text = "Controller " + (controller + 1).ToString() + " Parameters";
                    // Setting SelectedIndex throws if the stored mode lies outside the combo's
                    // item range.
                    mode_o.SelectedIndex = (int)cic_data[controller].mode;
                    // Only the time part of the picker is used, on a fixed date. The DateTime
                    // constructor throws if the stored hour is above 23 or the minute above 59.
                    contractHour_o.Value = new DateTime(2014, 1, 1, cic_data[controller].contractHour, cic_data[controller].contractMinute, 0);
                    SCALE_low_o.Text = cic_data[controller].scaleLow.ToString("0.000");
                    SCALE_high_o.Text = cic_data[controller].scaleHigh.ToString("0.000");
                    SG_o.Text = cic_data[controller].specificGravity.ToString("0.000");
                    OFFS_o.Text = cic_data[controller].sensorOffset.ToString("0.000");
                    PR_o.Text = cic_data[controller].ProdRate.ToString();
                    DR_o.Text = cic_data[controller].DosingAmount.ToString();
                    if (cic_data[controller].ProdRate != 0 && cic_data[controller].DosingAmount != 0)
                    {
                        // Auto estimate in qt/day = ProdRate × 24 × 168 × DosingAmount /
                        // 1,000,000. ProdRate 100 and DosingAmount 50 give 20,160,000 / 1,000,000
                        // = 20.16, shown as "20.2".
                        autoEstimate_o.Text = "Estimated " + (cic_data[controller].ProdRate * 24f * 168f * cic_data[controller].DosingAmount / 1000000f).ToString("0.0") + " qt/day";
                    }
                    else
                    {
                        autoEstimate_o.Text = "";
                    }
                    AUTOCALINT_o.Text = cic_data[controller].autoCalInterval.ToString();
                    POT_o.Text = cic_data[controller].POT.ToString();
                    POI_o.Text = cic_data[controller].POI.ToString();
                    if (cic_data[controller].POT != 0 && cic_data[controller].POI != 0 && cic_data[controller].pumpConstant != 0)
                    {
                        // Timed estimate = POT / POI × 24 × pumpConstant. POT 5, POI 60 and
                        // constant 10 give 0.0833 × 24 × 10, shown as "20.0". The float casts stop
                        // 5 / 60 from being integer division, which would give 0.
                        float dosage = (float)cic_data[controller].POT / (float)cic_data[controller].POI;
                        timedEstimate_o.Text = "Estimated " + (dosage * 24 * cic_data[controller].pumpConstant).ToString("0.0") + " qt/day";
                    }
                    else
                    {
                        timedEstimate_o.Text = "";
                    }
                    CALRUNTIME_o.Text = cic_data[controller].calRunTime.ToString();
                    TDIAM_o.Text = cic_data[controller].sightTubeDiam.ToString("0.000");
                    DateTime tempdate = new DateTime(2014, 1, 1, 0, 0, 0);
                    // A lastCalTime equal to the fixed date built just above marks a controller
                    // with no recorded calibration, shown as a yellow "Not Calibrated" field.
                    if (cic_data[controller].lastCalTime != tempdate)
                    {
                        LASTCALTIME_o.BackColor = System.Drawing.SystemColors.Control;
                        LASTCALTIME_o.Text = cic_data[controller].lastCalTime.ToString();
                    }
                    else
                    {
                        LASTCALTIME_o.BackColor = Color.Yellow;
                        LASTCALTIME_o.Text = "Not Calibrated";
                    }
                    PUMPCONST_o.Text = cic_data[controller].pumpConstant.ToString("0.000000");
                    // The test runs on the formatted text. Any constant that rounds to 0.000000 at
                    // six decimals, such as 0.0000004, counts as uncalibrated and turns on the
                    // shared pumpnotcalwarning label.
                    if (PUMPCONST_o.Text == "0.000000")
                    {
                        PUMPCONST_o.BackColor = Color.Yellow;
                        pumpnotcalwarning.Visible = true;
                    }
                    else
                    {
                        PUMPCONST_o.BackColor = System.Drawing.SystemColors.Control;
                        pumpnotcalwarning.Visible = false;
                    }
                }
                else if (curType == Chem_Inj_Data.CIC_TYPE.GAS)
                {
                    // The gas counterpart shows unit, production threshold and stay-on in place of
                    // the auto estimate. Whichever branch runs sets pumpnotcalwarning.
                    cicparams_g.Text = "Controller " + (controller + 1).ToString() + " Parameters";
                    mode_g.SelectedIndex = (int)cic_data[controller].mode;
                    contractHour_g.Value = new DateTime(2014, 1, 1, cic_data[controller].contractHour, cic_data[controller].contractMinute, 0);
                    SCALE_low_g.Text = cic_data[controller].scaleLow.ToString("0.000");
                    SCALE_high_g.Text = cic_data[controller].scaleHigh.ToString("0.000");
                    SG_g.Text = cic_data[controller].specificGravity.ToString("0.000");
                    OFFS_g.Text = cic_data[controller].sensorOffset.ToString("0.000");
                    PR_g.Text = cic_data[controller].ProdRate.ToString();
                    DR_g.Text = cic_data[controller].DosingAmount.ToString();
                    // Throws if the stored unit lies outside the combo's items, as with mode.
                    UNITS_g.SelectedIndex = (int)cic_data[controller].gasUnit;
                    PRODTHRESH_g.Text = cic_data[controller].gasProdThresh.ToString();
                    STAYON_g.Text = cic_data[controller].gasStayOn.ToString();
                    AUTOCALINT_g.Text = cic_data[controller].autoCalInterval.ToString();
                    POT_g.Text = cic_data[controller].POT.ToString();
                    POI_g.Text = cic_data[controller].POI.ToString();
                    if (cic_data[controller].POT != 0 && cic_data[controller].POI != 0 && cic_data[controller].pumpConstant != 0)
                    {
                        float dosage = (float)cic_data[controller].POT / (float)cic_data[controller].POI;
                        timedEstimate_g.Text = "Estimated " + (dosage * 24 * cic_data[controller].pumpConstant).ToString("0.0") + " qt/day";

                    }
                    else
                    {
                        timedEstimate_g.Text = "";
                    }
                    CALRUNTIME_g.Text = cic_data[controller].calRunTime.ToString();
                    TDIAM_g.Text = cic_data[controller].sightTubeDiam.ToString("0.000");
                    DateTime tempdate = new DateTime(2014, 1, 1, 0, 0, 0);
                    if (cic_data[controller].lastCalTime != tempdate)
                    {
                        LASTCALTIME_g.BackColor = System.Drawing.SystemColors.Control;
                        LASTCALTIME_g.Text = cic_data[controller].lastCalTime.ToString();
                    }
                    else
                    {
                        LASTCALTIME_g.BackColor = Color.Yellow;
                        LASTCALTIME_g.Text = "Not Calibrated";
                    }
                    PUMPCONST_g.Text = cic_data[controller].pumpConstant.ToString("0.000000");
                    if (PUMPCONST_g.Text == "0.000000")
                    {
                        PUMPCONST_g.BackColor = Color.Yellow;
                        pumpnotcalwarning.Visible = true;
                    }
                    else
                    {
                        PUMPCONST_g.BackColor = System.Drawing.SystemColors.Control;
                        pumpnotcalwarning.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Buttons stay locked for the whole exchange. The bool result of setControllerType is not
        /// used here.
        /// </summary>
        private void oilModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lockButtons();
            setControllerType(Chem_Inj_Data.CIC_TYPE.OIL);
            unlockButtons();
        }

        private void gasModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lockButtons();
            setControllerType(Chem_Inj_Data.CIC_TYPE.GAS);
            unlockButtons();
        }

        /// <summary>
        /// Sends "program type" with the enum's numeric value. A timeout resets curCommand to NONE
        /// and returns false. A closed port returns false without touching the status label.
        /// </summary>
        public bool setControllerType(Chem_Inj_Data.CIC_TYPE type)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting controller type...";
                byte temptype = (byte)type;
                if (mbcommand(CICommand.PROGRAM_TYPE, "program type " + temptype.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                    // On success this reloads data for curController, then redraws the settings
                    // controls. The redraw picks the oil or gas controls from curType.
                    fillCICData(curController);
                    fillChemInjSettings(curController);
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller type";
                    curCommand = CICommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends every setting group for one controller in a fixed order: mode, contract hour,
        /// tank, auto, timed, then calibration. The &amp;&amp; chain stops at the first group that
        /// fails, so the groups after it are not sent. It sends cic_data as it stands, without
        /// reading the controls first.
        /// </summary>
        public bool setAllSettings(int controller)
        {
            return (setControllerMode(controller) && setContractHour(controller) && setTankLevel(controller) && setAutoMode(controller) && setTimedMode(controller) && setCalibration(controller));
        }

        /// <summary>
        /// The controls are read before sending, so the command carries the values currently on
        /// screen.
        /// </summary>
        private void setMode_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setControllerMode(curController);
            unlockButtons();
        }

        /// <summary>
        /// Sends "cic &lt;controller&gt; mode &lt;n&gt;" with the enum's number, for example "cic 1
        /// mode 2". After success it reloads data for curController, not for the controller
        /// argument.
        /// </summary>
        public bool setControllerMode(int controller)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting controller mode...";
                byte mode = (byte)cic_data[controller].mode;
                if (mbcommand(CICommand.CIC_MODE, ("cic " + controller.ToString() + " mode " + mode.ToString()), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller mode";
                    curCommand = CICommand.NONE;
                    return false;
                }
                fillCICData(curController);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same read-then-send pattern, for the contract hour.
        /// </summary>
        private void setContrHr_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setContractHour(curController);
            unlockButtons();
        }

        public bool setContractHour(int controller)
        {
            if (serialPort.IsOpen)
            {
                DateTime mydate = new DateTime();
                DateTime.TryParse(contractHour_o.Value.ToString(), out mydate);
                mbstatuslabel.Text = "Setting controller contract hour...";
                // Hour and minute go out unpadded as hour:minute, so 06:05 is sent as "6:5".
                if (mbcommand(CICommand.CIC_CONTRHR, "cic " + controller.ToString() + " contrhr " + cic_data[controller].contractHour.ToString() + ":" + cic_data[controller].contractMinute.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller contract hour";
                    curCommand = CICommand.NONE;
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same read-then-send pattern, with updateButton_Click run after the send and before the
        /// buttons are unlocked.
        /// </summary>
        private void setTank_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setTankLevel(curController);
            updateButton_Click(this, new System.EventArgs());
            unlockButtons();
        }

        /// <summary>
        /// Sends three commands in order: scale, then specific gravity, then sensor offset. Each is
        /// sent only after the previous one succeeds, and the first timeout resets curCommand and
        /// returns false.
        /// </summary>
        private bool setTankLevel(int controller)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting controller sensor range...";
                // InvariantCulture gives the device a dot as decimal separator whatever the PC's
                // regional settings. Scale 0 to 48.5 on controller 0 goes out as "cic 0 scale 0
                // 48.5".
                if (mbcommand(CICommand.CIC_SCALE, ("cic " + controller.ToString() + " scale " + cic_data[controller].scaleLow.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + cic_data[controller].scaleHigh.ToString(System.Globalization.CultureInfo.InvariantCulture)), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller sensor range";
                    curCommand = CICommand.NONE;
                    return false;
                }
                mbstatuslabel.Text = "Setting controller specific gravity...";
                if (mbcommand(CICommand.CIC_SG, ("cic " + controller.ToString() + " sg " + cic_data[controller].specificGravity.ToString(System.Globalization.CultureInfo.InvariantCulture)), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller specific gravity";
                    curCommand = CICommand.NONE;
                    return false;
                }
                mbstatuslabel.Text = "Setting controller sensor offset...";
                if (mbcommand(CICommand.CIC_OFFS, ("cic " + controller.ToString() + " offs " + cic_data[controller].sensorOffset.ToString(System.Globalization.CultureInfo.InvariantCulture)), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller sensor offset";
                    curCommand = CICommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same read, send, update and unlock pattern for the auto-dosing group.
        /// </summary>
        private void setAuto_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setAutoMode(curController);
            updateButton_Click(this, new System.EventArgs());
            unlockButtons();
        }

        /// <summary>
        /// Production rate is sent first and dosing amount last. For gas controllers, units,
        /// production threshold and stay-on go in between, so an oil controller gets two commands
        /// and a gas controller five. Any timeout stops the sequence and resets curCommand.
        /// </summary>
        private bool setAutoMode(int controller)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting controller production rate...";
                if (mbcommand(CICommand.CIC_PR, ("cic " + controller.ToString() + " pr " + cic_data[controller].ProdRate.ToString()), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller production rate";
                    curCommand = CICommand.NONE;
                    return false;
                }
                if (curType == Chem_Inj_Data.CIC_TYPE.GAS)
                {
                    mbstatuslabel.Text = "Setting controller dosing units...";
                    // The unit goes out as its enum number, for example "cic 0 units 1".
                    byte tempunit = (byte)cic_data[controller].gasUnit;
                    if (mbcommand(CICommand.CIC_UNITS, ("cic " + controller.ToString() + " units " + tempunit.ToString()), 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting controller dosing units";
                        curCommand = CICommand.NONE;
                        return false;
                    }
                    mbstatuslabel.Text = "Setting gas production threshold...";
                    if (mbcommand(CICommand.CIC_PRODTHRESH, ("cic " + controller.ToString() + " prodthresh " + cic_data[controller].gasProdThresh.ToString()), 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting gas production threshold";
                        curCommand = CICommand.NONE;
                        return false;
                    }
                    mbstatuslabel.Text = "Setting stay-on period...";
                    if (mbcommand(CICommand.CIC_STAYON, ("cic " + controller.ToString() + " stayon " + cic_data[controller].gasStayOn.ToString()), 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting stay-on period";
                        curCommand = CICommand.NONE;
                        return false;
                    }
                }
                mbstatuslabel.Text = "Setting controller dosing amount...";
                if (mbcommand(CICommand.CIC_DR, "cic " + controller.ToString() + " dr " + cic_data[controller].DosingAmount.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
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
        /// Same read, send, update and unlock pattern for the timed-dosing group.
        /// </summary>
        private void setTimed_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setTimedMode(curController);
            updateButton_Click(this, new System.EventArgs());
            unlockButtons();
        }

        /// <summary>
        /// Sends pump on time, then pump on interval, for example "cic 1 pot 5" and then "cic 1 poi
        /// 60". If the first command times out, the interval is not sent.
        /// </summary>
        private bool setTimedMode(int controller)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting controller pump on time...";
                if (mbcommand(CICommand.CIC_POT, "cic " + controller.ToString() + " pot " + cic_data[controller].POT.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller pump on time";
                    curCommand = CICommand.NONE;
                    return false;
                }
                mbstatuslabel.Text = "Setting controller pump on interval...";
                if (mbcommand(CICommand.CIC_POI, "cic " + controller.ToString() + " poi " + cic_data[controller].POI.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller pump on interval";
                    curCommand = CICommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Calibration follows the same read, send, update and unlock pattern through
        /// setCalibration.
        /// </summary>
        private void setCal_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);
            setCalibration(curController);
            updateButton_Click(this, new System.EventArgs());
            unlockButtons();
        }
    }
}
