/*
 * Reads the node's settings over a serial text command interface, shows them in the form, writes
 * edited values back, and saves or loads them as XML settings files. parentConfig picks the path:
 * when hosted by a gateway or node checker the RC_ methods and the parent's tools are used, and
 * when standalone the GET_/SET_ wrappers call SendCommand on serialPort. Each wrapper sets
 * statuslabel.Text first. While a frmBusyWait dialog is visible, statuslabel_TextChanged forwards
 * that text to the dialog. The HART checkboxes hart0–hart15 are the source for the select mask,
 * the device count and the battery estimate. GenerateRegisterlist rebuilds the Modbus register
 * rows whenever that mask changes.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Drawing;

namespace SyreMex
{
    public partial class frmLinkScout : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort, IRemoteConfig
    {
        /// <summary>
        /// Runs a full read-back inside a modal frmBusyWait and returns the dialog's WasSuccessful.
        /// A hosted form uses RC_RefreshInfo. A standalone form uses RefreshInfo and needs an open
        /// port; without one it returns false at once. bRefreshing is true only while the dialog is
        /// up.
        /// </summary>
        private bool RefreshInfo_BusyWait()
        {
            // Gateway and node-checker hosts reach the device remotely, so no local port check is
            // made on this path.
            if (PARENT_CONFIG.GATEWAY == parentConfig || PARENT_CONFIG.NODECHECKER == parentConfig)
            {
                bRefreshing = true;
                busyWait = new frmBusyWait(this, RC_RefreshInfo);
                busyWait.ShowDialog();
                bRefreshing = false;
                return busyWait.WasSuccessful;
            }
            else
            {
                if (serialPort != null && serialPort.IsOpen)
                {
                    bRefreshing = true;
                    busyWait = new frmBusyWait(this, RefreshInfo);
                    busyWait.ShowDialog();
                    bRefreshing = false;
                    return busyWait.WasSuccessful;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Queries the device step by step through the GET_ wrappers, filling the GUI after each
        /// answer. The first command that fails ends the whole refresh with false, and every row
        /// not yet reached keeps the "Unknown" set below. Only the first command checks curCommand
        /// for ABORT to give a specific status message.
        /// </summary>
        public bool RefreshInfo()
        {
            if (serialPort != null && serialPort.IsOpen)
            {
                // clear old values
                for (int x = 0; x < configlist.Items.Count; x++)
                {
                    // Column 1 of configlist holds the value; resetting it means a partial refresh
                    // never shows stale data.
                    configlist.Items[x].SubItems[1].Text = "Unknown";
                }
                cryptoOn.Enabled = true;

                // Both flags are cleared here, so features gated on them, such as the file-manager
                // upgrade path, stay off until something sets them again after this point.
                foundBadFirmware = false;
                sffs_supported = false;
                
                SendString("");
                statuslabel.Text = "Getting version numbers...";
                if (!SendCommand(SerialCommand.INFO, "info", 5))
                {
                    if (curCommand == SerialCommand.ABORT)
                    {
                        statuslabel.Text = "Failed: Process was aborted";
                    }
                    return false;
                }

                // get the mastID
                if (!GET_settingsModbusId())
                {
                    return false;
                }
                FILL_modbusId();

                // get the node name
                if (!GET_settingsNodeName())
                {
                    return false;
                }
                FILL_nodename();

                // get checkin interval
                if (!GET_settingsCheckinInterval())
                {
                    return false;
                }
                FILL_checkinInterval();

                // get the HART sensor select mask
                if (!GET_settingsHARTSelect())
                {
                    return false;
                }
                // updateBatteryLife reads checkinbox.SelectedIndex and the HART checkboxes, so it
                // must run after both the checkin interval and the HART select have been filled.
                FILL_hartdevices();
                updateBatteryLife();

                // get the radio status
                statuslabel.Text = "Checking Radio Connection...";
                if (!SendCommand(SerialCommand.RADIO, "radio", 5))
                {
                    return false;
                }

                // The calibration query is sent only when this user setting is true; otherwise the
                // refresh goes straight on to the radio settings.
                if (SyreMex.Properties.Settings.Default.unlockedFenleTec)
                {
                    // get the radio calibration
                    statuslabel.Text = "Checking Radio Calibration...";
                    if (!SendCommand(SerialCommand.RADIO_CAL, "radio cal", 5))
                    {
                        return false;
                    }
                }


                // get current radio settings
                if (!GET_settingsRadio())
                {
                    return false;
                }
                FILL_radioNetwork();
                FILL_radioGroup();

                // for settings load
                FILL_settingsEncryption();

                // get current encryption settings
                if (!GET_settingsEncryption())
                {
                    return false;
                }
                // Filled a second time, now from the answer to the encryption key query.
                FILL_settingsEncryption();


                return true;
            }

            return false;
        }

        /// <summary>
        /// Packs checkbox hartN into bit N of the mask. For example, hart0 and hart3 checked give
        /// 0x0009. SET_HARTSelect sends this as four hex digits and exportSettings stores it in
        /// decimal.
        /// </summary>
        private int getSelectHARTDeviceMaskGUI() {
            return ((hart15.Checked ? 1 : 0) << 15) |
                ((hart14.Checked ? 1 : 0) << 14) |
                ((hart13.Checked ? 1 : 0) << 13) |
                ((hart12.Checked ? 1 : 0) << 12) |
                ((hart11.Checked ? 1 : 0) << 11) |
                ((hart10.Checked ? 1 : 0) << 10) |
                ((hart9.Checked ? 1 : 0) << 9) |
                ((hart8.Checked ? 1 : 0) << 8) |
                ((hart7.Checked ? 1 : 0) << 7) |
                ((hart6.Checked ? 1 : 0) << 6) |
                ((hart5.Checked ? 1 : 0) << 5) |
                ((hart4.Checked ? 1 : 0) << 4) |
                ((hart3.Checked ? 1 : 0) << 3) |
                ((hart2.Checked ? 1 : 0) << 2) |
                ((hart1.Checked ? 1 : 0) << 1) |
                (hart0.Checked ? 1 : 0);
        }

        /// <summary>
        /// Converts the checkin combo text to seconds. The number before the first space is parsed,
        /// and if the text contains "minute" it is multiplied by 60: "2 minutes" gives 120 and "30
        /// seconds" gives 30. Empty text or a failed parse returns 0.
        /// </summary>
        private uint getCheckinBox()
        {
            uint tmp = 0;
            bool ok = false;
            if (String.Empty != checkinbox.Text)
            {
                ok = UInt32.TryParse(checkinbox.Text.Substring(0, checkinbox.Text.IndexOf(' ')), out tmp);
            }
            if (ok == true)
            {
                if (checkinbox.Text.Contains("minute"))
                {
                    tmp *= 60;
                }
            }
            return tmp;
        }

        /// <summary>
        /// Counts the set bits among the low 16 of the mask. 0x0009 gives 2 and 0xFFFF gives 16.
        /// </summary>
        private int getDeviceCountFromBitmask(ushort bitmask) {
            int count = 0;

            if ((bitmask & (1 << 0)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 1)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 2)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 3)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 4)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 5)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 6)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 7)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 8)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 9)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 10)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 11)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 12)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 13)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 14)) != 0) {
                count++;
            }
            if ((bitmask & (1 << 15)) != 0) {
                count++;
            }

            return count;
        }

        /// <summary>
        /// Counts the checked HART boxes. For the same checkboxes this equals
        /// getDeviceCountFromBitmask(getSelectHARTDeviceMaskGUI()).
        /// </summary>
        private int getNumSelectedHARTDevicesGUI()
        {
            int count = 0;
            if (hart15.Checked) { count++; }
            if (hart14.Checked) { count++; }
            if (hart13.Checked) { count++; }
            if (hart12.Checked) { count++; }
            if (hart11.Checked) { count++; }
            if (hart10.Checked) { count++; }
            if (hart9.Checked) { count++; }
            if (hart8.Checked) { count++; }
            if (hart7.Checked) { count++; }
            if (hart6.Checked) { count++; }
            if (hart5.Checked) { count++; }
            if (hart4.Checked) { count++; }
            if (hart3.Checked) { count++; }
            if (hart2.Checked) { count++; }
            if (hart1.Checked) { count++; }
            if (hart0.Checked) { count++; }
            return count;
        }

        private void btnApplyAllSettings_Click(object sender, EventArgs e)
        {
            // A checkin is forced only after a successful apply, so the reported values come from
            // the new settings.
            if (ApplyAllSettings_BusyWait())
            {
                forceCheckin();
            }
        }

        /// <summary>
        /// Apply is allowed with an open local port or under any host other than STANDALONE.
        /// Otherwise it returns false without showing the dialog.
        /// </summary>
        private bool ApplyAllSettings_BusyWait()
        {
            if ((serialPort != null && serialPort.IsOpen) || PARENT_CONFIG.STANDALONE != parentConfig)
            {
                busyWait = new frmBusyWait(this, ApplyAllSettings);
                busyWait.ShowDialog();
                return busyWait.WasSuccessful;
            }
            return false;
        }

        private void btnForceCheckin_Click(object sender, EventArgs e)
        {
            forceCheckin();
        }

        private void forceCheckin()
        {
            // When hosted, a remote checkin starts only if no over-the-air command is pending. A
            // second press while one is running is ignored.
            if (PARENT_CONFIG.GATEWAY == parentConfig || PARENT_CONFIG.NODECHECKER == parentConfig)
            {
                if (sfConfig.NCConfigCommand.NONE == curOtaCommand)
                {
                    RC_Checkin();
                }
            }
            else
            {
                if (serialPort != null && serialPort.IsOpen)
                {
                    // The same button starts and cancels. With no command in flight it starts a
                    // checkin; otherwise it sets curCommand to ABORT.
                    if (SerialCommand.NONE == curCommand)
                    {
                        // start the checkin loop process
                        btnUpdateRegisters.Text = "Cancel report";
                        btnUpdateRegisters.Enabled = true;

                        // Old HART values and masks are wiped before the checkin, so only devices
                        // reported by this checkin show values.
                        ClearCurrentHartDevices();
                        curHARTDeviceIndex = 0;
                        // Checkin gets a 30 argument, six times the 5 used by the settings
                        // queries. "hart show" follows only if the checkin succeeds, and hartSink
                        // is emptied just before it.
                        if (!SendCommand(SerialCommand.CHECKIN, "checkin", 30))
                        {
                            btnUpdateRegisters.Text = "Update Reported HART Values";
                            return;
                        }

                        hartDetails.hartSink.Clear();
                        if (!SendCommand(SerialCommand.HART_SHOW, "hart show", 10))
                        {
                            btnUpdateRegisters.Text = "Update Reported HART Values";
                            return;
                        }
                    }
                    else
                    {
                        // cancel the checkin loop
                        curCommand = SerialCommand.ABORT;
                        btnUpdateRegisters.Text = "Update Reported Sensor Values";
                    }
                }
            }
        }

        private void debugTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hosted forms reuse the parent's debug terminal; a standalone form shows its own
            // debug window.
            if (PARENT_CONFIG.GATEWAY == parentConfig)
            {
                parentGW.debugTerminalToolStripMenuItem_Click(this, null);
            }
            else if (PARENT_CONFIG.NODECHECKER == parentConfig)
            {
                parentNC.debugTerminalToolStripMenuItem_Click(this, null);
            }
            else
            {
                debug.Show();
                debug.Focus();
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void openDeviceManagerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the Windows Device Manager console, for example to find which COM port the
            // device is on.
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

        private void frmLinkScout_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A hosted form is never destroyed. Setting e.Cancel keeps the instance alive for the
            // parent to show again. The form hides itself only when confirmChanges returns true,
            // but its child windows are hidden either way.
            if (PARENT_CONFIG.GATEWAY == parentConfig || PARENT_CONFIG.NODECHECKER == parentConfig)
            {
                // if file>close
                if (confirmChanges())
                {
                    this.Hide();
                }
                if (HARTprovisioning != null) this.HARTprovisioning.Hide();
                if (sensorpower != null) this.sensorpower.Hide();
                if (radioStatsConfig != null) this.radioStatsConfig.Hide();
                e.Cancel = true;
            }
            else
            {
                // standalone

                // stop the log aggregator
                if(SCOUTlog != null) SCOUTlog.Close();

                if (sensorpower != null) this.sensorpower.Close();
                if (busyWait != null)
                {
                    this.busyWait.Close();
                    this.busyWait.Dispose();
                }

                // stop the port reader loop first
                if (serialPort != null)
                {
                    // The reader flag is cleared before the port is closed. Application.DoEvents
                    // runs queued window messages between the two steps.
                    serialReaderEnabled = false;
                    if (serialPort.IsOpen)
                    {
                        Application.DoEvents();
                        serialPort.Close();
                    }
                }

                // shutdown sub components
                if (debug != null)
                {
                    debug.Close();
                    debug.Dispose();
                }

                if (hartDetails != null)
                {
                    hartDetails.Close();
                    hartDetails.Dispose();
                }

                if (autoRefreshTimer != null)
                {
                    autoRefreshTimer.Stop();
                    autoRefreshTimer.Dispose();
                }

                if (rebootWarning != null)
                {
                    rebootWarning.Close();
                    rebootWarning.Dispose();
                }

                if (radioStatsConfig != null)
                {
                    radioStatsConfig.Close();
                    radioStatsConfig.Dispose();
                }
            }
        }

        private void upgradeMainboardFimrwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PARENT_CONFIG.STANDALONE == parentConfig)
            {
                // Newer devices take the image through the node file manager, which does not need
                // this form's port. That needs sffs_supported and a bootloader_version of at least
                // 2. Either path ends with a fresh refresh, so the shown version and settings
                // match the new firmware.
                if (sffs_supported && bootloader_version >= 2)
                {
                    // upload to mainboard
                    this.nfm.SetUploadFile(ToolkitLocale.FirmwareLocation_LinkScout, frmNodeFileManager.TYPE_MAINBOARD, false);
                    this.nfm.ShowDialog();
                    RefreshInfo_BusyWait();
                    return;
                }

                if (serialPort != null && serialPort.IsOpen)
                {
                    // the loader takes over the port, so pause the background reader
                    serialReaderEnabled = false;
                    // frmNodeLoad gets serialPort directly and runs modally, so the form's own
                    // reader must stay off until the dialog closes.
                    frmNodeLoad nodeLoad = new frmNodeLoad(serialPort, ToolkitLocale.FirmwareLocation_LinkScout, frmMain.FirmwareDir);
                    nodeLoad.ShowDialog();

                    // restart the background serial reader
                    serialReaderEnabled = true;
                    // A new background thread is created each time because the previous reader was
                    // stopped above. IsBackground keeps the thread from holding the process open
                    // at exit.
                    reader = new Thread(SerialReader);
                    reader.IsBackground = true;
                    reader.Start();
                    RefreshInfo_BusyWait();
                }
                else
                {
                    MessageBox.Show("Failed: open a COM port before upgrading firmware.", "Update Mainboard Firmware", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }

        /// <summary>
        /// Every status message set during a busy-wait operation is forwarded to the visible
        /// dialog, and the form's own label stays hidden.
        /// </summary>
        private void statuslabel_TextChanged(object sender, EventArgs e)
        {
            if (busyWait != null && busyWait.Visible)
            {
                statuslabel.Visible = false;
                busyWait.HandleMessage(statuslabel.Text);
            }
            else
            {
                statuslabel.Visible = true;
            }
        }

        private void frmLinkScout_Shown(object sender, EventArgs e)
        {
            // no port open and not a gateway
            if ((serialPort != null && serialPort.IsOpen) || PARENT_CONFIG.STANDALONE != parentConfig)
            {
                // On first display the form reads all settings and then starts a checkin, so
                // register values fill in without a button press.
                btnRefreshInfo_Click(this, new EventArgs());
                btnForceCheckin_Click(this, new EventArgs());
            }
        }

        private void updateAvailable_Click(object sender, EventArgs e)
        {
            // The update indicator uses the same upgrade flow as the menu item.
            upgradeMainboardFimrwareToolStripMenuItem_Click(this, e);
        }
        private bool GET_settingsRadio()
        {
            statuslabel.Text = "Getting radio settings...";
            return (SendCommand(SerialCommand.RADIO_SHOW, "radio show", 5));
        }

        private bool GET_settingsEncryption()
        {
            statuslabel.Text = "Getting encryption key...";
            return (SendCommand(SerialCommand.RADIO_KEY, "radio key", 5));
        }

        private bool GET_settingsCheckinInterval()
        {
            statuslabel.Text = "Getting checkin interval...";
            return (SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin", 5));
        }

        /// <summary>
        /// The Modbus id is read through the "program list" response, but SET_modbusId writes it
        /// with "program id".
        /// </summary>
        private bool GET_settingsModbusId()
        {
            statuslabel.Text = "Getting Modbus ID...";
            return (SendCommand(SerialCommand.LIST, "program list", 5));
        }

        private bool GET_settingsNodeName()
        {
            statuslabel.Text = "Getting node name...";
            return (SendCommand(SerialCommand.DEVNAME, "program devname", 5));
        }

        private bool GET_settingsHARTSelect()
        {
            statuslabel.Text = "Getting HART device select...";
            return SendCommand(SerialCommand.HART_SELECT, "hart select", 5);
        }

        /// <summary>
        /// Sends "radio key e" under the same RADIO_KEY command type used for reading and writing
        /// the key.
        /// </summary>
        private bool SET_radioKeyErased()
        {
            statuslabel.Text = "Erasing encryption key...";
            return SendCommand(SerialCommand.RADIO_KEY, "radio key e", 5);
        }

        private bool SET_radioCorpId()
        {
            statuslabel.Text = "Setting corporate ID...";
            return SendCommand(SerialCommand.RADIO_CORPID, "radio corpid " + cryptoKey.Text, 5);
        }

        /// <summary>
        /// The text after "radio key " is "w" when cryptoHide is checked and "r" otherwise,
        /// followed directly by the key text. For example, a hidden key ABCD gives "radio key
        /// wABCD".
        /// </summary>
        private bool SET_radioKey()
        {
            statuslabel.Text = "Setting encryption key...";
            return SendCommand(SerialCommand.RADIO_KEY, "radio key " + (cryptoHide.Checked ? "w" : "r") + cryptoKey.Text, 5);
        }

        private bool SET_radioNetwork()
        {
            statuslabel.Text = "Setting radio network...";
            // The device number is the combo index plus 16: index 0 sends 16 and index 3 sends 19.
            // The combo items must stay in that order.
            return SendCommand(SerialCommand.RADIO_NETWORK, "radio network " + (cbRadioNetwork.SelectedIndex + 16).ToString(), 5);
        }

        private bool SET_radioGroup()
        {
            statuslabel.Text = "Setting radio group...";
            return SendCommand(SerialCommand.RADIO_GROUP, "radio group " + cbRadioGroup.Text, 5);
        }

        private bool SET_checkinInterval(uint setCheckinIntSeconds)
        {
            statuslabel.Text = "Setting checkin interval...";
            return SendCommand(SerialCommand.CHECKIN_INTERVAL, "program checkin " + setCheckinIntSeconds.ToString(), 5);
        }

        private bool SET_modbusId()
        {
            return SendCommand(SerialCommand.ID, "program id " + modbusidbox.Text, 5);
        }

        private bool SET_nodeName()
        {
            bool success = false;
            // A blank or whitespace-only name is sent as "program devname" followed by two spaces.
            // Any other name is sent exactly as typed, untrimmed.
            if ("" == nodenamebox.Text.Trim())
            {
                success = SendCommand(SerialCommand.DEVNAME, "program devname  ", 5);
            }
            else
            {
                success = SendCommand(SerialCommand.DEVNAME, "program devname " + nodenamebox.Text, 5);
            }

            return success;
        }

        private bool SET_HARTSelect()
        {
            // "X4" pads to four upper-case hex digits, so a mask of 9 goes out as "hart select
            // 0009".
            return SendCommand(SerialCommand.HART_SELECT, "hart select " + getSelectHARTDeviceMaskGUI().ToString("X4"), 5);
        }

        /// <summary>
        /// Loads a LINK_SCOUT XML file into the widgets and then, unless offline, writes them to
        /// the device with ApplyAllSettings. The progress bar moves in two equal steps of integer
        /// step/2: with step 100 it moves 50 after the GUI is filled and 50 more after a successful
        /// apply. A file of any other type returns false and leaves the GUI unchanged.
        /// </summary>
        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            const int TOTAL_STEPS = 2;
            int offset = (step / TOTAL_STEPS);            
            XMLSettings doc = new XMLSettings();   
     
            // load XML doc from file                        
            doc.loadFromFile(path);

            // verify document is valid for this saved settings type and for this form 
            if ("LINK_SCOUT" == doc.findElementGetAttribute("settings", "type")) 
            {                
                // set the GUI widgets... in case OTA fails we at least have it in the gui
                cbRadioNetwork.Text = doc.findElementGetChildText("network");
                cbRadioGroup.Text = doc.findElementGetChildText("group");

                // support loading legacy saved settings (Modbus id was named Slave id)
                string modbusid = doc.findElementGetChildText("modbusid");
                if (String.IsNullOrEmpty(modbusid))
                {
                    modbusid = doc.findElementGetChildText("slaveid");
                }
                modbusidbox.Text = modbusid;
                nodenamebox.Text = doc.findElementGetChildText("name");
                // The checkin value is stored as the combo's display text, for example "2
                // minutes", not as seconds.
                checkinbox.Text = doc.findElementGetChildText("checkin");
                int val;
                // A missing or non-numeric devices element leaves the HART checkboxes as they
                // were.
                if (Int32.TryParse(doc.findElementGetChildText("devices"), out val))
                {
                    FILL_importedhartdevices(val);
                }

                // increment progress bar
                bar.Value += offset;

                // Offline mode counts the import as complete once the GUI is filled, with nothing
                // sent to the device.
                if (offline || ApplyAllSettings())
                {
                    bar.Value += offset;
                    return true;
                }
            }
            return false;
        }

        // called from frmSettingsSave
        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Progress moves in three steps of step/3 (30 each for a step of 90): at entry, after
            // the refresh, and after a successful save.
            const int TOTAL_STEPS = 3;
            int offset = (step / TOTAL_STEPS);

            bar.Value += offset;

            // refresh everything first
            if (PARENT_CONFIG.STANDALONE != parentConfig)
            {
                // The refresh is called directly, not through a busy-wait dialog. A failed read
                // aborts the export, so only freshly read values are saved. In standalone offline
                // mode the current widget values are saved as they are.
                if(!RC_RefreshInfo()) 
                {
                    return false;
                }
            }
            else if(offline == false)
            {
                if (!RefreshInfo())
                {
                    return false;
                }
            }

            bar.Value += offset;

            // create corresponding XML doc elements
            XMLSettings doc = new XMLSettings();            
            doc.addElement("settings", "type", "LINK_SCOUT");
            doc.addElementwithChildText("network", cbRadioNetwork.Text);
            doc.addElementwithChildText("group", cbRadioGroup.Text);
            doc.addElementwithChildText("modbusid", modbusidbox.Text);
            doc.addElementwithChildText("name", nodenamebox.Text);
            doc.addElementwithChildText("checkin", checkinbox.Text);
            // The mask is written in decimal, matching the Int32.TryParse in importSettings.
            doc.addElementwithChildText("devices", getSelectHARTDeviceMaskGUI().ToString());                        

            // save XML doc to file
            if (doc.saveToFile(path))
            {
                bar.Value += offset;
                return true;
            }
            
            return false;
        }

        // save parameters to file
        private void saveSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A standalone form (underlying parentConfig value 0) with a closed port switches to
            // offline mode before the dialog is built, so frmSettingsSave gets the updated
            // b_offline_mode.
            if (!serialPort.IsOpen && (int)parentConfig == 0 && !b_offline_mode)
            {
                this.offlineButton_Click(this, null);
            }

            // frmSettingsSave receives this form through EnablePrimarySettings, and that is how it
            // reaches exportSettings.
            saveSettings = new frmSettingsSave("LINK_SCOUT", b_offline_mode);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.SetAvailableSettings(new string[] { "Primary Settings" });
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            this.Focus();
        }

        // load from file
        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Uses the same offline switch as saving, so an import without a device only fills the
            // GUI.
            if (!serialPort.IsOpen && (int)parentConfig == 0 && !b_offline_mode)
            {
                this.offlineButton_Click(this, null);
            }

            // Only files whose type is LINK_SCOUT are offered, matching the type check in
            // importSettings.
            loadSettings = new frmSettingsLoad(new string[] { "LINK_SCOUT" }, b_offline_mode);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.SetAvailableSettings(new string[] { "Primary Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            this.Focus();
        }

        /// <summary>
        /// Maps a checkin interval in seconds and a sensor count to an estimate in years. The
        /// baseline is 0 ("Unknown") for a zero interval or more than four sensors, and 10 ("10+")
        /// otherwise. The table below then overrides the baseline for known intervals. For example,
        /// 60 s with 3 sensors gives "4 years", 60 s with 1 sensor keeps 10 and shows "10+ years",
        /// and 60 s with 0 sensors takes the default 8.3.
        /// </summary>
        private void setBatteryLife(uint checkinIntSecs, int numSensors)
        {
            // wild speculation for 4-20 sensors
            float batt_life = 0;
            if (checkinIntSecs == 0 || numSensors > 4)
            {
                batt_life = 0; // unknown
            }
            else
            {
                batt_life = 10;   // 10+
            }
            // Intervals not listed, such as 600 or 3600, keep the baseline. The 120 and 300 cases
            // have no default, so there 0 sensors keeps 10 and more than four keeps 0.
            switch(checkinIntSecs)
            {
                case 60:
                    switch (numSensors)
                    {
                        case 1:
                            break;
                        case 2:
                            batt_life = (float)5.1;
                            break;
                        case 3:
                            batt_life = 4;
                            break;
                        case 4:
                            batt_life = (float)2.9;
                            break;
                        default:
                            batt_life = (float)8.3;
                            break;
                    }
                    break;
                case 120:
                    switch (numSensors)
                    {
                        case 1:
                            break;
                        case 2:
                            batt_life = (float)8.4;
                            break;
                        case 3:
                            batt_life = (float)6.3;
                            break;
                        case 4:
                            batt_life = (float)4.2;
                            break;
                    }
                    break;
                case 300:
                    switch (numSensors)
                    {
                        case 1:
                        case 2:
                        case 3:
                            break;
                        case 4:
                            batt_life = 7;
                            break;
                    }
                    break;
                case 5:
                    switch (numSensors)
                    {
                        case 1:
                            break;
                        case 2:
                            batt_life = (float)0.6;
                            break;
                        case 3:
                            batt_life = (float)0.4;
                            break;
                        case 4:
                            batt_life = (float)0.3;
                            break;
                        default:
                            batt_life = (float)1.1;
                            break;
                    }
                    break;
                case 15:
                    switch (numSensors)
                    {
                        case 1:
                            break;
                        case 2:
                            batt_life = (float)1.5;
                            break;
                        case 3:
                            batt_life = (float)1.1;
                            break;
                        case 4:
                            batt_life = (float)0.7;
                            break;
                        default:
                            batt_life = (float)2.8;
                            break;
                    }
                    break;
                case 30:
                    switch (numSensors)
                    {
                        case 1:
                            break;
                        case 2:
                            batt_life = (float)2.9;
                            break;
                        case 3:
                            batt_life = (float)2.1;
                            break;
                        case 4:
                            batt_life = (float)1.4;
                            break;
                        default:
                            batt_life = (float)5.8;
                            break;
                    }
                    break;
            }

            // show the estimate
            if (0 == batt_life)
            {
                // Only the "Unknown" text is set here; the colour is left as it was. The else
                // branch resets ForeColor.
                this.lblBattLifeBox.Text = "Unknown";
            }
            else
            {
                this.lblBattLifeBox.Text = (batt_life >= 10 ? "10+" : batt_life.ToString()) + " years";
                this.lblBattLifeBox.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Turns the checkin combo index into seconds. Index 0 uses default_checkin_interval, 1–6
        /// use the minute multiples shown, and 7–9 give 5, 15 and 30 seconds. Any other index,
        /// including -1 when nothing is selected, returns 0, which setBatteryLife shows as
        /// "Unknown".
        /// </summary>
        private uint getCheckinIntSeconds(int checkin_index)
        {
            uint newtime = 0;
            switch (checkin_index)
            {
                case 0:
                    // Every 1 Min
                    newtime = default_checkin_interval;
                    break;
                case 1:
                    // Every 2 Min
                    newtime = (60 * 2);
                    break;
                case 2:
                    // Every 5 Min
                    newtime = (60 * 5);
                    break;
                case 3:
                    // Every 10 Min
                    newtime = (60 * 10);
                    break;
                case 4:
                    // Every 15 Min
                    newtime = (60 * 15);
                    break;
                case 5:
                    // Every 30 Min
                    newtime = (60 * 30);
                    break;
                case 6:
                    // Every 1 Hr
                    newtime = (60 * 60);
                    break;
                case 7:
                    // test
                    newtime = 5;
                    break;
                case 8:
                    newtime = 15;
                    break;
                case 9:
                    newtime = 30;
                    break;
                default:
                    newtime = 0;
                    break;
            }
            return newtime;
        }

        private void updateBatteryLife()
        {
            // The estimate uses the combo index, not its text, so the combo item order must match
            // the cases in getCheckinIntSeconds.
            int checkin_index = this.checkinbox.SelectedIndex;
            uint newtime = getCheckinIntSeconds(checkin_index);

            int cur_hart_count = getNumSelectedHARTDevicesGUI();
            setBatteryLife(newtime, cur_hart_count);
        }

        /// <summary>
        /// Rebuilds the HART part of registerlist for a device select mask, but only when the mask
        /// differs from lastHARTDeviceMask. Calling it again with the same mask leaves the list
        /// untouched. Each selected device N gets a block starting at 4000 + 100*N, so device 15
        /// starts at 5500 and the &lt; 5600 test stops after it.
        /// </summary>
        private void GenerateRegisterlist(int mask)
        {
            const int start_register_index = 0;
            int idx = start_register_index;
            int register_iter;

            if (mask != lastHARTDeviceMask)
            {
                // clear out the existing hart devices
                // idx starts at the existing devices, and not the factory settings.
                while (registerlist.Items.Count > 2)
                {
                    registerlist.Items.RemoveAt(idx);
                }

                // first always insert the current draw item
                registerlist.Items.Insert(idx++, new ListViewItem(new[] { "3001", "Loop Current (uA)", "Unknown" }));

                // in case the list shrinks
                Array.Clear(selectedDeviceList, 0, numberHARTDevices);
                uint deviceCountIter = 0;
                // register_iter is reset from hartIdx on every pass, so the increments inside one
                // device block never carry over to the next.
                for (int hartIdx = 0; (register_iter = 4000 + (hartIdx * 100)) < 5600; hartIdx++)
                {
                    if ((mask & (1 << hartIdx)) != 0)
                    {
                        // For device 0 the rows come out as 4000 [0] and [1], 4001-4002 [0], 4002
                        // [1], 4003 [0] and [1], 4004 [0] and [1], then the value pairs 4005-4006,
                        // 4007-4008, 4009-4010 and 4011-4012, and finally 4013 for the status
                        // register.
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter + " [0]", "HART"+hartIdx+" Manufacturer ID", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter++ + " [1]", "HART" + hartIdx + " Device Type", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter++ + "-" + register_iter + " [0]", "HART" + hartIdx + " Device ID", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter++ + " [1]", "HART" + hartIdx + " Field Device Status", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter + " [0]", "HART" + hartIdx + " PV Units", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter++ + " [1]", "HART" + hartIdx + " SV Units", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter + " [0]", "HART" + hartIdx + " TV Units", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter++ + " [1]", "HART" + hartIdx + " QV Units", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter++ + "-" + register_iter++, "HART" + hartIdx + " PV Value", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter++ + "-" + register_iter++, "HART" + hartIdx + " SV Value", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter++ + "-" + register_iter++, "HART" + hartIdx + " TV Value", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter++ + "-" + register_iter++, "HART" + hartIdx + " QV Value", "Unknown" }));
                        registerlist.Items.Insert(idx++, new ListViewItem(new[] { register_iter.ToString(), "HART" + hartIdx + " Status Register", "Unknown" }));
                        // track the current device order
                        selectedDeviceList[deviceCountIter++] = hartIdx;
                        // Stops once numberHARTDevices devices are listed, so selectedDeviceList
                        // is never written past that count.
                        if (deviceCountIter >= numberHARTDevices)
                            break;
                    }
                }

                // Columns are sized to the content and then to the headers inside one
                // BeginUpdate/EndUpdate pair, so the list redraws once.
                registerlist.BeginUpdate();
                registerlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
                registerlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                registerlist.EndUpdate();

                registerlist.Refresh();
            }
            lastHARTDeviceMask = mask;
        }

        private void ClearCurrentHartDevices()
        {
            // clear the hart device fields values, HART values
            for (int x = 0; x < registerlist.Items.Count; x++)
            {
                // Column 2 holds the reported value; the address and name columns are kept.
                registerlist.Items[x].SubItems[2].Text = "Unknown";
            }
            curHARTDeviceMask = 0;
            curHARTDeviceConnectedMask = 0;
            curHARTDeviceUnconnectedMask = 0;

        }

        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            frmCryptoHelp frmCH = new frmCryptoHelp();
            frmCH.ShowDialog();
        }

        /// <summary>
        /// Uses the same file-manager dialog as the mainboard upgrade, but with the bootloader
        /// image, type 3 and true in place of false, then refreshes to pick up the new version.
        /// </summary>
        private void blUpdateAvailable_Click(object sender, EventArgs e)
        {
            // upload the bootloader binary to the flash bank 3
            this.nfm.SetUploadFile("sentinel_bootloader", 3, true);
            this.nfm.ShowDialog();
            RefreshInfo_BusyWait();
        }
    }
}
