/*
 * Declares the instance and static state of the frmGW_ota_config form and holds no logic of its
 * own. It covers references to secondary forms, capability flags, packet counters with their bit
 * masks, stream slots for reading and writing a configuration file, byte-typed index constants and
 * the designer controls. Every reference field starts null and every flag starts false, whether
 * set explicitly or by the C# default, so the form's methods must assign a value before relying on
 * one. Two interface properties always return null instead of a control.
 */
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using static SyreMex.sfConfig;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SyreMex
{
    public partial class frmGW_ota_config : Form, IToolkitForm, IRemoteConfig
    {
        /// <summary>
        /// Each secondary form reference starts null and no instance exists until one is assigned,
        /// so dereferencing one of these fields first would throw a NullReferenceException.
        /// </summary>
        frmGW_ota_config_statelatch stateLatch = null;
        frmGW_ota_config_debounce debounce = null;
        frmGW_ota_config_specGravity specGravity = null;
        frmGW_ota_config_floatScout_cal floatScoutCal = null;
        frmGW_ota_nwk_provisioning networkProvisioning = null;
        frmSentinel_fastpoll fastpoll = null;
        frmGW_ota_config_analog_cal cal = null;
        frmSentinel_thermo_zero zero = null;
        frmGW_config_electrolab ElectrolabConfig = null;
        frmGW_mbedit mbedit = null;
        frmRadioStatsConfig radioStatsConfig = null;
        frmA2_thermo_zero zeroA2 = null;

        /// <summary>
        /// Equals 0xFFFF, the largest 16-bit unsigned value. It is held as a uint, so narrowing it
        /// to a ushort keeps it intact.
        /// </summary>
        private const uint SENSOR_ALWAYS_ON_WAIT_TIME = 65535;

        public frmGW theParent; // so the form can be closed when this is done
        /// <summary>
        /// Public and unset here, so curCommand is null until some code assigns a command, and
        /// readers must not assume one exists.
        /// </summary>
        public NCConfigCommand curCommand;
        /// <summary>
        /// Both flags are public, so code outside the form can read or change them, and both start
        /// false.
        /// </summary>
        public bool alwaysOn = false;
        public bool sensorOn = false;

        /// <summary>
        /// Starts at 0. Being decimal, it keeps a fractional value assigned to it exactly, without
        /// binary rounding.
        /// </summary>
        decimal sensorOnTimeB = 0;

        /// <summary>
        /// Public capability flags. Any test of them reads false until code sets them, and outside
        /// code can set them too.
        /// </summary>
        public bool bScaleFloatSupported = false;
        public bool bSpecificGravitySupported = false;
        public bool bAnalogCalibrationSupported = false;
        public bool bAlarmsSupported = false;
        public bool bDeadbandSupported = false;
        public bool bRTDThermocoupleZeroSupported = false;
        /// <summary>
        /// These three flags are private, unlike those above, so only the form itself can change
        /// them, and they default to false.
        /// </summary>
        bool bSensorAlwaysOnSupported = false;
        bool bConfigRadioStatsSupported = false;
        bool bA2Thermocouple2DISupported = false;

        /// <summary>
        /// Selects the low four bits of a value. For 0x23, 0x23 &amp; 0x0F gives 3, so a count kept
        /// in this nibble can range from 0 to 15.
        /// </summary>
        const int total_mask = 0x0F;
        int packet_total = 0;

        /// <summary>
        /// Selects the high four bits. For 0x23, 0x23 &amp; 0xF0 gives 0x20, and shifting that
        /// right by four gives 2. The two masks do not overlap, so one byte can carry two separate
        /// 4-bit values.
        /// </summary>
        const int index_mask = 0xF0;

        int packet_index = 0;
        /// <summary>
        /// Public, unlike packet_total and packet_index, so code outside the form can read or reset
        /// them. Both start at 0, so they compare equal until one is assigned.
        /// </summary>
        public int packet_mask = 0;
        public int packet_mask_target = 0;

        /// <summary>
        /// The file stream, reader and writer start null and are separate fields, so each one must
        /// be assigned and released on its own.
        /// </summary>
        FileStream Config = null;
        StreamReader openConfig = null;
        /// <summary>
        /// The root strings for opening and saving start null, so string operations on them fail
        /// until a value is stored.
        /// </summary>
        string openConfigRoot = null;
        StreamWriter saveConfig = null;
        string saveConfigRoot = null;

        /// <summary>
        /// Starts false. This flag and bSettingModbusId, which takes the C# default of false, keep
        /// their state between event calls on the same form instance.
        /// </summary>
        bool bAllowEventHandler = false;
        private bool bSettingModbusId;

        // force control sizes here
        static Size fullSize = new Size(487, 728);

#region SaveFile && OpenFile
        // Used String Index.
        const byte CONFIG_FILE_FUNCCODE_IDX = 4;
        /// <summary>
        /// Index constants typed as byte, each 36 above the last (4, 40, 76, 112, 148). Any new one
        /// must stay at 255 or below to fit the type.
        /// </summary>
        const byte CONFIG_FILE_ADDR_IDX = 40;
        const byte CONFIG_FILE_COUNT_IDX = 76;
        const byte CONFIG_FILE_SIZE_IDX = 112;
        const byte CONFIG_FILE_MODBUS_ID_IDX = 148;

        #endregion
#region Designer Generated Stuff
        /// <summary>
        /// Container for designer-created components. It is left unassigned here, so it is null
        /// until assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox generalbox;
        private System.Windows.Forms.Button setcheckininterval;
        private System.Windows.Forms.Label lblcheckin;
        private System.Windows.Forms.Button setmodbusidBtn;
        private System.Windows.Forms.Label lblmodbusid;
        private System.Windows.Forms.Button setnodename;
        private System.Windows.Forms.TextBox nodenamebox;
        private System.Windows.Forms.Label lblnodename;
        private System.Windows.Forms.ColumnHeader Field;
        private System.Windows.Forms.ColumnHeader Value;
        private System.Windows.Forms.Label lblnodetype;
        private System.Windows.Forms.GroupBox analogbox;
        private System.Windows.Forms.Button setscalevaluesA;
        /// <summary>
        /// scalehighboxA, scalelowboxA and scaletypeboxA are public, unlike the matching B
        /// controls, so code outside the form can read or write them directly.
        /// </summary>
        public System.Windows.Forms.TextBox scalehighboxA;
        public System.Windows.Forms.TextBox scalelowboxA;
        private System.Windows.Forms.Label lblscalehighA;
        private System.Windows.Forms.Label lblscalelowA;
        public System.Windows.Forms.ComboBox scaletypeboxA;
        private System.Windows.Forms.Label lblscalingtypeA;
        private System.Windows.Forms.Button setradiomode;
        private System.Windows.Forms.ComboBox radiomodebox;
        private System.Windows.Forms.Label lblradiomode;
        private System.Windows.Forms.GroupBox analogzerobox;
        
        
        private System.Windows.Forms.Button setstatechange;
        private System.Windows.Forms.ComboBox statechangebox;
        private System.Windows.Forms.Label lblstatechange;
        private System.Windows.Forms.Button setzero;
        /// <summary>
        /// protected internal makes these controls reachable from any code in the same assembly and
        /// from derived classes, which is wider access than the private controls have.
        /// </summary>
        protected internal System.Windows.Forms.Label units;
        protected internal System.Windows.Forms.TextBox zeroval;
        private System.Windows.Forms.Label lblzerovalue;
        private System.Windows.Forms.StatusStrip statusStrip1;
        protected internal System.Windows.Forms.Label nodetype;
        /// <summary>
        /// ncconfiglist and ncconfiglabel are protected internal as well, so code in the same
        /// assembly can fill or read them without going through the form's methods.
        /// </summary>
        protected internal System.Windows.Forms.ListView ncconfiglist;
        protected internal System.Windows.Forms.Label zerolabel;
        private System.Windows.Forms.ComboBox checkinbox;
        private System.Windows.Forms.Button btnForceCheckin;
        private System.Windows.Forms.OpenFileDialog openConfigDialog;
        private System.Windows.Forms.SaveFileDialog saveConfigDialog;
        private System.Windows.Forms.Label lblconfiguration;
        private System.Windows.Forms.Button refreshbtn;
        private System.Windows.Forms.Button readzero;
        private System.Windows.Forms.Button resetzero;
        private System.Windows.Forms.Button setscalevaluesB;
        private System.Windows.Forms.TextBox scalehighboxB;
        private System.Windows.Forms.TextBox scalelowboxB;
        private System.Windows.Forms.Label lblscalehighB;
        private System.Windows.Forms.Label lblscalelowB;
        private System.Windows.Forms.ComboBox scaletypeboxB;
        private System.Windows.Forms.Label lblscalingtypeB;
        private System.Windows.Forms.GroupBox relaybox;
        private System.Windows.Forms.Button setfailsafetimer2;
        private System.Windows.Forms.ComboBox failsafetimer2;
        private System.Windows.Forms.Label lblrelayfailsafe2;
        private System.Windows.Forms.Button setfailsafetimer;
        private System.Windows.Forms.ComboBox failsafetimer;
        private System.Windows.Forms.Label lblrelayfailsafe;
        private System.Windows.Forms.Button btnrelay2low;
        private System.Windows.Forms.Button btnrelay2high;
        private System.Windows.Forms.Button btnrelay1low;
        private System.Windows.Forms.Button btnrelay1high;
        private System.Windows.Forms.Label lblrelay2;
        private System.Windows.Forms.Label lblrelay1;
        private System.Windows.Forms.Button relay2setmode;
        private System.Windows.Forms.Button relay1setmode;
        private System.Windows.Forms.ComboBox relay2mode;
        private System.Windows.Forms.ComboBox relay1mode;
        private System.Windows.Forms.Label lblchan2;
        private System.Windows.Forms.Label lblchan1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripTextBox status;
        private System.Windows.Forms.ToolStripMenuItem additionalSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem stateChangeLatchSettingsToolStripMenuItem;
        protected internal System.Windows.Forms.ToolStripStatusLabel ncconfiglabel;
        private System.Windows.Forms.ToolStripMenuItem networkProvisioningToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.GroupBox gbTurbine;
        private System.Windows.Forms.Button setkfactor;
        private System.Windows.Forms.TextBox kfactor;
        private System.Windows.Forms.Label lblkfactor;
        private System.Windows.Forms.ToolStripMenuItem digitalInputDebounceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem specificGravityToolStripMenuItem;
        private ToolStripMenuItem editAdaptiveReportingSettingsToolStripMenuItem;
        private ToolStripMenuItem zeroTotalVolumeToolStripMenuItem;
        private ToolStripMenuItem floatScoutCalibrationToolStripMenuItem;
        private ToolStripMenuItem analogSensorCalibrationToolStripMenuItem;
        /// <summary>
        /// Marked internal, so code anywhere in this assembly can reach gbDigital, but derived
        /// classes in other assemblies cannot.
        /// </summary>
        internal GroupBox gbDigital;
        private GroupBox gbAlarms;
        private Label lblalarmB;
        private Label lblalarmA;
        private CheckBox chkbxAlarmBHi;
        private CheckBox chkbxAlarmBLo;
        private TextBox alarmBLoVal;
        private TextBox alarmBHiVal;
        private CheckBox chkbxAlarmAHi;
        private CheckBox chkbxAlarmALo;
        private TextBox alarmALoVal;
        private Button btnSetAlarmSettings;
        private TextBox alarmAHiVal;
        private RadioButton btnScaledzero;
        private RadioButton btn15zero;
        private RadioButton btn420zero;
        private GroupBox gbZeroDeadband;
        public TextBox tbZeroDeadband;
        private Button btnZeroDeadbandGet;
        private Button btnZeroDeadbandSet;
        protected internal Label label6;
        protected internal Label label13;
        private Panel analogzeropanel;
        protected internal Label label11;
        private RadioButton chBzero;
        private RadioButton chAzero;
        private Label lblsolarwarning;
        private ToolStripMenuItem thermoCoupleZeroToolStripMenuItem;
        private ToolStripMenuItem zeroCountersToolStripMenuItem;
        private ToolStripMenuItem zeroBothCountersToolStripMenuItem;
        private ToolStripMenuItem zeroCounter1ToolStripMenuItem;
        private ToolStripMenuItem zeroCounter2ToolStripMenuItem;
        private ToolStripMenuItem configureForNAMURToolStripMenuItem;
        private ToolStripMenuItem setSensorPowerModeHIGHToolStripMenuItem;
        private ToolStripMenuItem configureForElectrolabDLS2100ToolStripMenuItem;
        private ToolStripMenuItem electrolabDLS2100ConfigurationToolStripMenuItem;
        private GroupBox battlifeboxA2;
        private TextBox tbCurrentSensor2;
        private Label lblCurrentSensor2;
        private TextBox tbCurrentSensor1;
        private Label lblCurrentSensor1;
        private Label lblBattLifeBox;
        private Label lblsensorontime;
        private Button sensorpower;
        private TextBox sensoronbox;
        private Button setsensorontime;
        private CheckBox alwaysonsensor;
        private ComboBox sensormodebox;
        private Button setsensormode;
        private Label lblpowermode;
        private Label lblsensorpower;
        private Label lblsensorontimeB;
        private TextBox sensoronboxB;
        private Button setsensorontimeB;
        private Panel sensorpowerpanel;
        private RadioButton chBpower;
        private RadioButton chApower;
        private GroupBox sensorpowerbox;
        private ToolStripMenuItem modbusRegistersToolStripMenuItem;
        private ComboBox baudbox;
        private Label lblmbbaud;
        private Label lblmbuart;
        private ComboBox uartbox;
        private Label lblcmdpause;
        private Label lblcmdtimeout;
        private Label lblchangedevice;
        private Button btnRead;
        private Button btnWrite;
        private ComboBox cmdtimeout;
        private ComboBox cmdpause;
        private Button btnClear;
        private Button btnLoadSteps;
        private Button btnSaveSteps;
        private GroupBox gbRegisterAddressingMode;
        private RadioButton rbOneBased;
        private RadioButton rbZeroBased;
        /// <summary>
        /// The grid is protected internal, so code in the same assembly can read or edit its rows
        /// directly.
        /// </summary>
        protected internal DataGridView dgvProgramSteps;
        private GroupBox modbusstepsbox;
        private ToolStripMenuItem radioStatsToolStripMenuItem;
        /// <summary>
        /// Declared public, so its Text can be set or read from outside the form.
        /// </summary>
        public TextBox modbusidbox;

        public CheckBox encryptionCheckBox
        {
            // Always returns null, so any caller going through this property must handle null
            // rather than expect a CheckBox.
            get { return null; }
        }

        public ToolStripMenuItem websiteMenuStrip
        {
            // Also always returns null, so callers get no menu item from this form and must check
            // for null before using one.
            get { return null; }
        }

        private Label lblCountLimit;
        /// <summary>
        /// Six grid column fields. funcCodeComboBox and regSizeComboBox are
        /// DataGridViewComboBoxColumn, which offer a fixed list of choices, while the other four
        /// are free-text DataGridViewTextBoxColumn.
        /// </summary>
        private DataGridViewTextBoxColumn ModbusID;
        private DataGridViewComboBoxColumn funcCodeComboBox;
        private DataGridViewTextBoxColumn RegisterAdddrwess;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewComboBoxColumn regSizeComboBox;
        private DataGridViewTextBoxColumn Column6;
}
#endregion Designer Generated Stuff
}
