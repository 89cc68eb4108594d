/*
 * Hosts a Windows Forms window that configures one sensor over a serial link. The constructor
 * builds the controls and creates most helper windows once. It passes the serial port object to
 * the debug window and this form to the others, opens a log file, and opens the port at once if a
 * port name is given. Opening the port starts a background reader thread. That thread turns
 * incoming bytes into newline-terminated lines, strips escape sequences, and marshals each line
 * onto the UI thread, first for terminal echo and logging and then for parsing. Outgoing text goes
 * straight to the same port through SendString and SendData. setVersionDependentFlags turns the
 * reported firmware version into the feature flags and control states that the rest of the form
 * checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SyreMex.Properties;
using System.IO.Compression;

namespace SyreMex
{
    public partial class frmSentinel : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {
        /// <summary>
        /// Set from ToolkitLocale in the constructor and used as the window title, which is also
        /// passed to the debug window.
        /// </summary>
        string deviceName = "";
        /// <summary>
        /// Prefix of the log file name; the constructor appends a timestamp so each window writes
        /// its own file.
        /// </summary>
        string logName = "SENTINEL_ANALOG";
        Logger SENTINELlog;
        /// <summary>
        /// Base part of the firmware version; setVersionDependentFlags adds curEngrRevison as a
        /// fractional part to form the version it compares.
        /// </summary>
        public decimal curAPversion = 0.0m;
        public decimal sensorOnTime = 2;
        /// <summary>
        /// Starts true; setVersionDependentFlags clears it for versions below 0.5, and nothing here
        /// sets it back.
        /// </summary>
        public bool encryption_supported = true;

        public SerialPort serialPort;

        /// <summary>
        /// Sole stop signal for SerialReader: set true just before the thread starts and false in
        /// the close handler, after which the loop exits at its next check.
        /// </summary>
        bool serialReaderEnabled;
        /// <summary>
        /// Background reader thread; a new one is created on every successful open and is never
        /// joined.
        /// </summary>
        Thread reader;

        /// <summary>
        /// Most of these helper windows are created once in the constructor and kept for the life
        /// of this form, so their state survives between uses.
        /// </summary>
        frmSentinel_statelatch stateLatch;
        frmDebug debug;
        frmSentinel_analog_cal cal;
        frmSentinel_analog_zero zero;
        frmSentinel_fastpoll fastpoll;
        frmSettingsLoad loadSettings;
        frmSettingsSave saveSettings;
        frmSentinel_debounce debounce;
        frmSentinel_specGravity specGravity;
        frmRebootWarning rebootWarning;
        frmRadioStatsConfig radioStatsConfig;
        /// <summary>
        /// Shared command slot, read and written through GetCurrentSerialCommand and
        /// SetCurrentSerialCommand.
        /// </summary>
        public SerialCommand curCommand;

        public SentinelType sent_type;

        int bootloader_version;

        /// <summary>
        /// Added to curAPversion divided by 10000, so a revision of 2 on version 0.59 gives 0.5902.
        /// </summary>
        decimal curEngrRevison;
        bool foundBadFirmware;
        int corporateID;

        string passphrase;

        public const uint THERMOPOINT_MFG_ID = 0x97;
        private const uint THERMOPOINT_NUM_SENSORS = 15;
        public const uint THERMOPOINT_REGISTER_START = 0xfb0;

        /// <summary>
        /// Exposes the private cryptoOn check box so other classes can read or change the
        /// encryption setting.
        /// </summary>
        public CheckBox encryptionCheckBox
        {
            get { return cryptoOn; }
        }

        /// <summary>
        /// Exposes the website menu item, which is otherwise private to this form.
        /// </summary>
        public ToolStripMenuItem websiteMenuStrip
        {
            get { return fenleTecWebsiteToolStripMenuItem; }
        }

        frmNodeFileManager nfm;

        public bool alwaysOn;

        public bool sensorOn;

        public bool bIsThermopointSensor;

        public bool checkin_seconds_supported;
        public bool state_change_checkin_supported;
        public bool adaptive_reporting_supported;
        public bool state_change_latch_supported;
        public bool debounce_supported;
        public bool ScaleFloatSupported;
        public bool SpecificGravitySupported;
        public bool Expanded_Network_Groups_supported;

        public bool sffs_supported;

        public bool alarms_supported;
        public bool thermopoint_sensor_supported;

        /// <summary>
        /// Check-in interval in seconds, starting at 60.
        /// </summary>
        uint checkin_int_seconds = 60;

        decimal FORM_scale = 0.9431m;
        decimal BATTLIFEBOX_scale = 0.6m;
        decimal BATTLIFELABEL_scale = 1.7m;

        HARTDevice currentHART;
        /// <summary>
        /// Static, so every new instance overwrites these sizes; the constructor captures them
        /// before anything is resized.
        /// </summary>
        private static Size fullSizeForm;
        private static Size fullSizeBattLifeBox;
        private static Size fullSizeBattLifeLabel;

        private IContainer components;
        private MenuStrip a2menustrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        private ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private ComboBox radiogroupbox;
        private Button a2closeButton;
        private Button a2refreshButton;
        private ComboBox a2comList;
        private ListView a2configlist;
        private ColumnHeader Field;
        private ColumnHeader Value;
        private TextBox a2comStatus;
        private Label a2comSelect;
        private GroupBox a2comBox;
        private Button a2openButton;
        private Button a2connect;
        private GroupBox a2settingsbox;
        private Button setscalevaluesA;
        private Label lblscalehighA;
        private Label lblscalelowA;
        private Button setsensorontime;
        private Label lblscalingtypeA;
        private TextBox sensoronbox;
        private Label lblsensorontime;
        private Label lblradiogroup;
        private StatusStrip a2status;
        private ToolStripStatusLabel a2statuslabel;
        private Button setradio;
        private ComboBox radionetworkbox;
        private Label lblradionetwork;
        private Button setcheckininterval;
        private ComboBox checkinbox;
        private Label lblcheckin;
        private Label lblpowermode;
        private Button setsensormode;
        private ComboBox sensormodebox;
        private Button setradiomode;
        private ComboBox radiomodebox;
        private Label lblradiomode;
        private Label lblnodename;
        private Button setnodename;
        private TextBox nodenamebox;
        private Label lblsensorcurrent;
        private TextBox sensorcurrent;
        private GroupBox battlifebox;
        private Button setstatechange;
        private ComboBox statechangebox;
        private Label lblstatechange;
        private GroupBox kfactorbox;
        private Button setkfactor;
        private TextBox kfactor;
        private Label lblkfactor;
        private CheckBox alwaysonsensor;
        private ToolStripMenuItem saveSettingsToolStripMenuItem;
        private Button offlineButton;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem editAdaptiveReportingSettingsToolStripMenuItem;
        private ToolStripTextBox status;
        private MenuStrip menuStrip1;
        private ToolStripTextBox updateAvailable;
        private ToolStripTextBox radioWarning;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem analogSensorZeroToolStripMenuItem;
        private ToolStripMenuItem analogSensorCalibrationToolStripMenuItem;
        private ToolStripMenuItem manualSensorPowerControlToolStripMenuItem;
        private ToolStripMenuItem debugTerminalToolStripMenuItem;
        private ToolStripMenuItem updatesToolStripMenuItem;
        private ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        private ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        private ToolStripMenuItem zeroCountersToolStripMenuItem;
        private ToolStripMenuItem zeroBothCountersToolStripMenuItem;
        private ToolStripMenuItem zeroCounter1ToolStripMenuItem;
        private ToolStripMenuItem zeroCounter2ToolStripMenuItem;
        private Button setmodbusidBtn;
        private TextBox modbusidbox;
        private Label lblmodbusid;
        private ToolStripMenuItem stateChangeLatchSettingsToolStripMenuItem;
        private ToolStripMenuItem zeroVolumeToolStripMenuItem;
        private ToolStripMenuItem digitalInputDebounceToolStripMenuItem;
        private ToolStripMenuItem specificGravityToolStripMenuItem;
        protected internal TextBox scalehighboxA;
        protected internal TextBox scalelowboxA;
        protected internal ComboBox scaletypeboxA;
        private GroupBox cryptoBox;
        private Button cryptoSet;
        private Label cryptoDesc;
        private CheckBox cryptoOn;
        private TextBox cryptoKey;
        private ToolStripMenuItem cryptoAP;
        private Label cryptoHelp;
        private ToolStripTextBox blUpdateAvailable;
        private CheckBox chkbxAlarmHi;
        private CheckBox chkbxAlarmLo;
        private TextBox alarmLoVal;
        private Button btnSetAlarmThresholds;
        private TextBox alarmHiVal;
        private GroupBox gbAlarmThresholds;
        private Button turbineforcecheckin;
        private ListView turbinereportlist;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private GroupBox reportedturbinebox;
        private ListView d2reportlist;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private Button d2forcecheckin;
        private GroupBox reporteddigitalbox;
        private GroupBox reportedhartbox;
        private Button hartforcecheckin;
        private ListView hartreportlist;
        private ColumnHeader reportaddress;
        private ColumnHeader reportfield;
        private ColumnHeader reportvalue;
        private ListView a2reportlist;
        private ColumnHeader reportaddr;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private Button a2forcecheckin;
        private GroupBox reportedvaluesbox;
        private Label lblbattlife;
        private ComboBox cbAlarmInterval;
        private GroupBox gbHartAlarmSettings;
        private Label label1;
        private Label lblAlarmInterval;
        private ComboBox cbHartSource;
        private Label lblHartSource;
        private CheckBox chkbxAlarmHi2;
        private CheckBox chkbxAlarmLo2;
        private TextBox alarmLoVal2;
        private TextBox alarmHiVal2;
        private Button btnSetHartAlarmSettings;
        private ToolStripMenuItem configureForNAMURToolStripMenuItem;
        private ToolStripMenuItem setSensorPowerModeHighToolStripMenuItem;
        private GroupBox reportedhart2box;
        private Button hart2forcecheckin;
        private ListView hart2reportlist;
        private ColumnHeader report2address;
        private ColumnHeader report2field;
        private ColumnHeader report2value;
        private Label lblSolarWarning;
        private ToolStripMenuItem radioStatsToolStripMenuItem;


        /// <summary>
        /// Order matters here: controls must exist before locale setup and resizing, the serial
        /// port must exist before the debug window that receives it, and the port list must be
        /// filled before a given port name is selected and opened.
        /// </summary>
        public frmSentinel(string port, SentinelType initialType)
        {
            InitializeComponent();

            ToolkitLocale.setup(this);

            deviceName = ToolkitLocale.SentinelName;
            this.Text = deviceName;
            sent_type = initialType;

            //removing empty space to the right of the listview column
            a2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            // Resizing by content and then by header leaves each column at least as wide as its
            // heading.
            a2configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            a2reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            a2reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            d2reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            d2reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            turbinereportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            turbinereportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            hartreportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            hartreportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            hart2reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            hart2reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);


            // Captured at design size so the form and battery-life box can later be scaled back
            // from these values.
            fullSizeForm = this.Size;
            fullSizeBattLifeBox = battlifebox.Size;
            fullSizeBattLifeLabel = lblbattlife.Size;

            // Only entries 0 and 3 of the radio mode table are offered in this form.
            radiomodebox.Items.Add(renvoVik.strRadioMode[0]);
            radiomodebox.Items.Add(renvoVik.strRadioMode[3]);

            // One SerialPort object is reused for the form's lifetime; each open click reapplies
            // its settings before opening it.
            serialPort = new SerialPort();

            //create forms that we shouldn't need to recreate
            debug = new frmDebug(serialPort, this.Text);
            cal = new frmSentinel_analog_cal(this);
            zero = new frmSentinel_analog_zero(this);
            fastpoll = new frmSentinel_fastpoll(this);
            stateLatch = new frmSentinel_statelatch(this);
            debounce = new frmSentinel_debounce(this);
            specGravity = new frmSentinel_specGravity(this);
            nfm = new frmNodeFileManager(this);
            radioStatsConfig = new frmRadioStatsConfig(this);
            // The superuser setting decides only whether the radio stats menu is visible;
            // setVersionDependentFlags separately decides whether it is enabled.
            if (Settings.Default.unlockedSuperuser)
                radioStatsToolStripMenuItem.Visible = true;
            else
                radioStatsToolStripMenuItem.Visible = false;
            switchConfig();
            // The file name is logName, an underscore, the local time in yyyyMMdd_HHmmss form and
            // ".log", placed in the main form's logs folder.
            SENTINELlog = new Logger(logName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            fastpoll.switchMap(sent_type);

            //file logging
            SENTINELlog.Open();

            //restore previous settings for ListView appearence
            frmMain.convertListViewtoSetting(ref a2reportlist);
            // Applies the stored list-view appearance settings to each report list; each list is
            // passed by ref.
            frmMain.convertListViewtoSetting(ref d2reportlist);
            frmMain.convertListViewtoSetting(ref hartreportlist);
            frmMain.convertListViewtoSetting(ref hart2reportlist);
            frmMain.convertListViewtoSetting(ref turbinereportlist);

            fillcombox();
            // Keeps the device controls disabled until a port opens or offline mode is chosen.
            lockButtons();

            // With a port name given, the open handler runs as if clicked, with null event args;
            // it still refuses names that do not start with "COM".
            if (port != null)
            {
                a2comList.Text = port;
                a2openButton_Click(this, null);
            }
        }
        public SerialCommand GetCurrentSerialCommand() { return curCommand; }
        public void SetCurrentSerialCommand(SerialCommand cmd) { curCommand = cmd; }

        /// <summary>
        /// Collects the available port names, sorts them with ComboBoxComparer, replaces the list
        /// items and selects the first entry; with no ports the list stays empty and nothing is
        /// selected.
        /// </summary>
        private void fillcombox()
        {
            ArrayList list = new ArrayList();

            foreach (string s in frmMain.GetPortNames())
            {
                list.Add(s);
            }

            ComboBoxComparer comparer = new ComboBoxComparer(true);
            list.Sort(comparer);

            a2comList.Items.Clear();
            a2comList.Items.AddRange(list.ToArray());
            

            if (a2comList.Items.Count > 0)
            {
                a2comList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Opens the chosen port at 9600 baud, 8 data bits, no parity, one stop bit, no handshake,
        /// with DTR and RTS off. Any exception from Open only changes the status text, and the
        /// buttons keep their state.
        /// </summary>
        private void a2openButton_Click(object sender, EventArgs e)
        {
            if (a2comList.Text.StartsWith("COM"))
            {
                serialPort.PortName = a2comList.Text;
                serialPort.BaudRate = 9600;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = Handshake.None;
                serialPort.DtrEnable = false;
                serialPort.RtsEnable = false;
                // A 1 ms read timeout keeps ReadByte from blocking; the reader only reads when
                // bytes are waiting and swallows any exception.
                serialPort.ReadTimeout = 1;

                try
                {
                    serialPort.Open();
                    a2comStatus.Text = serialPort.PortName + " Open";
                    a2closeButton.Enabled = true;
                    a2openButton.Enabled = false;
                    a2refreshButton.Enabled = false;
                    offlineButton.Enabled = false;
                    unlockButtons();

                    // The flag is set before Start so the reader's loop runs; as a background
                    // thread it will not keep the process alive on exit.
                    serialReaderEnabled = true;
                    reader = new Thread(new ThreadStart(SerialReader));
                    reader.IsBackground = true;
                    reader.Start();
                }
                catch (Exception)
                {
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
        /// Clears the reader flag and then pumps messages, so any Invoke the reader is waiting on
        /// can finish before the port closes. An interrupted read is caught by the reader.
        /// </summary>
        private void a2closeButton_Click(object sender, EventArgs e)
        {
            serialReaderEnabled = false;

            // The reader blocks in Invoke until the UI thread runs the call, so pumping here lets
            // a pending line get through rather than leaving the reader stuck.
            Application.DoEvents();
            if (serialPort.IsOpen)
            {
                serialPort.Close();
            }
            a2comStatus.Text = serialPort.PortName + " Closed";
            a2openButton.Enabled = true;
            a2refreshButton.Enabled = true;
            a2closeButton.Enabled = false;
            offlineButton.Enabled = true;
            lockButtons();

            a2statuslabel.Text = "Not Connected";
        }

        /// <summary>
        /// The button text holds the mode. "Offline" means online, so clicking unlocks the controls
        /// without a port and disables the port controls. Clicking again refreshes the port list
        /// and locks the controls.
        /// </summary>
        private void offlineButton_Click(object sender, EventArgs e)
        {
            if (offlineButton.Text == "Offline")
            {
                offlineButton.Text = "Online";
                a2comStatus.Text = "Offline Mode";
                a2comList.Enabled = a2openButton.Enabled = a2refreshButton.Enabled = a2closeButton.Enabled = false;
                unlockButtons();
            }
            else
            {
                offlineButton.Text = "Offline";
                fillcombox();
                a2comStatus.Text = "No COM Port Open";
                a2comList.Enabled = a2openButton.Enabled = a2refreshButton.Enabled = true;
                a2closeButton.Enabled = false;
                lockButtons();
            }
        }

        /// <summary>
        /// Appends a carriage return, encodes as UTF-8 and writes. It then pumps UI messages until
        /// the output buffer drains, so other events, including other sends, can run during the
        /// wait. Nothing is sent when the port is closed.
        /// </summary>
        public void SendString(string s)
        {
            if (serialPort.IsOpen)
            {
                byte[] bytes = new UTF8Encoding().GetBytes(s + "\r");
                SendData(bytes);
                while (serialPort.BytesToWrite > 0)
                {
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Writes the whole array in one call; nothing is written when the port is closed.
        /// </summary>
        public void SendData(byte[] data)
        {
            if (serialPort.IsOpen)
            {
                serialPort.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Polls the port every millisecond and reads one byte at a time. Each byte is cast
        /// straight to a char, so a multibyte UTF-8 character arrives as several chars. A line ends
        /// at 0x0A and keeps its line feed and any carriage return.
        /// </summary>
        private void SerialReader()
        {
            StringBuilder sb = new StringBuilder();
            while (serialReaderEnabled)
            {
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        int tmp = serialPort.ReadByte();
                        if (tmp != -1)
                        {
                            sb.Append((char)tmp);
                            if (tmp == 0x0A) //look for a newline
                            {
                                String terminaltext = sb.ToString();
                                //remove escape sequences sent by sensor
                                while (terminaltext.Contains("\x1B["))
                                {
                                    // Removes a fixed span of 8 chars from the ESC, or up to the
                                    // end of the line if fewer than 8 remain. For "ab\x1B[1;" it
                                    // removes the last 4 chars and leaves "ab".
                                    terminaltext = terminaltext.Remove(terminaltext.IndexOf('\x1B'), Math.Min(8, terminaltext.Length - terminaltext.IndexOf('\x1B')));

                                }
                                // Invoke blocks this thread until the UI thread has run both
                                // calls, so each line is echoed and logged before it is parsed,
                                // and lines are handled in arrival order.
                                this.Invoke(new StringDelegate(terminal_print), terminaltext);
                                this.Invoke(new StringDelegate(StringParser), terminaltext);
                                // A fresh builder starts the next line; bytes after the last line
                                // feed stay buffered until one arrives.
                                sb = new StringBuilder();
                            }
                        }
                    }
                }
                catch
                {
                    //so we don't crash if we're interrupted during a read
                }
                // Sleeping between polls keeps the loop from spinning a core while no data
                // arrives.
                Thread.Sleep(1);
            }
        }


        /// <summary>
        /// Runs on the UI thread through Invoke and appends the raw line to the debug terminal and,
        /// when the log is open, to the log file.
        /// </summary>
        private void terminal_print(string s)
        {
            debug.debugterminal.AppendText(s);
            if (SENTINELlog != null && SENTINELlog.isOpen)
            {
                SENTINELlog.AppendToLog(s, true);
            }
        }

        /// <summary>
        /// Builds full_version from curAPversion plus curEngrRevison / 10000 and turns it into
        /// feature flags and control states. For example, 0.59 with revision 2 gives 0.5902, which
        /// enables alarms for HART. A version below 0.05 writes to row 13 of a2configlist, so that
        /// list must already have at least 14 rows.
        /// </summary>
        private void setVersionDependentFlags()
        {

            decimal full_version = curAPversion;

            if (0 != curEngrRevison)
            {
                full_version += curEngrRevison / 10000;
            }

            // The update indicator compares the same combined version against the firmware named
            // for the current sensor type.
            updateAvailable.Visible = frmMain.checkforMainboardUpdate(ToolkitLocale.GetSentinelFirmwareName(sent_type), full_version, false);

            // This test is strictly greater than 0.03, while the tests below use greater than or
            // equal.
            if (full_version > 0.03m)
            {
                checkin_seconds_supported = true;
            }
            else
            {
                checkin_seconds_supported = false;
            }

            if (full_version >= 0.05m)
            {
                state_change_checkin_supported = true;
            }
            else
            {
                if (sent_type == SentinelType.DIGITAL)
                {
                    // Row 13 of the config list shows that state-change check-in is unavailable:
                    // "not supported" for digital sensors and "N/A" for other types.
                    a2configlist.Items[13].SubItems[1].Text = "not supported";
                }
                else
                {
                    a2configlist.Items[13].SubItems[1].Text = "N/A";
                }
                state_change_checkin_supported = false;
            }

            if (full_version >= 0.06m)
            {
                adaptive_reporting_supported = true;
            }
            else
            {
                adaptive_reporting_supported = false;
            }

            if (full_version >= 0.18m)
            {
                state_change_latch_supported = true;
            }
            else
            {
                state_change_latch_supported = false;
            }

            if (full_version >= 0.24m)
            {
                debounce_supported = true;
            }
            else
            {
                debounce_supported = false;
            }

            // Version 0.01 is a special case: it gets float scaling but not specific gravity,
            // while 0.27 and later get both.
            if (full_version >= 0.27m || full_version == .01m)
            {
                ScaleFloatSupported = true;
                if (full_version != .01m)
                    SpecificGravitySupported = true;
                else
                    SpecificGravitySupported = false;
            }
            else
            {
                ScaleFloatSupported = false;
                SpecificGravitySupported = false;
            }

            if (full_version >= 0.28m)
            {
                Expanded_Network_Groups_supported = true;
                // Replacing the data source makes the first group selected by default, so the
                // selection is reset to -1 and no stale group is shown.
                radiogroupbox.DataSource = sfNetwork.NetworkGroupSelections_Expanded;
                radiogroupbox.SelectedIndex = -1;
            }
            else
            {
                Expanded_Network_Groups_supported = false;
                radiogroupbox.DataSource = sfNetwork.NetworkGroupSelections;
                radiogroupbox.SelectedIndex = -1;
            }

            // From 0.34 the group box accepts typed entries as well as list choices.
            if (full_version >= 0.34m)
                radiogroupbox.DropDownStyle = ComboBoxStyle.DropDown;
            else
                radiogroupbox.DropDownStyle = ComboBoxStyle.DropDownList;

            // Below 0.5 the encryption box is unchecked and disabled and encryption_supported is
            // cleared; this method never re-enables them for a later version.
            if (full_version < 0.5m)
                cryptoOn.Checked = cryptoOn.Enabled = this.encryption_supported = false;
            // 'alarms-thresholds' feature FEATURE_START
            if (sent_type == SentinelType.ANALOG_4_20mA || sent_type == SentinelType.ANALOG_1_5V) alarms_supported = full_version >= 0.57m;
            else if (sent_type == SentinelType.HART) alarms_supported = full_version >= 0.5902m;
            // 'alarms-thresholds' feature FEATURE_END
            
            // thermopoint FEATURE_START
            if (sent_type == SentinelType.HART) thermopoint_sensor_supported = full_version >= 0.6201m;
            // thermopoint FEATURE_END
            if (((sent_type == SentinelType.ANALOG_4_20mA || sent_type == SentinelType.ANALOG_1_5V) && (full_version >= .7003m)) ||
               ((sent_type == SentinelType.HART) && (full_version >= .6301m)) ||
               ((sent_type == SentinelType.DIGITAL) && (full_version >= .5803m)) ||
               ((sent_type == SentinelType.TURBINE_METER) && (full_version >= .5803m)))
                radioStatsToolStripMenuItem.Enabled = true;
            else
                radioStatsToolStripMenuItem.Enabled = false;

            // This only ever sets the flag; it is never cleared here when the developer setting is
            // off.
            if (Settings.Default.unlockedFenleTecDev)
                sffs_supported = true;
        }
    }
}
