/*
 * Moves configuration between this form's controls and a connected multi-I/O module as text
 * commands sent through mbcommand, and drives the firmware upload. curCheckinData is the shared
 * store: the read methods copy text boxes and check boxes into it, the fill methods copy it back
 * to the screen, and the set methods send it to the module. Most exchanges are bracketed by
 * lockButtons and unlockButtons, either inside the public method or in its click handler, and
 * ConnectUpdate chains the read commands, stopping at the first failure. Changes to
 * mbstatuslabel's text drive the pass/fail indicator, and NodeLoadMachine advances the firmware
 * load one acknowledged reply at a time.
 */
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SyreMex
{
    [DesignerGenerated]
    public partial class frmMultiIO_Module : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
    {
        /// <summary>
        /// Re-enables controls after an exchange, choosing which ones from the offline button and
        /// the support flags found during ConnectUpdate, so it must run after those flags are set.
        /// </summary>
        public void unlockButtons()
        {
            // While offlineButton is enabled, the settings boxes stay editable but the buttons
            // that send to the module and the firmware file controls are disabled.
            if (offlineButton.Enabled)
            {
                modbusidbox.Enabled = true;
                baudbox.Enabled = true;
                uartbox.Enabled = true;
                mesgfailsafetimer.Enabled = true;
                analogbox.Enabled = true;
                setScale.Enabled = false;
		        relayBox.Enabled = true;
		        set_failsafe.Enabled = false;
                btnopenfile.Enabled = false;
                btnstartLoad.Enabled = false;
                fwmultiio.Enabled = fwmodbus.Enabled = false;
                clearCountersToolStripMenuItem.Enabled = false;
                digitalInputDebounceToolStripMenuItem.Enabled = true;
            }
            else
            {
                mbcloseButton.Enabled = true;
                mbconnect.Enabled = true;

                // The Modbus-only settings are enabled just for a module reporting isModbus;
                // otherwise only the save and load menu items are switched off and the other
                // controls keep their state.
                if (isModbus == true)
                {
                    modbusidbox.Enabled = setmodbusidBtn.Enabled = true;
                    baudbox.Enabled = setbaud.Enabled = true;
                    uartbox.Enabled = setuart.Enabled = true;
                    analogbox.Enabled = true;
                    setScale.Enabled = true;

                    if(DebounceandFailsafeSupported)
                    {
                        digitalInputDebounceToolStripMenuItem.Enabled = true;

                        mesgfailsafetimer.Enabled = setmesgfailsafetimer.Enabled = true;

                        // The relay failsafe check boxes only become editable while the message
                        // failsafe timer is active, matching updateFailsafeEnable, which clears
                        // the relay mask when the timer is "Disabled".
                        if (mesgfailsafetimer.Text != "Disabled")
                        {
                            relayBox.Enabled = true;
                        }
                    }
                    else
                    {
                        digitalInputDebounceToolStripMenuItem.Enabled = false;
                        mesgfailsafetimer.Enabled = setmesgfailsafetimer.Enabled = false;
                        relayBox.Enabled = false;
                    }


                    remoteShutdownSettingsToolStripMenuItem.Enabled = true;
                    saveSettingsToFileToolStripMenuItem.Enabled = loadSettingsFromFileToolStripMenuItem.Enabled = true;
                }
                else
                {
                    saveSettingsToFileToolStripMenuItem.Enabled = loadSettingsFromFileToolStripMenuItem.Enabled = false;
                }

                // When counter and relay commands are unsupported, the update and relay buttons
                // are not touched here, so they keep whatever state they had before.
                if (CounterRelayCommandsSupported)
                {
                    updateButton.Enabled = true;
                    clearCountersToolStripMenuItem.Enabled = true;
		            btnrelay1high.Enabled = btnrelay1low.Enabled = btnrelay2high.Enabled = btnrelay2low.Enabled = btnrelay3high.Enabled = btnrelay3low.Enabled = btnrelay4high.Enabled = btnrelay4low.Enabled = true;
                }
                btnopenfile.Enabled = true;
                btnstartLoad.Enabled = true;
                fwmultiio.Enabled = fwmodbus.Enabled = true;
            }
        }

        /// <summary>
        /// Maps the baud combo box position to a rate; index 3 in this table must stay in step with
        /// set_baudbox, which uses the same order.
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
		        default:
			        // No selection (index -1) or any unexpected index resets the box to 9600 and
			        // returns that rate, so callers always get a value from the table.
			        baudbox.SelectedIndex = 3;
			        return 9600;
	        }
        }

        /// <summary>
        /// Shows a baud rate in both the combo box and row 3 of mbconfiglist; an unlisted rate such
        /// as 115200 falls back to 9600 in both places.
        /// </summary>
        private void set_baudbox(int baud)
        {
	        switch (baud)
            {
		        case 1200:
			        baudbox.SelectedIndex = 0;
			        this.mbconfiglist.Items[3].SubItems[1].Text = "1200";
                    break;
		        case 2400:
			        baudbox.SelectedIndex = 1;
			        this.mbconfiglist.Items[3].SubItems[1].Text = "2400";
                    break;
		        case 4800:
			        baudbox.SelectedIndex = 2;
			        this.mbconfiglist.Items[3].SubItems[1].Text = "4800";
                    break;
		        case 9600:
			        baudbox.SelectedIndex = 3;
			        this.mbconfiglist.Items[3].SubItems[1].Text = "9600";
                    break;
		        case 19200:
			        baudbox.SelectedIndex = 4;
			        this.mbconfiglist.Items[3].SubItems[1].Text = "19200";
                    break;
		        case 38400:
			        baudbox.SelectedIndex = 5;
			        this.mbconfiglist.Items[3].SubItems[1].Text = "38400";
                    break;
		        case 57600:
			        baudbox.SelectedIndex = 6;
			        this.mbconfiglist.Items[3].SubItems[1].Text = "57600";
                    break;
		        default:
			        baudbox.SelectedIndex = 3;
			        this.mbconfiglist.Items[3].SubItems[1].Text = "9600";
                    break;
	        }
        }

        /// <summary>
        /// Returns the module's code for the selected UART mode; each index maps to the same code
        /// that set_uartbox accepts, e.g. index 1 gives 0xC0, which set_uartbox labels "8E1".
        /// </summary>
        private int get_uartbox()
        {
            switch (uartbox.SelectedIndex)
            {
		        case 0:
			        return 0;
		        case 1:
			        return 0xC0;
		        case 2:
			        return 0x80;
		        case 3:
			        return 8;
		        case 4:
			        return 200;
		        case 5:
			        return 136;
		        default:
			        // An empty or unexpected selection resets the box to the first entry, code 0
			        // ("8N1").
			        uartbox.SelectedIndex = 0;
			        return 0;
	        }
        }

        /// <summary>
        /// Inverse of get_uartbox: selects the combo box entry and writes the label into row 4 of
        /// mbconfiglist; unknown codes show as "8N1".
        /// </summary>
        private void set_uartbox(int uart)
        {
	        switch (uart)
            {
		        case 0:
			        uartbox.SelectedIndex = 0;
			        this.mbconfiglist.Items[4].SubItems[1].Text = "8N1";
			        break;
		        case 0xC0:
			        uartbox.SelectedIndex = 1;
			        this.mbconfiglist.Items[4].SubItems[1].Text = "8E1";
			        break;
		        case 0x80:
			        uartbox.SelectedIndex = 2;
			        this.mbconfiglist.Items[4].SubItems[1].Text = "8O1";
			        break;
		        case 8:
			        uartbox.SelectedIndex = 3;
			        this.mbconfiglist.Items[4].SubItems[1].Text = "8N2";
			        break;
		        case 200:
			        uartbox.SelectedIndex = 4;
			        this.mbconfiglist.Items[4].SubItems[1].Text = "8E2";
			        break;
		        case 136:
			        uartbox.SelectedIndex = 5;
			        this.mbconfiglist.Items[4].SubItems[1].Text = "8O2";
			        break;
		        default:
			        uartbox.SelectedIndex = 0;
			        this.mbconfiglist.Items[4].SubItems[1].Text = "8N1";
			        break;
	        }
        }

        /// <summary>
        /// Returns 0 for "Disabled" or unparseable text; otherwise the parsed number is cast to
        /// byte, so 300 becomes 44 and -1 becomes 255.
        /// </summary>
        private int get_mesgfailsafetimer()
        {
            int v;
            if(mesgfailsafetimer.Text == "Disabled")
            {
                return 0;
            }
            else if (int.TryParse(mesgfailsafetimer.Text, out v))
            {
                return (byte)v;
            }
            else
            {
                return 0;
            }
        }

        private void mbconnect_Click(object sender, EventArgs e)
        {
            this.ConnectUpdate();
        }

        /// <summary>
        /// Reads the module's whole configuration in a fixed order and refreshes the controls;
        /// returns false at the first step that fails, after resetting curCommand and unlocking the
        /// buttons.
        /// </summary>
        public bool ConnectUpdate()
        {
            if (this.serialPort.IsOpen == false)
                return false;

            lockButtons();
                    // Every mbconfiglist row is reset to "Unknown" so values from an earlier
                    // connection are not shown if a later step fails.
                    for (int i = 0; i < this.mbconfiglist.Items.Count; i++)
                        this.mbconfiglist.Items[i].SubItems[1].Text = "Unknown";
		        
		        // Both support flags are cleared before querying, so a later check sees true only
		        // if something during this pass sets it again.
		        CounterRelayCommandsSupported = false;
                DebounceandFailsafeSupported = false;
                
                this.mbstatuslabel.Text = "Getting version numbers...";
		        // The info step runs first because the isModbus and support checks that follow are
		        // made after it.
		        if (mbcommand(MIOMCommand.INFO, "info", 5))
                    this.mbstatuslabel.Text = "Success";
		        else
		        {
                    // Only this step tells an abort apart from a timeout by looking at curCommand
                    // after the failed call.
                    if (curCommand == MIOMCommand.ABORT)
                        this.mbstatuslabel.Text = "Process was aborted";
                    else
                        this.mbstatuslabel.Text = "Timed out getting version numbers";

			        curCommand = MIOMCommand.NONE;
                    
                    unlockButtons();
			        return false;
                }
                if (isModbus == true)
                {
		        this.mbstatuslabel.Text = "Getting Modbus Settings...";
		        // Scale values are read before fillScaleData, and the scale adjust values only
		        // when ScaleAdjustSupported, so the text boxes are filled from a complete set of
		        // channel data.
		        if (mbcommand(MIOMCommand.PROGRAM_LIST, "program list", 5))
                    this.mbstatuslabel.Text = "Success";
		        else
		        {
                    this.mbstatuslabel.Text = "Timed out getting modbus settings";
                    curCommand = MIOMCommand.NONE;

                    unlockButtons();
			        return false;
                }

                    this.mbstatuslabel.Text = "Getting analog scale data...";
		        if (mbcommand(MIOMCommand.SCALE_SHOW_ALL, "scale", 5))
                    this.mbstatuslabel.Text = "Success";
		        else
		        {
                    this.mbstatuslabel.Text = "Timed out getting analog scale data";
                    curCommand = MIOMCommand.NONE;
			        unlockButtons();
			        return false;
                }

                if(ScaleAdjustSupported == true)
                {
                    if (mbcommand(MIOMCommand.SCALE_ADJ_SHOW_ALL, "scale adjust", 5))
                        this.mbstatuslabel.Text = "Success";
                    else
                    {
                        this.mbstatuslabel.Text = "Timed out getting analog scale data";
                        curCommand = MIOMCommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                this.fillScaleData();
                }
                else
                {
                    // For a module that is not Modbus, rows 2 to 4 show "N/A"; rows 3 and 4 are
                    // the baud and UART rows written by set_baudbox and set_uartbox.
                    this.mbconfiglist.Items[2].SubItems[1].Text = "N/A";
                    this.mbconfiglist.Items[3].SubItems[1].Text = "N/A";
                    this.mbconfiglist.Items[4].SubItems[1].Text = "N/A";
                }

                // The failsafe timer, failsafe mask and debounce values are read only when both
                // the Modbus and the debounce/failsafe flags are set, and each fill call follows
                // its read.
                if (isModbus == true && DebounceandFailsafeSupported == true)
                {
		        this.mbstatuslabel.Text = "Getting message failsafe timer...";
		        if (mbcommand(MIOMCommand.PROGRAM_MESGFAIL, "program mesgfail", 5))
                    this.mbstatuslabel.Text = "Success";
		        else
		        {
                    this.mbstatuslabel.Text = "Timed out getting message failsafe timer";
                    curCommand = MIOMCommand.NONE;

                    unlockButtons();
			        return false;
		        }

                this.mbstatuslabel.Text = "Getting module failsafe options...";
		        if (mbcommand(MIOMCommand.PROGRAM_FAILMASK, "program failmask", 5))
                    this.mbstatuslabel.Text = "Success";
		        else
		        {
                    this.mbstatuslabel.Text = "Timed out getting module failsafe options";
                    curCommand = MIOMCommand.NONE;

                    unlockButtons();
			        return false;
                }

                this.fillRelayFailsafeData();

                this.mbstatuslabel.Text = "Getting debounce values...";
                if (this.mbcommand(MIOMCommand.PROGRAM_DEBOUNCE, "program debounce", 5))
                    this.mbstatuslabel.Text = "Success";
                else
                {
                    this.mbstatuslabel.Text = "Timed out getting debounce values";
                    this.curCommand = MIOMCommand.NONE;

                    unlockButtons();
                    return false;
                }

                this.fillDebounceData();
                }

                clearModuleDataDisplayed();

		        // The final checkin refresh runs only for modules that support counter and relay
		        // commands; success leaves the form unlocked and returns true.
		        if (CounterRelayCommandsSupported) {
                this.mbstatuslabel.Text = "Updating reported values...";
				{
			        if (mbcommand(MIOMCommand.CHECKIN, "checkin", 5))
                        this.mbstatuslabel.Text = "Success";
			        else
			        {
                        this.mbstatuslabel.Text = "Timed out updating reported values";
				        curCommand = MIOMCommand.NONE;

                        unlockButtons();
				        return false;
			        }
		        }
		        }

                unlockButtons();
                return true;
        }

        private void setmodbusidBtn_Click(object sender, EventArgs e)
        {
            this.setModbusID();
        }

        /// <summary>
        /// Checks that the entered ID is a whole number from 1 to 240 before sending "program id
        /// N"; invalid input returns false without locking the buttons.
        /// </summary>
        public bool setModbusID()
        {
            if (this.serialPort.IsOpen == false)
                return false;

            int modbusID;

            if (!int.TryParse(modbusidbox.Text, out modbusID))
            {
                this.mbstatuslabel.Text = "Invalid Modbus ID";
                return false;
            }
            else if (modbusID < 1 || modbusID > 240)
            {
                this.mbstatuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                return false;
            }
                    lockButtons();
                    this.mbstatuslabel.Text = "Setting Modbus ID...";
            if (this.mbcommand(MIOMCommand.PROGRAM_ID, "program id " + modbusID.ToString(), 5))
                {
                    // After the command, a box text that differs from the requested ID is reported
                    // as the module forcing its own ID through the DIP switch, and the status line
                    // reads as a failure, although the method still returns true.
                    if (this.modbusidbox.Text != modbusID.ToString())
                    {
                        MessageBox.Show("Modbus ID forced to " + this.modbusidbox.Text + " by module's internal DIP switch. Set DIP switch to 0000 to configure Modbus ID from the Toolkit.", "Modbus ID Warning", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.mbstatuslabel.Text = "Failed setting Modbus ID";
                    }
                    else
                        this.mbstatuslabel.Text = "Success";
                }
            else
                {
                    this.mbstatuslabel.Text = "Timed out setting Modbus ID";
                    this.curCommand = MIOMCommand.NONE;

                    unlockButtons();
                    return false;
                }

                unlockButtons();
                return true;
        }

        private void setbaud_Click(object sender, EventArgs e)
        {
            this.setBaud();
        }

        /// <summary>
        /// Sends "program baud" with the rate from get_baudbox, e.g. index 4 sends "program baud
        /// 19200".
        /// </summary>
        public bool setBaud()
        {
            if (this.serialPort.IsOpen == false)
                return false;

            lockButtons();
            this.mbstatuslabel.Text = "Setting baud rate...";
            if (this.mbcommand(MIOMCommand.PROGRAM_BAUD, "program baud " + this.get_baudbox().ToString(), 5))
                this.mbstatuslabel.Text = "Success";
            else
            {
                this.mbstatuslabel.Text = "Timed out setting baud rate";
                this.curCommand = MIOMCommand.NONE;

                unlockButtons();
                return false;
            }

            unlockButtons();
            return true;
        }

        private void setuart_Click(object sender, EventArgs e)
        {
            this.setUART();
        }

        /// <summary>
        /// The UART code is sent as two hex digits, e.g. 0xC0 gives "program uart C0" and 8 gives
        /// "program uart 08".
        /// </summary>
        public bool setUART()
        {
            if (this.serialPort.IsOpen == false)
                return false;

                    lockButtons();
                    this.mbstatuslabel.Text = "Setting UART mode...";
            if (this.mbcommand(MIOMCommand.PROGRAM_UART, "program uart " + this.get_uartbox().ToString("X2"), 5))
                this.mbstatuslabel.Text = "Success";
            else
            {
                this.mbstatuslabel.Text = "Timed out setting UART mode";
                this.curCommand = MIOMCommand.NONE;

                unlockButtons();
                return false;
            }


            unlockButtons();
            return true;
        }

        /// <summary>
        /// The text boxes are copied into curCheckinData first, because setScaleValues sends only
        /// the stored values.
        /// </summary>
        private void setScale_Click(object sender, EventArgs e)
        {
            lockButtons();
            this.readScaleData();
            this.setScaleValues();
            unlockButtons();
        }

        /// <summary>
        /// Sends one "scale" command per channel for all eight channels and stops at the first
        /// failure; it neither locks nor unlocks the buttons itself, leaving that to the caller.
        /// </summary>
        public bool setScaleValues()
        {
            if (this.serialPort.IsOpen == false)
                return false;

	            bool bRetVal = false;

			        this.mbstatuslabel.Text = "Setting analog scaling...";
			        for (int ch = 0; ch < 8; ch++) {
                    // The float form uses the invariant culture so decimals always go out with a
                    // dot, e.g. channel 2 with 4.5 and 20 sends "scale 2 4.5 20" even on a
                    // comma-decimal locale; the older form sends integer values.
                    if (this.ScaleFloatandZeroSupported)
				        bRetVal = this.mbcommand(MIOMCommand.SCALE, "scale " + ch.ToString() + " " + this.curCheckinData.getAnalog_Scale_Low_Float(ch).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + this.curCheckinData.getAnalog_Scale_High_Float(ch).ToString(System.Globalization.CultureInfo.InvariantCulture), 5);
                    else
                        bRetVal = this.mbcommand(MIOMCommand.SCALE, "scale " + ch.ToString() + " " + this.curCheckinData.getAnalog_Scale_Low(ch).ToString() + " " + this.curCheckinData.getAnalog_Scale_High(ch).ToString(), 5);

                    if (bRetVal == true)
                        this.mbstatuslabel.Text = "Success";
                    else
				        {
                        this.mbstatuslabel.Text = "Timed out setting analog scaling";
					        curCommand = MIOMCommand.NONE;
					        return false;
                    }
			        }

                    // Adjustment values are sent in a second pass over the eight channels, and
                    // only after every scale command has succeeded.
                    if (ScaleAdjustSupported == true)
                    {
                        this.mbstatuslabel.Text = "Setting analog scaling adjustment...";
                        for (int ch = 0; ch < 8; ch++)
                        {
                            bRetVal = this.mbcommand(MIOMCommand.SCALE_ADJ, "scale adjust " + ch.ToString() + " " + this.curCheckinData.getAnalog_Adjust_Float(ch).ToString(System.Globalization.CultureInfo.InvariantCulture), 5);

                            if (bRetVal == true)
                                this.mbstatuslabel.Text = "Success";
                            else
                            {
                                this.mbstatuslabel.Text = "Timed out setting analog scaling adjustment";
                                curCommand = MIOMCommand.NONE;
                                return false;
                            }
                        }
                    }
            return true;
        }

        private void set_failsafe_Click(object sender, EventArgs e)
        {
		lockButtons();
		this.readRelayFailsafeData();
		this.setFailsafeOptions();
		unlockButtons();
        }

        /// <summary>
        /// Sends the stored relay failsafe mask as two hex digits, e.g. mask 10 sends "program
        /// failmask 0A".
        /// </summary>
        public bool setFailsafeOptions()
        {
            // A closed port or a module without failsafe support returns true rather than false,
            // so a chain such as setAllSettings carries on to the next step.
            if (this.serialPort.IsOpen == false || DebounceandFailsafeSupported == false)
                return true;
        
					this.mbstatuslabel.Text = "Setting module failsafe options...";
			if (this.mbcommand(MIOMCommand.PROGRAM_FAILMASK, "program failmask " + curCheckinData.get_RLY_failmask().ToString("X2"), 5))
						this.mbstatuslabel.Text = "Success";
					else
		    {
						this.mbstatuslabel.Text = "Timed out setting failsafe options";
				curCommand = MIOMCommand.NONE;
						return false;
					}

            return true;
        }

        /// <summary>
        /// Sends the timer first, then updateFailsafeEnable clears the relay failsafe mask if the
        /// timer is "Disabled"; the second call runs even when the first one fails.
        /// </summary>
        private void setmesgfailsafetimer_Click(object sender, EventArgs e)
        {
            this.setMesgFailsafe();
            this.updateFailsafeEnable();
        }

        public bool setMesgFailsafe()
        {
            if (this.serialPort.IsOpen == false || DebounceandFailsafeSupported == false)
                return true;
                
                    lockButtons();
                    this.mbstatuslabel.Text = "Setting relay mesg failsafe timer";
			        if (this.mbcommand(MIOMCommand.PROGRAM_MESGFAIL, "program mesgfail " + this.get_mesgfailsafetimer().ToString(), 5))
                        this.mbstatuslabel.Text = "Success";
			        else
			        {
                        this.mbstatuslabel.Text = "Timed out setting relay mesg failsafe timer";
				        this.curCommand = MIOMCommand.NONE;

                        unlockButtons();
				        return false;
			        }


            unlockButtons();
            return true;
        }

        /// <summary>
        /// Only acts when the timer reads "Disabled": it zeroes the failsafe mask, clears the check
        /// boxes through fillRelayFailsafeData, and sends the zero mask to the module.
        /// </summary>
        public bool updateFailsafeEnable()
        {
            if (this.mesgfailsafetimer.Text == "Disabled")
            {
                lockButtons();
                this.curCheckinData.set_RLY_failmask(0);
                fillRelayFailsafeData();
                if (this.setFailsafeOptions() == false)
                {
                    unlockButtons();
                    return false;
                }
                unlockButtons();
            }

            return true;
        }

        /// <summary>
        /// Short-circuits left to right, so a failed scale write skips the failsafe and debounce
        /// writes; each step sends what is already in curCheckinData or the debounce form, so the
        /// stored values must be filled before this call.
        /// </summary>
        public bool setAllSettings()
        {
            return this.setScaleValues() && this.setFailsafeOptions() && this.debounce.writeDebounce();
        }

        private void digitalInputDebounceToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            this.debounce.Show();
            this.debounce.BringToFront();
        }

        public void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.debug.Show();
            this.debug.Focus();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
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
        /// Copies the eight analog text boxes into curCheckinData, using floats when
        /// ScaleFloatandZeroSupported is set and shorts otherwise.
        /// </summary>
        private void readScaleData()
        {
	        int analog_idx;
	
            if(ScaleFloatandZeroSupported == true)
            {
                float fnewscalelow, fnewscalehigh, fnewadjust;

                for (analog_idx = 0; analog_idx < 8; analog_idx++)
                {
                    // Both the low and high values must parse; a blank box, text, or a 0/0 pair
                    // stores zeros and blanks both boxes, so blank on screen and 0/0 in the data
                    // mean the same thing.
                    if (float.TryParse(this.analog_scaleLowValues[analog_idx].Text, out fnewscalelow) && float.TryParse(this.analog_scaleHighValues[analog_idx].Text, out fnewscalehigh))
                    {
                        if (fnewscalelow == 0 && fnewscalehigh == 0)
                        {
                            this.analog_scaleLowValues[analog_idx].Text = this.analog_scaleHighValues[analog_idx].Text = "";
                            this.curCheckinData.setAnalog_Scale_Low_Float(analog_idx, 0);
                            this.curCheckinData.setAnalog_Scale_High_Float(analog_idx, 0);
                        }
                        else
                        {
                            this.curCheckinData.setAnalog_Scale_Low_Float(analog_idx, fnewscalelow);
                            this.curCheckinData.setAnalog_Scale_High_Float(analog_idx, fnewscalehigh);
                        }
                    }
                    else
                    {
                        this.analog_scaleLowValues[analog_idx].Text = this.analog_scaleHighValues[analog_idx].Text = "";
                        this.curCheckinData.setAnalog_Scale_Low_Float(analog_idx, 0);
                        this.curCheckinData.setAnalog_Scale_High_Float(analog_idx, 0);
                    }

                    // Without adjustment support the adjust box is blanked and a zero adjustment
                    // is stored, so setScaleValues never sends a leftover value.
                    if (ScaleAdjustSupported == true)
                    {
                        if (float.TryParse(this.analog_adjustValues[analog_idx].Text, out fnewadjust))
                        {
                            if (fnewadjust == 0)
        {
                                this.analog_adjustValues[analog_idx].Text = "";
                                this.curCheckinData.setAnalog_Adjust_Float(analog_idx, 0);
            }
            else
            {
                                this.curCheckinData.setAnalog_Adjust_Float(analog_idx, fnewadjust);
                }
            }
            else
            {
                            this.analog_adjustValues[analog_idx].Text = "";
                            this.curCheckinData.setAnalog_Adjust_Float(analog_idx, 0);
            }
                    }
                    else
            {
                        this.analog_adjustValues[analog_idx].Text = "";
                        this.curCheckinData.setAnalog_Adjust_Float(analog_idx, 0);
            }
                }
            }
            else
            {
                short fnewscalelow, fnewscalehigh;

            for (analog_idx = 0; analog_idx < 8; analog_idx++)
            {
                    // short.TryParse also fails for values outside -32768 to 32767, so an entry
                    // such as 40000 clears the pair to zeros.
                    if (short.TryParse(this.analog_scaleLowValues[analog_idx].Text, out fnewscalelow) && short.TryParse(this.analog_scaleHighValues[analog_idx].Text, out fnewscalehigh))
                    {
                        if (fnewscalelow == 0 && fnewscalehigh == 0)
                        {
                            this.analog_scaleLowValues[analog_idx].Text = this.analog_scaleHighValues[analog_idx].Text = "";
                            this.curCheckinData.setAnalog_Scale_Low(analog_idx, 0);
                            this.curCheckinData.setAnalog_Scale_High(analog_idx, 0);
                }
                else
                {
                            this.curCheckinData.setAnalog_Scale_Low(analog_idx, fnewscalelow);
                            this.curCheckinData.setAnalog_Scale_High(analog_idx, fnewscalehigh);
                        }
                    }
                    else
                    {
                        this.analog_scaleLowValues[analog_idx].Text = this.analog_scaleHighValues[analog_idx].Text = "";
                        this.curCheckinData.setAnalog_Scale_Low(analog_idx, 0);
                        this.curCheckinData.setAnalog_Scale_High(analog_idx, 0);
                    }
                }
        }
        }

        /// <summary>
        /// Inverse of readScaleData: boxes are cleared first, then each channel is shown only when
        /// its low or high value is nonzero, so a 0/0 channel appears blank.
        /// </summary>
        private void fillScaleData()
        {
            foreach (TextBox analog_scaleLowValue in this.analog_scaleLowValues)
                analog_scaleLowValue.Text = "";
            foreach (TextBox analog_scaleHighValue in this.analog_scaleHighValues)
                analog_scaleHighValue.Text = "";

            for (int analog_idx = 0; analog_idx < 8; analog_idx++)
            {
                if (ScaleFloatandZeroSupported == true)
                {
                    if (this.curCheckinData.getAnalog_Scale_Low_Float(analog_idx) != 0 || this.curCheckinData.getAnalog_Scale_High_Float(analog_idx) != 0)
                    {
                        // Display uses the current culture, matching the float.TryParse in
                        // readScaleData, while setScaleValues formats the same values with the
                        // invariant culture.
                        this.analog_scaleLowValues[analog_idx].Text = this.curCheckinData.getAnalog_Scale_Low_Float(analog_idx).ToString();
                        this.analog_scaleHighValues[analog_idx].Text = this.curCheckinData.getAnalog_Scale_High_Float(analog_idx).ToString();
                    }
                    else
                    {
                        this.analog_scaleLowValues[analog_idx].Text = "";
                        this.analog_scaleHighValues[analog_idx].Text = "";
                    }

                    if (ScaleAdjustSupported == true)
                    {
                        if (this.curCheckinData.getAnalog_Adjust_Float(analog_idx) != 0)
                        {
                            this.analog_adjustValues[analog_idx].Text = this.curCheckinData.getAnalog_Adjust_Float(analog_idx).ToString();
                        }
                        else
                        {
                            this.analog_adjustValues[analog_idx].Text = "";
                        }
                    }
                    else
                    {
                        this.analog_adjustValues[analog_idx].Text = "";
                    }
                }
                else
                {
                    if (this.curCheckinData.getAnalog_Scale_Low(analog_idx) != 0 || this.curCheckinData.getAnalog_Scale_High(analog_idx) != 0)
                    {
                        this.analog_scaleLowValues[analog_idx].Text = this.curCheckinData.getAnalog_Scale_Low(analog_idx).ToString();
                        this.analog_scaleHighValues[analog_idx].Text = this.curCheckinData.getAnalog_Scale_High(analog_idx).ToString();
                    }
                    else
                    {
                        this.analog_scaleLowValues[analog_idx].Text = "";
                        this.analog_scaleHighValues[analog_idx].Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// Copies the six stored debounce values into the debounce form; nothing happens while that
        /// form is null.
        /// </summary>
        public void fillDebounceData()
        {
            if (debounce != null)
            {
                for(int i = 0; i < 6; i++)
                    this.debounce.debounce_Values[i].Text = this.curCheckinData.getDebounce(i).ToString();
            }
        }

        /// <summary>
        /// Reads the six debounce boxes, capping values above 1000 at 1000 and replacing
        /// unparseable text, including negative numbers, with 0; the corrected value is also
        /// written back to the box, e.g. "1500" becomes "1000" and "-5" becomes "0".
        /// </summary>
        public void readDebounceData()
        {
            ushort usDebounceValue;
            if (debounce != null)
            {
                for (int i = 0; i < 6; i++)
    {
                            if (ushort.TryParse(this.debounce.debounce_Values[i].Text, out usDebounceValue))
                            {
                                if (usDebounceValue <= 1000)
                        {
                                    this.curCheckinData.setDebounce(i, usDebounceValue);
                        }
                        else
                        {
                            this.debounce.debounce_Values[i].Text = "1000";
                                    this.curCheckinData.setDebounce(i, 1000);
    }
}
                            else
    {
                                this.debounce.debounce_Values[i].Text = "0";
                                this.curCheckinData.setDebounce(i, 0);
                            }
                        }
                    }
        }

        /// <summary>
        /// Sets each of the four relays' failsafe flags from its check box; the latch flag is set
        /// to 0 in both branches.
        /// </summary>
        private void readRelayFailsafeData()
        {
            for (int i = 0; i < 4; i++)
            {
                if (relay_failsafeButtons[i].Checked)
            {
                this.curCheckinData.set_RLY_failsafe_enabled(i, 1);
                    this.curCheckinData.set_RLY_failsafe_latch_enabled(i, 0);
            }
            else
            {
                this.curCheckinData.set_RLY_failsafe_enabled(i, 0);
                    this.curCheckinData.set_RLY_failsafe_latch_enabled(i, 0);
        }
        }
        }

        /// <summary>
        /// All check boxes are unchecked first, then the first four are checked from the stored
        /// failsafe flags.
        /// </summary>
        private void fillRelayFailsafeData()
        {
            foreach (CheckBox relay_failsafeButton in this.relay_failsafeButtons)
                    relay_failsafeButton.Checked = false;

            for (int i = 0; i < 4; i++)
            {
                if (this.curCheckinData.get_RLY_failsafe_enabled(i) != 0)
            {
                this.relay_failsafeButtons[i].Checked = true;
            }
            else
            {
                this.relay_failsafeButtons[i].Checked = false;
            }
        }
        }

        /// <summary>
        /// Shuts down in order: the log closes, the serial reader flag is cleared before the port
        /// closes, and Application.DoEvents processes queued window messages just before Close.
        /// </summary>
        private void frmMultiIO_Module_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.MultiIOModulelog.Close();
            serialReaderEnabled = false;
            if (serialPort.IsOpen) {
                Application.DoEvents();
                serialPort.Close();
            }
            // The retry timer is stopped before disposal so it does not fire during teardown; the
            // firmware file reader and file are closed only if a load opened them.
            this.req_retry.Stop();
            this.req_retry.Dispose();

            loadStarted = false;
            if (this.NodeFileReader != null)
                this.NodeFileReader.Close();

            if (this.NodeFile != null)
                this.NodeFile.Close();
            this.debug.Close();
            debug.Dispose();
            this.rsd.Close();
            rsd.Dispose();
            this.zero.Close();
            zero.Dispose();
            this.debounce.Close();
            debounce.Dispose();
            // The reboot warning form may never have been created, so it is closed and disposed
            // through null-conditional calls, unlike the other child forms.
            this.rebootWarning?.Close();
            rebootWarning?.Dispose();
        }

        /// <summary>
        /// If a port is already open when the form first appears, the module is read at once so the
        /// controls start out filled.
        /// </summary>
        private void frmMultiIO_Module_Shown(object sender, EventArgs e)
        {
            if (this.serialPort.IsOpen)
                this.ConnectUpdate();
        }

        private void digitalInputDebounceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.debounce.Show();
            this.debounce.BringToFront();
        }

        /// <summary>
        /// Turns status text into the pass/fail indicator; the order of the checks matters, because
        /// any text containing "Success" counts as passed before the failure words are looked at.
        /// </summary>
        private void mbstatuslabel_TextChanged(object sender, EventArgs e)
        {
            if (this.serialPort.IsOpen == false)
                return;

            // Nothing is updated while the port is closed.
            if (mbstatuslabel.Text.Contains("Success"))
            {
                status.ForeColor = Color.ForestGreen;
                status.Text = "Passed";
            }
            else if (mbstatuslabel.Text.Contains("timed out") || mbstatuslabel.Text.Contains("Timed out") || mbstatuslabel.Text.Contains("Cancelled") ||
                mbstatuslabel.Text.Contains("cancelled") || mbstatuslabel.Text.Contains("Aborted") || mbstatuslabel.Text.Contains("aborted") ||
                mbstatuslabel.Text.Contains("Failed") || mbstatuslabel.Text.Contains("failed") || mbstatuslabel.Text.Contains("Modbus ID forced to"))
            {
                 // "Modbus ID forced to" is listed so that a DIP-switch override counts as a
                 // failure.
                 status.ForeColor = Color.Red;
                 status.Text = "Failed";
            }
            else if (mbstatuslabel.Text.Contains("Invalid") || mbstatuslabel.Text.Contains("invalid") || mbstatuslabel.Text.Contains("Not supported") || mbstatuslabel.Text.Contains("not supported"))
            {
                // Validation messages such as "Invalid Modbus ID" blank the indicator instead of
                // marking a failure, and logging messages leave it as it was.
                status.Text = "";
            }
            else if (mbstatuslabel.Text.Contains("Logging to") || mbstatuslabel.Text.Contains("Logging Disabled"))
            {
            }
            else
            {
                // Any other text, such as "Setting baud rate...", is treated as work in progress.
                status.ForeColor = Color.Blue;
                status.Text = "Active";
            }

        }

        /// <summary>
        /// Advances the firmware load each time a reply arrives; each state acts only on an
        /// acknowledged reply to the command it expects, and otherwise the state stays the same.
        /// </summary>
        private void NodeLoadMachine(CMD rsp)
        {
            switch (state)
            {
                case NodeLoadState.LOAD:
                    if (ack_recv && (rsp == CMD.CMN_LOAD))
                    {
                        // Fields are little-endian 16-bit pairs from bytes 13 to 20, e.g.
                        // msg[13]=0x00 and msg[14]=0x02 give a writeSize of 512.
                        writeSize = (ushort)(((uint)msg[14] << 8) | msg[13]);
                        eraseSize = (ushort)(((uint)msg[16] << 8) | msg[15]);
                        firstBlk = (ushort)(((uint)msg[18] << 8) | msg[17]);
                        topBlk = (ushort)(((uint)msg[20] << 8) | msg[19]);
                        // Erasing starts only when both block bounds fall on erase boundaries;
                        // e.g. eraseSize 1024, firstBlk 4096 and topBlk 8192 send an erase
                        // starting at block 4 for 4 blocks, and otherwise nothing is sent.
                        if (firstBlk % eraseSize == 0 && topBlk % eraseSize == 0)
                        {
                            this.nodeloadstatus.Text = "Erasing bank of flash";
                            state = NodeLoadState.ERASE;
                            sendFUP_ERASE((ushort)(firstBlk / eraseSize), (ushort)((topBlk - firstBlk) / eraseSize));
                        }
                    }
                    break;

                case NodeLoadState.ERASE:
                    if (ack_recv && (rsp == CMD.FUP_ERASE))
                    {
                        // The first firmware segment is read only after the erase is acknowledged;
                        // a null segment sends nothing and leaves the state as ERASE.
                        byte[] bytes = getFWIsegment(NodeFileReader);
                        if (bytes != null)
                        {
                            nodeloadstatus.Text = "Writing firmware";
                            state = NodeLoadState.WRITE;
                            // The write address is given in units of writeSize, e.g. a record base
                            // of 0x1000 with writeSize 256 gives 16.
                            sendFUP_WRITE((ushort)(cur_record_base_addr / writeSize), bytes);
                        }
                    }
                    break;

                case NodeLoadState.WRITE:
                    if (ack_recv && (rsp == CMD.FUP_WRITE))
                    {
                        // Progress is the share of the file read so far, e.g. an offset of 30000
                        // out of 120000 bytes shows 25.
                        decimal percentage = 100 * ((decimal)file_offset / (decimal)total_file_size);
                        this.nodeloadprogress.ForeColor = Color.Navy;
                        this.nodeloadprogress.Value = (int)percentage;

                        // A bank end is handled before a file end, so if both flags are set the
                        // load goes back to LOAD for the next bank and the end-of-file flag is
                        // kept for a later pass.
                        if (end_of_bank == false && end_of_file == false)
                        {
                            byte[] bytes = getFWIsegment(NodeFileReader);
                            if (bytes != null)
                            {
                                this.sendFUP_WRITE((ushort)(cur_record_base_addr / writeSize), bytes);
                            }
                        }
                        else if (end_of_bank == true)
                        {
                            end_of_bank = false;
                            state = NodeLoadState.LOAD;
                            this.sendCMN_LOAD(4);
                        }
                        else if (end_of_file == true)
                        {
                            this.nodeloadstatus.Text = "Starting application";
                            end_of_file = false;
                            state = NodeLoadState.START;
                            this.sendCMN_START();
                        }

                    }

                    break;

                case NodeLoadState.START:
                    // A START reply ends the load: the retry timer stops, the bank and file flags
                    // are reset, and the machine waits in PROMPT.
                    if (ack_recv && (rsp == CMD.FUP_START))
                    {
                        this.req_retry.Stop();
                        end_of_file = end_of_bank = false;
                        end_of_record = true;
                        state = NodeLoadState.PROMPT;
                    }

                    break;
            }
        }

        private void updateStatusMessage(string msg)
        {
            this.nodeloadfile.Text = msg;
        }

        /// <summary>
        /// Lets the user pick a .fwi image starting in the firmware folder; the path is stored only
        /// on OK, and the caret moves to the end so the end of a long path stays visible.
        /// </summary>
        private void btnopenNodefile_Click(object sender, EventArgs e)
        {
            this.openNodeFileDialog.FileName = "";
            this.openNodeFileDialog.InitialDirectory = frmMain.FirmwareDir;
            this.openNodeFileDialog.Filter = "Firmware Image File (*.fwi)|*.fwi";
            if (this.openNodeFileDialog.ShowDialog() == DialogResult.OK)
            {
                openNodeFileRoot = this.openNodeFileDialog.FileName;
                nodeloadfile.Text = openNodeFileRoot;
                nodeloadfile.SelectionStart = nodeloadfile.Text.Length;
            }
        }

    }
}
