/*
 * Runs a Windows Forms configuration screen for a flow totalizer device over a serial port.
 * Opening a COM port starts a background reader thread. That thread gathers bytes into
 * newline-terminated lines, strips terminal escape sequences and hands each line to the UI thread,
 * first to the debug terminal and log and then to StringParser. Outgoing commands go through
 * SendString, which appends a carriage return and waits for the write buffer to drain. Once the
 * firmware version is known, setVersionDependentFlags turns it into feature flags, unit lists and
 * enabled menu items for the form and its child dialogs to consult.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Xml.XPath;

namespace SyreMex
{
    public partial class frmTotalizerV2 : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort
    {
        #region Private Fields
        /// <summary>
        /// Session log of every received line; it is created in the constructor, and lines are
        /// written to it only while it is open.
        /// </summary>
        private Logger SENTINELlog;
        #endregion

        #region Public Fields

        /// <summary>
        /// The constructor passes this same instance to the debug window and the radio stats
        /// dialog, so it must exist before they are built.
        /// </summary>
        public SerialPort serialPort;

        #endregion

        #region Private Fields

        /// <summary>
        /// Loop condition of the reader thread. It is set true just before the thread starts and
        /// cleared by closeButton_Click. The reader only sees the change after it has drained the
        /// bytes already waiting.
        /// </summary>
        private bool serialReaderEnabled;
        /// <summary>
        /// Background thread running SerialReader; each successful open starts a new one.
        /// </summary>
        private Thread reader;
        
        private frmDebug debug;
        private frmSettingsLoad loadSettings;
        private frmSettingsSave saveSettings;
        private frmTotalizerV2_daily dailyVolume;
        private frmTotalizerV2_zeroBtnOptions zeroBtnOptions;
        private frmRebootWarning rebootWarning;
        private frmTotalizerV2_displayConfig displayConfig;

        /// <summary>
        /// The volume and k-factor lists grow by tier in the same order, so an index names the same
        /// unit in every tier: 0 gallons, 1 barrels, 2 m³, 3 liters, 4 cc, 5 ft³, 6 mcf.
        /// setVersionDependentFlags picks one tier by firmware version.
        /// </summary>
        private string[] volumeUnits = new string[] { "gallons", "barrels" };
        private string[] volumeUnitsCubic = new string[] { "gallons", "barrels", "m³", "liters" };
        private string[] volumeUnitsCubicPlus = new string[] { "gallons", "barrels", "m³", "liters", "cc", "ft³" };
        /// <summary>
        /// Longest tier; its labels add unit abbreviations but keep the order of the shorter lists.
        /// </summary>
        private string[] volumeUnitsCubicUltra = new string[] { "gallons (gal)", "barrels (bbl)", "cubic meters (m³)", "liters (L)", "cubic centimeters (cc)", "cubic feet (ft³)", "thousand cubic feet (mcf)" };
        
        private string[] kfactorUnits = new string[] { "gallons", "barrels" };
        private string[] kfactorUnitsCubic = new string[] { "gallons", "barrels", "m³", "liters" };
        private string[] kfactorUnitsCubicPlus = new string[] { "gallons", "barrels", "m³", "liters", "cc", "ft³" };
        private string[] kfactorUnitsCubicUltra = new string[] { "gallons (gal)", "barrels (bbl)", "cubic meters (m³)", "liters (L)", "cubic centimeters (cc)", "cubic feet (ft³)", "thousand cubic feet (mcf)" };

        #endregion

        #region Public Fields
        /// <summary>
        /// Command currently in progress, also reachable through GetCurrentSerialCommand and
        /// SetCurrentSerialCommand.
        /// </summary>
        public SerialCommand curCommand;
        
        public decimal sensorOnTime = 2;
        public bool alwaysOn = false;
        public bool sensorOn = false;

        /// <summary>
        /// Prefix of the session log file name; the constructor appends a local timestamp and
        /// ".log".
        /// </summary>
        private string logName = "FLOW_TOTALIZER_V2";

        /// <summary>
        /// Base firmware version. Together with curEngrRevison it forms the combined version that
        /// setVersionDependentFlags compares against its thresholds.
        /// </summary>
        public decimal curAPversion = 0.0M;
        private decimal curEngrRevison = 0;

        /// <summary>
        /// True while the offline toggle is on, meaning the controls are unlocked without an open
        /// port.
        /// </summary>
        private bool b_offline_mode = false;

        /// <summary>
        /// Starts true; setVersionDependentFlags clears it for firmware below 0.5.
        /// </summary>
        public bool encryption_supported = true;
        public bool checkin_seconds_supported;
        public bool Expanded_Network_Groups_supported;
        public bool sffs_supported;
                
        /// <summary>
        /// Feature flags filled by setVersionDependentFlags from the combined firmware version,
        /// most of them gating a related menu item or control. bBatchMode is not set there but is
        /// read there to keep the monthly zero commands disabled.
        /// </summary>
        public bool bLCDAlwaysOnSupported;
        public bool bButtonZeroOptionsSupported;
        public bool bResettableTotalSupported;
        public bool bLogRegistersSupported;
        public bool bMonthlyTotalsSupported;
        public bool bResettableModesSupported;
        public bool bCheckinsDisabledSupported;
        public bool bBatchMode;
        public bool bDisplayConfigSupported;
        public bool bLowFlowCutoffSupported;

        #endregion

        private int bootloader_version;

        private int corporateID = 0;
        private String passphrase;

        private frmNodeFileManager nfm;
        private frmRadioStatsConfig radioStatsConfig;

        #region Controls

        private System.ComponentModel.IContainer components;
        private MenuStrip menustrip;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        private ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        private ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private ComboBox radiogroupbox;
        private Button closeButton;
        private Button refreshButton;
        private ComboBox comList;
        private ListView configlist;
        private ColumnHeader Field;
        private ColumnHeader Value;
        private TextBox comStatus;
        private Label comSelect;
        private GroupBox comBox;
        private Button openButton;
        private Button btnConnectUpdate;
        private GroupBox settingsbox;
        private Label lblradiogroup;
        private StatusStrip statusstrip;
        private ToolStripStatusLabel statuslabel;
        private Button setradio;
        private ComboBox radionetworkbox;
        private Label lblradionetwork;
        private Button setcheckininterval;
        private ComboBox checkinbox;
        private Label lblcheckin;
        private Label lblnodename;
        private Button setnodename;
        private TextBox nodenamebox;
        private Label lblnewbatt;
        private Label lblbattlife;
        private GroupBox battlifebox;
        private ToolStripMenuItem saveSettingsToolStripMenuItem;
        private Button offlineButton;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripTextBox status;
        private MenuStrip menuStrip1;
        private ToolStripTextBox updateAvailable;
        private ToolStripTextBox radioWarning;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem debugTerminalToolStripMenuItem;
        private ToolStripMenuItem updatesToolStripMenuItem;
        private ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        private ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        private Button setmodbusidBtn;
        private TextBox modbusidbox;
        private Label lblmodbusid;
        private GroupBox cryptoBox;
        private Button cryptoSet;
        private Label cryptoDesc;
        private CheckBox cryptoOn;
        private TextBox cryptoKey;
        private ToolStripMenuItem cryptoAP;
        private Label cryptoHelp;
        private ToolStripTextBox blUpdateAvailable;
        private GroupBox clockbox;
        private Button syncClockwithPC;
        private DateTimePicker clockselect;
        private Button setClock;
        private Label label40;
        private Button readClock;
        private Button btnSetVolumeUnits;
        private ComboBox cbVolumeUnits;
        private Label label1;
        private Button btnSetKfactorUnits;
        private ComboBox cbKfactorUnits;
        private Label label2;
        private Button btnSetTimebaseUnits;
        private ComboBox cbTimebaseUnits;
        private Label label3;
        private GroupBox unitsbox;
        private GroupBox reportedvaluesbox;
        private Button forcecheckin;
        private GroupBox parametersbox;
        private Button setContrHr;
        private Button btnSetKfactor;
        private DateTimePicker contractHour;
        private TextBox kfactor;
        private Label label4;
        private Label lblKfactor;
        private ToolStripMenuItem zeroTodaysFlowTotalToolStripMenuItem;
        private ToolStripMenuItem zeroYesterdaysFlowTotalToolStripMenuItem;
        private ToolStripMenuItem zeroAllFlowTotalsToolStripMenuItem;
        private ToolStripMenuItem dailyLogToolStripMenuItem;
        private ToolStripMenuItem LCDAlwaysOnToolStripMenuItem;
        private ToolStripMenuItem zeroBtnOptionsToolStripMenuItem;
        private ToolStripMenuItem LogViaModbusToolStripMenuItem;
        private ListView reportlist;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ToolStripMenuItem zeroResettableFlowTotalToolStripMenuItem;
        private Label lblSetDayofMonth;
        private DateTimePicker contractDayofMonth;
        private Button btnSetDayofMonth;
        private ToolStripMenuItem zeroLastMonthsFlowTotalToolStripMenuItem;
        private ToolStripMenuItem zeroThisMonthFlowTotalToolStripMenuItem;
        private ToolStripMenuItem radioStatsToolStripMenuItem;
        private ToolStripMenuItem displayConfigToolStripMenuItem;
        private Button btnSetLowFlowCutoff;
        private TextBox tbLowFlowCutoff;
        private Label lblLowFlowCutoff;
        private Label lblLowFlowCutoffUnits;
        private Label label25;

        #endregion

        /// <summary>
        /// Exposes the encryption checkbox and the website menu item to code outside the form.
        /// </summary>
        public System.Windows.Forms.CheckBox encryptionCheckBox { get { return cryptoOn; } }
        public ToolStripMenuItem websiteMenuStrip { get { return fenleTecWebsiteToolStripMenuItem; } }

        /// <summary>
        /// Builds the form and its helper dialogs. When port is not null, it selects that port and
        /// opens it at once, as if the Open button had been pressed.
        /// </summary>
        public frmTotalizerV2(string port)
        {
            InitializeComponent();

            ToolkitLocale.setup(this);

            // The window title comes from the localized product name table.
            this.Text = ToolkitLocale.ProductNames[45];

            //configlist gets resized
            configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            // Sizing by content and then by header leaves the header-size pass to set the final
            // widths.
            configlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

            fillcombox();
            // Controls start locked and are unlocked only after a port opens or offline mode is
            // entered.
            lockButtons();

            //Setup stuff
            serialPort = new SerialPort();
            // The port object is created here, unopened, before the debug window and the radio
            // stats dialog that keep references to it.
            debug = new frmDebug(serialPort, this.Text);
            nfm = new frmNodeFileManager(this);
            
            // Child dialogs are built once here and reused; each is handed this form.
            dailyVolume = new frmTotalizerV2_daily(this);
            zeroBtnOptions = new frmTotalizerV2_zeroBtnOptions(this);
            radioStatsConfig = new frmRadioStatsConfig((IHaveSerialPort)this);
            displayConfig = new frmTotalizerV2_displayConfig(this);

            // One log per session, named as prefix_yyyyMMdd_HHmmss.log from the time the form was
            // created, stored in frmMain.LogsDir.
            SENTINELlog = new Logger(logName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            SENTINELlog.Open();


            frmMain.convertListViewtoSetting(ref reportlist);

            if (port != null)
            {
                comList.Text = port;
                // Reuses the Open button handler, so a port name that does not start with "COM",
                // or that fails to open, only changes the status text.
                openButton_Click(this, null);
            }
            // The superuser setting decides whether the radio stats item is visible;
            // setVersionDependentFlags separately decides whether it is enabled.
            if (Properties.Settings.Default.unlockedSuperuser == true)
            {
                radioStatsToolStripMenuItem.Visible = true;
            }
            else
            {
                radioStatsToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Accessor pair for curCommand, which is also a public field.
        /// </summary>
        public SerialCommand GetCurrentSerialCommand()
        {
            return curCommand;
        }

        public void SetCurrentSerialCommand(SerialCommand cmd)
        {
            curCommand = cmd;
        }

        /// <summary>
        /// Rebuilds the port list from frmMain.GetPortNames, sorts it with ComboBoxComparer and
        /// selects the first entry when there is one.
        /// </summary>
        private void fillcombox()
        {
            ArrayList port_name_list = new ArrayList();
            foreach (string item in frmMain.GetPortNames())
                port_name_list.Add(item);
            ComboBoxComparer comparer = new ComboBoxComparer(true);
            port_name_list.Sort(comparer);

            comList.Items.Clear();
            comList.Items.AddRange(port_name_list.ToArray());

            if (comList.Items.Count > 0)
            {
                comList.SelectedIndex = 0;
            }
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            // Any name not starting with "COM" is refused before the port is touched, an empty box
            // included.
            if (!comList.Text.StartsWith("COM"))
            {
                comStatus.Text = "No COM port selected";
                return;
            }

            serialPort.PortName = comList.Text;
            // Fixed link settings: 9600 baud, 8 data bits, no parity, one stop bit, no handshake,
            // with DTR and RTS held low.
            serialPort.BaudRate = 9600;
            serialPort.Parity = Parity.None;
            serialPort.StopBits = StopBits.One;
            serialPort.DataBits = 8;
            serialPort.Handshake = Handshake.None;
            serialPort.DtrEnable = false;
            serialPort.RtsEnable = false;
            // A 1 ms read timeout. The reader calls ReadByte only when BytesToRead reports data,
            // and its catch absorbs any timeout exception.
            serialPort.ReadTimeout = 1;

            try
            {
                serialPort.Open();
                comStatus.Text = serialPort.PortName + " Open";
                closeButton.Enabled = true;
                openButton.Enabled = false;
                refreshButton.Enabled = false;
                offlineButton.Enabled = false;
                unlockButtons();

                // The flag must be set before the thread starts, or SerialReader would exit on its
                // first check. IsBackground lets the application end without waiting for this
                // thread.
                serialReaderEnabled = true;
                reader = new Thread(SerialReader);
                reader.IsBackground = true;
                reader.Start();
            }
            catch (Exception)
            {
                // On failure the buttons keep their state and no reader thread is started.
                comStatus.Text = "Failed to Open " + serialPort.PortName;
            }
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            fillcombox();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Clearing the flag ends the reader loop. DoEvents lets the UI thread serve any Invoke
            // call the reader may be blocked on before the port is closed.
            serialReaderEnabled = false;
            Application.DoEvents();

            if (serialPort.IsOpen)
                serialPort.Close();

            comStatus.Text = serialPort.PortName + " Closed";
            openButton.Enabled = true;
            refreshButton.Enabled = true;
            closeButton.Enabled = false;
            offlineButton.Enabled = true;
            // Relocking returns the controls to their state before the port was opened.
            lockButtons();

            statuslabel.Text = "Not Connected";
        }

        private void offlineButton_Click(object sender, EventArgs e)
        {
            // The button text holds the mode and flips on each click: "Offline" means the form is
            // online and a click enters offline mode.
            if (offlineButton.Text == "Offline")
            {
                offlineButton.Text = "Online";
                comStatus.Text = "Offline Mode";
                // All port controls are disabled while offline, so no port can be opened in this
                // mode.
                comList.Enabled = openButton.Enabled = closeButton.Enabled = refreshButton.Enabled = false;

                b_offline_mode = true;
                // Controls are unlocked with no port. SendString and SendData do nothing while the
                // port is closed, so setting changes are not transmitted.
                unlockButtons();
            }
            else
            {
                offlineButton.Text = "Offline";
                // Leaving offline mode refreshes the port list and relocks the controls, back to
                // the no-port state.
                fillcombox();
                comStatus.Text = "No COM Port Open";
                comList.Enabled = openButton.Enabled = refreshButton.Enabled = true;
                closeButton.Enabled = false;

                b_offline_mode = false;
                lockButtons();
            }
        }

        #region Serial

        /// <summary>
        /// Sends s as UTF-8 followed by a carriage return. It returns only after BytesToWrite
        /// reaches zero, pumping UI messages meanwhile so the reader's Invoke calls can still be
        /// served. With a closed port it does nothing.
        /// </summary>
        public void SendString(string s)
        {
            if (serialPort.IsOpen)
            {
                UTF8Encoding ForV1 = new UTF8Encoding();
                byte[] sSend = ForV1.GetBytes(s + "\r");
                SendData(sSend);
                while (serialPort.BytesToWrite > 0) { Application.DoEvents(); } 
            }
        }

        /// <summary>
        /// Writes the whole array in one call; with a closed port the data is dropped without
        /// error.
        /// </summary>
        public void SendData(byte[] data)
        {
            if (serialPort.IsOpen)
            {
                serialPort.Write(data, 0, data.Length);
            }
        }


        /// <summary>
        /// Runs on the reader thread. Bytes are cast one by one to char, so each byte becomes one
        /// character with no multi-byte decoding. A line ends at '\n', which stays in the string
        /// along with any '\r' before it.
        /// </summary>
        private void SerialReader()
        {
            StringBuilder readBuffer = new StringBuilder(1024);
            while (serialReaderEnabled)
            {
                try
                {
                    while (serialPort.BytesToRead > 0)
                    {
                        int c = serialPort.ReadByte();
                        // ReadByte returns -1 at end of stream; such values are skipped rather
                        // than appended.
                        if (c != -1)
                        {
                            readBuffer.Append((char)c);

                            //Optimally, we will get more than one line per read.
                            if (c == (int)'\n')
                            {
                                // Each pass of the loop below removes one escape sequence, so it
                                // ends only when no "\x1B[" remains.
                                string rcvdStr = readBuffer.ToString();

                                // remove all terminal escapes to keep code simple
                                while (rcvdStr.Contains("\x1B["))
                                {
                                    rcvdStr = rcvdStr.RemoveFirstEscapeSequence();
                                }

                                // Invoke blocks until the UI thread has run the delegate. The
                                // debug terminal therefore shows each line before StringParser
                                // handles it, and lines are parsed in arrival order.
                                Invoke(new StringDelegate(terminal_print), rcvdStr); 
                                Invoke(new StringDelegate(StringParser), rcvdStr);

                                // Fresh buffer for the next line; bytes after the '\n' in the same
                                // drain start it.
                                readBuffer = new StringBuilder(1024);
                            }
                        }
                    }
                }
                catch { readBuffer = new StringBuilder(1024); } //discard the partial line on buffer overruns or reinitializations.
                Thread.Sleep(1); //delay so that we can give better chances to allow the buffer to clear to avoid overruns use less processor time
            }
        }
        #endregion


        #region DEBUG
        /// <summary>
        /// Runs on the UI thread through Invoke. It appends the line, escapes already stripped, to
        /// the debug terminal and to the session log when that log is open.
        /// </summary>
        private void terminal_print(string s)
        {
            debug.debugterminal.AppendText(s);

            if ((SENTINELlog != null) && SENTINELlog.isOpen)
            {
                SENTINELlog.AppendToLog(s, true);
            }
        }
        #endregion

        /// <summary>
        /// Call after curAPversion and curEngrRevison are known. Combines them as temp =
        /// curAPversion + curEngrRevison / 10000, then sets each flag and control from a fixed
        /// threshold. Example: version 1.10 with revision 2 gives 1.1002.
        /// </summary>
        private void setVersionDependentFlags()
        {
            //temp is mainboard version
            decimal temp = curAPversion;
            if (curEngrRevison != 0)
            {
                // Decimal division keeps the fraction, so a revision of 7 adds 0.0007; a zero
                // revision leaves the base version unchanged.
                temp += curEngrRevison / 10000;
            }

            //UI visibility for mainboard updates.
            if (frmMain.checkforMainboardUpdate("FlowTotalizerV2", temp, false))
                updateAvailable.Visible = true;
            else
                updateAvailable.Visible = false;


            //do specific elements based on the version of the controller
            if (temp <= (decimal)0.03)
            {
                // Versions up to and including 0.03 lack checkin seconds; anything above has them.
                this.checkin_seconds_supported = false;
            }
            else
            {//Supports checkin seconds.
                this.checkin_seconds_supported = true;
            }

            if (temp >= (decimal)0.28)
            {
                // From 0.28 the expanded network group list is offered instead of the basic one.
                Expanded_Network_Groups_supported = true;
                radiogroupbox.DataSource = sfNetwork.NetworkGroupSelections_Expanded;
                radiogroupbox.SelectedIndex = -1;   //get rid of default selection after changing selection list.
            }
            else
            {
                Expanded_Network_Groups_supported = false;
                radiogroupbox.DataSource = sfNetwork.NetworkGroupSelections;
                radiogroupbox.SelectedIndex = -1;   //get rid of default selection after changing selection list.
            }

            if (temp >= (decimal)0.34)
            {
                // From 0.34 the group box accepts typed text as well as list choices; older
                // versions restrict it to the list.
                radiogroupbox.DropDownStyle = ComboBoxStyle.DropDown;
            }
            else
            {
                radiogroupbox.DropDownStyle = ComboBoxStyle.DropDownList;
            }

            //Encryption stuff
            if (temp < (decimal)0.5)
            {
                // Below 0.5 a chained assignment unchecks encryption, disables the checkbox and
                // marks it unsupported.
                cryptoOn.Checked = cryptoOn.Enabled = encryption_supported = false;
            }

            //Volume Unit stuff
            if (temp < (decimal)1.01)
            {
                // Tier by combined version: below 1.01 gives two units, below 1.1002 four, below
                // 1.1301 six, otherwise seven. For 1.1002 the second test fails and the six-unit
                // lists are used. Any selection past the end of the new list is cleared to -1.
                cbVolumeUnits.DataSource = volumeUnits;
                if (cbVolumeUnits.SelectedIndex >= volumeUnits.Length)
                {
                    cbVolumeUnits.SelectedIndex = -1;
                }
                cbKfactorUnits.DataSource = kfactorUnits;
                if (cbKfactorUnits.SelectedIndex >= kfactorUnits.Length)
                {
                    cbKfactorUnits.SelectedIndex = -1;
                }
            }
            else if (temp < (decimal)1.1002)
            {
                cbVolumeUnits.DataSource = volumeUnitsCubic;
                if (cbVolumeUnits.SelectedIndex >= volumeUnitsCubic.Length)
                {
                    cbVolumeUnits.SelectedIndex = -1;
                }
                cbKfactorUnits.DataSource = kfactorUnitsCubic;
                if (cbKfactorUnits.SelectedIndex >= kfactorUnitsCubic.Length)
                {
                    cbKfactorUnits.SelectedIndex = -1;
                }
            }
            else if (temp < (decimal)1.1301)
            {
                cbVolumeUnits.DataSource = volumeUnitsCubicPlus;
                if (cbVolumeUnits.SelectedIndex >= volumeUnitsCubicPlus.Length)
                {
                    cbVolumeUnits.SelectedIndex = -1;
                }
                cbKfactorUnits.DataSource = kfactorUnitsCubicPlus;
                if (cbKfactorUnits.SelectedIndex >= kfactorUnitsCubicPlus.Length)
                {
                    cbKfactorUnits.SelectedIndex = -1;
                }
            }
            else
            {
                cbVolumeUnits.DataSource = volumeUnitsCubicUltra;
                if (cbVolumeUnits.SelectedIndex >= volumeUnitsCubicUltra.Length)
                {
                    cbVolumeUnits.SelectedIndex = -1;
                }
                cbKfactorUnits.DataSource = kfactorUnitsCubicUltra;
                if (cbKfactorUnits.SelectedIndex >= kfactorUnitsCubicUltra.Length)
                {
                    cbKfactorUnits.SelectedIndex = -1;
                }
            }

            //LCD Always On Support
            if (temp > (decimal)1.01)
            {
                // The test is strictly greater than 1.01, so 1.01 itself is excluded while 1.0101
                // qualifies.
                bLCDAlwaysOnSupported = true;
                this.LCDAlwaysOnToolStripMenuItem.Enabled = true;
            }
            else
            {
                bLCDAlwaysOnSupported = false;
                this.LCDAlwaysOnToolStripMenuItem.Enabled = false;
            }

            //Zero button options
            if (temp >= (decimal)1.0207)
            {
                // Thresholds use four decimal places, so 1.0207 means base 1.02 with revision 7.
                bButtonZeroOptionsSupported = true;
                this.zeroBtnOptionsToolStripMenuItem.Enabled = true;
            }
            else
            {
                bButtonZeroOptionsSupported = false;
                this.zeroBtnOptionsToolStripMenuItem.Enabled = false;
            }

            //resettable flow total
            if (temp >= (decimal)1.05)
            {
                bResettableTotalSupported = true;
                this.zeroResettableFlowTotalToolStripMenuItem.Enabled = true;
            }
            else
            {
                bResettableTotalSupported = false;
                this.zeroResettableFlowTotalToolStripMenuItem.Enabled = false;
            }

            //log registers through modbus
            if (temp >= (decimal)1.0501)
            {
                // 1.0501 is base 1.05 with revision 1, one step past the resettable-total
                // threshold of 1.05.
                bLogRegistersSupported = true;
                this.LogViaModbusToolStripMenuItem.Enabled = true;
            }
            else
            {
                bLogRegistersSupported = false;
                this.LogViaModbusToolStripMenuItem.Enabled = false;
            }

            //Monthly Totals details
            if (temp >= (decimal)1.09)
            {
                bMonthlyTotalsSupported = true;
            }
            else
            {
                bMonthlyTotalsSupported = false;
            }

            // Monthly controls follow the flag. The two monthly zero commands also stay off in
            // batch mode, and bBatchMode is only read here, not set.
            contractDayofMonth.Enabled = bMonthlyTotalsSupported;
            btnSetDayofMonth.Enabled = bMonthlyTotalsSupported;
            lblSetDayofMonth.Enabled = bMonthlyTotalsSupported;
            zeroThisMonthFlowTotalToolStripMenuItem.Enabled = bMonthlyTotalsSupported && !bBatchMode;
            zeroLastMonthsFlowTotalToolStripMenuItem.Enabled = bMonthlyTotalsSupported && !bBatchMode;

            //batch and one shot modes -- remove & show "DISABLED" as option in checkin interval box
            if (temp >= (decimal)1.1)
            {
                bResettableModesSupported = true;
                bCheckinsDisabledSupported = true;

                // The Contains checks mean repeated calls leave at most one "Disabled" entry and
                // never remove an entry that is absent.
                if (!checkinbox.Items.Contains("Disabled"))
                {
                    this.checkinbox.Items.Add("Disabled");
                }
            }
            else
            {
                bResettableModesSupported = false;
                bCheckinsDisabledSupported = false;

                if (checkinbox.Items.Contains("Disabled"))
                {
                    this.checkinbox.Items.Remove("Disabled");
                }
            }

            // radio component test
            if (temp >= (decimal)1.1102)
            {
                // Enabled from 1.1102 on; visibility is set separately in the constructor from the
                // superuser setting.
                this.radioStatsToolStripMenuItem.Enabled = true;
            }
            else
            {
                this.radioStatsToolStripMenuItem.Enabled = false;
            }

            // firmware support for display config
            if (temp >= (decimal)1.1205)
            {
                this.bDisplayConfigSupported = true;
            }
            else
            {
                this.bDisplayConfigSupported = false;
            }
            // The display config menu item follows its flag directly.
            this.displayConfigToolStripMenuItem.Enabled = bDisplayConfigSupported;

            // Low flow cut-off support
            if (temp >= (decimal)1.1401)
            {
                bLowFlowCutoffSupported = true;
            }
            else
            {
                bLowFlowCutoffSupported = false;
            }
            // Of the low flow cutoff controls, only the label follows the flag here.
            this.lblLowFlowCutoff.Enabled = bLowFlowCutoffSupported;

            //sffs
            if (SyreMex.Properties.Settings.Default.unlockedFenleTecDev == true)
            {
                // Set only when the developer setting is on; this method never clears it.
                sffs_supported = true;
            }
        }
    }
}
