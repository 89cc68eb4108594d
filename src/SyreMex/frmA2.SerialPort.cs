/*
 * Manages the serial link between this form and one connected device and adapts the form to the
 * device type and firmware version. The constructor sets the layout for the chosen type, builds
 * the port list and child tools, opens a log, and can open a port at once. Opening a port starts a
 * background reader that splits incoming bytes into lines and hands each line to the UI thread for
 * display, logging and parsing. The reader and the UI thread share the port and the
 * serialReaderEnabled flag, and setVersionDependentFlags turns the reported firmware version into
 * feature flags that decide which controls are offered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace SyreMex
{
    public partial class frmA2 : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {
        const uint SENSOR_ALWAYS_ON_WAIT_TIME = (uint)UInt16.MaxValue;  //just shy of 18.2 hrs

        /// <summary>
        /// Tracks whether the form is closed, has a port open or works offline; the open, close and
        /// offline handlers below each set it.
        /// </summary>
        public CONNECTION_MODE connectionMode;
        private Logger A2log;

        //serial port
        public SerialPort serialPort;
        /// <summary>
        /// Zero means the rate is unknown, so the open handler probes 9600 and then 2400; after a
        /// successful open it holds the rate in use, and later opens skip probing.
        /// </summary>
        private int baudrate;
        /// <summary>
        /// Loop condition for the reader thread, so clearing it ends the reader at its next pass
        /// instead of killing the thread.
        /// </summary>
        private bool serialReaderEnabled;
        /// <summary>
        /// Background reader started on each successful open; being a background thread, it does
        /// not keep the process alive when the form's application exits.
        /// </summary>
        private Thread reader;

        //child forms
        private frmA2_statelatch stateLatch;
        private frmA2_debounce debounce;
        private frmDebug debug;
        private frmA2_analog_cal cal;
        private frmA2_analog_zero zero;
        private frmNodeFileManager nfm;
        private frmRebootWarning rebootWarning;
        private frmSettingsLoad loadSettings;
        private frmSettingsSave saveSettings;

        /// <summary>
        /// Shared through GetCurrentSerialCommand and SetCurrentSerialCommand so other code can see
        /// which request the next reply belongs to.
        /// </summary>
        public SerialCommand curCommand;                           // the command on this line
        public bool alwaysOn = false;
        public bool sensorOn = false;
        /// <summary>
        /// Default sensor-on time shown before a device has reported its own value.
        /// </summary>
        public decimal sensorOnTime = 2;
        public bool bRadioSleeping = true;
        public bool isPotentiometer = false;            //are we connected to a potentiometer type A2?
        public bool isCathodicProtection = false;
        private string deviceName = "";
        
        //indicator variables
        private bool scale_supported;
        private bool bBatteryLifeSupported;
        /// <summary>
        /// Added to the application version as ten-thousandths when the feature thresholds are
        /// worked out, so it can push a version past a fine-grained threshold.
        /// </summary>
        private decimal curEngrRevison = 0;
        private bool ap_corpID_supported;
        private bool radio_corpID_supported;
        /// <summary>
        /// Starts true and is only ever cleared, by setVersionDependentFlags when the version is
        /// below 0.2.
        /// </summary>
        private bool bootload_supported = true;
        private bool radio_bootload_supported = true;
        public bool sensor_cal_supported = false;
        private bool state_change_checkin_supported = false;
        private bool checkin_readout_supported;
        /// <summary>
        /// Starts true; setVersionDependentFlags clears it below 0.72 and nothing shown sets it
        /// back.
        /// </summary>
        public bool encryption_supported = true;
        private bool bSensorAlwaysOnSupported = false;
        public bool zeroing_supported = false;
        public bool state_change_latch_supported = false;
        public bool debounce_supported = false;
        private bool range_mode_supported = false;
        private bool alarms_supported = true;
        public bool sffs_supported = false;
        public bool ScaleFloatSupported = false;

        //Hardawre
        public int bootloader_version = 0;

        //other
        public decimal curAPversion = 0.1M;
        /// <summary>
        /// Chosen at construction and read by switchConfig to pick between the analog,
        /// potentiometer and cathodic layouts.
        /// </summary>
        public A2Type a2_type;
        private int corporateID;
        private string passphrase;

        //EXPANDED NETWORK GROUPS
        public bool Expanded_Network_Groups_supported = false;
        private const ushort GROUP_SELECT_MAX = 8189;

        public bool Rotary_Switch_Override_Supported = false;

        //controls
        private System.ComponentModel.IContainer components;
        private MenuStrip a2menustrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private StatusStrip a2status;
        private ToolStripStatusLabel a2statuslabel;
        private GroupBox a2settingsbox;
        private Button setscalevaluesA;
        private Label lblscalehighA;
        private Label lblscalelowA;
        private Button setsensorontime;
        private Button setradio;
        private Label lblscalingtypeA;
        private TextBox sensoronbox;
        private Label lblsensorontime;
        private Label lblradiogroup;
        private GroupBox reportedvaluesbox;
        private Button a2forcecheckin;
        private ListView reportlist;
        private ColumnHeader reportfield;
        private ColumnHeader reportvalue;
        private ListView a2configlist;
        private ColumnHeader Field;
        private ColumnHeader Value;
        private Button a2connect;
        private GroupBox a2comBox;
        private TextBox a2comStatus;
        private Button btnOffline;
        private Button a2refreshButton;
        private ComboBox a2comList;
        private Label a2comSelect;
        private Button a2openButton;
        private Button setscalevaluesB;
        private Label lblscalehighB;
        private Label lblscalelowB;
        private Label lblscalingtypeB;
        private ColumnHeader reportaddr;
        private ComboBox radiogroupbox;
        private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        private ToolStripTextBox status;
        private Button setstatechange;
        private ComboBox statechangebox;
        private Label lblstatechange;
        private CheckBox alwaysonsensor;
        private Button setnodename;
        private TextBox nodenamebox;
        private Label lblnodename;
        private ToolStripMenuItem updatesToolStripMenuItem;
        private ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        private ToolStripMenuItem upgradeRadioFirmwareToolStripMenuItem;
        private MenuStrip menuStrip1;
        private ToolStripTextBox updateAvailable;
        private ToolStripTextBox radioupdateAvailable;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem analogSensorCalibrationToolStripMenuItem;
        private ToolStripMenuItem analogSensorZeroToolStripMenuItem;
        private ToolStripMenuItem manualSensorPowerControlToolStripMenuItem;
        private ToolStripMenuItem debugTerminalToolStripMenuItem;
        private ToolStripTextBox radioWarning;
        private ToolStripMenuItem zeroCounterToolStripMenuItem;
        private ToolStripMenuItem stateChangeLatchSettingsToolStripMenuItem;
        private GroupBox reportedvaluesbox_cathodic;
        private ListView cathodicreportlist;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button a2forcecheckin_cathodic;
        private Button setmodbusidBtn;
        private TextBox modbusidbox;
        private Label lblmodbusid;
        private Button setradiorange;
        private ComboBox radiorangebox;
        private Label label1;
        private ToolStripMenuItem digitalInputDebounceToolStripMenuItem;
        private GroupBox a2settingsbox_cathodic;
        private Button setradiorange2;
        private ComboBox radiorangebox2;
        private Button setmodbusid2Btn;
        private Label label2;
        private TextBox modbusidbox2;
        private Label label3;
        private Button setnodename2;
        private TextBox nodenamebox2;
        private Label label4;
        private Button setstatechange2;
        private ComboBox statechangebox2;
        private Label label5;
        private ComboBox radiogroupbox2;
        private Label label13;
        private Button setshunt;
        private TextBox shuntbox;
        private Label label6;
        private GroupBox cryptoBox;
        private TextBox cryptoKey;
        private Button cryptoSet;
        private Label cryptoDesc;
        private CheckBox cryptoOn;
        private ToolStripMenuItem cryptoAP;
        private Label cryptoHelp;
        private ToolStripTextBox bootloaderUpdateAvailable;
        private GroupBox gbAlarms;
        private Label label8;
        private Label label7;
        private CheckBox chkbxAlarmBHi;
        private CheckBox chkbxAlarmBLo;
        private TextBox alarmBLoVal;
        private TextBox alarmBHiVal;
        private CheckBox chkbxAlarmAHi;
        private CheckBox chkbxAlarmALo;
        private TextBox alarmALoVal;
        private Button btnSetAlarmSettings;
        private TextBox alarmAHiVal;
        private ComboBox radionetworkbox;
        private Label lblradionetwork;
        private Button setcheckininterval;
        private ComboBox checkinbox;
        private Label lblcheckin;
        private Button setcheckininterval2;
        private ComboBox checkinbox2;
        private Label label10;
        private ComboBox radionetworkbox2;
        private Label label9;
        private Button setradio2;
        public ComboBox scaletypeboxA;
        public TextBox scalelowboxA;
        public ComboBox scaletypeboxB;
        public TextBox scalelowboxB;
        public TextBox scalehighboxA;
        public TextBox scalehighboxB;
        private GroupBox battlifebox;
        private Label lblBattLifeBox;
        private TextBox tbCurrentSensor2;
        private Label lblCurrentSensor2;
        private TextBox tbCurrentSensor1;
        private Label lblCurrentSensor1;
        private Button a2closeButton;
        private ToolStripMenuItem saveSettingsToFileToolStripMenuItem;
        private ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;

        /// <summary>
        /// Exposes the designer's encryption checkbox to code outside the form.
        /// </summary>
        public CheckBox encryptionCheckBox
        {
            get { return cryptoOn; }
        }

        /// <summary>
        /// Exposes the designer's website menu item to code outside the form.
        /// </summary>
        public ToolStripMenuItem websiteMenuStrip
        {
            get { return fenleTecWebsiteToolStripMenuItem; }
        }





        public frmA2(string port, int baudrate, A2Type initialType)
        {
            // The designer controls must exist before switchConfig and the list resizing below
            // touch them.
            InitializeComponent();
            ToolkitLocale.setup(this);

            //determine configuration
            a2_type = initialType;
            switchConfig();

            // Sizes the columns to their contents first and then to their headers.
            a2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            a2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            // Fills the port list and selects its first entry, which the open handler reads as the
            // port name.
            fillcombox();
            // Keeps device commands disabled until a port is opened or offline mode is chosen.
            lockButtons();

            // One port object serves the whole form; the debug terminal below is given this same
            // instance, and later opens and closes reuse it.
            serialPort = new SerialPort();
            this.baudrate = baudrate;

            debug = new frmDebug(serialPort, this.Text);
            // Receives alwaysOn as it is at this moment, which is still its initial false.
            cal = new frmA2_analog_cal(this, alwaysOn);
            zero= new frmA2_analog_zero(this);
            stateLatch = new frmA2_statelatch(this);
            debounce = new frmA2_debounce(this);
            nfm = new frmNodeFileManager(this);
            // Each form gets its own log file named by the time it was opened, for example
            // A2_20240101_120000.log, in the main form's log folder.
            A2log = new Logger("A2_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            A2log.Open();
            frmMain.convertListViewtoSetting(ref reportlist);

            // With a port name given, the form connects at once by calling the open handler
            // directly; with null it waits for the user.
            if (port != null)
            {
                // Setting Text rather than SelectedIndex lets a name that is not in the filled
                // list still be tried.
                a2comList.Text = port; 
                a2openButton_Click(this, null);
            }
        }

        /// <summary>
        /// sets up forms in order to create the app for either an A2 or an A2P
        /// </summary>
        private void switchConfig()
        {
            // Each branch toggles the standard and cathodic group boxes as a pair so only one
            // layout shows, and sets the two type flags other code reads; an unknown type changes
            // nothing.
            if (a2_type == A2Type.ANALOG)
            {
                deviceName = ToolkitLocale.ProductNames[30];
                this.Text = deviceName;
                isPotentiometer = false;
                isCathodicProtection = false;
                reportedvaluesbox.Visible = true;
                reportedvaluesbox_cathodic.Visible = false;
                a2settingsbox.Visible = true;
                a2settingsbox_cathodic.Visible = false;
                // Relabels the second column of rows 6 and 8 of the report list, so the designer
                // list needs at least nine rows.
                reportlist.Items[6].SubItems[1].Text = "Sensor B Current (uA)";
                reportlist.Items[8].SubItems[1].Text = "Sensor B Voltage (mV)";
                analogSensorCalibrationToolStripMenuItem.Visible = true;
                analogSensorZeroToolStripMenuItem.Visible = true;
                manualSensorPowerControlToolStripMenuItem.Visible = true;
                gbAlarms.Visible = true;
                // The battery life box and alarm group are made visible only in this branch.
                battlifebox.Visible = true;
                bBatteryLifeSupported = true;
            }
            else if (a2_type == A2Type.POTENTIOMETER)
            {
                // initial setup is for normal A2, need to adapt for potentiometer
                deviceName = "A2 - Potentiometer";
                this.Text = deviceName;
                isPotentiometer = true;
                isCathodicProtection = false;
                reportedvaluesbox.Visible = true;
                reportedvaluesbox_cathodic.Visible = false;
                a2settingsbox.Visible = true;
                a2settingsbox_cathodic.Visible = false;
                // Row 6 has no meaning for this device type, and row 8 carries the potentiometer
                // reading on a 0 to 10000 scale.
                reportlist.Items[6].SubItems[1].Text = "Unused";
                reportlist.Items[8].SubItems[1].Text = "Pot. Reading (0-10000)";
                analogSensorCalibrationToolStripMenuItem.Visible = true;
                analogSensorZeroToolStripMenuItem.Visible = true;
                manualSensorPowerControlToolStripMenuItem.Visible = true;
                bBatteryLifeSupported = false;
                gbAlarms.Visible = false;
            }
            else if (a2_type == A2Type.CATHODIC)
            {
                // initial setup is for normal A2, need to adapt for CATHODIC
                deviceName = ToolkitLocale.ProductNames[33];
                this.Text = deviceName;
                isPotentiometer = false;
                isCathodicProtection = true;
                // The cathodic branch leaves the report list labels alone because its readings go
                // to a separate list.
                reportedvaluesbox_cathodic.Visible = true;
                reportedvaluesbox.Visible = false;
                a2settingsbox_cathodic.Visible = true;
                a2settingsbox.Visible = false;
                analogSensorCalibrationToolStripMenuItem.Visible = false;
                analogSensorZeroToolStripMenuItem.Visible = false;
                manualSensorPowerControlToolStripMenuItem.Visible = false;
                bBatteryLifeSupported = false;
                gbAlarms.Visible = false;
            }

        }

        private void fillcombox()
        {
            // Copies the port names into a list so they can be sorted with the combo box comparer
            // before display.
            ArrayList LA = new ArrayList();

            foreach (string str in frmMain.GetPortNames())
            {
                LA.Add(str);
            }

            ComboBoxComparer f = new ComboBoxComparer(true);
            LA.Sort(f);

            a2comList.Items.Clear();
            a2comList.Items.AddRange(LA.ToArray());
            // With no ports found the list stays empty and nothing is selected, so the open
            // handler will report that no COM port is selected.
            if (a2comList.Items.Count > 0)
            {
                a2comList.SelectedIndex = 0;
            }
        }


        //Send serial data
        public SerialCommand GetCurrentSerialCommand()
        {
            // Returns the shared command field; Set below replaces it without any locking.
            return curCommand;
        }

        public void SetCurrentSerialCommand(SerialCommand c)
        {
            curCommand = c;
        }

        private void a2openButton_Click(object sender, EventArgs e)
        {
            bool goodconnect = true;
            // A stored rate of zero means the rate must be found by probing.
            bool baudtest = (baudrate == 0);

            // Closing first lets the same port object be reopened with new settings.
            if (serialPort.IsOpen)
                serialPort.Close();

            // Only names beginning with COM are tried; anything else leaves the port closed.
            if (a2comList.Text.StartsWith("COM"))
            {
                serialPort.PortName = a2comList.Text;
                // Probing always starts at 9600.
                serialPort.BaudRate = (baudtest) ? 9600 : baudrate;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = Handshake.None;
                serialPort.DtrEnable = false;
                serialPort.RtsEnable = false;
                // A 1 ms read timeout keeps a read from blocking the reader thread for long when
                // no data is waiting.
                serialPort.ReadTimeout = 1;

                //open the port
                try
                {
                    serialPort.Open();
                }
                catch (Exception) { goodconnect = false; return; }

                // The reader must run before the probe below so the reply to the probe can be
                // received and parsed.
                serialReaderEnabled = true;
                reader = new Thread(new ThreadStart(SerialReader));
                reader.IsBackground = true;
                reader.Start();

                //Test and change baudrate if needed
                if (baudtest)
                {
                    if (goodconnect)
                    {
                        // Sends a bare carriage return; the result decides whether 9600 is kept.
                        goodconnect = SendCommand(SerialCommand.RETURN, "\r", 1);
                    }

                    // Example: a device that only talks at 2400 fails the 9600 probe, the port is
                    // reopened at 2400, the second probe succeeds and baudrate becomes 2400; if
                    // both fail the rate falls back to 9600 and the port stays open.
                    if (!goodconnect)
                    {
                        try
                        {
                            if (serialPort.IsOpen)
                                serialPort.Close();
                            serialPort.BaudRate = 2400;
                            serialPort.Open();
                        }
                        catch (Exception) { serialReaderEnabled = false; a2comStatus.Text = "Failed to open " + a2comList.Text; baudrate = serialPort.BaudRate = 9600; return; }
                        goodconnect = SendCommand(SerialCommand.RETURN, "\r", 1);
                        baudrate = serialPort.BaudRate = (goodconnect == true) ? 2400 : 9600;
                    }
                }
                // Stores the rate in use, so later opens of this form go straight to it without
                // probing.
                baudrate = serialPort.BaudRate;

                a2comStatus.Text = serialPort.PortName + " Open";
                a2closeButton.Enabled = true;
                a2openButton.Enabled = false;
                a2refreshButton.Enabled = false;
                btnOffline.Enabled = false;
                connectionMode = CONNECTION_MODE.OPEN;
                // Enables the device commands now that a port is open.
                unlockButtons();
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

        private void a2closeButton_Click(object sender, EventArgs e)
        {
            // Stopping the reader before closing the port keeps it from reading a closed port.
            serialReaderEnabled = false;
            // Lets the UI thread process pending messages, including any Invoke the reader may be
            // waiting on, before the port is closed.
            Application.DoEvents();

            if (serialPort.IsOpen)
                serialPort.Close();

            a2comStatus.Text = serialPort.PortName + " Closed";

            a2openButton.Enabled = true;
            a2refreshButton.Enabled = true;
            a2closeButton.Enabled = false;
            btnOffline.Enabled = true;
            connectionMode = CONNECTION_MODE.CLOSED;
            // Disables the device commands again, undoing the unlock done on open.
            lockButtons();

            a2statuslabel.Text = "Not Connected";

            
        }

        private void offlineButton_Click(object sender, EventArgs e)
        {
            // The button's own caption holds the toggle state: Offline means the form is currently
            // connected or closed, Online means it is in offline mode.
            if (btnOffline.Text == "Offline")
            {
                btnOffline.Text = "Online";
                a2comStatus.Text = "Offline Mode";
                a2comList.Enabled = false;
                a2openButton.Enabled = false;
                a2closeButton.Enabled = false;
                a2refreshButton.Enabled = false;
                // Offline mode unlocks the commands without a port; SendString and SendData then
                // send nothing, since both check IsOpen.
                connectionMode = CONNECTION_MODE.OFFLINE;
                unlockButtons();
            }
            else
            {
                btnOffline.Text = "Offline";
                // Leaving offline mode refreshes the port list, since ports may have changed
                // meanwhile.
                fillcombox();
                a2comStatus.Text = "No COM Port Open";
                a2comList.Enabled = true;
                a2openButton.Enabled = true;
                a2refreshButton.Enabled = true;
                a2closeButton.Enabled = false;
                connectionMode = CONNECTION_MODE.CLOSED;
                lockButtons();
            }
        }

        // Communication Handlers
        public void SendString(string s)
        {
            // Nothing is sent when the port is closed.
            if (serialPort.IsOpen)
            {
                var encodedenterchar = new UTF8Encoding();
                // Each string is sent as UTF-8 with a carriage return appended as the line end.
                byte[] temp = encodedenterchar.GetBytes(s + '\r');
                SendData(temp);

                // Waits until the driver's output buffer has drained, pumping UI messages
                // meanwhile so the form stays responsive and the reader's Invoke calls can still
                // run.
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
                // Writes the whole array in one call; unlike SendString it does not wait for the
                // output buffer to drain.
                serialPort.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Runs on the reader thread, so every UI or parser call from here goes through Invoke.
        /// </summary>
        private void SerialReader()
        {
            // Holds bytes received since the last line end; it lives only inside this thread.
            StringBuilder buffer = new StringBuilder();

            while (serialReaderEnabled)
            {
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        // ReadByte returns the byte value, or -1 at end of stream, which is
                        // skipped.
                        int readbytecount = serialPort.ReadByte();

                        if (readbytecount != -1)
                        {
                            // Each byte becomes one char, so multi-byte UTF-8 sequences are not
                            // decoded into single characters.
                            buffer.Append((char)readbytecount);

                            // A line is complete only at a line feed; text without one waits in
                            // the buffer for later bytes.
                            if (readbytecount == '\n')
                            {
                                String tempstring;
                                tempstring = buffer.ToString();

                                // Removes escape sequences from the line: while the
                                // escape-and-bracket pair is present, eight characters are cut
                                // from the first escape character, or fewer if the line ends
                                // sooner.
                                while (tempstring.Contains("\x1B["))
                                    tempstring = tempstring.Remove(tempstring.IndexOf('\x1B'), Math.Min(8, tempstring.Length - tempstring.IndexOf('\x1B')));

                                // Invoke blocks this thread until the UI thread has run each
                                // handler, so the terminal is written before the line is parsed
                                // and lines are handled one at a time in order.
                                this.Invoke(new StringDelegate(terminal_print), new Object[] { tempstring });
                                this.Invoke(new StringDelegate(StringParser), new Object[] { tempstring });

                                // A fresh buffer starts the next line.
                                buffer = new StringBuilder();
                            }
                        }
                    }
                }
                catch { }
                // Any read or invoke error is swallowed and the loop retries after a 1 ms pause,
                // which also keeps it from spinning while no data arrives.
                Thread.Sleep(1);
            }
        }

        private void terminal_print(string s)
        {
            // Every received line goes to the debug terminal, and to the log while the log is
            // open.
            debug.debugterminal.AppendText(s);
            if (A2log != null && A2log.isOpen)
                A2log.AppendToLog(s, true);
        }


        private void BinaryParser(byte[] data)
        {
        }

        /// <summary>
        /// sets all of the flags that alter the form behavior, should
        /// be called at any time the behavior changes (after pull features, populate from signature, etc.)
        /// </summary>
        private void setVersionDependentFlags()
        {
            //APversion
            decimal applicationVersionWithEngineering = curAPversion;
            // Example: version 0.84 with engineering revision 1 gives 0.84 + 1/10000 = 0.8401,
            // which meets the rotary switch threshold below exactly; revision 0 leaves the version
            // unchanged.
            if (0 != curEngrRevison)
                applicationVersionWithEngineering += curEngrRevison / 10000M;

            // Shows the update notice when the main form reports a newer mainboard firmware for
            // this version.
            updateAvailable.Visible = frmMain.checkforMainboardUpdate("sensor2", applicationVersionWithEngineering, false); 

            //scale
            if (applicationVersionWithEngineering >= 0.37M) { scale_supported = true; }

            //corpID
            if (applicationVersionWithEngineering >= 0.4M) { ap_corpID_supported = true; }

            //bootloader
            if (applicationVersionWithEngineering < 0.2M) { bootload_supported = false; }

            //sensor cal
            if (applicationVersionWithEngineering >= 0.49M) { sensor_cal_supported = true; }

            //check-in interval readout
            if (applicationVersionWithEngineering >= 0.53M) {checkin_readout_supported = true; }

            //state change check-in
            if (applicationVersionWithEngineering >= 0.54M) { state_change_checkin_supported = true; }

            //sensor always on
            bSensorAlwaysOnSupported = (applicationVersionWithEngineering >= 0.57M);

            //zeroing
            if (applicationVersionWithEngineering >= 0.58M)
            {
                // Zeroing is set both ways here, so its menu item follows the current version; the
                // scale, corporate ID, calibration, check-in readout, state change check-in and
                // latch flags above and below are only raised and stay set for the form's life.
                zeroing_supported = true;
                analogSensorZeroToolStripMenuItem.Enabled = true;
            }
            else
            {
                zeroing_supported = false;
                analogSensorZeroToolStripMenuItem.Enabled = false;   //disable zeroing
            }

            //state change latch
            if (applicationVersionWithEngineering >= 0.62M) { state_change_latch_supported = true; }


            //expanded network groups, and digital debounce
            if (applicationVersionWithEngineering >= 0.68M) { 
                // From 0.68 on, the group boxes become editable lists backed by the expanded
                // selection list; below that they are fixed lists of the standard groups.
                debounce_supported = true; 
                Expanded_Network_Groups_supported = true;
                radiogroupbox.DropDownStyle = radiogroupbox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
                radiogroupbox.DataSource = radiogroupbox2.DataSource = sfNetwork.NetworkGroupSelections_Expanded;
                // Both group and network selections are cleared in either case, so the displayed
                // values must be refilled from the device after this call.
                radiogroupbox.SelectedIndex = (radiogroupbox2.SelectedIndex = -1);
                radionetworkbox.SelectedIndex = (radionetworkbox2.SelectedIndex = -1);
            }
            else
            {
                debounce_supported = false;
                Expanded_Network_Groups_supported = false;
                radiogroupbox.DropDownStyle = radiogroupbox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                radiogroupbox.DataSource = radiogroupbox2.DataSource = sfNetwork.NetworkGroupSelections;
                radiogroupbox.SelectedIndex = (radiogroupbox2.SelectedIndex = -1);
                radionetworkbox.SelectedIndex = (radionetworkbox2.SelectedIndex = -1);
            }

            //encryption
            if (applicationVersionWithEngineering < 0.72M)
            {
                // Below 0.72 encryption is unchecked, disabled and marked unsupported in one
                // assignment chain.
                cryptoOn.Checked = cryptoOn.Enabled = encryption_supported = false;
            }

            //Alarms
            if (applicationVersionWithEngineering < 0.78M) {
                // Alarms start as supported and are only cleared here, below 0.78.
                alarms_supported = false;
            }

            // The thresholds here and below are compared against the version that includes the
            // engineering revision.
            Rotary_Switch_Override_Supported = (applicationVersionWithEngineering >= 0.84010000M); // 0.8401

            // Example: 0.89 with revision 1 reaches 0.8901 and enables this, while 0.89 with
            // revision 0 does not.
            ScaleFloatSupported = (applicationVersionWithEngineering >= 0.89010000M);

            // FenleTecSettings
            if (SyreMex.Properties.Settings.Default.unlockedFenleTecDev == true)
            {
                // This flag follows a saved application setting rather than the device version,
                // and is only turned on here.
                sffs_supported = true;
            }
        }

    }
}
