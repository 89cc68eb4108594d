/*
 * Opens a serial link to a counter or remote-switch device and sets up the form for one of those
 * two modes. The constructor lays out the form, creates one SerialPort that it shares with the
 * debug window, and applies the mode layout. It can then open a given port at once, and finally
 * fills both rule grids with default rows. Opening a port starts a background reader thread, which
 * polls the shared serialReaderEnabled flag. The reader builds incoming bytes into lines and hands
 * each finished line to the UI thread, first for the terminal and log and then for the parser.
 * Closing the port or a failed open clears that flag, which ends the thread. With a baud rate of
 * zero the open first probes at 9600 and then falls back to 2400.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

// This is the main interface used to communicate with the counter interface

namespace SyreMex
{
    public partial class frmCounter : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_RemoteSwitch
    {
        /// <summary>
        /// Created on the first switchConfig call only, with a timestamped name (yyyyMMdd_HHmmss)
        /// that depends on the mode at that time; later mode switches keep writing to the same
        /// file.
        /// </summary>
        private Logger Counterlog;

        /// <summary>
        /// Built in the constructor with a reference back to this form.
        /// </summary>
        private frmCounter_statelatch stateLatch;

        /// <summary>
        /// One instance for the whole life of the form, handed to the debug window as well; close
        /// and reopen act on this same object.
        /// </summary>
        private SerialPort serialPort;
        /// <summary>
        /// Zero means auto-detect on open; once an open gets past its early returns, this holds the
        /// port's actual rate, so later opens skip the probing.
        /// </summary>
        private int baudrate;
        /// <summary>
        /// Loop condition of SerialReader; set just before the reader starts, and cleared by close
        /// and by both failed-open paths so the thread exits.
        /// </summary>
        private bool serialReaderEnabled;
        /// <summary>
        /// Marked as a background thread, so it does not keep the process alive after the forms
        /// close.
        /// </summary>
        private Thread reader;
        private frmCounter_relaytoggle relaytoggle;
        private frmDebug debug;
        private frmSettingsLoad loadSettings;
        private frmSettingsSave saveSettings;
        private frmRebootWarning rebootWarning;

        /// <summary>
        /// Values count up from NONE = 0 except where one is set explicitly: ESDOPT1 restarts at
        /// 0x90, so RSD lands at 0xBA. CRYPTO_KEY is 0xD9, HDWDOG 0xDD and CTR_DEMO_DATA 0xF0.
        /// ABORT continues at 0xF1, and from RELAY1 (0x100) on the values no longer fit in a byte.
        /// No two names share a value.
        /// </summary>
        public enum D2Command { NONE, RETURN, enteratcmd, exitatcmd, reboot, bootloader, reset, customcommand, customdata, RFCHANNEL, RFNETWORK, RADIOGROUP, RFADDAPB, RFDELAPB, ECHO, RFATTEN, RFBOARDTEMP, PINGRADIO, RXRATES, GETSN, EESAVE, LOADDEFAULTS, FORCECHECKIN, PASSPHRASE, CORPID, GETCPUID, SIGNALSTOP, GETTIME, SETTIME, GETCSREC, SETCSREC, GETCORPID, PING, ECHOGPS, LISTGPSSATS, GETFLOATA, GETFLOATB, GETFLOATC, SENDMINMEA, PAUSEMINMEA, STOPMINMEA, GETBROADCASTDELAY,
            CLEARALARM, RELAY1LOW, RELAY1HIGH, RELAY2LOW, RELAY2HIGH, RELAY1M0, RELAY1M1, RELAY1M2, RELAY1RTOG, RELAY2M0, RELAY2M1, RELAY2M2, RELAY2RTOG, FAILSAFE1, FAILSAFE2, STATECHANGEATTEMPTS, CHECKIN, CHECKINOFFSET, DEVNAME,
            ESDOPT1 = 0x90, ESDOPT2, SPIRA1, SPIRA2, SPIRA3, SPIRA4, SPIRA5, SPIRA6, SPIRA7, SPIRA8, ESDSTATE, ESDPM1, ESDPM2, ESDPM3, ESDPM4, PINGMODBUS, MODBUSID, BDWSIZE, CLRRSTBL, CLRDATABUF, RFCHANNELOFFLINE, RFCHANNELBW, RFCHANNELCR, STATELATCH1, STATELATCH2, STOPCOUNTERS, STARTCOUNTERS, RFCHANNELMIN, AUTORECON, RFCHANNELMAX, RFCURCHNL, MINMEASIZE, RFPPTRANGE, FAILSAFEMODBUS1, FAILSAFEMODBUS2, SLLCOMMAND, SLLPATTERN, SLLDATA, SAVECFGTOEE1, RELWDOK1, STRICTNETWORK, DFUFORCE, RSD, CRYPTO_KEY = 0xD9, CRYPTO_EN, HDWDOG = 0xDD, HDWDOG_IO, CTR_DEMO_DATA = 0xF0,
            ABORT, CHECKIN_INTERVAL, COUNTCLR, ID, INFO, LIST, PROGRAM_MODE, RADIO, RADIO_CAL, RADIO_CORPID, RADIO_GROUP, RADIO_KEY, RADIO_NETWORK, RADIO_POWER, RADIO_SHOW,
            RELAY1, RELAY1_MODE, RELAY2, RELAY2_MODE, RELAYALARM, RELAYTIMEOUT, RELAYTOGGLE, RSD_ERASE, RSD_LIST, RSD_MODE, RSD_SET, STATECHANGE, STATELATCH

        };
        public D2Command curCommand = D2Command.NONE;
        bool ap_corpID_supported;
        bool radio_corpID_supported;
        bool relay_mode_supported;
        bool relay_mesg_failsafe_supported;
        bool relay_toggle_supported;
        bool state_change_checkin_supported;
        bool RSD_supported;
        bool range_mode_supported;
        public bool state_change_latch_supported;
        /// <summary>
        /// Picks the layout, title and log name in switchConfig.
        /// </summary>
        public enum CounterType { COUNTER, REMOTE_SWITCH };
        CounterType curType;
        int corporateID;
        string passphrase;

        /// <summary>
        /// Static, so every frmCounter shares it; each constructor overwrites it with its own
        /// designed size before switchConfig scales the width.
        /// </summary>
        private static Size fullSize;

        /// <summary>
        /// Number of rows the constructor seeds into each of the two channel rule grids.
        /// </summary>
        public const int NUM_ROWS = 8;

        /// <summary>
        /// Option bits sit in the low nibble and the measurement type in the high nibble of one
        /// byte; zero-valued names describe the cleared-bit default. For example 0x82 &amp;
        /// ESD_TYPEMASK gives 0x80 (float), and 0x82 &amp; ESD_OPTION_COMPARE_MASK gives 0x02
        /// (greater than). ESD_32BIT_TYPEMASK 0xE0 is 0x20 | 0x40 | 0x80.
        /// </summary>
        public const byte
        // Options                  Description
        ESD_OPTION_HYSTERESIS_DEENERGIZED = 0x00,       //When set, will hold the relay de-energized until the next check to
        // exceed the hysteresis level in the opposite direction.
        ESD_OPTION_HYSTERESIS_ENERGIZED = 0x01,         //When set, will hold the relay energized until the next check to
        // exceed the hysteresis level in the opposite direction.
        ESD_OPTION_DEENERGIZE_LESS_THAN = 0x00,         //When cleared, will de-energize the relay when the measurement is 
        // less than the specified channel (relay 1) or channel â€“ hysteresis (relay 2) level
        ESD_OPTION_DEENERGIZE_GREATER_THAN = 0x02,      //When set, will de-energize the relay when the measurement is 
        // greater than the specified channel (relay 1) or channel + hysteresis (relay 2) level
        ESD_OPTION_COMPARE_MASK = 0x02,

        ESD_CUSTOM_REG_ADDR = 0x04,     // This indicates the ESD rule measurement is a pseudo-register containing the
        // extra information used to determine if data is invalid, dropped, or timed out.

        // Type                     Description
        ESD_16BIT_INT = 0x00,         //The ESD rule measurement will be read with a 16-bit modbus register access
        ESD_16BIT_SIGNED_INT = 0x10,     //The ESD rule measurement will be read with a 16-bit modbus register access
        ESD_32BIT_SIGNED_INT = 0x20,     //The ESD rule measurement will be read with a 32-bit modbus register access
        ESD_32BIT_INT = 0x40,     //The ESD rule measurement will be read with a 32-bit modbus register access
        ESD_FLOAT = 0x80,     //The ESD rule measurement will be read with a 32-bit modbus register access

        ESD_16BIT_TYPEMASK = 0x10,
        ESD_32BIT_TYPEMASK = 0xE0,
        ESD_TYPEMASK = 0xF0;

        System.IO.FileStream RSDFile;
        System.IO.StreamReader openRSDFile;
        string openRSDFileRoot;
        System.IO.StreamWriter saveRSDFile;
        string saveRSDFileRoot;
        const int LEGACY_RSWFILE_LINES = 97, RSWFILE_LINES = 129;

        private IContainer components;
        private ListView d2configlist;
        private ColumnHeader Field;
        private ColumnHeader Value;
        private ListView reportlist;
        private ColumnHeader reportaddr;
        private ColumnHeader reportfield;
        private ColumnHeader reportvalue;
        private Button d2connect;
        private Label d2comSelect;
        private ComboBox radiogroupbox;
        private MenuStrip d2menustrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private Button d2openButton;
        private Button d2forcecheckin;
        private GroupBox d2comBox;
        private TextBox d2comStatus;
        private Button d2closeButton;
        private Button d2refreshButton;
        private ComboBox d2comList;
        private GroupBox reportedvaluesbox;
        private StatusStrip d2status;
        private Button setradiogroup;
        private GroupBox d2settingsbox;
        private Label lblradiogroup;
        private Button setradionetwork;
        private ComboBox radionetworkbox;
        private Label lblradionetwork;
        private Button setcheckininterval;
        private ComboBox checkinbox;
        private Label lblcheckin;
        private Button setmodbusidBtn;
        private TextBox modbusidbox;
        private Label lblmodbusid;
        private GroupBox d2relaybox;
        private Label lblrelay2;
        private Label lblrelay1;
        private Button btnrelay2low;
        private Button btnrelay2high;
        private Button btnrelay1low;
        private Button btnrelay1high;
        private ComboBox relay1mode;
        private ComboBox relay2mode;
        private Button setfailsafetimer;
        private ComboBox failsafetimer;
        private Label lblrelayfailsafe;
        private Button relay1setmode;
        private Button relay2setmode;
        private ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        private ToolStripTextBox status;
        private Button setfailsafetimer2;
        private ComboBox failsafetimer2;
        private Label lblrelayfailsafe2;
        protected internal ToolStripStatusLabel d2statuslabel;
        private Button setstatechange;
        private ComboBox statechangebox;
        private Label lblstatechange;
        private Button setnodename;
        private TextBox nodenamebox;
        private Label lblnodename;
        private GroupBox remoteSwitchConfig;
        private DataGridView chan1rules;
        private Label lblChan2;
        private Label lblChan1;
        private DataGridView chan2rules;
        private Button btnWriteRemoteSwitch;
        private Button btnReadRemoteSwitch;
        private Button updateChan2;
        private Button updateChan1;
        private OpenFileDialog openRSDFileDialog;
        private SaveFileDialog saveRSDFileDialog;
        private Button loadRSD;
        private Button saveRSD;
        private Button clearRSDtables;
        private Button setradiorange;
        private ComboBox radiorangebox;
        private Label label1;
        private ToolStripMenuItem saveSettingsToolStripMenuItem;
        private ToolStripMenuItem loadSettingsToolStripMenuItem;
        private MenuStrip menuStrip1;
        private ToolStripTextBox updateAvailable;
        private ToolStripTextBox radioupdateAvailable;
        private ToolStripTextBox radioWarning;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem standaloneRemoteSwitchToolStripMenuItem;
        private ToolStripMenuItem enabledToolStripMenuItem;
        private ToolStripMenuItem relayToggleTimeSettingToolStripMenuItem;
        private ToolStripMenuItem updatesToolStripMenuItem;
        private ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        private ToolStripMenuItem upgradeRadioFirmwareToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem debugTerminalToolStripMenuItem;
        private Button offlineButton;
        private ToolStripMenuItem stateChangeLatchSettingsToolStripMenuItem;
        private ToolStripMenuItem zeroCountersToolStripMenuItem;
        private ToolStripMenuItem zeroBothCountersToolStripMenuItem;
        private ToolStripMenuItem zeroCounter1ToolStripMenuItem;
        private ToolStripMenuItem zeroCounter2ToolStripMenuItem;
        private Label label2;
        private GroupBox groupBox1;
        private Label label3;
        private GroupBox cryptoBox;
        private TextBox cryptoKey;
        private Button cryptoSet;
        private Label cryptoDesc;
        private CheckBox cryptoOn;
        private Label cryptoHelp;
        private ToolStripMenuItem cryptoAP;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewComboBoxColumn Column2;
        private DataGridViewComboBoxColumn Column3;
        private DataGridViewComboBoxColumn Column4;
        private DataGridViewComboBoxColumn Column12;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewComboBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private DataGridViewComboBoxColumn Column14;
        private DataGridViewTextBoxColumn Column15;
        private DataGridViewComboBoxColumn dataGridViewComboBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column11;

        /// <summary>
        /// Exposes the encryption checkbox to code outside the form.
        /// </summary>
        public CheckBox encryptionCheckBox
        {
            get
            {
                return cryptoOn;
            }
        }

        /// <summary>
        /// Exposes the website menu item to code outside the form.
        /// </summary>
        public ToolStripMenuItem websiteMenuStrip
        {
            get
            {
                return fenleTecWebsiteToolStripMenuItem;
            }
        }

        /// <summary>
        /// Filled by switchConfig from the locale product names and also used for the window and
        /// debug titles.
        /// </summary>
        string deviceName = "";
        bool bootload_supported = true;
        bool radio_bootload_supported = true;
        bool encryption_supported = true;

        /// <summary>
        /// The steps run in a set order. Controls must exist before anything touches them, and
        /// fullSize must be taken before switchConfig scales the width. The debug window must exist
        /// before switchConfig sets its title. A null port leaves the connection closed and the
        /// buttons locked.
        /// </summary>
        public frmCounter(string port, CounterType type, int baudrate)
        {
            InitializeComponent();
            ToolkitLocale.setup(this);
            // Taken at the designed size, so repeated mode switches scale from the same base width
            // rather than compounding.
            fullSize = this.Size;
            d2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            d2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            fillcombox();
            lockButtons();
            serialPort = new SerialPort();
            this.baudrate = baudrate;
            // The debug window gets the same SerialPort object, so both act on one connection.
            debug = new frmDebug(serialPort, this.Text);
            stateLatch = new frmCounter_statelatch(this);
            // The first call always applies a layout because of first_run_switchConfig, even
            // though curType already defaults to COUNTER.
            switchConfig(type);
            frmMain.convertListViewtoSetting(ref reportlist);
            // Selects the port and runs the open handler directly; the handler does not use its
            // sender or event arguments, so passing null for them is harmless.
            if (port != null)
            {
                d2comList.Text = port;
                d2openButton_Click(this, null);
            }

            chan1rules.DoubleBuffered(true);
            chan2rules.DoubleBuffered(true);

            // Each grid gets NUM_ROWS rows with the same 11 default cells; the row header shows
            // the 1-based index, so row 0 is labelled "1".
            for (int i = 0; i < NUM_ROWS; i++)
            {
                chan1rules.Rows.Add(new string[] { "0", "None", "0", "16bit UINT", "Greater than", "0", "Less than", "0", "", "", "" });
                chan1rules.Rows[i].HeaderCell.Value = ((i + 1)).ToString();                // Row Header
            }
            for (int i = 0; i < NUM_ROWS; i++)
            {
                chan2rules.Rows.Add(new string[] { "0", "None", "0", "16bit UINT", "Greater than", "0", "Less than", "0", "", "", "" });
                chan2rules.Rows[i].HeaderCell.Value = ((i + 1)).ToString();                // Row Header
            }
        }

        /// <summary>
        /// Counter mode narrows the form to fullSize.Width * 0.5098, and the int cast truncates: a
        /// 1000 px width becomes 509 (from 509.8). Remote-switch mode keeps the full width.
        /// </summary>
        private decimal CS_scale = 0.5098M, RS_scale = 1.0M;
        bool first_run_switchConfig = true;
        /// <summary>
        /// Returns early when the type has not changed, except on the first call. Each branch sets
        /// the menu check mark, width, title and which group boxes show, then records curType.
        /// </summary>
        private void switchConfig(CounterType type)
        {
            if ((first_run_switchConfig == false) && (type == curType))
                return; // nothing to change

            first_run_switchConfig = false;

            if (type == CounterType.COUNTER)
            {
                enabledToolStripMenuItem.Checked = false;
                // The decimal product is truncated, not rounded, when cast back to int.
                this.Size = new Size((int)((decimal)fullSize.Width * CS_scale), fullSize.Height);
                deviceName = ToolkitLocale.ProductNames[(int)locale_cs_index_enum.COUNTERSWITCH];
                Text = deviceName;
                debug.Text = "[Debug] " + deviceName;
                if (Counterlog == null)
                {
                    Counterlog = new Logger("COUNTER_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
                    Counterlog.Open();
                }
                remoteSwitchConfig.Visible = false;
                // BringToFront and SendToBack set the z-order, so the visible box sits above the
                // hidden one.
                remoteSwitchConfig.SendToBack();
                reportedvaluesbox.Visible = true;
                reportedvaluesbox.BringToFront();
                d2relaybox.Visible = true;
                d2relaybox.BringToFront();
                relayToggleTimeSettingToolStripMenuItem.Visible = true;
            }
            else if (type == CounterType.REMOTE_SWITCH)
            {
                enabledToolStripMenuItem.Checked = true;
                this.Size = new Size((int)((decimal)fullSize.Width * RS_scale), fullSize.Height);
                deviceName = ToolkitLocale.ProductNames[(int)locale_cs_index_enum.REMOTESWITCH];
                Text = deviceName;
                debug.Text = "[Debug] " + deviceName;
                if (Counterlog == null)
                {
                    Counterlog = new Logger("COUNTER_REMOTE_SWITCH_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
                    Counterlog.Open();
                }
                reportedvaluesbox.Visible = false;
                reportedvaluesbox.SendToBack();
                d2relaybox.Visible = false;
                d2relaybox.SendToBack();
                remoteSwitchConfig.Visible = true;
                remoteSwitchConfig.BringToFront();
                relayToggleTimeSettingToolStripMenuItem.Visible = false;
            }
            curType = type;
        }

        /// <summary>
        /// Rebuilds the port list, ordered by ComboBoxComparer(true), and selects the first entry;
        /// if no ports are found, nothing is selected.
        /// </summary>
        private void fillcombox()
        {
            ArrayList sourcelist = new ArrayList();
            foreach (string s in frmMain.GetPortNames())
                sourcelist.Add(s);
            ComboBoxComparer sorter = new ComboBoxComparer(true);
            sourcelist.Sort(sorter);
            d2comList.Items.Clear();
            d2comList.Items.AddRange(sourcelist.ToArray());
            if (d2comList.Items.Count > 0) d2comList.SelectedIndex = 0;
        }

        /// <summary>
        /// Accepts only names starting with "COM". The reader thread starts before Open, and its
        /// loop swallows exceptions and sleeps 1 ms each pass, so it just idles until the port is
        /// open.
        /// </summary>
        private void d2openButton_Click(object sender, EventArgs e)
        {
            bool worked = true;
            bool autoBaud = baudrate == 0;

            if (d2comList.Text.StartsWith("COM"))
            {
                serialPort.PortName = d2comList.Text;
                serialPort.BaudRate = autoBaud ? 9600 : baudrate;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = Handshake.None;
                serialPort.DtrEnable = false;
                serialPort.RtsEnable = false;
                // A 1 ms read timeout keeps ReadByte in the reader from blocking for long.
                serialPort.ReadTimeout = 1;
                serialReaderEnabled = true;
                reader = new Thread(SerialReader);
                reader.IsBackground = true;
                reader.Start();
                try
                {
                    serialPort.Open();
                }
                catch (Exception)
                {
                    worked = false;
                    serialReaderEnabled = false;
                    return;
                }

                // Probing sends a carriage return through d2command at 9600. If that does not
                // succeed, the port is reopened at 2400 and probed again, and 2400 is kept only
                // when that second probe succeeds.
                if (autoBaud)
                {
                    if (worked)
                    {
                        worked = d2command(D2Command.RETURN, "\r", 1);
                    }
                    if (!worked)                                                // try at a lower baudrate
                    {
                        try
                        {
                            if (serialPort.IsOpen)
                                serialPort.Close();
                            serialPort.BaudRate = 2400;
                            serialPort.Open();
                        }
                        catch (Exception)
                        {
                            serialReaderEnabled = false;
                            d2comStatus.Text = "Failed to open " + d2comList.Text;
                            return;
                        }
                        worked = d2command(D2Command.RETURN, "\r", 1);

                        // If neither rate answers, the port is left open at 9600.
                        serialPort.BaudRate = worked ? 2400 : 9600;
                    }
                }
                // Storing the detected rate makes baudrate nonzero, so autoBaud is false on any
                // later open from this form.
                baudrate = serialPort.BaudRate;
                d2comStatus.Text = serialPort.PortName + " Open";
                d2closeButton.Enabled = true;
                d2openButton.Enabled = false;
                d2refreshButton.Enabled = false;
                offlineButton.Enabled = false;
                unlockButtons();
            }
            else
            {
                d2comStatus.Text = "No COM port selected";
            }
            // Also runs in the "No COM port selected" branch, where it copies whatever rate the
            // port object already holds.
            baudrate = serialPort.BaudRate;
        }

        private void d2refreshButton_Click(object sender, EventArgs e)
        {
            fillcombox();
        }

        /// <summary>
        /// The flag is cleared first so the reader loop stops. DoEvents lets the UI thread handle
        /// any line the reader is handing over through Invoke before the port closes.
        /// </summary>
        private void d2closeButton_Click(object sender, EventArgs e)
        {
            serialReaderEnabled = false;                // stop the thread
            Application.DoEvents();

            if (serialPort.IsOpen)
                serialPort.Close();

            d2comStatus.Text = serialPort.PortName + " Closed";
            d2openButton.Enabled = true;
            d2refreshButton.Enabled = true;
            d2closeButton.Enabled = false;              
            offlineButton.Enabled = true;
            lockButtons();
            d2statuslabel.Text = "Not Connected";
        }

        // Allow users who want to test or play with a saved data set to configure settings without having a unit connected
        private void offlineButton_Click(object sender, EventArgs e)
        {
            if (offlineButton.Text == "Offline")
            {
                offlineButton.Text = "Online";
                d2comStatus.Text = "Offline Mode";
                d2comList.Enabled = d2closeButton.Enabled = d2refreshButton.Enabled = d2openButton.Enabled = false;
                unlockButtons();
            }
            else
            {
                offlineButton.Text = "Offline";
                fillcombox();
                d2comStatus.Text = "No COM Port Open";
                d2comList.Enabled = d2openButton.Enabled = d2refreshButton.Enabled = true;
                d2closeButton.Enabled = false;
                lockButtons();
            }
        }

        #region Serial Communication
        /// <summary>
        /// Sends nothing when the port is closed. Otherwise it appends a carriage return, encodes
        /// the text as UTF-8 and pumps UI events until the output buffer drains, so the call does
        /// not return before the bytes have left the buffer.
        /// </summary>
        private void SendString(string s)
        {
            if (serialPort.IsOpen)
            {
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] msg = encoding.GetBytes(s + "\r");
                SendData(msg);
                while (serialPort.BytesToWrite > 0) //throw away events until we are done sending out the modbus command
                    Application.DoEvents();
            }
        }

        private void SendData(byte[] data)
        {
            if (serialPort.IsOpen)
                serialPort.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Runs on the reader thread and drains every available byte on each pass. Each byte is
        /// cast straight to a char, so multi-byte UTF-8 is not decoded. A line ends at '\n', and
        /// any '\r' before it stays in the text.
        /// </summary>
        private void SerialReader()
        {
            StringBuilder listenString = new StringBuilder();          // holds data till a /r is recieved.
            while (serialReaderEnabled)
            {
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        int b = serialPort.ReadByte();
                        if (b != -1)
                        {
                            listenString.Append((char)b);
                            if (b == '\n') // if we get a line feed, send it to the parser by invoking the function in the main thread.
                            {
                                string end = listenString.ToString();
                                // Each pass removes up to 8 chars starting at the first ESC, and
                                // Math.Min keeps the removal inside the string. With ESC at index
                                // 2 of a 20-char line, indices 2 through 9 are cut.
                                while (end.Contains("\x1b[") == true)
                                {                                           // need to remove escape arrows since they cause problems with everything
                                    end = end.Remove(end.IndexOf((char)0x1b), Math.Min(8, end.Length - end.IndexOf((char)0x1b)));           // length of a escape arrow is 8
                                }
                                // Both Invoke calls are synchronous, so the reader waits while the
                                // UI thread prints the line and then parses it, and the terminal
                                // always shows a line before the parser sees it.
                                Invoke(new StringDelegate(terminal_print), new object[] { end });   // put debug code into the terminal program.
                                Invoke(new StringDelegate(StringParser), new object[] { end }); // send string to stringparser, will update gui
                                // A fresh builder starts the next line, so no text carries over
                                // between lines.
                                listenString = new StringBuilder();				// clear out the string
                            }
                        }
                    }
                }
                catch { }
                // The 1 ms sleep stops the loop from spinning a core while no data arrives.
                Thread.Sleep(1);
            }
        }
        #endregion

        /// <summary>
        /// Runs on the UI thread through Invoke from the reader. It echoes each received line to
        /// the debug terminal, and to the log only when a log exists and is open.
        /// </summary>
        private void terminal_print(string s)
        {
            debug.debugterminal.AppendText(s);
            if (Counterlog != null && Counterlog.isOpen)
                Counterlog.AppendToLog(s, true);
        }
    }
}
