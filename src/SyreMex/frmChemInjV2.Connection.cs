/*
 * Connects the form to a controller over a serial port or a TCP socket, then runs a background
 * reader thread that builds text lines, strips terminal escape sequences and passes each line to
 * the UI thread for the debug terminal, the log and StringParser. The open button picks the
 * transport and starts the matching reader. The close button clears the reader flags and closes
 * whichever transport is open. SendString and SendData write to the serial port first, or else to
 * the TCP socket, reconnecting first when the reader has marked the socket as paused. The reader
 * threads and the UI thread share the tcpSocket field and the connection flags.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Ports;
using System.Management;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Linq;

namespace SyreMex
{
    public partial class frmChemInjV2 : System.Windows.Forms.Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        #region properties
        public ToolStripMenuItem websiteMenuStrip { get { return this.fenleTecWebsiteToolStripMenuItem; } }
        /// <summary>
        /// Sizes cic_data; the constructor fills one Chem_Inj_Data_V2 per slot, so with the value 1
        /// only index 0 exists for curController.
        /// </summary>
        public const int NUM_CONTROLLERS = 1;
        private Logger ChemInjlog;
        public Chem_Inj_Data_V2[] cic_data = new Chem_Inj_Data_V2[NUM_CONTROLLERS];
        public SerialPort serialPort;
        public System.Net.Sockets.TcpClient tcpSocket;
        private string ip;
        private ushort port;
        /// <summary>
        /// Loop condition of SerialReader; it is set before the thread starts and cleared by the
        /// close button to end the loop.
        /// </summary>
        private bool serialReaderEnabled;
        /// <summary>
        /// True from a successful TCP open until close; it stays true while the link is paused, so
        /// SendData keeps routing to TCP and can trigger tcpReconnect.
        /// </summary>
        public bool tcpSocketOpened;
        /// <summary>
        /// Last liveness seen by TcpReader or set by open and reconnect; false means "paused", and
        /// SendData then calls tcpReconnect before writing.
        /// </summary>
        private bool tcpSocketPollStatus;
        /// <summary>
        /// Guards tcpReconnect against re-entry while a reconnect is waiting on its 8 second
        /// connect.
        /// </summary>
        private bool tcpReconnecting;
        private bool tcpReaderEnabled;
        /// <summary>
        /// A new thread is created on each open; it is a background thread so it does not keep the
        /// process alive after the form's exit.
        /// </summary>
        private System.Threading.Thread reader;
        public int curController = 0;
        private Chem_Inj_Data_V2.CIC_TYPE curType;
        private Chem_Inj_Data_V2.CIC_PUMP_TYPE curPumpType;
        private frmDebug_ChemInj debug;
        private frmSettingsSave saveSettings;
        private frmSettingsLoad loadSettings;
        private frmChemInjV2_hourly hourlyVolume;
        private frmNodeFileManager nfm;
        private frmChemInjV2Settings settings;
        private frmChemInjV2Calibrate calibrate;
        private frmChemInjV2_wizard wizard;
        private frmRebootWarning rebootWarning;

        #region command and response
        public SerialCommand curCommand;
        #endregion

        #region private variables
        public decimal curAPversion = 0.1M;
        private decimal curRADIOversion = 0.1M;
        private decimal curEngrRevison = 0;
        private bool radio_detected = true;
        private bool radio_bootload_supported = true;
        private bool radio_corpID_supported = false;
        private bool range_mode_supported = false;
        private bool sffs_supported = false;
        private bool encryption_supported = true;
        public bool hourly_log_supported = false;
        private bool rev_27_features_supported = false;
        
        private int corporateID = 0;
        private string passphrase = "";

        /// <summary>
        /// Width factor for the port box in TCP mode: 16087/10000 = 1.6087, so a 100-pixel-wide box
        /// becomes (int)160.87 = 160 pixels.
        /// </summary>
        private decimal TCP_scale = 16087M / 10000M;
        /// <summary>
        /// Captured in the constructor from the designer size, so switching back to serial mode can
        /// restore the box's original width.
        /// </summary>
        static Size comListFull;
        private DateTime cmdEnd;

        private int bootloader_version;
        #endregion
        #endregion

        #region controls
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripTextBox updateAvailable;
        private ToolStripTextBox radioupdateAvailable;
        private ToolStripTextBox radioWarning;
        private MenuStrip mbmenustrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripTextBox status;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem updatesToolStripMenuItem;
        private ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        private ToolStripMenuItem upgradeRadioFirmwareToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem debugTerminalToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        private ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private ListView mbconfiglist;
        private ColumnHeader Field;
        private ColumnHeader Value;
        private Button mbconnect;
        private GroupBox mbcomBox;
        private Button offlineButton;
        private TextBox mbcomStatus;
        private Button mbcloseButton;
        private Button mbrefreshButton;
        private ComboBox mbcomList;
        private Label mbcomSelect;
        private Button mbopenButton;
        private GroupBox mbsettingsbox;
        private Button setradiorange;
        private ComboBox radiorangebox;
        private Label label1;
        private Button setmodbus;
        private TextBox modbusidbox;
        private Label lblmodbusid;
        private Button setnodename;
        private TextBox nodenamebox;
        private Label lblnodename;
        private ComboBox radiogroupbox;
        private Button setcheckininterval;
        private ComboBox checkinbox;
        private Label lblcheckin;
        private ComboBox radionetworkbox;
        private Button setradionetwork;
        private Label lblradionetwork;
        private Button setradiogroup;
        private Label lblradiogroup;
        private StatusStrip mbstatus;
        private ListView reportlist;
        private ColumnHeader reportaddr;
        private ColumnHeader reportfield;
        private ColumnHeader reportvalue;
        private GroupBox reportedvaluesbox;
        private Label cicreglabel;
        private ComboBox mode_o;
        private Label label5;
        private Label label16;
        private GroupBox cicparams_o;
        private Button setContrHr;
        private Button setMode;
        private DateTimePicker contractHour_o;
        private Label label40;
        private DateTimePicker clockselect;
        private Button setClock;
        private Button readClock;
        private Button syncClockwithPC;
        private Label label6;
        private Label label3;
        private Label LASTCALTIME_o;
        private Label PUMPCONST_o;
        private GroupBox manualBox;
        private Label lblvalvecontrol;
        private Label lblpumpcontrol;
        private Button valveOpen;
        private Button valveClose;
        private Button pumpOff;
        private Button pumpOn;
        private TextBox pumpStatus;
        private TextBox valveStatus;
        private GroupBox clockBox;
        private Button updateButton;
        private Label errorlabel;
        private Button forceCal;
        private Label label25;
        private Label errorBits;
        private Label calerrorBits;
        private Button setuart;
        private Button setbaud;
        private ComboBox uartbox;
        private Label lblmbuart;
        private Label lblmbbaud;
        private ComboBox baudbox;
        private ToolStripMenuItem saveSettingsToFileToolStripMenuItem;
        private ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        public CheckBox encryptionCheckBox { get { return cryptoOn; } }
        private Label calerrorlabel;
        private Label pumpnotcalwarning;
        private Button stopCalibration;
        private TextBox pumpCalStatus;
        private Label label26;
        private ToolStripMenuItem systemSettingsToolStripMenuItem;
        private GroupBox timedbox;
        private Button setTimed;
        private TextBox POI_o;
        private TextBox POT_o;
        private Label label7;
        private Label label8;
        private GroupBox autotrackingbox;
        private Label lblPR;
        private Button setAuto;
        private Label lblDA;
        private TextBox DR_o;
        private TextBox PR_o;
        private GroupBox calibrationbox;
        private GroupBox autovolumebox;
        private Button setAutoVol;
        private TextBox AUTOVOL;
        private Label label2;
        protected internal ToolStripStatusLabel mbstatuslabel;
        private Label timedestimate;
        private Label label13;
        private Label autovolestimate;
        private Label label4;
        private Label autotrackestimate;
        private Label label12;
        private Button cleariplist;
        protected internal CheckBox TCPbox;
        private ToolStripMenuItem zeroTotalVolumeToolStripMenuItem;
        private ToolStripMenuItem clearInjectionErrorsToolStripMenuItem;
        private ToolStripMenuItem zeroDigitalInputCountsToolStripMenuItem;
        private ToolStripMenuItem hourlyVolumeLogToolStripMenuItem;
        private ToolStripMenuItem calibrationWizardToolStripMenuItem;
        private GroupBox cryptoBox;
        private TextBox cryptoKey;
        private Button cryptoSet;
        private Label cryptoDesc;
        private CheckBox cryptoOn;
        private ToolStripMenuItem cryptoAP;
        private Label cryptoHelp;
        private ToolStripTextBox bootloaderUpdateAvailable;
        private CheckBox cbUseMmcf;

        #endregion

        /// <summary>
        /// Builds the form with no open connection: data slots, port list, child forms and a new
        /// log are created and the controls are locked. A non-null port only preselects serial mode
        /// and that port name; nothing is opened here.
        /// </summary>
        public frmChemInjV2(string port) 
        {
            InitializeComponent();

            ToolkitLocale.setup(this);

            for (int i = 0; i < NUM_CONTROLLERS; i++)
            {
                this.cic_data[i] = new Chem_Inj_Data_V2();
            }
            // Read before any TCP-mode resize, so it holds the unscaled width.
            comListFull = this.mbcomList.Size;
            this.mbconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.mbconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            this.reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            this.reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            this.fillcombox();
            lockButtons();
            // Both transports exist from here on; the methods below test serialPort.IsOpen and
            // dereference tcpSocket without null checks on serialPort.
            serialPort = new System.IO.Ports.SerialPort();
            tcpSocket = new System.Net.Sockets.TcpClient();

            this.debug = new frmDebug_ChemInj(this);
            this.calibrate = new frmChemInjV2Calibrate(this);
            this.hourlyVolume = new frmChemInjV2_hourly(this);
            this.nfm = new frmNodeFileManager(this);

            // The yyyyMMdd_HHmmss stamp gives each form instance its own log file, unique to the
            // second, in frmMain.LogsDir.
            this.ChemInjlog = new Logger("CHEM_INJ_CONTR_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            this.ChemInjlog.Open();

            frmMain.convertListViewtoSetting(ref reportlist);

            // A null port keeps whatever mode and text the designer and fillcombox left.
            if (port != null)
            {
                TCPbox.Checked = false;
                mbcomList.Text = port;
            }
            lockButtons();
        }

        public void convertReportListFormatForV2_pre_r27()
        {
            // Acts only when the list has at least 23 items. Items are removed from index 22 down
            // to 19, so each removal leaves the lower indices still to be removed unchanged;
            // removing 19 first would shift the others down.
            if (22 < reportlist.Items.Count)
            {
                reportlist.Items[22].Remove();
                reportlist.Items[21].Remove();
                reportlist.Items[20].Remove();
                reportlist.Items[19].Remove();
            }
        }

        public void launchSerialChemInjV2(string com)
        {
            // Closes any current connection first, so calling this while connected switches ports
            // instead of leaving two transports open.
            mbcloseButton_Click(this, new EventArgs());
            this.TCPbox.Checked = false;
            this.mbcomList.Text = com;
            this.mbopenButton_Click(this, new EventArgs());
            this.Update();
        }

        public void launchEthernetChemInjV2(string ip)
        {
            // The address may omit the port; the open handler then uses 10002 and rewrites the box
            // text to address:10002.
            mbcloseButton_Click(this, new EventArgs());
            this.TCPbox.Checked = true;
            this.mbcomList.Text = ip;
            this.mbopenButton_Click(this, new EventArgs());
            this.Update();
        }
        private void fillcombox()
        {
            // Port names from frmMain.GetPortNames are sorted with ComboBoxComparer(true) before
            // display. With no ports the list is left empty and nothing is selected.
            ArrayList activePortList = new ArrayList();

            foreach (string portName in frmMain.GetPortNames())
            {
                activePortList.Add(portName);
            }
            ComboBoxComparer comparer = new ComboBoxComparer(true);
            activePortList.Sort(comparer);
            mbcomList.Items.Clear();
            mbcomList.Items.AddRange(activePortList.ToArray());
            if (mbcomList.Items.Count > 0)
            {
                mbcomList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// In TCP mode the box text is parsed as host:port, and the socket connects synchronously
        /// with an 8 second limit. In serial mode the text must begin with "COM" (case-sensitive).
        /// On success either branch disables the connection controls, unlocks the rest, starts the
        /// reader thread and then calls mbconnect_Click.
        /// </summary>
        private void mbopenButton_Click(object sender, EventArgs e)
        {
            if (TCPbox.Checked)
            {
                mbcomList.Text = mbcomList.Text.Trim();
                if (string.IsNullOrEmpty(mbcomList.Text)) return;
                string[] ipline = mbcomList.Text.Split(':');
                if (ipline.Length <= 0)
                {
                    mbstatuslabel.Text = "Invalid IP address or port. Must be entered as hostname:port or IPaddress:port";
                    return;
                }
                this.ip = ipline[0].Trim();
                if (ipline.Length > 1)
                {
                    if (!ushort.TryParse(ipline[1], out this.port))
                    {
                        mbstatuslabel.Text = "Invalid port. Must be 1 - 65535";
                        return;
                    }
                }
                else
                {
                    this.port = 10002;
                    mbcomList.Text = ip + ":10002";
                }
                try
                {
                    // Keep-alive is set on the fresh socket before connecting.
                    tcpSocket.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.KeepAlive, true);
                    mbcomStatus.Text = "Connecting to " + ip + ":" + port.ToString();
                    this.Update();
                    // Blocks the UI thread for up to 8000 ms. On timeout the wait simply returns,
                    // and success is judged only by tcpSocket.Connected below.
                    tcpSocket.BeginConnect(ip, port, null, null).AsyncWaitHandle.WaitOne(8000);
                    if (tcpSocket.Connected)
                    {
                        //remember last successful IP:port connection
                        if (Properties.Settings.Default.storedIPandPorts == null)
                        {
                            // A successful address is stored once: a null collection is created
                            // with it, and an existing collection gains it only when the exact
                            // trimmed text is absent, so reconnecting to the same address adds no
                            // duplicate.
                            Properties.Settings.Default.storedIPandPorts = new System.Collections.Specialized.StringCollection();
                            Properties.Settings.Default.storedIPandPorts.Add(mbcomList.Text.Trim());
                            Properties.Settings.Default.Save();
                            mbcomList.Items.Add(mbcomList.Text.Trim());
                        }
                        else if (!Properties.Settings.Default.storedIPandPorts.Contains(mbcomList.Text.Trim()))
                        {
                            Properties.Settings.Default.storedIPandPorts.Add(mbcomList.Text.Trim());
                            Properties.Settings.Default.Save();
                            mbcomList.Items.Add(mbcomList.Text.Trim());
                        }
                        // The flags are set before the reader starts, because TcpReader loops only
                        // while tcpReaderEnabled is true and SendData routes to TCP only while
                        // tcpSocketOpened is true.
                        this.tcpSocketOpened = true;
                        this.tcpSocketPollStatus = true;
                        updateComStatus("Connected to " + ip + ":" + port.ToString());
                        TCPbox.Enabled = false;
                        mbcloseButton.Enabled = true;
                        mbopenButton.Enabled = false;
                        mbrefreshButton.Enabled = false;
                        offlineButton.Enabled = false;
                        unlockButtons();
                        tcpReaderEnabled = true;
                        reader = new Thread(TcpReader);
                        reader.IsBackground = true;
                        reader.Start();
                        // Called only after the reader thread is running, so any reply that
                        // arrives afterwards is collected and parsed.
                        mbconnect_Click(this, new EventArgs());
                    }
                    else
                    {
                        this.tcpSocketOpened = false;
                        this.tcpSocketPollStatus = false;
                        // A closed TcpClient cannot connect again, so a fresh one replaces it for
                        // the next attempt.
                        tcpSocket.Close();
                        tcpSocket = new System.Net.Sockets.TcpClient();
                        updateComStatus("Failed connecting to " + ip);
                    }
                }
                catch (Exception) { mbcomStatus.Text = "Failed Connecting to " + ip; }
            }
            else if (mbcomList.Text.StartsWith("COM"))
            {
                // Line settings are 9600 baud, 8 data bits, no parity, one stop bit, no handshake,
                // with RTS raised and DTR low. The 1 ms read timeout matters little, because
                // SerialReader reads only while BytesToRead is positive.
                serialPort.PortName = mbcomList.Text;
                serialPort.BaudRate = 9600;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = Handshake.None;
                serialPort.DtrEnable = false;
                serialPort.RtsEnable = true;
                serialPort.ReadTimeout = 1;
                try
                {
                    serialPort.Open();
                    mbcomStatus.Text = serialPort.PortName + " Open";
                    TCPbox.Enabled = false;
                    mbcloseButton.Enabled = true;
                    mbopenButton.Enabled = false;
                    mbrefreshButton.Enabled = false;
                    offlineButton.Enabled = false;
                    unlockButtons();
                    serialReaderEnabled = true;
                    reader = new Thread(SerialReader);
                    reader.IsBackground = true;
                    reader.Start();
                    mbconnect_Click(this, new EventArgs());
                }
                catch (Exception) { mbcomStatus.Text = "Failed to Open " + serialPort.PortName; }
            }
            else
            {
                mbcomStatus.Text = "No COM port selected";
            }
        }

        /// <summary>
        /// Returns true only when a new connection is made. It returns false when a reconnect is
        /// already running, when no TCP session is open, when the link is not marked paused, or
        /// when the attempt fails. On failure tcpSocketOpened stays true and a message box is
        /// shown, so the next SendData tries again. The running TcpReader picks up the replaced
        /// tcpSocket field on its next pass.
        /// </summary>
        public bool tcpReconnect()
        {
            if (tcpReconnecting)
            {
                return false;
            }
            if (tcpSocketOpened && !tcpSocketPollStatus)
            {
                if (tcpSocket.Connected && tcpSocket.Client != null)
                {
                    // The stream is closed only while the socket reports a connection; GetStream
                    // on an unconnected client throws.
                    tcpSocket.GetStream().Close();
                }
                tcpSocket.Close();
                tcpSocket = new System.Net.Sockets.TcpClient();
                try
                {
                    tcpReconnecting = true;
                    tcpSocket.Client.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.KeepAlive, true);
                    updateComStatus("Reconnecting to " + ip + ":" + port.ToString());
                    this.Update();
                    tcpSocket.BeginConnect(ip, port, null, null).AsyncWaitHandle.WaitOne(8000);
                    if (tcpSocket.Connected)
                    {
                        // The flag is cleared on every exit path after it was set: here on
                        // success, and after the message box on both failure paths.
                        tcpReconnecting = false;
                        this.tcpSocketOpened = true;
                        this.tcpSocketPollStatus = true;
                        updateComStatus("Connected to " + ip + ":" + port.ToString());
                        return true;
                    }
                    else
                    {
                        this.tcpSocketPollStatus = false;
                        tcpSocket.Close();
                        tcpSocket = new System.Net.Sockets.TcpClient();
                        updateComStatus("Failed Reconnecting to " + ip);
                        string msg = "An attempt to reconnect the TCP socket has failed. Check your internet connection.";
                        var title = "TCP Reconnect Failure";
                        var buttons = MessageBoxButtons.OK;
                        var icon = MessageBoxIcon.Error;
                        MessageBox.Show(msg, title, buttons, icon);
                        tcpReconnecting = false;
                    }
                }
                catch (Exception)
                {
                    this.tcpSocketPollStatus = false;
                    tcpSocket.Close();
                    tcpSocket = new System.Net.Sockets.TcpClient();
                    updateComStatus("Failed Reconnecting to " + ip);
                    string msg = "An attempt to reconnect the TCP socket has failed. Check your internet connection.";
                    var title = "TCP Reconnect Failure";
                    var buttons = MessageBoxButtons.OK;
                    var icon = MessageBoxIcon.Error;
                    MessageBox.Show(msg, title, buttons, icon);
                    tcpReconnecting = false;
                }
            }
            return false;
        }

        private void updateComStatus(string sts)
        {
            // Safe to call from the reader threads: the check skips a disposed form, and Invoke
            // replays the call on the UI thread, which then passes the second test and sets the
            // text.
            if (!this.IsDisposed)
            {
                if (this.InvokeRequired)
                {
                    //We're not in the UI thread, so we need to call Invoke
                    this.Invoke(new StringDelegate(updateComStatus), new Object[] { sts });
                    return;
                }
                mbcomStatus.Text = sts;
            }
        }

        /// <summary>
        /// Runs only while no serial or TCP connection is open, so toggling during a session
        /// changes nothing. TCP mode widens the box, lists the stored addresses and shows the clear
        /// button. Serial mode restores the width and relists the ports. Either way the choice is
        /// saved in lastGWConnectionTCP.
        /// </summary>
        private void TCPbox_CheckStateChanged(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && !tcpSocketOpened)
            {
                if (TCPbox.Checked)
                {
                    mbcomSelect.Text = "IP Addr:Port";
                    mbcomStatus.Text = "No TCP Connection Open";
                    mbrefreshButton.Visible = false;
                    cleariplist.Visible = true;
                    mbcomList.Size = new Size((int)(comListFull.Width * TCP_scale), comListFull.Height);
                    mbcomList.Text = "";
                    mbcomList.Items.Clear();
                    if (Properties.Settings.Default.storedIPandPorts != null)
                    {
                        foreach (string value in Properties.Settings.Default.storedIPandPorts)
                        {
                            mbcomList.Items.Add(value);
                        }
                    }
                    else
                    {
                        // When nothing is stored yet, an empty collection is created so the open
                        // handler's Contains check has something to test; the Save below persists
                        // it.
                        Properties.Settings.Default.storedIPandPorts = new System.Collections.Specialized.StringCollection();
                    }
                    //remember last connection type
                    Properties.Settings.Default.lastGWConnectionTCP = true;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    mbrefreshButton.Visible = true;
                    cleariplist.Visible = false;
                    mbcomList.Size = new Size(comListFull.Width, comListFull.Height);
                    this.fillcombox();
                    mbcomSelect.Text = "COM Port:";
                    mbcomStatus.Text = "No COM Port Open";
                    //remember last connection type
                    Properties.Settings.Default.lastGWConnectionTCP = false;
                    Properties.Settings.Default.Save();
                }
            }
        }

        private void mbrefreshButton_Click(object sender, EventArgs e)
        {
            // COM ports are listed only in serial mode; in TCP mode the list holds stored
            // addresses instead.
            if (!TCPbox.Checked)
            {
                this.fillcombox();
            }
        }

        private void mbcloseButton_Click(object sender, EventArgs e)
        {
            // The reader flags are cleared first. DoEvents then pumps pending UI messages,
            // including any line a reader thread is waiting to hand over through Invoke, before
            // the transport is closed under it.
            serialReaderEnabled = false;
            tcpReaderEnabled = false;
            Application.DoEvents();
            if (serialPort.IsOpen)
            {
                mbcomStatus.Text = serialPort.PortName + " Closed";
                serialPort.Close();
            }
            else if(tcpSocket != null)
            {
                this.tcpSocketOpened = false;
                this.tcpSocketPollStatus = false;
                if (tcpSocket.Connected && tcpSocket.Client != null)
                {
                    tcpSocket.GetStream().Close();
                }
                tcpSocket.Close();
                tcpSocket = new System.Net.Sockets.TcpClient();
                mbcomStatus.Text = "Connection Closed";
            }
            TCPbox.Enabled = true;
            this.mbopenButton.Enabled = true;
            this.mbrefreshButton.Enabled = true;
            this.mbcloseButton.Enabled = false;
            this.offlineButton.Enabled = true;
            lockButtons();
            cleariplist.Enabled = true;
            mbstatuslabel.Text = "Not Connected";
        }

        private void offlineButton_Click(object sender, EventArgs e)
        {
            // The button text is the mode state. "Offline" unlocks the controls with no connection
            // and disables the connection controls. The other path re-runs
            // TCPbox_CheckStateChanged to restore the box contents and labels, and then locks the
            // controls again.
            if (offlineButton.Text == "Offline")
            {
                offlineButton.Text = "Online";
                mbcomStatus.Text = "Offline Mode";
                this.mbcomList.Enabled = this.mbopenButton.Enabled = this.mbrefreshButton.Enabled = this.mbcloseButton.Enabled = this.TCPbox.Enabled = false;
                unlockButtons();
            }
            else
            {
                offlineButton.Text = "Offline";
                TCPbox_CheckStateChanged(this, new EventArgs());
                this.mbcomList.Enabled = this.mbopenButton.Enabled = this.mbrefreshButton.Enabled = this.TCPbox.Enabled = true;
                mbcloseButton.Enabled = false;
                lockButtons();
            }
        }

        public void SendString(string s)
        {
            // Each command is UTF-8 text ending in a carriage return, with no line feed. On serial
            // the call waits, pumping UI messages, until the output buffer drains. On TCP it
            // returns right after the write.
            if (serialPort.IsOpen)
            {
                Byte[] outBytes = new UTF8Encoding().GetBytes(s + "\r");
                SendData(outBytes);
                while (serialPort.BytesToWrite > 0)
                {
                    Application.DoEvents();
                }
            }
            else if (tcpSocketOpened)
            {
                Byte[] outBytes = new UTF8Encoding().GetBytes(s + "\r");
                SendData(outBytes);
            }
        }


        public void SendData(byte[] data)
        {
            // Serial takes precedence whenever it is open. On TCP a paused link
            // (tcpSocketPollStatus false) triggers tcpReconnect first. If that fails, or the write
            // throws, the data is dropped without notice.
            if (serialPort.IsOpen)
            {
                serialPort.Write(data, 0, data.Length);
            }
            else if (tcpSocketOpened)
            {
                if (tcpSocketPollStatus || tcpReconnect())
                {
                    try
                    {
                        tcpSocket.GetStream().Write(data, 0, data.Length);
                    }
                    catch { }
                }
            }
        }


        /// <summary>
        /// Reads one byte at a time and casts each to char, so any multi-byte UTF-8 character
        /// arrives as separate chars. A line ends at and includes the line feed (0x0a), and any
        /// carriage return stays in the text. A partial line is kept in s across polling passes.
        /// Each complete line is invoked first to terminal_print and then to StringParser, in that
        /// order, on the UI thread. Exceptions are swallowed and the loop sleeps 1 ms between
        /// passes.
        /// </summary>
        private void SerialReader()
        {
            StringBuilder s = new StringBuilder();
            while (serialReaderEnabled)
            {
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        int c = serialPort.ReadByte();
                        if (c != -1)
                        {
                            s.Append((char)c);
                            if (c == 0x0a)
                            {
                                string str = s.ToString();
                                str = StripEscapeSequences(str);
                                this.Invoke(new StringDelegate(terminal_print), new Object[] { str });
                                this.Invoke(new StringDelegate(StringParser), new Object[] { str });
                                s = new StringBuilder();
                            }
                        }
                    }
                }
                catch { }
                Thread.Sleep(1);
            }
        }


        private void TcpReader()
        {
            StringBuilder s = new StringBuilder();
            while (tcpReaderEnabled)
            {
                try
                {
                    if (tcpSocket.Connected)
                    {
                        // Poll(0, SelectRead) is true when data is waiting or when the peer has
                        // closed the connection. The link counts as alive when Poll is false
                        // (idle) or when bytes are available. Poll true with 0 bytes available
                        // means the peer closed, which falls to the "Connection Paused" branch and
                        // leaves tcpSocketPollStatus false for SendData to reconnect.
                        if (!tcpSocket.Client.Poll(0, System.Net.Sockets.SelectMode.SelectRead) || tcpSocket.Client.Available != 0)
                        {
                            // "Connected" is reported only on the transition out of a paused
                            // state, not on every pass.
                            if (!tcpSocketPollStatus)
                            {
                                updateComStatus("Connected to " + ip + ":" + port.ToString());
                            }
                            tcpSocketPollStatus = true;
                            while (tcpSocket.Available > 0)
                            {
                                // Lines are framed the same way as in SerialReader. The partial
                                // line in s survives a pause and reconnect, so bytes from before
                                // and after the break can join into one line.
                                int c = tcpSocket.GetStream().ReadByte();
                                if (c != -1)
                                {
                                    s.Append((char)c);
                                    if (c == 0x0a)
                                    {
                                        string str = s.ToString();
                                        str = StripEscapeSequences(str);
                                        this.Invoke(new StringDelegate(terminal_print), new Object[] { str });
                                        this.Invoke(new StringDelegate(StringParser), new Object[] { str });
                                        s = new StringBuilder();
                                    }
                                }
                            }
                        }
                        else if (tcpSocketPollStatus)
                        {
                            tcpSocketPollStatus = false;
                            updateComStatus("Connection Paused");
                        }
                    }
                    else if (tcpSocketPollStatus)
                    {
                        tcpSocketPollStatus = false;
                        updateComStatus("Connection Paused");
                    }
                }
                catch { }
                Thread.Sleep(1);
            }
        }


        private static string StripEscapeSequences(string str)
        {
            int i;
            while ((i = str.IndexOf("\x1B[", StringComparison.Ordinal)) >= 0)
            {
                // Removes each ESC [ sequence: parameter and intermediate bytes 0x20–0x3F, then
                // one final byte 0x40–0x7E. For "\x1B[1;32mOK\n": i = 0 and j starts at 2; "1;32"
                // is skipped to j = 6; 'm' (0x6D) is final, giving j = 7; 7 chars are removed,
                // leaving "OK\n". A sequence cut off at the string's end is removed to the end.
                // Each pass removes at least the two-char introducer, so the loop ends.
                int j = i + 2;
                while (j < str.Length && str[j] >= 0x20 && str[j] <= 0x3F) j++;
                if (j < str.Length && str[j] >= 0x40 && str[j] <= 0x7E) j++;
                str = str.Remove(i, j - i);
            }
            return str;
        }


        private void terminal_print(string s)
        {
            // Each line goes to the debug terminal, and also to the session log while that log is
            // open.
            debug.debugterminal.AppendText(s);
            if (this.ChemInjlog != null && ChemInjlog.isOpen)
            {
                ChemInjlog.AppendToLog(s, true);
            }
        }


        private void setVersionDependentFlags()
        {
            // The engineering revision is added as ten-thousandths: version 0.24 with revision 5
            // gives 0.2405, which passes the "> 0.24" test below, while revision 0 leaves 0.24 and
            // fails it. The same combined value is passed to the mainboard update check.
            decimal testVersion = curAPversion + (curEngrRevison != 0 ? curEngrRevison/10000 : 0);

            if (frmMain.checkforMainboardUpdate("Chemical_Injection_V2", testVersion, false))
            {
                updateAvailable.Visible = true;
            }
            else
            {
                updateAvailable.Visible = false;
            }
            
            // Hourly logging needs 0.14 or later, and the flag is reset for lower versions, so
            // reconnecting to older firmware clears it.
            if (testVersion >= (decimal)0.14)
            {
                hourly_log_supported = true;
            }
            else
            {
                hourly_log_supported = false;
            }
            if (testVersion < (decimal)0.1)
            {
                // Below 0.1 encryption is turned off, and the checkbox is disabled and unchecked.
                // Higher versions leave these as they were.
                encryption_supported = cryptoOn.Enabled = cryptoOn.Checked = false;
            }
            if (testVersion > (decimal)0.24)
            {
                // Only enabled here; nothing in this method disables it again for a lower version.
                cbUseMmcf.Enabled = true;//this will let us update the UI to reflect the current state of the CIC unit.
            }
            if (testVersion >= 1.27M)
            {
                rev_27_features_supported = true;
            }
            else
            {
                rev_27_features_supported = false;
            }
            // sffs_supported is only ever set to true here, and only when the stored setting is
            // true.
            if (Properties.Settings.Default.unlockedFenleTecDev)
            {
                sffs_supported = true;
            }
        }
    }
}
