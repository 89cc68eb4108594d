/*
 * Holds the state of the gateway window and connects it to a gateway over TCP or a serial COM
 * port. The constructor builds the controls, log files, child forms, both transport objects and
 * three timers, then picks TCP or serial mode from its arguments or the saved settings.
 * gwopenButton_Click opens the chosen transport, starts a background reader thread and asks for
 * gateway info. tcpReconnect rebuilds a dropped TCP link. updateComStatus lets code on other
 * threads set the status text. setBackColor counts highlighted controls so the Apply All button
 * stays yellow while any setting is still pending.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using SyreMex.Properties;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO.Compression;
using System.Diagnostics;
using System.Timers;
using System.Net.NetworkInformation;
using System.Linq;

namespace SyreMex
{
	/// <summary>
	/// Summary description for frmGW.
	/// </summary>
	public partial class frmGW : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_Gateway
	{
		/// <summary>
		/// Given in millivolts, so 3000 is 3.0 V.
		/// </summary>
		public const ushort DEFAULT_LOW_BATTERY_MV = 3000;

		/// <summary>
		/// Only Gatewaylog is opened in the constructor; GWConfiglog and GW485Debuglog are only
		/// constructed here.
		/// </summary>
		public Logger Gatewaylog;
		public Logger GW485Debuglog;
		public Logger GWConfiglog;

		/// <summary>
		/// Both transports are created in the constructor, and TCPbox decides which one
		/// gwopenButton_Click uses. tcpSocket is replaced with a new TcpClient after every failed
		/// connect or reconnect.
		/// </summary>
		public SerialPort serialPort;
		public TcpClient tcpSocket;
		private string ip;
		private ushort port;
		private bool serialReaderEnabled;
		/// <summary>
		/// tcpReconnect acts only when tcpSocketOpened is true and tcpSocketPollStatus is false, so
		/// the pair means "was connected but is now seen as lost".
		/// </summary>
		public bool tcpSocketOpened;
		private bool tcpSocketPollStatus;
		/// <summary>
		/// Set while tcpReconnect is running, so a second call returns false at once instead of
		/// reconnecting twice.
		/// </summary>
		private bool tcpReconnecting;
		private bool tcpReaderEnabled;
		/// <summary>
		/// Holds the background thread that gwopenButton_Click starts, which runs TcpReader or
		/// SerialReader depending on the transport.
		/// </summary>
		private Thread reader;

		/// <summary>
		/// Of these child forms, the constructor creates debug, fileMgr, otaFileMgr, rsd, output,
		/// output_digital, remap and logWindow, each with this form as owner; the rest are not
		/// created there.
		/// </summary>
		public frmDebug_GW debug;
		private frmGW485 gw485;
		private frmGW_file fileMgr;
		private frmGW_ota_file otaFileMgr;
		private frmGW_RSD rsd;
		private frmGW_output output;
		private frmGW_output_digital output_digital;
		private frmGW_remap remap;
		public frmGW_ethernet eth;
		private frmPktPerMinCalc PPMcalc;
		private frmGW_list gw_list;
		private frmGW_network_map networkMap;
		private frmGW_channel_scan channelScan;
		private frmSettingsLoad loadSettings;
		private frmSettingsSave saveSettings;
		private frmRebootWarning rebootWarning;
		public frmChemInjV3 config_ChemInjV3;
		public frmGW_ota_config config;
		public frmGW_ota_config_HART config_HART;
		public frmGW_ota_config_MIOM config_MIOM;
		public frmGW_ota_config_WIOM config_WIOM;
		public frmWIOModule_MiniA config_WRSD;
		public frmGW_ota_config_Chem_Inj config_Chem_Inj;
		public frmPressureScout config_PresScout;
		public frmLinkScout config_LinkScout;
		public frmGW_ota_config_TiltScout config_TiltScout;
		public frmGW_ota_config_TotalizerV2 config_TotalizerV2;
		public frmA2_SDI12v2 config_A2SDI12V2;
		public bool nwk_provisioning_changed;
		public frmGW_unlock unlock;
		public frmGW_ethernet_ip eth_ip;
		public frmGW_log logWindow;

		public DateTime powerOnTime;
		public DateTime rebootTime;
		public string lantronixErrorMsg;

		private String deviceName = "";
		public String ip_addr = "";
		public String def_gateway = "";

		public int configDeviceType = 0xff;
		public bool config_isSleeper = true;
		public String configMainVer = "";
		public String curEngrRevison = "";
		private bool bootloader_found = true;
		private bool application_found = true;
		private decimal bootloader_version = 0.0m;
		public bool bDeviceIsDC3 = false;
		public int configModbusDevice = 0;
		public int configNodeAddress = 0;
		public String configRadioVer = "";
		public String configProduct = "";
		public decimal configMainVerNum = 0;
		public decimal configRadioVerNum = 0;
		public String configParent = "";
		private bool configParentSupportsRemoteConfig = false;
		public String vsportCOM = "";

		/// <summary>
		/// These capability flags start as true, while the later group starting at
		/// gw_corpID_supported starts as false.
		/// </summary>
		public decimal gateway_version = 0.0m;
		public GW_HW_TYPE gwHwType = GW_HW_TYPE.HW_VERSION_UNKNOWN;
		private bool bootload_supported = true;
		private bool radio_bootload_supported = true;
		public bool esd64_supported = true;
		public bool remapping_v3_supported = true;
		public bool remapping_v4_supported = true;
		public bool encryption_supported = true;
		public bool bModbusResponseDelaySupported = true;

		private bool otafw_paused = false;
		private bool otafw_has_pending = false;

		public VSPortLib.VSPortAx vsport = null;

		/// <summary>
		/// Marker values: each current* setting below starts at -1 or "unknown" until a real value
		/// is stored.
		/// </summary>
		public const int unknown_setting_int = -1;
		private const string unknown_setting_string = "unknown";
		private const string empty_setting_string = "";

		/// <summary>
		/// Starts at 247, the top of the standard Modbus unicast address range 1 to 247.
		/// </summary>
		public byte gwModbusID = 247;
		/// <summary>
		/// gwRadioAddress and gwPPM start at the all-ones maximum of their types, and
		/// currBatteryVoltage starts at -1.
		/// </summary>
		public uint gwRadioAddress = 0xffffffff;
		public UInt16 gwPPM = 0xffff;
		public decimal currBatteryVoltage = -1m;

		public int currentNetworkIndex = -1;
		public int currentRadioGroup = -1;
		public int currentCryptoOn = -1;
		public int currentCryptoHide = -1;
		public String currentCryptoKey = unknown_setting_string;
		public String currentCorpID = unknown_setting_string;
		public String currentPassphrase = unknown_setting_string;

		private int currentModbusId = unknown_setting_int;
		private int currentBaudrate = unknown_setting_int;
		private int currentUartMode = unknown_setting_int;
		private int currentResponseDelay = unknown_setting_int;

		private bool has_warned_PPM = false;
		private bool has_retried_info = false;

		public List<string> routeStrings = new List<string>();
		public List<RegData> regDataList = new List<RegData>();

		public GWCommand curCommand;
		private bool mbinfo_started = false;
		private bool logshow_started = false;
		private bool statsshow_started = false;

		private bool allowMultipleRegisterViews = false;
		private bool usingExtendedModbusID = false;
		private frmGW_mbshow curRegisterView = null;
		public frmGW_mbshow GWRegisterView = null;

		/// <summary>
		/// A fixed table of 240 register-view slots, allocated along with the form.
		/// </summary>
		public frmGW_mbshow[] RegisterViewList = new frmGW_mbshow[240];

		private int RouteShow_RadioAddress = 0;
		public ArrayList mbinfo_rows = new ArrayList();

		public bool isDINGateway = false;

		private bool setRadioPowerToZero = false;

		public bool is_offline = false;

		private string nodeCheckerPassword = null;

		public bool bRemapFormOpen = false;

		private bool gw_corpID_supported = false;
		private bool nc_password_supported = false;
		private bool uart_baud_and_mode = false;
		public bool esd_supported = false;
		public bool remapping_supported = false;
		public bool remapping_v1_supported = false;
		public bool output_module_supported = false;
		public bool output_digital_module_supported = false;
		public bool sffs_supported = false;
		public bool sffs_bootload_supported = false;
		public bool GW_is_in_bootloader = false;

		public bool remapping_v5_supported = false;
		public bool remap_as_floats_supported = false;
		public bool remap_as_floats_fail_to_last_supported = false;
		public bool remap_as_floats_enron_type_supported = false;

		public bool gw_remote_config_supported = false;
		public bool gw_radio_remote_config_supported = false;
		public bool gw_remote_sensor_config_supported = false;

		public bool extended_info_supported = false;
		public bool logging_supported = false;
		public bool Expanded_Network_Groups_supported = false;
		public bool Extended_Modbus_ID_supported = false;
		public bool otafw_supported = false;
		public bool view_gw_status_registers_supported = false;
		public bool gw_channel_scan_supported = false;
		public bool gw_radio_channel_scan_supported = false;
		public bool esd_pulse_supported = false;
		public bool ota_pdu_supported = false;
		public bool node_stats_log_supported = false;
		public bool digital_out_board_supported = false;

		public bool remap_registers_in_regppool = false;

		private int wakeup_seconds;
		private int keepalive_seconds;

		/// <summary>
		/// Elapsed handlers for these two timers are attached in the constructor, but no interval
		/// is set in this file. System.Timers.Timer raises Elapsed on a thread-pool thread, so
		/// handlers must marshal UI updates, as updateComStatus does.
		/// </summary>
		private System.Timers.Timer wakeupTimer = new System.Timers.Timer();
		private System.Timers.Timer TCPkeepalive = new System.Timers.Timer();
		/// <summary>
		/// The connection state starts as disconnected.
		/// </summary>
		public RemoteState curState = RemoteState.REMOTE_DISCONNECTED;
		private bool radioGroupIsValid;
		private bool cryptoKeyIsValid;
		private bool corpIdIsValid;
		public bool bRadioNotDetected;
		public bool bRadioFwUpdateFailed;
		private bool responseDelayIsValid;
		public frmBusyWait busyWait = null;

		public string curDevice;
		private System.Timers.Timer autoRefreshTimer = null;
		/// <summary>
		/// Counts the controls that setBackColor has turned yellow. btnApplyAllSettings returns to
		/// ControlLight only when this count falls back to zero.
		/// </summary>
		private uint numBackColorYellow = 0;
		public bool bFirmwareUpdateReboot = false;

		/// <summary>
		/// Set up in the constructor as a repeating 5-second timer. It is stopped until something
		/// starts it.
		/// </summary>
		public System.Timers.Timer mbshowAutoRefreshTimer = null;
		public bool bAutoRefreshActive = false;
		public int autoRefreshModbusId = 0;

		// Variables to store last command status //
		private DateTime cmdEnd;
		private uint modbusid_recv = 0;
		private uint modbusid_sent = 0;
		private uint opcode_sent_hex;
		private string opcode_recv = "03"; // Read holding register command
		private string opcode_sent = "03"; // Read holding register command
		/// <summary>
		/// Static, so it is shared by every gateway window. Each constructor overwrites it with the
		/// designer size of gwcomList.
		/// </summary>
		private static System.Drawing.Size comListFull;

		private System.ComponentModel.IContainer components;
		private MenuStrip gwmenustrip;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
		private ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem helpToolStripMenuItem1;
		private StatusStrip gwstatus;
		private ColumnHeader Field;
		private ColumnHeader Value;
		private Button btnRefreshInfo;
		private GroupBox gwsettingsbox;
		private Button btnApplyAllSettings;
		private GroupBox deviceListBox;
		private Button gwopenButton;
		private Label gwcomSelect;
		private Button btnRefreshComList;
		private Button gwcloseButton;
		private TextBox gwcomStatus;
		private GroupBox gwcomBox;
		private GroupBox gwmodbusbox;
		private ComboBox gwmodbus;
		private Label lblgwmodbus;
		private ComboBox uartbox;
		private Label lblmbuart;
		private Label lblmbbaud;
		private ComboBox baudbox;
		private ToolStripMenuItem firmwareDownloadToolStripMenuItem;
		private Button cleariplist;
		private ToolStripMenuItem optionsToolStripMenuItem;
		private ToolStripMenuItem openRegisterViewsInSeparateWindowsToolStripMenuItem;
		private Label label1;
		protected internal CheckBox TCPbox;
		private ToolStripMenuItem loadSettingsToolStripMenuItem;
		private ToolStripMenuItem settingsToolStripMenuItem;
		private ToolStripMenuItem digitalLinkSettingsToolStripMenuItem;
		private ToolStripMenuItem registerRemappingToolStripMenuItem;
		private ToolStripMenuItem analogRelayOutputModuleToolStripMenuItem;
		private ToolStripMenuItem updatesToolStripMenuItem;
		private ToolStripMenuItem updateFirmwareToolStripMenuItem;
		private ToolStripMenuItem updateRadioFirmwareToolStripMenuItem;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem detectEthernetGatewaysToolStripMenuItem;
		private ToolStripMenuItem debugTerminalToolStripMenuItem;
		protected internal ToolStripMenuItem rS485DebugToolStripMenuItem;
		private MenuStrip menuStrip1;
		private ToolStripTextBox updateAvailable;
		private ToolStripTextBox radioupdateAvailable;
		private ToolStripMenuItem saveSettingsToolStripMenuItem;
		private ToolStripTextBox incorrectRadio;
		private Button offlineButton;
		private ToolStripMenuItem fileManagerToolStripMenuItem;
		private ToolStripTextBox bootloaderUpdateAvailable;
		protected internal ComboBox gwcomList;
		private Button btnUpdate;
		private DataGridView deviceList;
		private ToolStripMenuItem readEthernetGatewayIPAddressToolStripMenuItem;
		private CheckBox autoRefresh;
		private ToolStripMenuItem viewGatewayLogToolStripMenuItem;
		private ToolStripMenuItem networkMapToolStripMenuItem;
		private ToolStripMenuItem nodeFirmwareManagerToolStripMenuItem;
		private Label cryptoHelp;
		private ToolStripMenuItem cryptoHide;
		private ToolStripMenuItem enableHighLatencySupportToolStripMenuItem;
		private Label label2;
		private ToolStripMenuItem nodeCheckerPasswordToolStripMenuItem;
		private Button btnStartConfig;
		private Button btnCancel;
		private Button btnConfigure;
		private ProgressBar configProg;
		private GroupBox configBox;
		private Label configStatus;
		private Button btnViewStatusRegisters;
		private Label label4;
		private Label label3;
		private Button btnRS485Details;
		private ToolStripMenuItem radioChannelSurveyToolStripMenuItem;
		private ToolStripMenuItem packetMinuteCalculatorToolStripMenuItem;
		public ListView gwconfiglist;
		protected internal ComboBox radionetworkbox;
		protected internal TextBox cryptoKey;
		protected internal CheckBox cryptoOn;
		protected internal ComboBox radiogroupbox;
		protected internal Label cryptoDesc;
		private Button btnViewLog;
		private ToolStripMenuItem digitalOutputModuleToolStripMenuItem;
		public ToolStripStatusLabel gwstatuslabel;
		private Label lblrspdelay;
		protected internal TextBox rspdelaybox;
		private DataGridViewTextBoxColumn device;
		private DataGridViewTextBoxColumn address;
		private DataGridViewTextBoxColumn type;
		private DataGridViewTextBoxColumn name;
		private DataGridViewTextBoxColumn rssi;
		private DataGridViewTextBoxColumn BattVoltage;
		private DataGridViewTextBoxColumn checkin;
		private DataGridViewTextBoxColumn maxAge;
		private DataGridViewTextBoxColumn ttl;
		private DataGridViewTextBoxColumn mainFW;
		private DataGridViewTextBoxColumn radFW;
		private DataGridViewCheckBoxColumn configure;

		/// <summary>
		/// These read-only accessors expose private controls to code outside the form.
		/// </summary>
		public ToolStripMenuItem websiteMenuStrip {
			get { return fenleTecWebsiteToolStripMenuItem; }
		}

		public CheckBox encryptionCheckBox {
			get { return cryptoOn; }
		}

		/// <summary>
		/// port is a COM name or a host:port string, and it may be null. tcp chooses TCP mode when
		/// port is given; when port is null, TCP mode is used if tcp or the saved last-connection
		/// setting is true.
		/// </summary>
		public frmGW( String port, bool tcp ) {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The locale setup has to run before ProductNames[0] is read for the window title.
			ToolkitLocale.setup(this);
			deviceName = ToolkitLocale.ProductNames[0];
			this.Text = deviceName;


			nodeCheckerPasswordToolStripMenuItem.Visible = false;
			comListFull = this.gwcomList.Size;

			//
			this.gwconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			// The second call resizes the columns again, this time from the header text, after the
			// first call sized them to their content.
			this.gwconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);


			this.deviceList.DoubleBuffered(true);

			// Call fillcombox before anything else
			fillcombox();

			// The buttons stay locked until a transport opens; gwopenButton_Click calls
			// unlockButtons after a successful open.
			lockButtons();

			this.wakeupTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.wakeup_wait_timer_elapsed);
			this.TCPkeepalive.Elapsed += new System.Timers.ElapsedEventHandler(this.TCPkeepalive_timer_elapsed);

			// Log names carry a timestamp down to the second, so two windows opened in the same
			// second get the same file name.
			Gatewaylog = new Logger("GATEWAY_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
			Gatewaylog.Open();

			GWConfiglog = new Logger("REMOTE_CONFIG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.ConfigLogsDir);

			GW485Debuglog = new Logger("GW485DEBUG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);

			if (Settings.Default.unlockedFenleTec) {
				fileManagerToolStripMenuItem.Visible = true;
				fileManagerToolStripMenuItem.Enabled = true;
			}

			allowMultipleRegisterViews = Settings.Default.frmGW_multipleRegviews;

			// Applies the saved multiple-register-views choice that was just read into
			// allowMultipleRegisterViews.
			setAllowMultipleRegisterViews();

			// create the sub-forms (don't open any of them yet)
			debug = new frmDebug_GW( this );
			fileMgr = new frmGW_file( this );
			otaFileMgr = new frmGW_ota_file(this);
			rsd = new frmGW_RSD( this );
			output = new frmGW_output( this );
			output_digital = new frmGW_output_digital( this );
			remap = new frmGW_remap( this );
			logWindow = new frmGW_log( this );
			busyWait = new frmBusyWait(this);

			serialPort = new SerialPort();
			tcpSocket = new TcpClient();

			// if a port (IP address) was passed in, use it
			if( port != null ) {
				// A given port sets the mode from tcp directly and puts the string into the combo
				// text, which works for both COM names and host:port entries.
				this.TCPbox.Checked = tcp;

				// jump to the passed port (this could be UARTS or IPs)
				this.gwcomList.Text = port;

			}
			else {
				// if it wasn't passed, check if the last gateway was TCP-based
				if( tcp ||  Settings.Default.lastGWConnectionTCP ) {
					// if so, check the TCP box
					this.TCPbox.Checked = true;
				}
				else {
					// otherwise, don't check it
					this.TCPbox.Checked = false;
				}
			}


			// A one-shot 10-second timer: AutoReset false means each Start fires
			// autoRefresh_Elapsed only once.
			this.autoRefreshTimer = new System.Timers.Timer();
			this.autoRefreshTimer.Stop();
			this.autoRefreshTimer.AutoReset = false;
			this.autoRefreshTimer.Interval = 10000;  // 10 seconds
			this.autoRefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.autoRefresh_Elapsed);

			// define column alignments and fonts
			var deviceListCellStyleLeft = new DataGridViewCellStyle {
				Alignment = DataGridViewContentAlignment.MiddleLeft,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))),
			};
			deviceList.Columns[(int)gwDeviceListColumns.DEVICE].DefaultCellStyle = deviceListCellStyleLeft;
			deviceList.Columns[(int)gwDeviceListColumns.NAME].DefaultCellStyle = deviceListCellStyleLeft;

			var deviceListCellStyleCenter = new DataGridViewCellStyle {
				Alignment = DataGridViewContentAlignment.MiddleCenter,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0))),
			};
			deviceList.Columns[(int)gwDeviceListColumns.ADDRESS].DefaultCellStyle = deviceListCellStyleCenter;
			deviceList.Columns[(int)gwDeviceListColumns.RSSI].DefaultCellStyle = deviceListCellStyleCenter;
			deviceList.Columns[(int)gwDeviceListColumns.BATTERY].DefaultCellStyle = deviceListCellStyleCenter;
			deviceList.Columns[(int)gwDeviceListColumns.CHECKIN].DefaultCellStyle = deviceListCellStyleCenter;
			deviceList.Columns[(int)gwDeviceListColumns.MAXAGE].DefaultCellStyle = deviceListCellStyleCenter;
			deviceList.Columns[(int)gwDeviceListColumns.TTL].DefaultCellStyle = deviceListCellStyleCenter;
			deviceList.Columns[(int)gwDeviceListColumns.MAINFW].DefaultCellStyle = deviceListCellStyleCenter;
			deviceList.Columns[(int)gwDeviceListColumns.RADFW].DefaultCellStyle = deviceListCellStyleCenter;
			deviceList.Columns[(int)gwDeviceListColumns.TYPE].DefaultCellStyle = deviceListCellStyleCenter;

			// Unlike autoRefreshTimer, this timer repeats every 5 seconds until stopped.
			this.mbshowAutoRefreshTimer = new System.Timers.Timer();
			this.mbshowAutoRefreshTimer.Stop();
			this.mbshowAutoRefreshTimer.AutoReset = true;
			this.mbshowAutoRefreshTimer.Interval = 5000;  // 5 seconds;
			this.mbshowAutoRefreshTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.mbShowAutoRefresh_Elapsed);
			this.bRadioNotDetected = false;
			this.bRadioFwUpdateFailed = false;
		}

		/// <summary>
		/// Yellow marks a changed setting. Only a non-yellow to yellow change counts up, and only a
		/// yellow to other-color change counts down. Setting yellow on a control that is already
		/// yellow falls to the else branch and is not counted twice. Example: two controls turn
		/// yellow, so the count is 2; one reverts to 1 and the button stays yellow; the second
		/// reverts to 0 and the button becomes ControlLight.
		/// </summary>
		private void setBackColor( Control control, Color newColor ) {
			// The event we are checking for here is a change from
			// Color.Yellow to some other color.  Hence the check for
			// Color.Yellow in this if statement.
			if( ( Color.Yellow != control.BackColor ) && ( Color.Yellow == newColor ) ) {
				control.BackColor = Color.Yellow;
				btnApplyAllSettings.BackColor = Color.Yellow;
				numBackColorYellow++;
			}
			else if( ( Color.Yellow == control.BackColor ) && ( Color.Yellow != newColor ) ) {
				control.BackColor = newColor;
				numBackColorYellow--;
				if( 0 == numBackColorYellow ) {
					btnApplyAllSettings.BackColor = SystemColors.ControlLight;
				}
			}
			else {
				control.BackColor = newColor;
			}
		}

		#region Device Panel Code
		// Comparison function for Device List
		private void deviceList_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
			// Sort numbers properly with a filesystem-type sort
			e.SortResult = StringLogicalComparer.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
			e.Handled = true;  // Bypass the built-in sorting
		}
		#endregion

		/// <summary>
		/// Gets the port names from frmMain.GetPortNames, sorts them with ComboBoxComparer, and
		/// replaces the combo items. The first entry is selected only when the list is not empty;
		/// otherwise nothing is selected.
		/// </summary>
		private void fillcombox() {
			ArrayList portList = new ArrayList();
			ComboBoxComparer portComparer;

			foreach (string portName in frmMain.GetPortNames()) {
				portList.Add(portName);
			}

			// sort the ports into proper order for display
			portComparer = new ComboBoxComparer(true);
			portList.Sort(portComparer);

			gwcomList.Items.Clear();
			gwcomList.Items.AddRange(portList.ToArray());

			if (gwcomList.Items.Count > 0)
				gwcomList.SelectedIndex = 0;
		}

		public void gwopenButton_Click(object sender, EventArgs e) {
			// Opening is refused while the remapping form reports that it is open, and nothing
			// else changes.
			if (bRemapFormOpen) {
				MessageBox.Show(this, "To proceed, close the Register Remapping form.", "Close Form to Process", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			string str = null;

			if (TCPbox.Checked) {
				// USING TCP
				gwcomList.Text = gwcomList.Text.Trim();

				// if the text stored in the combo box is empty
				if (string.IsNullOrEmpty(gwcomList.Text)) {
					// do nothing
					return;
				}

				// parse IP and port out of comList entry
				string[] ipPort = gwcomList.Text.Split(':');
				if (ipPort.Length > 0) {
					ip = ipPort[0].Trim();
					if (ipPort.Length > 1) {
						str = ipPort[1];
					}
					else {
						str = "10002";
						gwcomList.Text = ip + ":" + "10002";
					}

					// now parse the port number string into an intenger
					if (UInt16.TryParse(str, out port)) {
						try {
							// Keep-alive is set on the new socket before connecting.
							tcpSocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
							gwcomStatus.Text = "Connecting to " + ip + ":" + port;

							// Repaints the form so the "Connecting" text shows before the blocking
							// wait.
							this.Update();
							// Blocks the UI thread for up to 8000 ms. The wait's return value is
							// ignored; tcpSocket.Connected alone decides success.
							tcpSocket.BeginConnect(ip, port, null, null).AsyncWaitHandle.WaitOne(8*1000 /*ms*/);

							if (tcpSocket.Connected) {

								// If new address, add address string to end of recently used
								// connections in the Settings file and save the Settings.
								// Don't add the same string twice.
								if (null == Settings.Default.storedIPandPorts) {
									Settings.Default.storedIPandPorts = new System.Collections.Specialized.StringCollection();
									Settings.Default.storedIPandPorts.Add(gwcomList.Text.Trim());
									Settings.Default.Save();
									gwcomList.Items.Add(gwcomList.Text.Trim());
								}
								else if (false == Settings.Default.storedIPandPorts.Contains(gwcomList.Text.Trim())) {
									Settings.Default.storedIPandPorts.Add(gwcomList.Text.Trim());
									Settings.Default.Save();
									gwcomList.Items.Add(gwcomList.Text.Trim());
								}

								// These flags are what tcpReconnect checks later on.
								tcpSocketOpened = true;
								tcpSocketPollStatus = true;
								updateComStatus("Connected to " + ip + ":" + port);

								TCPbox.Enabled = false;

								gwcloseButton.Enabled = true;
								gwopenButton.Enabled = false;
								// Make the Refresh button inactive
								btnRefreshComList.Enabled = false;
								// make the Offline button inactive
								offlineButton.Enabled = false;
								// unlock the GUI buttons
								unlockButtons();
								// A background thread does not keep the process alive once the
								// window's foreground threads end.
								tcpReaderEnabled = true;
								reader = new Thread(TcpReader);
								reader.IsBackground = true;
								reader.Start();

								// Recreated if something set logWindow to null since the
								// constructor built it.
								if (logWindow == null) {
									logWindow = new frmGW_log(this);
								}

								// Asks for gateway info as soon as the link is up, the same as
								// pressing the refresh button.
								this.btnRefreshInfo_Click(this, new EventArgs());

							}
							else {
								tcpSocketOpened = false;
								tcpSocketPollStatus = false;
								// A closed TcpClient cannot connect again, so a new one is created
								// for the next attempt.
								tcpSocket.Close();
								tcpSocket = new TcpClient();

								updateComStatus("Failed connecting to " + ip);
							}
						}
						catch( Exception ) {
							// This covers exceptions from setting the socket option or from
							// BeginConnect, for example a host name that cannot be resolved.
							gwcomStatus.Text = "Failed Connecting to " + ip;
						}
					} else {
						MessageBox.Show(this, "Invalid port. Must be 1 - 65535.",
							"Open...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
				} else {
					MessageBox.Show(this, "Invalid IP address or port. Must be entered as " +
						"hostname:port or IPaddress:port.", "Open...",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			else if (gwcomList.Text.StartsWith("COM")) {
				serialPort.PortName = gwcomList.Text;
				// Fixed 9600 baud, 8 data bits, no parity, 1 stop bit, no handshake.
				serialPort.BaudRate = 9600;
				serialPort.Parity = Parity.None;
				serialPort.StopBits = StopBits.One;
				serialPort.DataBits = 8;
				serialPort.Handshake = Handshake.None;
				serialPort.DtrEnable = false;
				serialPort.RtsEnable = true; // Required for RS485; not used for RS232

				// this is how fast (millseconds) we empty the serial port buffer
				serialPort.ReadTimeout = 1;

				try {

					serialPort.Open();

					// This menu item is enabled only on the serial path; the TCP path does not
					// touch it.
					this.readEthernetGatewayIPAddressToolStripMenuItem.Enabled = true;

					gwcomStatus.Text = serialPort.PortName + " Open";
					TCPbox.Enabled = false;
					gwcloseButton.Enabled = true;
					gwopenButton.Enabled = false;
					// Make the Refresh button inactive
					btnRefreshComList.Enabled = false;
					// make the Offline button inactive
					offlineButton.Enabled = false;
					// unlock the GUI buttons
					unlockButtons();
					serialReaderEnabled = true;
					reader = new Thread(SerialReader);
					reader.IsBackground = true;
					reader.Start();

					if (logWindow == null) {
						logWindow = new frmGW_log(this);
					}

					this.btnRefreshInfo_Click(this, new EventArgs());
				}
				catch (Exception) {
					gwcomStatus.Text = "Failed to Open " + serialPort.PortName;
				}
			}
			else {
				gwcomStatus.Text = "No COM port selected";
			}
		}


		/// <summary>
		///   Attempts to reconnect the TCP socket if the connection was lost.
		/// </summary>
		public bool tcpReconnect() {
			// Returns true only when a reconnect succeeds. It returns false on re-entry, when the
			// link is not marked as lost, or when the attempt fails, and each failure also shows a
			// blocking message box.
			if (tcpReconnecting) {
				// avoid re-entrancy
				return false;
			}

			if ((tcpSocketOpened) && (!tcpSocketPollStatus)) {
				// Closes the stream only while a live client socket exists, then drops the whole
				// client because a closed TcpClient cannot be reused.
				if ((tcpSocket.Connected) && (tcpSocket.Client != null)) {
					tcpSocket.GetStream().Close();
				}
				tcpSocket.Close();
				tcpSocket = new TcpClient();

				try {
					// Set inside the try block so that every exit path below, on success or
					// failure, clears it again.
					tcpReconnecting = true;
					tcpSocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
					updateComStatus("Reconnecting to " + ip + ":" + port);

					this.Update();

					// This blocks for up to 8 s, just like the first connect in
					// gwopenButton_Click.
					tcpSocket.BeginConnect(ip, port, null, null).AsyncWaitHandle.WaitOne(8*1000 /*ms*/);

					if (tcpSocket.Connected) {
						tcpReconnecting = false;
						tcpSocketOpened = true;
						tcpSocketPollStatus = true;
						updateComStatus("Connected to " + ip + ":" + port);
						return true;
					}
					else {
						// Poll status stays false on failure, so a later call will try again.
						tcpSocketPollStatus = false;
						tcpSocket.Close();
						tcpSocket = new TcpClient();

						gwcomStatus.Text = "Failed Reconnecting to " + ip;

						// display a message box notifying the  user that their connection has timed out
						DialogResult dialog1 = MessageBox.Show("An attempt to reconnect the TCP socket has failed. Check your internet connection.",
							"TCP Reconnect Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);

						tcpReconnecting = false;
					}
				}
				catch( Exception ) {
					tcpSocketPollStatus = false;
					tcpSocket.Close();
					tcpSocket = new TcpClient();

					gwcomStatus.Text = "Failed Reconnecting to " + ip;

					// display a message box notifying the user that their connection has timed out
					DialogResult dialog1 = MessageBox.Show("An attempt to reconnect the TCP socket has failed. Check your internet connection.",
						"TCP Reconnect Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);

					tcpReconnecting = false;
				}
			}

			return false;
		}

		// To keep from receiving cross thread calls into the GUI thread, set the text via a delegate.
		private void updateComStatus(string sts) {
			// Skips the update on a disposed form. Control.Invoke is synchronous and blocks the
			// calling thread until the UI thread has run this method again with the same text.
			if (!this.IsDisposed) {
				if (this.InvokeRequired) {
					// Just inoke yourself asyncronously via a delegate
					this.Invoke(new StringDelegate(updateComStatus), sts);
				}
				else {
				   this.gwcomStatus.Text = sts;
				}
			}
		}

		private void btnRefreshComList_Click(object sender, EventArgs e) {
			// In TCP mode the combo holds host:port text, which fillcombox would replace with port
			// names, so the refresh is only done in serial mode.
			if (!TCPbox.Checked) {
				fillcombox();
			}
		}

	}
}
