/*
 * Handlers for a form that configures and drives a wireless I/O module over a serial port by
 * sending text commands through mbcommand and reporting each step in mbstatuslabel. Most settings
 * follow one path: a read method copies text boxes and check boxes into curCheckinData, a set
 * method builds a command from curCheckinData and sends it, and a fill method copies
 * curCheckinData back into the controls. Whenever mbcommand returns false, curCommand is reset to
 * WIOMCommand.NONE before returning, and multi-step actions are wrapped in lockButtons and
 * unlockButtons. Status text changes drive the Passed, Failed and Active indicator. Import and
 * export move the radio, node, failsafe-timer and latch settings between an XML file and the
 * controls, and can push them to the device.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

using System.Runtime.InteropServices;
using System.Diagnostics;

namespace SyreMex
{
    public partial class frmWirelessIO_Module : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
    {
        #region comm protocol

        /// <summary>
        /// Sets the radio power from the range box and then reads the radio settings back with
        /// "radio show". Returns false without touching the UI when the port is closed. On either
        /// failure it resets curCommand and unlocks the buttons before returning, so the form is
        /// not left locked.
        /// </summary>
        public bool setRadioRange()
        {
            if (serialPort.IsOpen)
            {

                // Only indexes 0 and 1 have a command; anything else, including -1 when nothing is
                // selected, falls back to index 0.
                if (radiorangebox.SelectedIndex < 0 || radiorangebox.SelectedIndex > 1)
                {
                    radiorangebox.SelectedIndex = 0;
                }

                lockButtons();

                bool state = false;
                mbstatuslabel.Text = "Setting radio range mode...";
                // Index 0 sends "radio power 0" and index 1 sends "radio power -20"; the two
                // commands differ only in that text.
                if (radiorangebox.SelectedIndex == 0)
                {
                    state = mbcommand(WIOMCommand.RADIO_POWER, "radio power 0", 10);
                }
                else
                {
                    state = mbcommand(WIOMCommand.RADIO_POWER, "radio power -20", 10);
                }
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting radio range mode";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }

                // The power command must succeed first, because a failure returns early and "radio
                // show" is never sent.
                mbstatuslabel.Text = "Getting radio settings...";
                state = mbcommand(WIOMCommand.RADIO_SHOW, "radio show", 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting radio settings";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        #endregion

        #region UI interaction

        #region Analog Input UI

        #region Scale

        /// <summary>
        /// Takes the scale boxes into curCheckinData before sending, so the command uses what is on
        /// screen now rather than stale stored values.
        /// </summary>
        private void setScale_Click(object sender, EventArgs e)
        {
            lockButtons();
            readScaleData();
            setScaleValues();
            unlockButtons();
        }

        /// <summary>
        /// Sends one "scale" command per analog channel 0–3, then, if supported, one "scale adjust"
        /// command per channel. It stops at the first timeout, so earlier channels may already be
        /// written. It does not lock or unlock the buttons itself; callers such as setScale_Click
        /// do that around it. When the port is closed it returns false, which also makes
        /// setAllSettings fail.
        /// </summary>
        public bool setScaleValues()
        {
            if (serialPort.IsOpen)
            {
                bool state = false;
                mbstatuslabel.Text = "Setting analog scaling...";
                for (int i = 0; i < 4; i++)
                {
                    // Float mode formats the values with the invariant culture, so the device
                    // always receives '.' as the decimal separator, e.g. "scale 2 0.5 20" rather
                    // than "0,5".
                    if (ScaleFloatandZeroSupported)
                    {
                        state = mbcommand(WIOMCommand.SCALE, "scale " + i.ToString() + " " + curCheckinData.getAnalog_Scale_Low_Float(i).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + curCheckinData.getAnalog_Scale_High_Float(i).ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
                    }
                    else
                    {
                        // Integer mode sends the short values as plain decimal text, e.g. "scale 0
                        // -100 4000".
                        state = mbcommand(WIOMCommand.SCALE, "scale " + i.ToString() + " " + curCheckinData.getAnalog_Scale_Low(i).ToString() + " " + curCheckinData.getAnalog_Scale_High(i).ToString(), 5);
                    }
                    if (state)
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting analog scaling";
                        curCommand = WIOMCommand.NONE;
                        return false;
                    }
                }
                // The adjust pass runs only after all four scale commands have succeeded.
                if (ScaleAdjustSupported)
                {
                    mbstatuslabel.Text = "Setting analog scaling adjustment...";
                    for (int i = 0; i < 4; i++)
                    {

                        state = mbcommand(WIOMCommand.SCALE_ADJ, "scale adjust " + i.ToString() + " " + curCheckinData.getAnalog_Adjust_Float(i).ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
                        if (state)
                        {
                            mbstatuslabel.Text = "Success";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out setting analog scaling adjustment";
                            curCommand = WIOMCommand.NONE;
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses the four low/high scale pairs, and in float mode the four adjust values, from the
        /// text boxes into curCheckinData. A pair that fails to parse or is 0/0 counts as unset:
        /// both boxes are emptied and 0 is stored for both, which matches fillScaleData showing 0/0
        /// as empty boxes.
        /// </summary>
        private void readScaleData()
        {
            if (ScaleFloatandZeroSupported)
            {
                float lowVal, highVal, adjVal;
                for (int i = 0; i < 4; i++)
                {
                    // Both values must parse; if only one does, the whole pair is cleared. Parsing
                    // uses the current culture, while the command text uses the invariant culture.
                    if (float.TryParse(analog_scaleLowValues[i].Text, out lowVal) && float.TryParse(analog_scaleHighValues[i].Text, out highVal))
                    {
                        if (lowVal == 0 && highVal == 0)
                        {
                            analog_scaleLowValues[i].Text = analog_scaleHighValues[i].Text = "";
                            curCheckinData.setAnalog_Scale_Low_Float(i, 0);
                            curCheckinData.setAnalog_Scale_High_Float(i, 0);
                        }
                        else
                        {
                            curCheckinData.setAnalog_Scale_Low_Float(i, lowVal);
                            curCheckinData.setAnalog_Scale_High_Float(i, highVal);
                        }
                    }
                    else
                    {
                        analog_scaleLowValues[i].Text = analog_scaleHighValues[i].Text = "";
                        curCheckinData.setAnalog_Scale_Low_Float(i, 0);
                        curCheckinData.setAnalog_Scale_High_Float(i, 0);
                    }
                    // Without adjust support, the adjust boxes are always emptied and 0 is stored,
                    // so no stale adjust value is sent later.
                    if (ScaleAdjustSupported)
                    {
                        if (float.TryParse(analog_adjustValues[i].Text, out adjVal))
                        {
                            // An adjust of 0 is shown as an empty box, the same way an unparsable
                            // entry is.
                            if (adjVal == 0)
                            {
                                analog_adjustValues[i].Text = "";
                                curCheckinData.setAnalog_Adjust_Float(i, 0);
                            }
                            else
                            {
                                curCheckinData.setAnalog_Adjust_Float(i, adjVal);
                            }
                        }
                        else
                        {
                            analog_adjustValues[i].Text = "";
                            curCheckinData.setAnalog_Adjust_Float(i, 0);
                        }
                    }
                    else
                    {
                        analog_adjustValues[i].Text = "";
                        curCheckinData.setAnalog_Adjust_Float(i, 0);
                    }
                }
            }
            else
            {
                // Integer mode accepts only the short range −32768 to 32767; "40000", for example,
                // fails to parse and clears the pair. Adjust values are not touched in this mode.
                short lowVal, highVal;
                for (int i = 0; i < 4; i++)
                {
                    if (short.TryParse(analog_scaleLowValues[i].Text, out lowVal) && short.TryParse(analog_scaleHighValues[i].Text, out highVal))
                    {
                        if (lowVal == 0 && highVal == 0)
                        {
                            analog_scaleLowValues[i].Text = analog_scaleHighValues[i].Text = "";
                            curCheckinData.setAnalog_Scale_Low(i, 0);
                            curCheckinData.setAnalog_Scale_High(i, 0);
                        }
                        else
                        {
                            curCheckinData.setAnalog_Scale_Low(i, lowVal);
                            curCheckinData.setAnalog_Scale_High(i, highVal);
                        }
                    }
                    else
                    {
                        analog_scaleLowValues[i].Text = analog_scaleHighValues[i].Text = "";
                        curCheckinData.setAnalog_Scale_Low(i, 0);
                        curCheckinData.setAnalog_Scale_High(i, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Inverse of readScaleData: writes curCheckinData into the boxes, leaving a channel blank
        /// when both its values are 0. Values are formatted with the current culture, so they parse
        /// back the same way in readScaleData.
        /// </summary>
        private void fillScaleData()
        {
            foreach (TextBox t in analog_scaleLowValues)
            {
                t.Text = "";
            }

            foreach (TextBox t in analog_scaleHighValues)
            {
                t.Text = "";
            }

            for (int i = 0; i < 4; i++)
            {
                if (ScaleFloatandZeroSupported)
                {
                    if (curCheckinData.getAnalog_Scale_Low_Float(i) != 0 || curCheckinData.getAnalog_Scale_High_Float(i) != 0)
                    {
                        analog_scaleLowValues[i].Text = curCheckinData.getAnalog_Scale_Low_Float(i).ToString();
                        analog_scaleHighValues[i].Text = curCheckinData.getAnalog_Scale_High_Float(i).ToString();
                    }
                    else
                    {
                        analog_scaleLowValues[i].Text = "";
                        analog_scaleHighValues[i].Text = "";
                    }
                    // The adjust boxes are refreshed only in float mode; in integer mode this
                    // method leaves them as they are.
                    if (ScaleAdjustSupported)
                    {
                        if (curCheckinData.getAnalog_Adjust_Float(i) != 0)
                        {
                            analog_adjustValues[i].Text = curCheckinData.getAnalog_Adjust_Float(i).ToString();
                        }
                        else
                        {
                            analog_adjustValues[i].Text = "";
                        }
                    }
                    else
                    {
                        analog_adjustValues[i].Text = "";
                    }
                }
                else
                {
                    if (curCheckinData.getAnalog_Scale_Low(i) != 0 || curCheckinData.getAnalog_Scale_High(i) != 0)
                    {
                        analog_scaleLowValues[i].Text = curCheckinData.getAnalog_Scale_Low(i).ToString();
                        analog_scaleHighValues[i].Text = curCheckinData.getAnalog_Scale_High(i).ToString();
                    }
                    else
                    {
                        analog_scaleLowValues[i].Text = "";
                        analog_scaleHighValues[i].Text = "";
                    }
                }
            }
        }

        #endregion Scale

        #region Debounce

        /// <summary>
        /// Copies the two debounce values into the separate debounce form's boxes. Nothing happens
        /// while that form does not exist.
        /// </summary>
        public void fillDebounceData()
        {
            if (debounce != null)
            {
                for (int i = 0; i < 2; i++)
                {
                    debounce.debounce_Values[i].Text = curCheckinData.getDebounce(i).ToString();
                }
            }
        }
        /// <summary>
        /// Reads both debounce boxes, clamping values above 1000 to 1000 and replacing unparsable
        /// text with 0. For example, "1500" becomes 1000 on screen and in curCheckinData, while
        /// "-5" or "abc" becomes 0.
        /// </summary>
        public void readDebounceData()
        {
            if (debounce != null)
            {
                ushort tempVal;
                for (int i = 0; i < 2; i++)
                {
                    if (ushort.TryParse(debounce.debounce_Values[i].Text, out tempVal))
                    {
                        if (tempVal <= 1000)
                        {
                            curCheckinData.setDebounce(i, tempVal);
                        }
                        else
                        {
                            debounce.debounce_Values[i].Text = "1000";
                            curCheckinData.setDebounce(i, 1000);
                        }
                    }
                    else
                    {
                        debounce.debounce_Values[i].Text = "0";
                        curCheckinData.setDebounce(i, 0);
                    }
                }
            }
        }

        #endregion Debounce

        #endregion Analog Input UI

        #region Output Module UI

        #region Failsafe options

        #region fault output

        /// <summary>
        /// Shows each analog output fail value. A stored 0xFFFF means no fail value, so the check
        /// box is cleared and the box left empty; any other value ticks the box and shows the
        /// number.
        /// </summary>
        public void fillAnalogFailData()
        {
            foreach (CheckBox t in analog_failSelects)
            {
                t.Checked = false;
            }

            foreach (TextBox t in analog_failValues)
            {
                t.Text = "";
            }

            for (int i = 0; i < 4; i++)
            {
                if (curCheckinData.getAnalog_Output_Fail(i) != 0xFFFF)
                {
                    analog_failSelects[i].Checked = true;
                    analog_failValues[i].Text = curCheckinData.getAnalog_Output_Fail(i).ToString();
                }
                else
                {
                    analog_failSelects[i].Checked = false;
                    analog_failValues[i].Text = "";
                }
            }
        }

        /// <summary>
        /// Reads the check boxes' state only indirectly: an unchecked channel has an empty box
        /// (failSel_CheckedChanged clears it), and empty or unparsable text stores the 0xFFFF "no
        /// value" marker. Any ushort typed into a box is stored, including 65535 itself, which is
        /// the same as the marker.
        /// </summary>
        public void readAnalogFailData()
        {
            ushort tempVal;
            for (int i = 0; i < 4; i++)
            {
                if (ushort.TryParse(analog_failValues[i].Text, out tempVal))
                {
                    curCheckinData.setAnalog_Output_Fail(i, tempVal);
                }
                else
                {
                    analog_failValues[i].Text = "";
                    curCheckinData.setAnalog_Output_Fail(i, 0xFFFF);
                }
            }
        }

        #endregion fault output

        #region relay failsafe

        /// <summary>
        /// A nonzero stored flag ticks the relay's failsafe check box; zero clears it.
        /// </summary>
        private void fillRelayFailsafeData()
        {
            foreach (CheckBox t in relay_failsafeButtons)
            {
                t.Checked = false;
            }

            for (int i = 0; i < 2; i++)
            {
                if (curCheckinData.get_RLY_failsafe_enabled(i) != 0)
                {
                    relay_failsafeButtons[i].Checked = true;
                }
                else
                {
                    relay_failsafeButtons[i].Checked = false;
                }
            }
        }

        /// <summary>
        /// Stores 1 or 0 per relay from the two check boxes. setFailsafeOptions later sends these
        /// as the failmask built by curCheckinData.
        /// </summary>
        private void readRelayFailsafeData()
        {
            for (int i = 0; i < 2; i++)
            {
                if (relay_failsafeButtons[i].Checked)
                {
                    curCheckinData.set_RLY_failsafe_enabled(i, 1);
                }
                else
                {
                    curCheckinData.set_RLY_failsafe_enabled(i, 0);
                }
            }
        }

        #endregion relay failsafe

        #endregion Failsafe options

        /// <summary>
        /// Pushes the scale, failsafe mask, fail outputs and debounce settings in that order,
        /// stopping at the first false. The setFailsafeOptions and setFailOutput steps return true
        /// when the port is closed or the feature is unsupported, so they do not stop the chain on
        /// their own; setScaleValues, however, returns false on a closed port.
        /// </summary>
        public bool setAllSettings()
        {
            if (!setScaleValues())
            {
                return false;
            }

            if (!setFailsafeOptions())
            {
                return false;
            }
            if (!setFailOutput())
            {
                return false;
            }
            if (!debounce.writeDebounce())
            {
                return false;
            }
            return true;
        }
        #endregion Output Module UI

        #region Other UI

        #region Functional UI Actions

        #region Menu Interaction

        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The debug form is shown and focused, not created, so the same instance is reused
            // each time.
            debug.Show();
            debug.Focus();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Close();
        }

        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Launches the Windows Device Manager snap-in, for example to look up which COM port
            // the module uses.
            System.Diagnostics.Process.Start("devmgmt.msc");
        }

        private void firmwareDownloadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ToolkitLocale.WebsiteCustomerLogin);
        }

        private void fenleTecWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(ToolkitLocale.Website);
        }
        /// <summary>
        /// On close, the log is closed and the serial reader flag cleared before the port is
        /// closed. Pending window messages are pumped with Application.DoEvents just before the
        /// close. The child forms are then closed and disposed; only rebootWarning is null-checked,
        /// since it may never have been created.
        /// </summary>
        private void frmWirelessIO_Module_FormClosing(object sender, FormClosingEventArgs e)
        {
            WirelessIOModulelog.Close();
            serialReaderEnabled = false;
            if (serialPort.IsOpen)
            {
                Application.DoEvents();
                serialPort.Close();
            }
            debug.Close();
            debug.Dispose();
            debounce.Close();
            debounce.Dispose();
            zero.Close();
            zero.Dispose();
            stateLatch.Close();
            stateLatch.Dispose();

            if (rebootWarning != null)
            {
                rebootWarning.Close();
                rebootWarning.Dispose();
            }
        }

        /// <summary>
        /// The loader dialog is given the same SerialPort object. serialReaderEnabled stays false
        /// while the modal dialog runs; afterwards a new background reader thread is started on
        /// SerialReader and ConnectUpdate refreshes the form. Being a background thread, it does
        /// not keep the process alive when the form exits.
        /// </summary>
        private void upgradeMainboardFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                serialReaderEnabled = false;
                frmNodeLoad NodeUpload = new frmNodeLoad(serialPort, "Wireless_IO_Control_Module", frmMain.FirmwareDir);
                NodeUpload.ShowDialog();
                serialReaderEnabled = true;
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
        /// Follows the same sequence as the mainboard upgrade, but hands the port to the radio
        /// loader dialog.
        /// </summary>
        private void upgradeRadioFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                serialReaderEnabled = false;
                frmRadioLoad frmRadioLoad = new frmRadioLoad(serialPort, "spiNode_300mw", frmMain.FirmwareDir, "");
                frmRadioLoad.ShowDialog();
                serialReaderEnabled = true;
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
        /// The update banner reuses the menu handler, so it runs the same checks and reader
        /// restart.
        /// </summary>
        private void updateAvailable_Click(object sender, EventArgs e)
        {
            upgradeMainboardFirmwareToolStripMenuItem_Click(this, new EventArgs());
        }

        private void radioupdateAvailable_Click(object sender, EventArgs e)
        {
            upgradeRadioFirmwareToolStripMenuItem_Click(this, new EventArgs());
        }

        private void radioWarning_Click(object sender, EventArgs e)
        {
            upgradeRadioFirmwareToolStripMenuItem_Click(this, new EventArgs());
        }

        /// <summary>
        /// Connects only if the port was already open when the form first appears; otherwise the
        /// user opens a port later.
        /// </summary>
        private void frmWirelessIO_Module_Shown(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                ConnectUpdate();
            }
        }

        private void digitalInputDebounceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            debounce.Show();
            debounce.BringToFront();
        }

        #endregion Menu Interaction

        #region Top Status Bar

        /// <summary>
        /// Maps the status message to the indicator. The checks run in order, so any text
        /// containing "Success" shows Passed even if it also contains a failure word. "Modbus ID
        /// forced to" counts as a failure. Invalid and Not-supported messages blank the indicator
        /// but leave its color. Logging messages leave it unchanged. Nothing changes while the port
        /// is closed.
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
                else if (mbstatuslabel.Text.Contains("timed out") || mbstatuslabel.Text.Contains("Timed out") || mbstatuslabel.Text.Contains("Cancelled") || mbstatuslabel.Text.Contains("cancelled") || mbstatuslabel.Text.Contains("Aborted") || mbstatuslabel.Text.Contains("aborted") || mbstatuslabel.Text.Contains("Failed") || mbstatuslabel.Text.Contains("failed") || mbstatuslabel.Text.Contains("Modbus ID forced to"))
                {
                    status.ForeColor = Color.Red;
                    status.Text = "Failed";
                }
                else if (mbstatuslabel.Text.Contains("Invalid") || mbstatuslabel.Text.Contains("invalid") || mbstatuslabel.Text.Contains("Not supported") || mbstatuslabel.Text.Contains("not supported"))
                {
                    status.Text = "";
                }
                else if (!mbstatuslabel.Text.Contains("Logging to") && !mbstatuslabel.Text.Contains("Logging Disabled"))
                {
                    status.ForeColor = Color.Blue;
                    status.Text = "Active";
                }
            }
        }

        #endregion Top Status Bar

        #region Analog Out UI

        /// <summary>
        /// The text must parse as a ushort (0–65535); otherwise the click does nothing and shows no
        /// message. The status text numbers outputs from 1, while the command uses 0, so output 1
        /// sends "ao 0 &lt;value&gt;".
        /// </summary>
        private void setao0_Click(object sender, EventArgs e)
        {
            ushort dataValue;
            if (serialPort.IsOpen && ushort.TryParse(ao0.Text, out dataValue))
            {
                mbstatuslabel.Text = "Setting analog output 1...";
                bool state = mbcommand(WIOMCommand.AO0, "ao 0 " + dataValue.ToString(), 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting analog output 1";
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        private void setao1_Click(object sender, EventArgs e)
        {
            ushort dataValue;
            if (serialPort.IsOpen && ushort.TryParse(ao1.Text, out dataValue))
            {
                mbstatuslabel.Text = "Setting analog output 2...";
                bool state = mbcommand(WIOMCommand.AO1, "ao 1 " + dataValue.ToString(), 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting analog output 2";
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        private void setao2_Click(object sender, EventArgs e)
        {
            ushort dataValue;
            if (serialPort.IsOpen && ushort.TryParse(ao2.Text, out dataValue))
            {
                mbstatuslabel.Text = "Setting analog output 3...";
                bool state = mbcommand(WIOMCommand.AO2, "ao 2 " + dataValue.ToString(), 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting analog output 3";
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        private void setao3_Click(object sender, EventArgs e)
        {
            ushort dataValue;
            if (serialPort.IsOpen && ushort.TryParse(ao3.Text, out dataValue))
            {
                mbstatuslabel.Text = "Setting analog output 4...";
                bool state = mbcommand(WIOMCommand.AO3, "ao 3 " + dataValue.ToString(), 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting analog output 4";
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        /// <summary>
        /// Relays are numbered 1 and 2 in the command text, with 1 for energized and 0 for
        /// de-energized, as in "program relay 1 1".
        /// </summary>
        private void btnrelay1high_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting relay 1 energized...";
                bool state = mbcommand(WIOMCommand.PROGRAM_RELAY, "program relay 1 1", 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        private void btnrelay1low_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting relay 1 de-energized...";
                bool state = mbcommand(WIOMCommand.PROGRAM_RELAY, "program relay 1 0", 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        private void btnrelay2high_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting relay 2 energized...";
                bool state = mbcommand(WIOMCommand.PROGRAM_RELAY, "program relay 2 1", 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        private void btnrelay2low_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting relay 2 de-energized...";
                bool state = mbcommand(WIOMCommand.PROGRAM_RELAY, "program relay 2 0", 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay";
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        #endregion Analog Out UI

        #region Operation UI Actions

        /// <summary>
        /// The displayed module data is cleared before "checkin" is sent; on a timeout it stays
        /// cleared.
        /// </summary>
        private void updateButton_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                clearModuleDataDisplayed();
                mbstatuslabel.Text = "Updating reported values...";
                bool state = mbcommand(WIOMCommand.CHECKIN, "checkin", 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out updating reported values";
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        #region Clear Counters

        /// <summary>
        /// Clears counter 1 and then counter 2 with separate commands. If the second one times out,
        /// counter 1 has already been zeroed.
        /// </summary>
        private void clearAllCountersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing all counters...";
                if (!mbcommand(WIOMCommand.PROGRAM_COUNTCLR, "program countclr 1", 5))
                {
                    mbstatuslabel.Text = "Timed out zeroing all counters";
                    curCommand = WIOMCommand.NONE;
                    return;
                }
                if (!mbcommand(WIOMCommand.PROGRAM_COUNTCLR, "program countclr 2", 5))
                {
                    mbstatuslabel.Text = "Timed out zeroing all counters";
                    curCommand = WIOMCommand.NONE;
                    return;
                }
                mbstatuslabel.Text = "Success";
            }
        }

        private void clearCounter1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing counter 1...";
                bool state = mbcommand(WIOMCommand.PROGRAM_COUNTCLR, "program countclr 1", 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out zeroing counter 1";
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        private void clearCounter2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Zeroing counter 2...";
                bool state = mbcommand(WIOMCommand.PROGRAM_COUNTCLR, "program countclr 2", 5);
                if (state)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out zeroing counter 2";
                    curCommand = WIOMCommand.NONE;
                }
            }
        }

        #endregion Clear Counters

        private void stateChangeLatchSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            stateLatch.Show();
            stateLatch.BringToFront();
        }

        #endregion Operation UI Actions

        #region Setup UI Actions

        /// <summary>
        /// Returns 0 for "Disabled" or for text that is not a byte (0–255). For example, "30" gives
        /// 30, while "300" gives 0.
        /// </summary>
        private int get_commfailsafetimer()
        {
            if (commfailsafetimer.Text == "Disabled")
            {
                return 0;
            }
            else
            {
                byte tempVal;
                if (byte.TryParse(commfailsafetimer.Text, out tempVal))
                {
                    return (int)tempVal;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Parses as int and casts to byte, so unlike the comm timer, values over 255 are not
        /// rejected. In an unchecked context only the low eight bits are kept, so 300 becomes 44.
        /// </summary>
        private int get_mesgfailsafetimer()
        {
            if (mesgfailsafetimer.Text == "Disabled")
            {
                return 0;
            }
            else
            {
                int tempVal;
                if (int.TryParse(mesgfailsafetimer.Text, out tempVal))
                {
                    return ((byte)tempVal);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Reads the relay check boxes into curCheckinData first, so the failmask sent reflects the
        /// screen.
        /// </summary>
        private void set_failsafe_Click(object sender, EventArgs e)
        {
            lockButtons();
            readRelayFailsafeData();
            setFailsafeOptions();
            unlockButtons();
        }
        /// <summary>
        /// Sends the relay failmask as two uppercase hex digits, e.g. mask 3 is sent as "program
        /// failmask 03" and 10 as "0A". Returns true without sending anything when the port is
        /// closed or the feature is unsupported, so that case does not stop setAllSettings or
        /// importSettings.
        /// </summary>
        public bool setFailsafeOptions()
        {
            if (serialPort.IsOpen && DebounceandFailsafeSupported)
            {
                mbstatuslabel.Text = "Setting module failsafe options...";
                if (mbcommand(WIOMCommand.PROGRAM_FAILMASK, "program failmask " + curCheckinData.get_RLY_failmask().ToString("X2"), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting failsafe options";
                    curCommand = WIOMCommand.NONE;
                    return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// updateFailsafeEnable runs even if setCommFailsafe timed out, because it only looks at
        /// the two timer boxes' text.
        /// </summary>
        private void setcommfailsafetimer_Click(object sender, EventArgs e)
        {
            setCommFailsafe();
            updateFailsafeEnable();
        }
        /// <summary>
        /// Sends the comm failsafe timer value from get_commfailsafetimer, locking the buttons for
        /// the duration. Like the other failsafe setters, it reports true when nothing could be
        /// sent because the port is closed or the feature is unsupported.
        /// </summary>
        public bool setCommFailsafe()
        {
            if (serialPort.IsOpen && DebounceandFailsafeSupported)
            {
                lockButtons();
                mbstatuslabel.Text = "Setting relay comm failsafe timer";

                if (mbcommand(WIOMCommand.PROGRAM_COMMFAIL, "program commfail " + get_commfailsafetimer().ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay comm failsafe timer";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return true;
        }

        private void setmesgfailsafetimer_Click(object sender, EventArgs e)
        {
            setMesgFailsafe();
            updateFailsafeEnable();
        }
        public bool setMesgFailsafe()
        {
            if (serialPort.IsOpen && DebounceandFailsafeSupported)
            {
                lockButtons();
                mbstatuslabel.Text = "Setting relay mesg failsafe timer";
                if (mbcommand(WIOMCommand.PROGRAM_MESGFAIL, "program mesgfail " + get_mesgfailsafetimer().ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting relay mesg failsafe timer";
                    curCommand = WIOMCommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return true;
        }

        /// <summary>
        /// When both timer boxes read "Disabled", clears the relay failmask, refreshes the relay
        /// check boxes from it and sends it. Otherwise nothing is sent and the method returns true.
        /// </summary>
        public bool updateFailsafeEnable()
        {
            if (commfailsafetimer.Text == "Disabled" && mesgfailsafetimer.Text == "Disabled")
            {
                lockButtons();
                curCheckinData.set_RLY_failmask(0);
                fillRelayFailsafeData();
                if (!setFailsafeOptions())
                {
                    unlockButtons();
                    return false;
                }
                unlockButtons();
            }
            return true;
        }

        /// <summary>
        /// Reads the fail-value boxes into curCheckinData first, turning empty entries into the
        /// 0xFFFF marker before the single "ao fail" command is built.
        /// </summary>
        private void set_fail_output_Click(object sender, EventArgs e)
        {
            lockButtons();
            readAnalogFailData();
            setFailOutput();
            unlockButtons();
        }
        /// <summary>
        /// Sends all four fail values in one command, for example "ao fail 100 65535 65535 0" when
        /// only outputs 1 and 4 have values.
        /// </summary>
        public bool setFailOutput()
        {
            if (serialPort.IsOpen && DebounceandFailsafeSupported)
            {
                mbstatuslabel.Text = "Setting fail output values";
                if (mbcommand(WIOMCommand.AO_FAIL, "ao fail " + curCheckinData.getAnalog_Output_Fail(0).ToString() + " " + curCheckinData.getAnalog_Output_Fail(1).ToString() + " " + curCheckinData.getAnalog_Output_Fail(2).ToString() + " " + curCheckinData.getAnalog_Output_Fail(3).ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting fail output values";
                    curCommand = WIOMCommand.NONE;
                    return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Finds which of the four check boxes raised the event; index stays 0 if the sender is
        /// none of them. Unchecking disables and empties the matching value box, which
        /// readAnalogFailData then stores as 0xFFFF.
        /// </summary>
        private void failSel_CheckedChanged(object sender, EventArgs e)
        {
            int index = 0;
            CheckBox tempSender = (CheckBox)sender;
            for (int i = 0; i < 4; i++)
            {
                if (ReferenceEquals(analog_failSelects[i], sender))
                {
                    index = i;
                }
            }
            if (analog_failSelects[index].Checked)
            {
                analog_failValues[index].Enabled = true;
            }
            else
            {
                analog_failValues[index].Enabled = false;
                analog_failValues[index].Text = "";
            }
        }

        #endregion Setup UI Actions

        #region Diagnostic UI Actions

        private void analogSensorZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zero.Show();
            zero.BringToFront();
        }

        #endregion Diagnostic UI Actions

        #endregion Functional UI Action
        #endregion Other UI

        #endregion

        #region Import/Export

        /// <summary>
        /// Loads an XML file and, if its settings type matches, copies each element into its
        /// control and sends it, in a fixed order: range, network, group, checkin, name, Modbus ID,
        /// state change, both timers, then latches. With offline true only the controls are filled.
        /// Any failed send stops the import and returns false, but controls filled before that keep
        /// their new text.
        /// </summary>
        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // The bar advances by step/10 after each of the ten stages. With step 100, ten stages
            // add 100; with step 25 each adds 2, so 20 in total, because integer division drops
            // the remainder. The bar's Maximum must leave room for this, because ProgressBar.Value
            // throws when set beyond Maximum.
            int histep = step / 10;
            XMLSettings xml = new XMLSettings();
            xml.loadFromFile(path);
            if (xml.findElementGetAttribute("settings", "type") == "WIRELESS_IO_MODULE")
            {
                radiorangebox.Text = xml.findElementGetChildText("range");
                if (offline || setRadioRange())
                {
                    bar.Value += histep;
                    radionetworkbox.Text = xml.findElementGetChildText("network");
                    if (offline || setRadioNetwork())
                    {
                        bar.Value += histep;
                        radiogroupbox.Text = xml.findElementGetChildText("group");
                        if (offline || setRadioGroup())
                        {
                            bar.Value += histep;
                            checkinbox.Text = xml.findElementGetChildText("checkin");
                            if (offline || setCheckin())
                            {
                                bar.Value += histep;
                                nodenamebox.Text = xml.findElementGetChildText("name");
                                if (offline || setNodeName())
                                {
                                    bar.Value += histep;
                                    string mdbidstring = xml.findElementGetChildText("modbusid");
                                    // Files without a "modbusid" element, or with an empty one,
                                    // fall back to a "slaveid" element.
                                    if (string.IsNullOrEmpty(mdbidstring))
                                    {
                                        mdbidstring = xml.findElementGetChildText("slaveid");
                                    }
                                    modbusidbox.Text = mdbidstring;
                                    if (offline || setModbusID())
                                    {
                                        bar.Value += histep;
                                        statechangebox.Text = xml.findElementGetChildText("statechange");
                                        if (offline || setStateChange())
                                        {
                                            bar.Value += histep;
                                            commfailsafetimer.Text = xml.findElementGetChildText("commtimeout");
                                            if (offline || setCommFailsafe())
                                            {
                                                bar.Value += histep;
                                                mesgfailsafetimer.Text = xml.findElementGetChildText("mesgtimeout");
                                                if (offline || setMesgFailsafe())
                                                {
                                                    bar.Value += histep;
                                                    // All four latch fields are filled before one
                                                    // WriteLatch call sends them together.
                                                    stateLatch.latch1.Text = xml.findElementGetChildText("latch1state");
                                                    stateLatch.duration1.Text = xml.findElementGetChildText("latch1duration");
                                                    stateLatch.latch2.Text = xml.findElementGetChildText("latch2state");
                                                    stateLatch.duration2.Text = xml.findElementGetChildText("latch2duration");
                                                    if (offline || stateLatch.WriteLatch())
                                                    {
                                                        bar.Value += histep;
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
                }
            }
            return false;
        }

        /// <summary>
        /// Refreshes from the device through ConnectUpdate unless offline, then writes the same
        /// element names that importSettings reads, so an exported file can be imported again. The
        /// bar advances by step/3 three times; with step 10 that is 3 each, 9 in total. It returns
        /// the result of saveToFile, or false if the refresh fails.
        /// </summary>
        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            int histep = step / 3;
            // This first increment is added before the connection attempt, so the bar moves even
            // when the export then fails.
            bar.Value += histep;
            if (offline || ConnectUpdate())
            {
                bar.Value += histep;
                XMLSettings xml = new XMLSettings();
                xml.addElement("settings", "type", "WIRELESS_IO_MODULE");
                xml.addElementwithChildText("range", radiorangebox.Text);
                xml.addElementwithChildText("network", radionetworkbox.Text);
                xml.addElementwithChildText("group", radiogroupbox.Text);
                xml.addElementwithChildText("checkin", checkinbox.Text);
                xml.addElementwithChildText("name", nodenamebox.Text);
                xml.addElementwithChildText("modbusid", modbusidbox.Text);
                xml.addElementwithChildText("statechange", statechangebox.Text);
                xml.addElementwithChildText("commtimeout", commfailsafetimer.Text);
                xml.addElementwithChildText("mesgtimeout", mesgfailsafetimer.Text);
                xml.addElementwithChildText("latch1state", stateLatch.latch1.Text);
                xml.addElementwithChildText("latch1duration", stateLatch.duration1.Text);
                xml.addElementwithChildText("latch2state", stateLatch.latch2.Text);
                xml.addElementwithChildText("latch2duration", stateLatch.duration2.Text);
                bar.Value += histep;
                return xml.saveToFile(path);
            }
            return false;
        }

        #endregion
    }
}
