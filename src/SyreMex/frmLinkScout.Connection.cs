/*
 * Configures a radio device over a serial link, either standalone on its own port or hosted inside
 * a gateway or node-checker form whose port, log and debug window it borrows. In standalone mode,
 * opening a port starts a background thread that collects bytes into newline-ended lines, strips
 * terminal escape sequences and hands each line to the UI thread for display and parsing. Commands
 * go out through SendCommand, which sets curCommand, writes the text and pumps UI messages until
 * curCommand is reset to NONE or ABORT or the timeout passes. In hosted modes, OTA requests and
 * change logging are routed through the parent form instead. A one-shot timer asks for the radio
 * state fifteen seconds after standalone start-up, and retries every second while another command
 * is still pending.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Collections;
using System.Diagnostics;
using System.Management;
using SyreMex.Properties;

namespace SyreMex
{
    public partial class frmLinkScout : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort, IRemoteConfig
    {
        /// <summary>
        /// Prefix for the standalone session log; the constructor adds a timestamp to the second,
        /// so each session writes its own file.
        /// </summary>
        private string logName = "LINK_SCOUT";

        public SerialPort serialPort;
		/// <summary>
		/// Keeps SerialReader looping; clearing it lets the reader thread leave its loop on its
		/// next pass, about one millisecond later.
		/// </summary>
		private bool serialReaderEnabled;
		private Thread reader;
        public bool vsportReaderEnabled;
        private Thread vsport_reader;

        public Logger SCOUTlog = null;

        /// <summary>
        /// Only bit 0 is set, so by default just the first HART device is selected; this seeds
        /// selectHARTDeviceMask and the initial register list.
        /// </summary>
        private const ushort default_hart_select = (1 << 0);
        private const uint default_checkin_interval = (uint)(60);

        public frmDebug debug;
        private frmDebug_GW debugGW;
        private frmHARTDetails hartDetails = null;
        private frmSettingsLoad loadSettings = null;
        private frmSettingsSave saveSettings = null;
        private frmNodeFileManager nfm = null;
        private frmBusyWait busyWait = null;
        private frmGW_HART_provisioning HARTprovisioning;
        private frmSensorPowerHART sensorpower = null;
        private frmRebootWarning rebootWarning = null;
        private frmRadioStatsConfig radioStatsConfig;

        /// <summary>
        /// Command whose reply is awaited; NONE means idle. SendCommand1 polls it until it returns
        /// to NONE or ABORT, and do_radio_state_refresh postpones itself while it is not NONE.
        /// </summary>
        public SerialCommand curCommand;
        private const float unknown_float = -99.99f;

        private int bootloader_version;
        /// <summary>
        /// Combined with curEngrRevison in setVersionDependentFlags as curAPversion + revision /
        /// 10000, e.g. 0.02 with revision 1 gives 0.0201.
        /// </summary>
        public decimal curAPversion = 0.1m;
        private decimal curEngrRevison = 0;
        private bool foundBadFirmware = false;

        private byte curHARTID;
        private const int unknown_int = -1;
        
        private int curHARTDeviceIndex;

        private int curHARTDeviceMask; //Contains only the current HART Device being listed
        /// <summary>
        /// Starts at the unknown_uint sentinel cast to int, i.e. 65535; constants may be used
        /// before their declaration point, so the later declaration of unknown_uint is fine.
        /// </summary>
        private int lastHARTDeviceMask = (int)unknown_uint;
        private int curHARTDeviceConnectedMask; //Contains all the connected devices onto the GW that are active
        private int curHARTDeviceUnconnectedMask; //Contains all the unconnected devices onto the GW whether or not they are active

        private HARTDevice currentHART = null;

        private bool bIgnoreHARTDeviceChange = false;
        private bool sffs_supported;
        private bool bRegMapLoopCurrentSupported = false;

        private const string unknown_string = "unknown";
        private const string invalid_string = "invalid";
        private const string empty_string = "";
        private const string five_seconds_string = "5";
        private const string fifteen_seconds_string = "15";
        private const string thirty_seconds_string = "30";
        private const string sixty_seconds_string = "60";

        private const int NUM_HART_DEVICES_LIMITED = 4;
        private const int NUM_HART_DEVICES_EXTENDED = 5;
        private const int SELECT_HART_DEVICES_DEFAULT = 1;

        private ushort selectHARTDeviceMask = default_hart_select;
        private int numberHARTDevices = NUM_HART_DEVICES_LIMITED;

        /// <summary>
        /// Sized for the limited device count of 4 even though numberHARTDevices may describe the
        /// extended count of 5.
        /// </summary>
        private int[] selectedDeviceList = new int[NUM_HART_DEVICES_LIMITED];

        /// <summary>
        /// Holds unknown_uint until a real value is read; the FILL_ methods return early while
        /// their value still equals the sentinel.
        /// </summary>
        private uint currentNetworkIndex = unknown_uint;
        private uint currentRadioGroup = unknown_uint;

        private bool radioGroupIsValid = false;
        private bool cryptoKeyIsValid = false;
        private bool corpIdIsValid = false;
        private bool modbusIdIsValid = false;
        private bool nodeNameIsValid = false;

        /// <summary>
        /// 0 means encryption off and 1 means on; FILL_settingsEncryption leaves the checkbox alone
        /// for any other value.
        /// </summary>
        private uint currentCryptoOn = unknown_uint;
        private uint currentCryptoHide = unknown_uint;
        private string currentCryptoKey = unknown_string;
        private uint currentCorpID = unknown_uint;
        private string currentPassphrase = unknown_string;
        private uint currentModbusId = unknown_uint;
        private string currentNodeName = unknown_string;
        private uint currentCheckinIntSeconds = unknown_uint;

        private bool sffs_unlock_complete;

        private System.Timers.Timer autoRefreshTimer;
        private bool b_offline_mode = false;
        /// <summary>
        /// Sentinel of 65535 rather than uint.MaxValue, so it also converts to int unchanged when
        /// stored into lastHARTDeviceMask.
        /// </summary>
        private const uint unknown_uint = 0xFFFF;

        /// <summary>
        /// Indexed by (int)CMD_TYPE in LS_send, so the element order must line up with that enum's
        /// values; index 0 is the NONE placeholder.
        /// </summary>
        private frmNodeChecker.NCCommand[] NCcommands = { frmNodeChecker.NCCommand.NONE, frmNodeChecker.NCCommand.RPUNLOCK, frmNodeChecker.NCCommand.RPSUPPRESS, frmNodeChecker.NCCommand.OTA_REQUEST };
        /// <summary>
        /// Gateway counterpart of NCcommands, indexed the same way, so both arrays must keep the
        /// same order.
        /// </summary>
        private frmGW.GWCommand[] GWcommands = { frmGW.GWCommand.NONE, frmGW.GWCommand.RADIO_OTA_UNLOCK, frmGW.GWCommand.RADIO_OTA_SUPPRESS, frmGW.GWCommand.OTA_REQUEST };

        private bool bRefreshing = false;
        private uint numChangedSettings = 0;
        private System.Timers.Timer rxLightTimer;
        private System.Timers.Timer txLightTimer;
        private System.Diagnostics.Stopwatch rxTimer;

        public System.Collections.ArrayList changeLog = new System.Collections.ArrayList();

        public sfConfig.NCConfigCommand curOtaCommand = sfConfig.NCConfigCommand.NONE;

        public PARENT_CONFIG parentConfig = PARENT_CONFIG.STANDALONE;
        public frmGW parentGW = null;
        private frmNodeChecker parentNC = null;
        public byte seqnum = 1;

        /// <summary>
        /// index_mask keeps the high four bits and total_mask the low four, e.g. 0x32 &amp; 0xF0 =
        /// 0x30 and 0x32 &amp; 0x0F = 0x02.
        /// </summary>
        private const int index_mask = 0xF0;
        public int packet_mask;
        public int packet_mask_target;
        private const int total_mask = 0x0F;
        private int packet_total;
        private int packet_index;

        private System.ComponentModel.IContainer components = null;
        private MenuStrip menustrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        private ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private Button btnClose;
        private Button btnRefresh;
        private ComboBox comList;
        private ColumnHeader Field;
        private ColumnHeader Value;
        private TextBox comStatus;
        private Label comSelect;
        private GroupBox comBox;
        private Button btnOpen;
        private Button btnRefreshInfo;
        private GroupBox gbSettingsRadio;
        private Label lblradiogroup;
        private StatusStrip status;
        private ToolStripStatusLabel statuslabel;
        private Label lblradionetwork;
        private ComboBox checkinbox;
        private Label lblcheckin;
        private ToolStripMenuItem saveSettingsToolStripMenuItem;
        private Button btnOffline;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem debugTerminalToolStripMenuItem;
        private ToolStripMenuItem updatesToolStripMenuItem;
        private ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        private ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        private Label cryptoDesc;
        private CheckBox cryptoOn;
        private ToolStripMenuItem cryptoHide;
        private Label cryptoHelp;
        private ListView registerlist;
        private ColumnHeader reportaddr;
        private ColumnHeader reportfield;
        private ColumnHeader reportvalue;
        private Button btnUpdateRegisters;
        private GroupBox gbRegisterValues;
        private ToolStripTextBox updateAvailable;
        private ToolStripTextBox blUpdateAvailable;
        private MenuStrip menuStrip1;
        private GroupBox gbSettingsDevice;
        private TextBox modbusidbox;
        private Label lblmodbusid;
        private TextBox nodenamebox;
        private Label lblnodename;
        private Button btnApplyAllSettings;
        private GroupBox battlifebox;
        private ToolStripMenuItem radioStateMenuItem;
        private ToolStripMenuItem radioStateToolStripMenuItem;
        private Label lblBattLifeBox;
        public ListView configlist;
        private Button btnForceCheckin;
        private GroupBox gbSettingsHART;
        private CheckBox hart2;
        private CheckBox hart0;
        private CheckBox hart1;
        private CheckBox hart15;
        private CheckBox hart14;
        private CheckBox hart13;
        private CheckBox hart12;
        private CheckBox hart11;
        private CheckBox hart10;
        private CheckBox hart9;
        private CheckBox hart7;
        private CheckBox hart8;
        private CheckBox hart6;
        private CheckBox hart5;
        private CheckBox hart4;
        private CheckBox hart3;
        private ToolStripMenuItem hARTSensorDetailsToolStripMenuItem;
        private GroupBox pactwarebox;
        private Label vsportstatus;
        private PictureBox txlight;
        private PictureBox rxlight;
        private Label txlabel;
        private Label rxlabel;
        private Button launchRadarMaster;
        private Button launchPACTware;
        private Button createVirtualCOMPort;
        private ToolStripMenuItem hARTSensorConfigurationToolStripMenuItem;
        private ToolStripMenuItem hARTSensorAdvancedConfigurationToolStripMenuItem;
        public TextBox cryptoKey;
        public ComboBox cbRadioGroup;
        public ComboBox cbRadioNetwork;
        private ToolStripMenuItem radioStatsToolStripMenuItem;

        /// <summary>
        /// Exposes the encryption checkbox to other forms without making the underlying field
        /// public.
        /// </summary>
        public CheckBox encryptionCheckBox
        {
            get { return cryptoOn; }
        }

        public ToolStripMenuItem websiteMenuStrip
        {
            get { return fenleTecWebsiteToolStripMenuItem; }
        }

        /// <summary>
        /// Standalone constructor: this form owns its serial port, debug terminal and log, and
        /// opens the given port at once when one is passed in.
        /// </summary>
        public frmLinkScout(string port)
        {
            InitializeComponent();

            ToolkitLocale.setup(this);
            this.Text = ToolkitLocale.ProductNames[48];

            // Builds the register list for the default device selection before the columns are
            // auto-sized, so the sizing sees real content.
            GenerateRegisterlist(selectHARTDeviceMask);

            configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            registerlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            registerlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            // The port is created closed; the debug terminal is handed the same instance, so both
            // share whatever a later open applies.
            serialPort = new SerialPort();
            hartDetails = new frmHARTDetails();
            debug = new frmDebug(serialPort, Text);
            nfm = new frmNodeFileManager(this);

            radioStatsConfig = new frmRadioStatsConfig(this);

            // The timestamp format sorts file names chronologically in the logs folder.
            SCOUTlog = new Logger(logName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            SCOUTlog.Open();

			hARTSensorAdvancedConfigurationToolStripMenuItem.Visible = false;
            frmMain.convertListViewtoSetting(ref registerlist);

            fillcombox();
            // Buttons stay locked until a port is opened or offline mode is chosen, both of which
            // call unlockButtons.
            lockButtons();

			// Reuses the Open button handler so a preselected port goes through the same settings
			// and reader start-up as a manual open.
			if (port != null) {
				comList.Text = port;
				a2openButton_Click(this, null);
			}

            // One-shot timer: AutoReset is false, so it fires once 15 seconds after construction
            // and is re-armed only by do_radio_state_refresh when a command is busy.
            autoRefreshTimer = new System.Timers.Timer();
            autoRefreshTimer.Stop();
            autoRefreshTimer.AutoReset = false;
            autoRefreshTimer.Interval = 1000 * 15;
            autoRefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(autoRefresh_Elapsed);
            autoRefreshTimer.Start();

            // The radio statistics menu is offered only when the superuser setting is unlocked;
            // setVersionDependentFlags may later enable or disable it by firmware version.
            if (Settings.Default.unlockedSuperuser)
                radioStatsToolStripMenuItem.Visible = true;
            else
                radioStatsToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// Records which form hosts this one; LS_send, LS_log and setVersionDependentFlags pick
        /// their route and version source from it.
        /// </summary>
        public enum PARENT_CONFIG
        {
            STANDALONE,
            GATEWAY,
            NODECHECKER
        };

        /// <summary>
        /// Gateway-hosted constructor: borrows the gateway's port, debug window and log, starts no
        /// reader thread and creates no auto-refresh timer, and shows the radio settings read-only.
        /// </summary>
        public frmLinkScout(frmGW parent)
        {
            InitializeComponent();

            ToolkitLocale.setup(this);
            this.Text = ToolkitLocale.ProductNames[48];

            configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            registerlist.Visible = false;

            parentGW = parent;
            parentConfig = PARENT_CONFIG.GATEWAY;

            serialPort = parent.serialPort;
            debugGW = parentGW.debug;
            SCOUTlog = parentGW.Gatewaylog;
            radioStatsConfig = new frmRadioStatsConfig(this, true);

            //Make Link Scout Smaller for the Gateway
            this.Width = (int)((decimal)(this.Width) * (0.5714m));

            //Make the HART Checkin button visible for the GW
            btnForceCheckin.Visible = true;

            // Port controls are disabled because the gateway owns the connection; this form never
            // opens or closes it.
            btnOpen.Enabled = false;
            btnClose.Enabled = false;
            btnOffline.Enabled = false;
            btnRefresh.Enabled = false;
            comSelect.Enabled = false;
            comList.Enabled = false;
            comStatus.Text = "No COM Port Open";
            pactwarebox.Visible = true;

            rxLightTimer = new System.Timers.Timer();
            rxLightTimer.Elapsed += new System.Timers.ElapsedEventHandler(rxLightTimer_Elapsed);
            txLightTimer = new System.Timers.Timer();
            txLightTimer.Elapsed += new System.Timers.ElapsedEventHandler(txLightTimer_Elapsed);
            rxTimer = new Stopwatch();

            gbSettingsRadio.Enabled = false;

            cbRadioNetwork.DropDownStyle = ComboBoxStyle.DropDown;
            // SelectedIndex must lie within the item range or the combo box throws, so the
            // gateway's index has to match this list's entries.
            cbRadioNetwork.SelectedIndex = parentGW.currentNetworkIndex;

            cbRadioGroup.DropDownStyle = ComboBoxStyle.DropDown;
            cbRadioGroup.Text = parentGW.radiogroupbox.Text;

            cryptoOn.Checked = parentGW.encryptionCheckBox.Checked;
            if (cryptoOn.Checked)
            {
                // The literal "<not shown>" marks a hidden key; FILL_settingsEncryption checks the
                // same text before masking the box.
                if (parentGW.currentPassphrase == "<not shown>")
                {
                    cryptoHide.Checked = true;
                }
                // One text box serves both for the key and for the corporate ID; the label
                // switches with the encryption state, padded with spaces for alignment.
                cryptoDesc.Text = "              Key:";
                cryptoKey.Text = parentGW.currentPassphrase;
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                cryptoKey.Text = parentGW.currentCorpID;
            }

            // The mirrored values are read-only here, and the hide option and help text are turned
            // off to match.
            cryptoHide.Enabled = false;
            cryptoKey.BackColor = SystemColors.Control;
            cryptoKey.ReadOnly = true;
            cryptoHelp.Visible = false;


            gbRegisterValues.Visible = false;
            settingsToolStripMenuItem.Visible = false;
            updatesToolStripMenuItem.Visible = false;
            hARTSensorDetailsToolStripMenuItem.Visible = false;
            radioStateMenuItem.Visible = false;
            radioStateToolStripMenuItem.Visible = false;

            if (Settings.Default.unlockedSuperuser)
                radioStatsToolStripMenuItem.Visible = true;
            else
                radioStatsToolStripMenuItem.Visible = false;

            lockButtons();
        }

        /// <summary>
        /// Node-checker-hosted constructor: like the gateway one, but reads the radio settings from
        /// fixed rows of the parent's radiolist, so that list must have at least six rows with a
        /// second column.
        /// </summary>
        public frmLinkScout(frmNodeChecker parent)
        {
            InitializeComponent();

            ToolkitLocale.setup(this);
            this.Text = ToolkitLocale.ProductNames[48];

            configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            registerlist.Visible = false;

            parentNC = parent;
            parentConfig = PARENT_CONFIG.NODECHECKER;

            serialPort = parent.serialPort;
            debug = parentNC.debug;
            SCOUTlog = parentNC.NodeCheckerlog;

            this.Width = (int)((decimal)(this.Width) * (0.5714m));

            btnForceCheckin.Visible = true;

            btnOpen.Enabled = false;
            btnClose.Enabled = false;
            btnOffline.Enabled = false;
            btnRefresh.Enabled = false;
            comSelect.Enabled = false;
            comList.Enabled = false;
            comStatus.Text = "No COM Port Open";
            pactwarebox.Visible = true;

            rxLightTimer = new System.Timers.Timer();
            rxLightTimer.Elapsed += new System.Timers.ElapsedEventHandler(rxLightTimer_Elapsed);
            txLightTimer = new System.Timers.Timer();
            txLightTimer.Elapsed += new System.Timers.ElapsedEventHandler(txLightTimer_Elapsed);
            rxTimer = new Stopwatch();

            pactwarebox.Visible = true;

            rxLightTimer = new System.Timers.Timer();
            rxLightTimer.Elapsed += new System.Timers.ElapsedEventHandler(rxLightTimer_Elapsed);
            txLightTimer = new System.Timers.Timer();
            txLightTimer.Elapsed += new System.Timers.ElapsedEventHandler(txLightTimer_Elapsed);
            rxTimer = new Stopwatch();

            gbSettingsRadio.Enabled = false;

            cbRadioNetwork.DropDownStyle = ComboBoxStyle.DropDown;
            // Row 4 supplies the network, row 3 the group and row 5 the key-visibility text, each
            // from column 1.
            cbRadioNetwork.Text = parentNC.radiolist.Items[4].SubItems[1].Text;

            cbRadioGroup.DropDownStyle = ComboBoxStyle.DropDown;
            cbRadioGroup.Text = parentNC.radiolist.Items[3].SubItems[1].Text;

            cryptoOn.Checked = parentNC.cryptoOn.Checked;
            if (cryptoOn.Checked)
            {
                if (parentNC.radiolist.Items[5].SubItems[1].Text == "<not shown>")
                {
                    cryptoHide.Checked = true;
                }
                cryptoDesc.Text = "              Key:";
                cryptoKey.Text = parentNC.cryptoKey.Text;
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                // Both branches copy the parent's key box; only the label differs between key and
                // corporate ID.
                cryptoKey.Text = parentNC.cryptoKey.Text;
            }

            cryptoHide.Enabled = false;
            cryptoKey.BackColor = SystemColors.Control;
            cryptoKey.ReadOnly = true;
            cryptoHelp.Visible = false;

            gbRegisterValues.Visible = false;
            settingsToolStripMenuItem.Visible = false;
            updatesToolStripMenuItem.Visible = false;
            hARTSensorDetailsToolStripMenuItem.Visible = false;
            radioStateMenuItem.Visible = false;
            radioStateToolStripMenuItem.Visible = false;

            lockButtons();
        }

        /// <summary>
        /// Sends an OTA request, suppress or unlock through the host form and reports its success.
        /// Buttons are locked for the call and unlocked afterwards whatever the result. Any other
        /// command value matches no case and returns false.
        /// </summary>
        private bool LS_send(CMD_TYPE cmd, string fr, int timeout, frmBusyWait childFormBusyWait = null)
        {
            bool ret = false;
            // A wait form passed by a child dialog overrides this form's own busyWait; the gateway
            // route hands the chosen wait form on, and the node-checker route does not use it.
            frmBusyWait waitForm = busyWait;
            if (childFormBusyWait != null)
            {
                waitForm = childFormBusyWait;
            }

            lockButtons();
            if (PARENT_CONFIG.NODECHECKER == parentConfig)
            {
                switch (cmd)
                {
                    case CMD_TYPE.OTAREQUEST:
                        // The node checker takes milliseconds, so the timeout in seconds is
                        // multiplied by 1000, e.g. 5 becomes 5000, while the gateway route below
                        // receives the seconds unchanged.
                        ret = parentNC.sendreceive(NCcommands[(int)cmd], "o" + fr.ToString(), timeout * 1000);
                        break;
                    case CMD_TYPE.SUPPRESS:
                        ret = parentNC.sendreceive(NCcommands[(int)cmd], "rpsuppress " + fr.ToString(), timeout * 1000);
                        break;
                    case CMD_TYPE.UNLOCK:
                        ret = parentNC.sendreceive(NCcommands[(int)cmd], "RPUNLOCK " + fr.ToString(), timeout * 1000);
                        break;
                }
            }
            else
            {
                // Every configuration other than NODECHECKER goes through parentGW with its own
                // command words.
                switch (cmd)
                {
                    case CMD_TYPE.OTAREQUEST:
                        ret = parentGW.mbcommand(GWcommands[(int)cmd], "radio ota pkt " + fr.ToString(), timeout, waitForm);
                        break;
                    case CMD_TYPE.SUPPRESS:
                        ret = parentGW.mbcommand(GWcommands[(int)cmd], "radio ota suppress " + fr.ToString(), timeout, waitForm);
                        break;
                    case CMD_TYPE.UNLOCK:
                        ret = parentGW.mbcommand(GWcommands[(int)cmd], "radio ota unlock " + fr.ToString(), timeout, waitForm);
                        break;
                }
            }
            unlockButtons();

            return ret;
        }

        /// <summary>
        /// Optionally records the entry in changeLog, then writes it to the host's configuration
        /// log after the host's current Modbus ID. logString is appended directly, so e.g. ID 7 and
        /// " group 3" give "Configuration Modbus ID 7 group 3"; callers supply the separating
        /// space.
        /// </summary>
        private void LS_log(string logString, bool bAddToChangeLog)
        {
            if (bAddToChangeLog)
            {
                changeLog.Add(logString);
            }

            if (parentConfig == PARENT_CONFIG.NODECHECKER)
            {
                parentNC.Configlog.AppendToLog("Configuration Modbus ID " + parentNC.cur_pactware_modbus_id + logString, true);
            }
            else
            {
                parentGW.GWConfiglog.AppendToLog("Configuration Modbus ID " + parentGW.configModbusDevice + logString, true);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so the refresh is marshalled to the UI thread with Invoke,
        /// which blocks here until it finishes. Stopping first keeps a restarted timer from
        /// overlapping.
        /// </summary>
        private void autoRefresh_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            autoRefreshTimer.Stop();
            this.Invoke(new NullDelegate(this.do_radio_state_refresh));
        }

        /// <summary>
        /// Skipped when offline or no reader is running, because the reply could not be read.
        /// </summary>
        private void do_radio_state_refresh()
        {
            if (b_offline_mode || !serialReaderEnabled)
                return;

            if (curCommand == SerialCommand.NONE)
            {
                // After this send the timer is not restarted here, so the periodic refresh ends
                // unless something else starts it again.
                SendCommand(SerialCommand.RADIO, "radio", 5);
            }
            else
            {
                // Another command is awaiting its reply, so the query is retried one second later
                // rather than interleaved with it.
                autoRefreshTimer.Interval = 1000;
                autoRefreshTimer.AutoReset = false;
                autoRefreshTimer.Start();
            }
        }

        /// <summary>
        /// Rebuilds the port list sorted by ComboBoxComparer and selects the first entry; with no
        /// ports the list is left empty and nothing is selected.
        /// </summary>
        private void fillcombox()	// adds all COM ports available to the combo box
		{
            ArrayList portnames = new ArrayList();
			foreach (string portname in frmMain.GetPortNames())
			{
				portnames.Add(portname);
			}
            ComboBoxComparer comparer = new ComboBoxComparer(true);
            portnames.Sort(comparer);
            comList.Items.Clear();
            comList.Items.AddRange(portnames.ToArray());
            if (comList.Items.Count > 0)
            {
                comList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Applies fixed line settings of 9600 baud, 8 data bits, no parity, one stop bit, no
        /// handshake and DTR/RTS off. Only names beginning with "COM" are tried. On success the
        /// reader thread starts; on failure only the status text changes and the buttons stay as
        /// they were.
        /// </summary>
        private void a2openButton_Click(object sender, EventArgs e)	// Open button clicked
		{
            if (comList.Text.StartsWith("COM")) {
                serialPort.PortName = comList.Text;

                serialPort.BaudRate = 9600;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = Handshake.None;
                serialPort.DtrEnable = false;
                serialPort.RtsEnable = false;
                // A 1 ms read timeout keeps ReadByte from blocking long; the reader only reads
                // while BytesToRead is positive.
                serialPort.ReadTimeout = 1;

                try
                {
                    serialPort.Open();
                    comStatus.Text = serialPort.PortName + " Open";

                    btnClose.Enabled = true;
                    btnOpen.Enabled = false;
                    btnRefresh.Enabled = false;
                    btnOffline.Enabled = false;

                   
                    // Must be set before the thread starts, or SerialReader would find it false
                    // and exit immediately.
                    serialReaderEnabled = true;
                    unlockButtons();
                    reader = new Thread(new ThreadStart(SerialReader));
                    // Background threads do not keep the process alive once the forms close.
                    reader.IsBackground = true;
                    reader.Start();
                }
                catch (Exception)
                {
                    comStatus.Text = "Failed to Open " + serialPort.PortName;
                }
			}
			else
			{
				comStatus.Text = "No COM port selected";
			}
		}

		private void a2refreshButton_Click(object sender, EventArgs e)
		{
			fillcombox();
		}

		/// <summary>
		/// Clears the reader flag before closing; DoEvents lets any line the reader has already
		/// marshalled with Invoke be handled first. Read errors after the close are swallowed by
		/// the reader's catch.
		/// </summary>
		private void a2closeButton_Click(object sender, EventArgs e)
		{
            serialReaderEnabled = false;

            System.Windows.Forms.Application.DoEvents();

            if (serialPort.IsOpen)
                serialPort.Close();

            comStatus.Text = serialPort.PortName + " Closed";
            btnOpen.Enabled = true;
            btnRefresh.Enabled = true;
            btnClose.Enabled = false;
            btnOffline.Enabled = true;
            lockButtons();
		}

        /// <summary>
        /// Toggles on the button's own text. Offline mode enables the settings UI with no port
        /// open, and do_radio_state_refresh skips while it is on; going back online refreshes the
        /// port list and relocks the buttons.
        /// </summary>
        private void offlineButton_Click(object sender, EventArgs e)
        {
            if (btnOffline.Text == "Offline")
            {
                btnOffline.Text = "Online";
                comStatus.Text = "Offline Mode";
                comList.Enabled = false;
                btnOpen.Enabled = false;
                btnClose.Enabled = false;
                btnRefresh.Enabled = false;
                b_offline_mode = true;
                unlockButtons();
            }
            else
            {
                btnOffline.Text = "Offline";
                fillcombox();
                comStatus.Text = "No COM Port Open";
                comList.Enabled = true;
                btnOpen.Enabled = true;
                btnRefresh.Enabled = true;
                btnClose.Enabled = false;
                lockButtons();
                b_offline_mode = false;
            }  
        }

        public SerialCommand GetCurrentSerialCommand()
        {
            return curCommand;
        }

        public void SetCurrentSerialCommand(SerialCommand cmd)
        {
            curCommand = cmd;
        }

        /// <summary>
        /// Encodes as UTF-8 with a carriage return as terminator, writes the bytes, then pumps UI
        /// messages until the output buffer drains. Does nothing if the port is missing or closed.
        /// </summary>
        public void SendString(string s)
        {
            if (serialPort != null && serialPort.IsOpen)
            {
                UTF8Encoding eEncoder = new UTF8Encoding();
                byte[] data = eEncoder.GetBytes(s + "\r");
                SendData(data);

                while (serialPort.BytesToWrite > 0)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        public void SendData(byte[] data)
        {
            if (serialPort != null && serialPort.IsOpen)
            {
                serialPort.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// With a visible busy form, failed attempts are retried without limit, each followed by
        /// HandleTimeout, until one succeeds or the form is cancelled or disposed. Without one
        /// there is a single attempt. Any failure resets curCommand to NONE so later sends are not
        /// blocked.
        /// </summary>
        public bool SendCommand(SerialCommand cmd, string cmdstring, int timeout)
        {
            bool ret = true;
            if (this.busyWait != null && busyWait.Visible)
            {
                while (SendCommand1(cmd, cmdstring, timeout) == false)
                {
                    busyWait.HandleTimeout();

                    if (busyWait.WasCancelled || busyWait.Disposing || busyWait.IsDisposed)
                    {
                        curCommand = SerialCommand.NONE;
                        // This early return skips clearing the status label below.
                        return false;
                    }
                }
            }
            else
            {
                ret = SendCommand1(cmd, cmdstring, timeout);
                if (ret == false)
                {
                    curCommand = SerialCommand.NONE;
                }
            }
            statuslabel.Text = "";
            return ret;
        }

        /// <summary>
        /// Returns true only if curCommand is reset to NONE within timeout seconds; ABORT, the
        /// deadline or a closed port give false. The deadline is taken before the write, so sending
        /// time counts against it.
        /// </summary>
        public bool SendCommand1(SerialCommand cmd, string cmdstring, int timeout)
        {
            if (serialPort != null && serialPort.IsOpen)
            {
                DateTime timeoutTime = DateTime.Now.AddSeconds((double)timeout);

                curCommand = cmd;
                SendString(cmdstring);

                // DoEvents lets the reader's Invoke calls run on this UI thread, and those calls
                // are what can reset curCommand while this loop waits.
                while (curCommand != SerialCommand.NONE && curCommand != SerialCommand.ABORT)
                {
                    System.Windows.Forms.Application.DoEvents();

                    if (DateTime.Now >= timeoutTime)
                    {
                        break;
                    }
                }

                // The deadline is checked again, so a reply that lands just as time runs out still
                // counts as a failure.
                if (DateTime.Now >= timeoutTime || curCommand == SerialCommand.ABORT)
                {
                    return false;
                }

                return true;
            }
            return false;
        }

		/// <summary>
		/// Polls every millisecond and collects bytes until a newline, keeping any partial line for
		/// the next pass. Each byte becomes one char, so multi-byte UTF-8 text is not decoded.
		/// Every exception, including reads on a closed port, is swallowed so the loop keeps
		/// running until serialReaderEnabled is cleared.
		/// </summary>
		private void SerialReader()
		{
			StringBuilder strBldr = new StringBuilder();
            string strMessage;

			while (serialReaderEnabled)
			{
				try
				{
					if (serialPort.BytesToRead > 0)
					{
						int read = 0;
						while (serialPort.BytesToRead > 0)
						{
							if ((read = serialPort.ReadByte()) != -1)
							{
								char readChar = (char)read;
								strBldr.Append(readChar);

                                // The newline stays part of the message passed on, so
                                // terminal_print shows line breaks.
                                if (read == '\n')
                                {
                                    strMessage = strBldr.ToString();
                                    // Removes ANSI escape sequences starting with ESC[ one at a
                                    // time until none remain, so the parser sees plain text.
                                    while (strMessage.Contains("\u001b["))
                                    {
                                        strMessage = strMessage.RemoveFirstEscapeSequence();
                                    }
                                    // Invoke is synchronous, so the line is displayed and parsed
                                    // on the UI thread before the next byte is read.
                                    this.Invoke(new StringDelegate(this.terminal_print), strMessage);
                                    this.Invoke(new StringDelegate(this.StringParser), strMessage);
				
                                    strBldr = new StringBuilder();
                                }
							}
						}
					}
				}
				catch
				{
				}
				Thread.Sleep(1);
			}
		}

        /// <summary>
        /// Writes to whichever debug terminal exists, debug in standalone and node-checker mode and
        /// debugGW under a gateway, and to the log only while it is open.
        /// </summary>
        private void terminal_print(string s)
        {
            if (debug != null)
                debug.debugterminal.AppendText(s);

            if (debugGW != null)
                debugGW.debugterminal.AppendText(s);

            if (SCOUTlog != null && SCOUTlog.isOpen)
            {
                SCOUTlog.AppendToLog(s, true);
            }
        }

        /// <summary>
        /// Derives the firmware version from the host: standalone adds the engineering revision in
        /// ten-thousandths, the node checker supplies a decimal, and the gateway's text is parsed,
        /// leaving the 0.1 default if parsing fails. Feature flags are then set from thresholds.
        /// </summary>
        public void setVersionDependentFlags()
        {
            decimal versionNum = 0.1m;

            if (PARENT_CONFIG.STANDALONE == parentConfig)
            {
                versionNum = curAPversion;
                versionNum += curEngrRevison / ((decimal)10000);
            }
            else if (PARENT_CONFIG.NODECHECKER == parentConfig)
            {
                versionNum = parentNC.cur_pactware_MainVerNum;
            }
            else
            {
                decimal retval;
                if (decimal.TryParse(parentGW.configMainVer, out retval) == true)
                {
                    versionNum = retval;
                }
            }

            if (parentConfig == PARENT_CONFIG.STANDALONE)
            {
                updateAvailable.Visible = frmMain.checkforMainboardUpdate(ToolkitLocale.FirmwareLocation_LinkScout, versionNum, false);
            }

            if (parentConfig == PARENT_CONFIG.STANDALONE)
            {
                // Standalone needs 0.0201 for radio statistics and the gateway needs 0.03; under a
                // node checker the menu item is left as it is.
                if (versionNum >= 0.0201m)
                    radioStatsToolStripMenuItem.Enabled = true;
                else
                    radioStatsToolStripMenuItem.Enabled = false;
            }
            else if (parentConfig != PARENT_CONFIG.NODECHECKER)
            {
                if (versionNum >= 0.03m)
                    radioStatsToolStripMenuItem.Enabled = true;
                else
                    radioStatsToolStripMenuItem.Enabled = false;
            }

            // E.g. 0.0101 and the 0.1 default both enable loop-current support, while 0.01 does
            // not.
            if (versionNum >= 0.0101m)
            {
                bRegMapLoopCurrentSupported = true;
            }
            else
            {
                bRegMapLoopCurrentSupported = false;
            }

            // check to see if the unlock is enabled
            sffs_supported = Settings.Default.unlockedFenleTecDev;
        }


        /// <summary>
        /// Leaves the combo untouched while the value is unknown; otherwise the index must fit the
        /// item list or the assignment throws.
        /// </summary>
        private void FILL_radioNetwork()
        {
            if (unknown_uint == currentNetworkIndex)
            {
                return;
            }
            cbRadioNetwork.SelectedIndex = (int)currentNetworkIndex;
            setBackColor(cbRadioNetwork, SystemColors.Window);
        }

        /// <summary>
        /// In-range groups are always shown; out-of-range ones only when DropDown style allows free
        /// text, e.g. group 5 with three items is shown only in that style.
        /// </summary>
        private void FILL_radioGroup()
        {
            if (unknown_uint == currentRadioGroup)
            {
                return;
            }
            if (currentRadioGroup >= 0 && currentRadioGroup < cbRadioGroup.Items.Count)
            {
                cbRadioGroup.Text = currentRadioGroup.ToString();
            }
            else if (cbRadioGroup.DropDownStyle == ComboBoxStyle.DropDown)
            {
                cbRadioGroup.Text = currentRadioGroup.ToString();
            }
            setBackColor(cbRadioGroup, SystemColors.Window);
        }

        /// <summary>
        /// Maps 0 to unchecked and 1 to checked; other values leave the box as it is. Setting
        /// Checked to a new value raises CheckedChanged, so updateCryptoSettings is called directly
        /// only when the state did not change.
        /// </summary>
        private void FILL_settingsEncryption()
        {
            if (unknown_uint == currentCryptoOn)
            {
                return;
            }

            bool bEncryptionChanged = false;

            if (0 == currentCryptoOn)
            {
                if (cryptoOn.Checked == true)
                {
                    cryptoOn.Checked = false;
                    bEncryptionChanged = true;
                }
            }
            else if (1 == currentCryptoOn)
            {
                if (cryptoOn.Checked != true)
                {
                    cryptoOn.Checked = true;
                    bEncryptionChanged = true;
                }
            }

            if (bEncryptionChanged == false)
            {
                updateCryptoSettings();
            }

            // Masks the key only when hiding is ticked and the text is real, so the "<not shown>"
            // placeholder stays readable.
            cryptoKey.UseSystemPasswordChar = (cryptoHide.Checked == true) && (cryptoKey.Text != "<not shown>");
            setBackColor(cryptoOn, SystemColors.Control);
            setBackColor(cryptoKey, SystemColors.Window);
        }
    }
}
