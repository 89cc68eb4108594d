/*
 * Opens, closes and switches the main device link, which is either a serial COM port or a TCP
 * socket given as host:port. The open handler checks which mode is selected, opens the link,
 * starts a background reader thread, then calls mbconnect_Click. The flags tcpSocketOpened,
 * tcpSocketPollStatus and tcpReconnecting are shared between opening, closing, reconnecting and
 * SendData. Outgoing text goes through SendString to SendData. SendData writes to the serial port
 * when it is open, otherwise to the socket, and tries a TCP reconnect first if the socket is
 * marked unhealthy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Timers;
using System.IO.Compression;
using System.Collections;
using System.Resources;
using System.Threading;
using System.Net.Sockets;
using System.Security.Cryptography;
using SyreMex.Properties;

namespace SyreMex
{
    public partial class frmChemInjHydra : Form, IToolkitForm , ImportExport_PrimarySettings, ImportExport_ChemInj
    {
        /// <summary>
        /// Object for logging all events and data related to the main device
        /// </summary>
        private Logger ChemInjlog;

        /// <summary>
        /// The main serial port object that handles all COM port communication with the device.
        /// </summary>
        public System.IO.Ports.SerialPort serialPort;
        /// <summary>
        /// Replaced with a fresh TcpClient after each close or failed connect, because a closed
        /// TcpClient cannot be connected again.
        /// </summary>
        public TcpClient tcpSocket;
        /// <summary>
        /// Host part of the last parsed "host:port" entry; tcpReconnect reuses it together with
        /// port.
        /// </summary>
        private string ip;
        /// <summary>
        /// Parsed with UInt16.TryParse, so only 0 to 65535 are accepted; for example "70000" is
        /// rejected.
        /// </summary>
        private UInt16 port;

        /// <summary>
        /// Flag that indicates if the serial object has a thread that reads data in and pushes
        /// it to the radio data buffer.
        /// </summary>
        private bool serialReaderEnabled;

        /// <summary>
        /// Flag that indicates if the TCP socket connection is open.
        /// </summary>
        public bool tcpSocketOpened;

        /// <summary>
        /// Flag that monitors the health of the TCP socket connection
        /// </summary>
        private bool tcpSocketPollStatus;

        /// <summary>
        /// Flag that indicates if the software is in the process of reconnecting to the master socket
        /// </summary>
        private bool tcpReconnecting;
        /// <summary>
        /// Set just before the TCP reader thread starts and cleared by the close handler, mirroring
        /// serialReaderEnabled for the socket path.
        /// </summary>
        private bool tcpReaderEnabled;

        /// <summary>
        /// The thread that reads data from the radio.
        /// </summary>
        private System.Threading.Thread reader;

        /// <summary>
        /// Form for showing the serial debugging window for the main device.
        /// </summary>
        private frmDebug_ChemInj debug;
        

        /// <summary>
        /// These three start as true and are not changed by the code in this file.
        /// </summary>
        private bool radio_detected = true;
        private bool radio_bootload_supported = true;
        private bool encryption_supported = true;


        /// <summary>
        /// Form for showing Save settings window for the main device.
        /// </summary>
        private frmSettingsSave saveSettings;
        /// <summary>
        /// Load-settings and reboot-warning dialogs, held the same way as saveSettings.
        /// </summary>
        private frmSettingsLoad loadSettings;
        private frmRebootWarning rebootWarning;
        /// <summary>
        /// Command tags for curCommand. None (value 0) and NONE (value 28) are separate members,
        /// and curCommand starts at NONE, so comparisons must use the matching spelling.
        /// </summary>
        public enum CICommand
        {
            None,
            SetMode,
            SetContractHour,
            SetCurrentTime,
            SetCheckinInterval,
            SetGroup,
            SetNetworkID,
            SetRadioRange,
            SetUART,
            SetBaud,
            SetAutoTrack,
            SetTimedPOT,
            SetAutoVol,
            SetNodeName,
            SetMODBUSaddress,
            SetEncryptionKey,
            ToggleEncryption,
            ToggleValvePump,
            OpenGearMeterValve,
            CloseGearMeterValve,
            OpenAnalogValve,
            CloseAnalogValve,
            SignalGearMeterValve,
            SignalAnalogValve,
            SignalValveCycles,
            ToggleKeyAutoPassThrough,
            ResetConfig,
            ZeroVolume,
            NONE, ABORT, INFO, PROGRAM_LIST, DEVNAME, RADIO_KEY, RADIO_SHOW, CHECKIN_INTERVAL, CLOCK, CIC_SHOW, RADIO, RADIO_CAL, RADIO_POWER,
            RADIO_NETWORK, RADIO_GROUP, PROGRAM_ID, PROGRAM_BAUD, PROGRAM_UART, CIC_MODE, CIC_CONTRHR, CIC_PRESS_SENSOR, CIC_SCALE, CIC_SG,
            CIC_OFFS, CIC_MINLEVEL, CIC_TEMP_SENSOR, CIC_HIGHTEMP, CIC_KFACTOR, CIC_PR, CIC_DR, CIC_AUTOVOL, CIC_POT, CIC_PUMP, CIC_VALVE,
            CHECKIN, CIC_ZERO, CIC_CLEAR, RADIO_CORPID
        }
        /// <summary>
        /// Starts at NONE rather than None; see the enum.
        /// </summary>
        public CICommand curCommand = CICommand.NONE;
        public int curInjection;
        private frmChemInjHydraSettings settings;
        private frmChemInjHydraCalibrate calibrate;
        private bool radio_corpID_supported;
        private bool range_mode_supported;
        private int corporateID;
        private string passphrase;
        /// <summary>
        /// Designed size of mbcomList, captured once in the constructor. The TCP/COM toggle resizes
        /// the box from this value so repeated toggles do not compound the scaling.
        /// </summary>
        private static Size comListFull;
        private string deviceName = "";
        public Chem_Inj_Data_Hydra cic_data = new Chem_Inj_Data_Hydra();
        /// <summary>
        /// Version values start at zero until set elsewhere.
        /// </summary>
        decimal curAPversion = 0.0M;
        decimal curRADIOversion = 0.0M;
        /// <summary>
        /// Width multiplier for mbcomList in TCP mode. For example, a 200-pixel box becomes
        /// (int)(200 * 1.6087) = 321 pixels, since the cast truncates 321.74.
        /// </summary>
        decimal TCP_scale = 1.6087m;

        /// <summary>
        /// Designer-created container and controls; the code below only changes their text, size,
        /// visibility and enabled state.
        /// </summary>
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
        private ColorDialog colorDialog1;
        private ListView reportlist;
        private ColumnHeader reportaddr;
        private ColumnHeader reportfield;
        private ColumnHeader reportvalue;
        private GroupBox reportedvaluesbox;
        private ComboBox mode;
        private Label label5;
        private Label label16;
        private GroupBox cicparams_o;
        private Button setContrHr;
        private Button setMode;
        private DateTimePicker contractHour;
        private Label label40;
        private DateTimePicker clockselect;
        private Button setClock;
        private Button readClock;
        private Button syncClockwithPC;
        private GroupBox manualBox;
        private Label lblvalvecontrol;
        private Label lblpumpcontrol;
        private Button valve1Open;
        private Button valve1Close;
        private Button pumpOff;
        private Button pumpOn;
        private TextBox pumpStatus;
        private TextBox valve1Status;
        private GroupBox clockBox;
        private Button updateButton;
        private Label errorlabel;
        private Label label25;
        private Label errorBits;
        private Button setuart;
        private Button setbaud;
        private ComboBox uartbox;
        private Label lblmbuart;
        private Label lblmbbaud;
        private ComboBox baudbox;
        private ToolStripMenuItem saveSettingsToFileToolStripMenuItem;
        private ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        private ToolStripMenuItem systemSettingsToolStripMenuItem;
        private GroupBox timedbox;
        private Button setTimed0;
        private TextBox POT0;
        private Label label7;
        private GroupBox autotrackingbox;
        private Label label9;
        private Button setAuto0;
        private Label label10;
        private TextBox DR0;
        private TextBox PR0;
        private GroupBox autovolumebox;
        private Button setAutoVol0;
        private TextBox AUTOVOL0;
        private Label label2;
        protected internal ToolStripStatusLabel mbstatuslabel;
        private Label timedestimate0;
        private Label label13;
        private Label autovolestimate0;
        private Label label4;
        private Label autotrackestimate0;
        private Label label12;
        private Button cleariplist;
        protected internal CheckBox TCPbox;
        private Button valve3Open;
        private Button valve3Close;
        private TextBox valve3Status;
        private Label label14;
        private Button valve4Open;
        private Button valve4Close;
        private TextBox valve4Status;
        private Label label11;
        private Button valve2Open;
        private Button valve2Close;
        private TextBox valve2Status;
        private Label label6;
        private ListView injectionlist;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private RadioButton controller1;
        private RadioButton controller0;
        private RadioButton controller3;
        private RadioButton controller2;
        private Label autotrackestimate2;
        private Label label19;
        private Label label20;
        private Button setAuto2;
        private Label label21;
        private TextBox DR2;
        private TextBox PR2;
        private Label autotrackestimate1;
        private Label label8;
        private Label label15;
        private Button setAuto1;
        private Label label17;
        private TextBox DR1;
        private TextBox PR1;
        private Label autotrackestimate3;
        private Label label23;
        private Label label24;
        private Button setAuto3;
        private Label label26;
        private TextBox DR3;
        private TextBox PR3;
        private Label autovolestimate3;
        private Label label34;
        private Button setAutoVol3;
        private TextBox AUTOVOL3;
        private Label label35;
        private Label autovolestimate2;
        private Label label31;
        private Button setAutoVol2;
        private TextBox AUTOVOL2;
        private Label label32;
        private Label autovolestimate1;
        private Label label28;
        private Button setAutoVol1;
        private TextBox AUTOVOL1;
        private Label label29;
        private Label timedestimate3;
        private Label label44;
        private Button setTimed3;
        private TextBox POT3;
        private Label label45;
        private Label timedestimate2;
        private Label label41;
        private Button setTimed2;
        private TextBox POT2;
        private Label label42;
        private Label timedestimate1;
        private Label label37;
        private Button setTimed1;
        private TextBox POT1;
        private Label label38;
        private ToolStripMenuItem zeroInjectionVolumesToolStripMenuItem;
        private ToolStripMenuItem zeroInjection1VolumeToolStripMenuItem;
        private ToolStripMenuItem zeroInjection2VolumeToolStripMenuItem;
        private ToolStripMenuItem zeroInjection3VolumeToolStripMenuItem;
        private ToolStripMenuItem zeroInjection4VolumeToolStripMenuItem;
        private ToolStripMenuItem zeroAllInjectionVolumesToolStripMenuItem;
        private ToolStripMenuItem clearInjectionErrorsToolStripMenuItem;
        private ToolStripMenuItem clearInjection1ErrorsToolStripMenuItem;
        private ToolStripMenuItem clearInjection2ErrorsToolStripMenuItem;
        private ToolStripMenuItem clearInjection3ErrorsToolStripMenuItem;
        private ToolStripMenuItem clearInjection4ErrorsToolStripMenuItem;
        private ToolStripMenuItem clearAllInjectionErrorsToolStripMenuItem;
        private ToolStripMenuItem gearMeterCalibrationToolStripMenuItem;
        private GroupBox cryptoBox;
        private TextBox cryptoKey;
        private Button cryptoSet;
        private Label cryptoDesc;
        private CheckBox cryptoOn;
        private ToolStripMenuItem cryptoAP;
        private Label cryptoHelp;
        private ToolStripTextBox engineeringRev;
        private Button btnNumWells;
        private Label lblNumWells;
        private ComboBox cbNumWells;
        private RadioButton controller5;
        private RadioButton controller4;
        private Button valve5Open;
        private Button valve5Close;
        private TextBox valve5Status;
        private Label lblvalvecontrol5;
        private Button valve6Open;
        private Button valve6Close;
        private TextBox valve6Status;
        private Label lblvalvecontrol6;
        private Label autotrackestimate5;
        private Label label33;
        private Label label36;
        private Button setAuto5;
        private Label label39;
        private TextBox DR5;
        private TextBox PR5;
        private Label autotrackestimate4;
        private Label label18;
        private Label label22;
        private Button setAuto4;
        private Label label27;
        private TextBox DR4;
        private TextBox PR4;
        private Label autovolestimate5;
        private Label label47;
        private TextBox AUTOVOL5;
        private Label label48;
        private Label autovolestimate4;
        private Label label30;
        private TextBox AUTOVOL4;
        private Label label43;
        private Label timedestimate5;
        private Label label51;
        private Button setTimed5;
        private TextBox POT5;
        private Label label52;
        private Label timedestimate4;
        private Label label46;
        private Button setTimed4;
        private TextBox POT4;
        private Label label49;
        private Button setAutoVol5;
        private Button setAutoVol4;
        private ToolStripMenuItem zeroInjection5VolumeToolStripMenuItem;
        private ToolStripMenuItem zeroInjection6VolumeToolStripMenuItem;
        private ToolStripMenuItem clearInjection5ErrorsToolStripMenuItem;
        private ToolStripMenuItem clearInjection6ErrorsToolStripMenuItem;

        /// <summary>
        /// Gives other classes read access to the cryptoOn check box without exposing the private
        /// field.
        /// </summary>
        public CheckBox encryptionCheckBox
        {
            get { return cryptoOn; }
        }

        /// <summary>
        /// Gives other classes access to the help-menu link item.
        /// </summary>
        public ToolStripMenuItem websiteMenuStrip
        {
            get { return fenleTecWebsiteToolStripMenuItem; }
        }

        /// <summary>
        /// Instantiate the main form of the software.
        /// Sets the communication port to the one passed to the program when the program is started
        /// via the ClientLauncher.
        /// </summary>
        /// <param name="port"></param>
        public frmChemInjHydra(string port)
        {
            // InitializeComponent must run first, because every later step reads or changes the
            // controls it creates.
            InitializeComponent();

            //translate into the currently selected language
            ToolkitLocale.setup(this);



            // Recorded before any TCP/COM toggle can resize the box, so it holds the designed
            // size.
            comListFull = mbcomList.Size;
            
            
            // The second call, based on header size, sets the final widths that stay in effect.
            mbconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            mbconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            // The COM list is filled and the controls are locked before any connection exists.
            // lockButtons runs again at the end after the port preset.
            fillcombox();
            lockButtons();
            // Both transport objects are created up front. The open/close/send code checks
            // serialPort.IsOpen and uses tcpSocket without null checks, so both must exist.
            serialPort = new System.IO.Ports.SerialPort();
            tcpSocket = new TcpClient();

            debug = new frmDebug_ChemInj(this);

            settings = new frmChemInjHydraSettings(this);

            calibrate = new frmChemInjHydraCalibrate(this);

            // Uses a timestamped name (yyyyMMdd_HHmmss) so each form instance writes a separate
            // log in frmMain.LogsDir.
            ChemInjlog = new Logger("CHEM_INJ_CONTR_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            ChemInjlog.Open();
            
            // Replaces the instance created by the field initializer, so the form starts with a
            // new data object.
            cic_data = new Chem_Inj_Data_Hydra();
            frmMain.convertListViewtoSetting(ref reportlist);


            // A non-null port forces serial mode and preselects that COM name. With null, the box
            // keeps whatever fillcombox selected.
            if (port != null)
            {
                TCPbox.Checked = false;
                mbcomList.Text = port;
            }
            lockButtons();
        }
        /// <summary>
        /// Closes any open link, switches to serial mode, selects the given port and opens it
        /// through the same handler as the Open button.
        /// </summary>
        public void launchSerialChemInjHydra(string com)
        {
            // Closing first is needed because TCPbox_CheckStateChanged does nothing while a port
            // or socket is open, so the mode switch would not take effect.
            mbcloseButton_Click(this, new EventArgs());
            TCPbox.Checked = false;
            // Assigned after the mode change because TCPbox_CheckStateChanged refills or clears
            // mbcomList. If it runs on that change, an earlier assignment would be lost.
            mbcomList.Text = com;
            mbopenButton_Click(this, new EventArgs());
            // Repaints the form at once so the new status is visible before control returns.
            this.Update();
        }
        /// <summary>
        /// Same sequence as launchSerialChemInjHydra, but in TCP mode. The ip string is expected as
        /// "host" or "host:port".
        /// </summary>
        public void launchEthernetChemInjHydra(string ip)
        {
            mbcloseButton_Click(this,new EventArgs());
            TCPbox.Checked = true;
            mbcomList.Text = ip;
            mbopenButton_Click(this, new EventArgs());
            this.Update();
        }
        /// <summary>
        /// Rebuilds the COM drop-down from frmMain.GetPortNames, sorted with ComboBoxComparer. The
        /// first entry is selected when the list is not empty; an empty list leaves no selection.
        /// </summary>
        private void fillcombox()
        {
            
            ArrayList ports = new ArrayList();

            foreach (string s in frmMain.GetPortNames())
            {
                ports.Add(s);
            }

            IComparer myComparer = new ComboBoxComparer(true);

            // Sorting is done in the ArrayList before AddRange, so the combo box receives the
            // items already ordered.
            ports.Sort(myComparer);
            mbcomList.Items.Clear();
            mbcomList.Items.AddRange(ports.ToArray());

            if (mbcomList.Items.Count > 0)
            {
                mbcomList.SelectedIndex = 0;
            }

            
        }
        /// <summary>
        /// Opens the selected link. In TCP mode the text is parsed as host[:port]; in serial mode
        /// the text must start with "COM". On success both paths disable the connection controls,
        /// unlock the device controls, start a background reader and call mbconnect_Click.
        /// </summary>
        private void mbopenButton_Click(object sender, EventArgs e)
        {
            if (TCPbox.Checked)
            {
                // Trimmed in place so the value stored in settings and compared against the saved
                // list has no stray spaces.
                mbcomList.Text = mbcomList.Text.Trim();
                if (String.IsNullOrEmpty(mbcomList.Text))
                {
                    return;
                }

                // Split on ':' gives "host" alone or "host" and a port. For example, "gw1:502"
                // gives ip "gw1" and port 502.
                string[] parts = mbcomList.Text.Split(':');

                if (parts.Length > 0)
                {
                    ip = parts[0].Trim();

                    string temPort;
                    if (parts.Length > 1)
                    {
                        temPort = parts[1];
                    }
                    else
                    {
                        // With no port given, 10002 is used and written back to the box. For
                        // example, "gw1" becomes "gw1:10002", so the saved entry always includes a
                        // port.
                        temPort = "10002";
                        mbcomList.Text = ip + ":10002";
                        
                    }
                    if (UInt16.TryParse(temPort, out port))
                    {
                        try
                        {
                            // Keep-alive is set on the underlying socket before connecting.
                            tcpSocket.Client.SetSocketOption(SocketOptionLevel.Socket,
                                                             SocketOptionName.KeepAlive, true);

                            mbcomStatus.Text = "Connecting to " + ip + ":" + port;
                            // Forces a repaint so the "Connecting" text shows while the UI thread
                            // blocks in the wait below.
                            Update();
                            // Starts the connect and blocks the UI thread for up to 8000 ms.
                            // Success is then judged only by tcpSocket.Connected, so a connect
                            // still pending after the wait counts as a failure.
                            tcpSocket.BeginConnect(ip, port, null, null).AsyncWaitHandle.WaitOne(8000);

                            if (tcpSocket.Connected)
                            {

                                // Adds the working host:port to the saved list and the drop-down
                                // only if it is not already there, creating the collection on
                                // first use. A repeat connection adds no duplicate.
                                if (Settings.Default.storedIPandPorts == null)
                                {
                                    Settings.Default.storedIPandPorts = new System.Collections.Specialized.StringCollection();
                                    Settings.Default.storedIPandPorts.Add(mbcomList.Text.Trim());
                                    Settings.Default.Save();
                                    mbcomList.Items.Add(mbcomList.Text.Trim());
                                }
                                else if (!Settings.Default.storedIPandPorts.Contains(mbcomList.Text.Trim()))
                                {
                                    Settings.Default.storedIPandPorts.Add(mbcomList.Text.Trim());
                                    Settings.Default.Save();
                                    mbcomList.Items.Add(mbcomList.Text.Trim());
                                }

                                // Both flags go true together. SendData writes only while
                                // tcpSocketOpened is set and calls tcpReconnect when
                                // tcpSocketPollStatus is false.
                                tcpSocketOpened = true;
                                tcpSocketPollStatus = true;
                                updateComStatus("Connected to " + ip + ":" + port);
                                TCPbox.Enabled = false;
                                mbcloseButton.Enabled = true;
                                mbopenButton.Enabled = false;
                                mbrefreshButton.Enabled = false;
                                offlineButton.Enabled = false;
                                unlockButtons();
                                // The flag is set before the thread starts, so the reader already
                                // sees it enabled.
                                tcpReaderEnabled = true;
                                reader = new System.Threading.Thread(TcpReader);
                                // Background threads do not keep the process alive when the form's
                                // application exits.
                                reader.IsBackground = true;
                                reader.Start();
                                
                                

                                // Runs last, after the reader exists, so any reply to the device
                                // query has a thread to receive it.
                                mbconnect_Click(this, new EventArgs());
                            }
                            else
                            {
                                // On a timed-out connect the client is closed and replaced so the
                                // next Open click starts with a new TcpClient.
                                tcpSocketOpened = false;
                                tcpSocketPollStatus = false;
                                tcpSocket.Close();
                                tcpSocket = new TcpClient();
                                updateComStatus("Failed connecting to " + ip);
                            }
                        }
                        catch (Exception)
                        {
                            // Failures here leave the flags unchanged and only report the failure.
                            mbcomStatus.Text = "Failed Connecting to " + ip;
                        }
                    }
                    else
                    {
                        // Reached when the port text is not a number from 0 to 65535.
                        mbstatuslabel.Text = "Invalid port. Must be 1 - 65535";
                        return;
                    }
                }
                else
                {
                    mbstatuslabel.Text = "Invalid IP address or port. Must be entered as hostname:port or IPaddress:port";
                    return;
                }
            }
            else
            {
                // Anything not starting with "COM", including an empty box, is refused without
                // touching the port.
                if (mbcomList.Text.StartsWith("COM"))
                {
                    serialPort.PortName = mbcomList.Text;
                    // Fixed line settings: 9600 baud, 8 data bits, no parity, 1 stop bit, no
                    // handshake.
                    serialPort.BaudRate = 9600;
                    serialPort.Parity = System.IO.Ports.Parity.None;
                    serialPort.StopBits = System.IO.Ports.StopBits.One;
                    serialPort.DataBits = 8;
                    serialPort.Handshake = System.IO.Ports.Handshake.None;

                    // Set the read/write timeouts
                    //this is set to 1 because I cant have no timeout, nor an infinite timeout, and I want the fastest possible response so 1 and "defualt" are the only options.
                    serialPort.DtrEnable = false;
                    // RTS is raised and DTR lowered before Open, so the lines take these states as
                    // the port opens.
                    serialPort.RtsEnable = true;
                    // A 1 ms read timeout makes serial reads return almost at once when no data is
                    // waiting.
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

                        // As with TCP, the flag is set before the reader thread starts, and the
                        // device query runs after the thread is running.
                        serialReaderEnabled = true;
                        reader = new Thread(SerialReader);
                        reader.IsBackground = true;
                        reader.Start();


                        mbconnect_Click(this, new EventArgs());
                    }
                    catch (Exception)
                    {
                        // If Open throws, for example because the port is in use or gone, the
                        // buttons stay as they were and only the status text changes.
                        mbcomStatus.Text = "Failed to Open " + serialPort.PortName;
                    }
                }
                else
                {
                    mbcomStatus.Text = "No COM port selected";
                }
            }
        }
        /// <summary>
        /// Rebuilds the socket to the stored ip and port. It runs only when the link is marked open
        /// but unhealthy and no reconnect is already running. It returns true only on a successful
        /// connect. Every other path returns false, and a failed attempt leaves tcpSocketOpened
        /// true and tcpSocketPollStatus false, so the next SendData tries again.
        /// </summary>
        public bool tcpReconnect()
        {
            // Guard against re-entry: the UI-thread wait below pumps no messages, but a second
            // caller arriving mid-attempt gets false at once.
            if (tcpReconnecting) return false;

            if (tcpSocketOpened && !tcpSocketPollStatus)
            {
                if ((tcpSocket.Connected) && (tcpSocket.Client != null))
                {
                    // The stream is closed only when the client is connected and has a socket;
                    // GetStream throws on an unconnected client.
                    tcpSocket.GetStream().Close();
                }
                tcpSocket.Close();
                tcpSocket = new TcpClient();

                try
                {
                    tcpReconnecting = true;
                    tcpSocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive,
                                                                 true);

                    
                    updateComStatus("Reconnecting to " + ip + ":" + port);
                    Update();

                    this.Update();
                    // Blocks for up to 8000 ms, as in the open handler.
                    tcpSocket.BeginConnect(ip, port, null, null).AsyncWaitHandle.WaitOne(8000);

                    if (tcpSocket.Connected)
                    {
                        // Clears the re-entry guard and restores both health flags, so SendData
                        // can write straight after a true return.
                        tcpReconnecting = false;
                        tcpSocketOpened = true;
                        tcpSocketPollStatus = true;
                        updateComStatus("Connected to " + ip + ":" + port);
                        return true;
                    }
                    else
                    {
                        // tcpSocketOpened is not cleared here, so the link still counts as open
                        // and later sends will retry the reconnect.
                        tcpSocketPollStatus = false;
                        tcpSocket.Close();
                        tcpSocket = new TcpClient();
                        updateComStatus("Failed Reconnecting to " + ip);
                        String str = "An attempt to reconnect the TCP socket has failed. Check your internet connection.";
                        string caption = "TCP Reconnect Failure";
                        MessageBoxButtons buttons = MessageBoxButtons.OK;
                        MessageBoxIcon icon = MessageBoxIcon.Error;

                        MessageBox.Show(str, caption, buttons, icon);
                        // The guard is cleared only after the modal error box is dismissed, so
                        // calls made while it is showing return false.
                        tcpReconnecting = false;
                    }
                }
                catch (Exception)
                {
                    // Same cleanup as a timed-out connect when SetSocketOption or BeginConnect
                    // throws.
                    tcpSocketPollStatus = false;
                    tcpSocket.Close();
                    tcpSocket = new TcpClient();
                    updateComStatus("Failed Reconnecting to " + ip);
                    String str = "An attempt to reconnect the TCP socket has failed. Check your internet connection.";
                    string caption = "TCP Reconnect Failure";
                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                    MessageBoxIcon icon = MessageBoxIcon.Error;

                    MessageBox.Show(str, caption, buttons, icon);
                    tcpReconnecting = false;
                }
            }
            return false;
        }
        /// <summary>
        /// Signature used to re-invoke updateComStatus on the UI thread.
        /// </summary>
        delegate void StringDelegate(string sts);
        /// <summary>
        /// Sets the status box text from any thread. A call from a worker thread is sent to the UI
        /// thread with Invoke, and the update is skipped once the form is disposed.
        /// </summary>
        private void updateComStatus(string sts)
        {
            if (!IsDisposed)
            {
                if (InvokeRequired)
                {
                    StringDelegate d = new StringDelegate(updateComStatus);
                    Invoke(d, new object[] { sts });
                    return;
                }
                mbcomStatus.Text = sts;
            }
        }
        /// <summary>
        /// Switches the connection box between TCP and COM layouts and saves the choice in
        /// lastGWConnectionTCP. It does nothing while a serial port or socket is open, so the mode
        /// cannot change under a live link.
        /// </summary>
        private void TCPbox_CheckStateChanged(object sender, EventArgs e)
        {
            if ((!serialPort.IsOpen) && (!tcpSocketOpened))

            {
                if (TCPbox.Checked)
                {
                    mbcomSelect.Text = "IP Addr:Port";
                    mbcomStatus.Text = "No TCP Connection Open";
                    mbrefreshButton.Visible = false;
                    cleariplist.Visible = true;
                    // Widens the box from the stored designed size using TCP_scale; the COM branch
                    // restores that size.
                    mbcomList.Size = new Size((int)(comListFull.Width * TCP_scale), (int)comListFull.Height);
                    mbcomList.Text = "";
                    mbcomList.Items.Clear();
                    // Loads saved host:port entries, or creates an empty collection so later
                    // Contains and Add calls have a list to work on.
                    if (Settings.Default.storedIPandPorts != null)
                    {
                        foreach (string item in Settings.Default.storedIPandPorts)
                        {
                            mbcomList.Items.Add(item);
                        }
                    }
                    else
                    {
                        Settings.Default.storedIPandPorts = new System.Collections.Specialized.StringCollection();
                    }
                    Settings.Default.lastGWConnectionTCP = true;
                    Settings.Default.Save();
                }
                else
                {
                    mbrefreshButton.Visible = true;
                    cleariplist.Visible = false;
                    mbcomList.Size = new Size(comListFull.Width, comListFull.Height);
                    fillcombox();
                    mbcomSelect.Text = "COM Port:";
                    mbcomStatus.Text = "No COM Port Open";
                    Settings.Default.lastGWConnectionTCP = false;
                    Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// Rescans COM ports only in serial mode; in TCP mode the list holds saved addresses
        /// instead.
        /// </summary>
        private void mbrefreshButton_Click(object sender, EventArgs e)
        {
            if (!TCPbox.Checked)
            {
                fillcombox();
            }
        }

        /// <summary>
        /// Closes whichever link is open, with serial checked first, then returns the controls to
        /// the disconnected state. It is safe to call with nothing open, which the launch methods
        /// rely on.
        /// </summary>
        private void mbcloseButton_Click(object sender, EventArgs e)
        {
            // Both reader flags are cleared before the port or socket closes, and pending window
            // messages are processed before the close.
            serialReaderEnabled = false;
            tcpReaderEnabled = false;
            Application.DoEvents();
            if (serialPort.IsOpen)
            {

                mbcomStatus.Text = serialPort.PortName + " Closed";
                serialPort.Close();
            }
            else if (tcpSocket != null)
            {
                // The flags are cleared before the socket closes, so SendData stops writing and
                // will not try to reconnect.
                tcpSocketOpened = false;
                tcpSocketPollStatus = false;
                if ((tcpSocket.Connected) && (tcpSocket.Client != null))
                {
                    tcpSocket.GetStream().Close();
                }
                tcpSocket.Close();
                // A new client is created so that the next open works on an unused TcpClient.
                tcpSocket = new TcpClient();
                mbcomStatus.Text = "Connection Closed";
            }
            TCPbox.Enabled = true;
            mbopenButton.Enabled = true;
            mbrefreshButton.Enabled = true;
            mbcloseButton.Enabled = false;
            offlineButton.Enabled = true;
            lockButtons();
            cleariplist.Enabled = true;
            mbstatuslabel.Text = "Not Connected";
        }

        /// <summary>
        /// Toggles offline mode using the button text as state. "Offline" means not yet offline:
        /// clicking disables all connection controls and unlocks the device controls without any
        /// link. Clicking again restores the chosen layout and relocks.
        /// </summary>
        private void offlineButton_Click(object sender, EventArgs e)
        {
            if (offlineButton.Text == "Offline")
            {
                offlineButton.Text = "Online";
                
                mbcomStatus.Text = "Offline Mode";
                mbcomList.Enabled = mbopenButton.Enabled = mbrefreshButton.Enabled = mbcloseButton.Enabled = TCPbox.Enabled = false;
                unlockButtons();

            }
            else
            {
                offlineButton.Text = "Offline";
                // Calls the mode handler again to restore the layout and list for the current
                // TCP/COM choice, because offline mode leaves them untouched.
                TCPbox_CheckStateChanged(this, new EventArgs());
                
                TCPbox.Enabled = mbrefreshButton.Enabled = mbopenButton.Enabled = mbcomList.Enabled = true;
                mbcloseButton.Enabled = false;
                lockButtons();
            }
        }

        /// <summary>
        /// Sends one command line by appending a carriage return and encoding it as UTF-8. With no
        /// open port or socket the text is dropped.
        /// </summary>
        private void SendString(string s)
        {
            if (serialPort.IsOpen)
            {
                byte[] array = (new UTF8Encoding()).GetBytes(s + "\r");
                SendData(array);
                // In serial mode it waits, pumping window messages, until the output buffer
                // drains, so the next command is not queued behind this one. TCP sends do not
                // wait.
                while (serialPort.BytesToWrite > 0)
                {
                    Application.DoEvents();
                }
            }
            else if (tcpSocketOpened)
            {
                byte[] array = (new UTF8Encoding()).GetBytes(s + "\r");
                SendData(array);
            }

        }

        /// <summary>
        /// Writes raw bytes to the open serial port, or otherwise to the TCP stream. With neither
        /// open the data is dropped.
        /// </summary>
        public void SendData(byte[] data)
        {
            if (serialPort.IsOpen)
            {
                serialPort.Write(data, 0, data.Length);
            }
            else if (tcpSocketOpened)
            {
                // An unhealthy socket gets one reconnect attempt first. If tcpReconnect returns
                // false, including when a reconnect is already running, these bytes are not sent.
                if (!tcpSocketPollStatus)
                {
                    if (!tcpReconnect())
                    {
                        return;
                    }
                }
                try
                {
                    // Any exception from the stream write is caught and discarded, so callers get
                    // no error and the health flags are not changed here.
                    tcpSocket.GetStream().Write(data, 0, data.Length);
                }
                catch
                {
                }
            }
        }
    }
}
