/*
 * Sets up and runs the over-the-air configuration window for one remote device. The constructor
 * reads the parent's device type and firmware version number, then branch by branch resizes the
 * form, shows menu items and controls, and sets capability flags. The step grid gets 34 disabled
 * rows that line up with the currSteps and bRowEnabled arrays. Pending edits are kept as text in
 * changeLog; on close, confirmChanges lists them to the user, and the form and its child forms are
 * hidden rather than disposed. updateBatteryLife picks an estimator by lastDevType, which turns
 * the check-in box text into seconds and writes a lifetime or a warning into the battery-life
 * label.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmGW_ota_config : System.Windows.Forms.Form, IToolkitForm, IRemoteConfig
    {
        /// <summary>
        /// Each entry is iterated as a string by confirmChanges, so anything added here must be a
        /// string or the foreach cast throws; an empty list means close goes ahead with no prompt.
        /// </summary>
        public System.Collections.ArrayList changeLog = new System.Collections.ArrayList();
        public byte seqnum = 1;
        /// <summary>
        /// Starts at 0xFF, which matches no branch in updateBatteryLife, so battery estimates do
        /// nothing until this is set to a real device type.
        /// </summary>
        public int lastDevType = 0xFF;
        /// <summary>
        /// The local of the same name in updateBatteryLifeSentinel hides this field, so that
        /// estimate never reads the value 2 kept here.
        /// </summary>
        decimal sensorOnTime = 2M;
        /* For A2 devices, calculate battery life based on sleeping radio if true,
         * otherwise calculate based on repeater radio. */
        bool bRadioSleeping = true;

        /// <summary>
        /// Holds one entry per grid row; the constructor fills all 34 so that no slot is null.
        /// </summary>
        MBSTEP[] currSteps = new MBSTEP[34];
        MBSTEP step = new MBSTEP();
        /// <summary>
        /// Also sized to the 34 grid rows, one flag per row.
        /// </summary>
        bool[] bRowEnabled = new bool[34];

        /// <summary>
        /// The constructor adds Cut, Copy and Paste items to this menu, each wired to the matching
        /// click handler.
        /// </summary>
        ContextMenuStrip contextMenuStripMB = new ContextMenuStrip();

        /// <summary>
        /// The decimal constructor takes (lo, mid, hi, negative, scale), so this is 4614 × 10^-4 =
        /// 0.4614; a 1000-pixel designer width becomes (int)461.4 = 461.
        /// </summary>
        decimal SENSOR_scale = new decimal(4614, 0, 0, false, (byte)4);     // width shrinkage for A2 & Sentinel & Sentinel 2 Summit & Aquarod MB
        /// <summary>
        /// Same encoding, 0.8945; applied to the step grid's width in the device type 45 and 53
        /// branches.
        /// </summary>
        decimal WIDTH_scale_MBdatagridview = new decimal(8945, 0, 0, false, (byte)4);
        /// <summary>
        /// 0.8953, applied to the steps group box width in the same two branches.
        /// </summary>
        decimal WIDTH_scale_MBstepsbox = new decimal(8953, 0, 0, false, (byte)4);
        /// <summary>
        /// 0.9388, the form width factor for device types 45 and 53.
        /// </summary>
        decimal WIDTH_scale_MBForm = new decimal(9388, 0, 0, false, (byte)4);
        /// <summary>
        /// 0.8881; several branches multiply the full height by this factor while others keep the
        /// full height.
        /// </summary>
        decimal HEIGHT_scale = new decimal(8881, 0, 0, false, (byte)4);

        /// <summary>
        /// The order matters: getCheckinIntSeconds and updateBatteryLifeA2_TC both work from the
        /// selected position, so index 2 ("4.5 minutes") must stay at 270 seconds there. Reordering
        /// this list needs both switches changed as well.
        /// </summary>
        string[] normalCheckins = { "1 minute", "2 minutes", "4.5 minutes", "10 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds" };

        /// <summary>
        /// Bound as the check-in DataSource only for device type 18; its single entry is index 0,
        /// which getCheckinIntSeconds maps to 60 seconds.
        /// </summary>
        string[] RSDCheckins = { "1 minute" };

        public frmGW_ota_config(frmGW parent)
        {
            // Must run first, because every line below reads or changes designer controls.
            InitializeComponent();

            ToolkitLocale.setup(this);
            // Captured before any branch resizes the form, so every scale factor applies to the
            // designer size and never to an already shrunken one.
            fullSize = this.Size;
            theParent = parent;

            // These child forms are built once per window and are only hidden on close, so each is
            // reused each time the window is shown again.
            stateLatch = new frmGW_ota_config_statelatch(theParent, this);
            debounce = new frmGW_ota_config_debounce(theParent, this);
            specGravity = new frmGW_ota_config_specGravity(this);
            floatScoutCal = new frmGW_ota_config_floatScout_cal(theParent, this);
            fastpoll = new frmSentinel_fastpoll(this);
            zero = new frmSentinel_thermo_zero(this);
            radioStatsConfig = new frmRadioStatsConfig(this, true);
            zeroA2 = new frmA2_thermo_zero(this);

            ExtensionMethods.DoubleBuffered(this.dgvProgramSteps, true);
            this.dgvProgramSteps.AutoGenerateColumns = false;

            // Seeds 34 placeholder rows with the default function, shows 1-based numbers in the
            // row headers, and disables each row, keeping currSteps index i in line with grid row
            // i.
            for (int i = 0; i < 34; i++)
            {
                int row = i + 1;
                this.dgvProgramSteps.Rows.Add("", "0x03 - Read Holding Register", "", "", "16-bit", "Unknown");
                this.dgvProgramSteps.Rows[i].HeaderCell.Value = row.ToString();
                this.enableRow(this.dgvProgramSteps.Rows[i], false);
                this.currSteps[i] = new MBSTEP();
            }
            // Runs after the rows exist so that column widths fit the placeholder text.
            dgvProgramSteps.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            contextMenuStripMB.Items.Add("Cut ").Click += new EventHandler(this.cutToolStripMenuItem_Click);
            contextMenuStripMB.Items.Add("Copy ").Click += new EventHandler(this.copyToolStripMenuItem_Click);
            contextMenuStripMB.Items.Add("Paste ").Click += new EventHandler(this.pasteToolStripMenuItem_Click);

            // Only entries 0 and 3 of the radio mode names are offered; the battery estimators
            // compare against entry 0 to show the Repeater-radio warnings.
            radiomodebox.Items.Add(renvoVik.strRadioMode[0]);
            radiomodebox.Items.Add(renvoVik.strRadioMode[3]);

            // These items are shown for any device type when the setting is unlocked; the device
            // branches below only turn items on, except the device type 42 branch, which reassigns
            // the power-mode item's visibility and can hide it again.
            if (Properties.Settings.Default.unlockedRemoteAdmin)
            {
                additionalSettingsToolStripMenuItem.Visible = true;
                networkProvisioningToolStripMenuItem.Visible = true;
                setSensorPowerModeHIGHToolStripMenuItem.Visible = true;
                configureForElectrolabDLS2100ToolStripMenuItem.Visible = true;
            }

            // Radio statistics is offered only to superusers and only for the listed device types.
            if (Properties.Settings.Default.unlockedSuperuser)
            {
                if (theParent.configDeviceType == 42 || theParent.configDeviceType == 44 || theParent.configDeviceType == 45 ||
                    theParent.configDeviceType == 53 || theParent.configDeviceType == 47 || theParent.configDeviceType == 50 || theParent.configDeviceType == 51 ||
                    theParent.configDeviceType == 52 )
                {
                    radioStatsToolStripMenuItem.Visible = true;
                }
            }

            // Types 37, 41 and 55 get only this shared setup; types 32 and 46 also run the nested
            // branches below.
            if (theParent.configDeviceType == 32 || theParent.configDeviceType == 37 || theParent.configDeviceType == 41 || theParent.configDeviceType == 46 || theParent.configDeviceType == 55) // A2
            {
                this.Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                additionalSettingsToolStripMenuItem.Visible = true;
                stateChangeLatchSettingsToolStripMenuItem.Visible = true;
                digitalInputDebounceToolStripMenuItem.Visible = true;
                toolsToolStripMenuItem.Visible = true;
                zeroCountersToolStripMenuItem.Visible = true;
                zeroCounter1ToolStripMenuItem.Visible = true;
                if (theParent.configDeviceType == 32)
                {
                    // Versions compare as decimals, so firmware 0.80 passes this check and 0.78
                    // does not.
                    if (theParent.configMainVerNum >= (decimal)0.79)      // A2 Alarms
                    {
                        bAlarmsSupported = true;
                    }

                    if (theParent.configMainVerNum >= (decimal)0.09)
                    {
                        bScaleFloatSupported = true;
                    }

                    lblCurrentSensor1.Text = "Sensor A Current (mA)";
                    lblCurrentSensor2.Visible = true;
                    tbCurrentSensor2.Visible = true;
                    lblsolarwarning.Visible = false;
                    lblCurrentSensor1.Enabled = true;
                    lblCurrentSensor2.Enabled = true;
                    tbCurrentSensor1.Enabled = true;
                    tbCurrentSensor2.Enabled = true;
                    // For type 32, always-on support depends on the version (0.57 or later), and
                    // the checkbox is enabled to match.
                    bSensorAlwaysOnSupported = theParent.configMainVerNum >= (decimal)0.57;

                    alwaysonsensor.Enabled = bSensorAlwaysOnSupported;
                    this.Size = new Size((int)(fullSize.Width * SENSOR_scale), (int)(fullSize.Height * HEIGHT_scale));
                }
                else if (theParent.configDeviceType == 46)     // A2-TC2
                {
                    stateChangeLatchSettingsToolStripMenuItem.Visible = true;
                    digitalInputDebounceToolStripMenuItem.Visible = true;
                    zeroCountersToolStripMenuItem.Visible = true;
                    zeroBothCountersToolStripMenuItem.Visible = true;
                    zeroCounter1ToolStripMenuItem.Visible = true;
                    zeroCounter2ToolStripMenuItem.Visible = true;
                    thermoCoupleZeroToolStripMenuItem.Visible = true;

                    if (theParent.configMainVerNum >= (decimal)0.87)      // A2 TC 2 DI
                    {
                        bA2Thermocouple2DISupported = true;
                    }
                    else
                    {
                        bA2Thermocouple2DISupported = false;
                    }
                    // bRadioSleeping is set only here, so for one window updateBatteryLifeA2_TC
                    // either always gives the Repeater warning or always uses its table; Contains
                    // is case-sensitive.
                    if (theParent.configRadioVer.Contains("sleeping"))
                    {
                        bRadioSleeping = true;
                    }
                    else
                    {
                        bRadioSleeping = false;
                    }
                }
            }
            else if (theParent.configDeviceType == 34)
            {
                // Type 34 shows the relay box and hides the alarm group, with the same counter
                // tools as the other counter-capable types.
                this.Size = new Size((int)(fullSize.Width * SENSOR_scale), (int)(fullSize.Height * HEIGHT_scale));
                relaybox.Visible = true;
                gbAlarms.Visible = false;
                additionalSettingsToolStripMenuItem.Visible = true;
                stateChangeLatchSettingsToolStripMenuItem.Visible = true;
                digitalInputDebounceToolStripMenuItem.Visible = true;
                toolsToolStripMenuItem.Visible = true;
                zeroCountersToolStripMenuItem.Visible = true;
                zeroBothCountersToolStripMenuItem.Visible = true;
                zeroCounter1ToolStripMenuItem.Visible = true;
                zeroCounter2ToolStripMenuItem.Visible = true;

            }
            else if (theParent.configDeviceType == 18) // RSD
            {
                this.Size = new Size((int)(fullSize.Width * SENSOR_scale), (int)(fullSize.Height * HEIGHT_scale));
                // Replaces the designer's check-in list with the single-entry RSD list.
                checkinbox.DataSource = this.RSDCheckins;
                relaybox.Visible = true;
                gbAlarms.Visible = false;
            }
            else if (theParent.configDeviceType == 0 || theParent.configDeviceType == 16 || theParent.configDeviceType == 17)
            {   // MB
                // This family keeps the full width and shrinks only the height; column 4 is hidden
                // and column 3 is relabelled as a count.
                this.Size = new Size(fullSize.Width, (int)(fullSize.Height * HEIGHT_scale));
                dgvProgramSteps.Columns[4].Visible = false;
                dgvProgramSteps.Columns[3].HeaderText = "Count*";
                lblCountLimit.Visible = true;
                modbusstepsbox.Visible = true;
                toolsToolStripMenuItem.Visible = true;
                modbusRegistersToolStripMenuItem.Visible = true;
                btnRead.Text = "Read Steps from device.";
                btnWrite.Text = "Write Steps to device.";
            }
            else if (theParent.configDeviceType == 80)
            {
                // Type 80 gets only the resize and no extra items or flags.
                this.Size = new Size((int)(fullSize.Width * SENSOR_scale), (int)(fullSize.Height * HEIGHT_scale));
            }
            else if (theParent.configDeviceType == 42) // Sentinel
            {   // Sentinel:
                this.Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                // DropDown lets the user type any check-in text, which is why the estimators parse
                // checkinbox.Text instead of the index; typed text can leave SelectedIndex at -1.
                checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                additionalSettingsToolStripMenuItem.Visible = true;
                editAdaptiveReportingSettingsToolStripMenuItem.Visible = true;
                // The two items are complementary: when sensormodebox reads "LOW" at construction
                // time only the HIGH item is visible, otherwise only the NAMUR item. This can hide
                // an item the admin unlock showed earlier.
                setSensorPowerModeHIGHToolStripMenuItem.Visible = (sensormodebox.Text == "LOW") ? true : false;    // only Low Power Sentinels are modifiable
                configureForNAMURToolStripMenuItem.Visible = (sensormodebox.Text != "LOW") ? true : false;
                if (theParent.configMainVerNum >= 0.27M) // Sentinel Specific Gravity
                {
                    bScaleFloatSupported = true;
                    bSpecificGravitySupported = true;
                    specificGravityToolStripMenuItem.Visible = true;
                }

                if (theParent.configMainVerNum >= 0.57M) // Sentinel Alarms
                {
                    bAlarmsSupported = true;
                    // Within this constructor the alarm group is enabled only here, for type 42 at
                    // version 0.57 or later.
                    gbAlarms.Enabled = bAlarmsSupported;
                    
                    lblalarmA.Text = "Alarm A (uA or mV)";
                    lblalarmB.Text = "Alarm B (uA or mV)";

                    // by default, alarm B fields are disabled
                    lblalarmB.Enabled = chkbxAlarmBHi.Enabled = alarmBHiVal.Enabled = chkbxAlarmBLo.Enabled = alarmBLoVal.Enabled = false;
                }

                if (theParent.configMainVerNum >= 0.59M) // Sentinel Analog Calibration
                {
                    bAnalogCalibrationSupported = true;
                    // cal is created only on this path, so for other devices it stays null, which
                    // is why the closing handler checks it.
                    cal = new frmGW_ota_config_analog_cal(this);
                    toolsToolStripMenuItem.Visible = true;
                    analogSensorCalibrationToolStripMenuItem.Visible = true;
                }

                if (theParent.configMainVerNum >= 0.63M) // Sentinel Thermocouple Deadband
                {
                    bDeadbandSupported = true;
                }

                // Set for every type 42 whatever the version, unlike type 32, where it depends on
                // version 0.57.
                bSensorAlwaysOnSupported = true;
                if (theParent.configMainVerNum >= 0.71M) // Config Radio Stats
                {
                    bConfigRadioStatsSupported = true;
                }

                lblCurrentSensor1.Text = "Sensor Current(mA)";
                lblCurrentSensor2.Visible = false;  // Sentinel only needs one
                tbCurrentSensor2.Visible = false;   // Sentinel only needs one
                lblsolarwarning.Visible = true;
                lblCurrentSensor1.Enabled = true;
                lblCurrentSensor2.Enabled = true;
                tbCurrentSensor1.Enabled = true;
                tbCurrentSensor2.Enabled = true;
            }
            else if (theParent.configDeviceType == 44)
            {
                this.Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                additionalSettingsToolStripMenuItem.Visible = true;
                stateChangeLatchSettingsToolStripMenuItem.Visible = true;
                digitalInputDebounceToolStripMenuItem.Visible = true;
                toolsToolStripMenuItem.Visible = true;
                zeroCountersToolStripMenuItem.Visible = true;
                zeroBothCountersToolStripMenuItem.Visible = true;
                zeroCounter1ToolStripMenuItem.Visible = true;
                zeroCounter2ToolStripMenuItem.Visible = true;
                if (theParent.configMainVerNum >= 0.59M) // MB Radio Stats
                {
                    bConfigRadioStatsSupported = true;
                }
            }
            else if (theParent.configDeviceType == 45)
            {
                // Types 45 and 53 narrow the form, the grid and the steps box by their own
                // factors, then move the Clear button and addressing-mode group to fixed x
                // positions inside the narrower layout.
                this.Size = new Size((int)(fullSize.Width * WIDTH_scale_MBForm), (int)(fullSize.Height * HEIGHT_scale));
                checkinbox.DropDownStyle = ComboBoxStyle.DropDown;

                dgvProgramSteps.Columns[0].Visible = false;
                dgvProgramSteps.Columns[4].Visible = false;
                dgvProgramSteps.Columns[3].HeaderText = "Count*";
                lblCountLimit.Visible = true;
                dgvProgramSteps.Size = new Size((int)(dgvProgramSteps.Width * WIDTH_scale_MBdatagridview), dgvProgramSteps.Height);
                modbusstepsbox.Size = new Size((int)(modbusstepsbox.Width * WIDTH_scale_MBstepsbox), modbusstepsbox.Height);
                btnClear.Location = new Point(418, btnClear.Location.Y);
                gbRegisterAddressingMode.Location = new Point(233, gbRegisterAddressingMode.Location.Y);
                
                modbusstepsbox.Visible = true;
                additionalSettingsToolStripMenuItem.Visible = true;
                configureForElectrolabDLS2100ToolStripMenuItem.Visible = true;
                toolsToolStripMenuItem.Visible = true;
                electrolabDLS2100ConfigurationToolStripMenuItem.Visible = true;
                modbusRegistersToolStripMenuItem.Visible = true;
                bSensorAlwaysOnSupported = true;                                                                            //MB
                if (theParent.configMainVerNum >= 0.65M) // MB Radio Stats
                {
                    bConfigRadioStatsSupported = true;
                }
            }
            else if (theParent.configDeviceType == 53)
            {
                // Same layout as type 45, plus the latch, debounce and counter-zeroing tools.
                this.Size = new Size((int)(fullSize.Width * WIDTH_scale_MBForm), (int)(fullSize.Height * HEIGHT_scale));
                checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                dgvProgramSteps.Columns[0].Visible = false;
                dgvProgramSteps.Columns[4].Visible = false;
                dgvProgramSteps.Columns[3].HeaderText = "Count*";
                lblCountLimit.Visible = true;
                dgvProgramSteps.Size = new Size((int)(dgvProgramSteps.Width * WIDTH_scale_MBdatagridview), dgvProgramSteps.Height);
                modbusstepsbox.Size = new Size((int)(modbusstepsbox.Width * WIDTH_scale_MBstepsbox), modbusstepsbox.Height);
                btnClear.Location = new Point(418, btnClear.Location.Y);
                gbRegisterAddressingMode.Location = new Point(233, gbRegisterAddressingMode.Location.Y);
                modbusstepsbox.Visible = true;
                additionalSettingsToolStripMenuItem.Visible = true;
                stateChangeLatchSettingsToolStripMenuItem.Visible = true;
                digitalInputDebounceToolStripMenuItem.Visible = true;
                configureForElectrolabDLS2100ToolStripMenuItem.Visible = true;
                toolsToolStripMenuItem.Visible = true;
                zeroCountersToolStripMenuItem.Visible = true;
                zeroBothCountersToolStripMenuItem.Visible = true;
                zeroCounter1ToolStripMenuItem.Visible = true;
                zeroCounter2ToolStripMenuItem.Visible = true;
                electrolabDLS2100ConfigurationToolStripMenuItem.Visible = true;
                modbusRegistersToolStripMenuItem.Visible = true;
                bSensorAlwaysOnSupported = true;                                    //MB
                if (theParent.configMainVerNum >= 0.58M) // MB Radio Stats
                {
                    bConfigRadioStatsSupported = true;
                }
            }
            else if (theParent.configDeviceType == 47) // Sentinel Level
            {
                this.Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                toolsToolStripMenuItem.Visible = true;
                zeroTotalVolumeToolStripMenuItem.Visible = true;
                if (theParent.configMainVerNum >= 0.59M) // Radio Stats
                {
                    bConfigRadioStatsSupported = true;
                }
            }
            else if (theParent.configDeviceType == 52) // FloatScout
            {
                this.Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                toolsToolStripMenuItem.Visible = true;
                floatScoutCalibrationToolStripMenuItem.Visible = true;
                if (theParent.configMainVerNum >= 0.65M) // Radio Stats
                {
                    bConfigRadioStatsSupported = true;                                                   
                }
            }
            else if (theParent.configDeviceType == 50) // Temp Sentinel
            {
                this.Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                // Here the radio-stats check sits inside the zero check; because 0.65 is above
                // 0.5807, this gives the same result as the separate check used for type 51.
                if (theParent.configMainVerNum >= 0.5807M) // RTD & Thermocouple Zero
                {
                    bRTDThermocoupleZeroSupported = true;
                    toolsToolStripMenuItem.Visible = true;
                    thermoCoupleZeroToolStripMenuItem.Visible = true;
                    thermoCoupleZeroToolStripMenuItem.Text = "Thermocouple Zero";
                    if (theParent.configMainVerNum >= 0.65M) // Config Radio Stats
                    {
                        bConfigRadioStatsSupported = true;
                    }
                }
            }
            else if (theParent.configDeviceType == 51) // RTD
            {
                this.Size = new Size((int)(fullSize.Width * SENSOR_scale), fullSize.Height);
                checkinbox.DropDownStyle = ComboBoxStyle.DropDown;
                // Same version threshold as type 50; only the menu text differs.
                if (theParent.configMainVerNum >= 0.5807M) // RTD & Thermocouple Zero 
                {
                    bRTDThermocoupleZeroSupported = true;
                    toolsToolStripMenuItem.Visible = true;
                    thermoCoupleZeroToolStripMenuItem.Visible = true;
                    thermoCoupleZeroToolStripMenuItem.Text = "RTD Zero";
                }
                if (theParent.configMainVerNum >= 0.65M) // Config Radio Stats
                {
                    bConfigRadioStatsSupported = true;
                }
            }
        } // frmGW_ota_config

        /// <summary>
        /// The window is hidden only if confirmChanges returns true; answering No keeps it open
        /// with its change log intact. The child forms are hidden either way.
        /// </summary>
        private void frmGW_ota_config_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (confirmChanges())
            {
                this.Hide();
            }
            // Each child form is null-checked because some, such as cal, ElectrolabConfig and
            // mbedit, are created only for certain devices or on demand.
            if (stateLatch != null)
                stateLatch.Hide();
            if (debounce != null)
                debounce.Hide();            
            if (specGravity != null)
                specGravity.Hide();            
            if (floatScoutCal != null)
                floatScoutCal.Hide();
            if (fastpoll != null)
                fastpoll.Hide();
            if (zero != null)
                zero.Hide();
            if (cal != null)
                cal.Hide();
            if (ElectrolabConfig != null)
                ElectrolabConfig.Hide();
            if (mbedit != null)
                mbedit.Hide();
           if (radioStatsConfig != null)
                radioStatsConfig.Hide();
           if (zeroA2 != null)
               zeroA2.Hide();
            // Always cancels the close, so the form is never disposed by the user and the same
            // instance keeps its state for the next time it is shown.
            e.Cancel = true;
        }

        /** initialize the ArrayList of changed data **/
        public void init_changelog()
        {
            // Replaces the list rather than clearing it; code that kept a reference to the old
            // list still sees the old entries.
            this.changeLog = new ArrayList();
        }

        public bool confirmChanges()
        {
            // With no changes, returns true at once and never shows a prompt.
            if (changeLog.Count != 0)
            {
                // With the entries "A" and "B" the message reads the header, a blank line, "- A",
                // "- B", a blank line and the question.
                string msg = "The following configuration changes have been made to Modbus ID " + theParent.configModbusDevice.ToString() + ":\n\n";
                foreach (string delta in changeLog)
                {
                    msg += "- " + delta + "\n";
                }
                msg += "\nWould you like to continue?";
                // The default button is No, so pressing Enter keeps the changes pending and
                // returns false.
                if (MessageBox.Show(msg, "Confirm Configuration Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    init_changelog();
                    return true;
                }
                return false;
            }
            return true;
        }

        /*** Calculate expected battery life based on checkin, sampling intervals, and device type. ***/
        private void updateBatteryLife()
        {
            // Any type not listed here, including the initial 0xFF, leaves the label unchanged.
            if (this.lastDevType == 42 || this.lastDevType == 44 || this.lastDevType == 47)    // sentinels
            {
                this.updateBatteryLifeSentinel();
            }
            else if (this.lastDevType == 45 || this.lastDevType == 50 || this.lastDevType == 51 || this.lastDevType == 52 || this.lastDevType == 53)
            {
                this.updateBatteryLifeMB();
            }
            else if (this.lastDevType == 32)
            {
                this.updateBatteryLifeA2();
            }
            else if (this.lastDevType == 46)
            {
                this.updateBatteryLifeA2_TC();
            }
        }//end updateBatteryLife

        private void displayUnknownBattLifeSentinel(string warningMsg)
        {
            // The exact warning text chooses the style, so the strings passed in must match these
            // literals. Only "Unknown" is neutral; the long solar message is left-aligned, and
            // every other message is red and centered.
            if ("Unknown" == warningMsg)
            {
                this.lblBattLifeBox.ForeColor = System.Drawing.SystemColors.ControlText;
                this.lblBattLifeBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // This display also recolors the solar warning label, which the MB path shares
                // when it passes its warnings through here.
                this.lblsolarwarning.ForeColor = System.Drawing.SystemColors.ControlText;
            }
            else if ("Use Solar or DC power. (High power draw with Sensor Always On and Repeater radio results in reduced solar capacity. Use only when absolutely necessary.)" == warningMsg)
            {
                this.lblBattLifeBox.ForeColor = System.Drawing.Color.Red;
                this.lblBattLifeBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.lblsolarwarning.ForeColor = System.Drawing.Color.Red;
            }
            else
            {
                this.lblBattLifeBox.ForeColor = System.Drawing.Color.Red;
                this.lblBattLifeBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.lblsolarwarning.ForeColor = System.Drawing.Color.Red;
            }
            this.lblBattLifeBox.Text = warningMsg;
        }

        private void displayBattLifeSentinel(decimal battLife)
        {
            // Resets the colors and alignment that a warning call may have set, so a valid
            // estimate always shows in normal text.
            this.lblsolarwarning.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBattLifeBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblBattLifeBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // The check is strictly greater, so exactly 10 shows "10.0 years"; 2.98 shows "3.0
            // years".
            if (battLife > 10)
            {
                this.lblBattLifeBox.Text = "10+ years";
                return;
            }
            else
            {
                this.lblBattLifeBox.Text = string.Format("{0:0.0}", battLife) + " years";
                return;
            }
        }

        private void displayBattLifeMB(decimal battLife)
        {
            // Only the color is reset here, so the alignment stays as the last display call left
            // it.
            this.lblBattLifeBox.ForeColor = System.Drawing.SystemColors.ControlText;
            if (battLife > 10)
            {
                this.lblBattLifeBox.Text = "10+ years";
                return;
            }
            else
            {
                this.lblBattLifeBox.Text = string.Format("{0:0.0}", battLife) + " years";
                return;
            }
        }

        private void displayUnknownBattLifeMB(string warningMsg)
        {
            // Same text-driven styling as the Sentinel version, but it leaves the solar warning
            // label untouched.
            if ("Unknown" == warningMsg)
            {
                this.lblBattLifeBox.ForeColor = System.Drawing.SystemColors.ControlText;
                this.lblBattLifeBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            }
            else if ("Use Solar or DC power. (High power draw with Sensor Always On and Repeater radio results in reduced solar capacity. Use only when absolutely necessary.)" == warningMsg)
            {
                this.lblBattLifeBox.ForeColor = System.Drawing.Color.Red;
                this.lblBattLifeBox.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }
            else
            {
                this.lblBattLifeBox.ForeColor = System.Drawing.Color.Red;
                this.lblBattLifeBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            }
            this.lblBattLifeBox.Text = warningMsg;
        }

        private void updateBatteryLifeSentinel()
        {
            decimal checkin; //seconds
            // Hides the sensorOnTime field; device types other than 42 never parse it, so it stays
            // 0 for them.
            decimal sensorOnTime; //seconds (fractional)
            decimal sensorCurrent = 0; //microamps

            checkin = 0;
            sensorOnTime = 0;

            bool tmpGoodInput = false;

            if ("" != this.checkinbox.Text)
            {
                // "4.5 minutes" splits into "4.5" and "minutes", giving 4.5 × 60 = 270 seconds;
                // "15 seconds" has no "minute" and stays 15. A bare number is read as seconds.
                string[] checkinbreakout = this.checkinbox.Text.Split(' ');
                if (checkinbreakout.Length > 0)
                {
                    tmpGoodInput = decimal.TryParse(checkinbreakout[0], out checkin);
                    if (tmpGoodInput && checkinbreakout.Length > 1)
                    {
                        if (checkinbreakout[1].Contains("minute"))
                        {
                            checkin *= 60;
                        }
                    }
                }
            }

            // Sensor on time and current are parsed only for type 42, so for types 44 and 47 the
            // check-in time alone drives the result.
            if (tmpGoodInput && 42 == this.lastDevType)
            {
                if (tmpGoodInput)
                {
                    tmpGoodInput = false;
                    if (decimal.TryParse(this.sensoronbox.Text, out sensorOnTime))
                    {
                        tmpGoodInput = true;
                    }
                }
                if (tmpGoodInput)
                {
                    tmpGoodInput = false;
                    if (decimal.TryParse(this.tbCurrentSensor1.Text, out sensorCurrent))
                    {
                        tmpGoodInput = true;
                        // The reading is scaled by 18.7/2.1 in HIGH mode and 12.5/2.1 otherwise,
                        // so 4 becomes about 35.62 or 23.81.
                        sensorCurrent *= ((this.sensormodebox.Text == "HIGH") ? 18.7M : 12.5M) / 2.1M;
                    }
                }
            }

            // The device check comes first, then the radio and always-on warnings, so a warning
            // shows even when the typed input would not parse.
            if (this.lastDevType != 44 && lastDevType != 47 && this.lastDevType != 42)
            {
                this.displayUnknownBattLifeSentinel("Unknown");
            }
            else if (this.radiomodebox.Text == renvoVik.strRadioMode[0] && this.alwaysonsensor.Checked)
            {
                this.displayUnknownBattLifeSentinel("Use Solar or DC power. (High power draw with Sensor Always On and Repeater radio results in reduced solar capacity. Use only when absolutely necessary.)");
            }
            else if (this.radiomodebox.Text == renvoVik.strRadioMode[0])
            {
                this.displayUnknownBattLifeSentinel("Use Solar or DC power with Repeater radio.");
            }
            else if (this.alwaysonsensor.Checked)
            {
                this.displayUnknownBattLifeSentinel("Use Solar or DC power with Sensor Always On.");
            }
            else if (tmpGoodInput == false || checkin + sensorOnTime == 0)
            {
                this.displayUnknownBattLifeSentinel("Unknown");
            }
            else if (this.lastDevType == 42)
            {
                // With LOW mode, 4 for the current, an on time of 2 and a check-in of 60: (23.81 ×
                // 2.6 + 5 × 4.6 + 30) / 3600 ≈ 0.03192, and 31,536,000 / 62 ≈ 508,645 transmits
                // per year.
                decimal totalCurrentPerTransmit = (sensorCurrent * (sensorOnTime + 0.6M) + 5 * (sensorOnTime + 2.6M) + 30) / 3600;
                decimal transmitsPerYear = 3600 * 24 * 365 / (checkin + sensorOnTime);

                // Continuing the example: 543 + 0.03192 × 508,645 ≈ 16,778, and 50,000 / 16,778 ≈
                // 2.98, which is shown as "3.0 years".
                decimal totalMilliampsPerYear = 543 + totalCurrentPerTransmit * transmitsPerYear;

                decimal battLife = 50 * 1000 / totalMilliampsPerYear;

                this.displayBattLifeSentinel(battLife);
            }
            else if (this.lastDevType == 44 || this.lastDevType == 47)
            {
                // A check-in of 5 gives 0.1 + 2.7 = 2.8, and 45,000 / 2.8 / 8760 ≈ 1.83, shown as
                // "1.8 years"; at 600 seconds the result is about 41.9, shown as "10+ years".
                decimal totalWattHours = (.1M + 13.5M / checkin);
                decimal years = 45000 / totalWattHours / (24 * 365);
                this.displayBattLifeSentinel(years);
            }
        }//end updateBatteryLifeSentinel
        private void updateBatteryLifeMB()
        {
            decimal checkin; //seconds
            bool tmpGoodInput = false;

            checkin = 0;

            if ("" != this.checkinbox.Text)
            {
                // Uses the same text parsing as the Sentinel estimate, so a typed value such as "3
                // minutes" gives 180 seconds.
                string[] checkinbreakout = this.checkinbox.Text.Split(' ');
                if (checkinbreakout.Length > 0)
                {
                    tmpGoodInput = decimal.TryParse(checkinbreakout[0], out checkin);
                    if (tmpGoodInput && checkinbreakout.Length > 1)
                    {
                        if (checkinbreakout[1].Contains("minute"))
                        {
                            checkin *= 60;
                        }
                    }
                }
            }
           
            if (this.lastDevType != 45 && this.lastDevType != 50 && this.lastDevType != 51 && this.lastDevType != 52 && this.lastDevType != 53)
            {
                this.displayUnknownBattLifeMB("Unknown");
            }
            else if (this.radiomodebox.Text == renvoVik.strRadioMode[0] && this.alwaysonsensor.Checked)
            {
                // The warnings go through the Sentinel display, which also recolors the solar
                // warning label.
                this.displayUnknownBattLifeSentinel("Use Solar or DC power. (High power draw with Sensor Always On and Repeater radio results in reduced solar capacity. Use only when absolutely necessary.)");
            }
            else if (this.radiomodebox.Text == renvoVik.strRadioMode[0])
            {
                this.displayUnknownBattLifeSentinel("Use Solar or DC power with Repeater radio.");
            }
            else if (this.alwaysonsensor.Checked)
            {
                this.displayUnknownBattLifeSentinel("Use Solar or DC power with Sensor Always On.");
            }
            else if (tmpGoodInput == false)
            {
                this.displayUnknownBattLifeSentinel("Unknown");
            }
            else if (this.lastDevType == 50 && checkin > 0) // Temp Sentinel
            {
                // A check-in of 5 gives 12 × 2628 = 31,536, and 50,000 / 31,536 ≈ 1.59, shown as
                // "1.6 years"; the checkin > 0 guard keeps zero and negative values away from the
                // division.
                decimal sec = 60 / checkin * 2628;
                decimal years = 50000 / sec;
                this.displayBattLifeMB(years);
            }
            else if (this.lastDevType == 51 && checkin > 0) // RTD
            {
                // A check-in of 5 gives 12 × 3600 = 43,200, and 50,000 / 43,200 ≈ 1.16, shown as
                // "1.2 years".
                decimal sec = 60 / checkin * 3600;
                decimal years = 50000 / sec;
                this.displayBattLifeMB(years);
            }  
            else
            {
                // Types 45, 52 and 53, and 50 or 51 with a check-in of 0 or less, end here
                // whenever no radio or always-on warning applies.
                this.displayUnknownBattLifeMB("Unknown");
            }

        }//end updateBatteryLifeMB

        private uint getCheckinIntSeconds()
        {
            uint checkinInt = 0;

            // The cases follow the order of normalCheckins; index -1 (typed text or nothing
            // selected) and any index past 7 return 0.
            switch (this.checkinbox.SelectedIndex)
            {
                case 0:
                    checkinInt = 60;
                    break;
                case 1:
                    checkinInt = 120;
                    break;
                case 2:
                    checkinInt = 270;
                    break;
                case 3:
                    checkinInt = 600;
                    break;
                case 4:
                    checkinInt = 1800;
                    break;
                case 5:
                    checkinInt = 3600;
                    break;
                case 6:
                    checkinInt = 5;
                    break;
                case 7:
                    checkinInt = 15;
                    break;
                default:
                    checkinInt = 0;
                    break;
            }

            return checkinInt;
        }//end getCheckinIntSeconds

        private void displayBatteryLifeA2(decimal battLife)
        {
            this.lblBattLifeBox.ForeColor = System.Drawing.SystemColors.ControlText; 
            if (battLife > 10)
            {
                this.lblBattLifeBox.Text = "10+ years";
                return;
            }
            else
            {
                // Shows two decimal places, unlike the one-decimal Sentinel and MB displays;
                // values above 10 still show "10+ years".
                this.lblBattLifeBox.Text = string.Format("{0:0.00}", battLife) + " years";
                return;
            }
        }

        /** Updates the battery life label for A2-TC2 devices based on checkin time and pre-calculated look-up table. **/
        private void updateBatteryLifeA2_TC()
        {
            // bRadioSleeping is fixed when the window is built, so this warning replaces any table
            // value for every check-in.
            if (!bRadioSleeping)
            {
                this.lblBattLifeBox.ForeColor = System.Drawing.Color.Red;
                this.lblBattLifeBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.lblBattLifeBox.Text = "Use Solar or DC power with Repeater radio.";
                return;
            }
            float battLife = 0;
            // The case numbers follow the positions in normalCheckins, and -1 from an unselected
            // list falls to default, which gives "Unknown".
            switch (this.checkinbox.SelectedIndex)
            {
                default:
                    battLife = 0;
                    break;
                case 0:
                    battLife = (float)5.66;
                    break;
                case 1:
                    battLife = (float)8.9;
                    break;
                case 2:
                    battLife = (float)13.05;
                    break;
                case 3:
                    battLife = (float)16.42;
                    break;
                case 4:
                    battLife = (float)19.11;
                    break;
                case 5:
                    battLife = (float)19.92;
                    break;
                case 6:
                    battLife = (float).63;
                    break;
                case 7:
                    battLife = (float)1.78;
                    break;
            }

            // Indexes 2 to 5 exceed 10 and show "10+ years"; index 0 shows "5.7 years" and index 6
            // shows "0.6 years".
            if (battLife > 10)
            {
                this.lblBattLifeBox.Text = "10+ years";
                return;
            }
            else if (battLife > 0)
            {
                this.lblBattLifeBox.Text = string.Format("{0:0.0}", battLife) + " years";
                return;
            }

            this.lblBattLifeBox.Text = "Unknown";
            return;
        }
    }
}
