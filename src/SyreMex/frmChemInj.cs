/*
 * Drives a two-channel chemical injection controller through text commands on a serial port. A
 * background thread collects incoming bytes into lines and passes each line to the UI thread,
 * where it is echoed to the debug terminal and the log and then handed to StringParser. Every
 * device operation goes through mbcommand, which sets the shared curCommand field, sends a command
 * string, and pumps messages until curCommand becomes NONE or ABORT or the timeout passes.
 * Operations call lockButtons before a command sequence and unlockButtons after it. Per-controller
 * values live in cic_data, indexed by curController, and the fill methods copy them into the
 * controls.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SyreMex
{
    // frmChemInj's fields, constructor and serial port, and the handlers and helpers that its designer
    // and its other fragments call but no first-commit file defines (they follow frmChemInjHydra, frmChemInjV2,
    // frmChemInjSP and frmMultiIO, which hold the same members on the same control names)
    public partial class frmChemInj
    {
        /// <summary>
        /// Sizes cic_data and bounds every per-controller loop in connect, import and export. Only
        /// controller0 and controller1 select an index, so raising this value alone adds no
        /// controls for extra controllers.
        /// </summary>
        public const int NUM_CONTROLLERS = 2;
        private Logger ChemInjlog;
        public SerialPort serialPort;
        /// <summary>
        /// Written on the UI thread and read by the reader thread on every pass. Clearing it lets
        /// SerialReader leave its loop after the current pass, which is how mbcloseButton_Click
        /// stops the thread.
        /// </summary>
        private bool serialReaderEnabled;
        /// <summary>
        /// Background thread that runs SerialReader. A new one is created each time a port is
        /// opened.
        /// </summary>
        private Thread reader;
        private frmDebug debug;
        /// <summary>
        /// Both settings dialogs are kept in fields but are built again on every save or load
        /// click.
        /// </summary>
        private frmSettingsSave saveSettings;
        private frmSettingsLoad loadSettings;
        private frmRebootWarning rebootWarning;
        /// <summary>
        /// The handshake slot for mbcommand. It holds the command being waited on, and the wait
        /// ends when it becomes NONE (counted as success) or ABORT. After a failure, callers put it
        /// back to NONE so the next wait does not start from a stale value.
        /// </summary>
        public CICommand curCommand;
        /// <summary>
        /// Index into cic_data for the selected controller. Only controller_CheckedChanged assigns
        /// it, and it supplies the number in every "cic &lt;n&gt; ..." command.
        /// </summary>
        public int curController;//0:Controller1, 1:Controller2
        /// <summary>
        /// One Chem_Inj_Data per controller. The slots start null and are filled in the
        /// constructor, so nothing may read them before that loop runs.
        /// </summary>
        public Chem_Inj_Data[] cic_data = new Chem_Inj_Data[NUM_CONTROLLERS];
        /// <summary>
        /// Decides which parameter panel, oil or gas, is visible. switchType is the only place that
        /// assigns it.
        /// </summary>
        private Chem_Inj_Data.CIC_TYPE curType;
        private decimal curAPversion = 0.0M;
        private decimal curRADIOversion = 0.0M;
        /// <summary>
        /// Starts true and ConnectUpdate does not reset it. When it is false, ConnectUpdate skips
        /// radio show, radio and radio cal and marks the radio rows N/A, and unlockButtons keeps
        /// the radio controls disabled.
        /// </summary>
        private bool radio_detected = true;
        private bool radio_bootload_supported = true;
        /// <summary>
        /// Reset to false before each INFO. ConnectUpdate checks it right after INFO to decide
        /// whether row 7 shows "not supported".
        /// </summary>
        private bool radio_corpID_supported = false;
        /// <summary>
        /// Reset to false before each INFO. While it is false, setRadioRange sends nothing and only
        /// shows a message.
        /// </summary>
        private bool range_mode_supported = false;
        /// <summary>
        /// Gives code outside the form access to the website menu item, whose designer field is
        /// private.
        /// </summary>
        public ToolStripMenuItem websiteMenuStrip { get { return fenleTecWebsiteToolStripMenuItem; } }
        public CheckBox encryptionCheckBox { get { return null; } }   // this form has no encryption key box

        /// <summary>
        /// Designer-created controls. Names ending in _o sit in the oil panel cicparams_o and names
        /// ending in _g sit in the gas panel cicparams_g, and switchType shows only one of these
        /// two panels at a time.
        /// </summary>
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripTextBox updateAvailable;
        private System.Windows.Forms.ToolStripTextBox radioupdateAvailable;
        private System.Windows.Forms.ToolStripTextBox radioWarning;
        private System.Windows.Forms.MenuStrip mbmenustrip;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSettingsToFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox status;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setControllerModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem oilModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gasModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upgradeRadioFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem debugTerminalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        /// <summary>
        /// Configuration list whose rows are addressed by fixed index: 0 holds the controller type,
        /// 3 and 6 to 11 are the radio-dependent rows, and 7 is also used when
        /// radio_corpID_supported is false. Reordering its rows breaks ConnectUpdate and
        /// switchType.
        /// </summary>
        private System.Windows.Forms.ListView mbconfiglist;
        private System.Windows.Forms.ColumnHeader Field;
        private System.Windows.Forms.ColumnHeader Value;
        private System.Windows.Forms.Button mbconnect;
        private System.Windows.Forms.GroupBox mbcomBox;
        private System.Windows.Forms.Button offlineButton;
        private System.Windows.Forms.TextBox mbcomStatus;
        private System.Windows.Forms.Button mbcloseButton;
        private System.Windows.Forms.Button mbrefreshButton;
        private System.Windows.Forms.ComboBox mbcomList;
        private System.Windows.Forms.Label mbcomSelect;
        private System.Windows.Forms.Button mbopenButton;
        private System.Windows.Forms.GroupBox mbsettingsbox;
        private System.Windows.Forms.Button setuart;
        private System.Windows.Forms.Button setbaud;
        private System.Windows.Forms.ComboBox uartbox;
        private System.Windows.Forms.Label lblmbuart;
        private System.Windows.Forms.Label lblmbbaud;
        private System.Windows.Forms.ComboBox baudbox;
        private System.Windows.Forms.Button setradiorange;
        private System.Windows.Forms.ComboBox radiorangebox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button setmodbus;
        private System.Windows.Forms.TextBox modbusidbox;
        private System.Windows.Forms.Label lblmodbusid;
        private System.Windows.Forms.Button setnodename;
        private System.Windows.Forms.TextBox nodenamebox;
        private System.Windows.Forms.Label lblnodename;
        private System.Windows.Forms.ComboBox radiogroupbox;
        private System.Windows.Forms.Button setcheckininterval;
        private System.Windows.Forms.ComboBox checkinbox;
        private System.Windows.Forms.Label lblcheckin;
        private System.Windows.Forms.ComboBox radionetworkbox;
        private System.Windows.Forms.Button setradionetwork;
        private System.Windows.Forms.Label lblradionetwork;
        private System.Windows.Forms.Button setradiogroup;
        private System.Windows.Forms.Label lblradiogroup;
        private System.Windows.Forms.Button syncClockwithPC;
        private System.Windows.Forms.Button setClock;
        private System.Windows.Forms.Button readClock;
        private System.Windows.Forms.DateTimePicker clockselect;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.StatusStrip mbstatus;
        private System.Windows.Forms.ToolStripStatusLabel mbstatuslabel;
        private System.Windows.Forms.ColorDialog colorDialog1;
        /// <summary>
        /// Reported-values list whose rows 0 to 16 are written by fixed index in column 2.
        /// fillCICData depends on that row order.
        /// </summary>
        private System.Windows.Forms.ListView reportlist;
        private System.Windows.Forms.ColumnHeader reportaddr;
        private System.Windows.Forms.ColumnHeader reportfield;
        private System.Windows.Forms.ColumnHeader reportvalue;
        private System.Windows.Forms.GroupBox reportedvaluesbox;
        private System.Windows.Forms.RadioButton controller1;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.RadioButton controller0;
        private System.Windows.Forms.Label cicreglabel;
        private System.Windows.Forms.ComboBox mode_o;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.GroupBox cicparams_o;
        private System.Windows.Forms.Label timedEstimate_o;
        private System.Windows.Forms.Label autoEstimate_o;
        private System.Windows.Forms.Button forceCal_o;
        private System.Windows.Forms.TextBox AUTOCALINT_o;
        private System.Windows.Forms.Label LASTCALTIME_o;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label PUMPCONST_o;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox TDIAM_o;
        private System.Windows.Forms.Button setCal_o;
        private System.Windows.Forms.Button setTimed_o;
        private System.Windows.Forms.Button setAuto_o;
        private System.Windows.Forms.Button setTank_o;
        private System.Windows.Forms.TextBox CALRUNTIME_o;
        private System.Windows.Forms.TextBox POI_o;
        private System.Windows.Forms.TextBox POT_o;
        private System.Windows.Forms.TextBox DR_o;
        private System.Windows.Forms.TextBox PR_o;
        private System.Windows.Forms.TextBox SCALE_high_o;
        private System.Windows.Forms.TextBox OFFS_o;
        private System.Windows.Forms.TextBox SG_o;
        private System.Windows.Forms.TextBox SCALE_low_o;
        private System.Windows.Forms.Button setContrHr_o;
        private System.Windows.Forms.Button setMode_o;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.DateTimePicker contractHour_o;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.GroupBox manualBox;
        private System.Windows.Forms.Button stopCalibration;
        private System.Windows.Forms.TextBox pumpCalStatus;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button auxOff;
        private System.Windows.Forms.Button auxOn;
        private System.Windows.Forms.Button valveOpen;
        private System.Windows.Forms.Button valveClose;
        private System.Windows.Forms.Button pumpOff;
        private System.Windows.Forms.Button pumpOn;
        private System.Windows.Forms.TextBox pumpStatus;
        private System.Windows.Forms.TextBox valveStatus;
        private System.Windows.Forms.TextBox auxStatus;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.GroupBox clockBox;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label errorlabel;
        private System.Windows.Forms.Label errorBits;
        private System.Windows.Forms.Label calerrorBits;
        private System.Windows.Forms.GroupBox cicparams_g;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox STAYON_g;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox PRODTHRESH_g;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox UNITS_g;
        private System.Windows.Forms.Label timedEstimate_g;
        private System.Windows.Forms.Button forceCal_g;
        private System.Windows.Forms.TextBox AUTOCALINT_g;
        private System.Windows.Forms.Label LASTCALTIME_g;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label PUMPCONST_g;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox TDIAM_g;
        private System.Windows.Forms.Button setCal_g;
        private System.Windows.Forms.Button setTimed_g;
        private System.Windows.Forms.Button setAuto_g;
        private System.Windows.Forms.Button setTank_g;
        private System.Windows.Forms.TextBox CALRUNTIME_g;
        private System.Windows.Forms.TextBox POI_g;
        private System.Windows.Forms.TextBox POT_g;
        private System.Windows.Forms.TextBox DR_g;
        private System.Windows.Forms.TextBox PR_g;
        private System.Windows.Forms.TextBox SCALE_high_g;
        private System.Windows.Forms.TextBox OFFS_g;
        private System.Windows.Forms.TextBox SG_g;
        private System.Windows.Forms.TextBox SCALE_low_g;
        private System.Windows.Forms.Button setContrHr_g;
        private System.Windows.Forms.Button setMode_g;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.DateTimePicker contractHour_g;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.ComboBox mode_g;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Label calerrorlabel;
        private System.Windows.Forms.Label pumpnotcalwarning;

        /// <summary>
        /// Builds the form and, when a port name is passed, opens that port at once. The order
        /// matters: cic_data must be filled before switchType marks it, and serialPort must exist
        /// before frmDebug or mbopenButton_Click use it. lockButtons runs before any port exists
        /// and again at the end if no port opened, because a successful open unlocks the controls.
        /// </summary>
        public frmChemInj(string port)
        {
            InitializeComponent();
            ToolkitLocale.setup(this);

            // Each slot gets its own Chem_Inj_Data, so the two controllers never share state.
            for (int i = 0; i < NUM_CONTROLLERS; i++)
            {
                cic_data[i] = new Chem_Inj_Data();
            }

            //resize columns
            mbconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            // The ColumnContent pass fits the data, then the HeaderSize pass resizes the columns
            // again against their header text.
            mbconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            // The port list is filled before any open attempt, so mbcomList already has entries
            // and a selection.
            fillcombox();
            // Starts in oil mode. This also marks both cic_data entries invalid and writes row 0
            // of mbconfiglist.
            switchType(Chem_Inj_Data.CIC_TYPE.OIL);
            lockButtons();
            serialPort = new SerialPort();
            // The debug window receives this same SerialPort object, so it shares the port that
            // this form opens and closes.
            debug = new frmDebug(serialPort, "[Debug] " + Text);
            // The log file name carries a yyyyMMdd_HHmmss stamp of the moment the form is created,
            // so each window writes its own file under frmMain.LogsDir. The file is opened here
            // and written by terminal_print.
            ChemInjlog = new Logger("CHEM_INJ_CONTR_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            ChemInjlog.Open();

            //window settings
            frmMain.convertListViewtoSetting(ref reportlist);

            // A caller that already knows the port writes its name into the combo box and reuses
            // the open handler, so the same "COM" prefix check and error handling apply.
            if (port != null)
            {
                mbcomList.Text = port;
                mbopenButton_Click(this, null);
            }
            // If no port was given or the open failed, the device controls stay locked.
            if (!serialPort.IsOpen)
                lockButtons();
        }

        #region COM port
        /// <summary>
        /// Rebuilds mbcomList from frmMain.GetPortNames, sorted with ComboBoxComparer, and selects
        /// the first entry if there is one. With no ports the box stays empty, and
        /// mbopenButton_Click then reports that no COM port is selected.
        /// </summary>
        private void fillcombox()
        {
            ArrayList comlist = new ArrayList();
            foreach (string x in frmMain.GetPortNames())
            {
                comlist.Add(x);
            }
            comlist.Sort(new ComboBoxComparer(true));
            mbcomList.Items.Clear();
            mbcomList.Items.AddRange(comlist.ToArray());
            if (mbcomList.Items.Count > 0)
            {
                mbcomList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Opens the chosen port at a fixed 9600 baud, 8 data bits, no parity, one stop bit and no
        /// handshake, then starts the reader thread. A name that does not begin with "COM" is
        /// refused without touching the port.
        /// </summary>
        private void mbopenButton_Click(object sender, EventArgs e)
        {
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
                // A 1 ms read timeout stops ReadByte on the reader thread from blocking for long.
                // Any TimeoutException it throws is caught by SerialReader's catch and the loop
                // goes on.
                serialPort.ReadTimeout = 1;

                try
                {
                    // If Open throws, none of the button states below change and no reader thread
                    // is started.
                    serialPort.Open();
                    mbcomStatus.Text = serialPort.PortName + " Open";
                    mbcloseButton.Enabled = true;
                    mbopenButton.Enabled = false;
                    mbrefreshButton.Enabled = false;
                    // offlineButton must be disabled before unlockButtons runs. unlockButtons
                    // picks its offline or online branch from offlineButton.Enabled, so this order
                    // selects the online branch.
                    offlineButton.Enabled = false;
                    unlockButtons();

                    // The flag is set before the thread starts, so SerialReader does not exit on
                    // its first check. IsBackground lets the process end without waiting for this
                    // thread.
                    serialReaderEnabled = true;
                    reader = new Thread(SerialReader);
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

        private void mbrefreshButton_Click(object sender, EventArgs e)
        {
            fillcombox();
        }

        /// <summary>
        /// Stops the reader, closes the port, restores the port-selection buttons and locks every
        /// device control.
        /// </summary>
        private void mbcloseButton_Click(object sender, EventArgs e)
        {
            serialReaderEnabled = false;
            // The flag is cleared first, then messages are pumped. This lets a pending Invoke from
            // the reader thread run, so the reader can finish its pass and see the flag before the
            // port closes under it.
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

        // Allow users who want to test or play with a saved data set to configure settings without having a unit connected
        private void offlineButton_Click(object sender, EventArgs e)
        {
            // The button's own text holds the mode: "Offline" means this click enters offline
            // mode, and "Online" means it leaves it. Entering offline keeps offlineButton enabled,
            // so unlockButtons takes its offline branch and enables only the value boxes, not the
            // set buttons that send commands.
            if (offlineButton.Text == "Offline")
            {
                offlineButton.Text = "Online";
                mbcomStatus.Text = "Offline Mode";
                mbcomList.Enabled = mbopenButton.Enabled = mbrefreshButton.Enabled = mbcloseButton.Enabled = false;
                unlockButtons();
            }
            else
            {
                offlineButton.Text = "Offline";
                // Leaving offline mode refreshes the port list and locks everything again, as if
                // the form had just opened.
                fillcombox();
                mbcomStatus.Text = "No COM Port Open";
                mbcomList.Enabled = mbopenButton.Enabled = mbrefreshButton.Enabled = true;
                mbcloseButton.Enabled = false;
                lockButtons();
            }
        }
        #endregion

        #region Serial Communication
        /// <summary>
        /// Sends s plus a carriage return as UTF-8, then waits until the output buffer is empty,
        /// pumping messages while it waits. Nothing is sent when the port is closed. An empty s
        /// sends a bare carriage return, which ConnectUpdate uses before its first command.
        /// </summary>
        private void SendString(string s)
        {
            if (serialPort.IsOpen)
            {
                byte[] sendBytes = new UTF8Encoding().GetBytes(s + "\r");
                serialPort.Write(sendBytes, 0, sendBytes.Length);
                // Looping on BytesToWrite with DoEvents keeps the UI responsive and lets the
                // reader's Invoke calls run while the write drains.
                while (serialPort.BytesToWrite > 0)
                {
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Runs on the reader thread. It collects bytes into a line and, at each line feed, hands
        /// the finished line to the UI thread. Each byte becomes one char, and a partial line stays
        /// in c1 across passes until its line feed arrives.
        /// </summary>
        private void SerialReader()
        {
            StringBuilder c1 = new StringBuilder();
            while (serialReaderEnabled)
            {
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        int c = serialPort.ReadByte();
                        // ReadByte returns -1 only at end of stream. Every other byte, including
                        // the carriage return, is kept in the line.
                        if (c != -1)
                        {
                            c1.Append((char)c);
                            if (c == (byte)'\n')
                            {
                                string s = c1.ToString();
                                // Strips terminal escape sequences. Each pass finds the first ESC
                                // and deletes it together with the next seven characters, or fewer
                                // if the line ends sooner, and repeats while "ESC[" remains. If a
                                // line ends in just ESC and "[", Math.Min limits the removal to
                                // those two characters.
                                while (s.Contains("\x1b["))
                                    s = s.Remove(s.IndexOf('\x1b'), Math.Min(8, s.Length - s.IndexOf('\x1b')));
                                // Invoke blocks until the UI thread has run the delegate. So each
                                // line reaches the terminal before StringParser, and the next byte
                                // is not read until both calls finish. During a command,
                                // mbcommand's DoEvents loop is what lets these calls run.
                                this.Invoke(new StringDelegate(terminal_print), s);
                                this.Invoke(new StringDelegate(StringParser), s);
                                // A fresh builder starts the next line, so no text carries over
                                // from the line just handed on.
                                c1 = new StringBuilder();
                            }
                        }
                    }
                }
                catch
                {
                }
                // Exceptions from the port, such as read timeouts or a port closed under the
                // thread, are dropped. The loop sleeps 1 ms and tries again until
                // serialReaderEnabled is cleared.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Runs on the UI thread via Invoke. It echoes every received line, with escape codes
        /// already removed, to the debug window, and appends it to the log file when that file is
        /// open.
        /// </summary>
        private void terminal_print(string s)
        {
            //Print to the debug terminal screen
            debug.debugterminal.AppendText(s);

            //If the debug log file is open, then log everything to the file too
            if (ChemInjlog != null && ChemInjlog.isOpen)
            {
                ChemInjlog.AppendToLog(s, true);
            }
        }

        /// <summary>
        /// Sends cmdstring if it is not empty, then waits up to timeout seconds for curCommand to
        /// leave cmd. Returns true when curCommand reaches NONE before the deadline. Returns false
        /// when the port is closed, the deadline passes, or the wait ends in ABORT. A timeout of 0
        /// returns true right after sending. An empty cmdstring sends nothing and only waits, which
        /// forceCal_Click uses to wait out a calibration.
        /// </summary>
        public bool mbcommand(CICommand cmd, string cmdstring, int timeout)
        {
            if (serialPort.IsOpen)
            {
                // The deadline is fixed before sending, so the time spent in SendString counts
                // toward the timeout. Example: a 5-second command started at time t gives up at t
                // plus 5 s.
                DateTime endTime = DateTime.Now.AddSeconds(timeout);
                // curCommand is set before the string is sent, so a reply dispatched during
                // SendString's message pump already finds the command it belongs to.
                curCommand = cmd;
                if (!String.IsNullOrEmpty(cmdstring))
                {
                    SendString(cmdstring);
                }
                if (timeout == 0)
                {
                    return true;
                }
                // DoEvents dispatches queued UI messages, including the reader's Invoke calls and
                // button clicks such as stopCalibration_Click, which sets ABORT. Those are what
                // can change curCommand while this loop spins.
                while (curCommand != CICommand.NONE && curCommand != CICommand.ABORT)
                {
                    Application.DoEvents();
                    if (DateTime.Now >= endTime)
                    {
                        break;
                    }
                }
                // The deadline is tested before the command state. A curCommand that reaches NONE
                // only after the deadline has passed still returns false.
                if ((DateTime.Now >= endTime) || curCommand == CICommand.ABORT)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Disables every control that edits or commands the unit, including mbcloseButton, so no
        /// second operation can start while a command sequence runs. mbopenButton, offlineButton
        /// and the port list are left as they are.
        /// </summary>
        public void lockButtons()
        {
            //
            // Disable editing before getting info from a node
            //
            mbcloseButton.Enabled = false;
            mbconnect.Enabled = false;
            setradionetwork.Enabled = radionetworkbox.Enabled = false;
            setradiogroup.Enabled = radiogroupbox.Enabled = false;
            setradiorange.Enabled = radiorangebox.Enabled = false;
            setcheckininterval.Enabled = checkinbox.Enabled = false;
            setnodename.Enabled = nodenamebox.Enabled = false;
            setmodbus.Enabled = modbusidbox.Enabled = false;
            baudbox.Enabled = setbaud.Enabled = false;
            uartbox.Enabled = setuart.Enabled = false;
            controller0.Enabled = controller1.Enabled = false;
            cicparams_o.Enabled = cicparams_g.Enabled = false;
            pumpOff.Enabled = pumpOn.Enabled = false;
            valveOpen.Enabled = valveClose.Enabled = false;
            auxOff.Enabled = auxOn.Enabled = false;
            stopCalibration.Enabled = false;
            clockBox.Enabled = false;
            manualBox.Enabled = false;
            updateButton.Enabled = false;
            errorlabel.Enabled = calerrorlabel.Enabled = false;
            errorBits.Enabled = calerrorBits.Enabled = false;
        }

        /// <summary>
        /// Re-enables controls according to the current state. With offlineButton enabled (no port
        /// open), only the value boxes and panels come on, for editing settings without a unit.
        /// Online, the radio controls come on only when radio_detected is true. The manual relay
        /// buttons come on only when the selected controller is in MANUAL mode with no calibration
        /// running.
        /// </summary>
        public void unlockButtons()
        {
            if (offlineButton.Enabled)
            {
                //
                // Enable configuration editing when offline
                //
                radionetworkbox.Enabled = true;
                radiogroupbox.Enabled = true;
                radiorangebox.Enabled = true;
                checkinbox.Enabled = true;
                nodenamebox.Enabled = true;
                modbusidbox.Enabled = true;
                baudbox.Enabled = true;
                uartbox.Enabled = true;
                controller0.Enabled = controller1.Enabled = true;
                cicparams_o.Enabled = cicparams_g.Enabled = true;
                // Calibration cannot run offline, so both force buttons stay off even though their
                // panels are enabled.
                forceCal_o.Enabled = forceCal_g.Enabled = false;
            }
            else
            {
                //
                // Enable buttons when online
                //
                mbcloseButton.Enabled = true;
                mbconnect.Enabled = true;
                if (radio_detected)
                {
                    setradionetwork.Enabled = radionetworkbox.Enabled = true;
                    setradiogroup.Enabled = radiogroupbox.Enabled = true;
                    setradiorange.Enabled = radiorangebox.Enabled = true;
                }
                setcheckininterval.Enabled = checkinbox.Enabled = true;
                setnodename.Enabled = nodenamebox.Enabled = true;
                setmodbus.Enabled = modbusidbox.Enabled = true;
                baudbox.Enabled = setbaud.Enabled = true;
                uartbox.Enabled = setuart.Enabled = true;
                controller0.Enabled = controller1.Enabled = true;
                cicparams_o.Enabled = cicparams_g.Enabled = true;
                clockBox.Enabled = true;
                manualBox.Enabled = true;
                updateButton.Enabled = true;
                errorlabel.Enabled = calerrorlabel.Enabled = true;
                errorBits.Enabled = calerrorBits.Enabled = true;

                // Example: a controller in MANUAL with calActive true leaves the pump, valve and
                // aux buttons disabled while stopCalibration is enabled. In any mode other than
                // MANUAL, the relay buttons stay disabled.
                if (cic_data[curController].mode == Chem_Inj_Data.CIC_OP_MODE.MANUAL)
                {
                    pumpOff.Enabled = pumpOn.Enabled = !cic_data[curController].calActive;
                    valveOpen.Enabled = valveClose.Enabled = !cic_data[curController].calActive;
                    auxOff.Enabled = auxOn.Enabled = !cic_data[curController].calActive;
                }
                else
                {
                    pumpOff.Enabled = pumpOn.Enabled = false;
                    valveOpen.Enabled = valveClose.Enabled = false;
                    auxOff.Enabled = auxOn.Enabled = false;
                }
                stopCalibration.Enabled = cic_data[curController].calActive;
                // Force calibration requires a mode other than DISABLED and no calibration already
                // running.
                forceCal_o.Enabled = forceCal_g.Enabled = !cic_data[curController].calActive && cic_data[curController].mode != Chem_Inj_Data.CIC_OP_MODE.DISABLED;
            }
        }
        #endregion

        #region Connect / read
        private void mbconnect_Click(object sender, EventArgs e)
        {
            ConnectUpdate();
        }

        /// <summary>
        /// Reads the whole configuration in a fixed order: info, program list, program devname,
        /// radio show, program checkin, clock, cic 0 and cic 1 show, radio, and optionally radio
        /// cal. Each step waits up to 5 seconds. Most failures stop the sequence, reset curCommand,
        /// unlock the controls and return false. With the port closed it returns false at once.
        /// Both export methods call it to refresh the boxes before saving.
        /// </summary>
        public bool ConnectUpdate()
        {
            if (serialPort.IsOpen)
            {
                lockButtons();

                //
                // Clear current data
                //
                for (int i = 0; i < mbconfiglist.Items.Count; i++)
                {
                    // Every row's value goes back to "Unknown", so a value that never arrives is
                    // not mistaken for one left from the previous read.
                    mbconfiglist.Items[i].SubItems[1].Text = "Unknown";
                }
                SendString(""); // send LF to make sure the command prompt is showing in cmd window
                Application.DoEvents();
                // The 500 ms pause after the bare carriage return comes before INFO is sent.
                // Whatever the unit echoes back is read and parsed like any other line.
                Thread.Sleep(500);
                // The feature flags return to their defaults before INFO, so values from a
                // previously connected unit do not carry over.
                radio_bootload_supported = true;
                radio_corpID_supported = false;
                range_mode_supported = false;

                // Send the INFO command to get version numbers
                mbstatuslabel.Text = "Getting version numbers...";
                // INFO is the only step here whose message tells an abort apart from a timeout.
                // Both cases end the sequence.
                if (mbcommand(CICommand.INFO, "info", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else if (curCommand != CICommand.ABORT)
                {
                    mbstatuslabel.Text = "Timed out getting version numbers";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }
                else
                {
                    mbstatuslabel.Text = "Process was aborted";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }
                // Checked right after INFO, the first command sent since the flags were reset.
                if (radio_detected && !radio_corpID_supported)
                {
                    mbconfiglist.Items[7].SubItems[1].Text = "not supported";
                }

                //
                // Get node ID, controller type, baud rate and UART mode
                //
                mbstatuslabel.Text = "Getting node ID...";
                if (mbcommand(CICommand.PROGRAM_LIST, "program list", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting node ID";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }

                //
                // Get node name
                //
                mbstatuslabel.Text = "Getting node name...";
                if (mbcommand(CICommand.DEVNAME, "program devname", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting node name";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }

                //
                // Get radio info
                //
                if (radio_detected)
                {
                    mbstatuslabel.Text = "Getting radio settings...";
                    if (mbcommand(CICommand.RADIO_SHOW, "radio show", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting radio settings";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }
                else
                {
                    // Without a radio, the radio-dependent rows show N/A instead of the "Unknown"
                    // written above.
                    mbconfiglist.Items[3].SubItems[1].Text =
                        mbconfiglist.Items[6].SubItems[1].Text =
                        mbconfiglist.Items[7].SubItems[1].Text =
                        mbconfiglist.Items[8].SubItems[1].Text =
                        mbconfiglist.Items[9].SubItems[1].Text =
                        mbconfiglist.Items[10].SubItems[1].Text =
                        mbconfiglist.Items[11].SubItems[1].Text = "N/A";
                }

                //
                // Get Checkin Interval
                //
                mbstatuslabel.Text = "Getting checkin interval...";
                if (mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out getting checkin interval";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }

                //
                // Get controller clock
                //
                mbstatuslabel.Text = "Reading controller clock...";
                // For the clock read and the controller reads below, a false result caused by
                // ABORT does not end the sequence. The status text is left as it is and the next
                // step runs.
                if (mbcommand(CICommand.CLOCK, "clock", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else if (curCommand != CICommand.ABORT)
                {
                    mbstatuslabel.Text = "Timed out reading controller clock";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }

                //
                // Get the parameters of both controllers
                //
                mbstatuslabel.Text = "Reading controller parameters...";
                // Reads both controllers, sending "cic 0 show" and then "cic 1 show", whichever
                // one is selected.
                for (int i = 0; i < NUM_CONTROLLERS; i++)
                {
                    if (mbcommand(CICommand.CIC_SHOW, "cic " + i.ToString() + " show", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else if (curCommand != CICommand.ABORT)
                    {
                        mbstatuslabel.Text = "Timed out reading controller parameters";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }
                }

                //
                //  Check for radio connection and good signal
                //
                if (radio_detected)
                {
                    mbstatuslabel.Text = "Checking Radio Connection...";
                    if (mbcommand(CICommand.RADIO, "radio", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out checking radio connection";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    // The radio calibration read runs only when this application setting is on.
                    // Otherwise the step is skipped and the status text is left unchanged.
                    if (Properties.Settings.Default.unlockedFenleTec)
                    {
                        if (mbcommand(CICommand.RADIO_CAL, "radio cal", 5))
                        {
                            mbstatuslabel.Text = "Success";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out checking radio calibration";
                            curCommand = CICommand.NONE;
                            unlockButtons();
                            return false;
                        }
                    }
                }
                else
                {
                    mbconfiglist.Items[3].SubItems[1].Text = "N/A";
                }
                // The success path unlocks once, here at the end. Each failure branch above
                // unlocks before it returns.
                unlockButtons();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refreshes the reported values with "checkin", then re-reads only the selected controller
        /// with "cic &lt;curController&gt; show". All reported values are reset to "Unknown" first.
        /// A timed-out checkin ends the handler before the controller read.
        /// </summary>
        public void updateButton_Click(object sender, EventArgs e)
        {
            lockButtons();

            for (int i = 0; i < reportlist.Items.Count; i++)
            {
                reportlist.Items[i].SubItems[2].Text = "Unknown";
            }
            mbstatuslabel.Text = "Updating reported values...";
            if (mbcommand(CICommand.CHECKIN, "checkin", 5))
            {
                mbstatuslabel.Text = "Success";
            }
            else
            {
                mbstatuslabel.Text = "Timed out updating reported values";
                unlockButtons();
                curCommand = CICommand.NONE;
                return;
            }
            mbstatuslabel.Text = "Reading controller parameters...";
            if (mbcommand(CICommand.CIC_SHOW, "cic " + curController.ToString() + " show", 5))
            {
                mbstatuslabel.Text = "Success";
            }
            else if (curCommand != CICommand.ABORT)
            {
                mbstatuslabel.Text = "Timed out reading controller parameters";
                curCommand = CICommand.NONE;
                unlockButtons();
                return;
            }
            unlockButtons();
        }

        /// <summary>
        /// Both radio buttons share this handler, and CheckedChanged also fires on the button being
        /// unchecked. So only the newly checked button sets curController and refills the four
        /// views from cic_data.
        /// </summary>
        private void controller_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked)
            {
                if (rb == controller0)
                    curController = 0;
                else if (rb == controller1)
                    curController = 1;

                fillCICData(curController);
                fillChemInjSettings(curController);
                fillCICRelayStatus(curController);
                fillCICErrorStatus(curController);
            }
        }
        #endregion

        #region Fill
        /// <summary>
        /// Switches between the oil and gas parameter panels. Every cic_data entry is marked
        /// invalid first, so fillCICData shows "Unknown" until a fresh read. Row 0 of mbconfiglist
        /// names the type. A value other than OIL or GAS hides both panels and leaves row 0
        /// unchanged.
        /// </summary>
        private void switchType(Chem_Inj_Data.CIC_TYPE newType)
        {
            // if controller type is changing, mark all cic_data as inValid
            foreach (Chem_Inj_Data i in cic_data)
            {
                i.isValid = false;
            }

            curType = newType;
            cicparams_o.Visible = (curType == Chem_Inj_Data.CIC_TYPE.OIL);
            cicparams_g.Visible = (curType == Chem_Inj_Data.CIC_TYPE.GAS);

            if (curType == Chem_Inj_Data.CIC_TYPE.OIL) mbconfiglist.Items[0].SubItems[1].Text = "CIC/Oil";
            else if (curType == Chem_Inj_Data.CIC_TYPE.GAS) mbconfiglist.Items[0].SubItems[1].Text = "CIC/Gas";
        }

        /// <summary>
        /// Copies the chosen controller's reported values into rows 0 to 16 of reportlist. If that
        /// controller's data is marked invalid, it writes "Unknown" to every row instead.
        /// </summary>
        private void fillCICData(int index)
        {
            if (cic_data[index].isValid)
            {
                reportlist.Items[0].SubItems[2].Text = cic_data[index].mode.ToString();
                reportlist.Items[1].SubItems[2].Text = cic_data[index].POT.ToString();
                reportlist.Items[2].SubItems[2].Text = cic_data[index].POI.ToString();
                reportlist.Items[3].SubItems[2].Text = cic_data[index].ProdRate.ToString();
                reportlist.Items[4].SubItems[2].Text = cic_data[index].DosingAmount.ToString();
                // Row 5 is computed rather than reported: ProdRate times 168 times DosingAmount,
                // divided by 1,000,000 and shown to one decimal place. Example: ProdRate 500 and
                // DosingAmount 200 give 500 × 168 × 200 / 1,000,000 = 16.8.
                reportlist.Items[5].SubItems[2].Text = (cic_data[index].ProdRate * 168f * cic_data[index].DosingAmount / 1000000f).ToString("0.0");
                reportlist.Items[6].SubItems[2].Text = cic_data[index].ErrorStatus.ToString();
                reportlist.Items[7].SubItems[2].Text = cic_data[index].calcPOT.ToString();
                reportlist.Items[8].SubItems[2].Text = cic_data[index].calcPOI.ToString();
                reportlist.Items[9].SubItems[2].Text = cic_data[index].hoursSinceCal.ToString();
                reportlist.Items[10].SubItems[2].Text = cic_data[index].internalTemp.ToString();
                reportlist.Items[11].SubItems[2].Text = cic_data[index].analog_mV.ToString();
                reportlist.Items[12].SubItems[2].Text = cic_data[index].tankLevel.ToString();
                reportlist.Items[13].SubItems[2].Text = cic_data[index].analog_scaled.ToString();
                reportlist.Items[14].SubItems[2].Text = cic_data[index].tankVol.ToString();
                reportlist.Items[15].SubItems[2].Text = cic_data[index].volPumpedThisPeriod.ToString();
                reportlist.Items[16].SubItems[2].Text = cic_data[index].volPumpedLastPeriod.ToString();
            }
            else
            {
                for (int y = 0; y < reportlist.Items.Count; y++)
                {
                    reportlist.Items[y].SubItems[2].Text = "Unknown";
                }
            }
        }

        /// <summary>
        /// Shows the pump, valve and aux states, in green when on (or, for the valve, when CLOSED).
        /// It also sets stopCalibration and both force buttons from calActive, so a running
        /// calibration can be stopped but not started again.
        /// </summary>
        private void fillCICRelayStatus(int index)
        {
            pumpStatus.Text = cic_data[index].pumpOn ? "ON" : "OFF";
            pumpStatus.ForeColor = cic_data[index].pumpOn ? Color.Green : Color.Black;
            valveStatus.Text = cic_data[index].valveClosed ? "CLOSED" : "OPEN";
            valveStatus.ForeColor = cic_data[index].valveClosed ? Color.Green : Color.Black;
            auxStatus.Text = cic_data[index].auxOn ? "ON" : "OFF";
            auxStatus.ForeColor = cic_data[index].auxOn ? Color.Green : Color.Black;
            if (cic_data[index].calActive)
            {
                pumpCalStatus.Text = "ACTIVE";
                pumpCalStatus.ForeColor = Color.Green;
                stopCalibration.Enabled = true;
                forceCal_o.Enabled = forceCal_g.Enabled = false;
            }
            else
            {
                pumpCalStatus.Text = "IDLE";
                pumpCalStatus.ForeColor = Color.Black;
                stopCalibration.Enabled = false;
                forceCal_o.Enabled = forceCal_g.Enabled = true;
            }
        }

        /// <summary>
        /// Splits ErrorStatus into two texts. Bits 0x0020 to 0x0800 (mask 0x0FE0) are operating
        /// errors shown in errorBits. Bits under masks 0x001F and 0xF000 are calibration errors
        /// shown in calerrorBits. Each set bit appends its own sentence. Example: 0x0220 gives "Low
        /// Tank Level. Pump Not Calibrated. " and calibration "No Errors". 0x4004 gives operating
        /// "No Errors" and two calibration sentences.
        /// </summary>
        private void fillCICErrorStatus(int index)
        {
            // A status of zero skips all bit tests and shows "No Errors" in both labels.
            if (cic_data[index].ErrorStatus != 0)
            {
                errorBits.Text = "";
                if ((cic_data[index].ErrorStatus & 0x0FE0) != 0)
                {
                    if ((cic_data[index].ErrorStatus & 0x0020) != 0) errorBits.Text += "Low Tank Level. ";
                    if ((cic_data[index].ErrorStatus & 0x0040) != 0) errorBits.Text += "Over-Dosing. ";
                    if ((cic_data[index].ErrorStatus & 0x0080) != 0) errorBits.Text += "Under-Dosing. ";
                    if ((cic_data[index].ErrorStatus & 0x0100) != 0) errorBits.Text += "Injection Disabled due to an invalid parameter.  ";
                    if ((cic_data[index].ErrorStatus & 0x0200) != 0) errorBits.Text += "Pump Not Calibrated. ";
                    if ((cic_data[index].ErrorStatus & 0x0400) != 0) errorBits.Text += "No Gear Meter Flow. ";
                    if ((cic_data[index].ErrorStatus & 0x0800) != 0) errorBits.Text += "High Temperature Shutoff. ";
                }
                else
                {
                    errorBits.Text += "No Errors";
                }

                calerrorBits.Text = "";
                if (((cic_data[index].ErrorStatus & 0xF000) == 0) && ((cic_data[index].ErrorStatus & 0x001F) == 0)) calerrorBits.Text = "No Errors";
                else
                {
                    if ((cic_data[index].ErrorStatus & 0x001F) != 0)
                    {
                        if ((cic_data[index].ErrorStatus & 0x0002) != 0) calerrorBits.Text += "Unable to start calibration: fluid in sight tube is below 2\". ";
                        if ((cic_data[index].ErrorStatus & 0x0004) != 0) calerrorBits.Text += "Failed to move >2\" of fluid in sight tube during calibration. ";
                        if ((cic_data[index].ErrorStatus & 0x0008) != 0) calerrorBits.Text += "Calibration configuration error, sight tube or calibration run time invalid. ";
                        if ((cic_data[index].ErrorStatus & 0x0010) != 0) calerrorBits.Text += "User aborted calibration. ";
                    }
                    if ((cic_data[index].ErrorStatus & 0xF000) != 0)
                    {
                        if ((cic_data[index].ErrorStatus & 0x1000) != 0) calerrorBits.Text += "Calibration Update Failed: No Data ";
                        if ((cic_data[index].ErrorStatus & 0x2000) != 0) calerrorBits.Text += "Calibration Update Failed Pump ";
                        if ((cic_data[index].ErrorStatus & 0x4000) != 0) calerrorBits.Text += "Pump Calibration Not Updated. ";
                        if ((cic_data[index].ErrorStatus & 0x8000) != 0) calerrorBits.Text += "FATAL: Calibration Update Failed. Operator must unblock pump! ";
                    }
                }
            }
            else
            {
                errorBits.Text = "No Errors";
                calerrorBits.Text = "No Errors";
            }
        }

        //sets the baud rate box index based on the baud rate
        private void set_baudbox(int baud)
        {
            // Maps a baud rate to its position in the box: 1200→0, 2400→1, 4800→2, 19200→4,
            // 38400→5, 57600→6. 9600 and any other value select 3. This table must stay the mirror
            // of get_baudbox.
            switch (baud)
            {
                case 1200:
                    baudbox.SelectedIndex = 0;
                    break;
                case 2400:
                    baudbox.SelectedIndex = 1;
                    break;
                case 4800:
                    baudbox.SelectedIndex = 2;
                    break;
                case 19200:
                    baudbox.SelectedIndex = 4;
                    break;
                case 38400:
                    baudbox.SelectedIndex = 5;
                    break;
                case 57600:
                    baudbox.SelectedIndex = 6;
                    break;
                default: //9600 is default
                    baudbox.SelectedIndex = 3;
                    break;
            }
        }

        //Returns baudrate based on index in combo box
        private int get_baudbox()
        {
            // The inverse of set_baudbox. When the selection is 3 or falls outside the table,
            // including -1 for no selection, it selects index 3 as a side effect and returns 9600.
            switch (baudbox.SelectedIndex)
            {
                case 0:
                    return 1200;
                case 1:
                    return 2400;
                case 2:
                    return 4800;
                case 4:
                    return 19200;
                case 5:
                    return 38400;
                case 6:
                    return 57600;
                default:
                    baudbox.SelectedIndex = 3;
                    return 9600; // Default to 9600 baud
            }
        }

        //Returns UART mode based on index in combo box
        private int get_uartbox()
        {
            // Turns the box position into the byte sent with "program uart". An unknown position
            // such as -1 resets the box to 0 and returns 0. set_uartbox must map the same pairs
            // back.
            switch (uartbox.SelectedIndex)
            {
                case 0:
                    return 0x00;
                case 1:
                    return 0xC0;
                case 2:
                    return 0x80;
                case 3:
                    return 0x08;
                case 4:
                    return 0xC8;
                case 5:
                    return 0x88;
                default:
                    uartbox.SelectedIndex = 0;
                    return 0;
            }
        }

        //sets the UART mode box index based on UART mode setting
        private void set_uartbox(int uart)
        {
            // The reverse of get_uartbox: 0xC0→1, 0x80→2, 0x08→3, 0xC8→4, 0x88→5. 0x00 or any
            // unlisted value selects 0.
            switch (uart)
            {
                case 0xC0:
                    uartbox.SelectedIndex = 1;
                    break;
                case 0x80:
                    uartbox.SelectedIndex = 2;
                    break;
                case 0x08:
                    uartbox.SelectedIndex = 3;
                    break;
                case 0xC8:
                    uartbox.SelectedIndex = 4;
                    break;
                case 0x88:
                    uartbox.SelectedIndex = 5;
                    break;
                default: //standard 8n1 asynchronous
                    uartbox.SelectedIndex = 0;
                    break;
            }
        }
        #endregion

        #region Radio and node settings
        private void setradiorange_Click(object sender, EventArgs e)
        {
            setRadioRange();
        }

        /// <summary>
        /// Sends "radio power 5" for box index 0 or "radio power -20" for index 1, then re-reads
        /// "radio show" so the list reflects the unit. It needs an open port and
        /// range_mode_supported. Otherwise it returns false, and the unsupported case only shows a
        /// message without locking the controls.
        /// </summary>
        public bool setRadioRange()
        {
            if (serialPort.IsOpen)
            {
                if (range_mode_supported)
                {
                    // A missing or out-of-range selection is forced to index 0 before sending, so
                    // "radio power 5" goes out.
                    if (radiorangebox.SelectedIndex < 0 || radiorangebox.SelectedIndex > 1)
                    {
                        radiorangebox.SelectedIndex = 0;
                    }
                    lockButtons();
                    //
                    // Send Command
                    //
                    Boolean success = false;
                    mbstatuslabel.Text = "Setting radio range mode...";
                    if (radiorangebox.SelectedIndex == 0)
                    {
                        success = mbcommand(CICommand.RADIO_POWER, "radio power 5", 10);
                    }
                    else
                    {
                        success = mbcommand(CICommand.RADIO_POWER, "radio power -20", 10);
                    }
                    if (success)
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting radio range mode";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    //
                    // Update Radio Data
                    //
                    mbstatuslabel.Text = "Getting radio settings...";
                    success = mbcommand(CICommand.RADIO_SHOW, "radio show", 5);
                    if (success)
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting radio settings";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                else
                {
                    mbstatuslabel.Text = "Range Mode is not supported. Update to radio firmware 2.48 or later";
                }
            }
            return false;
        }

        private void setcheckin_Click(object sender, EventArgs e)
        {
            setCheckin();
        }

        /// <summary>
        /// Sends "program checkin &lt;seconds&gt;". Indexes 0 to 8 map to fixed values: 60, 120,
        /// 270, 600, 900, 1800, 3600, 5 and 15. Any other selection, such as typed text with index
        /// -1, must parse as a whole number from 5 to 7200. Example: typed "300" sends "program
        /// checkin 300", while "4" clears the box and returns false.
        /// </summary>
        public bool setCheckin()
        {
            if (serialPort.IsOpen)
            {
                // An empty box returns before lockButtons is called, so no unlock is needed.
                if (checkinbox.Text == "")
                {
                    mbstatuslabel.Text = "No checkin interval selected";
                    return false;
                }
                lockButtons();
                Boolean success = false;
                mbstatuslabel.Text = "Setting checkin inteval...";
                switch (checkinbox.SelectedIndex)
                {
                    case 0:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 60", 5);
                        break;
                    case 1:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 120", 5);
                        break;
                    case 2:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 270", 5);
                        break;
                    case 3:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 600", 5);
                        break;
                    case 4:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 900", 5);
                        break;
                    case 5:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 1800", 5);
                        break;
                    case 6:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 3600", 5);
                        break;
                    case 7:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 5", 5);
                        break;
                    case 8:
                        success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin 15", 5);
                        break;
                    default:
                        UInt16 temp;
                        // The UInt16 parse rejects negatives, fractions and values above 65535
                        // before the 5 to 7200 range check runs.
                        if (UInt16.TryParse(checkinbox.Text, out temp) && temp >= 5 && temp <= 7200)
                        {
                            success = mbcommand(CICommand.CHECKIN_INTERVAL, "program checkin " + temp.ToString(), 5);
                        }
                        else
                        {
                            // By this point the controls are already locked, so this path unlocks
                            // them before returning false.
                            checkinbox.Text = "";
                            mbstatuslabel.Text = "Enter checkin interval in seconds (5sec - 3600sec)";
                            unlockButtons();
                            return false;
                        }
                        break;
                }
                if (success)
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting checkin interval";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        private void setradionetwork_Click(object sender, EventArgs e)
        {
            setRadioNetwork();
        }

        /// <summary>
        /// Takes the box position 0 to 7 and sends it offset by 16, so index 3 becomes "radio
        /// network 19". A successful set is followed by "radio show" to refresh the radio values. A
        /// selection outside 0 to 7, including -1 for typed text, only sets the message and returns
        /// false.
        /// </summary>
        public bool setRadioNetwork()
        {
            if (serialPort.IsOpen)
            {
                int temp = radionetworkbox.SelectedIndex;
                if (temp >= 0 && temp <= 7)
                {
                    lockButtons();
                    //
                    // Send Command
                    //
                    mbstatuslabel.Text = "Setting radio network...";
                    if (mbcommand(CICommand.RADIO_NETWORK, "radio network " + (temp + 16).ToString(), 10))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else // Timed Out
                    {
                        mbstatuslabel.Text = "Timed out setting radio network";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    //
                    // Update Radio Data
                    //
                    mbstatuslabel.Text = "Getting radio settings...";
                    if (mbcommand(CICommand.RADIO_SHOW, "radio show", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting radio settings";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    unlockButtons();
                    return true;
                }
                mbstatuslabel.Text = "Invalid radio network: Networks are numbered 0 to 7";
            }
            return false;
        }

        private void setradiogroup_Click(object sender, EventArgs e)
        {
            setRadioGroup();
        }

        /// <summary>
        /// Unlike the network, the group is parsed from the box's text and sent unchanged, from 0
        /// to 7: text "5" sends "radio group 5". Parse failures and out-of-range values return
        /// false before lockButtons is called.
        /// </summary>
        public bool setRadioGroup()
        {
            if (serialPort.IsOpen)
            {
                int temp;
                if (!Int32.TryParse(radiogroupbox.Text, out temp))
                {
                    mbstatuslabel.Text = "Invalid radio group";
                    return false;
                }
                if (temp >= 0 && temp <= 7)
                {
                    lockButtons();
                    //
                    // Send Command
                    //
                    mbstatuslabel.Text = "Setting radio group...";
                    if (mbcommand(CICommand.RADIO_GROUP, "radio group " + temp.ToString(), 10))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else // Timed out
                    {
                        mbstatuslabel.Text = "Timed out setting radio group";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    //
                    // Update Radio Data
                    //
                    mbstatuslabel.Text = "Getting radio settings...";
                    if (mbcommand(CICommand.RADIO_SHOW, "radio show", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting radio settings";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    unlockButtons();
                    return true;
                }
                mbstatuslabel.Text = "Invalid radio group: Groups are numbered 0 to 7";
            }
            return false;
        }

        private void setnodename_Click(object sender, EventArgs e)
        {
            setNodeName();
        }

        /// <summary>
        /// An empty or whitespace-only box clears the name with "program devname" followed by two
        /// spaces. Otherwise the trimmed text must be 1 to 10 characters with no spaces. Example: "
        /// Well12 " is sent as "program devname Well12", while "Pad 4" is rejected without locking
        /// the controls.
        /// </summary>
        public bool setNodeName()
        {
            string cmdstring = "";
            if (serialPort.IsOpen)
            {
                if (nodenamebox.Text.Trim() == "")
                {
                    //
                    // Send Command to blank name
                    //
                    lockButtons();
                    mbstatuslabel.Text = "Clearing node name...";
                    if (mbcommand(CICommand.DEVNAME, "program devname  ", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out clearing node name";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                cmdstring = nodenamebox.Text.Trim();
                if (cmdstring.Contains(" ") || cmdstring.Length > 10)
                {
                    mbstatuslabel.Text = "Invalid Node Name. Name must be 1 - 10 characters and cannot include spaces.";
                    return false;
                }
                //
                // Send Command
                //
                lockButtons();
                mbstatuslabel.Text = "Setting node name...";
                if (mbcommand(CICommand.DEVNAME, "program devname " + cmdstring, 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting node name";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        private void setmodbusid_Click(object sender, EventArgs e)
        {
            setModbusID();
        }

        /// <summary>
        /// Accepts IDs 1 to 240 and sends "program id &lt;n&gt;". It then re-reads "program list"
        /// so the list shows the value the unit now holds. Values out of range or non-numeric text
        /// return false without locking the controls.
        /// </summary>
        public bool setModbusID()
        {
            if (serialPort.IsOpen)
            {
                int temp;
                if (!Int32.TryParse(modbusidbox.Text, out temp))
                {
                    mbstatuslabel.Text = "Invalid Modbus ID";
                    return false;
                }
                if (temp >= 1 && temp <= 240)
                {
                    lockButtons();

                    //
                    // Send Command
                    //
                    mbstatuslabel.Text = "Setting Modbus ID...";
                    if (mbcommand(CICommand.PROGRAM_ID, "program id " + temp.ToString(), 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting Modbus ID";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }

                    //
                    // Update Node Data
                    //
                    mbstatuslabel.Text = "Getting Modbus ID...";
                    if (mbcommand(CICommand.PROGRAM_LIST, "program list", 5))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out getting Modbus ID";
                        curCommand = CICommand.NONE;
                        unlockButtons();
                        return false;
                    }
                    unlockButtons();
                    return true;
                }
                mbstatuslabel.Text = "Invalid Modbus ID: Valid IDs are 1 to 240";
            }
            return false;
        }

        private void setbaud_Click(object sender, EventArgs e)
        {
            setBaud();
        }

        /// <summary>
        /// Sends "program baud" with the rate from get_baudbox, which may move the box to 9600 if
        /// nothing valid is selected. serialPort.BaudRate is not changed here; the port keeps the
        /// 9600 set when it was opened.
        /// </summary>
        public bool setBaud()
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                //
                // Send Command
                //
                mbstatuslabel.Text = "Setting baud rate...";
                if (mbcommand(CICommand.PROGRAM_BAUD, "program baud " + get_baudbox().ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting baud rate";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }

        private void setuart_Click(object sender, EventArgs e)
        {
            setUART();
        }

        /// <summary>
        /// The mode byte goes out as two upper-case hex digits. Index 4 yields 0xC8 and sends
        /// "program uart C8"; index 0 sends "program uart 00".
        /// </summary>
        public bool setUART()
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                //
                // Send Command
                //
                mbstatuslabel.Text = "Setting UART mode...";
                if (mbcommand(CICommand.PROGRAM_UART, "program uart " + get_uartbox().ToString("X2"), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting UART mode";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return false;
                }
                unlockButtons();
                return true;
            }
            return false;
        }
        #endregion

        #region Calibration
        /// <summary>
        /// Sends caltime, tdiam and autocalint for the given controller, taken from cic_data, and
        /// stops at the first timeout. It neither locks nor unlocks the controls, leaving that to
        /// its caller, and returns false when the port is closed.
        /// </summary>
        private bool setCalibration(int controller)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting controller calibration run cycles...";
                if (mbcommand(CICommand.CIC_CALTIME, "cic " + controller.ToString() + " caltime " + cic_data[controller].calRunTime.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller calibration run cycles";
                    curCommand = CICommand.NONE;
                    return false;
                }
                mbstatuslabel.Text = "Setting controller sight tube diameter...";
                // The diameter is formatted with the invariant culture, so its decimal separator
                // is a dot whatever the PC's regional settings.
                if (mbcommand(CICommand.CIC_TDIAM, "cic " + controller.ToString() + " tdiam " + cic_data[controller].sightTubeDiam.ToString(System.Globalization.CultureInfo.InvariantCulture), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller sight tube diameter";
                    curCommand = CICommand.NONE;
                    return false;
                }
                mbstatuslabel.Text = "Setting controller auto calibration interval...";
                if (mbcommand(CICommand.CIC_AUTOCALINT, "cic " + controller.ToString() + " autocalint " + cic_data[controller].autoCalInterval.ToString(), 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller auto calibration interval";
                    curCommand = CICommand.NONE;
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts a calibration on the selected controller, waits for it to finish, then re-reads
        /// that controller. How long it waits depends on the mode, and DISABLED is refused
        /// outright. The start command "cic &lt;n&gt; cal" gets 20 s; a timeout that is not an
        /// abort ends the operation there.
        /// </summary>
        private void forceCal_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                int timeout = 5;
                decimal totalTime = 0;
                if (cic_data[curController].mode == Chem_Inj_Data.CIC_OP_MODE.DISABLED)
                {
                    mbstatuslabel.Text = "Unable to calibrate in DISABLED mode";
                    unlockButtons();
                    return;
                }
                else if (cic_data[curController].mode == Chem_Inj_Data.CIC_OP_MODE.AUTO)
                {
                    // AUTO mode: divide calcPOT by ten, replace 0 with 5, add 8, multiply by
                    // calRunTime, and add the result to the 5 s base. Example: calcPOT 40 and
                    // calRunTime 3 give (4 + 8) × 3 = 36, a 41 s timeout. calcPOT 0 gives (5 + 8)
                    // × 3 = 39, a 44 s timeout.
                    decimal roundedpot = (decimal)(cic_data[curController].calcPOT / 10);
                    if (roundedpot == 0)
                    {
                        roundedpot = 5;
                    }
                    totalTime = ((roundedpot + 8) * cic_data[curController].calRunTime);
                    timeout += (int)totalTime;
                }
                else if (cic_data[curController].mode == Chem_Inj_Data.CIC_OP_MODE.TIMED)
                {
                    // TIMED mode uses POT directly: POT 10 with calRunTime 2 gives (10 + 8) × 2 =
                    // 36, so the timeout becomes 41 s.
                    totalTime = ((cic_data[curController].POT + 8) * cic_data[curController].calRunTime);
                    timeout += (int)totalTime;
                }
                else if (cic_data[curController].mode == Chem_Inj_Data.CIC_OP_MODE.MANUAL)
                {
                    // MANUAL adds a flat 1800 s, for 1805 s in all. A mode matched by none of
                    // these branches keeps the 5 s base.
                    timeout += 1800;
                }
                mbstatuslabel.Text = "Starting Calibration: Pump " + (curController + 1).ToString() + "...";
                if (mbcommand(curController == 0 ? CICommand.CIC_0_CALSTART : CICommand.CIC_1_CALSTART, "cic " + curController.ToString() + " cal", 20))
                {
                    mbstatuslabel.Text = "Success";
                }
                else if (curCommand != CICommand.ABORT)
                {
                    mbstatuslabel.Text = "Timed out starting calibration: Pump " + (curController + 1).ToString();
                    unlockButtons();
                    curCommand = CICommand.NONE;
                    return;
                }

                // During the long wait, only stopCalibration stays usable. The manual box is
                // enabled so that button can be clicked, but the relay buttons inside it stay off.
                manualBox.Enabled = true;
                pumpOff.Enabled = pumpOn.Enabled = false;
                valveOpen.Enabled = valveClose.Enabled = false;
                auxOff.Enabled = auxOn.Enabled = false;
                stopCalibration.Enabled = true;
                mbstatuslabel.Text = "Calibrating Pump " + (curController + 1).ToString() + "... Please wait...";
                // The empty string sends nothing. This only waits, up to the computed timeout, for
                // curCommand to leave the finish state. Its result is ignored, so even a timeout
                // goes on to re-read the controller.
                mbcommand(curController == 0 ? CICommand.CIC_0_CALFINISH : CICommand.CIC_1_CALFINISH, "", timeout);
                mbstatuslabel.Text = "Reading controller parameters...";
                if (mbcommand(CICommand.CIC_SHOW, "cic " + curController.ToString() + " show", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else if (curCommand != CICommand.ABORT)
                {
                    mbstatuslabel.Text = "Timed out reading controller parameters";
                    curCommand = CICommand.NONE;
                    unlockButtons();
                    return;
                }
                unlockButtons();
            }
        }

        /// <summary>
        /// Can run while forceCal_Click is still inside its mbcommand wait, because the DoEvents
        /// there dispatches this click. ABORT is stored and messages are pumped before "cic
        /// &lt;n&gt; calabort" is sent and given 5 s. The outer wait that dispatched this click
        /// tests curCommand again once this handler returns.
        /// </summary>
        private void stopCalibration_Click(object sender, EventArgs e)
        {
            if (serialPort.IsOpen)
            {
                lockButtons();
                curCommand = CICommand.ABORT;
                Application.DoEvents();
                mbstatuslabel.Text = "Stopping Calibration: Pump " + (curController + 1).ToString() + "...";
                if (mbcommand(curController == 0 ? CICommand.CIC_0_CALABORT : CICommand.CIC_1_CALABORT, "cic " + curController.ToString() + " calabort", 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out stopping calibration: Pump " + (curController + 1).ToString();
                    unlockButtons();
                    curCommand = CICommand.NONE;
                    return;
                }
                unlockButtons();
            }
        }
        #endregion

        #region Manual control
        /// <summary>
        /// Builds "cic &lt;curController&gt; &lt;name&gt; &lt;value&gt;" and waits 5 s; for
        /// example, pump on for controller 1 sends "cic 1 pump 1". It does not lock the controls or
        /// refresh the relay status, and it does nothing when the port is closed.
        /// </summary>
        private void manualCommand(CICommand cmd, string name, string value, string what)
        {
            if (serialPort.IsOpen)
            {
                mbstatuslabel.Text = "Setting controller " + what + "...";
                if (mbcommand(cmd, "cic " + curController.ToString() + " " + name + " " + value, 5))
                {
                    mbstatuslabel.Text = "Success";
                }
                else
                {
                    mbstatuslabel.Text = "Timed out setting controller " + what;
                    curCommand = CICommand.NONE;
                }
            }
        }

        private void pumpOn_Click(object sender, EventArgs e)
        {
            manualCommand(CICommand.CIC_PUMP, "pump", "1", "pump on");
        }

        private void pumpOff_Click(object sender, EventArgs e)
        {
            manualCommand(CICommand.CIC_PUMP, "pump", "0", "pump off");
        }

        private void valveOpen_Click(object sender, EventArgs e)
        {
            // Open sends 0 and close sends 1, the reverse of the pump and aux handlers, where 1
            // means on.
            manualCommand(CICommand.CIC_VALVE, "valve", "0", "valve open");
        }

        private void valveClose_Click(object sender, EventArgs e)
        {
            manualCommand(CICommand.CIC_VALVE, "valve", "1", "valve closed");
        }

        private void auxOn_Click(object sender, EventArgs e)
        {
            manualCommand(CICommand.CIC_AUX, "aux", "1", "aux on");
        }

        private void auxOff_Click(object sender, EventArgs e)
        {
            manualCommand(CICommand.CIC_AUX, "aux", "0", "aux off");
        }
        #endregion

        #region Settings files
        /// <summary>
        /// Loads a CHEM_INJ_CONTROLLER XML file and applies its node settings in a fixed chain:
        /// range, network, group, checkin, name, Modbus ID, baud, UART. Each value is written to
        /// its box before the setter reads that box, and offline mode skips every setter. The chain
        /// stops at the first failed setter and returns false, as it does for a file of any other
        /// type.
        /// </summary>
        public bool importSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Progress is split into eight integer shares. With step 100 each share is 12, so the
            // bar moves 96 in all and the remainder is never added.
            int increment = step / 8;
            XMLSettings xml = new XMLSettings();
            xml.loadFromFile(path);

            if (xml.findElementGetAttribute("settings", "type") == "CHEM_INJ_CONTROLLER")
            {
                radiorangebox.Text = xml.findElementGetChildText("range");
                if (offline || setRadioRange())
                {
                    bar.Value += increment;
                    radionetworkbox.Text = xml.findElementGetChildText("network");
                    if (offline || setRadioNetwork())
                    {
                        bar.Value += increment;
                        radiogroupbox.Text = xml.findElementGetChildText("group");
                        if (offline || setRadioGroup())
                        {
                            bar.Value += increment;
                            checkinbox.Text = xml.findElementGetChildText("checkin");
                            if (offline || setCheckin())
                            {
                                bar.Value += increment;
                                nodenamebox.Text = xml.findElementGetChildText("name");
                                if (offline || setNodeName())
                                {
                                    bar.Value += increment;
                                    modbusidbox.Text = xml.findElementGetChildText("modbusid");
                                    if (offline || setModbusID())
                                    {
                                        bar.Value += increment;
                                        baudbox.Text = xml.findElementGetChildText("baud");
                                        if (offline || setBaud())
                                        {
                                            bar.Value += increment;
                                            uartbox.Text = xml.findElementGetChildText("uart");
                                            if (offline || setUART())
                                            {
                                                bar.Value += increment;
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Refreshes from the unit with ConnectUpdate unless offline, then saves the eight box
        /// texts exactly as shown, under the element names importSettings reads. Progress advances
        /// in thirds of step. A failed refresh returns false after only the first third has been
        /// added.
        /// </summary>
        public bool exportSettings(string path, int step, ProgressBar bar, bool offline)
        {
            int increment = step / 3;
            bar.Value += increment;
            if (offline || ConnectUpdate())
            {
                bar.Value += increment;
                XMLSettings xml = new XMLSettings();

                xml.addElement("settings", "type", "CHEM_INJ_CONTROLLER");
                xml.addElementwithChildText("range", radiorangebox.Text);
                xml.addElementwithChildText("network", radionetworkbox.Text);
                xml.addElementwithChildText("group", radiogroupbox.Text);
                xml.addElementwithChildText("checkin", checkinbox.Text);
                xml.addElementwithChildText("name", nodenamebox.Text);
                xml.addElementwithChildText("modbusid", modbusidbox.Text);
                xml.addElementwithChildText("baud", baudbox.Text);
                xml.addElementwithChildText("uart", uartbox.Text);
                bar.Value += increment;
                return xml.saveToFile(path);
            }
            return false;
        }

        /// <summary>
        /// Reads the elements Controller1 and Controller2, whose children carry the controller
        /// number as a suffix (Mode1, POT2 and so on). A value that fails to parse leaves that
        /// cic_data field unchanged. Each filled controller is then sent with setAllSettings unless
        /// offline, and a failure there ends the whole import with false.
        /// </summary>
        public bool importChemInjSettings(string path, int step, ProgressBar bar, bool offline)
        {
            // Each controller owns two progress shares. With step 100, it adds 25 before sending
            // and 25 after. A missing Controller element adds both shares at once.
            int pStep = step / (2 * NUM_CONTROLLERS);
            XMLSettings xml = new XMLSettings();
            xml.loadFromFile(path);
            if (xml.findElementGetAttribute("settings", "type") == "CHEM_INJ_SETTINGS")
            {
                for (int b = 0; b < NUM_CONTROLLERS; b++)
                {
                    string n = (b + 1).ToString();
                    byte parseByte;
                    UInt16 parseU16;
                    float parseFloat;
                    if (xml.findElement("Controller" + n))
                    {
                        // Mode and Units are stored as byte numbers and cast straight to their
                        // enums, so whatever number the file holds becomes the enum value.
                        if (Byte.TryParse(xml.findElementGetChildText("Mode" + n), out parseByte))
                        { cic_data[b].mode = (Chem_Inj_Data.CIC_OP_MODE)parseByte; }
                        if (UInt16.TryParse(xml.findElementGetChildText("ContractHour" + n), out parseU16))
                        { cic_data[b].contractHour = parseU16; }
                        if (UInt16.TryParse(xml.findElementGetChildText("ContractMinute" + n), out parseU16))
                        { cic_data[b].contractMinute = parseU16; }
                        if (float.TryParse(xml.findElementGetChildText("PressRangeLow" + n), out parseFloat))
                        { cic_data[b].scaleLow = parseFloat; }
                        if (float.TryParse(xml.findElementGetChildText("PressRangeHigh" + n), out parseFloat))
                        { cic_data[b].scaleHigh = parseFloat; }
                        if (float.TryParse(xml.findElementGetChildText("SpecGravity" + n), out parseFloat))
                        { cic_data[b].specificGravity = parseFloat; }
                        if (float.TryParse(xml.findElementGetChildText("SensorOffs" + n), out parseFloat))
                        { cic_data[b].sensorOffset = parseFloat; }
                        if (UInt16.TryParse(xml.findElementGetChildText("ProdRate" + n), out parseU16))
                        { cic_data[b].ProdRate = parseU16; }
                        if (UInt16.TryParse(xml.findElementGetChildText("DosingAmount" + n), out parseU16))
                        { cic_data[b].DosingAmount = parseU16; }
                        if (Byte.TryParse(xml.findElementGetChildText("Units" + n), out parseByte))
                        { cic_data[b].gasUnit = (Chem_Inj_Data.CIC_DOSING_UNIT)parseByte; }
                        if (UInt16.TryParse(xml.findElementGetChildText("ProdThresh" + n), out parseU16))
                        { cic_data[b].gasProdThresh = parseU16; }
                        if (UInt16.TryParse(xml.findElementGetChildText("StayOn" + n), out parseU16))
                        { cic_data[b].gasStayOn = parseU16; }
                        if (UInt16.TryParse(xml.findElementGetChildText("POT" + n), out parseU16))
                        { cic_data[b].POT = parseU16; }
                        if (UInt16.TryParse(xml.findElementGetChildText("POI" + n), out parseU16))
                        { cic_data[b].POI = parseU16; }
                        if (UInt16.TryParse(xml.findElementGetChildText("CalRunTime" + n), out parseU16))
                        { cic_data[b].calRunTime = parseU16; }
                        if (UInt16.TryParse(xml.findElementGetChildText("AutoCalInterval" + n), out parseU16))
                        { cic_data[b].autoCalInterval = parseU16; }
                        if (float.TryParse(xml.findElementGetChildText("SightTubeDiam" + n), out parseFloat))
                        { cic_data[b].sightTubeDiam = parseFloat; }

                        bar.Value += pStep;
                        if (offline || setAllSettings(b))
                        {
                            bar.Value += pStep;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        bar.Value += pStep * 2;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Refreshes both controllers with ConnectUpdate unless offline, then writes each
        /// controller's cic_data under Controller1 and Controller2, using the number suffix
        /// importChemInjSettings expects. Enums are written as their byte values. Floats are
        /// written with the PC's current culture because ToString is called without one.
        /// </summary>
        public bool exportChemInjSettings(string path, int step, ProgressBar bar, bool offline)
        {
            int pStep = step / 3;
            bar.Value += pStep;
            if (offline || ConnectUpdate())
            {
                bar.Value += pStep;
                XMLSettings xml = new XMLSettings();
                xml.addElement("settings", "type", "CHEM_INJ_SETTINGS");
                for (int b = 0; b < NUM_CONTROLLERS; b++)
                {
                    string n = (b + 1).ToString();
                    xml.addElement("Controller" + n);
                    xml.addElementwithChildText("Mode" + n, ((byte)cic_data[b].mode).ToString());
                    xml.addElementwithChildText("ContractHour" + n, cic_data[b].contractHour.ToString());
                    xml.addElementwithChildText("ContractMinute" + n, cic_data[b].contractMinute.ToString());
                    xml.addElementwithChildText("PressRangeLow" + n, cic_data[b].scaleLow.ToString());
                    xml.addElementwithChildText("PressRangeHigh" + n, cic_data[b].scaleHigh.ToString());
                    xml.addElementwithChildText("SpecGravity" + n, cic_data[b].specificGravity.ToString());
                    xml.addElementwithChildText("SensorOffs" + n, cic_data[b].sensorOffset.ToString());
                    xml.addElementwithChildText("ProdRate" + n, cic_data[b].ProdRate.ToString());
                    xml.addElementwithChildText("DosingAmount" + n, cic_data[b].DosingAmount.ToString());
                    xml.addElementwithChildText("Units" + n, ((byte)cic_data[b].gasUnit).ToString());
                    xml.addElementwithChildText("ProdThresh" + n, cic_data[b].gasProdThresh.ToString());
                    xml.addElementwithChildText("StayOn" + n, cic_data[b].gasStayOn.ToString());
                    xml.addElementwithChildText("POT" + n, cic_data[b].POT.ToString());
                    xml.addElementwithChildText("POI" + n, cic_data[b].POI.ToString());
                    xml.addElementwithChildText("CalRunTime" + n, cic_data[b].calRunTime.ToString());
                    xml.addElementwithChildText("AutoCalInterval" + n, cic_data[b].autoCalInterval.ToString());
                    xml.addElementwithChildText("SightTubeDiam" + n, cic_data[b].sightTubeDiam.ToString());
                    xml.endElement();
                }
                bar.Value += pStep;
                return xml.saveToFile(path);
            }
            return false;
        }

        /// <summary>
        /// If no port is open and the form is not offline yet, it switches to offline mode first.
        /// The save dialog is told it is offline whenever the port is closed. Both the node
        /// settings and the controller settings are offered and pre-checked.
        /// </summary>
        private void saveSettingsToFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
                offlineButton_Click(this, null);

            saveSettings = new frmSettingsSave("CHEM_INJ_CONTROLLER", !serialPort.IsOpen);
            saveSettings.EnablePrimarySettings(this);
            saveSettings.EnableChemInjSettings(this);
            saveSettings.SetAvailableSettings(new string[] { "Primary Settings", "Chemical Injection Controller Settings" });
            saveSettings.EnableAllAvailableSettings();
            saveSettings.SetAllItemsChecked(true);
            saveSettings.StartPosition = FormStartPosition.CenterParent;
            saveSettings.ShowDialog();
            Focus();
        }

        /// <summary>
        /// Uses the same offline switch as saving. After the dialog closes, the selected
        /// controller's parameter view is refilled from cic_data so that loaded values appear.
        /// </summary>
        private void loadSettingsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen && offlineButton.Text == "Offline")
                offlineButton_Click(this, null);

            loadSettings = new frmSettingsLoad("CHEM_INJ_CONTROLLER", !serialPort.IsOpen);
            loadSettings.EnablePrimarySettings(this);
            loadSettings.EnableChemInjSettings(this);
            loadSettings.SetAvailableSettings(new string[] { "Primary Settings", "Chemical Injection Controller Settings" });
            loadSettings.StartPosition = FormStartPosition.CenterParent;
            loadSettings.ShowDialog();
            Focus();
            fillChemInjSettings(curController);
        }
        #endregion

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Opens the help through frmMain.
            frmMain.launchHelp();
        }
    }
}
