/*
 * Connects this form to a wireless I/O module over a serial port at 9600 baud, 8 data bits, no
 * parity and one stop bit, and shows each line the module sends. A background reader thread
 * collects received bytes into lines, strips terminal escape sequences, and hands each line to the
 * UI thread, first for the debug terminal and log, then for StringParser. The serialReaderEnabled
 * flag is the only link between the UI thread and the reader thread: it is set before the thread
 * starts and cleared to stop it. The connect, close and offline handlers call unlockButtons or
 * lockButtons to match the port state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
namespace SyreMex
{
	public partial class frmWirelessIO_Module : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
	{
		private Logger WirelessIOModulelog;
		public SerialPort serialPort;
		/// <summary>
		/// Read by the reader thread on each loop pass and written by the UI thread; clearing it
		/// lets SerialReader leave its loop at the next check.
		/// </summary>
		private bool serialReaderEnabled = false;
		private Thread reader;
		private frmDebug debug;
		private frmSettingsSave saveSettings;
		private frmSettingsLoad loadSettings;
		private frmWirelessIO_Module_debounce debounce;
		private frmWirelessIO_Module_analog_zero zero;
		private frmWirelessIO_Module_statelatch stateLatch;
		private frmRebootWarning rebootWarning;
		public enum WIOMCommand
		{
			NONE, ABORT, RETURN, INFO,
			RADIO, RADIO_SHOW, RADIO_POWER, RADIO_CORPID, RADIO_KEY, RADIO_NETWORK, RADIO_GROUP, RADIO_CAL,
			PROGRAM_ID, PROGRAM_LIST, CHECKIN_INTERVAL, PROGRAM_RELAY, STATECHANGE, STATELATCH, DEVNAME, PROGRAM_COUNTCLR, PROGRAM_DEBOUNCE,
			AO_FAIL, AO0, AO1, AO2, AO3,
			PROGRAM_COMMFAIL, PROGRAM_MESGFAIL, PROGRAM_FAILMASK,
			SCALE, SCALE_SHOW_ALL, SCALE_ADJ, SCALE_ADJ_SHOW_ALL,
			SENSOR_ZERO, SENSOR_ZERO_SHOW, SENSOR_ZERO_RESET, CHECKIN
		};
		// radio mode 1 is the gateway (master), any other the node (slave)
		public enum WIOMMode
		{
			OFFLINE,
			MODE_GATEWAY,
			MODE_NODE,
			MASTER = MODE_GATEWAY,
			SLAVE = MODE_NODE
		}
		public WIOMMode curMode = WIOMMode.OFFLINE;
		public WIOMCommand curCommand;
		public bool DebounceandFailsafeSupported = false;
		public bool ScaleFloatandZeroSupported = false;
		public bool ScaleAdjustSupported = false;
		public bool state_change_latch_supported = false;
		private int corporateID;
		private string passphrase;
		private decimal curAPversion = 0.1m;
		public bool Expanded_Network_Groups_supported = false;
		private bool encryption_supported = true;
		public Wireless_IO_Data curCheckinData = new Wireless_IO_Data();
		private const ushort GROUP_SELECT_MAX = 8189;
		/// <summary>
		/// Per-channel control arrays, filled in the constructor so that element i is the control
		/// whose name ends in i; they stay null until then.
		/// </summary>
		private TextBox[] analog_scaleLowValues;
		private TextBox[] analog_scaleHighValues;
		private TextBox[] analog_adjustValues;
		private CheckBox[] analog_failSelects;
		private TextBox[] analog_failValues;
		private CheckBox[] relay_failsafeButtons;
		private IContainer components;
		private MenuStrip menuStrip1;
		private ToolStripTextBox updateAvailable;
		private MenuStrip mbmenustrip;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem exitToolStripMenuItem;
		private ToolStripTextBox status;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem debugTerminalToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
		private ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
		private ToolStripMenuItem firmwareDownloadToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem helpToolStripMenuItem1;
		private Button mbconnect;
		private GroupBox mbcomBox;
		private TextBox mbcomStatus;
		private Button mbrefreshButton;
		private ComboBox mbcomList;
		private Label mbcomSelect;
		private StatusStrip mbstatus;
		private ToolStripStatusLabel mbstatuslabel;
		private Button mbcloseButton;
		private Button mbopenButton;
		private ListView mbconfiglist;
		private ColumnHeader Field;
		private ColumnHeader Value;
		private Button setScale;
		private TextBox scaleLow3;
		private TextBox scaleHigh3;
		private Label label13;
		private TextBox scaleLow2;
		private TextBox scaleHigh2;
		private TextBox scaleLow1;
		private TextBox scaleHigh1;
		private Label label8;
		private Label label7;
		private TextBox scaleLow0;
		private TextBox scaleHigh0;
		private Label label6;
		private Label label3;
		private Label label2;
		private GroupBox settingsBox;
		private OpenFileDialog openNodeFileDialog;
		private GroupBox groupBox1;
		private Label label25;
		private Label label24;
		protected internal ListView reportlist_32bit;
		private ColumnHeader columnHeader4;
		private ColumnHeader columnHeader5;
		private ColumnHeader columnHeader6;
		protected internal ListView reportlist_16bit;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private Button updateButton;
		private GroupBox analogbox;
		private ToolStripMenuItem clearCountersToolStripMenuItem;
		private ToolStripMenuItem clearCounter1ToolStripMenuItem;
		private ToolStripMenuItem clearCounter2ToolStripMenuItem;
		private Button btnrelay2low;
		private Button btnrelay2high;
		private Button btnrelay1low;
		private Button btnrelay1high;
		private Label label26;
		private Label label20;
		private ToolStripMenuItem zeroAllCountersToolStripMenuItem;
		private Button setmodbusidBtn;
		private TextBox modbusidbox;
		private Label lblmodbusid;
		private Button setstatechange;
		private ComboBox statechangebox;
		private Label lblstatechange;
		private Button setnodename;
		private TextBox nodenamebox;
		private Label lblnodename;
		private Button setcheckininterval;
		private ComboBox checkinbox;
		private Label lblcheckin;
		private Button setradionetwork;
		private ComboBox radionetworkbox;
		private Label lblradionetwork;
		private ComboBox radiogroupbox;
		private Button setradiogroup;
		private Label lblradiogroup;
		private ToolStripMenuItem updatesToolStripMenuItem;
		private ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
		private ToolStripMenuItem upgradeRadioFirmwareToolStripMenuItem;
		private ToolStripTextBox radioupdateAvailable;
		private ToolStripTextBox radioWarning;
		private Button setradiorange;
		private ComboBox radiorangebox;
		private Label label1;
		private ToolStripMenuItem settingsToolStripMenuItem;
		private GroupBox relayBox;
		private Button set_failsafe;
		private CheckBox failsafe1;
		private CheckBox failsafe0;
		private Label label32;
		private Label label31;
		private Label label29;
		private GroupBox analogoutBox;
		private ToolStripMenuItem digitalInputDebounceToolStripMenuItem;
		private Button setmesgfailsafetimer;
		private Label lblrelayfailsafe;
		private ComboBox mesgfailsafetimer;
		private ComboBox commfailsafetimer;
		private Label lblrelayfailsafe2;
		private Button setcommfailsafetimer;
		private Label label4;
		private Label label12;
		private Button set_fail_output;
		private Label label5;
		private TextBox failVal0;
		private TextBox failVal3;
		private Label label9;
		private Label label10;
		private Label label11;
		private TextBox failVal1;
		private TextBox failVal2;
		private Label label14;
		private CheckBox failSel3;
		private CheckBox failSel2;
		private CheckBox failSel1;
		private CheckBox failSel0;
		private Button setao3;
		private Button setao2;
		private Button setao1;
		private Button setao0;
		private Label label23;
		private Label label22;
		private Label label21;
		private Label label19;
		private TextBox ao3;
		private TextBox ao2;
		private TextBox ao1;
		private TextBox ao0;
		private Button offlineButton;
		private ToolStripMenuItem saveSettingsToFileToolStripMenuItem;
		private ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
		private ToolStripMenuItem analogSensorZeroToolStripMenuItem;
		private TextBox scaleAdj0;
		private TextBox scaleAdj3;
		private TextBox scaleAdj2;
		private TextBox scaleAdj1;
		private Label label28;
		private ToolStripMenuItem stateChangeLatchSettingsToolStripMenuItem;
		private GroupBox cryptoBox;
		private TextBox cryptoKey;
		private Button cryptoSet;
		private Label cryptoDesc;
		private CheckBox cryptoOn;
		private ToolStripMenuItem cryptoAP;
		private Label cryptoHelp;
		/// <summary>
		/// Builds the controls, then the port list, the port object and the helper forms, and only
		/// then tries to open a port. The helper forms get this instance, so they exist only after
		/// the arrays and port are set up.
		/// </summary>
		public frmWirelessIO_Module(string port)
		{
			InitializeComponent();
			ToolkitLocale.setup(this);

			analog_scaleLowValues = new TextBox[4] { scaleLow0, scaleLow1, scaleLow2, scaleLow3 };
			analog_scaleHighValues = new TextBox[4] { scaleHigh0, scaleHigh1, scaleHigh2, scaleHigh3 };

			analog_adjustValues = new TextBox[4] { scaleAdj0, scaleAdj1, scaleAdj2, scaleAdj3 };

			analog_failSelects = new CheckBox[4] { failSel0, failSel1, failSel2, failSel3 };
			analog_failValues = new TextBox[4] { failVal0, failVal1, failVal2, failVal3 };

			relay_failsafeButtons = new CheckBox[2] { failsafe0, failsafe1 };

			// Filled before any open attempt, so mbcomList already holds a default selection when
			// no port is passed in.
			fillcombox();
			lockButtons();
			serialPort = new SerialPort();
			this.Text = ToolkitLocale.ProductNames[17];
			// The debug form gets a reference to the same SerialPort object this form uses, not a
			// separate port.
			debug = new frmDebug(serialPort, this.Text);


			// The log name embeds the local start time in yyyyMMdd_HHmmss form, so each form
			// instance writes its own file.
			WirelessIOModulelog = new Logger("WIRELESS_IO_MODULE" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
			WirelessIOModulelog.Open();
			debounce = new frmWirelessIO_Module_debounce(this);
			zero = new frmWirelessIO_Module_analog_zero(this);
			stateLatch = new frmWirelessIO_Module_statelatch(this);

			// Reuses the connect handler with a null EventArgs, which it never reads. If the name
			// does not start with COM or Open throws, the port stays closed and the check below
			// locks the controls again.
			if (port != null)
			{
				mbcomList.Text = port;
				mbopenButton_Click(this, null);
			}
			if (!serialPort.IsOpen)
			{
				lockButtons();
			}
		}
		/// <summary>
		/// Picks the file whose name, without directory or extension, sorts highest by string
		/// comparison, not numeric. For example, fw_1.9.hex beats fw_1.10.hex because '9' sorts
		/// after '1'. Paths ending in sim are skipped. fwname is matched anywhere in the full path.
		/// Returns an empty string when nothing matches.
		/// </summary>
		private string findNewestFirmware(string fwname)
		{
			string curver = "";
			string curFile = "";
			string chkversion = "";
			foreach (string file in Directory.GetFiles(frmMain.FirmwareDir))
			{
				if (file.Contains(fwname) && !(file.EndsWith("sim")))
				{
					try
					{
						// Takes the text between the last separator and the last dot; a Substring
						// exception here just skips the file.
						chkversion = file.Substring((file.LastIndexOf(Path.DirectorySeparatorChar) + 1), (file.LastIndexOf('.') - file.LastIndexOf(Path.DirectorySeparatorChar) - 1));
						if (chkversion.CompareTo(curver) > 0)
						{
							curver = chkversion;
							curFile = file;
						}
					}
					catch { } // skip file
				}
			}
			return curFile;
		}
		private void fillcombox()
		{
			ArrayList ports = new ArrayList();

			foreach (string s in frmMain.GetPortNames())
			{
				ports.Add(s);
			}
			// Ordering comes from ComboBoxComparer; the first entry is selected only when at least
			// one port exists, otherwise the list stays empty.
			IComparer comparer = new ComboBoxComparer(true);
			ports.Sort(comparer);
			mbcomList.Items.Clear();
			mbcomList.Items.AddRange(ports.ToArray());
			if (mbcomList.Items.Count > 0)
				mbcomList.SelectedIndex = 0;
		}
		void mbopenButton_Click(object sender, EventArgs e)
		{
			// Only names starting with COM are tried; any other text only sets a status message.
			if (mbcomList.Text.StartsWith("COM"))
			{
				serialPort.PortName = mbcomList.Text;
				serialPort.BaudRate = 9600;
				serialPort.Parity = Parity.None;
				serialPort.StopBits = StopBits.One;
				serialPort.DataBits = 8;
				serialPort.Handshake = Handshake.None;
				serialPort.DtrEnable = false;
				serialPort.RtsEnable = false;
				// A 1 ms timeout keeps ReadByte from blocking the reader loop for long; timeouts
				// are swallowed there.
				serialPort.ReadTimeout = 1;
				try
				{
					// UI changes and the reader thread follow only a successful Open, so a failure
					// changes nothing but the status text.
					serialPort.Open();

					mbcomStatus.Text = serialPort.PortName + " Open";
					mbcloseButton.Enabled = true;
					mbopenButton.Enabled = false;
					mbrefreshButton.Enabled = false;
					offlineButton.Enabled = false;
					unlockButtons();

					// The flag must be true before Start, or the new thread would leave its loop
					// at once.
					serialReaderEnabled = true;
					//Start the background thread
					reader = new Thread(new ThreadStart(SerialReader));
					// Background, so this thread does not keep the process alive after the forms
					// close.
					reader.IsBackground = true;
					reader.Start();
				}
				catch (Exception)
				{
					mbcomStatus.Text = "Failed to Open " + serialPort.PortName;
				}
			}
			else
			{
				mbcomStatus.Text = "No COM port selected";
			}
		}

		void mbrefreshButton_Click(object sender, EventArgs e)
		{
			fillcombox();
		}

		void mbcloseButton_Click(object sender, EventArgs e)
		{
			// Clears the flag first, then pumps messages so that any Invoke the reader thread is
			// waiting on can finish before the port is closed. Errors from a read that overlaps
			// the close are swallowed in SerialReader.
			serialReaderEnabled = false;
			Application.DoEvents();

			if (serialPort.IsOpen)
			{
				serialPort.Close();
			}
			mbcomStatus.Text = serialPort.PortName + " Closed";

			mbopenButton.Enabled = true;
			mbrefreshButton.Enabled = true;
			mbcloseButton.Enabled = false;
			offlineButton.Enabled = true;
			lockButtons();
			mbstatuslabel.Text = "Not Connected";
		}

		private void offlineButton_Click(object sender, EventArgs e)
		{
			// The button caption is the mode switch: "Offline" means offline mode is off. Clicking
			// it unlocks the controls with no port open and disables every port control.
			if (offlineButton.Text == "Offline")
			{
				offlineButton.Text = "Online";
				mbcomStatus.Text = "Offline Mode";

				mbcomList.Enabled = mbopenButton.Enabled = mbcloseButton.Enabled = mbrefreshButton.Enabled = false;

				unlockButtons();
			}
			else
			{
				// Leaving offline mode rescans ports and returns the controls to the same state as
				// after a close.
				offlineButton.Text = "Offline";
				fillcombox();
				mbcomStatus.Text = "No COM Port Open";
				mbcomList.Enabled = mbopenButton.Enabled = mbrefreshButton.Enabled = true;
				mbcloseButton.Enabled = false;
				lockButtons();
			}
		}
		/// <summary>
		/// Exposes these controls to code outside the form.
		/// </summary>
		public System.Windows.Forms.CheckBox encryptionCheckBox
		{
			get
			{
				return cryptoOn;
			}
		}
		public System.Windows.Forms.ToolStripMenuItem websiteMenuStrip
		{
			get
			{
				return fenleTecWebsiteToolStripMenuItem;
			}
		}

		/// <summary>
		/// Appends a carriage return, encodes as UTF-8 and writes, then pumps UI messages until the
		/// output buffer drains. For example, "INFO" goes out as 5 bytes, the last being 0x0D. It
		/// does nothing when the port is closed.
		/// </summary>
		private void SendString(string s)
		{
			if (serialPort.IsOpen)
			{
				byte[] data = new UTF8Encoding().GetBytes(s + "\r");
				SendData(data);
				while (serialPort.BytesToWrite > 0)
				{
					Application.DoEvents();
				}
			}
		}

		private void SendData(byte[] data)
		{
			if (serialPort.IsOpen)
			{
				serialPort.Write(data, 0, data.Length);
			}
		}

		/// <summary>
		/// Runs on its own thread. It reads one byte at a time and casts each byte to a char, so a
		/// multi-byte UTF-8 sequence shows up as several chars. Each line ends at '\n', which stays
		/// in the text. Any exception, including read timeouts, is swallowed, and the loop sleeps 1
		/// ms per pass.
		/// </summary>
		private void SerialReader()
		{
			StringBuilder str = new StringBuilder();

			while (serialReaderEnabled)
			{
				try
				{
					while (serialPort.BytesToRead > 0)
					{
						int dataIn = serialPort.ReadByte();
						if (dataIn != -1)
						{
							str.Append((char)dataIn);

							if (dataIn == '\n')
							{
								string i = str.ToString();
								// Removes up to 8 chars from the first ESC found, as long as the
								// text still holds ESC followed by '['. For example,
								// "\x1b[01;32mOK\r\n" becomes "OK\r\n", since the sequence is
								// exactly 8 chars.
								while (i.Contains("\x1b["))
								{
									int esc = i.IndexOf('\x1b');
									i = i.Remove(esc, Math.Min(8, i.Length - esc));
								}
								// Invoke blocks until the UI thread runs each call, so the
								// terminal always shows a line before StringParser handles it, and
								// lines keep their order.
								this.Invoke(new StringDelegate(terminal_print), i);
								this.Invoke(new StringDelegate(StringParser), i);
								// A new builder per line, so a parse or display call never sees
								// text from the next line.
								str = new StringBuilder();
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
		/// Called on the UI thread through Invoke. It writes to the log only while the log is open,
		/// so text that arrives with no log open appears only in the debug terminal.
		/// </summary>
		void terminal_print(string s)
		{
			debug.debugterminal.AppendText(s);

			if (WirelessIOModulelog != null && WirelessIOModulelog.isOpen)
				WirelessIOModulelog.AppendToLog(s, true);
		}
	}
}
