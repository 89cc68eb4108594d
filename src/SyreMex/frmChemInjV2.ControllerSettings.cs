/*
 * Handles the controller-settings side of the chemical injection form. It covers menu actions for
 * firmware upgrades and tools, shutdown of the serial or TCP link and child forms, and the
 * commands that push clock, UART, type, mode, contract hour, tank-level and temperature settings
 * to the device. Settings move through the shared cic_data array: readChemInjSettings copies
 * validated values from the form and the settings form into cic_data, the set methods format those
 * fields into text commands for SendCommand, and fillChemInjSettings writes cic_data back to the
 * controls. Each send path first requires an open serial port or TCP socket and reports progress
 * through mbstatuslabel, whose TextChanged handler turns that text into a Passed, Failed or Active
 * indicator.
 */
using System;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;

namespace SyreMex
{
    public partial class frmChemInjV2 : Form, SyreMex.IToolkitForm, SyreMex.ImportExport_PrimarySettings, SyreMex.ImportExport_ChemInj,
                                        IHaveSerialPort
    {
        /// <summary>
        /// Sends the UART setting chosen in uartbox as a two-digit uppercase hex byte. For example,
        /// index 4 maps to 0xC8 and becomes "program uart C8", while index 0 becomes "program uart
        /// 00". Returns false without doing anything when neither the serial port nor the TCP
        /// socket is open. Buttons stay locked for the whole exchange and are unlocked on both the
        /// success and the timeout path.
        /// </summary>
        public bool setUART()
        {
            if ((serialPort.IsOpen == true) || (tcpSocketOpened == true))
            {
                lockButtons();

                mbstatuslabel.Text = "Setting UART mode...";

                if (SendCommand(SerialCommand.PROGRAM_UART, "program uart " + get_uartbox().ToString("X2"), 5))
                {
                    mbstatuslabel.Text = "Success";

                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting UART mode";
                    // On timeout curCommand is reset to NONE and the buttons are unlocked here,
                    // because the early return skips the unlock below.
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
        /// Maps baudbox's selection to a baud rate; indexes 0 to 6 cover 1200 to 57600 in ascending
        /// order. Any other index, including -1 when nothing is selected, resets the box to index 3
        /// and returns 9600, so the caller always gets one of the listed rates.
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
                case 3:
                    return 9600;
                case 4:
                    return 19200;
                case 5:
                    return 38400;
                case 6:
                    return 57600;

            }
            baudbox.SelectedIndex = 3; return 9600;

        }

        /// <summary>
        /// Inverse of get_baudbox: selects the list entry for a supported rate. A rate not in the
        /// table, such as 115200 or 0, falls back to index 3, so reading the box back afterwards
        /// returns 9600 rather than the value passed in.
        /// </summary>
        private void set_baudbox(int baud)
        {
            switch (baud)
            {
                case 1200:
                    baudbox.SelectedIndex = 0;
                    break;
                case 2400:
                    baudbox.SelectedIndex = 1;
                    break;
                case 4800:
                    baudbox.SelectedIndex = 2;
                    break;
                case 9600:
                    baudbox.SelectedIndex = 3;
                    break;
                case 19200:
                    baudbox.SelectedIndex = 4;
                    break;
                case 38400:
                    baudbox.SelectedIndex = 5;
                    break;
                case 57600:
                    baudbox.SelectedIndex = 6;
                    break;
                default:
                    baudbox.SelectedIndex = 3;
                    break;
            }
        }

        /// <summary>
        /// Maps uartbox's selection to the byte value sent by setUART. The values are not in
        /// ascending order, so this table and set_uartbox must be kept in step entry for entry. An
        /// out-of-range selection resets the box to index 0 and returns 0.
        /// </summary>
        private int get_uartbox()
        {
            switch (uartbox.SelectedIndex)
            {
                case 0:
                    return 0x00;
                case 1:
                    return 0xC0;
                case 2:
                    return 0x80;
                case 3:
                    return 0x08;
                case 4:
                    return 0xC8;
                case 5:
                    return 0x88;
            }
            uartbox.SelectedIndex = 0; return 0;

        }

        /// <summary>
        /// Inverse of get_uartbox; any value missing from the table selects index 0, which reads
        /// back as 0x00.
        /// </summary>
        private void set_uartbox(int uart)
        {

            switch (uart)
            {
                case 0x00:
                    uartbox.SelectedIndex = 0;
                    break;
                case 0xC0:
                    uartbox.SelectedIndex = 1;
                    break;
                case 0x80:
                    uartbox.SelectedIndex = 2;
                    break;
                case 0x08:
                    uartbox.SelectedIndex = 3;
                    break;
                case 0xC8:
                    uartbox.SelectedIndex = 4;
                    break;
                case 0x88:
                    uartbox.SelectedIndex = 5;
                    break;
                default:
                    uartbox.SelectedIndex = 0;
                    break;


            }                       

        }       

        /// <summary>
        /// Picks one of two upgrade paths. When sffs_supported is set and bootloader_version is at
        /// least 2, the nfm dialog uploads the mainboard image with type 1. Otherwise the serial
        /// loader needs an open serial port and takes it over directly. With neither condition met,
        /// only a status message is shown.
        /// </summary>
        private void upgradeMainboardFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((sffs_supported) && (bootloader_version >= 2))
            {
                nfm.SetUploadFile("Chemical_Injection_V2", 1, false);
                nfm.ShowDialog();
                ConnectUpdate();//update
            }
            else if (serialPort.IsOpen == true)
            {
                // The reader flag stays cleared while frmNodeLoad uses the port. After the modal
                // dialog closes, a new background SerialReader thread is started so incoming
                // serial data is read again.
                serialReaderEnabled = false;
                frmNodeLoad nodeloader = new frmNodeLoad(serialPort, "Chemical_Injection_V2", frmMain.FirmwareDir);
                nodeloader.ShowDialog();
                serialReaderEnabled = true;
                reader = new Thread(this.SerialReader);
                reader.IsBackground = true;
                reader.Start();
                ConnectUpdate();//update
            }
            else
            {
                mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
            }
        }
        /// <summary>
        /// Radio upgrades require radio_detected. sffs_supported alone, with no bootloader version
        /// check unlike the mainboard path, lets nfm upload with type 2. Otherwise an open serial
        /// port and radio_bootload_supported are both needed for frmRadioLoad, which runs with the
        /// reader suspended and restarted as in the mainboard path.
        /// </summary>
        private void upgradeRadioFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (radio_detected)
            {
                if (sffs_supported)
                {
                    nfm.SetUploadFile("spiNode_300mw", 2, false);

                    nfm.ShowDialog();
                    ConnectUpdate(); //update
                }
                else if (serialPort.IsOpen == true)
                {
                    if (radio_bootload_supported == true)
                    {
                        serialReaderEnabled = false;
                        frmRadioLoad nodeloader = new frmRadioLoad(serialPort, "spiNode_300mw", frmMain.FirmwareDir, "");
                        nodeloader.ShowDialog();
                        serialReaderEnabled = true;
                        reader = new Thread(this.SerialReader);
                        reader.IsBackground = true;
                        reader.Start();
                        ConnectUpdate();//update
                    }
                    else
                    {
                        mbstatuslabel.Text = "Radio firmware upgrade is not supported";
                        MessageBox.Show("Radio firmware upgrade is not supported.\nFlash radio module with version 2.00 or later",
                                     "Radio Firmware Upgrade",
                                     MessageBoxButtons.OK,
                                     MessageBoxIcon.Information);
                    }
                }
                else
                {
                    mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
                }
            }
            else
            {
                mbstatuslabel.Text = "Radio Not Detected";
                MessageBox.Show("Radio module not detected. Plug in radio module and reboot device.",
                            "Radio Not Detected",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The debug terminal is a single long-lived form that is shown and focused here rather
        /// than recreated; it is disposed only when this form closes.
        /// </summary>
        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debug.Show();
            debug.Focus();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the Windows Device Manager console.
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        private void firmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the customer login address held by ToolkitLocale with the system's default
            // handler.
            System.Diagnostics.Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ToolkitLocale.Website);
        }

        /// <summary>
        /// Shuts down the link and every child form. The serial reader flag is cleared before the
        /// port is closed, and Application.DoEvents pumps pending window messages first. For TCP,
        /// the reader flag, poll flag and tcpSocketOpened are cleared. The network stream is then
        /// closed only while the client is still connected, and the socket itself is always closed
        /// if it exists.
        /// </summary>
        private void frmChemInjV2_FormClosing(object sender, FormClosingEventArgs e)
        {
            ChemInjlog.Close();

            serialReaderEnabled = false;
            if (serialPort.IsOpen == true)
            {
                Application.DoEvents();
                serialPort.Close();
            }

            tcpReaderEnabled = false;
            tcpSocketOpened = false;
            tcpSocketPollStatus = false;

            if (tcpSocket != null)
            {
                if (tcpSocket.Connected && tcpSocket.Client != null)
                {
                    tcpSocket.GetStream().Close();
                }

                tcpSocket.Close();
            }


            //and close all other forms
            debug.Close();
            // debug, hourlyVolume, nfm and calibrate are closed and disposed without a null check,
            // while the forms below are checked first. settings, for example, is only created on
            // demand by readChemInjSettings or fillChemInjSettings.
            debug.Dispose();
            hourlyVolume.Close();
            hourlyVolume.Dispose();
            nfm.Close();
            nfm.Dispose();
            calibrate.Close();
            calibrate.Dispose();
            if (settings != null)
            {
                settings.Close();
                settings.Dispose();
            }
            if (wizard != null)
            {
                wizard.Close();
                wizard.Dispose();
            }
            if (saveSettings != null)
            {
                saveSettings.Close();
                saveSettings.Dispose();
            }
            if (loadSettings != null)
            {
                loadSettings.Close();
                loadSettings.Dispose();
            }

            if (rebootWarning != null)
            {
                rebootWarning.Close();
                rebootWarning.Dispose();
            }

        }



        /// <summary>
        /// Selects a radio group only when the value is a valid list index, and mirrors the number
        /// into row 9 of mbconfiglist; an out-of-range value changes nothing.
        /// </summary>
        private void set_radiogroupbox(int group)
        {
            if ((group >= 0) && (group < radiogroupbox.Items.Count))
            {
                radiogroupbox.SelectedIndex = group;
                mbconfiglist.Items[9].SubItems[1].Text = group.ToString();
            }
        }

        private void set_radionetworkbox(int net)
        {
            // The device's network number is offset by 16 and wrapped into 0..7: 19 gives
            // (19-16)%8 = 3, and 27 gives 11%8 = 3. C# keeps the sign of the remainder, so 10
            // gives -6, which the range check rejects, leaving the box and row 8 unchanged.
            int network = (net - 16) % 8;
            if ((network >= 0) && (network < radionetworkbox.Items.Count))
            {
                radionetworkbox.SelectedIndex = network;
                mbconfiglist.Items[8].SubItems[1].Text = network.ToString();
            }
        }

        /// <summary>
        /// Shows a check-in interval given in seconds. Listed values pick a fixed list index that
        /// is not in time order: 5 s and 15 s sit at indexes 7 and 8, after the minute entries. Any
        /// other value clears the selection and shows the raw number as free text. The decimal is
        /// truncated to int only for the switch, so 60.5 still matches the 60 case and shows "1
        /// minute", while 61 falls to the default and shows "61 seconds".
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
                    checkinbox.SelectedIndex = -1;
                    checkinbox.Text = checkin.ToString();
                    mbconfiglist.Items[12].SubItems[1].Text = checkin.ToString() + " seconds";
                    break;
            }
        }

        /// <summary>
        /// The update-available indicators reuse the menu handlers, so they go through the same
        /// capability checks and upgrade paths.
        /// </summary>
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
        /// either way, so once the name holds 10 characters a space adds nothing. Assigning Text
        /// rebuilds the contents, so the caret position is saved first and restored just past the
        /// inserted underscore. Any selected text is kept, because the underscore is inserted at
        /// SelectionStart without removing the selection.
        /// </summary>
        private void stationidKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (nodenamebox.Text.Length < 10)
                {
                    int sstart = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = sstart + 1;
                }
            }
        }

        /// <summary>
        /// Catches spaces that arrive without a Space key press, such as pasted text, by rewriting
        /// every space in nodenamebox as an underscore.
        /// </summary>
        private void stationid_TextChanged(object sender, EventArgs e)
        {
            nodenamebox.Text = nodenamebox.Text.Replace(' ', '_');
        }

        /// <summary>
        /// Same space-to-underscore handling as stationidKeyDown, also acting on nodenamebox.
        /// </summary>
        private void nodenamebox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                if (nodenamebox.Text.Length < 10)
                {
                    int sstart = nodenamebox.SelectionStart;
                    nodenamebox.Text = nodenamebox.Text.Insert(nodenamebox.SelectionStart, "_");
                    nodenamebox.SelectionStart = sstart + 1;
                }
            }
        }

        /// <summary>
        /// Derives the status indicator from whatever mbstatuslabel now says, and only while a link
        /// is open. The checks run in order, and Contains is case-sensitive, which is why both
        /// spellings of each word are listed. Text with "Success" gives Passed even if it also
        /// mentions a failure. Timeouts, cancellations, aborts and failures give Failed, and
        /// invalid or unsupported messages blank the indicator. Logging messages leave it as it
        /// was, and anything else, such as "Setting UART mode...", shows Active.
        /// </summary>
        private void mbstatuslabel_TextChanged(object sender, EventArgs e)
        {
            if ((serialPort.IsOpen == true) || (tcpSocketOpened == true))
            {
                if (mbstatuslabel.Text.Contains("Success") == true)
                {
                    status.ForeColor = System.Drawing.Color.ForestGreen;
                    status.Text = "Passed";
                }
                else if ((mbstatuslabel.Text.Contains("timed out") == true) ||
                         (mbstatuslabel.Text.Contains("Timed out") == true) ||
                         (mbstatuslabel.Text.Contains("Cancelled") == true) ||
                         (mbstatuslabel.Text.Contains("cancelled") == true) ||
                         (mbstatuslabel.Text.Contains("Aborted") == true) ||
                         (mbstatuslabel.Text.Contains("aborted") == true) ||
                         (mbstatuslabel.Text.Contains("Failed") == true) ||
                         (mbstatuslabel.Text.Contains("failed") == true))
                {
                    status.ForeColor = System.Drawing.Color.Red;
                    status.Text = "Failed";
                }
                else if ((mbstatuslabel.Text.Contains("Invalid") == true) ||
                         (mbstatuslabel.Text.Contains("invalid") == true) ||
                         (mbstatuslabel.Text.Contains("Not supported") == true) ||
                         (mbstatuslabel.Text.Contains("not supported") == true))
                {
                    status.Text = "";
                }
                else if ((mbstatuslabel.Text.Contains("Logging to") == false) &&
                         (mbstatuslabel.Text.Contains("Logging Disabled") == false))
                {
                    status.ForeColor = System.Drawing.Color.Blue;
                    status.Text = "Active";
                }
            }
        }

        /// <summary>
        /// Sends the time from clockselect as "clock set" followed by day of week (Sunday = 0),
        /// month, day, two-digit year, hour, minute and second. Only the year is zero-padded. For a
        /// Wednesday, month 3, day 5, at 14:07:09, it sends "clock set 3 3 5 YY 14 7 9", where YY
        /// is the last two digits of the year.
        /// </summary>
        private void setClock_Click(object sender, EventArgs e)
        {
            if ((serialPort.IsOpen == true) || (tcpSocketOpened == true))
            {
                lockButtons();

                mbstatuslabel.Text = "Setting controller clock...";

                DateTime cal;

                // The picker value is round-tripped through its string form; if that parse fails,
                // nothing is sent and the status shows "Invalid Time Format".
                if (DateTime.TryParse(clockselect.Value.ToString(), out cal) == true)
                {
                    int day_i = (int)cal.DayOfWeek;

                    if (SendCommand(SerialCommand.CLOCK, "clock set " + day_i.ToString() + " " + cal.Month.ToString() + " " + cal.Day.ToString() + " " + cal.ToString("yy") + " " + cal.Hour.ToString() + " " + cal.Minute.ToString() + " " + cal.Second.ToString(), 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        // A false result with curCommand left at ABORT is reported as an abort
                        // rather than a timeout. Either way, curCommand is reset to NONE before
                        // the buttons unlock.
                        if (curCommand == SerialCommand.ABORT)
                        {
                            mbstatuslabel.Text = "Process was aborted";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out setting controller clock";
                        }

                        curCommand = SerialCommand.NONE;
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
        /// Sends a bare "clock" query, with the same abort-versus-timeout reporting as
        /// setClock_Click; this method itself does not touch clockselect.
        /// </summary>
        private void readClock_Click(object sender, EventArgs e)
        {
            if ((serialPort.IsOpen == true) || (tcpSocketOpened == true))
            {
                lockButtons();

                mbstatuslabel.Text = "Reading controller clock...";

                if (SendCommand(SerialCommand.CLOCK, "clock", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    if (curCommand == SerialCommand.ABORT)
                    {
                        mbstatuslabel.Text = "Process was aborted";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out reading controller clock";
                    }

                    curCommand = SerialCommand.NONE;
                    unlockButtons();
                    return;
                }
                unlockButtons();
            }
        }

        /// <summary>
        /// Loads the PC's current time into the picker and then sends it through setClock_Click, so
        /// it goes through the same link check, locking and status reporting.
        /// </summary>
        private void syncClockwithPC_Click(object sender, EventArgs e)
        {
            DateTime start = DateTime.Now;
            DateTime end;

            do
            {
                end = DateTime.Now;
            }
            while(end.Second != start.Second);

            clockselect.Value = DateTime.Now;

            setClock_Click(this, new EventArgs());
        }

        /// <summary>
        /// Copies the form's settings into cic_data. Only controller 0 is handled, and larger
        /// numbers do nothing. Most fields are written only when their text parses and, where a
        /// range is checked, falls inside it; otherwise the earlier cic_data value is kept. The
        /// settings form is created on first use so its controls can be read even if it was never
        /// shown.
        /// </summary>
        public void readChemInjSettings(int controller)
        {
            if (settings == null) settings = new frmChemInjV2Settings(this);
            if (controller < 1)
            {
                // The mode list order must match the CIC_OP_MODE enum, because the selected index
                // is cast directly to it.
                cic_data[controller].mode = (Chem_Inj_Data_V2.CIC_OP_MODE)mode_o.SelectedIndex;

                UInt16 valui;
                float val;
                DateTime val_dt;
                // If the picker's string does not parse, val_dt is left as default(DateTime) and
                // the contract time becomes 00:00.
                DateTime.TryParse(contractHour_o.Value.ToString(), out val_dt);
                cic_data[controller].contractHour = Convert.ToUInt16(val_dt.Hour);
                cic_data[controller].contractMinute = Convert.ToUInt16(val_dt.Minute);

                // Flag fields are rebuilt from zero on each call, so an unchecked box clears its
                // bit; the pressure sensor uses bit 0x01.
                cic_data[controller].pressureSensor = 0;
                if (settings.enablePressureSensor.Checked == true)
                {
                    cic_data[controller].pressureSensor |= 0x01;
                }


                if (float.TryParse(settings.SCALE_low.Text, out val) == true)
                {
                    cic_data[controller].scaleLow = val;
                }

                if (float.TryParse(settings.SCALE_high.Text, out val) == true)
                {
                    cic_data[controller].scaleHigh = val;
                }

                // Specific gravity must lie in 0.5..2.0; for example, "2.5" is ignored and the
                // previous value stays.
                if (float.TryParse(settings.SG.Text, out val) &&
                    (val >= .5f) && (val <= 2.0f))
                {
                    cic_data[controller].specificGravity = val;
                }


                float maxOffset = 36.0f;

                maxOffset = 120.0f; //allow higher offset

                // The offset is accepted from -36 up to maxOffset, which ends at 120, so "-40" or
                // "150" leave sensorOffset unchanged.
                if (float.TryParse(settings.OFFS.Text, out val) &&
                    (val >= -36.0f) && (val <= maxOffset))
                {
                    cic_data[controller].sensorOffset = val;
                }

                // tempSensor carries two flags: 0x01 enables the temperature sensor and 0x02 the
                // high-temperature shutoff, so both checked gives 3.
                cic_data[controller].tempSensor = 0;
                if (settings.enableTempSensor.Checked == true)
                {
                    cic_data[controller].tempSensor |= 0x01;
                }
                if (settings.enableHighTemp.Checked == true)
                {
                    cic_data[controller].tempSensor |= 0x02;
                }

                // High-temperature shutoff and K-factor take any value that parses; no range check
                // applies.
                if (float.TryParse(settings.HIGHTEMP.Text, out val))
                {
                    cic_data[controller].hightempShutoff = val;
                }

                if (float.TryParse(settings.KFACTOR.Text, out val))
                {
                    cic_data[controller].kfactor = val;
                }

                // Production rate and dosing amount must parse as UInt16, so negative numbers,
                // decimals and values above 65535 are ignored.
                if ((UInt16.TryParse(PR_o.Text, out valui) == true))
                {
                    cic_data[controller].ProdRate = valui;
                }

                if ((UInt16.TryParse(DR_o.Text, out valui) == true))
                {
                    cic_data[controller].DosingAmount = valui;
                }

                //set units
                if (cbUseMmcf.Checked == true)
                {
                    // Units are set from the checkbox on every call, with no parse step that could
                    // skip them.
                    cic_data[controller].units = (UInt16)Chem_Inj_Data_V2.ChemInjUnits.MMCF;
                }
                else 
                {
                    cic_data[controller].units = (UInt16)Chem_Inj_Data_V2.ChemInjUnits.MCF;
                }

                // Pulse times are entered in seconds and stored as tenths in a UInt16: "2.5"
                // becomes 25, and the 180 s limit becomes 1800. Convert.ToUInt16 rounds to the
                // nearest count rather than truncating.
                if (float.TryParse(POT_o.Text, out val) && (val >= 0) && (val <= 180))
                {
                    cic_data[controller].POT = Convert.ToUInt16(val * 10);  //max value of 180 seconds for POT
                }

                if (float.TryParse(POI_o.Text, out val) && (val >= 0) && (val <= 180))
                {
                    cic_data[controller].POI = Convert.ToUInt16(val * 10);  //max value of 180 seconds for POI
                }

                // Auto volume is stored as entered and also multiplied by 24 for the daily figure,
                // so 0.5 gives 12 per day; no range check applies.
                if (float.TryParse(AUTOVOL.Text, out val))
                {
                    cic_data[controller].autoVolume = val;
                    cic_data[controller].autoVolumePerDay = val * 24;  //volume / day
                }

                // Minimum tank level, calibration run cycles and auto-calibration interval are
                // plain UInt16 fields, kept unchanged when their text does not parse.
                if (UInt16.TryParse(settings.MINLEVEL.Text, out valui))
                {
                    cic_data[controller].MinTankLevel = valui;
                }

                if (UInt16.TryParse(settings.CALRUNCYCLES.Text, out valui))
                {
                    cic_data[controller].calRunCycles = valui;
                }

                if (UInt16.TryParse(settings.AUTOCALINT.Text, out valui))
                {
                    cic_data[controller].autoCalInterval = valui;
                }

                // The first two diameter entries are fixed values, 0.305 and 0.43. Any other
                // state, including typed text with no selection (index -1), is parsed and accepted
                // only within 0.125..2.0.
                switch (settings.TDIAM.SelectedIndex)
                {
                    case 0:
                        cic_data[controller].sightTubeDiam = (float)0.305;
                    break;
                    case 1:
                        cic_data[controller].sightTubeDiam = (float)0.43;
                    break;
                    default:
                        if (float.TryParse(settings.TDIAM.Text, out val) && (val >= 0.125f) && (val <= 2.0f))
                        {
                            cic_data[controller].sightTubeDiam = val;
                        }
                    break;
                }
            }
        }


        /// <summary>
        /// Reverse of readChemInjSettings: writes cic_data for controller 0 into the form and
        /// settings controls, rebuilds the estimate fields and sets the calibration warnings. As
        /// with reading, only controller 0 is handled.
        /// </summary>
        private void fillChemInjSettings(int controller)
        {
            if (settings == null) settings = new frmChemInjV2Settings(this);
            if (controller < 1)
            {
                // The stored mode selects the list entry by index. The switch below bolds the
                // group box for that mode and sets the others to regular. DISABLED leaves all four
                // regular, and a mode outside the five cases leaves the fonts as they were.
                mode_o.SelectedIndex = (int)cic_data[controller].mode;
                // Only the hour and minute of this value carry data; the date part is fixed.
                contractHour_o.Value = new DateTime(2014, 1, 1, (int)cic_data[controller].contractHour, (int)cic_data[controller].contractMinute, 0);
                //set the highlighted controls
                switch (cic_data[controller].mode)
                {
                    case Chem_Inj_Data_V2.CIC_OP_MODE.DISABLED:
                        manualBox.Font = new Font(manualBox.Font, FontStyle.Regular);
                        timedbox.Font = new Font(timedbox.Font, FontStyle.Regular);
                        autovolumebox.Font = new Font(autovolumebox.Font, FontStyle.Regular);
                        autotrackingbox.Font = new Font(autotrackingbox.Font, FontStyle.Regular);  
                    break;
                    case Chem_Inj_Data_V2.CIC_OP_MODE.MANUAL:
                        manualBox.Font = new Font(manualBox.Font, FontStyle.Bold);
                        timedbox.Font = new Font(timedbox.Font, FontStyle.Regular);
                        autovolumebox.Font = new Font(autovolumebox.Font, FontStyle.Regular);
                        autotrackingbox.Font = new Font(autotrackingbox.Font, FontStyle.Regular);          
                    break;
                    case Chem_Inj_Data_V2.CIC_OP_MODE.TIMED:
                        manualBox.Font = new Font(manualBox.Font, FontStyle.Regular);
                        timedbox.Font = new Font(timedbox.Font, FontStyle.Bold);
                        autovolumebox.Font = new Font(autovolumebox.Font, FontStyle.Regular);
                        autotrackingbox.Font = new Font(autotrackingbox.Font, FontStyle.Regular);              
                    break;
                    case Chem_Inj_Data_V2.CIC_OP_MODE.AUTO_TRACK:
                        manualBox.Font = new Font(manualBox.Font, FontStyle.Regular);
                        timedbox.Font = new Font(timedbox.Font, FontStyle.Regular);
                        autovolumebox.Font = new Font(autovolumebox.Font, FontStyle.Regular);
                        autotrackingbox.Font = new Font(autotrackingbox.Font, FontStyle.Bold);
                    break;
                    case Chem_Inj_Data_V2.CIC_OP_MODE.AUTO_VOL:
                        manualBox.Font = new Font(manualBox.Font, FontStyle.Regular);
                        timedbox.Font = new Font(timedbox.Font, FontStyle.Regular);
                        autovolumebox.Font = new Font(autovolumebox.Font, FontStyle.Bold);
                        autotrackingbox.Font = new Font(autotrackingbox.Font, FontStyle.Regular);
                    break;
                }

                // The pressure-sensor checkbox mirrors bit 0x01 only on gear-meter controllers;
                // for every other type it is forced on.
                if (curType == Chem_Inj_Data_V2.CIC_TYPE.GEAR_METER)
                {
                    settings.enablePressureSensor.Checked = ((cic_data[controller].pressureSensor & 0x01) != 0);
                }
                else
                {
                    settings.enablePressureSensor.Checked = true;
                }
                settings.SCALE_low.Text = cic_data[controller].scaleLow.ToString("0.000");
                settings.SCALE_high.Text = cic_data[controller].scaleHigh.ToString("0.000");
                settings.SG.Text = cic_data[controller].specificGravity.ToString("0.000");
                settings.OFFS.Text = cic_data[controller].sensorOffset.ToString("0.000");
                settings.enableTempSensor.Checked = ((cic_data[controller].tempSensor & 0x01) != 0);
                // The high-temperature controls are usable only while the temperature sensor is
                // enabled, but their checked state and value are still filled from bit 0x02 and
                // hightempShutoff.
                if (settings.enableTempSensor.Checked == true)
                {
                    settings.enableHighTemp.Enabled = true;
                    settings.HIGHTEMP.Enabled = true;
                }
                else
                {
                    settings.enableHighTemp.Enabled = false;
                    settings.HIGHTEMP.Enabled = false;
                }
                settings.enableHighTemp.Checked = ((cic_data[controller].tempSensor & 0x02) != 0);
                settings.HIGHTEMP.Text = cic_data[controller].hightempShutoff.ToString("0.0");

                settings.KFACTOR.Text = cic_data[controller].kfactor.ToString("0.000");

                PR_o.Text = cic_data[controller].ProdRate.ToString();
                DR_o.Text = cic_data[controller].DosingAmount.ToString();
                // Estimates need both rate and dosing. If either is 0, the estimate is cleared and
                // cbUseMmcf keeps its current state instead of following the stored units.
                if ((cic_data[controller].ProdRate != 0) && (cic_data[controller].DosingAmount != 0))
                {

                    if ((int)Chem_Inj_Data_V2.ChemInjUnits.MMCF == cic_data[controller].units)
                    {
                        cbUseMmcf.Checked = true;            
                    }
                    else
                    {
                        cbUseMmcf.Checked = false;   
                    }

                    if (cbUseMmcf.Checked == true)
                    {
                        // MMCF estimate is rate times dosing/10000: rate 50 and dosing 200 give 50
                        // × 0.02 = 1.000. cic_data[0] is the same entry as controller, since 0 is
                        // the only controller this method handles.
                        float prod_rate = cic_data[0].ProdRate;
                        float dosing_rate = cic_data[0].DosingAmount / 10000.0f;
                        float est_amount = prod_rate * dosing_rate;
                        autotrackestimate.Text = est_amount.ToString("0.000");
                    }
                    else
                    {
                        // MCF estimate is rate × 24 × 168, times dosing/1,000,000: rate 50 and
                        // dosing 200 give 201600 × 0.0002 = 40.320.
                        float prod_rate = cic_data[0].ProdRate * 24.0f * 168.0f;
                        float dosing_rate = cic_data[0].DosingAmount / 1000000.0f;
                        float est_amount = prod_rate * dosing_rate;
                        autotrackestimate.Text = est_amount.ToString("0.000");
                    }
                }
                else
                {
                    autotrackestimate.Text = "";
                }
                // POT and POI are stored in tenths of a second, so a stored 25 shows as 2.5.
                POT_o.Text = (cic_data[controller].POT / 10.0f).ToString();
                POI_o.Text = (cic_data[controller].POI / 10.0f).ToString();
                // The timed estimate is POT/POI × 24 × pumpConstant, shown only when all three are
                // non-zero. POT 25, POI 100 and pumpConstant 2 give 0.25 × 24 × 2 = 12.0.
                if ((cic_data[controller].POT != 0) && (cic_data[controller].POI != 0) && (cic_data[controller].pumpConstant != 0))
                {
                    float est_amount = (float)cic_data[controller].POT / (float)cic_data[controller].POI;
                    timedestimate.Text = (est_amount * 24 * cic_data[controller].pumpConstant).ToString("0.0");
                }
                else
                {
                    timedestimate.Text = "";
                }
                AUTOVOL.Text = cic_data[controller].autoVolume.ToString("0.000");
                // The daily figure comes straight from autoVolumePerDay, which readChemInjSettings
                // sets to 24 times autoVolume.
                if (cic_data[controller].autoVolume != 0)
                {
                    autovolestimate.Text = cic_data[controller].autoVolumePerDay.ToString("0.0");
                }
                else
                {
                    autovolestimate.Text = "";
                }

                settings.MINLEVEL.Text = cic_data[controller].MinTankLevel.ToString();
                settings.CALRUNCYCLES.Text = cic_data[controller].calRunCycles.ToString();
                settings.AUTOCALINT.Text = cic_data[controller].autoCalInterval.ToString();
                DateTime ni = new DateTime(2014, 1, 1, 0, 0, 0);
                // A last calibration time other than this fixed midnight value is shown and hides
                // the warning. Otherwise, a zero pump constant marks the field yellow with "Not
                // Calibrated" and, except on time-based controllers, shows the gear-meter warning.
                // With a non-zero constant, the field keeps its previous text and colour.
                if (cic_data[controller].lastCalTime != ni)
                {
                    LASTCALTIME_o.BackColor = System.Drawing.SystemColors.Control;
                    LASTCALTIME_o.Text = cic_data[controller].lastCalTime.ToString();
                    pumpnotcalwarning.Visible = false;
                }
                else if (cic_data[controller].pumpConstant == 0.0f)
                {
                    LASTCALTIME_o.BackColor = System.Drawing.Color.Yellow;
                    LASTCALTIME_o.Text = "Not Calibrated";
                    if (curType != Chem_Inj_Data_V2.CIC_TYPE.TIME_BASED)
                    {
                        pumpnotcalwarning.Text = "WARNING: Gear Meter is not calibrated. Run Calibration";
                        pumpnotcalwarning.Visible = true;
                    }
                }
                PUMPCONST_o.Text = cic_data[controller].pumpConstant.ToString("0.000000");

                // The zero test is made on the formatted text, so any constant that rounds to
                // 0.000000 counts as uncalibrated; time-based controllers then get the pump
                // warning. A constant that formats as non-zero hides whichever warning was
                // showing.
                if (PUMPCONST_o.Text == "0.000000")
                {
                    PUMPCONST_o.BackColor = System.Drawing.Color.Yellow;
                    if (curType == Chem_Inj_Data_V2.CIC_TYPE.TIME_BASED)
                    {
                        pumpnotcalwarning.Text = "WARNING: Pump is not calibrated. Run Calibration";
                        pumpnotcalwarning.Visible = true;
                    }                   
                }
                else
                {
                    PUMPCONST_o.BackColor = System.Drawing.SystemColors.Control;
                    pumpnotcalwarning.Visible = false;
                }
            }
        }

        /// <summary>
        /// Sends "program type N" with the enum's numeric value. On success it re-reads the device
        /// data and refreshes the form for curController rather than for a passed-in controller.
        /// Unlike setUART, it does not lock or unlock the buttons itself.
        /// </summary>
        public bool setControllerType(Chem_Inj_Data_V2.CIC_TYPE type)
        {
            if ((serialPort.IsOpen == true) || (tcpSocketOpened == true))
            {
                mbstatuslabel.Text = "Setting controller type...";

                byte type_i = (byte)(int)type;

                if (SendCommand(SerialCommand.PROGRAM_TYPE, "program type " + type_i.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";

                    //re-read the data
                    fillCICData(curController);
                    fillChemInjSettings(curController);
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller type";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends each group of settings in a fixed order. &amp;&amp; stops at the first step that
        /// returns false, so later groups are not sent while earlier ones stay applied on the
        /// device. settings must already exist, which readChemInjSettings or fillChemInjSettings
        /// ensures.
        /// </summary>
        public bool setAllSettings(int controller)
        {
            return (settings.setSystemSettings(controller) &&
                    setContractHour(controller) &&
                    setAutoMode(controller) &&
                    setAutoVolMode(controller) &&
                    setTimedMode(controller) &&
                    setCalibration(controller));
        }

        /// <summary>
        /// Reads the form into cic_data first, because setControllerMode sends the stored mode
        /// rather than the control's value. Buttons are locked around both steps and unlocked
        /// whatever the result.
        /// </summary>
        private void setMode_Click(object sender, EventArgs e)
        {
            lockButtons();
            readChemInjSettings(curController);//read the values
            setControllerMode(curController);//send them to the controller
            unlockButtons();
        }

        /// <summary>
        /// Sends "cic N mode M", for example "cic 0 mode 2", from cic_data. After success the form
        /// is refreshed from the device for curController; on timeout it returns false without
        /// refreshing.
        /// </summary>
        public bool setControllerMode(int controller)
        {
            if ((serialPort.IsOpen == true) || (tcpSocketOpened == true))
            {
                mbstatuslabel.Text = "Setting controller mode...";

                byte mode_i = (byte)(int)cic_data[controller].mode;

                if (SendCommand(SerialCommand.CIC_MODE, "cic " + controller.ToString() + " mode " + mode_i.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller mode";
                    curCommand = SerialCommand.NONE;
                    return false;
                }

                fillCICData(curController);
                fillChemInjSettings(curController);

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
            readChemInjSettings(curController);//read the values
            setContractHour(curController);//send them to the controller
            unlockButtons();
        }

        /// <summary>
        /// Sends the contract time held in cic_data, not the picker, as "cic N contrhr H:M" with no
        /// zero-padding, so 6:05 goes out as "cic 0 contrhr 6:5". On success it also calls
        /// unlockButtons.
        /// </summary>
        public bool setContractHour(int controller)
        {
            if ((serialPort.IsOpen == true) || (tcpSocketOpened == true))
            {
                DateTime val_dt = new DateTime();

                DateTime.TryParse(contractHour_o.Value.ToString(), out val_dt);

                mbstatuslabel.Text = "Setting controller contract hour...";

                if (SendCommand(SerialCommand.CIC_CONTRHR, "cic " + controller.ToString() + " contrhr " + cic_data[controller].contractHour.ToString() + ":" + cic_data[controller].contractMinute.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller contract hour";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                unlockButtons();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the tank-level group as five commands in order: pressure sensor flags, scale low
        /// and high, specific gravity, sensor offset, then minimum level. The first timeout returns
        /// false and skips the rest, while commands already sent stay applied. Floats use their
        /// default ToString text, so a scale of 0 to 15 goes out as "cic 0 scale 0 15".
        /// </summary>
        public bool setTankLevel(int controller)
        {
            if ((serialPort.IsOpen == true) || (tcpSocketOpened == true))
            {
                mbstatuslabel.Text = "Setting pressure sensor enable...";

                if (SendCommand(SerialCommand.CIC_PRESS_SENSOR, "cic " + controller.ToString() + " press.sensor " + cic_data[controller].pressureSensor.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";

                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting pressure sensor enable";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                mbstatuslabel.Text = "Setting controller sensor range...";

                if (SendCommand(SerialCommand.CIC_SCALE, "cic " + controller.ToString() + " scale " + cic_data[controller].scaleLow.ToString() + " " + cic_data[controller].scaleHigh.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";

                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller sensor range";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                mbstatuslabel.Text = "Setting controller specific gravity...";

                if (SendCommand(SerialCommand.CIC_SG, "cic " + controller.ToString() + " sg " + cic_data[controller].specificGravity.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller specific gravity";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                mbstatuslabel.Text = "Setting controller sensor offset...";

                if (SendCommand(SerialCommand.CIC_OFFS, "cic " + controller.ToString() + " offs " + cic_data[controller].sensorOffset.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";

                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller sensor offset";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                mbstatuslabel.Text = "Setting controller minimum tank level...";

                if (SendCommand(SerialCommand.CIC_MINLEVEL, "cic " + controller.ToString() + " minlevel " + cic_data[controller].MinTankLevel.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";

                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller minimum tank level";
                    curCommand = SerialCommand.NONE;
                    return false;                    
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends the temperature flags (0x01 sensor, 0x02 shutoff, so both enabled sends 3), then
        /// the shutoff temperature. A timeout on the first command skips the second.
        /// </summary>
        public bool setTempSensor(int controller)
        {
            if ((serialPort.IsOpen == true) || (tcpSocketOpened == true))
            {
                mbstatuslabel.Text = "Setting temperature sensor enable...";

                if (SendCommand(SerialCommand.CIC_TEMP_SENSOR, "cic " + controller.ToString() + " temp.sensor " + cic_data[controller].tempSensor.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";

                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting temperature sensor enable";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                mbstatuslabel.Text = "Setting high temperature shutoff...";

                if (SendCommand(SerialCommand.CIC_HIGHTEMP, "cic " + controller.ToString() + " hightemp " + cic_data[controller].hightempShutoff.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";

                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting high temperature shutoff";
                    curCommand = SerialCommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        
    }
}
