/*
 * Drives this form's Modbus program-step grid, along with several preset and single-setting
 * actions. Each grid column has a fetch_* helper that turns cell text into a value and a fill_*
 * helper that writes a value back as text. The fill helpers colour invalid text red and clear
 * bAllowEventHandler while they write, so dgvProgramSteps_CellValueChanged reacts only to user
 * edits. Cut, paste, the change handler and the step-writing presets all refresh row status
 * through stepsUpdateStatus. The presets change one control at a time and call that control's
 * setter straight away, and the zero deadband button builds a raw OTA packet itself.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Configuration;
using System.Xml;
using System.Collections.Generic;
using System.Drawing;
using System.Management;
using Microsoft.VisualBasic;
using SyreMex;

namespace SyreMex
{
    public partial class frmGW_ota_config : Form, IToolkitForm, IRemoteConfig
    {
        /// <summary>
        /// Checks the text box, then sends the deadband as a three-byte OTA packet. The gateway log
        /// and changeLog are updated only when the send succeeds, and each failure path leaves a
        /// message in ncconfiglabel and returns early.
        /// </summary>
        private void btnZeroDeadbandSet_Click(object sender, EventArgs e)
        {
            ushort nZeroDeadband;
            // A failed parse clears the box, so the bad text is not sent again. This covers empty
            // text, letters, negative numbers and anything above 65535.
            if (!ushort.TryParse(tbZeroDeadband.Text, out nZeroDeadband))
            {
                tbZeroDeadband.Text = "";
                ncconfiglabel.Text = "Invalid zero deadband setting.";
                return;
            }

            // A ushort cannot be negative, so only the upper limit does any work here. For
            // example, 256 parses as a ushort but is rejected.
            if (nZeroDeadband < 0 || nZeroDeadband > 255)
            {
                tbZeroDeadband.Text = "";
                ncconfiglabel.Text = "Invalid zero deadband setting.";
                return;
            }

            // The packet is the 0xBC byte followed by the value's two bytes in the order
            // BitConverter gives them. On a little-endian host, 200 becomes BC C8 00.
            byte[] pkt = new byte[3];
            pkt[0] = 0xBC;
            byte[] tmp = BitConverter.GetBytes(nZeroDeadband);

            pkt[1] = tmp[0];
            pkt[2] = tmp[1];

            // The sequence number is incremented before the frame is built, so this request
            // carries the new number.
            seqnum++;
            ota_frame frame = new ota_frame(seqnum, 0x11, 0x02, pkt);
            curCommand = sfConfig.NCConfigCommand.SET_PARAM;
            ncconfiglabel.Text = "Setting zero deadband. Please Wait...";
            // Buttons stay locked while mbcommand runs. They are then unlocked for lastDevType
            // whether or not the send succeeded.
            LockButtons();
            bool bSent = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + frame.ToString(), 5, null);

            UnlockButtonsForDeviceType(lastDevType);

            if (bSent == false)
            {
                ncconfiglabel.Text = "Timed out setting zero deadband.";
                return;
            }

            ncconfiglabel.Text = "Success";
            // Nothing is logged when mbcommand returns false, so neither log lists a deadband
            // whose send failed.
            theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Set deadband " + nZeroDeadband, true);
            changeLog.Add("Set zero deadband " + nZeroDeadband);
        }

        /// <summary>
        /// Only updates the text box; nothing is sent.
        /// </summary>
        public void updateZeroDeadband(UInt16 deadband)
        {
            tbZeroDeadband.Text = deadband.ToString();
        }

        /// <summary>
        /// Changes each control and immediately calls its setter, so the settings are applied one
        /// after another in this order. setAlarmSettings runs once, after both alarm A check boxes
        /// and the high value are set, so it sees them all together.
        /// </summary>
        private void configureForNAMURToolStripMenuItem_Click(object sender, EventArgs e)
        {
            alwaysonsensor.Checked = false;

            sensoronbox.Text = "1";
            setsensorontimeA();

            sensormodebox.SelectedIndex = 1;
            setsensorpowermode();
            
            chkbxAlarmAHi.Checked = true;
            alarmAHiVal.Text = "1400";
            
            chkbxAlarmALo.Checked = false;

            setAlarmSettings();

            // Exactly one of these two menu items is visible. Which one depends on the text
            // setsensorpowermode leaves in the box.
            setSensorPowerModeHIGHToolStripMenuItem.Visible = (sensormodebox.Text == "LOW");
            configureForNAMURToolStripMenuItem.Visible = (sensormodebox.Text != "LOW");
        }

        private void configureFor420MAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selects the mode by its text rather than by index, so the box needs an item whose
            // text is HIGH.
            sensormodebox.Text = "HIGH";
            setsensorpowermode();

            setSensorPowerModeHIGHToolStripMenuItem.Visible = (sensormodebox.Text == "LOW");
            configureForNAMURToolStripMenuItem.Visible = (sensormodebox.Text != "LOW");
        }

        /// <summary>
        /// Reading the register mode needs the sensor powered. If it was off, do_sensorpower_click
        /// is called once before the read and once more after it, returning the sensor to its
        /// earlier state.
        /// </summary>
        private void ConfigureForElectrolabDLS2100ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool turnOffPower = false;
            if (!sensorOn)
            {
                do_sensorpower_click();
                turnOffPower = true;
            }

            // The instance is kept in the ElectrolabConfig field because ConfigureForElectrolab
            // and changeProgramStepsForElectrolab read its registerMode later.
            ElectrolabConfig = new frmGW_config_electrolab(this, theParent, lastDevType);
            bool bConfigureSensor = true;
            bool bDefault = false;
            // If the mode cannot be read, the user is asked whether to use the default (No is the
            // default button). Yes sets bDefault, which skips the second confirmation in
            // ConfigureForElectrolab. No abandons the configuration.
            if (!ElectrolabConfig.ReadRegisterMode())
            {
                DialogResult confirmResult = MessageBox.Show("Unable to determine the register mode. Do you want to configure the Sentinel for the default register mode (16-bit unsigned integer)?",
                    "Error Reading Electrolab DLS2100",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == confirmResult)
                {
                    bDefault = true;
                }
                else
                {
                    bConfigureSensor = false;
                }
            }

            // Power is put back before the steps are written, so ConfigureForElectrolab runs with
            // the sensor in its original power state.
            if (turnOffPower)
            {
                do_sensorpower_click();
            }

            if (bConfigureSensor)
            {
                // The ID comes from theParent.configModbusDevice narrowed to a byte, so only its
                // low 8 bits reach the steps.
                ConfigureForElectrolab((byte)theParent.configModbusDevice, false, bDefault);
            }
        }

        /// <summary>
        /// Asks for confirmation unless bUseDefault is set. The sensor settings are changed only if
        /// changeProgramStepsForElectrolab succeeds; if WriteSteps fails, none of them are touched.
        /// ElectrolabConfig must already be set, because its registerMode chooses both the
        /// registers listed in the message and the steps written.
        /// </summary>
        public void ConfigureForElectrolab(byte modbusid, bool registerModeChanged, bool bUseDefault = false)
        {
            DialogResult confirmResult = DialogResult.No;
            if (bUseDefault)
            {
                confirmResult = DialogResult.Yes;
            }
            else
            {
                // registerModeChanged only changes the opening sentence; the list of settings that
                // follows is the same.
                String strMessage = "Are you sure that you want to configure the Sentinel for the Electrolab DLS2100?\n\n";
                if (registerModeChanged)
                {
                    strMessage = "The Electrolab DLS2100 register mode has changed. Do you want to configure the Sentinel for the sensor?\n\n";
                }

                // Device type 53 is told HIGH sensor mode plus a state change line, and every
                // other type is told LOW. This matches the branches applied further down.
                strMessage +=
                    "The following will be set:\n\n" +
                    "- Radio Mode: Sleeping\n" +
                    "- Checkin Interval: 2 minutes\n" +
                    "- Sensor On Time (sec): 0.25\n" +
                    (53 == theParent.configDeviceType ? "- Sensor Mode: HIGH\n" : ("- Sensor Mode: LOW\n")) +
                    (53 == theParent.configDeviceType ? "- State Change Checkin: On\n" : "") +
                    "- Program Steps:\n   Read Holding Registers\n";

                // Register mode 2 lists the 5000-range addresses, and any other mode value lists
                // the 3990-range ones. This mirrors how changeProgramStepsForElectrolab chooses
                // its steps.
                if (2 == ElectrolabConfig.registerMode)
                {
                    strMessage +=
                        "    5000: Float1 (Top Float)\n" +
                        "    5002: Float2 (Bottom Float)\n" +
                        "    5012: Temperature1\n" +
                        "    5030: Error Register\n" +
                        "    5032: Warnings Register";
                }
                else
                {
                    strMessage +=
                        "    3990: Float1 (Top Float)\n" +
                        "    3991: Float2 (Bottom Float)\n" +
                        "    3996: Temperature1\n" +
                        "    4005: Error Register\n" +
                        "    4006: Warnings Register";
                }

                confirmResult = MessageBox.Show(strMessage,
                    "Configure Sentinel for Electrolab DLS2100",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);
            }

            if (DialogResult.Yes == confirmResult)
            {
                if (changeProgramStepsForElectrolab(modbusid))
                {
                    // change radio mode to sleeping
                    radiomodebox.Text = renvoVik.strRadioMode[3];
                    // Each control change is followed at once by its setter, so the settings are
                    // sent one at a time in the order shown.
                    SET_RadioMode();

                    // change check in interval to 2 minutes
                    checkinbox.SelectedIndex = 1;
                    SET_CheckinInterval();

                    // change always on to unchecked
                    alwaysonsensor.Checked = false;

                    // change sensor on time to 0.25
                    sensoronbox.Text = "0.25";
                    setsensorontimeA();

                    // change sensor mode to HIGH (53) or LOW
                    if (53 == theParent.configDeviceType)
                    {
                        sensormodebox.SelectedIndex = 0; // HIGH
                    }
                    else
                    {
                        sensormodebox.SelectedIndex = 1; // LOW
                    }
                    // Runs after SelectedIndex has changed, so it acts on the newly chosen item.
                    setsensorpowermode();

                    // change state change checkin to on (53 only)
                    if (53 == theParent.configDeviceType)
                    {
                        statechangebox.SelectedIndex = 1; // ON
                        SET_StateChange();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the whole step table. clearCurrentData empties it, three read steps using
        /// function code 3 are added for the current register mode, and WriteSteps sends them. The
        /// result is WriteSteps' result, which decides whether ConfigureForElectrolab goes on to
        /// change the other settings.
        /// </summary>
        private bool changeProgramStepsForElectrolab(byte modbusid)
        {
            bool bSavedSteps = true;

            clearCurrentData();

            if (2 == ElectrolabConfig.registerMode)
            {
                // read holding register (3)
                // start address (5000)
                // number of addresses (4 - Float1, Float2)
                // modbus id (x)

                MBSTEP step = new MBSTEP(modbusid, 3, 5000, 4, 2, false);
                // In mode 2 the three steps read 4 + 2 + 4 = 10 registers: 5000-5003, 5012-5013
                // and 5030-5033.
                add_step(step);

                // start address (5012)
                // number of addresses (2 - Temperature1)
                // modbus id (x)
                step = new MBSTEP(modbusid, 3, 5012, 2, 2, false);
                add_step(step);

                // start address (5030)
                // number of addresses (4 - Error Register, Warnings Register)
                // modbus id (x)
                step = new MBSTEP(modbusid, 3, 5030, 4, 2, false);
                add_step(step);
            }
            else if (1 == ElectrolabConfig.registerMode)
            {
                // read holding register (3)
                // start address (3990)
                // number of addresses (2 - Top Float)
                // modbus id (x)
                MBSTEP step = new MBSTEP(modbusid, 3, 3990, 2, 4, false);
                // Mode 1 reads 3990-3991, 3996 and 4005-4006, which covers each address listed in
                // the confirmation text. It passes 4 as the fifth MBSTEP argument.
                add_step(step);

                // start address (3996)
                // number of addresses (1 - Temperature)
                // modbus id (x)
                step = new MBSTEP(modbusid, 3, 3996, 1, 4, false);
                add_step(step);

                // start address (4005)
                // number of addresses (2 - Error Register)
                // modbus id (x)
                step = new MBSTEP(modbusid, 3, 4005, 2, 4, false);
                add_step(step);
            }
            else
            {
                // read holding register (3)
                // start address (3990)
                // number of addresses (2) - Top Float
                // modbus id (x)
                MBSTEP step = new MBSTEP(modbusid, 3, 3990, 2, 2, false);
                // Any register mode other than 1 or 2 lands here. It uses the same addresses and
                // counts as mode 1 but passes 2 as the fifth MBSTEP argument.
                add_step(step);

                // start address (3996)
                // number of addresses (1) - Temperature
                // modbus id (x)
                step = new MBSTEP(modbusid, 3, 3996, 1, 2, false);
                add_step(step);

                // start address (4005)
                // number of addresses (2) - Error Register
                // modbus id (x)
                step = new MBSTEP(modbusid, 3, 4005, 2, 2, false);
                add_step(step);
            }

            // write steps
            if (!WriteSteps())
            {
                bSavedSteps = false;
            }

            return bSavedSteps;
        }

        /// <summary>
        /// Unlike ConfigureForElectrolabDLS2100ToolStripMenuItem_Click, this shows the
        /// register-mode dialog and applies the configuration while the sensor is still powered.
        /// Power goes back off only after ConfigureForElectrolab returns. A Yes result passes
        /// registerModeChanged as true, which changes the confirmation wording.
        /// </summary>
        private void ElectrolabDLS2100ConfigurationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool turnOffPower = false;
            if (!sensorOn)
            {
                do_sensorpower_click();
                turnOffPower = true;
            }
            ElectrolabConfig = new frmGW_config_electrolab(this, theParent, lastDevType);
            DialogResult result = ElectrolabConfig.ShowDialog();
            if (DialogResult.Yes == result)
            {
                ConfigureForElectrolab((byte)theParent.configModbusDevice, true);
            }
            if (turnOffPower)
            {
                do_sensorpower_click();
            }
        }

        /// <summary>
        /// Powers the sensor only when it is off and sensorOnTime is non-zero, and never switches
        /// it back off here. The register editor is created on first use and then reshown each
        /// time, always with the Modbus device and device type it was created with.
        /// </summary>
        private void modbusRegistersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // turn on the sensor if it is off
            if (!sensorOn && sensorOnTime != 0)
            {
                do_sensorpower_click();
            }

            if (null == mbedit)
            {
                mbedit = new frmGW_mbedit(theParent, (byte)theParent.configModbusDevice, lastDevType);
            }
            mbedit.Show();
        }

        /// <summary>
        /// Maps the selected list position to a code: positions 0-7 give 1, 2, 4, 8, 16, 32, 48 and
        /// 96. With no selection (index -1) or any other index, the box resets to position 3 and 8
        /// is returned, so callers always get a listed code.
        /// </summary>
        private int fetch_baudbox()
        {
            switch (baudbox.SelectedIndex)
            {
                case 0:
                    return 1;
                case 1:
                    return 2;
                case 2:
                    return 4;
                case 3:
                    return 8;
                case 4:
                    return 16;
                case 5:
                    return 32;
                case 6:
                    return 48;
                case 7:
                    return 96;
            }
            baudbox.SelectedIndex = 3;
            return 8;
        }

        /// <summary>
        /// The reverse of fetch_baudbox: for example, 48 selects position 6, and any unlisted code
        /// falls back to position 3. The ncconfiglist summary row then shows the box's display
        /// text, not the raw code.
        /// </summary>
        private void fill_baudbox(int baud)
        {
            switch (baud)
            {
                case 1:
                    baudbox.SelectedIndex = 0;
                    break;
                case 2:
                    baudbox.SelectedIndex = 1;
                    break;
                case 4:
                    baudbox.SelectedIndex = 2;
                    break;
                case 8:
                    baudbox.SelectedIndex = 3;
                    break;
                case 16:
                    baudbox.SelectedIndex = 4;
                    break;
                case 32:
                    baudbox.SelectedIndex = 5;
                    break;
                case 48:
                    baudbox.SelectedIndex = 6;
                    break;
                case 96:
                    baudbox.SelectedIndex = 7;
                    break;
                default:
                    baudbox.SelectedIndex = 3;
                    break;
            }
            // The first time there is no row, so it is added; later calls update its second column
            // in place.
            ListViewItem item = ncconfiglist.FindItemWithText("Modbus Baud Rate");
            if (null == item)
                ncconfiglist.Items.Add("Modbus Baud Rate").SubItems.Add(baudbox.Text);
            else
                item.SubItems[1].Text = baudbox.Text;
        }

        /// <summary>
        /// Works the same way as fetch_baudbox but with twelve codes. An invalid selection resets
        /// to position 0 and returns 0.
        /// </summary>
        private int fetch_uartbox()
        {
            switch (uartbox.SelectedIndex)
            {
                case 0:
                    return 0;
                case 1:
                    return 192;
                case 2:
                    return 128;
                case 3:
                    return 16;
                case 4:
                    return 208;
                case 5:
                    return 144;
                case 6:
                    return 8;
                case 7:
                    return 200;
                case 8:
                    return 136;
                case 9:
                    return 24;
                case 10:
                    return 216;
                case 11:
                    return 152;
            }
            uartbox.SelectedIndex = 0;
            return 0;
        }

        /// <summary>
        /// The reverse of fetch_uartbox: for example, 136 selects position 8. Unlisted codes select
        /// position 0, which fetch_uartbox reads back as 0.
        /// </summary>
        private void fill_uartbox(int uart)
        {
            switch (uart)
            {
                case 0:
                    uartbox.SelectedIndex = 0;
                    break;
                case 192:
                    uartbox.SelectedIndex = 1;
                    break;
                case 128:
                    uartbox.SelectedIndex = 2;
                    break;
                case 16:
                    uartbox.SelectedIndex = 3;
                    break;
                case 208:
                    uartbox.SelectedIndex = 4;
                    break;
                case 144:
                    uartbox.SelectedIndex = 5;
                    break;
                case 8:
                    uartbox.SelectedIndex = 6;
                    break;
                case 200:
                    uartbox.SelectedIndex = 7;
                    break;
                case 136:
                    uartbox.SelectedIndex = 8;
                    break;
                case 24:
                    uartbox.SelectedIndex = 9;
                    break;
                case 216:
                    uartbox.SelectedIndex = 10;
                    break;
                case 152:
                    uartbox.SelectedIndex = 11;
                    break;
                default:
                    uartbox.SelectedIndex = 0;
                    break;
            }
            ListViewItem item = ncconfiglist.FindItemWithText("Modbus UART Rate");
            if (null == item)
                ncconfiglist.Items.Add("Modbus UART Rate").SubItems.Add(uartbox.Text);
            else
                item.SubItems[1].Text = uartbox.Text;
        }

        /// <summary>
        /// Positions 0-5 give 10 to 60 in steps of 10, and no selection resets to position 1 and
        /// returns 20. These are one fiftieth of the millisecond values fill_cmdtimeout matches.
        /// For example, position 2 is filled from 1500 but fetched as 30, and 30 given to
        /// fill_cmdtimeout would select its default.
        /// </summary>
        private int fetch_cmdtimeout()
        {
            switch (cmdtimeout.SelectedIndex)
            {
                case 0:
                    return 10;
                case 1:
                    return 20;
                case 2:
                    return 30;
                case 3:
                    return 40;
                case 4:
                    return 50;
                case 5:
                    return 60;
            }
            cmdtimeout.SelectedIndex = 1;
            return 20;
        }

        /// <summary>
        /// Takes milliseconds: 500 to 3000 in steps of 500 map to positions 0-5. Any other value
        /// selects position 1, the one matched by 1000.
        /// </summary>
        private void fill_cmdtimeout(int timeout)
        {
            switch (timeout)
            {
                case 500:
                    cmdtimeout.SelectedIndex = 0;
                    break;
                case 1000:
                    cmdtimeout.SelectedIndex = 1;
                    break;
                case 1500:
                    cmdtimeout.SelectedIndex = 2;
                    break;
                case 2000:
                    cmdtimeout.SelectedIndex = 3;
                    break;
                case 2500:
                    cmdtimeout.SelectedIndex = 4;
                    break;
                case 3000:
                    cmdtimeout.SelectedIndex = 5;
                    break;
                default:
                    cmdtimeout.SelectedIndex = 1;
                    break;
            }
            ListViewItem item = ncconfiglist.FindItemWithText("Command Timeout (ms)");
            if (null == item)
                ncconfiglist.Items.Add("Command Timeout (ms)").SubItems.Add(cmdtimeout.Text);
            else
                item.SubItems[1].Text = cmdtimeout.Text;
        }

        /// <summary>
        /// Positions 0-8 give 1, 2, 3, 4, 5, 10, 20, 30 and 40, again one fiftieth of the
        /// millisecond values fill_cmdpause matches. For example, position 5 is filled from 500 but
        /// fetched as 10. No selection resets to position 1 and returns 2.
        /// </summary>
        private int fetch_cmdpause()
        {
            switch (cmdpause.SelectedIndex)
            {
                case 0:
                    return 1;
                case 1:
                    return 2;
                case 2:
                    return 3;
                case 3:
                    return 4;
                case 4:
                    return 5;
                case 5:
                    return 10;
                case 6:
                    return 20;
                case 7:
                    return 30;
                case 8:
                    return 40;
            }
            cmdpause.SelectedIndex = 1;
            return 2;
        }

        /// <summary>
        /// Takes milliseconds. Unlisted values such as 300 select position 1, the one matched by
        /// 100.
        /// </summary>
        private void fill_cmdpause(int pause)
        {
            switch (pause)
            {
                case 50:
                    cmdpause.SelectedIndex = 0;
                    break;
                case 100:
                    cmdpause.SelectedIndex = 1;
                    break;
                case 150:
                    cmdpause.SelectedIndex = 2;
                    break;
                case 200:
                    cmdpause.SelectedIndex = 3;
                    break;
                case 250:
                    cmdpause.SelectedIndex = 4;
                    break;
                case 500:
                    cmdpause.SelectedIndex = 5;
                    break;
                case 1000:
                    cmdpause.SelectedIndex = 6;
                    break;
                case 1500:
                    cmdpause.SelectedIndex = 7;
                    break;
                case 2000:
                    cmdpause.SelectedIndex = 8;
                    break;
                default:
                    cmdpause.SelectedIndex = 1;
                    break;
            }
            ListViewItem item = ncconfiglist.FindItemWithText("Command Pause (ms)");
            if (null == item)
                ncconfiglist.Items.Add("Command Pause (ms)").SubItems.Add(cmdpause.Text);
            else
                item.SubItems[1].Text = cmdpause.Text;
        }

        /// <summary>
        /// Device types 45 and 53 use the single ID in modbusidbox for every step and ignore the
        /// row; other types read column 0. Text that does not parse as a byte gives 0xFF. This
        /// includes an empty or null cell and numbers above 255 such as 300.
        /// </summary>
        private byte fetch_ModbusId(DataGridViewRow row)
        {
            byte modbusid;
            if (45 == theParent.configDeviceType ||
                53 == theParent.configDeviceType)
            {
                modbusid = fetch_ModbusId();
            }
            else
            {
                if (!byte.TryParse(row.Cells[0].Value?.ToString(), out modbusid))
                    modbusid = 0xFF;
            }
            return modbusid;
        }

        private byte fetch_ModbusId()
        {
            byte modbusid;
            if (!byte.TryParse(modbusidbox.Text, out modbusid))
                modbusid = 0xFF;
            return modbusid;
        }

        /// <summary>
        /// Writes column 0 only for device types other than 45 and 53, since those use modbusidbox.
        /// The text is stored even when invalid so it stays visible. It is coloured red if it does
        /// not parse or if step.modbusIdIsValid rejects it.
        /// </summary>
        private void fill_ModbusIdStr(DataGridViewRow row, string strModbusId)
        {
            if (45 != theParent.configDeviceType &&
                53 != theParent.configDeviceType)
            {
                // Clearing bAllowEventHandler stops dgvProgramSteps_CellValueChanged from reacting
                // to this write. Each grid fill_* helper follows the same pattern: set false,
                // write, set true.
                bAllowEventHandler = false;

                row.Cells[0].Value = strModbusId;
                byte modbusid;
                if (!byte.TryParse(strModbusId, out modbusid))
                {
                    row.Cells[0].Style.ForeColor = Color.Red;
                }
                else
                {
                    if (!step.modbusIdIsValid(modbusid))
                    {
                        row.Cells[0].Style.ForeColor = Color.Red;
                    }
                    else
                    {
                        row.Cells[0].Style.ForeColor = Color.Black;
                    }
                }

                bAllowEventHandler = true;
            }
        }

        /// <summary>
        /// The code is the cell value's 1-based position in funcCodeComboBox.Items, so the fifth
        /// item gives 5. A value that is not in the list gives index -1, and the code falls back to
        /// 3.
        /// </summary>
        private byte fetch_FuncCode(DataGridViewRow row)
        {
            int index = funcCodeComboBox.Items.IndexOf(row.Cells[1].Value);
            byte funcCode = (byte)(index + 1);
            if (-1 == index) funcCode = 3;
            return funcCode;
        }

        /// <summary>
        /// Subtracting 1 turns the code back into a list position, so funcCode must be from 1 to
        /// the item count or the Items indexer throws. functionCodeChanged is called directly
        /// because the change handler is switched off during this write.
        /// </summary>
        private void fill_FuncCode(DataGridViewRow row, byte funcCode)
        {
            bAllowEventHandler = false;

            int index = funcCode - 1;
            row.Cells[1].Value = funcCodeComboBox.Items[index];
            row.Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;

            functionCodeChanged(row);

            bAllowEventHandler = true;
        }

        /// <summary>
        /// Stores the text without checking it against the list. fetch_FuncCode later treats text
        /// that is not a list item as code 3.
        /// </summary>
        private void fill_FuncCodeStr(DataGridViewRow row, string strFuncCode)
        {
            bAllowEventHandler = false;
            
            row.Cells[1].Value = strFuncCode;
            row.Cells[1].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            functionCodeChanged(row);

            bAllowEventHandler = true;
        }

        /// <summary>
        /// Turns a zero-based address into its one-based display form; regAddrDecrement does the
        /// reverse. 65536 marks an invalid address and passes through both unchanged. Here
        /// SENSOR_ALWAYS_ON_WAIT_TIME wraps to 0, and regAddrDecrement maps 0 back to it, so the
        /// pair round-trips (stored 0 shows as 1, and 1 is stored as 0).
        /// </summary>
        private uint regAddrIncrement(uint addr)
        {
            if (65536u != addr)
            {
                if (SENSOR_ALWAYS_ON_WAIT_TIME == addr)
                {
                    addr = 0;
                }
                else
                {
                    addr++;
                }
            }
            return addr;
        }

        private uint regAddrDecrement(uint addr)
        {
            if (65536u != addr)
            {
                if (0 == addr)
                {
                    addr = SENSOR_ALWAYS_ON_WAIT_TIME;
                }
                else
                {
                    addr--;
                }
            }
            return addr;
        }

        /// <summary>
        /// Returns column 2 as a zero-based address, so in one-based mode "100" gives 99.
        /// uint.TryParse leaves 0 in regaddr when it fails, which is why the else branch puts back
        /// 65536. A number that parses but fails regAddrIsValid is returned as typed, with no
        /// adjustment.
        /// </summary>
        private uint fetch_RegAddr(DataGridViewRow row)
        {
            uint regaddr = 65536u;
            if (uint.TryParse(row.Cells[2].Value?.ToString(), out regaddr))
            {
                if (step.regAddrIsValid(regaddr))
                {
                    if (rbOneBased.Checked)
                    {
                        regaddr = regAddrDecrement(regaddr);
                    }
                }
            }
            else
                regaddr = 65536u;
            return regaddr;
        }

        /// <summary>
        /// Takes a zero-based address and adds 1 for one-based display, so stored 99 appears as
        /// 100. Text that does not parse or is invalid is written unchanged and coloured red.
        /// </summary>
        private void fill_RegAddrStr(DataGridViewRow row, string strAddr)
        {
            bAllowEventHandler = false;

            uint uRegAddr;
            if (uint.TryParse(strAddr, out uRegAddr)) 
            {
                if (step.regAddrIsValid(uRegAddr))
                {
                    if (rbOneBased.Checked)
                    {
                        uRegAddr = regAddrIncrement(uRegAddr);
                    }
                    row.Cells[2].Value = uRegAddr.ToString();
                    row.Cells[2].Style.ForeColor = Color.Black;
                }
                else
                {
                    row.Cells[2].Value = strAddr;
                    row.Cells[2].Style.ForeColor = Color.Red;
                }
            }
            else
            {
                row.Cells[2].Value = strAddr;
                row.Cells[2].Style.ForeColor = Color.Red;
            }

            bAllowEventHandler = true;
        }

        /// <summary>
        /// 65536 marks a missing or unparseable count, just as fetch_RegAddr does for addresses.
        /// </summary>
        private uint fetch_RegCount(DataGridViewRow row)
        {
            uint regcount;
            if (!uint.TryParse(row.Cells[3].Value?.ToString(), out regcount))
                regcount = 65536u;
            return regcount;
        }

        private void fill_RegCountStr(DataGridViewRow row, string strCount)
        {
            // A read-only count cell keeps its current value and colour.
            if (!row.Cells[3].ReadOnly)
            {
                bAllowEventHandler = false;

                row.Cells[3].Value = strCount;
                
                uint regcount;
                Color clr = Color.Black;
                if (!uint.TryParse(row.Cells[3].Value?.ToString(), out regcount))
                {
                    clr = Color.Red;
                }
                else
                {
                    if (!step.regCountIsValid(regcount))
                    {
                        clr = Color.Red;
                    }
                    else
                    {
                        // Function code 5 only accepts a count of 0 or 1, so a count the validator
                        // allows, such as 2, is still red. fetch_FuncCode reads column 1, so the
                        // function code must already be in the row.
                        if((5 == fetch_FuncCode(row)) &&
                           (0 != regcount) &&
                           (1 != regcount))
                        {
                            clr = Color.Red;
                        }
                    }
                }

                row.Cells[3].Style.ForeColor = clr;

                bAllowEventHandler = true;
            }
        }

        /// <summary>
        /// Reads back the text fill_StepStatus writes to column 5. Any other text, including an
        /// empty or null cell, gives UNKNOWN.
        /// </summary>
        private MBSTEP.STATUS fetch_StepStatus(DataGridViewRow row)
        {
            MBSTEP.STATUS status = MBSTEP.STATUS.UNKNOWN;
            if ("Saved" == row.Cells[5].Value?.ToString())
            {
                status = MBSTEP.STATUS.SAVED;
            }
            else if ("Not Saved" == row.Cells[5].Value?.ToString())
            {
                status = MBSTEP.STATUS.UNSAVED;
            }
            return status;
        }

        public void fill_StepStatus(DataGridViewRow row, MBSTEP.STATUS status)
        {
            bAllowEventHandler = false;

            // UNKNOWN and any status not listed clear the cell and use black, and UNSAVED is shown
            // in blue.
            switch (status)
            {
                case MBSTEP.STATUS.UNKNOWN:
                default:
                    row.Cells[5].Value = "";
                    row.Cells[5].Style.ForeColor = Color.Black;
                    break;
                case MBSTEP.STATUS.SAVED:
                    row.Cells[5].Style.ForeColor = Color.Black;
                    row.Cells[5].Value = "Saved";
                    break;
                case MBSTEP.STATUS.UNSAVED:
                    row.Cells[5].Style.ForeColor = Color.Blue;
                    row.Cells[5].Value = "Not Saved";
                    break;
            }

            bAllowEventHandler = true;
        }

        /// <summary>
        /// Order matters. The function code goes in before the count because fill_RegCountStr
        /// checks it for the code-5 rule, and stepsUpdateStatus runs last so it sees the finished
        /// row. rowIndex must already exist in dgvProgramSteps.Rows.
        /// </summary>
        private void fill_stepData(int rowIndex, MBSTEP step)
        {
            DataGridViewRow row = this.dgvProgramSteps.Rows[rowIndex];            
            fill_ModbusIdStr(row, step.strModbusId);            
            fill_FuncCode(row, (byte)step.FuncCode);           
            fill_RegAddrStr(row, step.strRegAddr);            
            fill_RegCountStr(row, step.strRegCount);
            stepsUpdateStatus(row);
        }

        /// <summary>
        /// These button handlers only delegate. Read calls getAllParameters, Write calls
        /// WriteSteps, and load and save exchange the table with .mbc files.
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            getAllParameters();
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            WriteSteps();
        }

        private void btnLoadSteps_Click(object sender, EventArgs e)
        {
            loadModbusSteps();
        }

        private void btnSaveSteps_Click(object sender, EventArgs e)
        {
            saveModbusSteps();
        }

        /// <summary>
        /// Opens the chosen file through the shared Config and openConfig fields and passes the
        /// reader to readConfig. Any exception from opening or reading appears in ncconfiglabel
        /// instead of being thrown, and cancelling the dialog does nothing.
        /// </summary>
        private void loadModbusSteps()
        {
            openConfigDialog.FileName = "";
            openConfigDialog.InitialDirectory = frmMain.ModbusDir;
            openConfigDialog.Filter = "Modbus Configuration File (*.mbc)|*.mbc";
            if (openConfigDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    openConfigRoot = openConfigDialog.FileName;
                    Config = new FileStream(openConfigRoot, FileMode.Open, FileAccess.Read);
                    openConfig = new StreamReader(Config);
                    readConfig(openConfig);
                    openConfig.Close();
                    Config.Close();
                }
                catch (Exception ex)
                {
                    ncconfiglabel.Text = ex.Message;
                }
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file of the same name, so saving over a file
        /// replaces its contents. writeConfig writes the table, and errors go to ncconfiglabel.
        /// </summary>
        private void saveModbusSteps()
        {
            saveConfigDialog.FileName = "";
            saveConfigDialog.InitialDirectory = frmMain.ModbusDir;
            saveConfigDialog.Filter = "Modbus Configuration File (*.mbc)|*.mbc";
            if (saveConfigDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    saveConfigRoot = saveConfigDialog.FileName;
                    Config = new FileStream(saveConfigRoot, FileMode.Create, FileAccess.Write);
                    saveConfig = new StreamWriter(Config);
                    writeConfig(saveConfig);
                    saveConfig.Close();
                    Config.Close();
                }
                catch (Exception ex)
                {
                    ncconfiglabel.Text = ex.Message;
                }
            }
        }

        /// <summary>
        /// Asks only when count_programsteps reports at least one step, with No as the default
        /// button. An empty table is left alone without a prompt.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            if (0 < count_programsteps())
            {
                DialogResult confirmResult = MessageBox.Show("Are you sure you want to delete all program steps in the table?", 
                                                             "Confirm Deletion",
                                                             MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Question,
                                                             MessageBoxDefaultButton.Button2);
                if (DialogResult.Yes == confirmResult)
                {
                    stepsClearData();
                }
            }
        }

        /// <summary>
        /// Attaches the context menu whenever the click happens while cells are selected. Nothing
        /// here removes it afterwards.
        /// </summary>
        private void dgvProgramSteps_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dgvProgramSteps.SelectedCells.Count > 0)
            {
                dgvProgramSteps.ContextMenuStrip = this.contextMenuStripMB;
            }
        }

        /// <summary>
        /// Copies first, so the clipboard holds the values before they are blanked. With events
        /// off, each row's status is refreshed directly through stepsUpdateStatus, once per
        /// selected cell in that row.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
            bAllowEventHandler = false;
            foreach (DataGridViewCell cell in dgvProgramSteps.SelectedCells)
            {
                cell.Value = string.Empty;
                stepsUpdateStatus(cell.OwningRow);
            }
            bAllowEventHandler = true;
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteClipboardValue();
        }

        /// <summary>
        /// GetClipboardContent returns null when there is nothing to copy, and the clipboard then
        /// keeps its old contents.
        /// </summary>
        private void CopyToClipboard()
        {
            //Copy to clipboard
            DataObject dataObj = dgvProgramSteps.GetClipboardContent();
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);
        }
 
        /// <summary>
        /// Pastes tab- and newline-separated text so its first value lands on the top-left selected
        /// cell, with events off and each row's status refreshed as it goes. Values that fall past
        /// the last column or row are dropped, and enableRow is called for every pasted row that
        /// exists in the grid.
        /// </summary>
        private void PasteClipboardValue()
        {
            //Show Error if no cell is selected
            if (dgvProgramSteps.SelectedCells.Count == 0)
            {
                MessageBox.Show("Please select a cell", "Paste", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            
            //Get the starting Cell
            DataGridViewCell startCell = GetStartCell(dgvProgramSteps);
            //Get the clipboard value in a dictionary
            Dictionary<int, Dictionary<int, string>> cbValue = ClipBoardValues(Clipboard.GetText());
            
            bAllowEventHandler = false;
            int iRowIndex = startCell.RowIndex;
            foreach (int rowKey in cbValue.Keys)
            {
                int iColIndex = startCell.ColumnIndex;
                foreach (int cellKey in cbValue[rowKey].Keys)
                {
                    //Check if Modbus ID column
                    if (iColIndex == 0)
                    {
                        // For device types 45 and 53 the ID column is not used per row, so a value
                        // landing on column 0 moves right. For example, pasting 1, 3, 100 at
                        // column 0 puts them in columns 1, 2 and 3.
                        if (45 == theParent.configDeviceType ||
                            53 == theParent.configDeviceType)
                        {
                            iColIndex++;
                        }
                    }
                    if (iColIndex <= dgvProgramSteps.Columns.Count - 1 && iRowIndex <= dgvProgramSteps.Rows.Count - 1)
                    {
                        DataGridViewCell cell = dgvProgramSteps[iColIndex, iRowIndex];
                        cell.Value = cbValue[rowKey][cellKey];
                        stepsUpdateStatus(cell.OwningRow);
                    }
                    iColIndex++;
                }

                // Stops once the row index has moved past the grid, so enableRow only ever gets a
                // row that exists.
                if (iRowIndex > dgvProgramSteps.Rows.Count - 1)
                    break;
                DataGridViewRow row = dgvProgramSteps.Rows[iRowIndex];
                enableRow(row, true);
                iRowIndex++;
            }
            bAllowEventHandler = true;
        }
 
        //Get the starting Cell of the Paste. Starting cell is the top left corner cell 
        private DataGridViewCell GetStartCell(DataGridView dgView)
        {
            //no cell selected. Might ne possible if all columns are hidden
            if (dgView.SelectedCells.Count == 0) return null;
 
            // Row and column minimums are found separately, so the result need not be a selected
            // cell. For example, if (row 2, col 0) and (row 0, col 3) are selected, the start is
            // (row 0, col 0).
            int rowIndex = dgView.Rows.Count - 1;
            int colIndex = dgView.Columns.Count - 1;
 
            //Loop through each selected cells to get the lowest values for row index and column index
            foreach (DataGridViewCell dgvSelectedCell in dgView.SelectedCells)
            {
                if (dgvSelectedCell.RowIndex < rowIndex) rowIndex = dgvSelectedCell.RowIndex;
                if (dgvSelectedCell.ColumnIndex < colIndex) colIndex = dgvSelectedCell.ColumnIndex;
            }
            return dgView[colIndex, rowIndex];
        }
 
        //Convert the clipboard value into a dictionary where key is the Row Index and Value is another dictionary. For the inner dictionary the key is the Column Index and Value is the Clipboad value
        //Assuming that number of columns in each row is same.
        private Dictionary<int, Dictionary<int, string>> ClipBoardValues(string clipboardValue)
        {
            //Dictionary to Store the Final Value
            Dictionary<int, Dictionary<int, string>> copyValues = new Dictionary<int, Dictionary<int, string>>();
 
            //Split the value by the new line to get all the rows
            String[] lines = clipboardValue.Split('\n');
 
            // Every line becomes a row, even an empty one. Text ending in a newline therefore
            // yields a final row holding one empty value, which the paste writes into the start
            // column of the next row.
            for (int iRow = 0; iRow <= lines.Length - 1; iRow++)
            {
                //Add the inner dictionary
                copyValues[iRow] = new Dictionary<int, string>();
                //Split the row by tab to get all the columns
                String[] lineContent = lines[iRow].Split('\t');
                //Check if no content is there then make the value empty
                if (lineContent.Length == 0)
                {
                    copyValues[iRow][0] = string.Empty;
                }
                else
                {
                    for (int iCol = 0; iCol <= lineContent.Length - 1; iCol++)
                    {
                        copyValues[iRow][iCol] = lineContent[iCol];
                    }
                }
            }
            return copyValues;
        }
 
        /// <summary>
        /// Ctrl+C, Ctrl+X and Ctrl+V reuse the menu handlers. Delete and Backspace blank the
        /// selected cells without switching events off, so dgvProgramSteps_CellValueChanged runs
        /// for each change; cut blanks cells with events off.
        /// </summary>
        private void dgvProgramSteps_KeyDown(object sender, KeyEventArgs e)
        {
            //Copy
            if (e.Control && e.KeyCode == Keys.C)
            {
                copyToolStripMenuItem_Click(sender, e);
                return;
            }

            //Cut
            if (e.Control && e.KeyCode == Keys.X)
            {
                cutToolStripMenuItem_Click(sender, e);
                return;
            }

            //Paste
            if (e.Control && e.KeyCode == Keys.V)
            {
                pasteToolStripMenuItem_Click(sender, e);
                return;
            }

            //Check Delete Key
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                foreach (var cell in this.dgvProgramSteps.SelectedCells)
                    ((DataGridViewCell)cell).Value = string.Empty;
                return;
            }
        }

        private void dgvProgramSteps_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Errors raised while formatting a value or measuring its preferred size are cancelled
            // quietly. Any other data error, such as a failed commit, shows "Data Error" in
            // ncconfiglabel.
            if ((e.Context & (DataGridViewDataErrorContexts.Formatting | DataGridViewDataErrorContexts.PreferredSize)) == 0)             
                ncconfiglabel.Text = "Data Error";
            else
                e.Cancel = true;
        }

        /// <summary>
        /// Checks the edited column and refreshes the row status, but only for user edits, since
        /// fill_* helpers, cut and paste clear bAllowEventHandler first. It uses CurrentRow and
        /// CurrentCell rather than the event's indices. Rows whose bRowEnabled entry is false are
        /// ignored.
        /// </summary>
        private void dgvProgramSteps_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (bAllowEventHandler)
            {
                if (null == dgvProgramSteps.CurrentRow)
                    return;

                DataGridViewRow row = this.dgvProgramSteps.Rows[dgvProgramSteps.CurrentRow.Index];
                int col = this.dgvProgramSteps.CurrentCell.ColumnIndex;

                if (bRowEnabled[row.Index])
                {
                    if (dgvProgramSteps.CurrentCell.ColumnIndex == 0) // Modbus ID
                    {
                        // For device types 45 and 53, fetch_ModbusId(row) reads modbusidbox, not
                        // this cell.
                        if (step.modbusIdIsValid(fetch_ModbusId(row)))
                        {
                            row.Cells[col].Style.ForeColor = Color.Black;
                        }
                        else
                        {
                            row.Cells[col].Style.ForeColor = Color.Red;
                        }

                        stepsUpdateStatus(row);
                    }
                    else if (dgvProgramSteps.CurrentCell.ColumnIndex == 1) //Function Code
                    {
                        functionCodeChanged(row);

                        stepsUpdateStatus(row);
                    }
                    else if (dgvProgramSteps.CurrentCell.ColumnIndex == 2) // Starting Address
                    {
                        // fetch_RegAddr has already turned a one-based entry into zero-based, or
                        // into 65536 for unparseable text, before the check.
                        if (step.regAddrIsValid(fetch_RegAddr(row)))
                        {
                            row.Cells[col].Style.ForeColor = Color.Black;
                        }
                        else
                        {
                            row.Cells[col].Style.ForeColor = Color.Red;
                        }

                        stepsUpdateStatus(row);
                    }
                    else if (dgvProgramSteps.CurrentCell.ColumnIndex == 3) // Number of Addresses
                    {
                        // Uses the same count rule as fill_RegCountStr: under function code 5, any
                        // count other than 0 or 1 is shown red even when regCountIsValid accepts
                        // it.
                        uint regCount = fetch_RegCount(row);
                        if (step.regCountIsValid(regCount))
                        {
                            if ((5 == fetch_FuncCode(row)) &&
                                (0 != regCount) &&
                                (1 != regCount))
                            {
                                row.Cells[col].Style.ForeColor = Color.Red;
                            }
                            else
                            {
                                row.Cells[col].Style.ForeColor = Color.Black;
                            }
                        }
                        else
                        {
                            row.Cells[col].Style.ForeColor = Color.Red;
                        }

                        stepsUpdateStatus(row);
                    }

                    // A row that is not blank after any edit to it enables the row below, so
                    // editable rows are added one at a time as steps are entered.
                    if (!rowIsBlank(row))
                    {
                        // enable next row
                        enableNextRow(row);
                    }
                }                
            }
        } // dgvProgramSteps_CellValueChanged
    } //frmGW_ota_config
} //SyreMex
