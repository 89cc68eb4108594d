/*
 * Lets the user configure a chemical-injection controller over an open serial port or TCP socket
 * and start the firmware, clock and settings actions that go with it. Combo-box helpers convert
 * device values to list indices and back, and also mirror some of them into rows of mbconfiglist.
 * readChemInjSettings copies the form and settings-dialog fields into the shared cic_data, and
 * fillChemInjSettings writes cic_data back to the form. The set* methods send text commands
 * through mbcommand using cic_data, so cic_data must be read from the UI first. Each action that
 * calls lockButtons unlocks again on every exit path, and mbstatuslabel text drives the status
 * indicator.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.IO.Ports;
using System.Management;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Devices;

namespace SyreMex
{
    public partial class frmChemInjHydra : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj
    {
        /// <summary>
        /// Selects the baud-rate list entry for a numeric rate: 1200 through 57600 map to indices 0
        /// through 6 in ascending order. Any other rate falls back to index 3, the same entry as
        /// 9600, so the box always ends up with a valid selection.
        /// </summary>
        private void set_baudbox(int baud)
        {
            switch (baud)
            {
                case 1200:
                    {
                        baudbox.SelectedIndex = 0;
                        break;
                    }

                case 2400:
                    {
                        baudbox.SelectedIndex = 1;
                        break;
                    }

                case 4800:
                    {
                        baudbox.SelectedIndex = 2;
                        break;
                    }

                case 9600:
                    {
                        baudbox.SelectedIndex = 3;
                        break;
                    }

                case 19200:
                    {
                        baudbox.SelectedIndex = 4;
                        break;
                    }

                case 38400:
                    {
                        baudbox.SelectedIndex = 5;
                        break;
                    }

                case 57600:
                    {
                        baudbox.SelectedIndex = 6;
                        break;
                    }

                // Covers unlisted rates such as 115200 or 0.
                default:
                    {
                        baudbox.SelectedIndex = 3;
                        break;
                    }
            }
        }

        /// <summary>
        /// Converts the UART list selection into the value sent to the device; set_uartbox does the
        /// reverse. Index 0, no selection (-1) and any index above 5 all reset the box to index 0
        /// and return 0, so the result always matches what the box shows.
        /// </summary>
        private int get_uartbox()
        {
            switch (uartbox.SelectedIndex)
            {
                case 0:
                    {
                        break;
                    }

                case 1:
                    {
                        return 0xC0;
                    }

                case 2:
                    {
                        return 0x80;
                    }

                case 3:
                    {
                        return 0x8;
                    }

                case 4:
                    {
                        return 0xC8;
                    }

                case 5:
                    {
                        return 0x88;
                    }

                default:
                    {
                        break;
                    }
            }

            // Reached only by index 0 or an unknown index; the listed cases return directly.
            uartbox.SelectedIndex = 0;
            return 0;
        }

        /// <summary>
        /// Selects the UART list entry for a device value, using the same pairs as get_uartbox
        /// written in decimal (192 = 0xC0, 128 = 0x80, 8 = 0x8, 200 = 0xC8, 136 = 0x88). 0 and any
        /// unlisted value select index 0, so a read followed by a write of the same setting
        /// round-trips.
        /// </summary>
        private void set_uartbox(int uart)
        {
            switch (uart)
            {
                case 0:
                    {
                        break;
                    }

                case 192:
                    {
                        uartbox.SelectedIndex = 1;
                        return;
                    }

                case 128:
                    {
                        uartbox.SelectedIndex = 2;
                        return;
                    }

                case 8:
                    {
                        uartbox.SelectedIndex = 3;
                        return;
                    }

                case 200:
                    {
                        uartbox.SelectedIndex = 4;
                        return;
                    }

                case 136:
                    {
                        uartbox.SelectedIndex = 5;
                        return;
                    }

                default:
                    {
                        break;
                    }
            }

            uartbox.SelectedIndex = 0;
        }

        /// <summary>
        /// Hands the open serial port to a modal firmware-loader dialog. The firmware name depends
        /// on whether the second column of the first mbconfiglist row contains "V2". The reader
        /// flag is cleared before the dialog opens and set again when it closes. A new background
        /// SerialReader thread is then created, and ConnectUpdate refreshes the form.
        /// </summary>
        private void upgradeMainboardFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                // Cleared before the loader runs, so SerialReader is signalled to stop while the
                // loader dialog uses the same port.
                serialReaderEnabled = false;
                frmNodeLoad frmNodeLoad;
                if (mbconfiglist.Items[0].SubItems[1].Text.Contains("V2"))
                    frmNodeLoad = new frmNodeLoad(serialPort,
                        "Chemical_Injection_HydraV2", frmMain.FirmwareDir);
                else
                    frmNodeLoad = new frmNodeLoad(serialPort, "Chemical_Injection_Hydra", frmMain.FirmwareDir);
                frmNodeLoad.ShowDialog();
                serialReaderEnabled = true;
                // A new Thread object is built after every upgrade, because a .NET thread cannot
                // be started a second time.
                reader = new Thread(SerialReader);
                reader.IsBackground = true;
                reader.Start();
                ConnectUpdate();
            }
            else
            {
                mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
            }
        }

        /// <summary>
        /// Same hand-off pattern as the mainboard upgrade, but only when radio_detected and
        /// radio_bootload_supported are both set. Each refusal sets the status label and shows a
        /// message box, and the port and reader thread are left untouched.
        /// </summary>
        private void upgradeRadioFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                if (radio_detected)
                {
                    if (radio_bootload_supported)
                    {
                        serialReaderEnabled = false;
                        var frmRadioLoad = new frmRadioLoad(serialPort, "spiNode_300mw", frmMain.FirmwareDir, "");
                        frmRadioLoad.ShowDialog();
                        serialReaderEnabled = true;
                        reader = new Thread(SerialReader);
                        reader.IsBackground = true;
                        reader.Start();
                        ConnectUpdate();
                    }
                    else
                    {
                        mbstatuslabel.Text = "Radio firmware upgrade is not supported";
                        MessageBox.Show("Radio firmware upgrade is not supported.\nFlash radio module with version 2.00 or later",
                                        "Radio Firmware Upgrade", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    mbstatuslabel.Text = "Radio Not Detected";
                    MessageBox.Show("Radio module not detected. Plug in radio module and reboot device.",
                                    "Radio Not Detected",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
            }
        }

        /// <summary>
        /// Focus after Show brings the debug window forward if it was already open behind this
        /// form.
        /// </summary>
        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debug.Show();
            debug.Focus();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("devmgmt.msc");
        }

        private void firmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start(ToolkitLocale.Website);
        }

        /// <summary>
        /// Shuts down connections and owned windows when the form closes. Order: close the log,
        /// stop the serial reader, close the port, stop and close the TCP connection, then close
        /// and dispose the settings, calibrate and debug windows. rebootWarning may never have been
        /// created, so it is the only one accessed with the null-conditional operator.
        /// </summary>
        private void frmMultiIO_FormClosing(object sender, FormClosingEventArgs e)
        {
            ChemInjlog.Close();
            serialReaderEnabled = false;
            if (serialPort.IsOpen)
            {
                // Processes pending window messages before closing the port, which lets queued UI
                // work run first.
                Application.DoEvents();
                serialPort.Close();
            }

            // All three TCP flags are cleared so that code checking any of them treats the socket
            // as gone.
            tcpReaderEnabled = false;
            tcpSocketOpened = false;
            tcpSocketPollStatus = false;
            if (tcpSocket != null)
            {
                // GetStream throws on a socket that is not connected, so the stream is closed only
                // when Connected is true and Client is non-null.
                if (tcpSocket.Connected
                    && tcpSocket.Client != null)
                    (tcpSocket.GetStream()).Close();
                tcpSocket.Close();
            }

            settings.Close();
            settings.Dispose();
            calibrate.Close();
            calibrate.Dispose();
            debug.Close();
            debug.Dispose();
            rebootWarning?.Close();
            rebootWarning?.Dispose();
        }

        /// <summary>
        /// Selects the radio group and copies the number into row 9 of mbconfiglist. A negative
        /// group or one past the end of the list is ignored, and neither control changes.
        /// </summary>
        private void set_radiogroupbox(int group)
        {
            if (group >= 0 && group < radiogroupbox.Items.Count)
            {
                radiogroupbox.SelectedIndex = group;
                mbconfiglist.Items[9].SubItems[1].Text = group.ToString();
            }
        }

        /// <summary>
        /// Turns a raw network number into a list index by subtracting 16 and taking the remainder
        /// modulo 8. For example, 19 gives (19-16)%8 = 3, and 27 gives 11%8 = 3. A value below 16
        /// gives a negative remainder in C# (10 gives -6), which fails the range check, so nothing
        /// is changed. Row 8 shows the derived index, not the raw value.
        /// </summary>
        private void set_radionetworkbox(int net)
        {
            int sel = (net - 16) % 8;
            if (sel >= 0 && sel < radionetworkbox.Items.Count)
            {
                radionetworkbox.SelectedIndex = sel;
                mbconfiglist.Items[8].SubItems[1].Text = sel.ToString();
            }
        }

        /// <summary>
        /// Selects the check-in interval entry for a value in seconds and writes a readable form
        /// into row 12 of mbconfiglist. The cast to int truncates, so 5.9 is treated as 5.
        /// </summary>
        private void set_checkinbox(decimal checkin)
        {
            switch ((int) checkin)
            {
                case 5:
                    {
                        // The list is not in ascending order: 60 through 3600 seconds use indices
                        // 0 to 6, and 5 and 15 seconds use indices 7 and 8.
                        checkinbox.SelectedIndex = 7;
                        mbconfiglist.Items[12].SubItems[1].Text = "5 seconds";
                        break;
                    }

                case 15:
                    {
                        checkinbox.SelectedIndex = 8;
                        mbconfiglist.Items[12].SubItems[1].Text = "15 seconds";
                        break;
                    }

                case 60:
                    {
                        checkinbox.SelectedIndex = 0;
                        mbconfiglist.Items[12].SubItems[1].Text = "1 minute";
                        break;
                    }

                case 120:
                    {
                        checkinbox.SelectedIndex = 1;
                        mbconfiglist.Items[12].SubItems[1].Text = "2 minutes";
                        break;
                    }

                case 270:
                    {
                        checkinbox.SelectedIndex = 2;
                        mbconfiglist.Items[12].SubItems[1].Text = "4.5 minutes";
                        break;
                    }

                case 600:
                    {
                        checkinbox.SelectedIndex = 3;
                        mbconfiglist.Items[12].SubItems[1].Text = "10 minutes";
                        break;
                    }

                case 900:
                    {
                        checkinbox.SelectedIndex = 4;
                        mbconfiglist.Items[12].SubItems[1].Text = "15 minutes";
                        break;
                    }

                case 1800:
                    {
                        checkinbox.SelectedIndex = 5;
                        mbconfiglist.Items[12].SubItems[1].Text = "30 minutes";
                        break;
                    }

                case 3600:
                    {
                        checkinbox.SelectedIndex = 6;
                        mbconfiglist.Items[12].SubItems[1].Text = "60 minutes";
                        break;
                    }

                // Unlisted intervals are written as free text with the full decimal value, e.g. 45
                // becomes "45 seconds". This works only if the combo box accepts typed text.
                default:
                    {
                        checkinbox.Text = checkin + " seconds";
                        mbconfiglist.Items[12].SubItems[1].Text = checkin + " seconds";
                        break;
                    }
            }
        }

        private void updateAvailable_Click(object sender, EventArgs e)
        {
            upgradeMainboardFirmwareToolStripMenuItem_Click(this, e);
        }

        private void radioupdateAvailable_Click(object sender, EventArgs e)
        {
            upgradeRadioFirmwareToolStripMenuItem_Click(this, e);
        }

        /// <summary>
        /// Replaces a typed space with an underscore at the caret. The key press is suppressed
        /// either way, and the underscore is added only while the name is shorter than 10
        /// characters. Assigning Text moves the caret, so the old position is saved and restored
        /// one character further on.
        /// </summary>
        private void stationidKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (nodenamebox.Text.Length < 10)
                {
                    int sel = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = sel + 1;
                }
            }
        }

        /// <summary>
        /// Covers spaces that arrive without a key press, such as pasted text, by replacing every
        /// space with an underscore.
        /// </summary>
        private void stationid_TextChanged(object sender, EventArgs e)
        {
            nodenamebox.Text = nodenamebox.Text.Replace(' ', '_');
        }

        /// <summary>
        /// Same space-to-underscore handling as stationidKeyDown, including the 10-character limit
        /// and caret restore.
        /// </summary>
        private void nodenamebox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (nodenamebox.Text.Length < 10)
                {
                    int sel = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = sel + 1;
                }
            }
        }

        /// <summary>
        /// Turns status-label messages into the coloured status indicator, but only while a serial
        /// or TCP connection is open. The checks run in order, and the first match wins. "Success"
        /// gives green Passed. Timeout, cancel, abort or fail words in either capital form give red
        /// Failed. "Invalid" or "not supported" clear the indicator but leave its colour as it was.
        /// Logging messages leave it unchanged. Any other text, such as "Setting controller
        /// mode...", shows blue Active.
        /// </summary>
        private void mbstatuslabel_TextChanged(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                if (mbstatuslabel.Text.Contains("Success"))
                {
                    status.ForeColor = Color.ForestGreen;
                    status.Text = "Passed";
                }
                else if ((mbstatuslabel.Text.Contains("timed out")) || (mbstatuslabel.Text.Contains("Timed out"))
                         || (mbstatuslabel.Text.Contains("Cancelled")) || (mbstatuslabel.Text.Contains("cancelled"))
                         || (mbstatuslabel.Text.Contains("Aborted")) || (mbstatuslabel.Text.Contains("aborted"))
                         || (mbstatuslabel.Text.Contains("Failed")) || (mbstatuslabel.Text.Contains("failed")))
                {
                    status.ForeColor = Color.Red;
                    status.Text = "Failed";
                }
                else if ((mbstatuslabel.Text.Contains("Invalid")) || (mbstatuslabel.Text.Contains("invalid"))
                         || (mbstatuslabel.Text.Contains("Not supported")) ||
                         (mbstatuslabel.Text.Contains("not supported")))
                {
                    status.Text = "";
                }
                else if ((!mbstatuslabel.Text.Contains("Logging to"))
                         && (!mbstatuslabel.Text.Contains("Logging Disabled")))
                {
                    status.ForeColor = Color.Blue;
                    status.Text = "Active";
                }
            }
        }

        /// <summary>
        /// Sends the date and time chosen in clockselect to the controller. The value is
        /// reformatted as a string and parsed back, and a failed parse shows "Invalid Time Format"
        /// without sending anything.
        /// </summary>
        private void setClock_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                lockButtons();
                mbstatuslabel.Text = "Setting controller clock...";
                DateTime dt;
                if (DateTime.TryParse(clockselect.Value.ToString(), out dt))
                {
                    // DayOfWeek counts from Sunday = 0. A Wednesday at 14:07:09 therefore sends
                    // weekday 3 and "14 7 9", with no zero padding. Only the year uses the
                    // two-digit "yy" format.
                    var wd = (int) dt.DayOfWeek;
                    if (mbcommand(CICommand.CLOCK,
                                  "clock set " + wd + " " + dt.Month + " " + dt.Day + " " + dt.ToString("yy") + " " +
                                  dt.Hour + " " + dt.Minute + " " + dt.Second,
                                  5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        // mbcommand returning false can mean a timeout or an abort. curCommand
                        // tells them apart and is reset to NONE so the next command starts clean.
                        if (curCommand == CICommand.ABORT)
                            mbstatuslabel.Text = "Process was aborted";
                        else
                            mbstatuslabel.Text = "Timed out setting controller clock";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        // Returns early after unlocking, so the unlock at the end is reached only
                        // by the success and invalid-format paths.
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
        /// Sends a bare "clock" command. Success and failure are reported the same way as in
        /// setClock_Click, and the buttons are unlocked on both paths.
        /// </summary>
        private void readClock_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen || tcpSocketOpened)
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
                        mbstatuslabel.Text = "Process was aborted";
                    else
                        mbstatuslabel.Text = "Timed out reading controller clock";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return;
                }

                unlockButtons();
            }
        }

        /// <summary>
        /// Spins until the PC clock moves into a new second, then copies the current time into
        /// clockselect and runs the normal set-clock path. The sent time is therefore taken just
        /// after a second boundary, which keeps the device's whole-second clock close to the PC's.
        /// The UI thread is blocked for up to one second while it waits.
        /// </summary>
        private void syncClockwithPC_Click(object sender, EventArgs e)
        {
            var currentDate = DateTime.Now;
            DateTime newDate;
            do
            {
                newDate = DateTime.Now;
            } while (newDate.Second == currentDate.Second);

            clockselect.Value = DateTime.Now;
            setClock_Click(this, new EventArgs());
        }

        /// <summary>
        /// Copies the form and settings-dialog fields into cic_data, which the set* methods then
        /// send. A field whose text fails to parse or is out of range keeps its previous value in
        /// cic_data, and no error is reported.
        /// </summary>
        public void readChemInjSettings()
        {
            // The selected index is cast directly to the mode enum, so the list order must match
            // the enum values.
            cic_data.mode = (Chem_Inj_Data_Hydra.CIC_OP_MODE) (mode.SelectedIndex);
            DateTime ut;
            // If parsing fails, ut stays at default(DateTime), and the contract time becomes 0:00.
            DateTime.TryParse(contractHour.Value.ToString(), out ut);
            cic_data.contractHour = (ushort) ut.Hour;
            cic_data.contractMinute = (ushort) ut.Minute;
            // Both sensor bitfields are reset before being ORed, so a cleared checkbox removes its
            // bit. Bit 1 is the sensor enable, and for temperature bit 2 is the high-temperature
            // shutoff.
            cic_data.pressureSensor = 0;
            if (settings.enablePressureSensor.Checked)
                cic_data.pressureSensor |= 1;
            if (float.TryParse(settings.SCALE_low.Text, out var result))
                cic_data.scaleLow = result;
            if (float.TryParse(settings.SCALE_high.Text, out result))
                cic_data.scaleHigh = result;
            // Specific gravity is accepted only from 0.5 to 2, and the sensor offset only from -36
            // to 36.
            if (float.TryParse(settings.SG.Text, out result) && result >= 0.5 && result <= 2)
                cic_data.specificGravity = result;
            if (float.TryParse(settings.OFFS.Text, out result) && result >= -36 && result <= 36)
                cic_data.sensorOffset = result;
            if (float.TryParse(settings.MINLEVEL.Text, out result))
                cic_data.MinTankLevel = result;
            cic_data.tempSensor = 0;
            if (settings.enableTempSensor.Checked)
                cic_data.tempSensor |= 1;
            if (settings.enableHighTemp.Checked)
                cic_data.tempSensor |= 2;
            if (float.TryParse(settings.HIGHTEMP.Text, out result))
                cic_data.hightempShutoff = result;
            if (float.TryParse(settings.KFACTOR.Text, out result))
                cic_data.kfactor = result;
            // ushort.TryParse rejects negatives, decimals and values above 65535, so those leave
            // the earlier rate or dosing amount in place.
            if (ushort.TryParse(PR0.Text, out var outp))
                cic_data.ProdRate[0] = outp;
            if (ushort.TryParse(DR0.Text, out outp))
                cic_data.DosingAmount[0] = outp;
            if (ushort.TryParse(PR1.Text, out outp))
                cic_data.ProdRate[1] = outp;
            if (ushort.TryParse(DR1.Text, out outp))
                cic_data.DosingAmount[1] = outp;
            if (ushort.TryParse(PR2.Text, out outp))
                cic_data.ProdRate[2] = outp;
            if (ushort.TryParse(DR2.Text, out outp))
                cic_data.DosingAmount[2] = outp;
            if (ushort.TryParse(PR3.Text, out outp))
                cic_data.ProdRate[3] = outp;
            if (ushort.TryParse(DR3.Text, out outp))
                cic_data.DosingAmount[3] = outp;
            if (ushort.TryParse(PR4.Text, out outp))
                cic_data.ProdRate[4] = outp;
            if (ushort.TryParse(DR4.Text, out outp))
                cic_data.DosingAmount[4] = outp;
            if (ushort.TryParse(PR5.Text, out outp))
                cic_data.ProdRate[5] = outp;
            if (ushort.TryParse(DR5.Text, out outp))
                cic_data.DosingAmount[5] = outp;
            // Pump-on time is entered in whole units but stored in tenths. "12.34" gives 123.4 and
            // is rounded to 123. Math.Round uses banker's rounding, so an exact 22.5 becomes 22.
            // Values from 0 to maxPumpOnTime are accepted.
            if (float.TryParse(POT0.Text, out result) && result >= 0 && result <= cic_data.maxPumpOnTime)
                cic_data.POT[0] = (ushort) Math.Round(result * 10, 0);
            if (float.TryParse(POT1.Text, out result) && result >= 0 && result <= cic_data.maxPumpOnTime)
                cic_data.POT[1] = (ushort) Math.Round(result * 10, 0);
            if (float.TryParse(POT2.Text, out result) && result >= 0 && result <= cic_data.maxPumpOnTime)
                cic_data.POT[2] = (ushort) Math.Round(result * 10, 0);
            if (float.TryParse(POT3.Text, out result) && result >= 0 && result <= cic_data.maxPumpOnTime)
                cic_data.POT[3] = (ushort) Math.Round(result * 10, 0);
            if (float.TryParse(POT4.Text, out result) && result >= 0 && result <= cic_data.maxPumpOnTime)
                cic_data.POT[4] = (ushort) Math.Round(result * 10, 0);
            if (float.TryParse(POT5.Text, out result) && result >= 0 && result <= cic_data.maxPumpOnTime)
                cic_data.POT[5] = (ushort) Math.Round(result * 10, 0);
            // The daily figure is the entered value times 24, e.g. "0.5" stores 12.
            // fillChemInjSettings shows this stored figure and does not recompute it.
            if (float.TryParse(AUTOVOL0.Text, out result))
            {
                cic_data.autoVolume[0] = result;
                cic_data.autoVolumePerDay[0] = result * 24;
            }

            if (float.TryParse(AUTOVOL1.Text, out result))
            {
                cic_data.autoVolume[1] = result;
                cic_data.autoVolumePerDay[1] = result * 24;
            }

            if (float.TryParse(AUTOVOL2.Text, out result))
            {
                cic_data.autoVolume[2] = result;
                cic_data.autoVolumePerDay[2] = result * 24;
            }

            if (float.TryParse(AUTOVOL3.Text, out result))
            {
                cic_data.autoVolume[3] = result;
                cic_data.autoVolumePerDay[3] = result * 24;
            }

            if (float.TryParse(AUTOVOL4.Text, out result))
            {
                cic_data.autoVolume[4] = result;
                cic_data.autoVolumePerDay[4] = result * 24;
            }

            if (float.TryParse(AUTOVOL5.Text, out result))
            {
                cic_data.autoVolume[5] = result;
                cic_data.autoVolumePerDay[5] = result * 24;
            }
        }

        /// <summary>
        /// Fills the form from cic_data; it is the reverse of readChemInjSettings and also computes
        /// the estimate fields for each of the six channels. An estimate is left blank when any
        /// value it depends on is zero.
        /// </summary>
        private void fillChemInjSettings()
        {
            mode.SelectedIndex = (int) cic_data.mode;
            // Only hour and minute come from cic_data, and seconds are zero. The DateTime
            // constructor throws ArgumentOutOfRangeException if contractHour is above 23 or
            // contractMinute is above 59.
            contractHour.Value = new DateTime(2014, 1, 1, cic_data.contractHour, cic_data.contractMinute, 0);
            settings.enablePressureSensor.Checked = (cic_data.pressureSensor & 1) > 0;
            settings.SCALE_low.Text = cic_data.scaleLow.ToString("0.000");
            settings.SCALE_high.Text = cic_data.scaleHigh.ToString("0.000");
            settings.SG.Text = cic_data.specificGravity.ToString("0.000");
            settings.OFFS.Text = cic_data.sensorOffset.ToString("0.000");
            settings.MINLEVEL.Text = cic_data.MinTankLevel.ToString("0.000");
            settings.enableTempSensor.Checked = (cic_data.tempSensor & 1) > 0;
            settings.enableHighTemp.Checked = (cic_data.tempSensor & 2) > 0;
            settings.HIGHTEMP.Text = cic_data.hightempShutoff.ToString("0.0");
            settings.KFACTOR.Text = cic_data.kfactor.ToString("0.000");
            PR0.Text = cic_data.ProdRate[0].ToString();
            DR0.Text = cic_data.DosingAmount[0].ToString();
            // Computed as rate × 24 × 168 × dose / 1,000,000, shown to one decimal. For example,
            // rate 100 and dose 50 give 100×24×168×50 = 20,160,000, divided by 1,000,000 = 20.16,
            // shown as "20.2".
            autotrackestimate0.Text = (cic_data.ProdRate[0] > 0) && (cic_data.DosingAmount[0] > 0)
                                          ? (cic_data.ProdRate[0] * 24f * 168f * cic_data.DosingAmount[0] / 1000000f)
                                              .ToString("0.0")
                                          : "";
            PR1.Text = cic_data.ProdRate[1].ToString();
            DR1.Text = cic_data.DosingAmount[1].ToString();
            autotrackestimate1.Text = (cic_data.ProdRate[1] > 0) && (cic_data.DosingAmount[1] > 0)
                                          ? (cic_data.ProdRate[1] * 24f * 168f * cic_data.DosingAmount[1] / 1000000f)
                                              .ToString("0.0")
                                          : "";
            PR2.Text = cic_data.ProdRate[2].ToString();
            DR2.Text = cic_data.DosingAmount[2].ToString();
            autotrackestimate2.Text = (cic_data.ProdRate[2] > 0) && (cic_data.DosingAmount[2] > 0)
                                          ? (cic_data.ProdRate[2] * 24f * 168f * cic_data.DosingAmount[2] / 1000000f)
                                              .ToString("0.0")
                                          : "";
            PR3.Text = cic_data.ProdRate[3].ToString();
            DR3.Text = cic_data.DosingAmount[3].ToString();
            autotrackestimate3.Text = (cic_data.ProdRate[3] > 0) && (cic_data.DosingAmount[3] > 0)
                                          ? (cic_data.ProdRate[3] * 24f * 168f * cic_data.DosingAmount[3] / 1000000f)
                                              .ToString("0.0")
                                          : "";
            PR4.Text = cic_data.ProdRate[4].ToString();
            DR4.Text = cic_data.DosingAmount[4].ToString();
            autotrackestimate4.Text = (cic_data.ProdRate[4] > 0) && (cic_data.DosingAmount[4] > 0)
                                          ? (cic_data.ProdRate[4] * 24f * 168f * cic_data.DosingAmount[4] / 1000000f)
                                              .ToString("0.0")
                                          : "";
            PR5.Text = cic_data.ProdRate[5].ToString();
            DR5.Text = cic_data.DosingAmount[5].ToString();
            autotrackestimate5.Text = (cic_data.ProdRate[5] > 0) && (cic_data.DosingAmount[5] > 0)
                                          ? (cic_data.ProdRate[5] * 24f * 168f * cic_data.DosingAmount[5] / 1000000f)
                                              .ToString("0.0")
                                          : "";
            // POT is stored in tenths, so 300 is shown as "30".
            POT0.Text = (cic_data.POT[0] / 10.0).ToString();
            if ((cic_data.POT[0] != 0) && (cic_data.pumpConstant[0] != 0))
            {
                // The estimate is POT/600 × 24 × pumpConstant. For example, POT 300 with
                // pumpConstant 2 gives 0.5 × 24 × 2 = 24, shown as "24.0". It is blank if either
                // POT or the constant is zero.
                var tempDaily = cic_data.POT[0] / 600f;
                timedestimate0.Text = (tempDaily * 24 * cic_data.pumpConstant[0]).ToString("0.0");
            }
            else
            {
                timedestimate0.Text = "";
            }

            POT1.Text = (cic_data.POT[1] / 10.0).ToString();
            if ((cic_data.POT[1] != 0) && (cic_data.pumpConstant[1] != 0))
            {
                var tempDaily = cic_data.POT[1] / 600f;
                timedestimate1.Text = (tempDaily * 24 * cic_data.pumpConstant[1]).ToString("0.0");
            }
            else
            {
                timedestimate1.Text = "";
            }

            POT2.Text = (cic_data.POT[2] / 10.0).ToString();
            if ((cic_data.POT[2] != 0) && (cic_data.pumpConstant[2] != 0))
            {
                var tempDaily = cic_data.POT[2] / 600f;
                timedestimate2.Text = (tempDaily * 24 * cic_data.pumpConstant[2]).ToString("0.0");
            }
            else
            {
                timedestimate2.Text = "";
            }

            POT3.Text = (cic_data.POT[3] / 10.0).ToString();
            if ((cic_data.POT[3] != 0) && (cic_data.pumpConstant[3] != 0))
            {
                var tempDaily = cic_data.POT[3] / 600f;
                timedestimate3.Text = (tempDaily * 24 * cic_data.pumpConstant[3]).ToString("0.0");
            }
            else
            {
                timedestimate3.Text = "";
            }

            POT4.Text = (cic_data.POT[4] / 10.0).ToString();
            if ((cic_data.POT[4] != 0) && (cic_data.pumpConstant[4] != 0))
            {
                var tempDaily = cic_data.POT[4] / 600f;
                timedestimate4.Text = (tempDaily * 24 * cic_data.pumpConstant[4]).ToString("0.0");
            }
            else
            {
                timedestimate4.Text = "";
            }

            POT5.Text = (cic_data.POT[5] / 10.0).ToString();
            if ((cic_data.POT[5] != 0) && (cic_data.pumpConstant[5] != 0))
            {
                var tempDaily = cic_data.POT[5] / 600f;
                timedestimate5.Text = (tempDaily * 24 * cic_data.pumpConstant[5]).ToString("0.0");
            }
            else
            {
                timedestimate5.Text = "";
            }

            // The estimate shows the stored per-day value from cic_data and is blank when the
            // hourly volume is exactly zero.
            AUTOVOL0.Text = cic_data.autoVolume[0].ToString("0.000");
            if (cic_data.autoVolume[0] != 0)
            {
                autovolestimate0.Text = cic_data.autoVolumePerDay[0].ToString("0.0");
            }
            else
            {
                autovolestimate0.Text = "";
            }

            AUTOVOL1.Text = cic_data.autoVolume[1].ToString("0.000");
            if (cic_data.autoVolume[1] != 0)
            {
                autovolestimate1.Text = cic_data.autoVolumePerDay[1].ToString("0.0");
            }
            else
            {
                autovolestimate1.Text = "";
            }

            AUTOVOL2.Text = cic_data.autoVolume[2].ToString("0.000");
            if (cic_data.autoVolume[2] != 0)
            {
                autovolestimate2.Text = cic_data.autoVolumePerDay[2].ToString("0.0");
            }
            else
            {
                autovolestimate2.Text = "";
            }

            AUTOVOL3.Text = cic_data.autoVolume[3].ToString("0.000");
            if (cic_data.autoVolume[3] != 0)
            {
                autovolestimate3.Text = cic_data.autoVolumePerDay[3].ToString("0.0");
            }
            else
            {
                autovolestimate3.Text = "";
            }

            AUTOVOL4.Text = cic_data.autoVolume[4].ToString("0.000");
            if (cic_data.autoVolume[4] != 0)
            {
                autovolestimate4.Text = cic_data.autoVolumePerDay[4].ToString("0.0");
            }
            else
            {
                autovolestimate4.Text = "";
            }

            AUTOVOL5.Text = cic_data.autoVolume[5].ToString("0.000");
            if (cic_data.autoVolume[5] != 0)
            {
                autovolestimate5.Text = cic_data.autoVolumePerDay[5].ToString("0.0");
            }
            else
            {
                autovolestimate5.Text = "";
            }
        }

        /// <summary>
        /// Sends the full configuration in a fixed order: system settings, controller mode,
        /// contract hour, then the auto, auto-volume and timed modes for the given injection. The
        /// &amp;&amp; chain stops at the first step that returns false, so later steps are not sent
        /// and the result is false.
        /// </summary>
        public bool setAllSettings(int injection)
        {
            return settings.setSystemSettings() && setControllerMode() && setContractHour() && setAutoMode(injection)
                   && setAutoVolMode(injection) && setTimedMode(injection);
        }

        /// <summary>
        /// Reads the UI into cic_data before sending, because setControllerMode sends the cic_data
        /// value and not the combo box value. The bool result is ignored, since the status label
        /// already reports the outcome.
        /// </summary>
        private void setMode_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings();
            setControllerMode();
            unlockButtons();
        }

        /// <summary>
        /// Sends "cic 0 mode &lt;n&gt;", where n is the numeric enum value of cic_data.mode. On
        /// success it calls fillCICData(curInjection) to refresh the form. It returns false with no
        /// status change when neither the serial port nor the TCP socket is open.
        /// </summary>
        public bool setControllerMode()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting controller mode...";
                var temp = (byte) cic_data.mode;
                if (mbcommand(CICommand.CIC_MODE, "cic 0 mode " + temp, 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller mode";
                    curCommand = CICommand.NONE;
                    return false;
                }

                fillCICData(curInjection);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same read-then-send pattern as setMode_Click, applied to the contract hour.
        /// </summary>
        private void setContrHr_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings();
            setContractHour();
            unlockButtons();
        }

        /// <summary>
        /// Sends "cic 0 contrhr H:M" from cic_data without zero padding, so 7:05 is sent as "7:5".
        /// Any edit in the picker must reach cic_data through readChemInjSettings first.
        /// </summary>
        public bool setContractHour()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                // ut is parsed here but not used in the command, which takes its values from
                // cic_data.
                var ut = default(DateTime);
                DateTime.TryParse(contractHour.Value.ToString(), out ut);
                mbstatuslabel.Text = "Setting controller contract hour...";
                if (mbcommand(CICommand.CIC_CONTRHR,
                              "cic 0 contrhr " + cic_data.contractHour + ":" + cic_data.contractMinute, 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller contract hour";
                    curCommand = CICommand.NONE;
                    return false;
                }

                // Unlocks on success, so callers that lock before calling see the buttons
                // re-enabled even while further steps of setAllSettings follow.
                unlockButtons();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the UI, sends the tank settings, then runs the update button handler to refresh
        /// the readings before unlocking.
        /// </summary>
        private void setTank_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings();
            setTankLevel();
            updateButton_Click(this, new EventArgs());
            unlockButtons();
        }

        /// <summary>
        /// Sends five tank commands in order: pressure-sensor bitfield, scale range, specific
        /// gravity, offset and minimum level. The first one that fails or times out returns false,
        /// so the later commands are not sent. The float values are concatenated with their default
        /// string format.
        /// </summary>
        public bool setTankLevel()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting pressure sensor enable...";
                if (mbcommand(CICommand.CIC_PRESS_SENSOR,
                              "cic 0 press.sensor " + (cic_data.pressureSensor), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting pressure sensor enable";
                    curCommand = CICommand.NONE;
                    return false;
                }

                mbstatuslabel.Text = "Setting controller sensor range...";
                // The low and high scale values go in one command, separated by a space character.
                if (mbcommand(CICommand.CIC_SCALE,
                              "cic 0 scale " + (cic_data.scaleLow) + ' ' + (cic_data.scaleHigh), 5))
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
                if (mbcommand(CICommand.CIC_SG,
                              "cic 0 sg " + (cic_data.specificGravity), 5))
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
                if (mbcommand(CICommand.CIC_OFFS,
                              "cic 0 offs " + (cic_data.sensorOffset), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller sensor offset";
                    curCommand = CICommand.NONE;
                    return false;
                }

                mbstatuslabel.Text = "Setting controller minimum tank level...";
                if (mbcommand(CICommand.CIC_MINLEVEL,
                              "cic 0 minlevel " + (cic_data.MinTankLevel), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller minimum tank level";
                    curCommand = CICommand.NONE;
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends the temperature-sensor bitfield (bit 1 enable, bit 2 high-temperature shutoff),
        /// then the shutoff value. It stops with false at the first failure, and returns false
        /// without sending when no connection is open.
        /// </summary>
        public bool setTempSensor()
        {
            if (serialPort.IsOpen || tcpSocketOpened)
            {
                mbstatuslabel.Text = "Setting temperature sensor enable...";
                if (mbcommand(CICommand.CIC_TEMP_SENSOR,
                              "cic 0 temp.sensor " + (cic_data.tempSensor), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting temperature sensor enable";
                    curCommand = CICommand.NONE;
                    return false;
                }

                mbstatuslabel.Text = "Setting high temperature shutoff...";
                if (mbcommand(CICommand.CIC_HIGHTEMP,
                              "cic 0 hightemp " + (cic_data.hightempShutoff), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting high temperature shutoff";
                    curCommand = CICommand.NONE;
                    return false;
                }

                return true;
            }

            return false;
        }
    }
}
