/*
 * Manages a device configuration window and its serial link. In local mode the first constructor
 * can open a COM port at 9600 baud, 8 data bits, no parity and one stop bit, then start a
 * background reader thread. That thread assembles bytes into lines, strips terminal escape
 * sequences and marshals each line onto the UI thread for the debug terminal, the log file and
 * StringParser. In remote mode the second constructor copies radio and encryption settings from a
 * parent frmGW form and disables every port control. A one-shot timer polls the radio state only
 * while no command is pending, setVersionDependentFlags gates features by firmware version, and
 * the FILL_ methods copy cached current* values into their controls once those values are no
 * longer at their unknown sentinels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SyreMex
{
    public partial class frmPressureScout : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort, IRemoteConfig
    {
        /// <summary>
        /// Created and opened only by the local-mode constructor; the remote constructor leaves it
        /// null, which is why terminal_print checks it before writing.
        /// </summary>
        private Logger SENTINELlog; // Master Log
        private String logName = "PRESSURE_SCOUT";

        #region alternate units
        /// <summary>
        /// Each factor multiplies a value in psi, so 10 psi gives 0.689476 bar, 68.9476 kPa,
        /// 277.076 in H2O, 23.06658 ft H2O or 160 oz/in².
        /// </summary>
        private double BAR_PER_PSI = 0.0689476;
        private double KPA_PER_PSI = 6.89476;
        private double IN_H2O_PER_PSI = 27.7076;
        private double FT_H2O_PER_PSI = 2.306658;
        private double OUNCE_PER_SQ_INCH_PER_PSI = 16.0;
        #endregion

        #region firmware-dependant features
        /// <summary>
        /// This decimal constructor gives zero with a scale of one, which prints as "0.0".
        /// setVersionDependentFlags treats that value as "no version read yet", so every feature
        /// threshold fails.
        /// </summary>
        public decimal curAPversion = new decimal(0, 0, 0, false, 1);
        /// <summary>
        /// Starts true and is set false by setVersionDependentFlags when the firmware version is
        /// below 0.5.
        /// </summary>
        private bool encryption_supported = true;
        private int bootloader_version;
        private decimal curEngrRevison;
        private bool foundBadFirmware;
        private bool sffs_supported;
        private bool bSensorSpanTagSupported;
        public bool bDeadbandSupported;
        public bool bSpecificGravitySupported;
        #endregion

        #region constants
        private const int default_scale_offset = 0;
        private const int default_checkin_interval = 60;
        private const int default_samples_per_checkin = 1;
        private const int default_sample_interval = 5;
        /// <summary>
        /// Sentinel values meaning "not read from the device yet". Each FILL_ method compares its
        /// cached field with the matching sentinel and leaves the control alone while they are
        /// equal. Because the comparison is by value, a node actually named "unknown" is treated
        /// the same as one not yet read.
        /// </summary>
        private const float unknown_float = -99.99f;
        /// <summary>
        /// 65535 is also what the value becomes when cast to int, so it must not reach an index
        /// property unchecked.
        /// </summary>
        private const uint unknown_uint = 65535;
        private const string unknown_string = "unknown";
        private const string invalid_string = "invalid";
        private const string empty_string = "";
        private const string five_seconds_string = "5";
        private const string fifteen_seconds_string = "15";
        private const string thirty_seconds_string = "30";
        private const string sixty_seconds_string = "60";
        #endregion

        #region Properties
        private uint samples_per_checkin = 1;
        private uint ota_radio_checkin = 60;

        public CheckBox encryptionCheckBox
        {
            get { return cryptoOn; }
        }

        public ToolStripMenuItem websiteMenuStrip
        {
            get { return fenleTecWebsiteToolStripMenuItem; }
        }
        #endregion

        #region Private Variables
        public System.IO.Ports.SerialPort serialPort;
        private bool serialReaderEnabled;
        private Thread reader;

        // Declare our friend form objects
        private frmDebug debug;
        private frmPressureScout_zero zerofrm;
        private frmPressureScout_cal calfrm;
        private frmSettingsLoad loadSettings;
        private frmSettingsSave saveSettings;
        private frmNodeFileManager nfm;
        private frmBusyWait busyWait;
        private frmPressureScout_specGravity specGravity;
        private frmRadioStatsConfig radioStatsConfig;
        private frmRebootWarning rebootWarning;

        // Member variables for current settings
        private uint currentNetworkIndex = unknown_uint;
        /// <summary>
        /// Starts at NULL, but do_radio_state_refresh only sends a poll when this equals NONE.
        /// Until something stores NONE, each timer tick just re-arms for another second.
        /// </summary>
        public SerialCommand curCommand = SerialCommand.NULL;

        private uint currentRadioGroup = unknown_uint;
        private uint currentCryptoOn = unknown_uint;
        private uint currentCryptoHide = unknown_uint;
        private string currentCryptoKey = unknown_string;
        private uint currentCorpID = unknown_uint;
        private string currentPassphrase = unknown_string;
        private uint currentModbusId = unknown_uint;
        private string currentNodeName = unknown_string;
        private uint currentCheckinIntSeconds = unknown_uint;
        public uint currentScaleTypeIndex = unknown_uint;
        public float currentScaleLow = unknown_float;
        public float currentScaleHigh = unknown_float;
        public float currentScaleOffset = unknown_float;
        private uint currentAlarmLowOn = unknown_uint;
        private uint currentAlarmHighOn = unknown_uint;
        private float currentAlarmLowVal = unknown_float;
        private float currentAlarmHiVal = unknown_float;
        private uint currentSampleInterval = unknown_uint;
        /// <summary>
        /// Both constructors fill this with ten check-in periods in seconds, from 5 up to 3600.
        /// FILL_checkinInterval only shows the cached period when isCheckinIntervalStandard is
        /// true.
        /// </summary>
        private List<string> standardCheckinIntervalStrings = new List<string>();

        private float gain_factor = 1.0f;
        public int sensorSpan = 0;

        private bool
                radioGroupIsValid = false,
                cryptoKeyIsValid = false,
                corpIdIsValid = false,
                modbusIdIsValid = false,
                nodeNameIsValid = false,
                scaleHighIsValid = false,
                scaleLowIsValid = false,
                scaleOffsetIsValid = false,
                alarmHighIsValid = false,
                alarmLowIsValid = false,
                isCheckinIntervalStandard = false;

        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so its handler has to
        /// marshal onto the UI thread before touching controls or sending.
        /// </summary>
        private System.Timers.Timer autoRefreshTimer;

        /// <summary>
        /// Recomputed by updateAlarmFlag. It is true when either alarm checkbox is ticked, and it
        /// enables the sample-interval box.
        /// </summary>
        private bool b_alarms_enabled = false;
        private float pressure_reading = 0.0f;
        private uint radioMode = (uint)RadioMode.Sleeping;
        private bool bRadioDisconnected = true;
        /// <summary>
        /// When true, the buttons are unlocked without an open port, and the auto-refresh never
        /// sends a radio poll.
        /// </summary>
        private bool b_offline_mode = false;

        //Variable for import and export of Configuration Files
        public ArrayList changeLog = new ArrayList();

        // Member variables for remote configuration
        private bool bRefreshing;
        private uint numChangedSettings;
        private bool bSetRadioModeSleeping;
        private bool bRepeaterRadioAccepted;

        /// <summary>
        /// Selects the high four bits of a byte; total_mask selects the low four. Each half can
        /// hold a value from 0 to 15.
        /// </summary>
        const Int32 index_mask = 0xF0;
        public frmGW theParent;
        bool bRemoteConfig;
        public sfConfig.NCConfigCommand curOtaCommand;

        public byte seqnum = 1;
        public int packet_mask;
        public int packet_mask_target;
        const Int32 total_mask = 0b00001111; // specifies number of bits allocated in the 4-8 masked bits
        int packet_total;
        int packet_index;
        #endregion
        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip a2menustrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ComboBox a2comList;
        private System.Windows.Forms.ColumnHeader Field;
        private System.Windows.Forms.ColumnHeader Value;
        private System.Windows.Forms.TextBox a2comStatus;
        private System.Windows.Forms.Label a2comSelect;
        private System.Windows.Forms.GroupBox a2comBox;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnRefreshInfo;
        private System.Windows.Forms.GroupBox gbSettingsRadio;
        private System.Windows.Forms.Label lblradiogroup;
        private System.Windows.Forms.StatusStrip a2status;
        private System.Windows.Forms.ToolStripStatusLabel statuslabel;
        private System.Windows.Forms.Label lblradionetwork;
        private System.Windows.Forms.ComboBox checkinbox;
        private System.Windows.Forms.Label lblcheckin;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsToolStripMenuItem;
        private System.Windows.Forms.Button btnOffline;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugTerminalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        private System.Windows.Forms.Label cryptoDesc;
        private System.Windows.Forms.CheckBox cryptoOn;
        private System.Windows.Forms.TextBox cryptoKey;
        private System.Windows.Forms.ToolStripMenuItem cryptoHide;
        private System.Windows.Forms.Label cryptoHelp;
        private System.Windows.Forms.ListView a2registerlist;
        private System.Windows.Forms.ColumnHeader reportaddr;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.Button btnUpdateRegisters;
        private System.Windows.Forms.GroupBox gbRegisterValues;
        private System.Windows.Forms.GroupBox gbSettingsScale;
        public System.Windows.Forms.TextBox txtScaleHigh;
        public System.Windows.Forms.TextBox txtScaleLow;
        private System.Windows.Forms.Label lblScaleHigh;
        private System.Windows.Forms.Label lblScaleLow;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox alarmHiVal;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox samplebox;
        private System.Windows.Forms.TextBox alarmLoVal;
        private System.Windows.Forms.GroupBox gbSettingsAlarms;
        private System.Windows.Forms.CheckBox chkbxAlarmHi;
        private System.Windows.Forms.CheckBox chkbxAlarmLo;
        private System.Windows.Forms.ToolStripMenuItem analogSensorZeroToolStripMenuItem;
        public System.Windows.Forms.TextBox txtScaleOffset;
        private System.Windows.Forms.Label lblScaleOffset;
        private System.Windows.Forms.Label scalingTypeText;
        private System.Windows.Forms.ComboBox scalingType;
        private System.Windows.Forms.ToolStripMenuItem sensorCalibrationToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox updateAvailable;
        private System.Windows.Forms.ToolStripTextBox blUpdateAvailable;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.GroupBox gbSettingsDevice;
        private System.Windows.Forms.TextBox modbusidbox;
        private System.Windows.Forms.Label lblmodbusid;
        private System.Windows.Forms.TextBox nodenamebox;
        private System.Windows.Forms.Label lblnodename;
        private System.Windows.Forms.Button btnApplyAllSettings;
        private System.Windows.Forms.ComboBox cbRadioGroup;
        private System.Windows.Forms.ComboBox cbRadioNetwork;
        private System.Windows.Forms.GroupBox battlifebox;
        private System.Windows.Forms.ToolStripMenuItem radioStateMenuItem;
        private System.Windows.Forms.ToolStripMenuItem radioStateToolStripMenuItem;
        private System.Windows.Forms.Label lblBattLifeBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.ListView a2configlist;
        private System.Windows.Forms.Button btnForceCheckin;
        private System.Windows.Forms.ToolStripMenuItem specificGravityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem radioStatsToolStripMenuItem;
        #endregion
        #region constructor
        /// <summary>
        /// Local-mode constructor. It builds the helper forms around a fresh SerialPort and opens a
        /// timestamped log. If a port name is given, it opens that port at once through the Open
        /// button handler, before the interval list and the timer below are set up.
        /// </summary>
        public frmPressureScout(string port)
        {
            InitializeComponent();
            //set the language of the form
            ToolkitLocale.setup(this);
            this.Text = ToolkitLocale.ProductNames[(int)ProductUI.PRESSURESCOUT];
            a2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            a2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            a2registerlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            a2registerlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            serialPort = new System.IO.Ports.SerialPort();
            debug = new frmDebug(serialPort, this.Text);
            zerofrm = new frmPressureScout_zero(this, false);
            calfrm = new frmPressureScout_cal(this);
            nfm = new frmNodeFileManager(this);
            specGravity = new frmPressureScout_specGravity(this,false);
            radioStatsConfig = new frmRadioStatsConfig(this);
            // The file name is logName, an underscore, the local time formatted as
            // yyyyMMdd_HHmmss, then ".log". A new file is therefore created per form instance, to
            // the second.
            SENTINELlog = new Logger(logName + "_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            SENTINELlog.Open();
            frmMain.convertListViewtoSetting(ref a2registerlist);  // convert to data structure for import/export feature
            fillcombox(); // combo box of serial port
            lockButtons(); // lock the buttons by default
            if(port != null)
            {
                a2comList.Text = port;
                // If the name does not start with "COM", the handler only writes "No COM port
                // selected" into the status box. Any open failure is likewise reported there, not
                // thrown.
                a2openButton_Click(this, null);
            }
            #region fill standardIntervals
            standardCheckinIntervalStrings.Add("5");
            standardCheckinIntervalStrings.Add("15");
            standardCheckinIntervalStrings.Add("30");
            standardCheckinIntervalStrings.Add("60");
            standardCheckinIntervalStrings.Add("120");
            standardCheckinIntervalStrings.Add("300");
            standardCheckinIntervalStrings.Add("600");
            standardCheckinIntervalStrings.Add("900");
            standardCheckinIntervalStrings.Add("1800");
            standardCheckinIntervalStrings.Add("3600");
            #endregion
            #region timer initialization
            //initiate auto refresh timer
            autoRefreshTimer = new System.Timers.Timer();
            // AutoReset is false, so after this Start the timer fires exactly once, 15 seconds
            // later. Further ticks happen only if something calls Start again.
            autoRefreshTimer.Stop();
            autoRefreshTimer.AutoReset = false;
            autoRefreshTimer.Interval = 15000;
            autoRefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(autoRefresh_Elapsed);
            autoRefreshTimer.Start();
            #endregion
            #region setup radio stats menu
            // The radio stats menu is shown only for superuser-unlocked installs.
            // setVersionDependentFlags later decides whether it is enabled.
            if (Properties.Settings.Default.unlockedSuperuser)
            {
                radioStatsToolStripMenuItem.Visible = true;
            }
            else
            {
                radioStatsToolStripMenuItem.Visible = false;
            }
            #endregion
        }

        /// <summary>
        /// Remote-configuration constructor. It creates no debug terminal, node file manager or log
        /// file, hides the register list and opens no port. Radio network, group and encryption
        /// values are taken read-only from the parent form.
        /// </summary>
        public frmPressureScout(frmGW parent)
        {
            InitializeComponent();

            //set the language of the form
            ToolkitLocale.setup(this);
            this.Text = ToolkitLocale.ProductNames[(int)ProductUI.PRESSURESCOUT];
            a2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            a2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            a2registerlist.Visible = false;
            serialPort = new System.IO.Ports.SerialPort();
            zerofrm = new frmPressureScout_zero(this, true);
            calfrm = new frmPressureScout_cal(this);
            specGravity = new frmPressureScout_specGravity(this, true);
            radioStatsConfig = new frmRadioStatsConfig(this, true);
            theParent = parent;
            // Shrinks the window to about 57 percent of its designed width. The cast truncates, so
            // 1000 pixels becomes 570, not 570.2.
            this.Width = (int)(this.Width * .5702);

            //modifications for remote configuration engine
            bRemoteConfig = true;
            btnOpen.Enabled = false;
            btnClose.Enabled = false;
            btnOffline.Enabled = false;
            btnForceCheckin.Visible = true;
            btnRefresh.Enabled = false;
            a2comSelect.Enabled = false;
            a2comList.Enabled = false;
            a2comStatus.Text = "No COM Port Open";
            gbSettingsRadio.Enabled = false;
            cbRadioNetwork.DropDownStyle = ComboBoxStyle.DropDown; // changing mode to allow entry of a network not published in the list of networks
            // Uses the parent's index directly as the list position. It must lie within
            // cbRadioNetwork's items, or the assignment throws.
            cbRadioNetwork.SelectedIndex = theParent.currentNetworkIndex; // set cbRadioNetwork to the hex passed in, should always be valid
            cbRadioGroup.DropDownStyle = ComboBoxStyle.DropDown; // changing Sept 2010 to allow entry of a value not published in the list
            cbRadioGroup.Text = theParent.radiogroupbox.Text; // set cbRadioGroup to the string passed in, should always be valid
            cryptoOn.Checked = theParent.encryptionCheckBox.Checked;
            if (cryptoOn.Checked)
            {
                // The parent stores the literal "<not shown>" in place of a hidden key. Ticking
                // cryptoHide here records that, and FILL_settingsEncryption later leaves that
                // placeholder unmasked.
                if (theParent.currentPassphrase == "<not shown>")
                {
                    cryptoHide.Checked = true;
                }
                cryptoDesc.Text = "              Key:";
                cryptoKey.Text = theParent.currentPassphrase;
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                cryptoKey.Text = theParent.currentCorpID;
            }
            // Encryption settings are display-only in remote mode: the hide toggle is disabled,
            // and the key box is read-only with a control-coloured background.
            cryptoHide.Enabled = false;
            cryptoKey.BackColor = System.Drawing.SystemColors.Control;
            cryptoKey.ReadOnly = true;
            cryptoHelp.Visible = false;
            gbRegisterValues.Visible = false;
            
            radioStateMenuItem.Visible = false;
            radioStateToolStripMenuItem.Visible = false;
            updatesToolStripMenuItem.Visible = false;
            blUpdateAvailable.Visible = false;
            updateAvailable.Visible = false;
            sensorCalibrationToolStripMenuItem.Visible = false;
            txtScaleLow.Enabled = false;
            txtScaleHigh.Enabled = false;
            txtScaleOffset.Enabled = false;
            lockButtons(); // lock the buttons by default

            #region fill standardIntervals
            standardCheckinIntervalStrings.Add("5");
            standardCheckinIntervalStrings.Add("15");
            standardCheckinIntervalStrings.Add("30");
            standardCheckinIntervalStrings.Add("60");
            standardCheckinIntervalStrings.Add("120");
            standardCheckinIntervalStrings.Add("300");
            standardCheckinIntervalStrings.Add("600");
            standardCheckinIntervalStrings.Add("900");
            standardCheckinIntervalStrings.Add("1800");
            standardCheckinIntervalStrings.Add("3600");
            #endregion

            if (Properties.Settings.Default.unlockedSuperuser)
            {
                radioStatsToolStripMenuItem.Visible = true;
            }
            else
            {
                radioStatsToolStripMenuItem.Visible = false;
            }
        }
        #endregion
        #region serialPort command stuff
        public SerialCommand GetCurrentSerialCommand()
        {
            // This will be used to send an updated command
            // to the packet capture portion of the toolkit
            return curCommand;
        }
        public void SetCurrentSerialCommand(SerialCommand cmd)
        {
            // Used to set the command to a new one, from anywhere
            // in the toolkit
            curCommand = cmd;
        }
        #endregion
        #region timer callbacks
        /// <summary>
        /// Stopping first keeps a late tick from overlapping. Invoke blocks this pool thread until
        /// do_radio_state_refresh has run on the UI thread.
        /// </summary>
        private void autoRefresh_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Do not poll while waiting for response, just reset and retry
            autoRefreshTimer.Stop();
            this.Invoke(new NullDelegate(do_radio_state_refresh));
        }
        /// <summary>
        /// Does nothing offline or with no reader running, and then it also does not re-arm the
        /// timer. When a command is still pending, it retries after one second. After sending a
        /// poll, it leaves the timer stopped.
        /// </summary>
        private void do_radio_state_refresh()
        {
            if (!b_offline_mode && serialReaderEnabled)
            {
                if (curCommand == SerialCommand.NONE)
                {
                    SendCommand(SerialCommand.RADIO, "radio", 5);
                }
                else
                {
                    autoRefreshTimer.Interval = 1000.0;
                    autoRefreshTimer.AutoReset = false;
                    autoRefreshTimer.Start();
                }
            }
        }
        #endregion
        #region serial port stuff
        /// <summary>
        /// Rebuilds the port list from frmMain.GetPortNames, sorted with ComboBoxComparer. It
        /// selects the first entry when there is one; an empty list leaves nothing selected, so
        /// Open reports no port.
        /// </summary>
        private void fillcombox()
        {
            ArrayList tempComboArray = new ArrayList();

            foreach (String s in frmMain.GetPortNames())
            {
                tempComboArray.Add(s);
            }

            ComboBoxComparer comparer;

            comparer = new ComboBoxComparer(true);

            tempComboArray.Sort(comparer);

            a2comList.Items.Clear();

            a2comList.Items.AddRange(tempComboArray.ToArray());

            if (a2comList.Items.Count > 0)
            {
                a2comList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The port name must start with "COM". Lines are then exchanged at 9600 baud, 8N1, with no
        /// handshaking and with DTR and RTS held low.
        /// </summary>
        private void a2openButton_Click(object sender, EventArgs e)
        {
            if (a2comList.Text.StartsWith("COM"))
            {
                serialPort.PortName = a2comList.Text;
                serialPort.BaudRate = 9600;
                serialPort.Parity = System.IO.Ports.Parity.None;
                serialPort.StopBits = System.IO.Ports.StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = System.IO.Ports.Handshake.None;

                // Set the read/write timeouts
                serialPort.DtrEnable = false;
                serialPort.RtsEnable = false;
                // A 1 ms read timeout makes ReadByte throw TimeoutException almost at once when no
                // byte is waiting. The reader's empty catch absorbs that and loops.
                serialPort.ReadTimeout = 1;

                try
                {
                    serialPort.Open();

                    a2comStatus.Text = serialPort.PortName + " Open";

                    btnClose.Enabled = true;
                    btnOpen.Enabled = false;
                    btnRefresh.Enabled = false;
                    btnOffline.Enabled = false;

                    //Spwan Serial Reader Thread
                    serialReaderEnabled = true;

                    unlockButtons();

                    // serialReaderEnabled is set before the thread starts so that the reader's
                    // while loop runs. Clearing the flag is the only way the loop ends.
                    reader = new Thread(new ThreadStart(SerialReader));
                    // As a background thread, it does not keep the process alive when the form's
                    // application exits.
                    reader.IsBackground = true;
                    reader.Start();
                }
                catch (Exception)
                {
                    // The Open, Close and Refresh buttons keep their previous state on failure, so
                    // the user can pick another port and retry.
                    a2comStatus.Text = "Failed to Open " + serialPort.PortName;
                }
            }
            else
            {
                a2comStatus.Text = "No COM port selected";
            }
        }

        private void a2refreshButton_Click(object sender, EventArgs e)
        {
            fillcombox();
        }

        /// <summary>
        /// Clearing the flag lets the reader's loop finish its current pass and exit. The buttons
        /// then return to the closed-port layout.
        /// </summary>
        private void a2closeButton_Click(object sender, EventArgs e)
        {
            serialReaderEnabled = false;
            // The reader thread may be blocked inside Invoke, waiting for the UI thread; DoEvents
            // lets those queued calls run before Close.
            Application.DoEvents(); // To avoid the serial reader trying read serial port after the device is disposed
            if(serialPort.IsOpen) serialPort.Close();
            a2comStatus.Text = serialPort.PortName + " Closed";
            btnOpen.Enabled = true;
            btnRefresh.Enabled = true;
            btnClose.Enabled = false;
            btnOffline.Enabled = true;
            lockButtons();
        }

        /// <summary>
        /// The mode is keyed on the button's own caption. Going offline unlocks the settings
        /// without any port, and coming back refreshes the port list and locks them again.
        /// </summary>
        private void offlineButton_Click(object sender, EventArgs e)
        {
            if (btnOffline.Text == "Offline")
            {
                btnOffline.Text = "Online";
                a2comStatus.Text = "Offline Mode";
                a2comList.Enabled = btnOpen.Enabled = btnClose.Enabled = btnRefresh.Enabled = false;
                b_offline_mode = true;
                unlockButtons();
            }
            else
            {
                btnOffline.Text = "Offline";
                fillcombox();
                a2comStatus.Text = "No COM Port Open";
                a2comList.Enabled = btnOpen.Enabled = btnRefresh.Enabled = true;
                btnClose.Enabled = false;
                lockButtons();
                b_offline_mode = false;
            }
        }

        /// <summary>
        /// Silently does nothing when the port is closed. Each string gets a carriage return
        /// appended and is sent as UTF-8.
        /// </summary>
        public void SendString(string s)
        {
            // Sends the specific string to the serial port
            if (serialPort.IsOpen)
            {
                //System.Text.UTF8Encoding converts a string into a bit stream
                byte[] data = new System.Text.UTF8Encoding().GetBytes(s + "\r");
                SendData(data);

                //wait for the port to be done writing (so that all messages have been recieved)
                while (serialPort.BytesToWrite > 0)
                {
                    // Busy-waits while pumping UI messages until the driver's output buffer is
                    // empty. This keeps the window responsive, but other event handlers can run
                    // inside this call.
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Writes the whole array in one call; nothing is sent, and no error is raised, when the
        /// port is not open.
        /// </summary>
        public void SendData(byte[] data)
        {
            // Sends the specific bits to the serial port
            if (serialPort.IsOpen)
            {
                serialPort.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Runs on the background thread. It drains every waiting byte and dispatches a line at
        /// each line feed. Any exception, including read timeouts, is swallowed, and the loop
        /// sleeps 1 ms between passes.
        /// </summary>
        private void SerialReader()
        {
            StringBuilder inputBuffer = new StringBuilder();
            // Create our variable to hold the next character read in from the serial port

            while (serialReaderEnabled)
            {
                // Only attempt to read if there's data that we need to get
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        // ReadByte returns -1 only at end of stream; otherwise it returns 0–255.
                        // Each byte becomes one char, so multibyte UTF-8 characters arrive as
                        // separate chars.
                        int characterAsInt = serialPort.ReadByte();
                        if (characterAsInt != -1)
                        {
                            // Append our character to the input string
                            inputBuffer.Append((char)characterAsInt);
                            // Check for end-of-line
                            if (characterAsInt == 10)
                            {

                                // The line keeps its CR and LF, for example "OK\r\n". Escape
                                // sequences are then cut by removing up to eight chars from the
                                // first ESC. That count is clamped to the end of the string: with
                                // ESC three chars from the end, Min(8, 3) removes exactly three,
                                // so Remove cannot throw.
                                string inputMessage = inputBuffer.ToString();
                                // This section cuts control code characters that may flood terminal due to unexpected debug strings
                                while (inputMessage.Contains("\u001B["))
                                    inputMessage = inputMessage.Remove(inputMessage.IndexOf('\u001B'), Math.Min(8, inputMessage.Length - inputMessage.IndexOf('\u001B')));
                                // Invoke is synchronous, so each line is printed and logged on the
                                // UI thread before StringParser sees it. The reader reads no
                                // further bytes until both calls return.
                                this.Invoke(new StringDelegate(terminal_print),inputMessage); // 1st is debug terminal, 2nd is SENTINELlog, includes new line
                                       
                                    this.Invoke(new StringDelegate(StringParser), inputMessage); // 3rd is to parse into config screen

                                    // The buffer is replaced only after a line feed. A partial
                                    // line therefore carries over across passes and sleeps until
                                    // its terminator arrives.
                                    inputBuffer = new StringBuilder();
                            }
                        }
                    }

                }
                catch { }
                // Don't let this loop hold up the cpu
                Thread.Sleep(1);
            }
        }
        /// <summary>
        /// Runs on the UI thread via Invoke. Logging is skipped when no log was created, as in
        /// remote mode, or when it is closed.
        /// </summary>
        private void terminal_print(string s)
        {
            debug.debugterminal.AppendText(s);
            if (SENTINELlog != null && SENTINELlog.isOpen)
            {
                SENTINELlog.AppendToLog(s, true);
            }
        }
        #endregion
        #region versioning stuff
        /// <summary>
        /// Builds one decimal firmware version and compares it against fixed thresholds. These
        /// switch the radio group lists, encryption, deadband, specific gravity, extra pressure
        /// units and the radio stats menu.
        /// </summary>
        public void setVersionDependentFlags()
        {
            // Stays 0.0 when nothing has been read, so every ">=" threshold below fails and
            // encryption is disabled.
            decimal cur_ap_version = new decimal(0, 0, 0, false, 1); //default value used when no protocol communication has taken place
            if (!bRemoteConfig)
            {
                cur_ap_version = curAPversion;
                if (decimal.Zero != this.curEngrRevison)
                {
                    // The engineering revision becomes the third and fourth decimal places.
                    // Version 0.88 with revision 5 gives 0.88 + 5/10000 = 0.8805.
                    cur_ap_version += (this.curEngrRevison / 10000);
                }
            }
            else //when running in remote config, use the version string from the frmNodeConfig
            {
                decimal device_version;
                // If the parent's version string does not parse, the 0.0 default applies, and the
                // form behaves as for the oldest firmware.
                if (decimal.TryParse(theParent.configMainVer, out device_version))
                {
                    cur_ap_version = device_version;
                }
                else
                {
                    cur_ap_version = new decimal(0, 0, 0, false, 1);
                }
            }
            if (!bRemoteConfig)    // do not do this in RemoteConfig, use threading which does not support dependecy injection
            {
                // The mainboard update check runs only in local mode.
                updateAvailable.Visible = frmMain.checkforMainboardUpdate(ToolkitLocale.FirmwareLocation_PressureScout, cur_ap_version, false);
            }

            // Firmware 0.28 or later offers the expanded group list. From 0.34 the group box also
            // accepts typed values, while older firmware is limited to the list.
            if (cur_ap_version >= 0.28m)
            {
                // Use expanded group selection
                cbRadioGroup.DataSource = sfNetwork.NetworkGroupSelections_Expanded;
            }
            else
            {
                cbRadioGroup.DataSource = sfNetwork.NetworkGroupSelections;
            }
            if (cur_ap_version >= 0.34m)
            {
                cbRadioGroup.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
                cbRadioGroup.DropDownStyle = ComboBoxStyle.DropDownList;
            }

            // Check for encryption-enabled firmware
            if (cur_ap_version < 0.5m)
            {
                //encryption not supported so force encryptionCheckBox enable checkbox
                this.encryption_supported = false;
                // Below 0.5 the encryption box is forced off and locked. Nothing in this method
                // re-enables it for a newer version.
                cryptoOn.Checked = false;
                cryptoOn.Enabled = false;
            }
            // The sum is 0 + 0.8000, so deadband support starts at version 0.8; for example,
            // 0.8805 passes and 0.79 does not.
            if (cur_ap_version >= new decimal(0, 0, 0, false, 0) + new decimal(8000, 0, 0, false, 4))
            {
                bDeadbandSupported = true;
            }
            else
            {
                bDeadbandSupported = false;
            }
            //Checks firmware support for specific gravity and sensor span

            if (bRemoteConfig)
            {
                // In remote mode the four extra unit choices are added at 0.87 or later and
                // removed below it. The Contains checks keep repeated calls from duplicating or
                // failing.
                if (cur_ap_version >= 0.87m)
                {
                    bSensorSpanTagSupported = true;
                    if (!scalingType.Items.Contains("Bar")) scalingType.Items.Add("Bar");
                    if (!scalingType.Items.Contains("Kpa")) scalingType.Items.Add("Kpa");
                    if (!scalingType.Items.Contains("in H2O")) scalingType.Items.Add("in H2O");
                    if (!scalingType.Items.Contains("ft H2O")) scalingType.Items.Add("ft H2O");
                }
                else
                {
                    bSensorSpanTagSupported = false;
                    if (scalingType.Items.Contains("Bar")) scalingType.Items.Remove("Bar");
                    if (scalingType.Items.Contains("Kpa")) scalingType.Items.Remove("Kpa");
                    if (scalingType.Items.Contains("in H2O")) scalingType.Items.Remove("in H2O");
                    if (scalingType.Items.Contains("ft H2O")) scalingType.Items.Remove("ft H2O");
                }

                if (cur_ap_version >= 0.88m)
                {
                    bSpecificGravitySupported = true;
                    specificGravityToolStripMenuItem.Enabled = true;
                }
                else
                {
                    specificGravityToolStripMenuItem.Enabled = false;
                }

                if (cur_ap_version >= 0.9m)
                {
                    radioStatsToolStripMenuItem.Enabled = true;
                }
                else
                {
                    radioStatsToolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                // In local mode specific gravity is always enabled. The radio stats threshold 0 +
                // 0.8901 means 0.89 fails but 0.8901 passes.
                bSpecificGravitySupported = true;
                specificGravityToolStripMenuItem.Enabled = true;

                if (cur_ap_version >= new decimal(0, 0, 0, false, 0) + new decimal(8901, 0, 0, false, 4))
                {
                    radioStatsToolStripMenuItem.Enabled = true;
                }
                else
                {
                    radioStatsToolStripMenuItem.Enabled = false;
                }
            }
            // The sffs flag follows a developer-unlock user setting, not the firmware version.
            if(Properties.Settings.Default.unlockedFenleTecDev)
                sffs_supported = true;
            else
                sffs_supported = false;
        }
        #endregion
        #region combobox filling

        /// <summary>
        /// Leaves the selection untouched until a network index has been read. The cached index
        /// must fit the list, or SelectedIndex throws.
        /// </summary>
        private void FILL_radioNetwork()
        {
            if (unknown_uint != currentNetworkIndex)
            {
                cbRadioNetwork.SelectedIndex = (int)currentNetworkIndex;
                setBackColor(cbRadioNetwork, System.Drawing.SystemColors.Window);
            }
        }

        /// <summary>
        /// A group number inside the list range is set as text, so a matching list entry gets
        /// selected. A number outside the range is shown only when the box is editable; in the
        /// list-only style the box keeps its previous selection.
        /// </summary>
        private void FILL_radioGroup()
        {
            if (unknown_uint != currentRadioGroup)
            {
                if ((currentRadioGroup >= 0) && (currentRadioGroup < cbRadioGroup.Items.Count))
                {
                    // by converting value to a string, settings it as the SelectedIndex will be attempted
                    // in case of any string that matches the list (if list is displayed), it will be selected
                    cbRadioGroup.Text = currentRadioGroup.ToString();
                }
                else
                {   // if UINT_invlaid the reserved until determined (ie wen out of range of the list but not invalid)
                    if (cbRadioGroup.DropDownStyle == ComboBoxStyle.DropDown)
                        cbRadioGroup.Text = currentRadioGroup.ToString();
                }

                setBackColor(cbRadioGroup, System.Drawing.SystemColors.Window);
            }
        }

        /// <summary>
        /// Values 0 and 1 force the checkbox off or on. Any other known value leaves it as is.
        /// </summary>
        private void FILL_settingsEncryption()
        {
            if (unknown_uint != currentCryptoOn)
            {
                bool changedEncryption = false;
                if (0 == currentCryptoOn)
                {
                    if (cryptoOn.Checked)
                    {
                        cryptoOn.Checked = false;
                        changedEncryption = true;
                    }
                }
                else if (1 == currentCryptoOn)
                {
                    if (cryptoOn.Checked != true)
                    {
                        cryptoOn.Checked = true;
                        changedEncryption = true;
                    }
                }
                // Changing Checked raises CheckedChanged. updateCryptoSettings is called directly
                // only when the box was left unchanged; for example, a cached 1 with the box
                // already ticked takes this path.
                if (!changedEncryption)
                {
                    updateCryptoSettings();
                }

                // The key is masked when hiding is on, except when the box holds the "<not shown>"
                // placeholder, which stays readable.
                if (cryptoHide.Checked && cryptoKey.Text != "<not shown>")
                    cryptoKey.UseSystemPasswordChar = true;
                else
                    cryptoKey.UseSystemPasswordChar = false;
                setBackColor(cryptoOn, System.Drawing.SystemColors.Control);
                setBackColor(cryptoKey, System.Drawing.SystemColors.Window);
            }
        }

        /// <summary>
        /// Values outside the standard list, and values not yet read, clear the selection.
        /// Otherwise, 30 shows "30 seconds", 60 shows "1 minute" and 900 shows "15 minutes" through
        /// integer division by 60.
        /// </summary>
        private void FILL_checkinInterval()
        {
            if (unknown_uint == currentCheckinIntSeconds)
            {
                checkinbox.SelectedIndex = -1;
            }
            else if (false == isCheckinIntervalStandard)
            {
                checkinbox.SelectedIndex = -1;
            }
            else if (60 > currentCheckinIntSeconds)
            {
                checkinbox.Text = currentCheckinIntSeconds.ToString() + " seconds";
            }
            else if (60 == currentCheckinIntSeconds)
            {
                checkinbox.Text = "1 minute";
            }
            else if (60 < currentCheckinIntSeconds)
            {
                checkinbox.Text = (currentCheckinIntSeconds / 60).ToString() + " minutes";
            }
            else
            {
                checkinbox.SelectedIndex = -1;
            }
            // The alarm group is usable only when the check-in period is one of the standard
            // values.
            gbSettingsAlarms.Enabled = isCheckinIntervalStandard;
            setBackColor(checkinbox, SystemColors.Window);
        }

        /// <summary>
        /// A cached 15 selects the second entry. Every other known value, such as 5 or 30, selects
        /// the first.
        /// </summary>
        private void FILL_sampleInterval()
        {
            if (unknown_uint == currentSampleInterval)
            {
                samplebox.SelectedIndex = -1;
            }
            else if (15 == currentSampleInterval)
            {
                samplebox.SelectedIndex = 1;
            }
            else
            {
                samplebox.SelectedIndex = 0;
            }
            setBackColor(samplebox, SystemColors.Window);
        }

        private void FILL_modbusid()
        {
            if (unknown_uint != currentModbusId)
            {
                modbusidbox.Text = currentModbusId.ToString();
                setBackColor(modbusidbox, System.Drawing.SystemColors.Window);
            }
        }

        private void FILL_nodename()
        {
            if (unknown_string != currentNodeName)
            {
                nodenamebox.Text = currentNodeName;
                setBackColor(nodenamebox, System.Drawing.SystemColors.Window);
            }
        }

        /// <summary>
        /// With the no-scaling sensor type, all three boxes show "Disabled" and the method returns
        /// early. Otherwise unread high and low values show blank, while an unread offset shows
        /// "0", matching default_scale_offset.
        /// </summary>
        private void fillScalingValues()
        {
            if (currentScaleTypeIndex == (uint)Sentinel.SensorType.NO_SCALING)
            {
                txtScaleHigh.Text = "Disabled";
                txtScaleLow.Text = "Disabled";
                txtScaleOffset.Text = "Disabled";
                return;
            }
            if (currentScaleHigh == unknown_float)
            {
                txtScaleHigh.Text = "";
            }
            else
            {
                txtScaleHigh.Text = currentScaleHigh.ToString();
            }

            if (currentScaleLow == unknown_float)
            {
                txtScaleLow.Text = "";
            }
            else
            {
                txtScaleLow.Text = currentScaleLow.ToString();
            }
            if (currentScaleOffset == unknown_float)
            {
                txtScaleOffset.Text = 0.ToString();
            }
            else
            {
                txtScaleOffset.Text = currentScaleOffset.ToString();
            }
        }

        /// <summary>
        /// Unlike the other FILL_ methods, this one has no unknown check. currentScaleTypeIndex
        /// must already hold a valid item index, because the unknown sentinel casts to 65535.
        /// </summary>
        private void FILL_scalingSettings()
        {
            scalingType.SelectedIndex = (int)currentScaleTypeIndex;

            fillScalingValues();

            setBackColor(scalingType, System.Drawing.SystemColors.Window);
            setBackColor(txtScaleLow, System.Drawing.SystemColors.Window);
            setBackColor(txtScaleHigh, System.Drawing.SystemColors.Window);
            setBackColor(txtScaleOffset, System.Drawing.SystemColors.Window);
        }

        /// <summary>
        /// A threshold of exactly 0.0 is shown as "Disabled". Any nonzero currentAlarmLowOn ticks
        /// the box and enables the value field. updateAlarmFlag runs last so the sample box follows
        /// the new checkbox state.
        /// </summary>
        private void FILL_alarmLoVal()
        {
            if (unknown_float != currentAlarmLowVal)
            {
                if (currentAlarmLowVal == 0.0f)
                {
                    alarmLoVal.Text = "Disabled";
                }
                else
                {
                    alarmLoVal.Text = currentAlarmLowVal.ToString();
                }

                if (0 == currentAlarmLowOn)
                {
                    chkbxAlarmLo.Checked = false;
                    alarmLoVal.Enabled = false;
                }
                else
                {
                    chkbxAlarmLo.Checked = true;
                    alarmLoVal.Enabled = true;
                }
                setBackColor(alarmLoVal, System.Drawing.SystemColors.Window);
                setBackColor(chkbxAlarmLo, System.Drawing.SystemColors.Control);
                updateAlarmFlag();
            }
        }

        /// <summary>
        /// Mirrors FILL_alarmLoVal for the high threshold: 0.0 shows "Disabled", and any nonzero
        /// currentAlarmHighOn counts as on.
        /// </summary>
        private void FILL_alarmHiVal()
        {
            if (unknown_float != currentAlarmHiVal)
            {
                if (currentAlarmHiVal == 0.0f)
                {
                    alarmHiVal.Text = "Disabled";
                }
                else
                {
                    alarmHiVal.Text = currentAlarmHiVal.ToString();
                }

                if (0 == currentAlarmHighOn)
                {
                    chkbxAlarmHi.Checked = false;
                    alarmHiVal.Enabled = false;
                }
                else
                {
                    chkbxAlarmHi.Checked = true;
                    alarmHiVal.Enabled = true;
                }
                setBackColor(alarmHiVal, System.Drawing.SystemColors.Window);
                setBackColor(chkbxAlarmHi, System.Drawing.SystemColors.Control);
                updateAlarmFlag();
            }
        }

        /// <summary>
        /// The sample-interval box is enabled when at least one of the two alarm checkboxes is
        /// ticked, and disabled when both are clear.
        /// </summary>
        private void updateAlarmFlag()
        {
            if (!chkbxAlarmLo.Checked && !chkbxAlarmHi.Checked)
            {
                b_alarms_enabled = false;
            }
            else
            {
                b_alarms_enabled = true;
            }
            samplebox.Enabled = b_alarms_enabled;
        }
        #endregion
    }
}
