/*
 * Runs the serial link between this form and a multi-IO receiver: opening and closing a COM port,
 * an offline mode that enables the controls with no port, writing commands, and reading replies on
 * a background thread. The constructor groups the per-channel controls into arrays, creates the
 * port, debug terminal, log and per-module data, and can open a port given on the command line.
 * While a port is open, SerialReader builds lines from incoming bytes, strips escape sequences,
 * and passes each line to the UI thread, where it goes to the debug terminal and log and then to
 * StringParser. The serialReaderEnabled flag is what starts and stops that loop.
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
using SyreMex.Properties;

namespace SyreMex {
    public partial class frmMultiIO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM {

        bool supports_single_module_settings = false;
        const int NUM_IO_MODULES = 8;

        frmMain theParentForm;
        Logger MultiIOlog;
        frmMultiIO_debounce debounce;

        public SerialPort serialPort;
        /// <summary>
        /// Loop condition for SerialReader: set to true just before the reader thread starts and
        /// cleared first when the port is closed.
        /// </summary>
        bool serialReaderEnabled;
        /// <summary>
        /// Background reader thread; a new one is created on every successful open and is not
        /// joined on close, so it ends the next time it checks serialReaderEnabled.
        /// </summary>
        Thread reader;
        frmDebug debug;
        frmSettingsSave saveSettings;
        frmSettingsLoad loadSettings;
        frmRebootWarning rebootWarning;

        public MIOCommand curCommand;

        /// <summary>
        /// Sentinel for curCheckinModule meaning no module is current; Int32.MaxValue can never be
        /// a valid index 0 to 7.
        /// </summary>
        const int MODULE_NONE = Int32.MaxValue;
        int curCheckinModule = MODULE_NONE;
        public int curModuleSelected;
        byte curModuleBitmask = 0x00; // indicates ALL IO modules

        /// <summary>
        /// One data object per module, indexed 0 to NUM_IO_MODULES - 1; the constructor fills every
        /// slot, so no element is null afterwards.
        /// </summary>
        public Multi_IO_Data[] curCheckinData = new Multi_IO_Data[NUM_IO_MODULES];

        bool failsafe_supported = false;
        public bool debounce_supported = false;
        bool encryption_supported = true;
        bool relay_alarm_supported = false;

        decimal curAPversion = 0.0M;   // AP means Access Point.  All modules on this reciever should be set to this firmware version to pass validation

        int corporateID = 0;
        string passphrase;

        const ushort GROUP_SELECT_MAX = 8189;

        protected internal ListView reportlist2;
        protected internal ListView reportlist3;

        RadioButton[] moduleButtons;
        CheckBox[] analog_alarmButtons;
        TextBox[] analog_alarmThresholds;
        TextBox[] analog_scaleLowValues;
        TextBox[] analog_scaleHighValues;
        RadioButton[] digital_alarmButtons;

        CheckBox[] relay_failsafeButtons;
        CheckBox[] relay_latchButtons;
        ComboBox[] relay_overrideBoxes;

        bool radio_bootload_supported = true;
        bool radio_corpID_supported = false;
        bool range_mode_supported = false;
        public bool Expanded_Network_Groups_supported = false;

        IContainer components;
        MenuStrip menuStrip1;
        ToolStripTextBox updateAvailable;
        ToolStripTextBox radioupdateAvailable;
        ToolStripTextBox radioWarning;
        MenuStrip mbmenustrip;
        ToolStripMenuItem fileToolStripMenuItem;
        ToolStripMenuItem saveSettingsToolStripMenuItem;
        ToolStripMenuItem loadSettingsFromFileToolStripMenuItem;
        ToolStripMenuItem exitToolStripMenuItem;
        ToolStripTextBox status;
        ToolStripMenuItem settingsToolStripMenuItem;
        ToolStripMenuItem updatesToolStripMenuItem;
        ToolStripMenuItem upgradeMainboardFirmwareToolStripMenuItem;
        ToolStripMenuItem upgradeRadioFirmwareToolStripMenuItem;
        ToolStripMenuItem toolsToolStripMenuItem;
        ToolStripMenuItem debugTerminalToolStripMenuItem;
        ToolStripMenuItem helpToolStripMenuItem;
        ToolStripMenuItem openDeviceManagerToolStripMenuItem;
        ToolStripMenuItem fenleTecWebsiteToolStripMenuItem;
        ToolStripMenuItem firmwareDownloadToolStripMenuItem;
        ToolStripSeparator toolStripSeparator1;
        ToolStripMenuItem helpToolStripMenuItem1;
        ListView mbconfiglist;
        ColumnHeader Field;
        ColumnHeader Value;
        Button mbconnect;
        GroupBox mbcomBox;
        Button offlineButton;
        TextBox mbcomStatus;
        Button mbcloseButton;
        Button mbrefreshButton;
        ComboBox mbcomList;
        Label mbcomSelect;
        Button mbopenButton;
        GroupBox mbsettingsbox;
        Button setradiorange;
        ComboBox radiorangebox;
        Label label1;
        Button setmodbusidBtn;
        TextBox modbusidbox;
        Label lblmodbusid;
        Button setnodename;
        TextBox nodenamebox;
        Label lblnodename;
        ComboBox radiogroupbox;
        Button setcheckininterval;
        ComboBox checkinbox;
        Label lblcheckin;
        ComboBox radionetworkbox;
        Button setradionetwork;
        Label lblradionetwork;
        Button setradiogroup;
        Label lblradiogroup;
        StatusStrip mbstatus;
        ToolStripStatusLabel mbstatuslabel;
        GroupBox reportedvaluesbox;
        GroupBox digitalBox;
        Label label11;
        Label label10;
        Label label9;
        GroupBox analogBox;
        CheckBox ai_alarm2;
        TextBox scaleLow2;
        TextBox scaleHigh2;
        TextBox ai_alarm_thresh2;
        CheckBox ai_alarm1;
        TextBox scaleLow1;
        TextBox scaleHigh1;
        TextBox ai_alarm_thresh1;
        CheckBox ai_alarm0;
        Label label8;
        Label label7;
        TextBox scaleLow0;
        TextBox scaleHigh0;
        TextBox ai_alarm_thresh0;
        Label label6;
        Label label5;
        Label label4;
        Label label3;
        Label label2;
        ColorDialog colorDialog1;
        Label label12;
        ListView reportlist;
        ColumnHeader reportaddr;
        ColumnHeader reportfield;
        ColumnHeader reportvalue;
        Label label21;
        Label label22;
        Label label18;
        CheckBox ai_alarm7;
        TextBox scaleLow7;
        TextBox scaleHigh7;
        TextBox ai_alarm_thresh7;
        Label label14;
        CheckBox ai_alarm6;
        TextBox scaleLow6;
        TextBox scaleHigh6;
        TextBox ai_alarm_thresh6;
        CheckBox ai_alarm5;
        TextBox scaleLow5;
        TextBox scaleHigh5;
        TextBox ai_alarm_thresh5;
        CheckBox ai_alarm4;
        Label label15;
        Label label16;
        TextBox scaleLow4;
        TextBox scaleHigh4;
        TextBox ai_alarm_thresh4;
        Label label17;
        CheckBox ai_alarm3;
        TextBox scaleLow3;
        TextBox scaleHigh3;
        TextBox ai_alarm_thresh3;
        Label label13;
        RadioButton module7;
        RadioButton module6;
        RadioButton module5;
        RadioButton module4;
        RadioButton module3;
        RadioButton module2;
        RadioButton module1;
        RadioButton module0;
        Button forceCheckin;
        ColumnHeader columnHeader1;
        ColumnHeader columnHeader2;
        ColumnHeader columnHeader3;
        ColumnHeader columnHeader4;
        ColumnHeader columnHeader5;
        ColumnHeader columnHeader6;
        Label label23;
        Label label25;
        Label label24;
        RadioButton di_alarm5;
        RadioButton di_alarm4;
        RadioButton di_alarm3;
        RadioButton di_alarm2;
        RadioButton di_alarm1;
        RadioButton di_alarm0;
        Button set_di_alarms;
        Button set_ai_alarms;
        Button setScale;
        RadioButton di_alarmNone;
        Label label19;
        Label label28;
        Label label27;
        Label label26;
        Label label20;
        Button btnrelay1high;
        Button btnrelay3low;
        Button btnrelay3high;
        Button btnrelay2low;
        Button btnrelay2high;
        Button btnrelay1low;
        Button btnrelay4low;
        Button btnrelay4high;
        ToolStripMenuItem changeToModbusStickFirmwareToolStripMenuItem;
        ToolStripMenuItem zeroCountersToolStripMenuItem;
        ToolStripMenuItem zeroAllCountersToolStripMenuItem;
        ToolStripMenuItem zeroCounter1ToolStripMenuItem;
        ToolStripMenuItem zeroCounter2ToolStripMenuItem;
        ToolStripMenuItem zeroCounter3ToolStripMenuItem;
        ToolStripMenuItem zeroCounter4ToolStripMenuItem;
        ToolStripMenuItem zeroCounter5ToolStripMenuItem;
        ToolStripMenuItem zeroCounter6ToolStripMenuItem;
        Button setmesgfailsafetimer;
        ComboBox mesgfailsafetimer;
        Label lblrelayfailsafe2;
        Button setcommfailsafetimer;
        ComboBox commfailsafetimer;
        Label lblrelayfailsafe;
        GroupBox relayBox;
        Label label35;
        ComboBox modfailsafetimer;
        CheckBox latch3;
        CheckBox latch2;
        CheckBox latch1;
        CheckBox latch0;
        CheckBox failsafe3;
        CheckBox failsafe2;
        CheckBox failsafe1;
        CheckBox failsafe0;
        Label label34;
        Label label33;
        Label label32;
        Label label31;
        Label label30;
        Label label29;
        Button set_failsafe;
        Button setmodfailsafetimer;
        ToolStripMenuItem unlatchRelaysToolStripMenuItem;
        ToolStripMenuItem relay1ToolStripMenuItem;
        ToolStripMenuItem relay2ToolStripMenuItem;
        ToolStripMenuItem relay3ToolStripMenuItem;
        ToolStripMenuItem relay4ToolStripMenuItem;
        Button refresh;
        ToolStripMenuItem digitalInputDebounceToolStripMenuItem;
        ComboBox relayAlarm4;
        ComboBox relayAlarm3;
        ComboBox relayAlarm2;
        ComboBox relayAlarm1;
        Label label36;
        ToolTip toolTip1;
        GroupBox cryptoBox;
        TextBox cryptoKey;
        Button cryptoSet;
        Label cryptoDesc;
        CheckBox cryptoOn;
        ToolStripMenuItem cryptoAP;
        Label cryptoHelp;


        public frmMultiIO(frmMain parent, string port) {
            InitializeComponent();
            ToolkitLocale.setup(this);

            theParentForm = parent;

            // Arrays let later code address controls by channel or module index instead of by
            // name.
            moduleButtons = new RadioButton[8] { module0, module1, module2, module3, module4, module5, module6, module7 };

            analog_alarmButtons = new CheckBox[8] { ai_alarm0, ai_alarm1, ai_alarm2, ai_alarm3, ai_alarm4, ai_alarm5, ai_alarm6, ai_alarm7 };
            analog_alarmThresholds = new TextBox[8] { ai_alarm_thresh0, ai_alarm_thresh1, ai_alarm_thresh2, ai_alarm_thresh3, ai_alarm_thresh4, ai_alarm_thresh5, ai_alarm_thresh6, ai_alarm_thresh7 };
            analog_scaleLowValues = new TextBox[8] { scaleLow0, scaleLow1, scaleLow2, scaleLow3, scaleLow4, scaleLow5, scaleLow6, scaleLow7 };
            analog_scaleHighValues = new TextBox[8] { scaleHigh0, scaleHigh1, scaleHigh2, scaleHigh3, scaleHigh4, scaleHigh5, scaleHigh6, scaleHigh7 };

            // Seven entries, not eight: index 6 is the di_alarmNone button, after the six alarm
            // choices.
            digital_alarmButtons = new RadioButton[7] { di_alarm0, di_alarm1, di_alarm2, di_alarm3, di_alarm4, di_alarm5, di_alarmNone };

            relay_failsafeButtons = new CheckBox[4] { failsafe0, failsafe1, failsafe2, failsafe3 };
            relay_latchButtons = new CheckBox[4] { latch0, latch1, latch2, latch3 };
            // Offset by one against the control names: index 0 holds relayAlarm1 and index 3 holds
            // relayAlarm4.
            relay_overrideBoxes = new ComboBox[4] { relayAlarm1, relayAlarm2, relayAlarm3, relayAlarm4 };

            mbconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            mbconfiglist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            reportlist.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            fillcombox();
            // Disables the device controls until a port is opened or offline mode is chosen.
            lockButtons();

            serialPort = new SerialPort();
            this.Text = ToolkitLocale.ProductNames[15];
            // The debug terminal gets this same SerialPort instance rather than a port of its own.
            debug = new frmDebug(serialPort, this.Text);

            // The file name carries the form's start time in yyyyMMdd_HHmmss form, so each session
            // writes a separate log in frmMain.LogsDir.
            MultiIOlog = new Logger("MULTI_IO_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log", frmMain.LogsDir);
            MultiIOlog.Open();

            debounce = new frmMultiIO_debounce(this);

            // Must run before any check-in data is stored, because new array elements start as
            // null.
            for (int i = 0; i < NUM_IO_MODULES; ++i) {
                curCheckinData[i] = new Multi_IO_Data();
            }

            frmMain.convertListViewtoSetting(ref reportlist);
            frmMain.convertListViewtoSetting(ref reportlist2);
            frmMain.convertListViewtoSetting(ref reportlist3);

            // Reuses the Open button handler; it reads neither sender nor e, so passing null
            // EventArgs is harmless.
            if (port != null) { // attempt to auto open serial port given by commandline arg
                mbcomList.Text = port;
                mbopenButton_Click(this, null);
            }
            // If the automatic open failed, or no port was given, the controls stay locked; a
            // successful open has already unlocked them.
            if (!serialPort.IsOpen) {
                lockButtons();
            }
        }

        /// <summary>
        /// Rebuilds the port list in the order given by ComboBoxComparer and selects the first
        /// entry; with no ports the list stays empty and nothing is selected.
        /// </summary>
        private void fillcombox() {
            var portNames = new ArrayList();
            foreach (string name in frmMain.GetPortNames()) {
                portNames.Add(name);
            }

            portNames.Sort(new ComboBoxComparer(true));

            mbcomList.Items.Clear();
            mbcomList.Items.AddRange(portNames.ToArray());

            if (mbcomList.Items.Count > 0) {
                mbcomList.SelectedIndex = 0;
            }
        }

        private void mbopenButton_Click(object sender, EventArgs e) {

            // Only text beginning with "COM" is tried, so an empty or hand-typed other name just
            // shows a status message.
            if (mbcomList.Text.StartsWith("COM")) {
                serialPort.PortName = mbcomList.Text;
                // Fixed line settings of 9600 baud, 8 data bits, no parity, 1 stop bit, no
                // handshaking, with DTR and RTS held low.
                serialPort.BaudRate = 9600;
                serialPort.Parity = Parity.None;
                serialPort.StopBits = StopBits.One;
                serialPort.DataBits = 8;
                serialPort.Handshake = Handshake.None;
                serialPort.DtrEnable = false;
                serialPort.RtsEnable = false;
                // A 1 ms timeout keeps a ReadByte call from stalling the reader thread, which
                // already reads only when BytesToRead is above zero.
                serialPort.ReadTimeout = 1;

                try {
                    serialPort.Open();
                    mbcomStatus.Text = serialPort.PortName + " Open";
                    mbcloseButton.Enabled = true;
                    mbopenButton.Enabled = false;
                    mbrefreshButton.Enabled = false;
                    offlineButton.Enabled = false;
                    unlockButtons();

                    // The flag is set before the thread starts, so the reader's loop condition is
                    // already true on its first check.
                    serialReaderEnabled = true;
                    reader = new Thread(SerialReader);
                    // A background thread does not keep the process alive when the form's
                    // application exits.
                    reader.IsBackground = true;
                    reader.Start();
                } catch (Exception) {
                    mbcomStatus.Text = "Failed to Open " + serialPort.PortName;
                }
            } else { mbcomStatus.Text = "No COM port selected"; }
        }

        private void mbrefreshButton_Click(object sender, EventArgs e) {
            fillcombox();
        }

        private void mbcloseButton_Click(object sender, EventArgs e) {
            // Clearing the flag first lets the reader loop end; any exception from reading while
            // the port closes is swallowed inside the reader.
            serialReaderEnabled = false;

            // Pumps pending UI messages, including a line the reader may be passing through
            // Invoke, before the port is closed.
            Application.DoEvents();

            if (serialPort.IsOpen) {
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

        private void offlineButton_Click(object sender, EventArgs e) {
            // The button text holds the mode: "Offline" means the form is online now, so a click
            // enters offline mode.
            if (offlineButton.Text == "Offline") {
                offlineButton.Text = "Online";
                mbcomStatus.Text = "Offline Mode";
                mbcomList.Enabled = mbopenButton.Enabled = mbrefreshButton.Enabled = mbcloseButton.Enabled = false;
                // Offline mode unlocks the settings controls with no port, while SendString and
                // SendData do nothing because the port is not open.
                unlockButtons();
            } else {
                offlineButton.Text = "Offline";
                // Going back online rescans ports, since the list may have changed while offline.
                fillcombox();
                mbcomStatus.Text = "No COM Port Open";
                mbcomList.Enabled = mbopenButton.Enabled = mbrefreshButton.Enabled = true;
                mbcloseButton.Enabled = false;
                lockButtons();
            }
        }

        private void SendString(string s) {
            // Sends a command to the MIO module via serial port //
            if (serialPort.IsOpen) {
                // Each command ends with a carriage return and is encoded as UTF-8; for example
                // "ABC" is sent as bytes 41 42 43 0D.
                byte[] command = (new UTF8Encoding()).GetBytes(s + "\r");
                SendData(command);

                // Waits until the output buffer is empty before returning, pumping UI messages
                // meanwhile, so other event handlers can run during the wait.
                while (serialPort.BytesToWrite > 0) {
                    Application.DoEvents();
                }
            }
        }

        private void SendData(byte[] data) {
            // Sends a command to the MIO module via serial port //
            if (serialPort.IsOpen) {
                // Writes the whole array; when the port is closed the data is dropped without
                // error.
                serialPort.Write(data, 0, data.Length);
            }
        }

        private void SerialReader() {
            // Read MIO message from serial buffer line by line //
            StringBuilder output = new StringBuilder();

            // Runs on the reader thread until serialReaderEnabled is cleared; all UI work is
            // passed to the UI thread through Invoke.
            while (serialReaderEnabled) {
                try {
                    // Drains every byte now waiting before sleeping again.
                    while (serialPort.BytesToRead > 0) {
                        int ch = serialPort.ReadByte();

                        // ReadByte returns -1 at end of stream, and such values are skipped.
                        if (ch != -1) {
                            // Each byte becomes the char with the same code, 0 to 255, with no
                            // multi-byte decoding.
                            output.Append((char)ch);

                            // The finished line keeps its trailing line feed and any carriage
                            // return before it.
                            if (ch == 10) { //read the output from MIO until line feed character is reached
                                string line = output.ToString();
                                // Removes eight characters from the first ESC, or fewer if the
                                // line ends sooner; for example "\x1b[01;32mOK\r\n" becomes
                                // "OK\r\n". The loop repeats until no ESC-[ pair is left.
                                while (line.Contains("\x1b[")) {
                                    line = line.Remove(line.IndexOf('\x1b'), Math.Min(8, line.Length - line.IndexOf('\x1b')));
                                }

                                // Invoke is synchronous, so the reader waits while the line is
                                // printed and then parsed, in that order, on the UI thread.
                                Invoke(new StringDelegate(terminal_print), line);
                                Invoke(new StringDelegate(StringParser), line);
                                // Starts a fresh buffer so the next line does not include this
                                // one.
                                output = new StringBuilder();
                            }
                        }
                    }
                } catch { }
                // A 1 ms pause keeps the polling loop from using a whole CPU core while no data
                // arrives.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Runs on the UI thread through Invoke; the line is shown as received, including its line
        /// ending.
        /// </summary>
        private void terminal_print(string s) {
            debug.debugterminal.AppendText(s);

            // The log is written only when the logger exists and is open.
            if (MultiIOlog != null && MultiIOlog.isOpen) {
                MultiIOlog.AppendToLog(s, true);
            }
        }


        /// <summary>
        /// Lets code outside this form read the encryption check box.
        /// </summary>
        public CheckBox encryptionCheckBox {
            get { return cryptoOn; }
        }

        /// <summary>
        /// Lets code outside this form reach the website menu item.
        /// </summary>
        public ToolStripMenuItem websiteMenuStrip {
            get { return fenleTecWebsiteToolStripMenuItem; }
        }
    }
}
