/*
 * Drives a chemical injection controller either over a local serial port or, when created from a
 * gateway form, as a remote configuration view whose port controls stay disabled. In local mode
 * the port opens at a fixed 9600 8N1 setting and a background thread reads bytes into
 * newline-terminated lines. It strips ESC[ sequences from each line and marshals it to the UI
 * thread, first to the debug terminal and log, then to the parser. Outgoing commands are strings
 * terminated with a carriage return. The device's firmware version sets feature flags, and the
 * enable methods gate the pump, valve and calibration buttons on the calibration-active flag and
 * the operating mode held in cic_data. After the port opens, the reader thread starts before the
 * info and register refreshes are sent, so their replies are caught.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Xml.Schema;
using System.IO.Ports;
using System.Data.SqlClient;
using System.Threading;
using SyreMex;
using System.Timers;
using ComboBox = System.Windows.Forms.ComboBox;
using Timer = System.Timers.Timer;
using System.Globalization;

namespace SyreMex
{
    public partial class frmChemInjV3LiteBCO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripTextBox updateAvailable;
        private ToolStripTextBox radioupdateAvailable;
        private ToolStripTextBox radioWarning;
        private MenuStrip mbmenustrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem updatesToolStripMenuItem;
        private ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        private ToolStripMenuItem upgradeRadioFirmwareToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem debugTerminalToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private ToolStripMenuItem PrinoTiaWebsiteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private ColumnHeader Field;
        private ColumnHeader Value;
        private Button btnRefreshInfo;
        private GroupBox mbcomBox;
        private Button btnOffline;
        private TextBox tbComStatus;
        private Button btnClose;
        private Button btnRefresh;
        private ComboBox cbComList;
        private Label mbcomSelect;
        private Button btnOpen;
        private GroupBox gbRadioSettings;
        private ComboBox radiorangebox;
        private Label lblRadioRange;
        private TextBox modbusidbox;
        private Label lblmodbusid;
        private TextBox nodenamebox;
        private Label lblnodename;
        private ComboBox cbRadioGroup;
        private ComboBox checkinbox;
        private Label lblcheckin;
        private ComboBox cbRadioNetwork;
        private Label lblradionetwork;
        private Label lblradiogroup;
        private StatusStrip mbstatus;
        private ListView lvRegisterList;
        private ColumnHeader reportaddr;
        private ColumnHeader reportfield;
        private ColumnHeader reportvalue;
        private GroupBox gbReportedRegisters;
        private Label label40;
        private DateTimePicker clockselect;
        private Button setClock;
        private Label lblLastCalTime;
        private Label lblPumpConstant;
        private Label LASTCALTIME_o;
        private Label PUMPCONST_o;
        private GroupBox gbManual;
        private Label lblvalvecontrol;
        private Button btnValveDeenergize;
        private Button btnValveEnergize;
        private TextBox valveStatus;
        private GroupBox gbClock;
        private Button btnUpdateRegisters;
        private Label errorlabel;
        private Button forceCal;
        private Label errorBits;
        private Label calerrorBits;
        private ComboBox uartbox;
        private Label lblmbuart;
        private Label lblmbbaud;
        private ComboBox baudbox;
        private ToolStripMenuItem saveSettingsToFileToolStripMenuItem;
        private ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        private Label calerrorlabel;
        private Label lblPumpNotCalWarning;
        private Button stopCalibration;
        private TextBox pumpCalStatus;
        private Label lblCalibration;
        private ToolStripMenuItem systemSettingsToolStripMenuItem;
        private GroupBox gbCalibration;
        private ToolStripMenuItem zeroTotalVolumeToolStripMenuItem;
        private ToolStripMenuItem clearInjectionErrorsToolStripMenuItem;
        private ToolStripMenuItem hourlyVolumeLogToolStripMenuItem;
        private TextBox tbCryptoKey;
        private Label cryptoDesc;
        private CheckBox cbCryptoOn;
        private ToolStripMenuItem cbCryptoHide;
        private Label cryptoHelp;
        private ToolStripTextBox bootloaderUpdateAvailable;
        private ToolStripMenuItem pressureSensorZeroToolStripMenuItem;
        private ToolStripMenuItem setSpecificGravityToolStripMenuItem;
        private ToolStripMenuItem modbusSettingsToolStripMenuItem;
        private GroupBox gbErrors;
        private Button btnForceCheckin;
        private GroupBox gbDeviceSettings;
        private ErrorProvider errorProvider1;
        public ListView lvConfigList;
        private Button syncClockwithPC;
        private Button readClock;
        private Button btnApplyAllSettings;
        private ToolStripMenuItem radioStateMenuItem;
        private ToolStripMenuItem radioStateToolStripMenuItem;
        private ToolStripStatusLabel statuslabel;
        private Button btnPumpOff;
        private Button btnPumpOn;
        private Label lblpumpcontrol;
        private TextBox pumpStatus;
        private Label lblCalVoltage;
        private Label tbCalVoltage;
        private Label lblForceCal;
        private ToolStripTextBox TemporaryHoldWarning;
        private GroupBox gbBAV;
        private TextBox tbBavBct;
        private Label label9;
        private TextBox tbBavVolume;
        private Label label11;
        private ComboBox cbBavBctUnits;
        private Label label1;
        private GroupBox gbBATT;
        private ComboBox cbBattBctUnits;
        private Label label3;
        private TextBox tbBattRatio;
        private Label label4;
        private TextBox tbBattBct;
        private Label label6;
        private GroupBox gbBATV;
        private TextBox tbBatvVolume;
        private Label label14;
        private TextBox tbBatvMasterVolume;
        private Label label15;
        private GroupBox gbBOD;
        private TextBox tbBodVolume;
        private Label label17;
        private GroupBox gbMode;
        private DateTimePicker dtpContractHour;
        private Label label12;
        private ComboBox cbMode;
        private Label label18;
        private Button btnTriggerBOD;
        private Button btnResetBatch;
        private Button btnCancelBatch;
        private Button btnManualBatch;

        const int index_mask = 0xf0;
        public frmGW theParent = null;
        public SyreMex.sfConfig.NCConfigCommand curOtaCommand;
        public int packet_mask = 0, packet_mask_target = 0;
        const int total_mask = 15;
        int packet_total = 0, packet_index = 0;
        /// <summary>
        /// Created only by the gateway constructor, so it stays null when the form is opened
        /// locally.
        /// </summary>
        System.Timers.Timer calFinished = null;

        #region Constants
        const ushort RTC_HR_MAX = 23;
        const ushort RTC_MN_MAX = 59;
        /// <summary>
        /// 32 * 24 = 768 hours, the same span as MAX_BCT_DAYS expressed in hours.
        /// </summary>
        const float MAX_BCT_HOURS = 32 * 24;
        const float MAX_BCT_DAYS = 32;
        const float MIN_BCT_INCREMENT_MINS = 15f;
        const float MIN_BCT_INCREMENT_HRS = 6f;
        const float MAX_VOL_QTS = 4000;
        const float MAX_BATT_RATIO = 1.68f;
        const ushort BAUD_FACTOR_CONVERSION = 1200;
        const string empty_string = "";
        const int default_checkin_interval = 60;
        /// <summary>
        /// Sentinels for settings not yet read. The current* fields below start at these, so 65535
        /// in a uint or ushort, 255 in a byte, "unknown" in a string, -99.99 in a float or -1 in an
        /// int means no value has been loaded.
        /// </summary>
        const uint unknown_uint = 65535;
        const ushort unknown_ushort = 65535; // or 0xFFFF
        const byte unknown_byte = 255; // or 0xFF
        const string unknown_string = "unknown";
        const float unknown_float = -99.99f;
        const int unknown_int = -1;
        #endregion

        #region "Variable declaration"



        /// <summary>
        /// Cached device settings. Each begins at its type's unknown sentinel.
        /// </summary>
        private uint currentRadioRangeIdx = unknown_uint;
        private uint currentNetworkIndex = unknown_uint;
        private uint currentRadioGroup = unknown_uint;
        private uint currentCryptoOn = unknown_uint;
        private string currentCryptoKey = unknown_string;
        private uint currentCorpID = unknown_uint;
        private string passphrase = unknown_string;
        private ushort checkinIntSeconds = unknown_ushort;
        private string nodeName = unknown_string;
        private byte modbusId = unknown_byte;
        private byte baudRateFactor = unknown_byte;
        private byte uartMode = unknown_byte;

        /// <summary>
        /// Both constructors assign a new instance again, so each form works from the instance its
        /// constructor made.
        /// </summary>
        public Chem_Inj_Data_V3_Lite_BCO cic_data = new Chem_Inj_Data_V3_Lite_BCO();

        /// <summary>
        /// Combined with curEngrRevison in setVersionDependentFlags to form the version compared
        /// against feature thresholds.
        /// </summary>
        public decimal curAPversion = 0.0m;
        private frmDebug_ChemInj debug;
        private frmSettingsSave saveSettings;
        private frmSettingsLoad loadSettings;
        private frmNodeFileManager nfm;
        private frmChemInjV3LiteBCO_log batchLog;
        private frmChemInjV3_modbus mbSettings;
        private frmChemInjV3_zero zeroForm;
        private frmChemInjV3_specGrav specGrav;
        private frmChemInjV3LiteBCO_settings settings;
        private frmRebootWarning rebootWarning;
        private frmBusyWait busyWait;
        /// <summary>
        /// Loop condition for the reader thread. It is set before the thread starts and cleared by
        /// closePort, so the thread exits after its current pass.
        /// </summary>
        private bool serialReaderEnabled = false;
        private frmMain theParentForm;
        private bool currentCryptoHide = false;
        private Thread reader;
        public SerialPort serialPort;
        private Logger ChemInjlog;
        private bool radio_detected = true;

        public bool bDeviceIsManualCal = true;
        public bool bDeviceIsLiteBCO = true;

        public ArrayList changeLog = new ArrayList();
        public byte seqnum = 1;
        public SerialCommand curCommand;
        private decimal curEngrRevison = 0;
        // Each of these represents not just device version support, 
        // but GUI behavior appropriate to version as well 
        // Default to 1.2 behaviors in all cases.
        private bool bBatchAutoTrackTimedSupported = false;
        /// <summary>
        /// All four batch flags become true together once the version reaches 1.5801.
        /// </summary>
        private bool bBatchAutoTrackVolumeSupported = false;
        private bool bBatchOnDemandSupported = false;
        private bool bModeEnumChangeSupported = false;

        private bool bRefreshing = false;
        private uint numChangedSettings = 0;

        private bool bCalibratingViaLCD = false;
        private bool bManualCalBatchActive = false;
        private bool bManualCalInProgress = false;
        private bool bManualCalInvalidParam = false;
        private bool bManualCalWaitingValveClose = false;
        private bool bManualCalTimedOut = false;
        private bool bManualCalNotSetup = false;
        private bool bManualCalLowLevel = false;
        private bool bManualCalSuccess = false;
        private bool bManualCancelled = false;
        private bool bManualCalFailed = false;
        private bool bManualCalRedo = false;
        private float manualCalPumpConstant = 0;
        private float manualCalVoltage = 0;
        /// <summary>
        /// Set true only by the gateway constructor. It selects the remote branches in
        /// setVersionDependentFlags and in the enable methods.
        /// </summary>
        public bool bRemoteConfig = false;
        /// <summary>
        /// Assigned only in the gateway constructor. The local branches of the enable methods never
        /// read it, so its default of false has no effect there.
        /// </summary>
        private bool bForceCalActiveOTASupported = false;

        /// <summary>
        /// Lets other forms read the encryption checkbox state.
        /// </summary>
        public CheckBox encryptionCheckBox
        {
            get { return cbCryptoOn; }
        }

        public ToolStripMenuItem websiteMenuStrip
        {
            get { return PrinoTiaWebsiteToolStripMenuItem; }
        }

        float tmpBavBct = 0;
        float tmpBavVol = 0;
        float tmpBattBct = 0;
        float tmpBattRatio = 0;
        float tmpBatvVol = 0;
        float tmpBodVol = 0;
        DateTime cmdEnd;
        private int bootloader_version;
        #endregion

        #region Construction
        public frmChemInjV3LiteBCO(frmMain parent, string port)
        {
            // InitializeComponent must run first, because every later line here uses controls it
            // creates.
            InitializeComponent();
            ToolkitLocale.setup(this);

            // Establish parent (ours is from the main form ...
            theParentForm = parent;
          
            // The window title comes from the locale product-name table, indexed by this device
            // type.
            this.Text = ToolkitLocale.ProductNames[(int)sfDeviceType.CHEM_INJ_V3_LITE_BCO];

            //Setup the column widths therein
            lvConfigList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            lvConfigList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            lvRegisterList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            lvRegisterList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            populateCheckinIntervalComboBox();
            // Left unopened. mbopenButton_Click sets its parameters and opens it.
            serialPort = new SerialPort();

            // The child forms get this form as owner so they can call back into it.
            nfm = new frmNodeFileManager(this);
            batchLog = new frmChemInjV3LiteBCO_log(this);
            debug = new frmDebug_ChemInj(this);
            zeroForm = new frmChemInjV3_zero(this);
            specGrav = new frmChemInjV3_specGrav(this);
            cic_data = new Chem_Inj_Data_V3_Lite_BCO();
            mbSettings = new frmChemInjV3_modbus(this);
            // The file name carries the start time in yyyyMMdd_HHmmss form, so each form instance
            // writes its own log. It is opened before any port is opened, so terminal_print can
            // append from the first received line.
            ChemInjlog = new Logger("CHEM_INJ_CONTR_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            ChemInjlog.Open();
            cbRadioGroup.DataSource = sfNetwork.NetworkGroupSelections_Expanded;

            // Ensure that the output list (register list) has a save/load setting file.
            frmMain.convertListViewtoSetting(ref lvRegisterList);
            // fillcombox selects the first port found. A port passed in by the caller then
            // overrides that text below.
            fillcombox();
            // Device controls stay locked until a port opens or offline mode is chosen.
            lockButtons();

            if (port != null)
            {
                cbComList.Text = port;
            }

            settings = new frmChemInjV3LiteBCO_settings(this);
        }

        public frmChemInjV3LiteBCO(frmGW parent)
        {
            InitializeComponent();
            ToolkitLocale.setup(this);

            // Only subscribed here. Nothing in this constructor starts the timer.
            calFinished = new Timer();
            calFinished.Elapsed += new ElapsedEventHandler(calFinishedElapsed);

            lvConfigList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            lvConfigList.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            // The reported register list is hidden in remote mode, along with the register group
            // box further down.
            lvRegisterList.Visible = false;

            populateCheckinIntervalComboBox();
            serialPort = new SerialPort();
            zeroForm = new frmChemInjV3_zero(this);
            specGrav = new frmChemInjV3_specGrav(this);
            cic_data = new Chem_Inj_Data_V3_Lite_BCO();
            mbSettings = new frmChemInjV3_modbus(this);

            // Assign remote/queued variables to imply remote behavior.
            theParent = parent;
            // Narrows the window to 62.07% of its designer width. For example, 1000 px becomes
            // 620, because the cast truncates 620.7.
            this.Width = (int)((double)this.Width * .6207);
            // With no local port, every open, close, offline, refresh and port-select control is
            // disabled.
            bRemoteConfig = true;
            btnOpen.Enabled = false;
            btnClose.Enabled = false;
            btnOffline.Enabled = false;
            btnForceCheckin.Visible = true;
            btnRefresh.Enabled = false;
            mbcomSelect.Enabled = false;
            cbComList.Enabled = false;

            tbComStatus.Text = "No COM Port Open";
            gbRadioSettings.Enabled = false;
            radiorangebox.DropDownStyle = ComboBoxStyle.DropDown;
            radiorangebox.Text = "Unknown";
            // The radio settings shown are copied from the gateway and not read from the device,
            // and the radio group box is disabled above so they cannot be edited.
            cbRadioNetwork.SelectedIndex = (int)theParent.currentNetworkIndex;
            cbRadioGroup.Text = theParent.radiogroupbox.Text;
            cbCryptoOn.Checked = theParent.encryptionCheckBox.Checked;
            if (cbCryptoOn.Checked)
            {
                // When the gateway reports the key only as the "<not shown>" placeholder, the hide
                // option is checked.
                if (theParent.currentPassphrase == "<not shown>")
                {
                    cbCryptoHide.Checked = true;
                }
                // The same text box shows the key when encryption is on and the corporate ID when
                // it is off. The label changes to match.
                cryptoDesc.Text = "              Key:";
                tbCryptoKey.Text = theParent.currentPassphrase;
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                tbCryptoKey.Text = theParent.currentCorpID;
            }
            cbCryptoHide.Visible = false;
            tbCryptoKey.BackColor = System.Drawing.SystemColors.Control;
            tbCryptoKey.ReadOnly = true;
            cryptoHelp.Visible = false;
            gbReportedRegisters.Visible = false;
            radioStateMenuItem.Visible = false;
            radioStateToolStripMenuItem.Visible = false;
            updatesToolStripMenuItem.Visible = false;
            bootloaderUpdateAvailable.Visible = false;
            updateAvailable.Visible = false;
            radioupdateAvailable.Visible = false;
            modbusSettingsToolStripMenuItem.Visible = false;
            // System.Version compares Major and then Minor as integers, so 1.41 and 1.50 pass
            // while 1.40 and 1.5 (minor 5) do not.
            bForceCalActiveOTASupported = theParent.configMainVersion.CompareTo(new Version(1, 41)) >= 0;
            settings = new frmChemInjV3LiteBCO_settings(this);
            lockButtons();
        }
        #endregion

        // To take care of the window shrinking issue, show the window and then it resets the
        // minimum window size upon the opening of it's children.
        private void frmChemInjV3_Shown(object sender, EventArgs e)
        {
            this.MinimumSize = this.Size;
        }

        // Enable the serial port settings to be set by the remote application.
        public void launchSerialChemInjV3(string com)
        {
            // Closes first so a port that is already open is released before being reopened on the
            // requested name. closePort also resets the buttons.
            mbcloseButton_Click(this, new EventArgs());
            cbComList.Text = com;
            mbopenButton_Click(this, new EventArgs());
            // Repaints at once so the new port status shows without waiting for the message loop.
            this.Update();
        }

        private void fillcombox()
        {
            ArrayList portNames = new ArrayList();
            foreach (string portName in frmMain.GetPortNames())
            {
                portNames.Add(portName);
            }
            // Port names are sorted with the toolkit's comparer before they are loaded into the
            // list.
            ComboBoxComparer comparer = new ComboBoxComparer(true);
            portNames.Sort(comparer);
            cbComList.Items.Clear();
            cbComList.Items.AddRange(portNames.ToArray());
            // With no ports found, the list stays empty and nothing is selected.
            if (cbComList.Items.Count > 0)
            {
                cbComList.SelectedIndex = 0;
            }
        }

        private void populateCheckinIntervalComboBox()
        {
            // ToString uses the current culture, so on a comma-decimal system this entry reads
            // "4,5 minutes".
            float fourAndAHalf = 4.5f;
            // The entries are not in duration order, because the two seconds entries come last.
            // Index 0, selected below, is "1 minute".
            string[] intervals = new string[] { "1 minute", "2 minutes", fourAndAHalf.ToString() + " minutes", "10 minutes", "15 minutes", "30 minutes", "60 minutes", "5 seconds", "15 seconds" };
            ArrayList items = new ArrayList();
            foreach (string interval in intervals)
            {
                items.Add(interval);
            }
            checkinbox.Items.Clear();
            checkinbox.Items.AddRange(items.ToArray());
            if (checkinbox.Items.Count > 0)
            {
                checkinbox.SelectedIndex = 0;
            }
        }

        private void mbopenButton_Click(object sender, EventArgs e)
        {
            // Only names beginning with "COM" are attempted. Anything else, including an empty
            // box, only sets a status message.
            if (cbComList.Text.StartsWith("COM"))
            {
                serialPort.PortName = cbComList.Text;
                // Fixed link settings: 9600 baud, 8 data bits, no parity, one stop bit, no
                // handshake, with RTS raised and DTR lowered.
                serialPort.BaudRate = 9600;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = Handshake.None;
                serialPort.DtrEnable = false;
                serialPort.RtsEnable = true;
                // A 1 ms read timeout. The reader only calls ReadByte when BytesToRead is above
                // zero.
                serialPort.ReadTimeout = 1;
                try
                {
                    // Open throws if the port is busy or missing. The catch below then reports the
                    // failure and leaves the buttons unchanged.
                    serialPort.Open();
                    tbComStatus.Text = serialPort.PortName + " Open";
                    btnClose.Enabled = true;
                    btnOpen.Enabled = false;
                    btnRefresh.Enabled = false;
                    btnOffline.Enabled = false;
                    // Set before the thread starts, so the reader loop does not see false and exit
                    // at once.
                    serialReaderEnabled = true;
                    unlockButtons();
                    reader = new Thread(new ThreadStart(SerialReader));
                    // A background thread does not keep the process alive after the forms close.
                    reader.IsBackground = true;
                    reader.Start();
                    // These requests go out only after the reader is running, so their replies are
                    // received and parsed.
                    btnRefreshInfo_Click(this, new EventArgs());
                    btnUpdateRegisters_Click(this, new EventArgs());
                }
                catch (Exception)
                {
                    tbComStatus.Text = "Failed to Open " + serialPort.PortName;
                }
            }
            else
            {
                tbComStatus.Text = "No COM port selected";
            }
        }

        private void mbrefreshButton_Click(object sender, EventArgs e)
        {
            fillcombox();
        }

        private void closePort()
        {
            // Marks any command in progress as aborted and stops the reader loop. DoEvents then
            // lets pending Invoke calls from the reader run on the UI thread before the port is
            // closed under it.
            curCommand = SerialCommand.ABORT;
            serialReaderEnabled = false;
            Application.DoEvents();
            if (serialPort.IsOpen)
            {
                serialPort.Close();
            }
            // Runs whether or not the port was open, so this also resets the UI after a failed or
            // dropped connection.
            tbComStatus.Text = serialPort.PortName + " Closed";
            btnOpen.Enabled = true;
            btnRefresh.Enabled = true;
            btnClose.Enabled = false;
            btnOffline.Enabled = true;
            lockButtons();
            statuslabel.Text = "Not Connected";
        }

        private void mbcloseButton_Click(object sender, EventArgs e)
        {
            closePort();
        }

        private void offlineButton_Click(object sender, EventArgs e)
        {
            // The button caption holds the state. "Offline" means clicking enters offline mode,
            // which unlocks the device controls with no port. "Online" means clicking returns to
            // port selection and locks them again.
            if (btnOffline.Text == "Offline")
            {
                btnOffline.Text = "Online";
                tbComStatus.Text = "Offline Mode";
                btnRefresh.Enabled = false;
                btnClose.Enabled = false;
                btnOpen.Enabled = false;
                cbComList.Enabled = false;
                unlockButtons();
                return;
            }
            btnOffline.Text = "Offline";
            fillcombox();
            tbComStatus.Text = "No COM Port Open";
            btnRefresh.Enabled = true;
            btnOpen.Enabled = true;
            cbComList.Enabled = true;
            btnClose.Enabled = false;
            lockButtons();
        }

        public void SendString(string s)
        {
            // Does nothing when the port is closed. No error is raised and nothing is queued.
            if (serialPort.IsOpen)
            {
                // Each command is UTF-8 encoded and terminated with a carriage return.
                byte[] bytes = new UTF8Encoding().GetBytes(s + "\r");
                SendData(bytes);
                // Waits until the output buffer drains, pumping messages so the UI stays
                // responsive and the reader's Invoke calls can complete.
                while (serialPort.BytesToWrite > 0)
                {
                    Application.DoEvents();
                }
            }
        }

        public void SendData(byte[] data)
        {
            if (serialPort.IsOpen)
            {
                serialPort.Write(data, 0, data.Length);
            }
        }

        private void SerialReader()
        {
            // Holds the characters of the current line until a newline arrives.
            StringBuilder lineBuffer = new StringBuilder();
            while (serialReaderEnabled)
            {
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        int received = serialPort.ReadByte();
                        // ReadByte returns -1 only at end of stream. That byte is skipped and not
                        // appended.
                        if (received != -1)
                        {
                            // Each byte becomes one char, so multi-byte UTF-8 sequences reach the
                            // parser as separate characters.
                            lineBuffer.Append((char)received);
                            if (received == '\n')
                            {
                                // The line still ends with its '\n', and that terminator is passed
                                // on to both consumers.
                                string line = lineBuffer.ToString();
                                // Strip terminal escape sequences
                                while (line.Contains("\u001B["))
                                {
                                    int esc = line.IndexOf("\u001B[", StringComparison.Ordinal);
                                    line = line.Remove(esc, Math.Min(8, line.Length - esc));
                                }
                                // Invoke is synchronous. The terminal gets each line before the
                                // parser does, and this thread waits for both before reading on.
                                this.Invoke(new StringDelegate(terminal_print), new object[] { line });
                                this.Invoke(new StringDelegate(StringParser), new object[] { line });
                                lineBuffer = new StringBuilder();
                            }
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    if (!serialPort.IsOpen)
                    {
                        if (!this.IsDisposed)
                        {
                            this.Invoke(new VoidDelegate(closePort));
                            this.Invoke(new VoidDelegate(fillcombox));
                        }
                        break;
                    }
                }
                catch
                {
                }
                // A short sleep keeps the polling loop from spinning a core while no data arrives.
                Thread.Sleep(1);
            }
        }

        private void terminal_print(string s)
        {
            // Every received line is shown in the debug terminal. It is also written to the log
            // file when the logger exists and is open.
            debug.debugterminal.AppendText(s);
            if (ChemInjlog != null && ChemInjlog.isOpen)
            {
                ChemInjlog.AppendToLog(s, true);
            }
        }

        private void setVersionDependentFlags()
        {
            // In remote mode the version stays 0 if parsing fails. In that case every threshold
            // below fails and all the batch features stay off.
            decimal version = 0.0m;
            if (!bRemoteConfig)
            {
                version = curAPversion;
                // The engineering revision adds four decimal places. For example, 1.37 with
                // revision 12 gives 1.37 + 0.0012 = 1.3712, which just meets the modbus menu
                // threshold.
                if (decimal.Zero != curEngrRevison)
                {
                    version += curEngrRevison / 10000m;
                }
                // Also shows or hides the mainboard update marker, based on the composed version.
                updateAvailable.Visible = frmMain.checkforMainboardUpdate("Chemical_Injection_V3_Lite_BCO", version, false);
            }
            else
            {
                decimal remoteVersion;
                // The remote version is built from Major.Minor only and parsed with the invariant
                // culture. Version 1.58 therefore gives 1.58, which is below 1.5801, so the batch
                // features stay off remotely.
                if (decimal.TryParse(theParent.configMainVersion.Major.ToString() + "." + theParent.configMainVersion.Minor.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out remoteVersion))
                {
                    version = remoteVersion;
                }
            }

            if (version >= 1.3712m)
            {
                // Only a locally opened form (no gateway parent) shows the modbus menu. The
                // gateway constructor has already hidden it.
                if (theParent == null)
                {
                    modbusSettingsToolStripMenuItem.Visible = true;
                }
            }
            else
            {
                modbusSettingsToolStripMenuItem.Visible = false;
            }

            // These four flags share one threshold and change together.
            bBatchOnDemandSupported = version >= 1.5801m;
            bBatchAutoTrackTimedSupported = version >= 1.5801m;
            bModeEnumChangeSupported = version >= 1.5801m;
            bBatchAutoTrackVolumeSupported = version >= 1.5801m;

            // The valve and calibration controls are refreshed here to match the flags. The pump
            // controls are not refreshed by this method.
            enableValveControls();
            enableCalibrationControls();
        }

        private void enablePumpControls()
        {
            // In remote mode the pump controls are live only when the gateway's firmware supports
            // them. Otherwise they are all disabled.
            if (bRemoteConfig)
            {
                if (bForceCalActiveOTASupported)
                {
                    pumpStatus.Enabled = true;
                    // Pump switching is allowed only while no calibration is running and the mode
                    // is MANUAL. Any other mode, or an active calibration, disables both buttons.
                    btnPumpOff.Enabled = !cic_data.calActive && cic_data.mode == Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.MANUAL;
                    btnPumpOn.Enabled = !cic_data.calActive && cic_data.mode == Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.MANUAL;
                    return;
                }
                pumpStatus.Enabled = false;
                btnPumpOff.Enabled = false;
                btnPumpOn.Enabled = false;
                return;
            }
            pumpStatus.Enabled = true;
            btnPumpOff.Enabled = !cic_data.calActive && cic_data.mode == Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.MANUAL;
            btnPumpOn.Enabled = !cic_data.calActive && cic_data.mode == Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.MANUAL;
        }

        private void enableValveControls()
        {
            // Same gating as the pump controls: remote mode requires the gateway's firmware
            // support, and both valve buttons need MANUAL mode with no calibration active.
            if (bRemoteConfig)
            {
                if (bForceCalActiveOTASupported)
                {
                    lblvalvecontrol.Enabled = true;
                    valveStatus.Enabled = true;
                    btnValveDeenergize.Enabled = !cic_data.calActive && cic_data.mode == Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.MANUAL;
                    btnValveEnergize.Enabled = !cic_data.calActive && cic_data.mode == Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.MANUAL;
                    return;
                }
                lblvalvecontrol.Enabled = false;
                valveStatus.Enabled = false;
                btnValveDeenergize.Enabled = false;
                btnValveEnergize.Enabled = false;
                return;
            }
            lblvalvecontrol.Enabled = true;
            valveStatus.Enabled = true;
            btnValveDeenergize.Enabled = !cic_data.calActive && cic_data.mode == Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.MANUAL;
            btnValveEnergize.Enabled = !cic_data.calActive && cic_data.mode == Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.MANUAL;
        }

        private void enableCalibrationControls()
        {
            // Remote mode without the gateway's firmware support disables the whole calibration
            // group.
            if (bRemoteConfig)
            {
                if (bForceCalActiveOTASupported)
                {
                    // Start and stop are mutually exclusive on calActive, so exactly one of the
                    // two buttons is enabled at any time.
                    forceCal.Enabled = !cic_data.calActive;
                    stopCalibration.Enabled = cic_data.calActive;
                    lblCalVoltage.Enabled = true;
                    tbCalVoltage.Enabled = true;
                    return;
                }
                forceCal.Enabled = false;
                stopCalibration.Enabled = false;
                lblCalVoltage.Enabled = false;
                tbCalVoltage.Enabled = false;
                return;
            }
            // Locally, the calibration voltage display is always enabled, whatever the calibration
            // state.
            forceCal.Enabled = !cic_data.calActive;
            stopCalibration.Enabled = cic_data.calActive;
            lblCalVoltage.Enabled = true;
            tbCalVoltage.Enabled = true;
        }
    }
}
