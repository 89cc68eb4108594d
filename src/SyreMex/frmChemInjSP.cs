/*
 * A form that talks to a controller device over either a serial COM port or a TCP socket. Opening
 * a connection configures the chosen transport, unlocks the controls, starts a background reader
 * and then calls mbconnect_Click. Closing clears the reader flags, releases the transport and
 * locks the controls again. Each reader collects bytes into lines ending in '\n', strips escape
 * sequences and hands every line to the UI thread for terminal_print, then StringParser. Sends go
 * to the serial port when it is open, otherwise to TCP, reconnecting first when the reader has
 * marked the link paused.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Text;
using SyreMex;

namespace SyreMex
{
    public partial class frmChemInjSP : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
    {
        /// <summary>
        /// Sizes cic_data, and the constructor fills one slot per controller, so with a value of 1
        /// only index 0 exists.
        /// </summary>
        public const int NUM_CONTROLLERS = 1;
        private Logger ChemInjlog;
        public SerialPort serialPort;//declare a variable of type serial port, which can either be USB over Serial or BlueTooth
        public TcpClient tcpSocket;
        private string ip;
        private ushort port;
        /// <summary>
        /// Loop condition of SerialReader. It is set true just before the thread starts, and
        /// mbcloseButton_Click clears it so the thread ends after its current pass.
        /// </summary>
        private bool serialReaderEnabled;
        /// <summary>
        /// Set only after a TCP connect succeeds. SendString and SendData use it to pick TCP when
        /// the serial port is not open, and tcpReconnect does nothing unless it is true.
        /// </summary>
        public bool tcpSocketOpened;
        /// <summary>
        /// True while TcpReader sees the link as live. The reader clears it when the socket reports
        /// closed, and the next SendData then calls tcpReconnect before writing.
        /// </summary>
        private bool tcpSocketPollStatus;
        /// <summary>
        /// Re-entry guard: while a reconnect attempt is running, another call to tcpReconnect
        /// returns false at once.
        /// </summary>
        private bool tcpReconnecting;
        private bool tcpReaderEnabled;
        /// <summary>
        /// Holds the reader thread started by the most recent open; a new Thread object is created
        /// on every successful open.
        /// </summary>
        private Thread reader;
        private frmDebug_ChemInj debug;
        private frmSettingsSave saveSettings;
        private frmSettingsLoad loadSettings;
        private frmNodeFileManager nfm;
        private frmRebootWarning rebootWarning;
        public SerialCommand curCommand;
        public int curController;//0:Controller1, 1:Controller2, 2:Controller3
        public Chem_Inj_Data_SP[] cic_data = new Chem_Inj_Data_SP[NUM_CONTROLLERS];
        private Chem_Inj_Data_SP.CIC_TYPE curType;
        private Chem_Inj_Data_SP.CIC_PUMP_TYPE curPumpType;
        private decimal curAPversion = 0.0M;
        private decimal curRADIOversion = 0.0M;
        private bool radio_detected = true;
        private bool radio_bootload_supported = true;
        private bool encryption_supported = true;
        private bool radio_corpID_supported = false;
        private bool range_mode_supported = false;
        private bool sffs_supported = false;
        public bool hourly_log_supported = false;
        /// <summary>
        /// Width factor for the port box in TCP mode, to fit "host:port" text. For example, a
        /// stored width of 100 becomes (int)(100 * 1.6087) = 160.
        /// </summary>
        private decimal TCP_scale = 1.6087M;
        private int corporateID;
        private string passphrase;
        public CheckBox encryptionCheckBox { get { return cryptoOn; } }
        public ToolStripMenuItem websiteMenuStrip { get { return fenleTecWebsiteToolStripMenuItem; } }
        /// <summary>
        /// Static, so it is shared by every instance of this form. The constructor captures it from
        /// the designer size before TCP mode widens the box, and serial mode restores it.
        /// </summary>
        private static Size comListFull;
        private DateTime cmdEnd;
        private int bootloader_version;

        private IContainer components;
        private GroupBox calibrationbox;
        private Label label3;
        private Label label6;
        private Button forceCal;
        private Label PUMPCONST_o;
        private Label LASTCALTIME_o;
        private Button setContrHr;
        private GroupBox timedbox;
        private Label timedestimate;
        private Label label13;
        private Button setTimed;
        private TextBox POI_o;
        private TextBox POT_o;
        private Label label7;
        private Label label8;
        private GroupBox autovolumebox;
        private Label autovolestimate;
        private Label label4;
        private Button setAutoVol;
        private TextBox AUTOVOL;
        private Label label2;
        private Button setMode;
        private Label cryptoDesc;
        private DateTimePicker contractHour_o;
        private GroupBox cicparams_o;
        private Label label5;
        private ComboBox mode_o;
        private Label label16;
        private Button updateButton;
        private Label cicreglabel;
        private GroupBox reportedvaluesbox;
        private ListView reportlist;
        private ColumnHeader reportaddr;
        private ColumnHeader reportfield;
        private ColumnHeader reportvalue;
        protected internal ToolStripStatusLabel mbstatuslabel;
        private StatusStrip mbstatus;
        private DateTimePicker clockselect;
        private Button syncClockwithPC;
        private Label errorBits;
        private Button valveOpen;
        private Button valveClose;
        private Button pumpOff;
        private GroupBox cryptoBox;
        private Label cryptoHelp;
        private TextBox cryptoKey;
        private Button cryptoSet;
        private CheckBox cryptoOn;
        private Label pumpnotcalwarning;
        private Label calerrorlabel;
        private Label calerrorBits;
        private Label label26;
        private Label errorlabel;
        private TextBox pumpCalStatus;
        private GroupBox clockBox;
        private Label label25;
        private Button setClock;
        private Label label40;
        private Button readClock;
        private Button pumpOn;
        private TextBox pumpStatus;
        private Label lblvalvecontrol;
        private Label lblpumpcontrol;
        private Button stopCalibration;
        private GroupBox manualBox;
        private TextBox valveStatus;
        private Label autotrackestimate;
        private Label label12;
        private Label label9;
        private Button setAuto;
        private Label label10;
        private TextBox DR_o;
        private TextBox PR_o;
        private GroupBox autotrackingbox;
        private ColumnHeader Value;
        private ToolStripMenuItem zeroTotalVolumeToolStripMenuItem;
        private ToolStripMenuItem zeroDigitalInputCountsToolStripMenuItem;
        private ToolStripMenuItem clearInjectionErrorsToolStripMenuItem;
        private ToolStripMenuItem hourlyVolumeLogToolStripMenuItem;
        private ToolStripMenuItem calibrationWizardToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        private ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private ToolStripMenuItem debugTerminalToolStripMenuItem;
        private GroupBox mbsettingsbox;
        private Button setuart;
        private Button setbaud;
        private ComboBox uartbox;
        private Label lblmbuart;
        private Label lblmbbaud;
        private ComboBox baudbox;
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
        private ListView mbconfiglist;
        private ColumnHeader Field;
        private Button mbconnect;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private GroupBox mbcomBox;
        private Button cleariplist;
        protected internal CheckBox TCPbox;
        private Button offlineButton;
        private TextBox mbcomStatus;
        private Button mbcloseButton;
        private Button mbrefreshButton;
        private ComboBox mbcomList;
        private Label mbcomSelect;
        private Button mbopenButton;
        private ToolStripTextBox updateAvailable;
        private ToolStripTextBox bootloaderUpdateAvailable;
        private ToolStripTextBox radioupdateAvailable;
        private ToolStripTextBox radioWarning;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveSettingsToFileToolStripMenuItem;
        private ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem upgradeRadioFirmwareToolStripMenuItem;
        private ToolStripTextBox status;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem systemSettingsToolStripMenuItem;
        private ToolStripMenuItem cryptoAP;
        private ToolStripMenuItem updatesToolStripMenuItem;
        private ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        private MenuStrip menuStrip1;
        private MenuStrip mbmenustrip;
        protected internal TextBox KFACTOR;
        private Label kfactorlabel;
        private Button setKfactor;

        public frmChemInjSP(string port)
        {
            // Must run first, because every later step reads or changes designer-created controls.
            InitializeComponent();
			ToolkitLocale.setup(this);
            
            // Each controller slot gets its own data object, so cic_data has no null entries after
            // construction.
            for (int i = 0; i < NUM_CONTROLLERS; i++)
            {
                cic_data[i] = new Chem_Inj_Data_SP();
            }
            //--fill combo box at the top with COM port list--//

            comListFull = mbcomList.Size;

            //resize columns
            mbconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            mbconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            // Fills the port box with sorted COM names and selects the first one, giving Open a
            // default target.
            fillcombox();//get the list of available com ports and update the mbcomList drop down list
            lockButtons();//lock all the buttons
            // Both transports are created before the checkbox change below. If TCPbox's
            // state-change handler is attached, it reads serialPort.IsOpen, and the close handler
            // also dereferences these objects.
            serialPort = new SerialPort();
            tcpSocket = new TcpClient();

            // Create debug window
            debug = new frmDebug_ChemInj(this);
            // Create node flash manager
            nfm = new frmNodeFileManager(this);
            // The file name carries the creation time in yyyyMMdd_HHmmss form, so forms created in
            // different seconds log to different files in frmMain.LogsDir.
            ChemInjlog = new Logger("CHEM_INJ_CONTR_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            ChemInjlog.Open();

            //window settings
            frmMain.convertListViewtoSetting(ref reportlist);

            // A non-null port name forces serial mode and preselects that name. Null keeps the
            // first entry chosen by fillcombox.
            if (port != null)
            {
                TCPbox.Checked = false;
                mbcomList.Text = port;
            }

            // Leaves the device controls locked until a connection opens or offline mode is
            // chosen.
            lockButtons();

        }
        /// <summary>
        /// Closes whatever is open, forces serial mode and then runs the same open path as the Open
        /// button. Update repaints at once so the new status shows before returning.
        /// </summary>
        public void launchSerialChemInjSP(string com)
        {
            mbcloseButton_Click(this, new EventArgs());
            TCPbox.Checked = false;
            mbcomList.Text = com;
            mbopenButton_Click(this, new EventArgs());
            Update();

        }
        /// <summary>
        /// Same sequence as the serial launcher but in TCP mode. The text may be "host" or
        /// "host:port"; the open handler supplies the default port when it is missing.
        /// </summary>
        public void launchEthernetChemInjSP(string ip)
        {
            mbcloseButton_Click(this, new EventArgs());
            TCPbox.Checked = true;
            mbcomList.Text = ip;
            mbopenButton_Click(this, new EventArgs());
            Update();

        }


        private void fillcombox()
        {
            ArrayList comlist = new ArrayList();

            // The argument passed to ComboBoxComparer selects its COM-port ordering, so names are
            // sorted by that comparer's rule rather than as plain strings.
            foreach (string x in frmMain.GetPortNames())
            {
                comlist.Add(x);
            }

            ComboBoxComparer bcc = new ComboBoxComparer(true);//true because it is a com port
            comlist.Sort(bcc);//sort all this

            mbcomList.Items.Clear();//remove all the currently existing items

            mbcomList.Items.AddRange(comlist.ToArray());//add all items

            if (mbcomList.Items.Count > 0)
            {
                // On an empty port list nothing is selected, and the open handler then reports
                // that no COM port was selected unless the text already starts with "COM".
                mbcomList.SelectedIndex = 0;
            }
        }

        private void mbopenButton_Click(object sender, EventArgs e)
        {

            // In TCP mode the box text is an endpoint; otherwise it is a COM port name.
            if (TCPbox.Checked)
            {
                mbcomList.Text = mbcomList.Text.Trim();
                if (string.IsNullOrEmpty(mbcomList.Text))
                {
                    // Blank input is ignored silently, with no status message.
                    return;
                }

                // Splits "host:502" into "host" and "502". A text without a colon gives one
                // element, which takes the default-port branch.
                string[] comp = mbcomList.Text.Split(new char[] { ':' });
                if (comp.Length == 0)
                {
                    mbstatuslabel.Text = "Invalid IP address or port. Must be entered as hostname:port or IPaddress:port";
                    return;
                }

                ip = comp[0].Trim();
                string portstr;
                if (comp.Length > 1)
                {
                    portstr = comp[1];
                }
                else//default to 10002
                {
                    // The box text is rewritten with the default port, so the endpoint stored
                    // after a successful connect always includes a port.
                    portstr = "10002";
                    mbcomList.Text = ip + ":10002";
                }


                // ushort parsing accepts 0 through 65535. Text such as "70000" or "abc" fails and
                // only sets the status message.
                if (ushort.TryParse(portstr, out port))//parse was successful
                {
                    try
                    {
                        // Keep-alive is set on the underlying socket before connecting.
                        tcpSocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                        mbcomStatus.Text = "Connecting to " + ip + ":" + port;
                        Update();
                        // Blocks the UI thread for up to 8000 ms while the connect completes. A
                        // timeout is not an exception; it simply leaves Connected false for the
                        // check below.
                        tcpSocket.BeginConnect(ip, port, null, null).AsyncWaitHandle.WaitOne(8000);//wait 8 seconds to connect
                        if (tcpSocket.Connected == true)
                        {
                            // Successful endpoints are persisted to user settings once each,
                            // matched by exact trimmed text, and added to the drop-down so they
                            // can be picked next time.
                            if (Properties.Settings.Default.storedIPandPorts == null)
                            {
                                Properties.Settings.Default.storedIPandPorts = new System.Collections.Specialized.StringCollection();
                                Properties.Settings.Default.storedIPandPorts.Add(mbcomList.Text.Trim());
                                Properties.Settings.Default.Save();
                                mbcomList.Items.Add(mbcomList.Text.Trim());
                            }
                            else
                            {
                                if (!Properties.Settings.Default.storedIPandPorts.Contains(mbcomList.Text.Trim()))
                                {
                                    Properties.Settings.Default.storedIPandPorts.Add(mbcomList.Text.Trim());
                                    Properties.Settings.Default.Save();
                                    mbcomList.Items.Add(mbcomList.Text.Trim());
                                }
                            }
                            // Flags are set before the reader starts. TcpReader exits at once if
                            // tcpReaderEnabled is false, and SendData needs tcpSocketOpened to
                            // route to TCP.
                            tcpSocketOpened = true;
                            tcpSocketPollStatus = true;
                            updateComStatus("Connected to " + ip + ":" + port);
                            TCPbox.Enabled = false;
                            mbcloseButton.Enabled = true;
                            mbopenButton.Enabled = false;
                            mbrefreshButton.Enabled = false;
                            offlineButton.Enabled = false;
                            unlockButtons();
                            tcpReaderEnabled = true;
                            reader = new Thread(TcpReader);
                            // A background thread does not keep the process alive when the forms
                            // close.
                            reader.IsBackground = true;
                            reader.Start();

                            // Called after the reader is running, so replies to whatever this
                            // handler sends are read and parsed.
                            mbconnect_Click(this, new EventArgs());
                        }
                        else
                        {
                            tcpSocketOpened = false;
                            tcpSocketPollStatus = false;
                            // A closed TcpClient cannot connect again, so a fresh one replaces it
                            // for the next attempt.
                            tcpSocket.Close();
                            tcpSocket = new TcpClient();
                            updateComStatus("Failed connecting to " + ip);
                        }
                    }
                    catch (Exception)
                    {
                        // Exceptions from the socket option or connect calls, such as a host name
                        // that cannot be resolved, end up here with only a status message.
                        mbcomStatus.Text = "Failed Connecting to " + ip;
                    }
                }
                else
                {
                    mbstatuslabel.Text = "Invalid port. Must be 1 - 65535";
                    return;
                }
            }

            //selected port starts with COM
            else if (mbcomList.Text.StartsWith("COM"))
            {
                // Fixed line settings: 9600 baud, 8 data bits, no parity, one stop bit, no
                // handshake, with RTS raised and DTR low.
                serialPort.PortName = mbcomList.Text;
                serialPort.BaudRate = 9600;
                serialPort.Parity = System.IO.Ports.Parity.None;
                serialPort.StopBits = System.IO.Ports.StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = System.IO.Ports.Handshake.None;
                serialPort.DtrEnable = false;
                serialPort.RtsEnable = true;

                // A 1 ms read timeout. SerialReader checks BytesToRead before each ReadByte, and
                // any timeout exception is swallowed by its catch.
                serialPort.ReadTimeout = 1;

                try
                {
                    // Throws if the port is missing or already in use; the catch below turns that
                    // into a status message and leaves the controls locked.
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
                catch (Exception)
                {
                    mbcomStatus.Text = "Failed to Open " + serialPort.PortName;
                }

            }
            else
            {
                // Reached when TCP mode is off and the text does not start with "COM".
                mbcomStatus.Text = "No COM port selected";
            }
        }

        /// <summary>
        /// Returns true only when this call itself re-establishes the link. It returns false when
        /// an attempt is already running, when no TCP session was opened, when the link is still
        /// marked live, or when the attempt fails.
        /// </summary>
        public bool tcpReconnect()
        {
            if (tcpReconnecting)
            {
                return false;
            }

            if (tcpSocketOpened)
            {
                if (!tcpSocketPollStatus)
                {
                    // The stream is closed only while the client is connected, since GetStream
                    // throws on a client that is not connected.
                    if (tcpSocket.Connected && tcpSocket.Client != null)
                    {
                        tcpSocket.GetStream().Close();
                    }
                    tcpSocket.Close();
                    tcpSocket = new TcpClient();

                    try
                    {
                        // Set before any call that can throw, so a concurrent caller backs off
                        // during the whole attempt.
                        tcpReconnecting = true;
                        tcpSocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                        updateComStatus("Reconnecting to " + ip + ":" + port);
                        Update();
                        // Same 8 s bounded wait as the first connect. Because SendData calls this
                        // method, a send can block its caller for that long.
                        tcpSocket.BeginConnect(ip, port, null, null).AsyncWaitHandle.WaitOne(8000);
                        if (tcpSocket.Connected == true)
                        {
                            tcpReconnecting = false;
                            tcpSocketOpened = true;
                            tcpSocketPollStatus = true;
                            updateComStatus("Connected to " + ip + ":" + port);
                            return true;
                        }
                        else
                        {
                            // tcpSocketOpened stays true on failure, so the next send tries to
                            // reconnect again.
                            tcpSocketPollStatus = false;
                            tcpSocket.Close();
                            tcpSocket = new TcpClient();
                            updateComStatus("Failed Reconnecting to " + ip);
                            const string message =
                                    "An attempt to reconnect the TCP socket has failed. Check your internet connection.";
                            const string caption = "TCP Reconnect Failure";
                            // The modal box blocks the caller until it is dismissed, and the guard
                            // is cleared only afterwards.
                            var result = MessageBox.Show(message, caption,
                                                      MessageBoxButtons.OK,
                                                      MessageBoxIcon.Error);
                            tcpReconnecting = false;
                        }
                    }
                    catch (Exception)
                    {
                        tcpSocketPollStatus = false;
                        tcpSocket.Close();
                        tcpSocket = new TcpClient();
                        updateComStatus("Failed Reconnecting to " + ip);
                        const string message =
                            "An attempt to reconnect the TCP socket has failed. Check your internet connection.";
                        const string caption = "TCP Reconnect Failure";
                        var result = MessageBox.Show(message, caption,
                                                  MessageBoxButtons.OK,
                                                  MessageBoxIcon.Error);
                        tcpReconnecting = false;
                    }
                }
            }
            return false;
        }

        //update the status label, invoking through a delegate when needed
        private void updateComStatus(string sts)
        {
            // Don't do anything after we have called .Dispose()
            if (IsDisposed) return;

            // We're being called from a different thread - have to invoke on correct thread
            if (InvokeRequired)
            {
                // Invoke is synchronous, so a reader thread waits here until the UI thread has set
                // the text.
                Invoke(new StringDelegate(updateComStatus), new object[] { sts });
                return;
            }

            mbcomStatus.Text = sts;
        }

        private void TCPbox_CheckStateChanged(object sender, EventArgs e)//for when the user checks off the fixed ip option, we need to let them enter their own ip, so unlock the combobox
        {

            // Acts only when no connection is open. Toggling the box while connected changes the
            // checkbox but not the labels or the list.
            if ((!serialPort.IsOpen) && (!tcpSocketOpened))
            {
                if (TCPbox.Checked)
                {
                    mbcomSelect.Text = "IP Addr:Port";
                    mbcomStatus.Text = "No TCP Connection Open";
                    mbrefreshButton.Visible = false;

                    cleariplist.Visible = true;
                    // Widens the box by TCP_scale so a "host:port" endpoint fits.
                    mbcomList.Size = new Size((int)(comListFull.Width * TCP_scale), comListFull.Height);
                    // The text is cleared so a leftover COM name is not parsed as a host.
                    mbcomList.Text = "";
                    mbcomList.Items.Clear();
                    // Loads saved endpoints. A missing collection is created here and saved with
                    // the mode flag just below.
                    if (Properties.Settings.Default.storedIPandPorts != null)
                    {
                        foreach (string s in Properties.Settings.Default.storedIPandPorts)
                        {
                            mbcomList.Items.Add(s);
                        }
                    }
                    else
                    {
                        Properties.Settings.Default.storedIPandPorts = new System.Collections.Specialized.StringCollection();
                    }

                    // Remembers the last chosen transport in user settings.
                    Properties.Settings.Default.lastGWConnectionTCP = true;
                    Properties.Settings.Default.Save();
                }
                else
                {
                    mbrefreshButton.Visible = true;
                    cleariplist.Visible = false;
                    mbcomList.Size = new Size(comListFull.Width, comListFull.Height);
                    // Returns the box to its COM width and refills it with the current port names.
                    fillcombox();
                    mbcomSelect.Text = "COM Port:";
                    mbcomStatus.Text = "No COM Port Open";
                    Properties.Settings.Default.lastGWConnectionTCP = false;
                    Properties.Settings.Default.Save();
                }
            }
        }

        private void mbrefreshButton_Click(object sender, EventArgs e)
        {
            // Only COM ports are refreshed; in TCP mode the list holds saved endpoints instead.
            if (!TCPbox.Checked)
            {
                fillcombox();
            }
        }

        private void mbcloseButton_Click(object sender, EventArgs e)
        {
            // Both reader flags are cleared first so the running reader loop stops. DoEvents then
            // lets the UI thread process pending messages, including Invoke calls a reader may be
            // waiting on.
            serialReaderEnabled = false;
            tcpReaderEnabled = false;
            Application.DoEvents();


            // Serial takes priority. The TCP branch runs only when the serial port is not open,
            // and tcpSocket is always an object here because every close path replaces it with a
            // new one.
            if (serialPort.IsOpen)
            {
                mbcomStatus.Text = serialPort.PortName + " Closed";
                serialPort.Close();
            }
            else if (tcpSocket != null)
            {
                tcpSocketOpened = false;
                tcpSocketPollStatus = false;
                if (tcpSocket.Connected && tcpSocket.Client != null)
                {
                    tcpSocket.GetStream().Close();
                }
                tcpSocket.Close();
                // A fresh client is ready for the next open.
                tcpSocket = new TcpClient();
                mbcomStatus.Text = "Connection Closed";
            }

            // The controls reset the same way whichever branch ran, including when nothing was
            // open.
            TCPbox.Enabled = true;
            mbopenButton.Enabled = true;
            mbrefreshButton.Enabled = true;
            mbcloseButton.Enabled = false;
            offlineButton.Enabled = true;
            lockButtons();
            cleariplist.Enabled = true;
            mbstatuslabel.Text = "Not Connected";


        }

        private void offlineButton_Click(object sender, EventArgs e)
        {
            // The button caption holds the mode. "Offline" means it is not yet in offline mode,
            // and pressing it unlocks the controls without any connection.
            if (offlineButton.Text == "Offline")
            {
                offlineButton.Text = "Online";
                mbcomStatus.Text = "Offline Mode";

                // A chained assignment that disables the port box and all the connection buttons
                // in one statement.
                mbcomList.Enabled = mbopenButton.Enabled = mbcloseButton.Enabled = mbrefreshButton.Enabled = TCPbox.Enabled = false;
                unlockButtons();
            }
            else
            {
                offlineButton.Text = "Offline";
                // Re-runs the mode handler to restore the labels and list for the current
                // transport. Its guard passes because no connection could be opened while offline.
                TCPbox_CheckStateChanged(this, new EventArgs());
                TCPbox.Enabled = mbrefreshButton.Enabled = mbopenButton.Enabled = mbcomList.Enabled = true;
                mbcloseButton.Enabled = false;
                lockButtons();
            }
        }

        /// <summary>
        /// Appends a carriage return and encodes the text as UTF-8, so "abc" is sent as the four
        /// bytes 61 62 63 0D. When neither transport is open, nothing is sent.
        /// </summary>
        public void SendString(string s)
        {
            if (serialPort.IsOpen)
            {
                byte[] sendBytes = new UTF8Encoding().GetBytes(s + "\r");
                SendData(sendBytes);
                // On serial, the UI is kept pumping until the driver's output buffer is empty, so
                // the call returns only after the bytes have left that buffer. The TCP path
                // returns right after the write.
                while (serialPort.BytesToWrite > 0)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            else if (tcpSocketOpened)
            {
                byte[] sendBytes = new UTF8Encoding().GetBytes(s + "\r");
                SendData(sendBytes);
            }
        }

        public void SendData(byte[] data)
        {
            if (serialPort.IsOpen)
            {
                // Serial write errors are not caught here and propagate to the caller.
                serialPort.Write(data, 0, data.Length);
            }
            else if (tcpSocketOpened)
            {
                // When the reader has marked the link paused, a reconnect is tried first. If it
                // fails, this data is not sent.
                if (!tcpSocketPollStatus)
                {
                    if (!(tcpReconnect()))
                    {
                        return;
                    }
                }

                try
                {
                    // Write exceptions on the socket are ignored, so a failed write gives the
                    // caller no signal.
                    tcpSocket.GetStream().Write(data, 0, data.Length);
                }
                catch { }
            }
        }

        private void SerialReader()
        {
            // Collects bytes for the current line; the builder is replaced after each complete
            // line.
            StringBuilder c1 = new StringBuilder();
            while (serialReaderEnabled)
            {
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        int c = serialPort.ReadByte();
                        if (c != -1)
                        {
                            // Each byte becomes one char, so a multi-byte UTF-8 character shows up
                            // as several separate chars.
                            c1.Append((char)c);
                            // A line ends at '\n', and the newline stays in the string handed to
                            // the handlers.
                            if (c == (byte)'\n')
                            {
                                string s = c1.ToString();
                                // Each pass removes the first ESC and up to seven following chars,
                                // eight in all, with Math.Min stopping at the end of the string.
                                // For example, "\x1b[01;32mOK\n" becomes "OK\n".
                                while (s.Contains("\x1b["))
                                    s = s.Remove(s.IndexOf('\x1b'), Math.Min(8, s.Length - s.IndexOf('\x1b')));
                                // Both calls are synchronous and run on the UI thread in this
                                // order, so the line is printed before it is parsed, and the
                                // reader waits for each.
                                this.Invoke(new StringDelegate(terminal_print), s);
                                this.Invoke(new StringDelegate(StringParser), s);
                                c1 = new StringBuilder();
                            }
                        }
                    }
                }
                catch
                {
                }

                // A 1 ms pause between polls keeps the loop from spinning a core while idle.
                Thread.Sleep(1);
            }
        }

        private void TcpReader()
        {
            StringBuilder c = new StringBuilder();
            while (tcpReaderEnabled)
            {
                try
                {
                    if (tcpSocket.Connected)
                    {
                        // Poll(0, SelectRead) is true when data is waiting or the peer has closed.
                        // Readable with nothing available therefore means closed. Not readable, or
                        // readable with data, counts as live.
                        if ((!tcpSocket.Client.Poll(0, SelectMode.SelectRead)) || (tcpSocket.Client.Available != 0))
                        {
                            // The status text is restored only on the transition back from paused.
                            if (!tcpSocketPollStatus)
                            {
                                updateComStatus("Connected to " + ip + ":" + port);
                            }
                            tcpSocketPollStatus = true;
                            // Reads only bytes already buffered, so ReadByte does not block the
                            // loop.
                            while (tcpSocket.Available > 0)
                            {
                                int a = tcpSocket.GetStream().ReadByte();
                                if (a != -1)
                                {
                                    c.Append((char)a);
                                    if (a == (byte)'\n')
                                    {
                                        string s = c.ToString();
                                        while (s.Contains("\x1b["))
                                            s = s.Remove(s.IndexOf('\x1b'), Math.Min(8, s.Length - s.IndexOf('\x1b')));
                                        this.Invoke(new StringDelegate(terminal_print), s);
                                        this.Invoke(new StringDelegate(StringParser), s);
                                        c = new StringBuilder();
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

        /// <summary>
        /// Runs on the UI thread through Invoke from the readers, so it can touch the debug
        /// window's text box directly.
        /// </summary>
        private void terminal_print(string s)
        {
            //Print to the debug terminal screen
            debug.debugterminal.AppendText(s);
            

            //If the debug log file is open, then log everything to the file too
            if (ChemInjlog != null)
            {
                // Lines go to the log only while its file is open; they always go to the debug
                // terminal.
                if (ChemInjlog.isOpen)
                {
                    ChemInjlog.AppendToLog(s, true);
                }
            }
        }
    }
}
