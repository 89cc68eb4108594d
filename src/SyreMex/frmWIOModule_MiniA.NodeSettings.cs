/*
 * Reads and writes a module's configuration over a serial port or a remote link, and tracks which
 * form fields differ from the values last read. RefreshInfo runs a fixed chain of GET_ reads and
 * calls FILL_ methods to copy the results into controls. ApplyAllSettings reads first, then sends
 * a SET_ write only for a field whose HASCHANGED_ check is true, and finally refreshes. Edit
 * handlers colour a field red when it is invalid, yellow when it has changed, and window colour
 * when it matches. setBackColor counts the yellow fields so it can highlight the apply button, and
 * the bRefreshing and bDoneInit flags stop handlers from recolouring while controls are being
 * filled or before setup is done.
 */
using System;
using System.Diagnostics;
using System.Configuration;
using System.IO.Ports;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using System.Drawing;
using SyreMex.Properties;

namespace SyreMex
{
    /// <summary>
    /// a Form to perform WIOModule configuration via modbus protocol.
    /// </summary>
    public partial class frmWIOModule_MiniA : System.Windows.Forms.Form, IToolkitForm, ImportExport_PrimarySettings
    {
        /// <summary>
        /// Runs a refresh inside a modal busy-wait dialog and returns that dialog's success flag.
        /// Remote configuration takes priority over an open serial port; with neither available,
        /// nothing runs and false is returned. bRefreshing stays true for as long as the dialog is
        /// open, so edit handlers fired by FILL_ methods skip their colouring while the controls
        /// are loaded.
        /// </summary>
        protected internal bool RefreshInfo_BusyWait()
        {
            if (bRemoteConfig)
            {
                bRefreshing = true;
                busyWait = new frmBusyWait(this, new frmBusyWait.WorkDelegate(RC_RefreshInfo));
                busyWait.ShowDialog();
                bRefreshing = false;
                return busyWait.WasSuccessful;
            }
            else if (serialPort?.IsOpen ?? false)
            {
                bRefreshing = true;
                busyWait = new frmBusyWait(this, new frmBusyWait.WorkDelegate(RefreshInfo));
                busyWait.ShowDialog();
                bRefreshing = false;
                return busyWait.WasSuccessful;
            }
            return false;
        }

        /// <summary>
        /// Reads every setting over the serial port in a fixed order and stops at the first step
        /// that fails. A failed step writes its own message to the status label, resets curCommand
        /// to NONE and returns false, so the later reads are skipped and their controls keep what
        /// they held. A successful step calls its FILL_ methods. A closed or null port returns
        /// false without touching any control.
        /// </summary>
        public bool RefreshInfo()
        {
            if (serialPort?.IsOpen ?? false)
            {
                // Sets the second column of every configuration-list row to Unknown before any
                // read starts; with zero rows the loop does nothing.
                for (int i = 0; i < configlist.Items.Count; i++)
                {
                    configlist.Items[i].SubItems[1].Text = "Unknown";
                }

                if (GET_Info())
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    // Only this first step tells an abort from a timeout, by checking whether
                    // curCommand was left at ABORT. Every later step reports any failure as a
                    // timeout.
                    if (frmWIOModule_MiniA.WIOMCommand.ABORT == curCommand)
                    {
                        mbstatuslabel.Text = "Process was aborted";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting version numbers";
                    }
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                if (GET_ModbusId())
                {
                    mbstatuslabel.Text = "Success";
                    FILL_ModbusId();
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting node ID";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                if (GET_NodeName())
                {
                    mbstatuslabel.Text = "Success";
                    FILL_NodeName();
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting node name";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                if (GET_Passphrase())
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting encryption key";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                if (GET_RadioSettings())
                {
                    mbstatuslabel.Text = "Success";
                    FILL_RadioNetwork();
                    FILL_RadioGroup();
                    FILL_RadioMode();
                    FILL_RadioRange();
                    FILL_Encryption();
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting radio settings";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                if (GET_CheckinInterval())
                {
                    mbstatuslabel.Text = "Success";
                    FILL_Checkin();
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting checkin interval";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                // The result of the scale-settings read is not checked here. The SCALE_SHOW_ALL
                // command that follows decides whether this step fails, and on success
                // FILL_ScaleValues fills the controls.
                GET_ScaleSettings();
                mbstatuslabel.Text = "Getting analog scale data...";

                if (mbcommand(frmWIOModule_MiniA.WIOMCommand.SCALE_SHOW_ALL, "scale", 5))
                {
                    mbstatuslabel.Text = "Success";
                    FILL_ScaleValues();
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting analog scale data";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                GET_ScaleAdjust();

                if (mbcommand(frmWIOModule_MiniA.WIOMCommand.SCALE_ADJ_SHOW_ALL, "scale adjust", 5))
                {
                    mbstatuslabel.Text = "Success";
                    FILL_ScaleAdjust();
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting analog scale data";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                if (GET_StateChangeCheckin())
                {
                    mbstatuslabel.Text = "Success";
                    FILL_StateChangeCheckin();
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting state change checkin mode";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                if (GET_FailsafeComm())
                {
                    mbstatuslabel.Text = "Success";
                    FILL_FailsafeComm();
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting communication failsafe timer";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                if (GET_FailSafeMsg())
                {
                    mbstatuslabel.Text = "Success";
                    FILL_FailsafeMsg();
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting message failsafe timer";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                // Applies the mode-dependent enable states once the radio mode control has been
                // filled, before the relay failsafe values are read.
                enableRadioModeDependentSettings();

                if (GET_FailSafeRelays())
                {
                    mbstatuslabel.Text = "Success";
                    FILL_FailsafeRelays();
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting module failsafe options";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                if (GET_DebounceSettings())
                {
                    mbstatuslabel.Text = "Success";
                    FILL_DebounceData();
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting debounce values";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                if (GET_StateLatchSettings())
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting state latch settings";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }

                if (GET_RadioConnection())
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out checking radio connection";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    return false;
                }
                // The radio calibration read is made only when this application setting is true;
                // otherwise the refresh can succeed without it.
                if (Settings.Default.unlockedFenleTec)
                {
                    if (GET_RadioCal())
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out checking radio calibration";
                        curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                        return false;
                    }
                }

                // The status label ends on Success only when every step above has passed.
                mbstatuslabel.Text = "Success";
                return true;
            }
            return false;
        }

        private void btnApplyAllSettings_Click(object sender, EventArgs e)
        {
            ApplyAllSettings_BusyWait();
        }

        /// <summary>
        /// Runs ApplyAllSettings in the modal busy-wait dialog when a serial port is open or remote
        /// configuration is on, and returns the dialog's success flag; otherwise it returns false.
        /// Unlike the refresh wrapper, it does not set bRefreshing around the dialog.
        /// </summary>
        private bool ApplyAllSettings_BusyWait()
        {
            if ((serialPort?.IsOpen ?? false) || bRemoteConfig)
            {
                busyWait = new frmBusyWait(this, new frmBusyWait.WorkDelegate(ApplyAllSettings));
                busyWait.ShowDialog();
                return busyWait.WasSuccessful;
            }
            return false;
        }

        /// <summary>
        /// Writes every edited setting in a fixed order and returns the result of the closing
        /// refresh. The current values are read first: one combined call under remote
        /// configuration, or one GET_ per group over serial. These reads come before any
        /// HASCHANGED_ comparison, and no FILL_ call is made here, so the user's edits stay in the
        /// controls. Any failed read or write returns false at once and leaves the later settings
        /// unsent. When nothing has changed, only the reads and the refresh run.
        /// </summary>
        private bool ApplyAllSettings()
        {
            bool rval = false;

            if ((serialPort?.IsOpen ?? false) || bRemoteConfig)
            {
                if (bRemoteConfig)
                {
                    if (!GET_RC_AllParameters())
                    {
                        return false;
                    }
                }
                else
                {
                    if (!GET_ModbusId())
                    {
                        return false;
                    }

                    if (!GET_NodeName())
                    {
                        return false;
                    }

                    if (!GET_CheckinInterval())
                    {
                        return false;
                    }

                    if (!GET_StateChangeCheckin())
                    {
                        return false;
                    }

                    if (!GET_FailsafeComm())
                    {
                        return false;
                    }
                    // BUG15309: ADD fail safe msg and relay commands.
                    if (!GET_FailSafeMsg())
                    {
                        return false;
                    }
                    if (!GET_FailSafeRelays())
                    {
                        return false;
                    }
                    if (!GET_ScaleSettings())
                    {
                        return false;
                    }
                    if (!GET_ScaleAdjust())
                    {
                        return false;
                    }
                    if (!GET_RadioSettings())
                    {
                        return false;
                    }
                }

                if (HASCHANGED_ModbusId())
                {
                    if (!SET_ModbusId())
                    {
                        return false;
                    }
                }

                if (HASCHANGED_NodeName())
                {
                    if (!SET_NodeName())
                    {
                        return false;
                    }
                }

                if (HASCHANGED_CheckinInterval())
                {
                    if (!SET_CheckinInterval())
                    {
                        return false;
                    }
                }

                if (HASCHANGED_StateChangeCheckin())
                {
                    if (!SET_StateChangeCheckin())
                    {
                        return false;
                    }
                }

                if (HASCHANGED_FailsafeComm())
                {
                    if (!SET_FailsafeComm())
                    {
                        return false;
                    }
                }

                // BUG15309: ADD Fail safe msg and relay.
                if (HASCHANGED_FailsafeMsg())
                {
                    if (!SET_FailSafeMsg())
                    {
                        return false;
                    }
                }
                // Both relay failsafe fields are written by one SET_FailsafeRelays call when
                // either of them differs.
                if (HASCHANGED_Failsafe1()
                    || HASCHANGED_Failsafe2())
                {
                    if (!SET_FailsafeRelays())
                    {
                        return false;
                    }
                }

                // The low and high scale values likewise share one write, sent when either one has
                // changed.
                if (HASCHANGED_ScaleLow()
                    || HASCHANGED_ScaleHigh())
                {
                    if (!SET_ScaleSettings())
                    {
                        return false;
                    }
                }

                if (HASCHANGED_ScaleAdjust())
                {
                    if (!SET_ScaleAdjust())
                    {
                        return false;
                    }
                }

                // Radio network, group, mode, range and encryption are written only over the
                // serial link. Under remote configuration, edits to these fields are not sent by
                // this method.
                if (!bRemoteConfig)
                {
                    if (HASCHANGED_RadioNetwork())
                    {
                        if (!SET_RadioNetwork())
                        {
                            return false;
                        }
                    }

                    if (HASCHANGED_RadioGroup())
                    {
                        if (!SET_RadioGroup())
                        {
                            return false;
                        }
                    }

                    if (HASCHANGED_RadioMode())
                    {
                        if (!SET_Radiomode())
                        {
                            return false;
                        }
                    }

                    if (HASCHANGED_RadioRange())
                    {
                        if (!SET_RadioRange())
                        {
                            return false;
                        }
                    }

                    // The key is rewritten when encryption is toggled or the hide option changes.
                    // It is also rewritten when the text box differs from the stored value that
                    // matches the current mode: the passphrase when curEncryptionEnabled is 1, or
                    // the corp ID when it is 0. For example, with encryption off, typing 1234 into
                    // the box triggers a write only through the corp ID check.
                    if (
                           (HASCHANGED_EncryptionEnable())
                        || (HASCHANGED_CryptoHide())
                        || (1 == curEncryptionEnabled && HASCHANGED_Passphrase())
                        || (0 == curEncryptionEnabled && HASCHANGED_CorpID())
                        )
                    {
                        if (!SET_RadioPassphrase())
                        {
                            return false;
                        }
                    }
                }

                // The closing refresh reloads the controls from the module, and its result becomes
                // this method's result. A failed refresh therefore reports failure even when every
                // write succeeded. rval stays false only when neither the port nor remote
                // configuration was available.
                if (bRemoteConfig)
                {
                    rval = RC_RefreshInfo();
                }
                else
                {
                    rval = RefreshInfo();
                }
            }
            return rval;
        }

        /// <summary>
        /// Recolours a control while keeping numChangedSettings equal to the number of controls
        /// turned yellow through this method. Entering yellow adds one and turns the apply button
        /// yellow. Leaving yellow for any other colour subtracts one, and the button returns to
        /// ControlLight at zero. Setting yellow on a control that is already yellow, or changing
        /// red to window colour, leaves the count alone. For example, yellow name and ID fields
        /// give 2; reverting the name gives 1 and the button stays yellow; reverting the ID gives 0
        /// and restores the button.
        /// </summary>
        private void setBackColor(System.Windows.Forms.Control control, System.Drawing.Color newColor)
        {
            if ((System.Drawing.Color.Yellow != control.BackColor) && (System.Drawing.Color.Yellow == newColor))
            {
                control.BackColor = System.Drawing.Color.Yellow;
                btnApplyAllSettings.BackColor = System.Drawing.Color.Yellow;
                numChangedSettings++;
            }
            else if ((System.Drawing.Color.Yellow == control.BackColor) && (System.Drawing.Color.Yellow != newColor))
            {
                control.BackColor = newColor;
                numChangedSettings--;
                if (0 == numChangedSettings)
                {
                    btnApplyAllSettings.BackColor = SystemColors.ControlLight;
                }
            }
            else
            {
                control.BackColor = newColor;
            }
        }

        /// <summary>
        /// Each GET_ helper names its step in the status label and then issues one mbcommand with a
        /// command code and its text. The caller overwrites the label on success or failure.
        /// </summary>
        private bool GET_Info()
        {
            mbstatuslabel.Text = "Getting version numbers...";
            return mbcommand(frmWIOModule_MiniA.WIOMCommand.INFO, "info", 5);
        }

        private bool GET_StateLatchSettings()
        {
            mbstatuslabel.Text = "Getting latch settings...";
            return mbcommand(frmWIOModule_MiniA.WIOMCommand.STATELATCH, "program statelatch", 5);
        }

        private bool GET_RadioConnection()
        {
            mbstatuslabel.Text = "Getting radio connection...";
            return mbcommand(frmWIOModule_MiniA.WIOMCommand.RADIO, "radio", 5);
        }

        private bool GET_RadioCal()
        {
            mbstatuslabel.Text = "Getting radio calibration...";
            return mbcommand(frmWIOModule_MiniA.WIOMCommand.RADIO_CAL, "radio cal", 5);
        }

        #region modbus id
        //================================================================
        //      MODBUS ID FUNCTIONS
        private bool ISVALID_ModbusId(ref byte modbus_id)
        {
            bool rval = true;
            if (byte.TryParse(modbusidbox.Text, out modbus_id))
            {
                if ((1 > modbus_id) || (index_mask < modbus_id))
                {
                    mbstatuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                    rval = false;
                }
            }
            else
            {
                mbstatuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
                rval = false;
            }
            return rval;
        }

        private bool HASCHANGED_ModbusId()
        {
            // A curModbusId of 255 marks an ID that was never read, and then the field never
            // counts as changed. Otherwise the box text is compared as a string, so 07 against a
            // stored 7 counts as changed.
            bool rval = false;
            if ((255 != curModbusId) && (modbusidbox.Text != curModbusId.ToString()))
            {
                rval = true;
            }
            return rval;
        }

        private void updateBackColor_ModbusId()
        {
            // Validity is checked before the comparison, so an invalid edit turns red and never
            // counts toward numChangedSettings. A valid edit turns yellow when it differs from the
            // last read ID, and window colour when it matches.
            byte modbus_id = 0;
            if (!ISVALID_ModbusId(ref modbus_id))
            {
                setBackColor(modbusidbox, System.Drawing.Color.Red);
            }
            else
            {
                if (HASCHANGED_ModbusId())
                {
                    setBackColor(modbusidbox, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(modbusidbox, System.Drawing.SystemColors.Window);
                }
            }
        }

        private void modbusidbox_TextChanged(object sender, EventArgs e)
        {
            // Edits are coloured only after setup has finished and while no wrapped refresh is
            // filling the controls; the other field handlers below use the same guard.
            if (!bRefreshing && bDoneInit)
            {
                updateBackColor_ModbusId();
            }
        }

        private void FILL_ModbusId()
        {
            // Leaves the box and its colour untouched when the ID was never read (255).
            if (255 != curModbusId)
            {
                modbusidbox.Text = curModbusId.ToString();
                setBackColor(modbusidbox, SystemColors.Window);
            }
        }

        private bool GET_ModbusId()
        {
            mbstatuslabel.Text = "Getting Node ID...";
            return mbcommand(frmWIOModule_MiniA.WIOMCommand.PROGRAM_LIST, "program list", 5);
        }

        /// <summary>
        /// Validates the ID and then writes it. An invalid ID sends nothing and returns false,
        /// leaving the validation message in the status label. Remote configuration uses
        /// SET_RC_ModbusId, while the serial link sends the number after program id, for example
        /// program id 12.
        /// </summary>
        private bool SET_ModbusId()
        {
            bool rval = false;
            if ((serialPort?.IsOpen ?? false) || bRemoteConfig)
            {
                byte modbus_id = 0;
                if (ISVALID_ModbusId(ref modbus_id))
                {
                    mbstatuslabel.Text = "Setting Modbus ID...";
                    if (bRemoteConfig)
                    {
                        rval = SET_RC_ModbusId(modbus_id);
                    }
                    else
                    {
                        rval = mbcommand(frmWIOModule_MiniA.WIOMCommand.PROGRAM_ID, "program id " + modbus_id.ToString(), 5);
                    }
                    if (rval)
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting Modbus ID";
                        curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    }
                }

            }
            return rval;
        }
        #endregion

        #region node name

        //================================================================
        //      NODE NAME FUNCTIONS
        private bool ISVALID_NodeName(ref string nodename)
        {
            // Trims the box text into nodename. An empty name is valid, because SET_NodeName
            // treats it as a request to clear the name. Any other name must contain no space and
            // be at most 10 characters, so Pump1 passes while my node and an 11-character name
            // fail.
            nodename = tbNodeName.Text.Trim();
            bool rval = true;
            if ("" != nodename)
            {
                if (nodename.Contains(" ") || nodename.Length > 10)
                {
                    rval = false;
                }
            }
            return rval;
        }

        private void tbNodeName_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing && bDoneInit)
            {
                updateBackColor_nodename();
            }
        }

        private void updateBackColor_nodename()
        {
            string nodename = "";
            if (!ISVALID_NodeName(ref nodename))
            {
                setBackColor(tbNodeName, System.Drawing.Color.Red);
            }
            else
            {
                if (HASCHANGED_NodeName())
                {
                    setBackColor(tbNodeName, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(tbNodeName, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool HASCHANGED_NodeName()
        {
            bool rval = false;
            // Compares the untrimmed box text with the last read name, so a trailing space marks
            // the field changed even though the trimmed value is what gets written. unknown_string
            // means the name was never read, and then nothing counts as changed.
            if ((unknown_string != curNodeName) && (tbNodeName.Text != curNodeName))
            {
                rval = true;
            }
            return rval;
        }

        private void FILL_NodeName()
        {
            if (unknown_string != curNodeName)
            {
                tbNodeName.Text = curNodeName;
                setBackColor(tbNodeName, SystemColors.Window);
            }
        }

        private bool GET_NodeName()
        {
            mbstatuslabel.Text = "Getting node name...";
            return mbcommand(frmWIOModule_MiniA.WIOMCommand.DEVNAME, "program devname", 5);
        }

        /// <summary>
        /// Validates the name and then writes it. An empty trimmed name takes the clearing branch,
        /// which over serial sends program devname followed by two spaces and no name. Remote
        /// configuration passes the trimmed name to SET_RC_NodeName in both branches. An invalid
        /// name sends nothing and returns false.
        /// </summary>
        private bool SET_NodeName()
        {
            bool rval = false;
            if ((serialPort?.IsOpen ?? false) || bRemoteConfig)
            {
                string nodename = "";
                if (ISVALID_NodeName(ref nodename))
                {
                    if ("" == nodename)
                    {
                        mbstatuslabel.Text = "Clearing node name...";
                        if (bRemoteConfig)
                        {
                            rval = SET_RC_NodeName(nodename);
                        }
                        else
                        {
                            rval = mbcommand(frmWIOModule_MiniA.WIOMCommand.DEVNAME, "program devname  ", 5);
                        }
                        if (rval)
                        {
                            mbstatuslabel.Text = "Success";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out clearing node name";
                            curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                        }
                    }
                    else
                    {
                        mbstatuslabel.Text = "Setting node name...";
                        if (bRemoteConfig)
                        {
                            rval = SET_RC_NodeName(nodename);
                        }
                        else
                        {
                            rval = mbcommand(frmWIOModule_MiniA.WIOMCommand.DEVNAME, "program devname " + nodename, 5);
                        }
                        if (rval)
                        {
                            mbstatuslabel.Text = "Success";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out setting node name";
                            curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                        }
                    }
                }
            }
            return rval;
        }
        #endregion

        #region checkin_interval
        //================================================================
        //      CHECKIN INTERVAL FUNCTIONS
        private void cbCheckin_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing && bDoneInit)
            {
                updateBackColor_checkin();
            }
        }

        private void updateBackColor_checkin()
        {
            uint checkininterval = 0;
            if (!ISVALID_CheckinInterval(ref checkininterval))
            {
                setBackColor(cbCheckin, System.Drawing.Color.Red);
            }
            else
            {
                if (HASCHANGED_CheckinInterval())
                {
                    setBackColor(cbCheckin, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(cbCheckin, System.Drawing.SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// A valid interval runs from 5 to 7200 seconds inclusive, as decoded by
        /// readCheckinSeconds. An entry that cannot be parsed decodes to 0 and fails this check.
        /// </summary>
        private bool ISVALID_CheckinInterval(ref uint checkininterval)
        {
            bool rval = false;
            checkininterval = readCheckinSeconds();
            if ((5 <= checkininterval) && (7200 >= checkininterval))
            {
                rval = true;
            }
            return rval;
        }

        private bool HASCHANGED_CheckinInterval()
        {
            bool rval = false;
            // unknown_uint marks an interval that was never read. Otherwise the decoded seconds
            // are compared as numbers, so an entry of 2 minutes equals a stored 120.
            if ((unknown_uint != curCheckinIntSeconds) && (readCheckinSeconds() != curCheckinIntSeconds))
            {
                rval = true;
            }
            return rval;
        }

        /// <summary>
        /// Maps each fixed interval to its list entry, the inverse of readCheckinSeconds; for
        /// example, 270 selects index 2. Any other value is written as text in the form N seconds,
        /// which readCheckinSeconds parses back.
        /// </summary>
        private void FILL_Checkin()
        {
            if (unknown_uint != curCheckinIntSeconds)
            {
                switch (curCheckinIntSeconds)
                {
                    case 5:
                        cbCheckin.SelectedIndex = 7;
                        break;
                    case 15:
                        cbCheckin.SelectedIndex = 8;
                        break;
                    case 60:
                        cbCheckin.SelectedIndex = 0;
                        break;
                    case 120:
                        cbCheckin.SelectedIndex = 1;
                        break;
                    case 270:
                        cbCheckin.SelectedIndex = 2;
                        break;
                    case 600:
                        cbCheckin.SelectedIndex = 3;
                        break;
                    case 900:
                        cbCheckin.SelectedIndex = 4;
                        break;
                    case 1800:
                        cbCheckin.SelectedIndex = 5;
                        break;
                    case 3600:
                        cbCheckin.SelectedIndex = 6;
                        break;
                    default:
                        cbCheckin.Text = curCheckinIntSeconds.ToString() + " seconds";
                        break;
                }
                setBackColor(cbCheckin, SystemColors.Window);
            }
        }

        /// <summary>
        /// Decodes the combo box into seconds. Indexes 0 to 8 map to the same fixed values that
        /// FILL_Checkin uses. Any other index parses text of exactly two space-separated words: the
        /// number, multiplied by 60 when the second word contains minute. For example, 45 seconds
        /// gives 45 and 10 minutes gives 600. A single word such as 90, or a non-numeric first
        /// word, gives 0, and 1 hour gives 1; the 5 to 7200 range check then rejects both.
        /// </summary>
        private uint readCheckinSeconds()
        {
            uint checkininterval = 0;
            switch (cbCheckin.SelectedIndex)
            {
                case 7:
                    checkininterval = 5;
                    break;
                case 8:
                    checkininterval = 15;
                    break;
                case 0:
                    checkininterval = 60;
                    break;
                case 1:
                    checkininterval = 120;
                    break;
                case 2:
                    checkininterval = 270;
                    break;
                case 3:
                    checkininterval = 600;
                    break;
                case 4:
                    checkininterval = 900;
                    break;
                case 5:
                    checkininterval = 1800;
                    break;
                case 6:
                    checkininterval = 3600;
                    break;
                default:
                    // for other settings remove alpha characters.
                    string[] tokens = cbCheckin.Text.Split(' ');
                    if (2 == tokens.Length)
                    {
                        uint interval;
                        if (uint.TryParse(tokens[0], out interval))
                        {
                            checkininterval = interval;
                        }
                        if (tokens[1].Contains("minute"))
                        {
                            checkininterval = checkininterval * 60;
                        }
                    }
                    break;
            }
            return checkininterval;
        }

        private bool GET_CheckinInterval()
        {
            mbstatuslabel.Text = "Getting checkin interval...";
            return mbcommand(frmWIOModule_MiniA.WIOMCommand.CHECKIN_INTERVAL, "program checkin", 5);
        }

        /// <summary>
        /// Sends the validated interval in seconds, for example program checkin 600 for index 3. An
        /// out-of-range entry sends nothing and returns false, and the status label keeps its
        /// previous text.
        /// </summary>
        private bool SET_CheckinInterval()
        {
            bool rval = false;
            if ((serialPort?.IsOpen ?? false) || bRemoteConfig)
            {
                uint checkindelayseconds = 0;
                if (ISVALID_CheckinInterval(ref checkindelayseconds))
                {
                    mbstatuslabel.Text = "Setting checkin inteval...";
                    if (bRemoteConfig)
                    {
                        rval = SET_RC_CheckinInterval(checkindelayseconds);
                    }
                    else
                    {
                        rval = mbcommand(frmWIOModule_MiniA.WIOMCommand.CHECKIN_INTERVAL, "program checkin " + checkindelayseconds.ToString(), 5);
                    }
                    if (rval)
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting checkin interval";
                        curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    }
                }
            }
            return rval;
        }
        #endregion

        #region state change
        /// <summary>
        /// The state change mode has no invalid case, so this field only turns yellow or window
        /// colour. A comparison against unknown_string means a mode that was never read never
        /// counts as changed.
        /// </summary>
        private void cbStateChange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing && bDoneInit)
            {
                if (HASCHANGED_StateChangeCheckin())
                {
                    setBackColor(cbStateChange, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(cbStateChange, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool HASCHANGED_StateChangeCheckin()
        {
            bool rval = false;
            if ((unknown_string != curStateChangeCheckin) && (cbStateChange.Text != curStateChangeCheckin))
            {
                rval = true;
            }
            return rval;
        }

        private void FILL_StateChangeCheckin()
        {
            if (unknown_string != curStateChangeCheckin)
            {
                cbStateChange.Text = curStateChangeCheckin;
                setBackColor(cbStateChange, SystemColors.Window);
            }
        }

        private bool GET_StateChangeCheckin()
        {
            mbstatuslabel.Text = "Getting state change checkin mode...";
            return mbcommand(frmWIOModule_MiniA.WIOMCommand.STATECHANGE, "program statechange", 5);
        }

        /// <summary>
        /// Under remote configuration the list position is sent as a byte, while the serial link
        /// sends the displayed text, so both the item order and the item text carry the setting. No
        /// validity check runs before the write.
        /// </summary>
        private bool SET_StateChangeCheckin()
        {
            bool rval = false;
            if ((serialPort?.IsOpen ?? false) || bRemoteConfig)
            {
                mbstatuslabel.Text = "Setting state change checkin mode";
                if (bRemoteConfig)
                {
                    rval = SET_RC_StateChangeCheckin((byte)cbStateChange.SelectedIndex);
                }
                else
                {
                    rval = mbcommand(frmWIOModule_MiniA.WIOMCommand.STATECHANGE, "program statechange " + cbStateChange.Text, 5);
                }
                if (rval)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting state change checkin mode";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                }
            }
            return rval;
        }
        #endregion

        #region radio stuff

        //================================================================
        //      RADIO FUNCTIONS
        private void cbRadioNetwork_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing && bDoneInit)
            {
                if (HASCHANGED_RadioNetwork())
                {
                    setBackColor(cbRadioNetwork, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(cbRadioNetwork, System.Drawing.SystemColors.Window);
                }
            }
        }

        /// <summary>
        /// -1 marks a network index that was never read. The radio HASCHANGED_ and FILL_ methods
        /// below use -1 the same way.
        /// </summary>
        private bool HASCHANGED_RadioNetwork()
        {
            bool rval = false;
            if ((-1 != curNetworkIndex) && (cbRadioNetwork.SelectedIndex != curNetworkIndex))
            {
                rval = true;
            }
            return rval;
        }

        private void FILL_RadioNetwork()
        {
            if (-1 != curNetworkIndex)
            {
                cbRadioNetwork.SelectedIndex = curNetworkIndex;
                setBackColor(cbRadioNetwork, SystemColors.Window);
            }
        }

        /// <summary>
        /// RefreshInfo fills the network, group, mode, range and encryption controls after this
        /// single read.
        /// </summary>
        private bool GET_RadioSettings()
        {

            mbstatuslabel.Text = "Getting radio settings...";
            return mbcommand(frmWIOModule_MiniA.WIOMCommand.RADIO_SHOW, "radio show", 5);
        }

        /// <summary>
        /// The list index is offset by 16 in the command, so the first entry sends radio network 16
        /// and the third sends radio network 18. ApplyAllSettings calls this method only when
        /// remote configuration is off.
        /// </summary>
        private bool SET_RadioNetwork()
        {
            bool rval = false;
            if ((serialPort?.IsOpen ?? false) || bRemoteConfig)
            {
                int nindex = cbRadioNetwork.SelectedIndex;
                mbstatuslabel.Text = "Setting radio network...";
                rval = mbcommand(frmWIOModule_MiniA.WIOMCommand.RADIO_NETWORK, "radio network " + (nindex + 16).ToString(), 10);
                if (rval)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting radio network";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                }
            }
            return rval;
        }

        /// <summary>
        /// Accepts whole numbers from 0 to 8189 inclusive. Text that is not an int, such as 12a or
        /// an empty box, is invalid.
        /// </summary>
        private bool ISVALID_RadioGroup(ref int radiogroup)
        {
            bool rval = true;
            if (int.TryParse(cbRadioGroup.Text, out radiogroup))
            {
                if ((0 > radiogroup) || (8189 < radiogroup))
                {
                    rval = false;
                }
            }
            else
                rval = false;
            return rval;
        }

        /// <summary>
        /// The group field follows the same red, yellow and window-colour rule as the ID field.
        /// </summary>
        private void cbRadioGroup_TextChanged(object sender, EventArgs e)
        {
            if (!bRefreshing && bDoneInit)
            {
                int radiogroup = -1;
                if (!ISVALID_RadioGroup(ref radiogroup))
                {
                    setBackColor(cbRadioGroup, System.Drawing.Color.Red);
                }
                else
                {
                    if (HASCHANGED_RadioGroup())
                    {
                        setBackColor(cbRadioGroup, System.Drawing.Color.Yellow);
                    }
                    else
                    {
                        setBackColor(cbRadioGroup, System.Drawing.SystemColors.Window);
                    }
                }
            }
        }

        private bool HASCHANGED_RadioGroup()
        {
            bool rval = false;

            // The comparison is done as text, so 012 differs from a stored 12.
            if ((-1 != curRadioGroup) && (cbRadioGroup.Text != curRadioGroup.ToString()))
            {
                rval = true;
            }
            return rval;
        }

        private void FILL_RadioGroup()
        {
            if (-1 != curRadioGroup)
            {
                cbRadioGroup.Text = curRadioGroup.ToString();
                setBackColor(cbRadioGroup, SystemColors.Window);
            }

        }

        private bool SET_RadioGroup()
        {

            bool rval = false;
            if ((serialPort?.IsOpen ?? false) || bRemoteConfig)
            {
                int radiogroup = -1;
                if (ISVALID_RadioGroup(ref radiogroup))
                {
                    mbstatuslabel.Text = "Setting radio group...";
                    rval = mbcommand(frmWIOModule_MiniA.WIOMCommand.RADIO_GROUP, "radio group " + radiogroup.ToString(), 10);
                    if (rval)
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting radio group";
                        curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                    }
                }
            }
            return rval;
        }

        /// <summary>
        /// Index 1 of the mode list is treated as master. In that mode the ID, name, checkin and
        /// comm failsafe fields are disabled and set to window colour, which through setBackColor
        /// also removes any pending yellow count for them. The other modes re-enable these fields
        /// without changing their colours. In both cases the relay output enable state is then
        /// updated.
        /// </summary>
        private void enableRadioModeDependentSettings()
        {
            if (1 == cbRadioMode.SelectedIndex)
            {
                // MASTER
                modbusidbox.Enabled = false;
                tbNodeName.Enabled = false;
                cbCheckin.Enabled = false;
                cbCommFailSafeTime.Enabled = false;
                setBackColor(modbusidbox, SystemColors.Window);
                setBackColor(tbNodeName, SystemColors.Window);
                setBackColor(cbCheckin, SystemColors.Window);
                setBackColor(cbCommFailSafeTime, SystemColors.Window);
            }
            else
            {
                // either REMOTE or REPEATER mode.
                modbusidbox.Enabled = true;
                tbNodeName.Enabled = true;
                cbCheckin.Enabled = true;
                cbCommFailSafeTime.Enabled = true;
            }
            updateRelayOutputEnable();
        }

        /// <summary>
        /// Unlike the other handlers, a mode change also re-applies the dependent enable states
        /// straight away.
        /// </summary>
        private void cbRadioMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing && bDoneInit)
            {
                if (HASCHANGED_RadioMode())
                {
                    setBackColor(cbRadioMode, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(cbRadioMode, System.Drawing.SystemColors.Window);
                }
                enableRadioModeDependentSettings();
            }
        }

        private bool HASCHANGED_RadioMode()
        {
            bool rval = false;
            if ((-1 != curRadioModeIdx) && (cbRadioMode.SelectedIndex != curRadioModeIdx))
            {
                rval = true;
            }
            return rval;
        }

        /// <summary>
        /// Setting SelectedIndex fires the mode handler, but while bRefreshing is set its body is
        /// skipped. That is why RefreshInfo calls enableRadioModeDependentSettings itself after the
        /// refresh.
        /// </summary>
        private void FILL_RadioMode()
        {
            if (-1 != curRadioModeIdx)
            {
                cbRadioMode.SelectedIndex = curRadioModeIdx;
                setBackColor(cbRadioMode, SystemColors.Window);
            }
        }

        private bool SET_Radiomode()
        {
            bool rval = false;
            if ((serialPort?.IsOpen ?? false) || bRemoteConfig)
            {
                mbstatuslabel.Text = "Setting radio mode...";
                rval = mbcommand(frmWIOModule_MiniA.WIOMCommand.RADIO_MODE, "radio mode " + cbRadioMode.SelectedIndex.ToString(), 10);
                if (rval)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting radio mode";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                }
            }
            return rval;
        }

        private void cbRadioRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bRefreshing && bDoneInit)
            {
                if (HASCHANGED_RadioRange())
                {
                    setBackColor(cbRadioRange, System.Drawing.Color.Yellow);
                }
                else
                {
                    setBackColor(cbRadioRange, System.Drawing.SystemColors.Window);
                }
            }
        }

        private bool HASCHANGED_RadioRange()
        {
            bool rval = false;
            if ((-1 != curRadioRangeIdx) && (cbRadioRange.SelectedIndex != curRadioRangeIdx))
            {
                rval = true;
            }
            return rval;
        }

        private void FILL_RadioRange()
        {
            if (-1 != curRadioRangeIdx)
            {
                cbRadioRange.SelectedIndex = curRadioRangeIdx;
                setBackColor(cbRadioRange, SystemColors.Window);
            }
        }

        /// <summary>
        /// The first range entry sends radio power 0, and every other entry sends radio power -20.
        /// </summary>
        private bool SET_RadioRange()
        {
            bool rval = false;
            if ((serialPort?.IsOpen ?? false) || bRemoteConfig)
            {
                mbstatuslabel.Text = "Setting radio range...";
                if (0 == cbRadioRange.SelectedIndex)
                {
                    rval = mbcommand(frmWIOModule_MiniA.WIOMCommand.RADIO_POWER, "radio power 0", 10);
                }
                else
                {
                    rval = mbcommand(frmWIOModule_MiniA.WIOMCommand.RADIO_POWER, "radio power -20", 10);
                }
                if (rval)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting radio range";
                    curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
                }
            }
            return rval;
        }

        //====================================================================================
        // Crypto emulate pass / hide
        private bool HASCHANGED_CryptoHide()
        {
            // True when curCryptoHide has been read (it is not unknown_uint) and the hide checkbox
            // disagrees with it, where 1 matches checked and 0 matches unchecked. Any other stored
            // value differs from both checkbox states.
            if ((
                    ((true == cryptoHide.Checked) && (1 != curCryptoHide))
                    || ((false == cryptoHide.Checked) && (curCryptoHide != 0))
                )
                && (unknown_uint != curCryptoHide)
                )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Masks the passphrase box only when hide is checked and the box does not hold the &lt;not
        /// shown&gt; placeholder, so the placeholder stays readable. The box turns window colour
        /// when the checkbox matches curCryptoHide, and yellow in every other case, including an
        /// unread curCryptoHide. This handler does not check bRefreshing or bDoneInit.
        /// </summary>
        private void cryptoHide_Click(object sender, EventArgs e)
        {
            if ((true == cryptoHide.Checked) && ("<not shown>" != tbPassphrase.Text))
            {
                tbPassphrase.UseSystemPasswordChar = true;
            }
            else
            {
                tbPassphrase.UseSystemPasswordChar = false;
            }

            if (((true == cryptoHide.Checked) && (1 == curCryptoHide))
                || ((false == cryptoHide.Checked) && (curCryptoHide == 0)))
            {
                setBackColor(tbPassphrase, SystemColors.Window);
            }
            else if (
                        ((true == cryptoHide.Checked) && (1 != curCryptoHide))
                        || ((false == cryptoHide.Checked) && (curCryptoHide != 0))
                        )
            {
                setBackColor(tbPassphrase, System.Drawing.Color.Yellow);
            }
            else
            {
                setBackColor(tbPassphrase, System.Drawing.Color.Yellow);
            }
        }

        /// <summary>
        /// With hide checked, the &lt;not shown&gt; placeholder is accepted as it is. Otherwise the
        /// text must be 6 to 16 characters and contain no &lt;, &gt; or space. For example, secret1
        /// passes, abc fails on length and a&lt;bcdef fails on its characters. The placeholder with
        /// hide unchecked fails because of its angle brackets.
        /// </summary>
        private bool ISVALID_Passphrase(ref string newpassphrase)
        {
            newpassphrase = tbPassphrase.Text;
            bool rval;
            if ((true == cryptoHide.Checked) && ("<not shown>" == newpassphrase))
            {
                rval = true;
            }
            else if (newpassphrase.Contains("<") || newpassphrase.Contains(">") || newpassphrase.Contains(" "))
            {
                rval = false;
            }
            else if ((6 > newpassphrase.Length) || (16 < newpassphrase.Length))
            {
                rval = false;
            }
            else
            {
                rval = true;
            }
            return rval;
        }

        private bool HASCHANGED_Passphrase()
        {
            // A curPassphrase of unknown_string means the passphrase was never read, and then
            // nothing counts as changed.
            if ((tbPassphrase.Text != curPassphrase) && (unknown_string != curPassphrase))
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// When encryption is off, the same text box holds a corp ID. A valid ID parses as a ushort
        /// and is at most 4095, so 4095 passes and 4096 fails the range check, while -1 and 70000
        /// fail the parse. On a failed parse, TryParse sets newcorpid to 0.
        /// </summary>
        private bool ISVALID_CorpID(ref ushort newcorpid)
        {
            bool rval;
            if (!ushort.TryParse(tbPassphrase.Text, out newcorpid))
            {
                rval = false;
            }
            else if (4095 < newcorpid)
            {
                rval = false;
            }
            else
            {
                rval = true;
            }
            return rval;
        }
        #endregion

    }
}
