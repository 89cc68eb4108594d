/*
 * Holds the state, child dialogs and controls of a configuration form for one node, and manages
 * its lifetime. The constructor builds the controls and applies locale. It creates the child
 * dialogs, each given this form and/or the parent form, and starts the receive and transmit light
 * timers. Closing is always cancelled: the form and its children are hidden and kept for reuse.
 * Pending edits gather as text lines in changeLog, and confirmChanges shows them to the user
 * before the form hides.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Diagnostics;
using SyreMex;

namespace SyreMex
{
    public partial class frmNodeChecker_config : Form, IToolkitForm
    {
        /// <summary>
        /// Parent form that opened this one; the constructor passes it to most child dialogs and
        /// reads its current device type and version from it.
        /// </summary>
        public frmNodeChecker theParent;

        /// <summary>
        /// Child dialogs created once in the constructor and only hidden, never closed, when this
        /// form closes, so their state lasts between openings.
        /// </summary>
        private frmNodeChecker_config_statelatch stateLatch;
        private frmNodeChecker_nwk_provisioning networkProvisioning;
        private frmNodeChecker_config_debounce debounce;
        private frmNodeChecker_config_specGravity specGravity;
        private frmNodeChecker_config_floatScout_cal floatScoutcal;
        private frmSentinel_fastpoll fastpoll;
        private frmGW_HART_provisioning HARTprovisioning;
        public sfConfig.NCConfigCommand curCommand;

        /// <summary>
        /// One text line per pending configuration change; confirmChanges lists these to the user
        /// and scans them for "Slave ID", and a Yes answer swaps in a new empty list.
        /// </summary>
        public ArrayList changeLog = new ArrayList();
        private ArrayList disabledPactwareControls = new ArrayList();

        /// <summary>
        /// Starts at 1 for each new form instance.
        /// </summary>
        public byte seqnum = 1;
        /// <summary>
        /// Starts at 255 and is cast to frmMain.DevType in the Shown handler to choose which
        /// features are supported.
        /// </summary>
        public int lastDevType = 255;

        /// <summary>
        /// These sensor and check-in values are per instance; the three check-in fields start equal
        /// to the default constants declared further down (60, 1 and 5).
        /// </summary>
        private bool alwaysOn; //always on, controlled from dd
        private bool sensorOn;
        private decimal sensorOnTime = 2;
        private decimal sensorOnTimeB;
        private uint checkin_int_seconds = 60;
        private uint samples_per_checkin = 1;
        private uint sample_interval = 5;

        public bool ScaleFloatSupported;
        public bool SpecificGravitySupported;

        /// <summary>
        /// Starts false and stays false unless other code sets it.
        /// </summary>
        protected internal bool extended_find_supported = false;  //assume that legacy devices do not support the extended find functionality

        private decimal SENSOR_scale = (decimal)0.5104; //scaling constant
        private decimal MB_scale = (decimal)0.9419; //scaling constant
        private decimal MB2_scale = 1; //scaling constant
        /// <summary>
        /// The two masks pick the low and high four bits of a byte; for 0x32, 0x32 &amp; total_mask
        /// gives 2 and 0x32 &amp; index_mask gives 0x30.
        /// </summary>
        const int total_mask = 0x0F;
        private int packet_total = 0;
        const int index_mask = 0xF0;
        private int packet_index = 0;
        public int packet_mask = 0;
        public int packet_mask_target = 0;

        //for Vx port use
        public bool vsportReaderEnabled = false;
        /// <summary>
        /// Reader thread and indicator timers for the virtual port; vsportReaderEnabled is the
        /// on/off flag for the reader.
        /// </summary>
        private Thread vsport_reader;
        /// <summary>
        /// The constructor sets no SynchronizingObject, so these timers raise Elapsed on a
        /// thread-pool thread, not the UI thread.
        /// </summary>
        private System.Timers.Timer rxLightTimer;
        private System.Timers.Timer txLightTimer;
        private System.Diagnostics.Stopwatch rxTimer;


        //for opening and saving config files
        private System.IO.FileStream Config;
        private System.IO.StreamReader openConfig;
        private string openConfigRoot;
        private System.IO.StreamWriter saveConfig;
        private string saveConfigRoot;


        /// <summary>
        /// Check-in interval captions, one list per device family. The order is not by duration:
        /// the second-based entries come after 60 minutes, so an index counts list position, not
        /// length.
        /// </summary>
        private string[] normalCheckins = { "1 minute", "2 minutes", "4.5 minutes", "10 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds" };
        /// <summary>
        /// Holds a single entry, so only one interval can be offered from this list.
        /// </summary>
        private string[] RSDCheckins = { "1 minute" };
        /// <summary>
        /// Nine entries; unlike normalCheckins it has 5 and 15 minutes and no 4.5 minutes.
        /// </summary>
        private string[] miniAnalogCheckins = { "1 minute", "2 minutes", "5 minutes", "10 minutes", "15 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds" };

        private float scale_high, scale_low, scale_offset;
        const int default_scale_offset = 0;
        const uint default_checkin_seconds = 60;
        const uint default_samples_per_checkin = 1;
        const uint default_sample_interval = 5;

        /// <summary>
        /// Both start false as field defaults.
        /// </summary>
        private bool b_alarms_enabled, b_refreshing;

        /// <summary>
        /// Static, so every instance shares it; each constructor overwrites it with its own size
        /// after locale setup.
        /// </summary>
        private static Size fullSize;
        private int last_changedevicebox;

        private IContainer components;
        private GroupBox generalbox;
        private Button setcheckininterval;
        private Label lblcheckin;
        private Button setmodbusidBtn;
        private TextBox modbusidbox;
        private Label lblmodbusid;
        private Button setnodename;
        private TextBox nodenamebox;
        private Label lblnodename;
        private ColumnHeader Field;
        private ColumnHeader Value;
        private Label lblnodetype;
        private GroupBox analogbox;
        private Button setscalevaluesA;
        private TextBox scalehighboxA;
        private TextBox scalelowboxA;
        private Label lblscalehighA;
        private Label lblscalelowA;
        private ComboBox scaletypeboxA;
        private Label lblscalingtypeA;
        private Button setradiomode;
        private ComboBox radiomodebox;
        private Label lblradiomode;
        private GroupBox sensorpowerbox;
        private CheckBox alwaysonsensor;
        private Button setsensorontime;
        private TextBox sensoronbox;
        private Label lblsensorontime;
        private Label lblpowermode;
        private Button setsensormode;
        private ComboBox sensormodebox;
        private GroupBox analogzerobox;
        private GroupBox digitalbox;
        private Button setstatechange;
        private ComboBox statechangebox;
        private Label lblstatechange;
        private RadioButton btn15;
        private RadioButton btn420;
        private Button setzero;
        protected internal Label units;
        protected internal TextBox zeroval;
        private Label lblzerovalue;
        private StatusStrip statusStrip1;
        protected internal Label nodetype;
        protected internal ListView ncconfiglist;
        protected internal Label zerolabel;
        private ComboBox checkinbox;
        private GroupBox modbusstepsbox;
        private Label lbldeviceinfo;
        private ComboBox cmdpause;
        private ComboBox cmdtimeout;
        private Button writenewsteps;
        private Button readcurrentsteps;
        private TextBox changedevicebox;
        private Label lblchangemodbus;
        private Button deletechecked;
        private Button deleteall;
        private Button addnewstep;
        private ComboBox regsizebox;
        private TextBox regcountbox;
        private TextBox addrbox;
        private ComboBox funccodebox;
        private Label regsize;
        private Label regcount;
        private Label startaddr;
        private Label funccode;
        private Button movedown;
        private Button moveup;
        private Button mbuncheckall;
        private Button mbcheckall;
        private Label lblcmdtimeout;
        private Label lblcmdpause;
        private ComboBox uartbox;
        private Label lblmbuart;
        private Label lblmbbaud;
        private ComboBox baudbox;
        private ColumnHeader check;
        private ColumnHeader step;
        private ColumnHeader func;
        private ColumnHeader addr;
        private ColumnHeader count;
        private ColumnHeader stepstatus;
        private GroupBox modbusstepsbox2;
        private Label lbldoubleclick;
        private ComboBox cmdpause2;
        private ComboBox cmdtimeout2;
        private Button writenewsteps2;
        private Button readcurrentsteps2;
        private Button deletechecked2;
        private Button deleteall2;
        private Button addnewstep2;
        private ComboBox regsizebox2;
        private TextBox regcountbox2;
        private TextBox addrbox2;
        private ComboBox funccodebox2;
        private TextBox mbdeviceidbox;
        private Label regsize2;
        private Label regcount2;
        private Label startaddr2;
        private Label funccode2;
        private Label modbusid;
        private Button movedown2;
        private Button moveup2;
        private Button mbuncheckall2;
        private Button mbcheckall2;
        private Label label7;
        private Label label8;
        private ComboBox uartbox2;
        private Label label9;
        private Label label10;
        private ComboBox baudbox2;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader device;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Button forceCheckin;
        private OpenFileDialog openConfigDialog;
        private SaveFileDialog saveConfigDialog;
        private Button loadfromFile2;
        private Button savetoFile2;
        private Button loadfromFile;
        private Button savetoFile;
        private Label lblconfiguration;
        private ListView modbussteps;
        private ListView modbussteps2;
        private Button readzero;
        private Button resetzero;
        private Button scanHART;
        private Button setHARTid;
        private ComboBox toHART;
        private Label lblto;
        private ComboBox fromHART;
        private Label lblscanhartid;
        private Label lblchangehartid;
        private Button sensorpower;
        private Label lblhartscansts;
        private Label lblhartsetstatus;
        private Label lblsensorpower;
        private GroupBox hartbox;
        private Button setscalevaluesB;
        private TextBox scalehighboxB;
        private TextBox scalelowboxB;
        private Label lblscalehighB;
        private Label lblscalelowB;
        private ComboBox scaletypeboxB;
        private Label lblscalingtypeB;
        private Button setsensorontimeB;
        private TextBox sensoronboxB;
        private Label lblsensorontimeB;
        private GroupBox relaybox;
        private Button setfailsafetimer2;
        private ComboBox failsafetimer2;
        private Label lblrelayfailsafe2;
        private Button setfailsafetimer;
        private ComboBox failsafetimer;
        private Label lblrelayfailsafe;
        private Button btnrelay2low;
        private Button btnrelay2high;
        private Button btnrelay1low;
        private Button btnrelay1high;
        private Label lblrelay2;
        private Label lblrelay1;
        private RadioButton chBbutton;
        private RadioButton chAbutton;
        private Button relay2setmode;
        private Button relay1setmode;
        private ComboBox relay2mode;
        private ComboBox relay1mode;
        private Label lblchan2;
        private Label lblchan1;
        private Label lblsensorpowerwarning;
        private Panel panel1;
        private Panel panel2;
        private Panel sensorpowerpanel;
        private RadioButton chBpower;
        private RadioButton chApower;
        private Button incrAddr;
        private Button decrAddr;
        private Button incrAddr2;
        private Button decrAddr2;
        private Button refreshbtn;
        protected internal ToolStripStatusLabel ncconfiglabel;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem additionalSettingsToolStripMenuItem;
        private ToolStripMenuItem stateChangeLatchSettingsToolStripMenuItem;
        private ToolStripMenuItem networkProvisioningToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem zeroCountersToolStripMenuItem;
        private ToolStripMenuItem zeroBothCountersToolStripMenuItem;
        private ToolStripMenuItem zeroCounter1ToolStripMenuItem;
        private ToolStripMenuItem zeroCounter2ToolStripMenuItem;
        private ToolStripMenuItem zeroTotalVolumeToolStripMenuItem;
        private GroupBox turbinebox;
        private Button setkfactor;
        private TextBox kfactor;
        private Label lblkfactor;
        private ToolStripMenuItem digitalInputDebounceToolStripMenuItem;
        private Button setmbdeviceid;
        private TextBox changedevicebox2;
        private Label label2;
        private ToolStripMenuItem specificGravityToolStripMenuItem;
        private ToolStripMenuItem editAdaptiveReportingSettingsToolStripMenuItem;
        private RadioButton btnScaled;
        private ToolStripMenuItem floatScoutCalibrationToolStripMenuItem;
        private Label label1;
        private Label label3;
        private ToolStripMenuItem hARTSensorConfigurationToolStripMenuItem;
        private Label vsportstatus;
        private PictureBox txlight;
        private PictureBox rxlight;
        private Label txlabel;
        private Label rxlabel;
        private Button radarmaster;
        private Button pactware;
        private Button btnZeroSensor;
        private TextBox alarmHiVal;
        public TextBox txtScaleA2Offset;
        protected internal ToolStripStatusLabel toolStripStatusLabel1;
        public CheckBox chkbxScaleA2on;
        private GroupBox gbScaling;
        private Label lblScaleOffset;
        private Button btnSetScaleA2;
        public TextBox txtScaleA2High;
        public TextBox txtScaleA2Low;
        private Label lblScaleHigh;
        private Label lblScaleLow;
        private StatusStrip statusStrip2;
        private GroupBox gbSensorZero;
        private Button btnResetZero;
        private Button btnReadZero;
        protected internal Label lblOffset;
        private Button btnSetZero;
        private Label label12;
        private Label batteryLifeEstimate;
        private GroupBox gbAlarms;
        private CheckBox chkbxAlarmHi;
        private CheckBox chkbxAlarmLo;
        private TextBox alarmLoVal;
        private ComboBox samplebox;
        private Label label15;
        private Button btnSetAlarmSettings;
        private MenuStrip menuStrip2;
        private ToolStripTextBox status;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem2;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        private GroupBox gbPressureScout;
        private ComboBox checkinbox2;
        private ToolStripStatusLabel toolStripStatusLabel2;

        /// <summary>
        /// No check box backs this, so anything reading it, including through IToolkitForm, gets
        /// null.
        /// </summary>
        public CheckBox encryptionCheckBox
        {
            get { return null; }
        }

        /// <summary>
        /// Always null; this form has no such menu item.
        /// </summary>
        public ToolStripMenuItem websiteMenuStrip
        {
            get { return null; }
        }


        //Constructor
        public frmNodeChecker_config(frmNodeChecker parent, bool sleeper)
        {
            // Controls must exist before anything below uses them, and the locale step may change
            // text before the size is recorded.
            this.InitializeComponent();
            ToolkitLocale.setup(this);
            fullSize = this.Size;
            this.theParent = parent;

            stateLatch = new frmNodeChecker_config_statelatch(theParent, this);
            debounce = new frmNodeChecker_config_debounce(theParent, this);
            specGravity = new frmNodeChecker_config_specGravity(this);
            floatScoutcal = new frmNodeChecker_config_floatScout_cal(theParent, this);
            fastpoll = new frmSentinel_fastpoll(this);
            // sensorOn is still its default false here, and a bool is passed as a copy, so this
            // dialog gets false whatever the field holds later.
            HARTprovisioning = new frmGW_HART_provisioning(theParent, sensorOn);

            rxLightTimer = new System.Timers.Timer();
            // Each Elapsed handler is wired once here; the timers are not started in this
            // constructor.
            rxLightTimer.Elapsed += new System.Timers.ElapsedEventHandler(rxLightTimer_Elapsed);
            txLightTimer = new System.Timers.Timer();
            txLightTimer.Elapsed += new System.Timers.ElapsedEventHandler(txLightTimer_Elapsed);
            rxTimer = new System.Diagnostics.Stopwatch();

            // Sets each Modbus function combo to its third item and each register size combo to
            // its first. This needs the designer to have loaded at least three and one items, or
            // ComboBox throws ArgumentOutOfRangeException.
            funccodebox.SelectedIndex = 2;
            funccodebox2.SelectedIndex = 2;
            regsizebox.SelectedIndex = 0;
            regsizebox2.SelectedIndex = 0;

            // The network provisioning menu is shown only when the saved setting allows remote
            // administration; it is hidden otherwise.
            if (Properties.Settings.Default.unlockedRemoteAdmin) { networkProvisioningToolStripMenuItem.Visible = true; }
            else { networkProvisioningToolStripMenuItem.Visible = false; }

            // Only entries 0 and 3 of the radio mode name table are offered, in that order, so the
            // combo index is not the table index.
            this.radiomodebox.Items.Add(renvoVik.strRadioMode[0]);
            this.radiomodebox.Items.Add(renvoVik.strRadioMode[3]);

            // Button access is set from the device type the parent holds when this form is built.
            UnlockButtonsForDeviceType(parent.cur_pactware_device_type);

        }

        /// <summary>
        /// Reuses the one calibration dialog made in the constructor; BringToFront raises it if it
        /// is already open behind other windows.
        /// </summary>
        private void floatScoutCalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            floatScoutcal.Show();
            floatScoutcal.BringToFront();
        }

        /// <summary>
        /// WinForms raises Shown only the first time a form is shown. Because closing only hides
        /// this form, these flags are set once per instance from lastDevType at that moment.
        /// </summary>
        private void frmNodeChecker_config_Shown(object sender, EventArgs e)
        {
            // Needs both a Sentinel type and main version 0.27 or higher: version 0.27 gives true,
            // while 0.26 or a non-Sentinel type sets both flags false.
            if (frmMain.isSentinel((frmMain.DevType)this.lastDevType) && theParent.cur_pactware_MainVerNum >= 0.27M)
            {
                ScaleFloatSupported = true;
                SpecificGravitySupported = true;
            }
            else
            {
                ScaleFloatSupported = false;
                SpecificGravitySupported = false;
            }
        }

        private void frmNodeChecker_config_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hides only if the user accepts the listed changes or there are none. After a No the
            // form stays visible, but the close is still cancelled below.
            if (confirmChanges())
                this.Hide();

            // If the pactware button's caption contains "End", its click handler runs with null
            // sender and arguments before the children are hidden.
            if (pactware.Text.Contains("End")) pactware_Click(null, null);

            stateLatch.Hide();
            debounce.Hide();
            specGravity.Hide();
            floatScoutcal.Hide();
            fastpoll.Hide();
            HARTprovisioning.Hide();
            // Cancelling the close keeps this instance and its child dialogs alive for the next
            // time they are shown.
            e.Cancel = true;
        }

        /// <summary>
        /// Replaces the list rather than clearing it, so any code still holding the old list keeps
        /// its entries.
        /// </summary>
        public void init_changelog()
        {
            changeLog = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Returns true when there is nothing pending or the user answers Yes; Yes also empties the
        /// log. A No returns false and leaves the log unchanged, so the same changes are listed
        /// again next time.
        /// </summary>
        public bool confirmChanges()
        {
            // An empty log skips the dialog entirely and counts as confirmed.
            if (changeLog.Count != 0)
            {
                bool isForceIdOk = false;
                bool confirmed;
                string message = "The following configuration changes have been made to Modbus ID " + theParent.cur_pactware_modbus_id + ":\n\n";
                // Each entry is cast to string; a non-string element would throw
                // InvalidCastException. Two entries give two lines, each starting with "- ", under
                // the header.
                foreach (string arc in changeLog)
                {
                    message = message + "- " + arc + "\n";
                    // Ordinal, case-sensitive substring test; any matching entry sets the warning
                    // flag.
                    if (arc.Contains("Slave ID"))
                    {
                        isForceIdOk = true;
                    }
                }
                message = message + "\nWould you like to continue?";
                // The default button is No (Button2), so pressing Enter declines.
                if (DialogResult.Yes == MessageBox.Show(message, "Confirm Configuration Changes", MessageBoxButtons.YesNo,
                                               MessageBoxIcon.Question, MessageBoxDefaultButton.Button2))
                {
                    this.init_changelog();
                    confirmed = true;
                }
                else
                {
                    confirmed = false;
                }
                // The Modbus ID warning is shown after either answer whenever an entry mentioned
                // "Slave ID", even if the user declined.
                if (isForceIdOk == true)
                {
                    MessageBox.Show("If you changed any Modbus IDs, you will need to refresh the device list after ending remote configuration.", "Remote Configuration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return confirmed;
            }
            else
                return true;
        }
    }
}
